/*
 * Renders every Xamarin.Forms Label on Android with black text once the native TextView exists. On
 * Android 10 and later it also turns off force-dark for the label, so the system dark theme does
 * not recolor it and the text stays black.
 */
using Android.Content;
using Android.Graphics;
using dalrabex.Droid;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Label), typeof(MyBlackLablelRenderer))]
namespace dalrabex.Droid
{
    public class MyBlackLablelRenderer : LabelRenderer
    {
        public MyBlackLablelRenderer(Context context) : base(context)
        {
             
        }
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                if (DeviceInfo.Version.Major >= 10)
                {
#pragma warning disable CA1416 // Esta chamada é compatível apenas com 'android' versão 23 e posterior
                    Control.ForceDarkAllowed = false;
#pragma warning restore CA1416 // Esta chamada é compatível apenas com 'android' versão 23 e posterior
                }

                Control.SetTextColor(Android.Graphics.Color.ParseColor("#000000"));

            }
        }
    }

}
