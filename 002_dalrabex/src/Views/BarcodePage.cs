/*
 * Shows the card holder's name and a 300 by 300 QR image drawn from the view model's QRCODE value,
 * with a button that runs QrCodeReaderCommand. Each time the page appears it calls the view
 * model's OnAppearing and then starts its refresh timer, and it stops that timer when the page
 * disappears.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using ZXing.Net.Mobile.Forms;

namespace dalrabex.Views
{
    // The card's QR code, refreshed every minute, and the way to read a station's code.
    public class BarcodePage : BaseView
    {
        readonly BarCodeViewModel _viewModel;

        public BarcodePage()
        {
            BindingContext = _viewModel = new BarCodeViewModel();
            SetBinding(TitleProperty, new Binding(nameof(BarCodeViewModel.Title)));
            var nome = new Label { FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center };
            nome.SetBinding(Label.TextProperty, "Card.Nome");
            var qr = new ZXingBarcodeImageView { HeightRequest = 300, WidthRequest = 300 };
            // The blank margin drawn round the code inside the image.
            qr.BarcodeOptions.Margin = 10;
            qr.SetBinding(ZXingBarcodeImageView.BarcodeValueProperty, nameof(BarCodeViewModel.QRCODE));
            var ler = new Button { Text = "Ler código do posto" };
            ler.SetBinding(Button.CommandProperty, nameof(BarCodeViewModel.QrCodeReaderCommand));
            Content = new StackLayout { Padding = 20, Children = { nome, qr, ler } };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
            _viewModel.StartTimmerToRefresh();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel.StopTimmerToRefresh();
        }
    }
}
