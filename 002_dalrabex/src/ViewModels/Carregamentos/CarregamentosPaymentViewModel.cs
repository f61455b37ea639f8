/*
 * Tops up the card from one form. It lists every way except the annual reference, starts on MB
 * WAY, and on confirm checks the amount and hands PagarAsync a request that fits the chosen way.
 * MB WAY sends the phone number with the amount; the reference ways send the type and amount and
 * ignore the number.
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
    // A top-up in one form: the amount, the way (MB WAY with the phone, which can be saved) and then its confirmation.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentosPaymentViewModel : PagamentoViewModel
    {
        /// <summary>
        /// Built once per app run: each type but the annual reference, named by
        /// CarregamentosViewModel.Nomeado and given an image from its lowercased name, e.g. MBWay
        /// gets "mbway.png".
        /// </summary>
        static readonly CarregamentosList[] Modos = Enum.GetValues(typeof(TiposCarregamentosMultibanco)).Cast<TiposCarregamentosMultibanco>()
            .Where(t => t != TiposCarregamentosMultibanco.ReferenciaMBAno).Select(t => CarregamentosViewModel.Nomeado(new CarregamentosList { Tipo = t, Image = t.ToString().ToLower() + ".png" })).ToArray();

        /// <summary>
        /// MB WAY is the way chosen when the form opens; First throws if it is missing from the
        /// list.
        /// </summary>
        public CarregamentosPaymentViewModel() : base(Modos, Modos.First(m => m.Tipo == TiposCarregamentosMultibanco.MBWay))
        {
            Title = "Carregar cartão";
            // Starts with an empty amount field rather than null.
            Montante = "";
        }

        string montante;
        public string Montante
        {
            get => montante;
            set { montante = value; RaisePropertyChanged(() => Montante); }
        }

        protected override async Task ExecuteClickCarregarMBWayCommand()
        {
            // No request is built when the amount is not accepted.
            var montante = await Pagamento.MontanteAsync(DialogService, Montante);
            if (montante == null)
                return;
            // The mode is read once, so the request and the message match the way chosen at
            // confirm time.
            var mbway = ModoDeCarregamentoSelected.Tipo == TiposCarregamentosMultibanco.MBWay;
            var service = DependencyService.Get<CarregamentosService>();
            // The lambda receives the phone number; for reference ways it is not used. The second
            // argument is the confirmation text for the chosen way.
            await PagarAsync(mbway, numero => mbway ? service.MBWayAsync(Selected, montante.Value, numero) : service.ReferenciaAsync(Selected, ModoDeCarregamentoSelected.Tipo, montante),
                mbway ? "Aceite o pedido na aplicação MB WAY." : "Pague com estes dados.");
        }

        public void OnAppearing()
        {
        }
    }
}
