/*
 * Page that hides the Shell navigation bar, starts with the first selection active, and forwards
 * each appearance to its FaltasViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static dalrabex.Constant;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaltasPage : BaseView
    {
        dalrabex.ViewModels.FaltasViewModel _viewModel;

        public FaltasPage()
        {
            selection1Active = true;
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            ApplyLayout();
            // The view model is also kept in _viewModel so OnAppearing can call it without casting
            // BindingContext.
            BindingContext = _viewModel = new dalrabex.ViewModels.FaltasViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The view model is notified only after the base page's appearing logic has run.
            _viewModel.OnAppearing();
        }

        bool selection1Active;
        bool selection2Active;

        double valueX;
        double valueY;
        bool IsTurnX, IsTurnY;
    }
}
