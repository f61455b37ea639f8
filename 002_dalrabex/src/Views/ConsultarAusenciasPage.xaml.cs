/*
 * Code-behind for a page that hides the Shell navigation bar, binds a new
 * ConsultarAusenciasViewModel and passes each appearance on to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsultarAusenciasPage : BaseView
    {
        /// <summary>
        /// Kept in a typed field so OnAppearing can reach the view model without casting
        /// BindingContext.
        /// </summary>
        ConsultarAusenciasViewModel _viewModel;
        public ConsultarAusenciasPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            BindingContext = _viewModel = new ConsultarAusenciasViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
