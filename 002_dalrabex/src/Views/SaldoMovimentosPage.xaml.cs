using dalrabex.Models.Sige;
using dalrabex.Services;
using dalrabex.ViewModels;
using dalrabex.Views.Templates;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex.Views
{
    /// <summary>
    /// Página de listagem de saldo de movimentos de cliente
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SaldoMovimentosPage : BaseView
    {
        /// <summary>
        /// Set once in the constructor and shared with the XAML bindings through BindingContext.
        /// OnAppearing relies on it being set, so it is null only if construction failed.
        /// </summary>
        SaldoMovimentosViewModel _viewModel; // view model deste formulário

        /// <summary>
        /// Construtor da página
        /// </summary>
        public SaldoMovimentosPage()
        {
            // Failures here are reported rather than thrown, so the page is still created and
            // shown even if the view or view model could not be built.
            try
            {
                // esconde barra de navegação para exibir as informações do cliente no cabeçalho
                Shell.SetNavBarIsVisible(this, false);

                // inicia a view da página
                InitializeComponent();

                // atribui viewmodel do formulário
                BindingContext = _viewModel = new SaldoMovimentosViewModel ();

            }
            catch (Exception ee)
            {
                // The tag identifies where the failure came from in the tracked exceptions.
                ExceptionService.TrackException(ee, "SaldoMovimentosPage.Init");
            }
        }

        /// <summary>
        /// Evento pré-exibição de tela
        /// </summary>
        protected override void OnAppearing()
        {
            // chama método da base
            base.OnAppearing();

            // chama método de exibição do view model
            _viewModel.OnAppearing();
        }
    }
}
