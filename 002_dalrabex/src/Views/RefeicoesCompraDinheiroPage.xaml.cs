/*
 * Hosts a XAML page that hides the Shell navigation bar, binds a new view model and forwards each
 * appearance to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RefeicoesCompraDinheiroPage : BaseView
    {
        RefeicoesCompraDinheiroViewModel _viewModel;

        public RefeicoesCompraDinheiroPage()
        {

            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The instance is also kept in _viewModel so OnAppearing can reach it without casting
            // BindingContext.
            BindingContext = _viewModel = new RefeicoesCompraDinheiroViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Xamarin raises OnAppearing every time the page is shown, so the view model's hook
            // runs on each return, not only once.
            _viewModel.OnAppearing();

        }
    }
}
