/*
 * Xamarin.Forms page that hides its Shell navigation bar, binds to a new CarregamentosViewModel it
 * keeps in a field, and passes each appearance on to that view model.
 */
using dalrabex.Models.Sige;
using dalrabex.ViewModels.Carregamentos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Carregamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarregamentosPage : BaseView
    {
        CarregamentosViewModel _viewModel;

        public CarregamentosPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // The field and BindingContext hold the same instance, so OnAppearing reaches the
            // bound view model.
            BindingContext = _viewModel = new CarregamentosViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
