/*
 * Page code-behind that creates its own view model, makes it the binding source, and passes each
 * appearance of the page on to that view model.
 */
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class RegistoDiarioReacaoPage : BaseView
    {
        RegistoDiarioReacaoViewModel _viewModel;

        public Item Item { get; set; }

        public RegistoDiarioReacaoPage()
        {
            InitializeComponent();
            // The same instance is kept in _viewModel so OnAppearing can call it without casting
            // BindingContext.
            BindingContext = _viewModel = new RegistoDiarioReacaoViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }
    }
}
