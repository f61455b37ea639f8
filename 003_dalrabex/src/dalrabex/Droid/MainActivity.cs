/*
 * Starts the Android app from the single launcher activity. It caps the system font scale,
 * initializes Xamarin.Essentials, Xamarin.Forms, ZXing, FFImageLoading and user dialogs, and then
 * loads the shared App. Forms.Init runs before LoadApplication, and the barcode scanner receives
 * the application object afterward. The window is marked secure on create and on pause, and
 * cleared on resume, so the secure flag is set only while the activity is out of the foreground.
 * Permission results go to Xamarin.Essentials before the base handler.
 */
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidHUD;
using FFImageLoading.Forms.Platform;
using Java.Lang;
using Microcharts.Droid;
using Xamarin.Essentials;

using ZXing.Net.Mobile.Forms.Android;

namespace dalrabex.Droid
{
    /// <summary>
    /// Listing these configuration changes keeps Android from recreating the activity on rotation,
    /// resizing or a UI mode switch, so OnCreate does not run again for them.
    /// </summary>
    [Activity(Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize )]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs before any library initialization, so the adjusted resources are already in
            // place when Forms starts.
            InitFontScale();
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            
            ZXing.Net.Mobile.Forms.Android.Platform.Init();
            CachedImageRenderer.Init(enableFastRenderer: true);
         
            InicializeComponents();
   
            LoadApplication(new App());
            ZXing.Mobile.MobileBarcodeScanner.Initialize(Application);

            Window.SetFlags(WindowManagerFlags.Secure,WindowManagerFlags.Secure);
        }

        void InitFontScale()
        {
            Configuration configuration = Resources.Configuration;
            var max = 1.15f;
            var actualScale = configuration.FontScale;
            // Only scales above the cap change. For example, a user setting of 1.3 becomes 1.15,
            // while 0.85 stays as it is.
            if (actualScale > max)
            {
                configuration.FontScale = max;
            }
            DisplayMetrics metrics = Resources.DisplayMetrics;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.R)
            {
               var metric = this.WindowManager.CurrentWindowMetrics;
                var insets = metric.WindowInsets.GetInsetsIgnoringVisibility(WindowInsets.Type.SystemBars());

                var insetsWidth = insets.Right + insets.Left;
                var insetsHeight = insets.Top + insets.Bottom;

                var bounds = metric.Bounds;
                int displayWidth = bounds.Width() - insetsWidth;
                int displayHeight = bounds.Height() - insetsHeight;

            }
            else
            {
                var display = this.WindowManager.DefaultDisplay;
                display.GetMetrics(metrics);
            }
            // ScaledDensity sizes sp text. With a density of 2.0 and the capped scale of 1.15, it
            // becomes 2.3.
            metrics.ScaledDensity = configuration.FontScale * metrics.Density;
            // Before Android N, UpdateConfiguration applies the configuration and metrics
            // directly. From N on, the metrics are copied from a context built with the changed
            // configuration.
            if (Build.VERSION.SdkInt < BuildVersionCodes.N)
            {
                Resources.UpdateConfiguration(configuration, metrics);
                return;
            }
            var configurationContext = CreateConfigurationContext(configuration);
             
            Resources.DisplayMetrics.SetTo(configurationContext.Resources.DisplayMetrics);
            
        }
       
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {      
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        public void InicializeComponents()
        {
            UserDialogs.Init(this);
        }

        protected override void OnResume()
        {
            Window.ClearFlags(WindowManagerFlags.Secure);
            base.OnResume();
        }
        protected override void OnPause()
        {
            Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);
            base.OnPause();
        }
     

    }
}
