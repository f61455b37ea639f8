/*
 * Shows a ZXing barcode view, binds it to a new LevantarComprasBarCodeViewModel, and passes each
 * appearance of the page on to that view model.
 */
using dalrabex.Models;
using dalrabex.ViewModels;

using Xamarin.Forms;
using ZXing.Common;
using ZXing.Net.Mobile.Forms;

namespace dalrabex.Views
{
    public partial class LevantarComprasBarcodePage : BaseView
    {
        LevantarComprasBarCodeViewModel _viewModel;
        public Item Item { get; set; }
        public LevantarComprasBarcodePage()
        {
            InitializeComponent();
            // The instance is also kept in _viewModel so that OnAppearing can call it without
            // casting BindingContext.
            BindingContext = _viewModel = new LevantarComprasBarCodeViewModel();
            // PureBarcode draws only the bars, with no human-readable text.
            qrView.BarcodeOptions = new EncodingOptions()
            {
                Height = 300,
                Width = 300,
                Margin = 10,
                PureBarcode = true
            };
            qrView.Aspect = Aspect.AspectFill;

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base Xamarin.Forms appearing logic.
            _viewModel.OnAppearing();
        }
    }

}
