/*
 * Loads the selected student's behaviour records and groups them by day for a grouped list. The
 * records are sorted newest first, grouped by a date key string and replace the collection.
 * Request errors show an alert. Every appearance reloads.
 */
using System.Linq;
using dalrabex.Extensions;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services.Educandos.Comportamentos;
using dalrabex.Services.RequestProvider;
using dalrabex.ViewModels.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A student's behaviour records by day, newest first.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class ComportamentoViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<Comportamento>> Comportamento { get; }
        public Command LoadItemsCommand { get; }

        public ComportamentoViewModel()
        {
            Title = "Comportamento";
            Comportamento = new ObservableRangeCollection<GroupedItemModel<Comportamento>>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                var registos = await DependencyService.Get<ComportamentoService>().GetComportamentosAsync(Selected);
                // GroupBy keeps the order in which keys first appear, so the groups and the
                // records inside each group both stay newest first. Dates that give the same key
                // share one group.
                Comportamento.ReplaceRange(registos.OrderByDescending(c => c.Date).GroupBy(c => c.Date.DataToStingToGroup())
                    .Select(g => new GroupedItemModel<Comportamento>(g.Key, g)));
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                // This loader does not call StartLoading; it only clears IsLoading when it ends.
                IsLoading = false;
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
