/*
 * Builds a full-height scanner that analyses from the start and binds its ScanResultCommand to
 * whatever binding context a subclass sets, as SearchQrPage does with BarCodeReaderViewModel; this
 * page sets none of its own.
 */
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace dalrabex.Views
{
    // The camera, reading codes; what is read goes to the page view model's ScanResultCommand.
    public class CustomScanPage : BaseView
    {
        public CustomScanPage()
        {
            Title = "Ler código";
            var scanner = new ZXingScannerView { IsScanning = true, IsAnalyzing = true, VerticalOptions = LayoutOptions.FillAndExpand };
            scanner.SetBinding(ZXingScannerView.ScanResultCommandProperty, "ScanResultCommand");
            Content = new StackLayout
            {
                Children =
                {
                    new Label { Text = "Aponte a câmara ao código QR", HorizontalTextAlignment = TextAlignment.Center, Padding = 10 },
                    scanner
                }
            };
        }
    }
}
