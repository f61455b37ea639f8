/*
 * Base content page that keeps iOS content inside the safe area and changes its background with
 * the app's light or dark theme.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace dalrabex.Views
{
    public class BaseView : Xamarin.Forms.ContentPage
    {
        public BaseView()
        {
            On<iOS>().SetUseSafeArea(true);
            // The first color is used in the light theme and the second in the dark theme.
            this.SetAppThemeColor(BackgroundColorProperty, Color.White, Color.FromHex("#343232"));
        }
    }
}
