// Stand-in for Xamarin.Forms.PinchZoomImage: a plain ContentView; pinching needs a touch screen.
using Xamarin.Forms;

namespace Xamarin.Forms.PinchZoomImage
{
    public class PinchZoom : ContentView { }
}
