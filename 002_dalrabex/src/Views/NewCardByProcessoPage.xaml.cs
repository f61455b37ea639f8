/*
 * Builds its own NewCardViewModel as the binding context and passes each page appearance on to it.
 */
using dalrabex.Models;
using dalrabex.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCardByProcessoPage : BaseView
    {
        public Item Item { get; set; }
        NewCardViewModel _viewModel;


        public NewCardByProcessoPage()
        {
            InitializeComponent();

            
            // The field keeps this instance so OnAppearing can reach it.
            BindingContext = _viewModel = new NewCardViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs after the base handler on every appearance.
            _viewModel.OnAppearing();
        }
    }
}
