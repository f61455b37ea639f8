/*
 * Xamarin.Forms page that builds its own view model, binds it, and notifies it each time the page
 * appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels.Carregamentos;

namespace dalrabex.Views.Carregamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarregamentoPayShopPage : BaseView
    {
        CarregamentoPayShopViewModel _viewModel;

        public CarregamentoPayShopPage()
        {
            InitializeComponent();
            // The field keeps the same instance as BindingContext, so OnAppearing can reach it
            // without casting.
            BindingContext = _viewModel = new CarregamentoPayShopViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
