/*
 * A MAUI page that hides the Shell navigation bar and binds its XAML to a new view model created
 * in the constructor.
 */
using Microsoft.Maui.Controls;
using dalrabex.ViewModels.Professor;

namespace dalrabex.Views.Professor
{
    public partial class RegistoComportamentosListaComportamentosPage : BaseView
    {
        
        private RegistoComportamentosListaComportamentosViewModel _viewModel;

        public RegistoComportamentosListaComportamentosPage()
        {
            Shell.SetNavBarIsVisible(this, false);
            this.InitializeComponent();
            // The field and BindingContext hold the same instance, so code here reaches the object
            // the XAML binds to.
            this.BindingContext = _viewModel = new RegistoComportamentosListaComportamentosViewModel();

        }
        
        /// <summary>
        /// Defers only to the base class, so the view model is not refreshed when the page
        /// reappears.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
