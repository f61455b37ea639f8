/*
 * Code-behind for a page that creates one view model as its binding context, forwards each
 * appearance to it, then puts keyboard focus on the telefone entry.
 */
using dalrabex.ViewModels.Carregamentos;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views.Carregamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarregamentoMBWayPage : BaseView
    {
        private readonly CarregamentoMBWayViewModel _viewModel;

        public CarregamentoMBWayPage()
        {
            InitializeComponent();
            // The same instance is kept in the field so OnAppearing can call it without casting
            // BindingContext.
            BindingContext = _viewModel = new CarregamentoMBWayViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
            // Focus is queued on the main thread rather than set directly.
            Device.BeginInvokeOnMainThread(() =>
            {
                telefone.Focus();
            });
        }
    }
}
