/*
 * Page that builds its own view model, binds to it, and passes each appearance on to it.
 */
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.ViewModels;
using Xamarin.Forms;

namespace dalrabex.Views
{
    public partial class PedirAtendimentoPage : BaseView
    {
        public Item Item { get; set; }

        PedirAtendimentoViewModel _viewModel;

        public PedirAtendimentoPage()
        {
            InitializeComponent();

            // The field keeps the same instance as BindingContext, so OnAppearing reaches it
            // without a cast.
            BindingContext = _viewModel = new PedirAtendimentoViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viewModel.OnAppearing();
        }

    }
}
