/*
 * Xamarin.Forms page that creates its own view model as binding context and tells it each time the
 * page appears.
 */
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCardBySigePage : BaseView
    {
        private NewCardBySigeViewModel _viewModel;
        public Item Item { get; set; }

        public NewCardBySigePage()
        {
            InitializeComponent();
            // The field keeps the same instance, so OnAppearing reaches it without casting
            // BindingContext.
            BindingContext = _viewModel = new NewCardBySigeViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler.
            _viewModel.OnAppearing();
        }
    }
}
