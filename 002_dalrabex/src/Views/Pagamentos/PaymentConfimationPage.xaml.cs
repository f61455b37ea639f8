/*
 * Shows a Xamarin.Forms page with the Shell navigation bar hidden, binds it to a new view model,
 * and passes each appearance on to that view model.
 */
using dalrabex.Models.Carregamentos;
using dalrabex.ViewModels.Carregamentos;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Pagamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentConfimationPage : BaseView
    {
        PaymentConfimationViewModel _viewModel;

        public PaymentConfimationPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // Stored in the field so OnAppearing reaches the instance the bindings use.
            BindingContext = _viewModel = new PaymentConfimationViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
