/*
 * Prefills a request for tomorrow at 10:00, which the page can change through its date, hour and
 * observations, and sends it through AtendimentoService. A refused request shows the server's
 * message and keeps the page open. Success shows a toast and goes back one page.
 */
using System;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services.Educandos.Atendimentos;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // Asks the class director for a meeting at another day and hour.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class PedirAtendimentoOutroMomentoViewModel : BaseViewModel
    {
        public Command MarcaAtendimentoCommand { get; }
        public Command CancelaAtendimentoCommand { get; }

        public PedirAtendimentoOutroMomentoViewModel()
        {
            Title = "Pedir atendimento";
            // Only the date part of Data is used when sending, so the hour is kept apart in
            // HoraPedido.
            PedidoAtendimento = new PedidoAtendimento { Data = DateTime.Today.AddDays(1) };
            HoraPedido = new TimeSpan(10, 0, 0);
            MarcaAtendimentoCommand = new Command(async () => await ExecuteMarcaAtendimentoCommand());
            CancelaAtendimentoCommand = new Command(async () => await Shell.Current.GoToAsync(".."));
        }

        PedidoAtendimento pedidoAtendimento;
        public PedidoAtendimento PedidoAtendimento
        {
            get => pedidoAtendimento;
            set { pedidoAtendimento = value; RaisePropertyChanged(() => PedidoAtendimento); }
        }

        TimeSpan horaPedido;
        public TimeSpan HoraPedido
        {
            get => horaPedido;
            set { horaPedido = value; RaisePropertyChanged(() => HoraPedido); }
        }

        async Task ExecuteMarcaAtendimentoCommand()
        {
            try
            {
                // Joins day and hour: a Data at 00:00 with HoraPedido 10:30 gives that day at
                // 10:30. Any time already on Data is dropped by .Date.
                var response = await DependencyService.Get<AtendimentoService>().PedirOutroMomentoAsync(Selected, PedidoAtendimento.Data.Date + HoraPedido, PedidoAtendimento.Observacao);
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    return;
                }
                DialogService.ShowToastSucess(Strings.StrPedidoSucesso);
                await Shell.Current.GoToAsync("..");
            }
            catch (HttpRequestExceptionEx ex)
            {
                // Only HttpRequestExceptionEx is caught here. The page stays open so the request
                // can be sent again.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
        }

        public void OnAppearing()
        {
        }
    }
}
