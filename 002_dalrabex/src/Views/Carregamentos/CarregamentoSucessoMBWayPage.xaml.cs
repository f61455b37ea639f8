/*
 * Code-behind that loads the compiled XAML, makes a new view model its binding context and
 * forwards each appearance of the page to it.
 */
using dalrabex.Models;
using dalrabex.Models.Sige;
using dalrabex.Resources;
using dalrabex.Services;
using dalrabex.ViewModels.Carregamentos;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace dalrabex.Views.Carregamentos
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarregamentoSucessoMBWayPage : BaseView
    {
        private CarregamentoSucessoMBWayViewModel _viewModel;

        public CarregamentoSucessoMBWayPage()
        {
            InitializeComponent();

            // One instance serves both the XAML bindings and the OnAppearing call below.
            BindingContext = _viewModel = new CarregamentoSucessoMBWayViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _viewModel.OnAppearing();
        }
    }
}
