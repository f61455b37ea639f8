/*
 * Issues a one-off Multibanco reference. The user enters an amount; ClickCalcularTaxaCommand
 * previews the fee and the total to transfer, and ClickStep2Command asks for the reference and
 * opens CarregamentoReferenciaStep2Page with its data in the route. Both commands check the amount
 * with Pagamento.MontanteAsync and send the virtual Tipo, so CarregamentoMBWayViewModel reuses the
 * amount field and fee preview for MB WAY.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Enums;
using dalrabex.Models.Carregamentos;
using dalrabex.Models.Sige;
using dalrabex.Services;
using dalrabex.Services.Educandos.Carregamentos;
using dalrabex.Services.RequestProvider;
using dalrabex.Views.Carregamentos;
using dalrabex.Views.Pagamentos;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels.Carregamentos
{
    // A one-off Multibanco reference: the amount, its fee, then the reference.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentoReferenciaMBViewModel : BaseViewModel
    {
        public Command ClickCalcularTaxaCommand { get; }
        public Command ClickStep2Command { get; }

        public CarregamentoReferenciaMBViewModel()
        {
            Title = "Referência Multibanco";
            TextoInformativo1 = "Indique o montante a carregar.";
            TextoInformativo2 = "A comissão soma-se ao montante a transferir.";
            // The fee button starts visible on this page.
            ShowCalcularTaxa = true;
            ClickCalcularTaxaCommand = new Command(async () => await ExecuteClickCalcularTaxaCommand());
            ClickStep2Command = new Command(async () => await ExecuteClickStep2Command());
        }

        /// <summary>
        /// Overridden by subclasses so the fee and the reference requests carry their own type.
        /// </summary>
        protected virtual TiposCarregamentosMultibanco Tipo => TiposCarregamentosMultibanco.ReferenciaMB;

        string textoInformativo1;
        public string TextoInformativo1
        {
            get => textoInformativo1;
            set { textoInformativo1 = value; RaisePropertyChanged(() => TextoInformativo1); }
        }

        string textoInformativo2;
        public string TextoInformativo2
        {
            get => textoInformativo2;
            set { textoInformativo2 = value; RaisePropertyChanged(() => TextoInformativo2); }
        }

        /// <summary>
        /// Kept as raw text; it is parsed only when a command runs.
        /// </summary>
        string montante;
        public string Montante
        {
            get => montante;
            set { montante = value; RaisePropertyChanged(() => Montante); }
        }

        bool showCalcularTaxa;
        public bool ShowCalcularTaxa
        {
            get => showCalcularTaxa;
            set { showCalcularTaxa = value; RaisePropertyChanged(() => ShowCalcularTaxa); }
        }

        string taxa;
        public string Taxa
        {
            get => taxa;
            set { taxa = value; RaisePropertyChanged(() => Taxa); }
        }

        string montateATransferir;
        public string MontateATransferir
        {
            get => montateATransferir;
            set { montateATransferir = value; RaisePropertyChanged(() => MontateATransferir); }
        }

        /// <summary>
        /// Only previews the fee; nothing is issued and no page opens. Both results are shown with
        /// two decimals and " €", e.g. a fee of 0.9 gives "0,90 €" under Portuguese culture.
        /// </summary>
        async Task ExecuteClickCalcularTaxaCommand()
        {
            var montante = await Pagamento.MontanteAsync(DialogService, Montante);
            if (montante == null)
                return;
            var taxa = await DependencyService.Get<CarregamentosService>().CalcularTaxaAsync(Selected, montante.Value, Tipo);
            Taxa = $"{taxa.Value.Taxa:N2} €";
            MontateATransferir = $"{taxa.Value.MontanteATransferir:N2} €";
        }

        /// <summary>
        /// The amount is checked again here because it may have changed after the fee preview.
        /// </summary>
        async Task ExecuteClickStep2Command()
        {
            var montante = await Pagamento.MontanteAsync(DialogService, Montante);
            if (montante == null)
                return;
            var response = await DependencyService.Get<CarregamentosService>().ReferenciaAsync(Selected, Tipo, montante);
            if (!response.Ok)
            {
                // A refused request shows the server's message and stays on this page.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                return;
            }
            var r = response.Value;
            // The issued values travel as route query values, and the step 2 page picks them up
            // through its QueryProperty attributes.
            await Shell.Current.GoToAsync($"{nameof(CarregamentoReferenciaStep2Page)}?ItemId={Selected.UID}&Entidade={r.Entidade}&Referencia={r.Referencia}&Montante={r.Montante}&Comissao={r.Comissao}");
        }

        /// <summary>
        /// Nothing to load; the page waits for the user's amount.
        /// </summary>
        public void OnAppearing()
        {
        }
    }
}
