/*
 * Page that hides the Shell navigation bar, binds itself to a new view model, and passes each
 * appearance on to that view model.
 */
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistoDiarioPage : BaseView
    {
        RegistoDiarioViewModel _viewModel;

        bool IsDrawing = false;

        public RegistoDiarioPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            // The field and the BindingContext hold the same instance, so OnAppearing calls the
            // view model the page is bound to.
            BindingContext = _viewModel = new RegistoDiarioViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
