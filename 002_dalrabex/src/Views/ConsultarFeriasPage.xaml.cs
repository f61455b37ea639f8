/*
 * Page code-behind that creates its own view model, uses it as the binding context, and notifies
 * it each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsultarFeriasPage : BaseView
    {
        ConsultarFeriasViewModel _viewModel;
        public ConsultarFeriasPage()
        {
            InitializeComponent();
            Shell.SetNavBarIsVisible(this, false);
            // The same instance goes into the field and the BindingContext, so OnAppearing calls
            // the view model that the bindings use.
            BindingContext = _viewModel = new ConsultarFeriasViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
