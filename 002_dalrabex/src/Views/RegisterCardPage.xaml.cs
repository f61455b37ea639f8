/*
 * A Xamarin.Forms page that builds its own RegisterCardViewModel as binding context and passes
 * each appearance on to it.
 */
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterCardPage : BaseView
    {

        RegisterCardViewModel _viewModel;

        public Item Item { get; set; }

        public RegisterCardPage()
        {
            InitializeComponent();

            // The same instance is kept in _viewModel, so OnAppearing reaches it without casting
            // BindingContext.
            BindingContext = _viewModel = new RegisterCardViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
