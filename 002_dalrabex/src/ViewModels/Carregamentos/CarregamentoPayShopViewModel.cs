/*
 * Shows the card's standing payment reference. When the page appears, it asks CarregamentosService
 * for a reference of the current Tipo with no amount and fills in the entity, the reference and
 * the fee. CarregamentoReferenciaMBAnoViewModel only overrides Tipo to get the annual reference
 * through the same code.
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
    // The card's Payshop reference: the amount is chosen at the agent.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentoPayShopViewModel : ReferenciaViewModel
    {
        public Command<string> ClickCommand { get; }

        public CarregamentoPayShopViewModel()
        {
            Title = "Payshop";
            TextoInformativo1 = "Pague num agente Payshop ou CTT com esta referência.";
            // Opens the given address with the system launcher.
            ClickCommand = new Command<string>(async url => await Launcher.OpenAsync(url));
        }

        /// <summary>
        /// Virtual so a subclass can ask for another kind of reference with the same page logic.
        /// </summary>
        protected virtual TiposCarregamentosMultibanco Tipo => TiposCarregamentosMultibanco.PayShop;

        public async void OnAppearing()
        {
            // The request is made each time the page appears.
            var response = await DependencyService.Get<CarregamentosService>().ReferenciaAsync(Selected, Tipo);
            if (!response.Ok)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                // On failure the fields keep their earlier values, empty on a first visit.
                return;
            }
            Entidade = response.Value.Entidade;
            Referencia = response.Value.Referencia;
            // The fee is shown with two decimals in the current culture plus " €", e.g. 1.5 gives
            // "1,50 €" under Portuguese culture.
            Comissao = $"{response.Value.Comissao:N2} €";
            ShowCalcularTaxa = true;
        }
    }
}
