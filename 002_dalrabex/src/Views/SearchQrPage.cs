using dalrabex.ViewModels;

namespace dalrabex.Views
{
    // Reads a station's QR code to start a session there with the card in use.
    public class SearchQrPage : CustomScanPage
    {
        public SearchQrPage()
        {
            BindingContext = new BarCodeReaderViewModel();
        }
    }
}
