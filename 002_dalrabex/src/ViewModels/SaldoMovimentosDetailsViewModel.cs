/*
 * Shows the lines of one movement. The movement is read from the shared cache when Shell sets
 * MovimentoID from the query, and the load then asks the movements service for its details. The
 * balance is set to show from construction.
 */
using System.Threading.Tasks;
using dalrabex.Models.Sige;
using dalrabex.Services;
using dalrabex.Services.RequestProvider;
using dalrabex.Services.Sige.Moves;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A movement with its lines, total and the balance after it.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(MovimentoID), nameof(MovimentoID))]
    public class SaldoMovimentosDetailsViewModel : BaseViewModel
    {
        public ObservableRangeCollection<MoveDetail> DetalhesMovimentos { get; }
        public Command LoadItemsCommand { get; }

        public SaldoMovimentosDetailsViewModel()
        {
            Title = "Movimento";
            MostraSaldo = true;
            DetalhesMovimentos = new ObservableRangeCollection<MoveDetail>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        // The movement the list put in the cache under this id.
        public string MovimentoID
        {
            // Setter only, since Shell only writes query values; .Result blocks the calling thread
            // until the cache lookup finishes.
            set => Movimento = DependencyService.Get<CacheDataStore<MovesSige>>().GetItemAsync(value).Result;
        }

        MovesSige movimento;
        public MovesSige Movimento
        {
            get => movimento;
            set { movimento = value; RaisePropertyChanged(() => Movimento); }
        }

        bool mostraSaldo;
        public bool MostraSaldo
        {
            get => mostraSaldo;
            set { mostraSaldo = value; RaisePropertyChanged(() => MostraSaldo); }
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                // Uses the Movimento taken from the cache, so MovimentoID must already be set when
                // the page appears.
                DetalhesMovimentos.ReplaceRange(await DependencyService.Get<MovesSigeService>().GetDetailsAsync(Selected, Movimento));
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                // Clears the loading indicator whether or not the request succeeded.
                IsLoading = false;
            }
        }

        public void OnAppearing()
        {
            // Reloads the lines on every appearance.
            LoadItemsCommand.Execute(null);
        }
    }
}
