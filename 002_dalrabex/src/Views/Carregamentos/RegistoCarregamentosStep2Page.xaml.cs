/*
 * A Xamarin.Forms page that hides the Shell navigation bar, binds to a new
 * RegistoCarregamentosStep2ViewModel and calls that view model's OnAppearing each time the page
 * appears.
 */
using dalrabex.ViewModels.Carregamentos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Carregamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistoCarregamentosStep2Page : BaseView
    {
        private readonly RegistoCarregamentosStep2ViewModel _viewModel;

        public RegistoCarregamentosStep2Page()
        {
            Shell.SetNavBarIsVisible(this, false);

            InitializeComponent();

            // The view model is also kept in a field so OnAppearing can reach it without casting
            // BindingContext.
            BindingContext = _viewModel = new RegistoCarregamentosStep2ViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
