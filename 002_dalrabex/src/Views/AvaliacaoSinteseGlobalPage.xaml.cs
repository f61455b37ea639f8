/*
 * Xamarin.Forms page that hides the Shell navigation bar, binds to a view model it creates, and
 * forwards each appearance to it.
 */
using dalrabex.Resource;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvaliacaoSinteseGlobalPage : BaseView
    {

        private AvaliacaoSinteseGlobalViewModel _viewModel;

        public AvaliacaoSinteseGlobalPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            InitializeComponent();
            // The field keeps the same instance set as BindingContext, so OnAppearing reaches the
            // bound model.
            BindingContext = _viewModel = new AvaliacaoSinteseGlobalViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
