/*
 * A page with its top navigation bar hidden that binds to its own CarregamentosViewModel and
 * passes each appearance on to it.
 */
using dalrabex.ViewModels.Carregamentos;
using Xamarin.Forms;

namespace dalrabex.Views.Pagamentos
{
    public partial class MBPaymentPage : BaseView
    {
        CarregamentosViewModel _viewModel;
        public MBPaymentPage()
        {
            //Serve para remover o navbar superior
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The field holds the same instance as the binding context, so OnAppearing can notify
            // it.
            BindingContext = _viewModel = new CarregamentosViewModel();
        }

        protected override void OnAppearing()
        {

            base.OnAppearing();

            // Runs after the base handling, on every appearance.
            _viewModel.OnAppearing();
        }

    }

}
