/*
 * Code-behind for a page that hides the Shell navigation bar, binds to a new
 * ComportamentoViewModel and passes each appearance on to it.
 */
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComportamentoPage : BaseView
    {
        ComportamentoViewModel _viewModel;

        public ComportamentoPage()
        {
            Shell.SetNavBarIsVisible(this, false);

            InitializeComponent();

            // The field keeps the bound instance, so OnAppearing reaches the same view model the
            // page displays.
            BindingContext = _viewModel = new ComportamentoViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
