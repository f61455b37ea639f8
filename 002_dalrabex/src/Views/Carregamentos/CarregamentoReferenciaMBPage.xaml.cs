/*
 * Shows a page bound to its own view model, tells that view model when the page appears, then
 * queues keyboard focus onto the entry field.
 */
using dalrabex.ViewModels.Carregamentos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Carregamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarregamentoReferenciaMBPage : BaseView
    {
        CarregamentoReferenciaMBViewModel _viewModel;
        public CarregamentoReferenciaMBPage()
        {
            InitializeComponent();
            // The same instance is kept in the field so OnAppearing can reach it without casting
            // BindingContext.
            BindingContext = _viewModel = new CarregamentoReferenciaMBViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();

            // Focus is queued to the main thread rather than set directly.
            Device.BeginInvokeOnMainThread(() => {
                entry.Focus();
                var hasfocus = entry.IsFocused;
            });
        }

        void entry_Focused(object sender, FocusEventArgs e)
        {
        }
    }
}
