/*
 * Xamarin.Forms page that hides its Shell navigation bar, builds its XAML and binds to a new
 * ContactosCarregamentosViewModel, whose OnAppearing it calls each time the page appears.
 */
namespace dalrabex.Views.Carregamentos {
    using Microsoft.AppCenter.Analytics;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Microcharts;
    using Microcharts.Forms;
    using SkiaSharp;
    using dalrabex.Models;
    using dalrabex.Helpers;
    using dalrabex.ViewModels;
    using dalrabex.Annotations;
    using System.Runtime.CompilerServices;
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactosCarregamentosPage : BaseView {
        
        private dalrabex.ViewModels.Carregamentos.ContactosCarregamentosViewModel _viewModel;
        
        public ContactosCarregamentosPage() {
            Xamarin.Forms.Shell.SetNavBarIsVisible(this, false);
            this.InitializeComponent();
            // The same instance is kept in _viewModel, so OnAppearing can call it without casting
            // BindingContext.
            this.BindingContext = this._viewModel = new dalrabex.ViewModels.Carregamentos.ContactosCarregamentosViewModel();
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            // Runs on every appearance, including returning to this page, not just the first.
            _viewModel.OnAppearing();
        }
    }
}
