/*
 * Hides the Shell navigation bar, builds the XAML layout, binds it to a view model it creates, and
 * passes each page appearance on to that view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.Models;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoticiasPage : BaseView
    {
        NoticiasViewModel _viewModel;

        public NoticiasPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // The same instance is kept in _viewModel so OnAppearing can call it directly.
            BindingContext = _viewModel = new NoticiasViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
