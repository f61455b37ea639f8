/*
 * Lists the selected card's agenda grouped by day. The load asks AgendaService for the entries,
 * lets Entradas filter them, sorts them by Dia and groups them under the DataToStingToGroup key
 * into GroupedItemModel lists. Tapping an entry caches it and opens TarefasDetailPage with the
 * card's UID and the entry's Id. TarefasViewModel reuses all of this and only narrows Entradas to
 * the tasks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Extensions;
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.Services.Educandos.Agenda;
using dalrabex.Services.RequestProvider;
using dalrabex.ViewModels.Base;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The student's agenda by day; an entry opens its details.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class AgendaViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<Adenda>> Adendas { get; }
        public Command LoadItemsCommand { get; }
        public Command<Adenda> ItemTapped { get; }

        public AgendaViewModel()
        {
            Title = "Agenda";
            Adendas = new ObservableRangeCollection<GroupedItemModel<Adenda>>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            ItemTapped = new Command<Adenda>(async adenda =>
            {
                // The entry goes into the cache before the route that names its Id is opened.
                await DependencyService.Get<CacheDataStore<Adenda>>().AddItemAsync(adenda);
                await Shell.Current.GoToAsync($"{nameof(TarefasDetailPage)}?ItemId={Selected.UID}&AdendaID={adenda.Id}");
            });
        }

        // The entries this page lists: all of them.
        protected virtual IEnumerable<Adenda> Entradas(IEnumerable<Adenda> agenda) => agenda;

        async Task ExecuteLoadItemsCommand()
        {
            // A load already running makes this call return at once, so a refresh during a load is
            // ignored.
            if (!StartLoading())
                return;
            try
            {
                var agenda = await DependencyService.Get<AgendaService>().GetAgendaAsync(Selected);
                // Sorting before grouping keeps the groups in date order, because LINQ's GroupBy
                // yields groups in the order their first item is met. ReplaceRange then swaps the
                // whole list in one change.
                Adendas.ReplaceRange(Entradas(agenda).OrderBy(a => a.Dia).GroupBy(a => a.Dia.DataToStingToGroup())
                    .Select(g => new GroupedItemModel<Adenda>(g.Key, g)));
            }
            catch (HttpRequestExceptionEx ex)
            {
                // On a request failure the server's message is shown and the list keeps what it
                // had.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                // Runs even after a failure, so the next load is not blocked.
                EndLoading();
            }
        }

        public void OnAppearing()
        {
            // The agenda is reloaded every time the page appears.
            LoadItemsCommand.Execute(null);
        }
    }

    // The tasks to hand in.
    public class TarefasViewModel : AgendaViewModel
    {
        public TarefasViewModel()
        {
            Title = "Tarefas";
        }

        /// <summary>
        /// Only entries flagged IsTarefa are kept; grouping and ordering are the base class's.
        /// </summary>
        protected override IEnumerable<Adenda> Entradas(IEnumerable<Adenda> agenda) => agenda.Where(a => a.IsTarefa);
    }
}
