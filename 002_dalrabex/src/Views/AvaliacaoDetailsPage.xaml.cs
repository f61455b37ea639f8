/*
 * Xamarin.Forms page with the Shell navigation bar hidden, bound to its own details view model,
 * which it notifies each time the page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvaliacaoDetailsPage : BaseView
    {
        private readonly AvaliacaoDetailsViewModel _viewModel;

        public AvaliacaoDetailsPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The field holds the same instance as BindingContext, so OnAppearing calls the view
            // model the XAML is bound to.
            BindingContext = _viewModel = new AvaliacaoDetailsViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
