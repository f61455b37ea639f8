/*
 * Loads a student's absences once and builds two views from the same data. The "Totais" filter
 * shows the per-subject counts from Totais, and "Por disciplina" shows the absences grouped by
 * subject. CountView chooses which view is shown. HaveFaltasJustificar turns on when any absence
 * is unjustified, and the justify command opens that page for the card.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.Educandos.Faltas;
using dalrabex.Services.RequestProvider;
using dalrabex.ViewModels.Base;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A student's absences: the totals of each subject by type, or the list by subject; the unjustified ones can be justified.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class FaltasViewModel : BaseViewModel
    {
        public ObservableRangeCollection<FilterModel> Filters { get; }
        public ObservableRangeCollection<FaltasCount> FaltasCount { get; }
        public ObservableRangeCollection<GroupedItemModel<FaltaServer>> Faltas { get; }
        public Command LoadItemsCommand { get; }
        public Command OpenHelpCommand { get; }
        public Command OpenJustificacaoDeFaltasComand { get; }
        public Command<FilterModel> FilterCommand { get; }

        public FaltasViewModel()
        {
            Title = "Faltas";
            // Two filters; the first starts selected, matching CountView = true below.
            Filters = new ObservableRangeCollection<FilterModel>(new[] { new FilterModel { Name = "Totais", Selected = true }, new FilterModel { Name = "Por disciplina" } });
            FaltasCount = new ObservableRangeCollection<FaltasCount>();
            Faltas = new ObservableRangeCollection<GroupedItemModel<FaltaServer>>();
            CountView = true;
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            OpenHelpCommand = new Command(async () => await DialogService.ShowAlertAsync("Tipos de falta",
                "FI: injustificada\nFJ: justificada\nFD: disciplinar\nFP: de pontualidade\nFM: de material\nTPC: trabalho de casa", Strings.StrClose));
            OpenJustificacaoDeFaltasComand = new Command(async () => await Shell.Current.GoToAsync($"{nameof(JustificacaoFaltasPage)}?ItemId={Selected.UID}"));
            FilterCommand = new Command<FilterModel>(filter =>
            {
                // Leaves only the tapped filter selected.
                foreach (var f in Filters)
                    f.Selected = f == filter;
                // The totals view shows only when the first filter is chosen; any other filter
                // shows the grouped list.
                CountView = filter == Filters[0];
                // Re-sets the collection with its own items so the bound list is told of a reset
                // and redraws the selection.
                Filters.ReplaceRange(Filters.ToList());
            });
        }

        bool countView;
        public bool CountView
        {
            get => countView;
            set { countView = value; RaisePropertyChanged(() => CountView); }
        }

        bool haveFaltasJustificar;
        public bool HaveFaltasJustificar
        {
            get => haveFaltasJustificar;
            set { haveFaltasJustificar = value; RaisePropertyChanged(() => HaveFaltasJustificar); }
        }

        async Task ExecuteLoadItemsCommand()
        {
            if (!StartLoading())
                return;
            try
            {
                var faltas = await DependencyService.Get<FaltasService>().GetFaltasAsync(Selected);
                // Totais counts per subject; e.g. a subject with two FI and one FJ gives TotalFI
                // 2, TotalFJ 1 and the rest 0. Types outside the six listed are counted nowhere.
                FaltasCount.ReplaceRange(Totais(faltas));
                // Subjects are in alphabetical order and each group lists its newest absence
                // first.
                Faltas.ReplaceRange(faltas.OrderBy(f => f.Disciplina).ThenByDescending(f => f.Data).GroupBy(f => f.Disciplina)
                    .Select(g => new GroupedItemModel<FaltaServer>(g.Key, g)));
                // Only type "FI" counts as an absence still to justify.
                HaveFaltasJustificar = faltas.Any(f => f.Tipo == "FI");
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                EndLoading();
            }
        }

        // One row per subject, counting its absences of each type.
        public static IEnumerable<FaltasCount> Totais(IEnumerable<FaltaServer> faltas) =>
            faltas.GroupBy(f => f.Disciplina).OrderBy(g => g.Key).Select(g => new FaltasCount
            {
                NomeDisciplina = g.Key,
                TotalFI = g.Count(f => f.Tipo == "FI"),
                TotalFJ = g.Count(f => f.Tipo == "FJ"),
                TotalFD = g.Count(f => f.Tipo == "FD"),
                TotalFP = g.Count(f => f.Tipo == "FP"),
                TotalFM = g.Count(f => f.Tipo == "FM"),
                TotalFTPC = g.Count(f => f.Tipo == "TPC"),
            });

        public void OnAppearing()
        {
            // Reloads on every appearance, so absences justified on the other page show when the
            // user returns.
            LoadItemsCommand.Execute(null);
        }
    }
}
