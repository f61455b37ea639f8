/*
 * Page that hides the Shell navigation bar, binds a new CarregamentosPaymentViewModel and, on each
 * appearance, notifies that view model, then focuses txtMontante and selects its text.
 */
using dalrabex.ViewModels.Carregamentos;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Pagamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarregamentosPaymentPage : BaseView
    {
        private CarregamentosPaymentViewModel _viewModel;
        public CarregamentosPaymentPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The view model is also kept in a field so OnAppearing can call it directly.
            BindingContext = _viewModel = new CarregamentosPaymentViewModel();
        }

        private void entryA_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
            // Waits 100 ms on a background task, then switches back to the main thread, where
            // controls must be changed.
            await Task.Run(async () =>
            {
                await Task.Delay(100);
                Device.BeginInvokeOnMainThread(async () =>
                {
                    txtMontante.Focus();
                    // The selection length equals the whole text length.
                    txtMontante.SelectionLength = txtMontante.Text.Length;
                });
            });
        }
    }
}
