/*
 * Shows a Xamarin.Forms page with the Shell navigation bar hidden, binds it to its own
 * RegistoCarregamentoViewModel, and forwards every page appearance to that view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels.Carregamentos;

namespace dalrabex.Views.Carregamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistoCarregamentoPage : BaseView
    {
        RegistoCarregamentoViewModel _viewModel;

        public RegistoCarregamentoPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The view model is kept in a field as well, so OnAppearing can reach it without
            // casting BindingContext.
            BindingContext = _viewModel = new RegistoCarregamentoViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
