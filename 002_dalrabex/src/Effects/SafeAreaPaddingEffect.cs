using Xamarin.Forms;

namespace dalrabex.Effects
{
    // Pads a layout clear of the status bar and notches, where a platform effect of this name exists.
    public class SafeAreaPaddingEffect : RoutingEffect
    {
        public SafeAreaPaddingEffect() : base("dalrabex.SafeAreaPaddingEffect")
        {
        }
    }
}
