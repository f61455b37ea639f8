/*
 * Page that creates its own view model, binds it as the page's data source and passes each
 * appearance of the page on to that view model.
 */
using dalrabex.ViewModels.Carregamentos;

namespace dalrabex.Views.Carregamentos
{
    public partial class CarregamentoAutorizacaoDeDebitoPage : BaseView
    {
        CarregamentoAutorizacaoDeDebitoViewModel _viewModel;

        public CarregamentoAutorizacaoDeDebitoPage()
        {
            InitializeComponent();
            // The same instance is kept in the field so that OnAppearing calls the view model the
            // page is bound to.
            BindingContext = _viewModel = new CarregamentoAutorizacaoDeDebitoViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
