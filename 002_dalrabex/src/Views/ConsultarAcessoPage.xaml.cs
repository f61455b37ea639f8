/*
 * Hides the Shell navigation bar, binds the page to a new ConsultarAcessoViewModel, and passes
 * each appearance on to that view model.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsultarAcessoPage : BaseView
    {
        ConsultarAcessoViewModel _viewModel;

        public ConsultarAcessoPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // The field keeps the same instance as BindingContext, so OnAppearing reaches the
            // bound model.
            BindingContext = _viewModel = new ConsultarAcessoViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }

    }
}
