/*
 * Builds the page from compiled XAML, creates its view model as the binding context, and passes
 * each appearance on to that view model.
 */
using Xamarin.Forms;
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PedirAtendimentoOutroMomentoPage : BaseView
    {
        /// <summary>
        /// Same instance as BindingContext, kept typed so OnAppearing can call it without a cast.
        /// </summary>
        PedirAtendimentoOutroMomentoViewModel _viewModel;

        public Item Item { get; set; }

        public PedirAtendimentoOutroMomentoPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new PedirAtendimentoOutroMomentoViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler on every appearance.
            _viewModel.OnAppearing();
        }
    }
}
