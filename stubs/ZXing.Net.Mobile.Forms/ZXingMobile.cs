// Stand-in for ZXing.Net.Mobile (+ .Forms): it hands on to ZXing.Net, which encodes and decodes the codes.
using Xamarin.Forms;
using ZXing;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms.Android
{
    public static class Platform
    {
        public static bool Initialized { get; private set; }
        public static void Init() => Initialized = true;
    }
}

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public static global::Android.App.Application Context { get; private set; }
        public static void Initialize(global::Android.App.Application application) => Context = application;
    }
}

namespace ZXing.Net.Mobile.Forms
{
    // Shows BarcodeValue as a code; Matrix holds the modules ZXing.Net encoded.
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty = BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE, propertyChanged: Encode);
        public static readonly BindableProperty BarcodeValueProperty = BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), null, propertyChanged: Encode);

        public BarcodeFormat BarcodeFormat { get => (BarcodeFormat)GetValue(BarcodeFormatProperty); set => SetValue(BarcodeFormatProperty, value); }
        public string BarcodeValue { get => (string)GetValue(BarcodeValueProperty); set => SetValue(BarcodeValueProperty, value); }
        public EncodingOptions BarcodeOptions { get; set; } = new EncodingOptions { Width = 300, Height = 300 };
        public BitMatrix Matrix { get; private set; }

        static void Encode(BindableObject b, object o, object n)
        {
            var view = (ZXingBarcodeImageView)b;
            view.Matrix = string.IsNullOrEmpty(view.BarcodeValue) ? null
                : new MultiFormatWriter().encode(view.BarcodeValue, view.BarcodeFormat, view.BarcodeOptions.Width, view.BarcodeOptions.Height, view.BarcodeOptions.Hints);
        }
    }
}
