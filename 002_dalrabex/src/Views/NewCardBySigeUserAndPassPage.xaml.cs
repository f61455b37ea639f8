/*
 * Xamarin.Forms page that builds its own view model, binds the XAML to it, and forwards each
 * appearance of the page to that view model.
 */
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCardBySigeUserAndPassPage : BaseView
    {
        public Item Item { get; set; }

        private NewCardBySigeViewModel _viewModel;

        public NewCardBySigeUserAndPassPage()
        {
            InitializeComponent();
            // Keeping the binding context in the field lets OnAppearing reach the same instance
            // the bindings use.
            BindingContext = _viewModel = new NewCardBySigeViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
