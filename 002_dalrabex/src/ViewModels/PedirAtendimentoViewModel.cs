/*
 * Books a slot that was cached under AtendimentoID. Setting that route value reads the slot from
 * CacheDataStore and builds the request shown, with its date and hour. MarcaAtendimentoCommand
 * sends the slot and the observations. On success, the returned appointment is cached and this
 * page is replaced by AtendimentoDetailPage for it. On refusal, the message is shown and the page
 * closes.
 */
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.Services.Educandos.Atendimentos;
using dalrabex.Services.RequestProvider;
using dalrabex.Views;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // Asks for a free slot, with observations; once booked, the appointment shows with its code.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(AtendimentoID), nameof(AtendimentoID))]
    public class PedirAtendimentoViewModel : BaseViewModel
    {
        /// <summary>
        /// The cached slot, kept whole because MarcarAsync is given it rather than the request
        /// built from it.
        /// </summary>
        Atendimento atendimento;

        public Command MarcaAtendimentoCommand { get; }
        public Command CancelaAtendimentoCommand { get; }

        public PedirAtendimentoViewModel()
        {
            Title = "Pedir atendimento";
            MarcaAtendimentoCommand = new Command(async () => await ExecuteMarcaAtendimentoCommand());
            CancelaAtendimentoCommand = new Command(async () => await Shell.Current.GoToAsync(".."));
        }

        public string AtendimentoID
        {
            set
            {
                atendimento = DependencyService.Get<CacheDataStore<Atendimento>>().GetItemAsync(value).Result;
                // DataMostrar joins the slot's shown date and its trimmed hour with a space, for
                // display only.
                PedidoAtendimento = new PedidoAtendimento { Data = atendimento.Data, DataMostrar = $"{atendimento.DataMostrar} {atendimento.HoraTrim}" };
            }
        }

        PedidoAtendimento pedidoAtendimento;
        public PedidoAtendimento PedidoAtendimento
        {
            get => pedidoAtendimento;
            set { pedidoAtendimento = value; RaisePropertyChanged(() => PedidoAtendimento); }
        }

        async Task ExecuteMarcaAtendimentoCommand()
        {
            IsLoading = true;
            try
            {
                var response = await DependencyService.Get<AtendimentoService>().MarcarAsync(Selected, atendimento, PedidoAtendimento.Observacao);
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    await Shell.Current.GoToAsync("..");
                    return;
                }
                await DependencyService.Get<CacheDataStore<Atendimento>>().AddItemAsync(response.Value);
                // The "../" route leaves this page and opens the detail page in one step. The
                // detail page reads the appointment from the cache filled just above.
                await Shell.Current.GoToAsync($"../{nameof(AtendimentoDetailPage)}?ItemId={Selected.UID}&AtendimentoID={response.Value.Id}");
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                IsLoading = false;
            }
        }

        public void OnAppearing()
        {
        }
    }
}
