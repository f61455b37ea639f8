/*
 * Shows an agenda entry taken from the shared cache when Shell sets AdendaID, opens its
 * attachments with the device launcher and sends the guardian's acknowledgement. After the service
 * accepts the acknowledgement, the entry's flag is set locally and a property change tells the
 * view, with no reload.
 */
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.Services.Educandos.Agenda;
using dalrabex.Services.RequestProvider;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // An agenda entry with its attachments; the guardian acknowledges it.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(AdendaID), nameof(AdendaID))]
    public class TarefasDetailViewModel : BaseViewModel
    {
        public Command<Anexo> DownloadCommand { get; }
        public Command CofirmCommand { get; }

        public TarefasDetailViewModel()
        {
            Title = "Tarefa";
            DownloadCommand = new Command<Anexo>(async anexo => await Launcher.OpenAsync(anexo.Url));
            CofirmCommand = new Command(async () => await ExecuteCofirmCommand());
        }

        // The entry the list put in the cache under this id.
        public string AdendaID
        {
            // Setter only, filled by Shell from the query; .Result blocks the calling thread until
            // the cache lookup finishes.
            set => SelectedAdenda = DependencyService.Get<CacheDataStore<Adenda>>().GetItemAsync(value).Result;
        }

        Adenda selectedAdenda;
        public Adenda SelectedAdenda
        {
            get => selectedAdenda;
            set { selectedAdenda = value; RaisePropertyChanged(() => SelectedAdenda); }
        }

        async Task ExecuteCofirmCommand()
        {
            try
            {
                var response = await DependencyService.Get<AgendaService>().TomarConhecimentoAsync(Selected, SelectedAdenda);
                // A refusal shows the server's message and leaves the flag unchanged.
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    return;
                }
                // Changed on the cached object itself, and the notification refreshes the bindings
                // on the entry.
                SelectedAdenda.JaTomouConhecimento = true;
                RaisePropertyChanged(() => SelectedAdenda);
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
        }

        /// <summary>
        /// Nothing is loaded here; the entry comes entirely from the AdendaID setter.
        /// </summary>
        public void OnAppearing()
        {
        }
    }
}
