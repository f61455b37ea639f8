using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Views
{
    public partial class MorePage : BaseView
    {
        MoreViewModel _viewModel;

        public MorePage()
        {
			// Hides the Shell navigation bar for this page.
			Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // The view model is also kept in a field so OnAppearing can reach it.
            BindingContext = _viewModel = new MoreViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, after the base page handling.
            _viewModel.OnAppearing();
        }
    }
}
