/*
 * Shows a page with the Shell navigation bar hidden, binds it to a PaymentMethodsViewModel created
 * once per page, and forwards each appearance to that view model.
 */
using dalrabex.ViewModels.Carregamentos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Pagamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentMethohsPage : BaseView
    {
        PaymentMethodsViewModel _viewModel;

        public PaymentMethohsPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // The field keeps the instance so OnAppearing can reach it without casting
            // BindingContext.
            BindingContext = _viewModel = new PaymentMethodsViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
