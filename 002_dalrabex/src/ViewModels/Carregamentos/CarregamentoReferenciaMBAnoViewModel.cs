/*
 * The annual Multibanco reference page. It uses the Payshop page's loading on appear, and only its
 * title, text and Tipo differ.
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
    // The card's annual Multibanco reference, for any amount.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentoReferenciaMBAnoViewModel : CarregamentoPayShopViewModel
    {
        public CarregamentoReferenciaMBAnoViewModel()
        {
            Title = "Referência Multibanco anual";
            TextoInformativo1 = "Use esta referência para carregar o cartão durante o ano letivo.";
        }

        /// <summary>
        /// Makes OnAppearing ask for the annual Multibanco reference instead of Payshop.
        /// </summary>
        protected override TiposCarregamentosMultibanco Tipo => TiposCarregamentosMultibanco.ReferenciaMBAno;
    }
}
