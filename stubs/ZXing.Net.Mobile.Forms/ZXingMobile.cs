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

        /// <summary>
        /// Fills Matrix and leaves the Image's Source unset, so nothing is drawn; the real view
        /// renders the code as a picture.
        /// </summary>
        static void Encode(BindableObject b, object o, object n)
        {
            var view = (ZXingBarcodeImageView)b;
            view.Matrix = string.IsNullOrEmpty(view.BarcodeValue) ? null
                : new MultiFormatWriter().encode(view.BarcodeValue, view.BarcodeFormat, view.BarcodeOptions.Width, view.BarcodeOptions.Height, view.BarcodeOptions.Hints);
            // What a screen reader says of the code: its format and what it holds.
            AutomationProperties.SetName(view, view.Matrix == null ? null : view.BarcodeFormat + ": " + view.BarcodeValue);
        }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    // The camera's view: while it scans, each picture it sees (the device stand-in's `scan FILE`) is decoded with
    // ZXing.Net, and a code found runs ScanResultCommand; a picture with no code runs it with null.
    public class ZXingScannerView : View
    {
        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);
        public static readonly BindableProperty IsAnalyzingProperty = BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true);
        public static readonly BindableProperty ScanResultCommandProperty = BindableProperty.Create(nameof(ScanResultCommand), typeof(System.Windows.Input.ICommand), typeof(ZXingScannerView));

        public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }
        public bool IsAnalyzing { get => (bool)GetValue(IsAnalyzingProperty); set => SetValue(IsAnalyzingProperty, value); }
        public System.Windows.Input.ICommand ScanResultCommand { get => (System.Windows.Input.ICommand)GetValue(ScanResultCommandProperty); set => SetValue(ScanResultCommandProperty, value); }

        public ZXingScannerView()
        {
            global::Xamarin.Forms.Platform.Android.AndroidHost.Extra["scan"] = file =>
            {
                // A picture with no code still runs ScanResultCommand, with null, while the real
                // scanner runs it only when a code is read.
                if (IsScanning && IsAnalyzing)
                    ScanResultCommand?.Execute(Decode(file));
            };
        }

        static Result Decode(string file)
        {
            using (var picture = SkiaSharp.SKBitmap.Decode(file))
            using (var bitmap = picture?.Copy(SkiaSharp.SKColorType.Bgra8888))
            {
                if (bitmap == null)
                    return null;
                var source = new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                return new MultiFormatReader().decode(new BinaryBitmap(new HybridBinarizer(source)));
            }
        }
    }
}
