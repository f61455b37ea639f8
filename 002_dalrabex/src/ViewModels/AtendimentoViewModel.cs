/*
 * Shows the class director's appointment data and the slots for the selected card.
 * AtendimentoService loads an AtendimentoEE, and its Atendimentos list, sorted by date, is shown
 * in the view. Details and booking both cache the slot and open a page with its Id. Cancelling
 * calls the service and then reloads the list. Asking for another moment opens a page with only
 * the card.
 */
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.Services.Educandos.Atendimentos;
using dalrabex.Services.RequestProvider;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The class director, the free meeting slots and the one booked: ask for one, cancel it, see it, or ask another moment.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class AtendimentoViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Atendimento> Atendimento { get; }
        public Command LoadItemsCommand { get; }
        public Command<Atendimento> DetailsAtendimentoCommand { get; }
        public Command<Atendimento> MarcaAtendimentoCommand { get; }
        public Command<Atendimento> CancelaAtendimentoCommand { get; }
        public Command OpenPedirOutroMomentoCommand { get; }
        public Command<string> MailToCommand { get; }

        public AtendimentoViewModel()
        {
            Title = "Atendimento";
            Atendimento = new ObservableRangeCollection<Atendimento>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            // Details and booking share Open; only the target page differs.
            DetailsAtendimentoCommand = new Command<Atendimento>(async a => await Open(nameof(AtendimentoDetailPage), a));
            MarcaAtendimentoCommand = new Command<Atendimento>(async a => await Open(nameof(PedirAtendimentoPage), a));
            CancelaAtendimentoCommand = new Command<Atendimento>(async a => await ExecuteCancelaAtendimentoCommand(a));
            // This page gets only the card's UID, because no slot is chosen yet.
            OpenPedirOutroMomentoCommand = new Command(async () => await Shell.Current.GoToAsync($"{nameof(PedirAtendimentoOutroMomentoPage)}?ItemId={Selected.UID}"));
            // The address is prefixed with "mailto:", so the device's mail app opens addressed to
            // it.
            MailToCommand = new Command<string>(async email => await Launcher.OpenAsync("mailto:" + email));
        }

        AtendimentoEE atendimentoEE;
        public AtendimentoEE AtendimentoEE
        {
            get => atendimentoEE;
            set { atendimentoEE = value; RaisePropertyChanged(() => AtendimentoEE); }
        }

        // The slot goes by the cache to the page that shows it.
        async Task Open(string page, Atendimento atendimento)
        {
            await DependencyService.Get<CacheDataStore<Atendimento>>().AddItemAsync(atendimento);
            await Shell.Current.GoToAsync($"{page}?ItemId={Selected.UID}&AtendimentoID={atendimento.Id}");
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                // AtendimentoEE is stored whole so the page can bind to the director's data as
                // well as the slots.
                AtendimentoEE = await DependencyService.Get<AtendimentoService>().GetAtendimentoAsync(Selected);
                // The slots are shown earliest first.
                Atendimento.ReplaceRange(AtendimentoEE.Atendimentos.OrderBy(a => a.Data));
            }
            catch (HttpRequestExceptionEx ex)
            {
                // A request failure shows the server's message; the earlier data stays in place.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                IsLoading = false;
            }
        }

        async Task ExecuteCancelaAtendimentoCommand(Atendimento atendimento)
        {
            // A refused cancellation shows the server's message.
            var response = await DependencyService.Get<AtendimentoService>().CancelarAsync(Selected, atendimento);
            if (!response.Ok)
                await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
            // The reload runs whether or not the cancellation succeeded, so the list follows the
            // server's state.
            await ExecuteLoadItemsCommand();
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
