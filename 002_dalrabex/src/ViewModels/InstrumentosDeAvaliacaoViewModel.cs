/*
 * Fetches the card's assessment instruments on each appearance and keeps them in a private list.
 * Both the filter chips and the grouped list are built from that list. Show marks the tapped chip
 * as selected and regroups the kept instruments by subject, so changing the filter needs no new
 * request.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.Educandos.InstrumentosDeAvaliacao;
using dalrabex.Services.RequestProvider;
using dalrabex.ViewModels.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The assessment instruments by subject; a chip shows one subject or all.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class InstrumentosDeAvaliacaoViewModel : BaseViewModel
    {
        /// <summary>
        /// Name of the first chip. A filter with this name lets every subject through in Show.
        /// </summary>
        const string Todas = "Todas";
        List<InstrumentoDeAvaliacaoServer> instrumentos = new List<InstrumentoDeAvaliacaoServer>();

        public ObservableRangeCollection<FilterModel> Filters { get; }
        public ObservableRangeCollection<GroupedItemModel<InstrumentoDeAvaliacaoServer>> InstrumentosDeAvaliacao { get; }
        public Command LoadItemsCommand { get; }
        public Command<FilterModel> FilterCommand { get; }

        public InstrumentosDeAvaliacaoViewModel()
        {
            Title = "Instrumentos de avaliação";
            Filters = new ObservableRangeCollection<FilterModel>();
            InstrumentosDeAvaliacao = new ObservableRangeCollection<GroupedItemModel<InstrumentoDeAvaliacaoServer>>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            FilterCommand = new Command<FilterModel>(Show);
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                instrumentos = await DependencyService.Get<InstrumentosDeAvaliacaoService>().GetInstrumentosAsync(Selected);
                // The chips are "Todas" followed by each distinct subject in alphabetical order.
                // Example: instruments in Mat, Bio and Mat give the chips Todas, Bio, Mat.
                Filters.ReplaceRange(new[] { Todas }.Concat(instrumentos.Select(i => i.Disciplina).Distinct().OrderBy(d => d)).Select(d => new FilterModel { Name = d }));
                // Filters holds at least "Todas" at this point, so index 0 exists. Each load
                // resets the view to all subjects.
                Show(Filters[0]);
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

        void Show(FilterModel filter)
        {
            foreach (var f in Filters)
                f.Selected = f == filter;
            // Replacing the collection with its own items makes the bound view redraw the chips
            // with their new Selected flags.
            Filters.ReplaceRange(Filters.ToList());
            // The sort comes before GroupBy, which keeps the order in which keys are first seen.
            // The groups therefore follow subject order, and within each group the newest
            // instrument comes first.
            InstrumentosDeAvaliacao.ReplaceRange(instrumentos.Where(i => filter.Name == Todas || i.Disciplina == filter.Name)
                .OrderBy(i => i.Disciplina).ThenByDescending(i => i.Data).GroupBy(i => i.Disciplina)
                .Select(g => new GroupedItemModel<InstrumentoDeAvaliacaoServer>(g.Key, g)));
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
