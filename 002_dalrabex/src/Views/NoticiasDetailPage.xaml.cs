/*
 * Shows a Xamarin.Forms page with its Shell navigation bar hidden, bound to a
 * NoticiasDetailViewModel it creates, and passes each appearance of the page on to that view
 * model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;
using dalrabex.Models;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NoticiasDetailPage : BaseView
    {
        NoticiasDetailViewModel _viewModel;

        public NoticiasDetailPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // Keeping the same instance in _viewModel lets OnAppearing call it without casting
            // BindingContext.
            BindingContext = _viewModel = new NoticiasDetailViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }

        private void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
        }
    }
}
