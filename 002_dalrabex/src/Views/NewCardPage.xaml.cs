/*
 * Page code-behind that builds a NewCardViewModel as its binding context and passes each
 * appearance on to it.
 */
using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Views
{
    public partial class NewCardPage : BaseView
    {
        private NewCardViewModel _viewModel;

        public Models.Item Item { get; set; }

        public NewCardPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new NewCardViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Called on every appearance, after the base handler.
            _viewModel.OnAppearing();
        }
    }
}
