/*
 * Shows the second step of a reference-based loading flow, creating one view model in the
 * constructor, binding it to the page, and forwarding each page appearance to it.
 */
using dalrabex.ViewModels.Carregamentos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Carregamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarregamentoReferenciaStep2Page : BaseView
    {
        CarregamentoReferenciaStep2ViewModel _viewModel;

        public CarregamentoReferenciaStep2Page()
        {
            InitializeComponent();
            // The field and BindingContext hold the same instance, so OnAppearing reaches the view
            // model the bindings use.
            BindingContext = _viewModel = new CarregamentoReferenciaStep2ViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not only the first.
            _viewModel.OnAppearing();
        }
    }
}
