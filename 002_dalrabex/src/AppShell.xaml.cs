/*
 * Configures the app's Shell: it registers named routes for the pages reached by `GoToAsync`, then
 * covers the Shell with a modal loading page. Two messages from `LoadingViewModel` decide what
 * follows: either the modal is removed to reveal the Shell, or the modal is removed and the
 * account-type selection route is pushed. After each push navigation, the new page's view model is
 * notified through `OnPagePushing`.
 */
using dalrabex.Models;
using dalrabex.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace dalrabex
{
    public partial class AppShell : Shell
    {
        /// <summary>
        /// Order matters here: `InitializeComponent` must run before `FirstPageName` is touched,
        /// since it builds the XAML elements. The message subscriptions must also exist before the
        /// loading page is pushed, so a message sent early is not lost.
        /// </summary>
        public AppShell()
        {
                        
            InitializeComponent();
            

            // Each route string is the class name produced by `nameof`, so
            // `GoToAsync(nameof(SomePage))` elsewhere resolves to the type given here. Adding a
            // page that is navigated to by route means adding a line in this list.
            Routing.RegisterRoute(nameof(MessageDetailPage), typeof(MessageDetailPage));
            Routing.RegisterRoute(nameof(NewCardPage), typeof(NewCardPage));
            Routing.RegisterRoute(nameof(BarcodePage), typeof(BarcodePage));
            Routing.RegisterRoute(nameof(CustomScanPage), typeof(CustomScanPage));
            Routing.RegisterRoute(nameof(ComportamentoPage), typeof(ComportamentoPage));
            Routing.RegisterRoute(nameof(FaltasPage), typeof(FaltasPage));
            Routing.RegisterRoute(nameof(ConsultarAcessoPage), typeof(ConsultarAcessoPage));
            Routing.RegisterRoute(nameof(SaldoMovimentosPage), typeof(SaldoMovimentosPage));
            Routing.RegisterRoute(nameof(AtendimentoPage), typeof(AtendimentoPage));
            Routing.RegisterRoute(nameof(AgendaPage), typeof(AgendaPage));
            Routing.RegisterRoute(nameof(JustificacaoFaltasPage), typeof(JustificacaoFaltasPage));
            Routing.RegisterRoute(nameof(RefeicoesCompraDinheiroPage), typeof(RefeicoesCompraDinheiroPage));
            Routing.RegisterRoute(nameof(RefeicoesPage), typeof(RefeicoesPage));
            Routing.RegisterRoute(nameof(SumariosPage), typeof(SumariosPage));
            Routing.RegisterRoute(nameof(TarefasPage), typeof(TarefasPage));
            Routing.RegisterRoute(nameof(TarefasDetailPage), typeof(TarefasDetailPage));
            Routing.RegisterRoute(nameof(ConsultarHorarioPage), typeof(ConsultarHorarioPage));
            Routing.RegisterRoute(nameof(LevantarComprasPage), typeof(LevantarComprasPage));
            Routing.RegisterRoute(nameof(PedirAtendimentoPage), typeof(PedirAtendimentoPage));
            Routing.RegisterRoute(nameof(AtendimentoDetailPage), typeof(AtendimentoDetailPage));
            Routing.RegisterRoute(nameof(AvaliacoesPage), typeof(AvaliacoesPage));
            Routing.RegisterRoute(nameof(SaldoMovimentosDetailsPage), typeof(SaldoMovimentosDetailsPage));
            Routing.RegisterRoute(nameof(AvaliacaoDetailsPage), typeof(AvaliacaoDetailsPage));
            Routing.RegisterRoute(nameof(RegisterCardPage), typeof(RegisterCardPage));
            Routing.RegisterRoute(nameof(PedirAtendimentoOutroMomentoPage), typeof(PedirAtendimentoOutroMomentoPage));
            Routing.RegisterRoute(nameof(SearchQrPage), typeof(SearchQrPage));
            Routing.RegisterRoute(nameof(NoticiasPage), typeof(NoticiasPage));
            Routing.RegisterRoute(nameof(NoticiasDetailPage), typeof(NoticiasDetailPage));
            Routing.RegisterRoute(nameof(SelectAcountTypePage), typeof(SelectAcountTypePage));
            Routing.RegisterRoute(nameof(NewCardByProcessoPage), typeof(NewCardByProcessoPage));
            // `nameof` on a qualified name yields only the last identifier, for example
            // "MBPaymentPage". Two page classes with the same simple name in different namespaces
            // would therefore share one route string.
            Routing.RegisterRoute(nameof(Views.Pagamentos.PaymentMethohsPage), typeof(Views.Pagamentos.PaymentMethohsPage));
            Routing.RegisterRoute(nameof(Views.Pagamentos.MBPaymentPage), typeof(Views.Pagamentos.MBPaymentPage));
            Routing.RegisterRoute(nameof(Views.Pagamentos.MBWayPaymentPage), typeof(Views.Pagamentos.MBWayPaymentPage));
            Routing.RegisterRoute(nameof(Views.Pagamentos.CarregamentosPaymentPage), typeof(Views.Pagamentos.CarregamentosPaymentPage));
            Routing.RegisterRoute(nameof(Views.Carregamentos.RegistoCarregamentoPage), typeof(Views.Carregamentos.RegistoCarregamentoPage));
            Routing.RegisterRoute(nameof(Views.Carregamentos.RegistoCarregamentosStep2Page), typeof(Views.Carregamentos.RegistoCarregamentosStep2Page));
            Routing.RegisterRoute(nameof(Views.Carregamentos.ContactosCarregamentosPage), typeof(Views.Carregamentos.ContactosCarregamentosPage));
            Routing.RegisterRoute(nameof(Views.Carregamentos.CarregamentosPage), typeof(Views.Carregamentos.CarregamentosPage));            
            Routing.RegisterRoute(nameof(Views.Carregamentos.CarregamentoMBWayPage), typeof(Views.Carregamentos.CarregamentoMBWayPage));            
            Routing.RegisterRoute(nameof(Views.Carregamentos.CarregamentoPayShopPage), typeof(Views.Carregamentos.CarregamentoPayShopPage));            
            Routing.RegisterRoute(nameof(Views.Carregamentos.CarregamentoReferenciaMBAnoPage), typeof(Views.Carregamentos.CarregamentoReferenciaMBAnoPage));
            Routing.RegisterRoute(nameof(Views.Carregamentos.CarregamentoReferenciaMBPage), typeof(Views.Carregamentos.CarregamentoReferenciaMBPage));
            Routing.RegisterRoute(nameof(Views.Carregamentos.CarregamentoReferenciaStep2Page), typeof(Views.Carregamentos.CarregamentoReferenciaStep2Page));
            Routing.RegisterRoute(nameof(ContasPage), typeof(ContasPage));
            Routing.RegisterRoute(nameof(WebViewAlunoPage), typeof(WebViewAlunoPage));
            Routing.RegisterRoute(nameof(Views.Carregamentos.CarregamentosWizardHost), typeof(Views.Carregamentos.CarregamentosWizardHost));
            Routing.RegisterRoute(nameof(NewCardBySigePage), typeof(NewCardBySigePage));
            Routing.RegisterRoute(nameof(AvaliacaoSinteseGlobalPage), typeof(AvaliacaoSinteseGlobalPage));
            Routing.RegisterRoute(nameof(InstrumentosDeAvaliacaoPage), typeof(InstrumentosDeAvaliacaoPage));
            Routing.RegisterRoute(nameof(LevantarComprasBarcodePage), typeof(LevantarComprasBarcodePage));
            Routing.RegisterRoute(nameof(NewCardBySigeUserAndPassPage), typeof(NewCardBySigeUserAndPassPage));
            Routing.RegisterRoute(nameof(Views.Pagamentos.PaymentConfimationPage), typeof(Views.Pagamentos.PaymentConfimationPage));
            Routing.RegisterRoute(nameof(RegistoDiarioPage), typeof(RegistoDiarioPage));            
            Routing.RegisterRoute(nameof(RegistoDiarioDetailsPage), typeof(RegistoDiarioDetailsPage));
            Routing.RegisterRoute(nameof(RegistoDiarioReacaoPage), typeof(RegistoDiarioReacaoPage));
            Routing.RegisterRoute(nameof(MessagesPage), typeof(MessagesPage));
            


            // This element stays hidden while the app starts.
            FirstPageName.IsVisible = false;

            // The loading screen comes first; it sends where to go next.
            MessagingCenter.Subscribe<ViewModels.LoadingViewModel>(this, "LoadApp", async sender => await Navigation.PopModalAsync());
            // On "LoadLogin", the modal is popped first so that the following route push lands on
            // the Shell's own navigation stack rather than beneath the still-open modal.
            MessagingCenter.Subscribe<ViewModels.LoadingViewModel>(this, "LoadLogin", async sender =>
            {
                await Navigation.PopModalAsync();
                await GoToAsync(nameof(SelectAcountTypePage));
            });
            // The push is not awaited because a constructor cannot await. With animation off, the
            // loading page covers the Shell without a visible transition.
            Navigation.PushModalAsync(new LoadingAppPage(), false);

        }

        // A page pushed by a route gets its view model's OnPagePushing, once the route's values are set.
        protected override void OnNavigated(ShellNavigatedEventArgs args)
        {
            // The base handler runs first so the Shell's navigation state, including
            // `CurrentPage`, is settled before the view model is called.
            base.OnNavigated(args);
            // Only `Push` navigations qualify; pops, tab or flyout switches and other sources do
            // not call `OnPagePushing`. A null `CurrentPage`, or a binding context that is not a
            // `BaseViewModel`, also skips the call. `BeginInvokeOnMainThread` queues the call
            // instead of running it inline, so it executes after `OnNavigated` has returned.
            if (args.Source == ShellNavigationSource.Push && CurrentPage?.BindingContext is ViewModels.BaseViewModel viewModel)
                Device.BeginInvokeOnMainThread(() => viewModel.OnPagePushing());
        }
    }
}
