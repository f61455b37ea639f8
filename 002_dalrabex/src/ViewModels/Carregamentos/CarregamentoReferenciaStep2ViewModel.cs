/*
 * Shows a reference that has just been issued. Shell fills Entidade, Referencia, Montante and
 * Comissao from the route built by CarregamentoReferenciaMBViewModel. Montante is only written and
 * turns into the shown text with the euro sign.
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
    // The reference issued: entity, reference, amount and fee.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(Entidade), nameof(Entidade))]
    [QueryProperty(nameof(Referencia), nameof(Referencia))]
    [QueryProperty(nameof(MontanteShow), nameof(MontanteShow))]
    [QueryProperty(nameof(Montante), nameof(Montante))]
    [QueryProperty(nameof(Comissao), nameof(Comissao))]
    public class CarregamentoReferenciaStep2ViewModel : ReferenciaViewModel
    {
        public CarregamentoReferenciaStep2ViewModel()
        {
            Title = "Referência Multibanco";
            TextoInformativo1 = "Pague num Multibanco ou no homebanking com estes dados.";
            // Keeps the fee area visible.
            ShowCalcularTaxa = true;
        }

        /// <summary>
        /// The route's amount is stored only as display text, e.g. "10" shows as "10 €".
        /// </summary>
        public string Montante { set => MontanteShow = $"{value} €"; }

        string montanteShow;
        public string MontanteShow
        {
            get => montanteShow;
            set { montanteShow = value; RaisePropertyChanged(() => MontanteShow); }
        }

        /// <summary>
        /// Nothing to load; every value comes from the route.
        /// </summary>
        public void OnAppearing()
        {
        }
    }
}
