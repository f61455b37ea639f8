/*
 * Creates the page, binds it to a new AtendimentoDetailsViewModel and sets how its QR view
 * renders.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Common;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AtendimentoDetailPage : BaseView
    {
        public AtendimentoDetailPage()
        {
            // Must run first, because qrView is only assigned by InitializeComponent.
            InitializeComponent();
            BindingContext = new AtendimentoDetailsViewModel();
            // PureBarcode draws the code without its encoded text.
            qrView.BarcodeOptions = new EncodingOptions
            {
                Height = 300,
                Width = 300,
                Margin = 10,
                PureBarcode = true
            };
            qrView.Aspect = Aspect.AspectFill;
        }
    }
}
