/*
 * Hosts the MB Way payment page without Shell navigation or tab bars, binds it to a new view model
 * created in the constructor, and passes each appearance on to that view model.
 */
using dalrabex.ViewModels.Carregamentos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Pagamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MBWayPaymentPage : BaseView
    {
        private PaymentMBWayViewModel _viewModel;

        public MBWayPaymentPage()
        {
            Shell.SetNavBarIsVisible(this, false); // Oculta o cabeçalho do shell
            Shell.SetTabBarIsVisible(this, false);
            // Inicializa os componentes
            InitializeComponent();

            // The field keeps the same instance as the binding context, so OnAppearing can call it
            // without casting BindingContext.
            BindingContext = _viewModel = new PaymentMBWayViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
