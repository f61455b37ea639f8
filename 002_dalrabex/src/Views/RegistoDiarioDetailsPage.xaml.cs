/*
 * Builds a page with the Shell navigation bar hidden, binds it to a new details view model, and
 * passes each appearance on to that view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistoDiarioDetailsPage : BaseView
    {
        RegistoDiarioDetailsViewModel _viewModel;

        public RegistoDiarioDetailsPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // The view model is kept in a field as well so that OnAppearing calls the same
            // instance the bindings use.
            BindingContext = _viewModel = new RegistoDiarioDetailsViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
