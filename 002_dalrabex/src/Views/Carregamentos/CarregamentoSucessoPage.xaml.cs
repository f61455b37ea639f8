/*
 * Code-behind that loads the compiled XAML, creates a single view model per page instance and
 * hands every page appearance on to it.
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
    public partial class CarregamentoSucessoPage : BaseView
    {
        private CarregamentoSucessoViewModel _viewModel;

        public CarregamentoSucessoPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new CarregamentoSucessoViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Called each time the page becomes visible, not only once after construction.
            _viewModel.OnAppearing();
        }
    }
}
