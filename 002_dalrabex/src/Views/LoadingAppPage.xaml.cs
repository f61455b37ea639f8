/*
 * Hosts the startup screen with the Shell navigation bar hidden, binds it to a new
 * LoadingViewModel, and forwards each appearance to that view model so it can start loading.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using dalrabex.ViewModels;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingAppPage : BaseView
    {
        LoadingViewModel _viewModel;
        public LoadingAppPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();

            BindingContext = _viewModel = new LoadingViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
