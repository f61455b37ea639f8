/*
 * Builds a detail page without the Shell navigation bar, gives it a new view model as its binding
 * source, and passes each appearing event on to that view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms.Shapes;
using Xamarin.CommunityToolkit.Animations;
using Microcharts;
using Entry = Microcharts.ChartEntry;
using dalrabex.ViewModels;
using System.ComponentModel.Design;

namespace dalrabex.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SaldoMovimentosDetailsPage : BaseView
    {
        SaldoMovimentosDetailsViewModel _viewModel;
        public SaldoMovimentosDetailsPage()
        {
            Shell.SetNavBarIsVisible(this, false);

            InitializeComponent();
            
           // The field and BindingContext hold one instance, so OnAppearing calls the same view
           // model the XAML bindings read.
           BindingContext = _viewModel = new SaldoMovimentosDetailsViewModel();
            
        }


       
        protected override void OnAppearing()
        {
            base.OnAppearing();

            // This runs after the base handler, on every appearance of the page rather than only
            // once.
            _viewModel.OnAppearing();

        }

    }
}
