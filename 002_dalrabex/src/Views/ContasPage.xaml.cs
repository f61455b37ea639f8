/*
 * Xamarin.Forms page that hides the Shell navigation bar, binds to a new ContasViewModel, and
 * passes each appearance on to that view model.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Views
{
    public partial class ContasPage : BaseView
    {
        ContasViewModel _viewModel;

        public ContasPage()
        {
            Shell.SetNavBarIsVisible(this, false);

            InitializeComponent();

            // The same instance is kept in _viewModel so that OnAppearing can call it without
            // casting BindingContext.
            BindingContext = _viewModel = new ContasViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
