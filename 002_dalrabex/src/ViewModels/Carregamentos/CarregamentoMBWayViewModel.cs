/*
 * Tops up a card by MB WAY. The amount field and the fee preview come from
 * CarregamentoReferenciaMBViewModel; overriding Tipo makes those use the MB WAY type. The top-up
 * command checks the phone number, then the amount, and sends the request. On success it tells the
 * user to accept the request in the MB WAY app and goes back.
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
    // An MB WAY top-up: the phone and the amount, its fee, then the request the phone accepts.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentoMBWayViewModel : CarregamentoReferenciaMBViewModel
    {
        public Command ClickCarregarMBWayCommand { get; }

        public CarregamentoMBWayViewModel()
        {
            Title = "MB WAY";
            TextoInformativo1 = "Indique o telemóvel associado ao MB WAY e o montante.";
            ClickCarregarMBWayCommand = new Command(async () => await ExecuteClickCarregarMBWayCommand());
        }

        /// <summary>
        /// The base class's fee calculation and reference request read this value, so they run for
        /// MB WAY here.
        /// </summary>
        protected override TiposCarregamentosMultibanco Tipo => TiposCarregamentosMultibanco.MBWay;

        string telefone;
        public string Telefone
        {
            get => telefone;
            set { telefone = value; RaisePropertyChanged(() => Telefone); }
        }

        string comissao;
        public string Comissao
        {
            get => comissao;
            set { comissao = value; RaisePropertyChanged(() => Comissao); }
        }

        async Task ExecuteClickCarregarMBWayCommand()
        {
            // A null result means the number was not accepted, and nothing is sent.
            var numero = await Pagamento.TelemovelAsync(DialogService, Telefone);
            if (numero == null)
                return;
            // The amount is checked the same way; a null stops before any request.
            var montante = await Pagamento.MontanteAsync(DialogService, Montante);
            if (montante == null)
                return;
            var response = await DependencyService.Get<CarregamentosService>().MBWayAsync(Selected, montante.Value, numero);
            if (!response.Ok)
            {
                // A refused request shows the server's message and stays on the page, so the user
                // can correct the details and retry.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                return;
            }
            await DialogService.ShowAlertAsync("MB WAY", "Aceite o pedido na aplicação MB WAY.", Strings.StrClose);
            // Goes back one page once the request has been sent.
            await Shell.Current.GoToAsync("..");
        }
    }
}
