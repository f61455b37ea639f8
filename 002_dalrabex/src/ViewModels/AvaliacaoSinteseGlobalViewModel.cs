/*
 * Shows a student's global assessments grouped by period description. Shell navigation sets the
 * ItemId and AvaliacaoID query properties, and each setter starts its own load. The AvaliacaoID
 * setter reads the list that AvaliacoesViewModel stored in CacheStoreSintesesGlobais under that
 * key. Entries that have neither Medidas nor Apreciacao are dropped, and the rest are bound as
 * groups.
 */
using dalrabex.Models.Server;
using dalrabex.Services;
using dalrabex.Services.Educandos.Avaliacao;
using dalrabex.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(AvaliacaoID), nameof(AvaliacaoID))]
    public class AvaliacaoSinteseGlobalViewModel : BaseViewModel
    {
        private IAvaliacaoService AvaliacaoService => DependencyService.Get<IAvaliacaoService>();
        string itemId;
        ObservableRangeCollection<GroupedItemModel<AvaliacaoGlobal>> _avaliacaoGlobal;
        string avaliacaoID;
        public Command LoadItemsCommand { get; }

        public AvaliacaoSinteseGlobalViewModel()
        {
            
            Title = "Apreciação Global";
            AvaliacaoGlobal = new ObservableRangeCollection<GroupedItemModel<AvaliacaoGlobal>>();


        }

        public string ItemId
        {
            get => itemId;
            set
            {
                itemId = value;
                // The load is started from the setter and is not awaited, so assigning ItemId
                // returns before that load has finished.
                LoadItemId(value);
            }
        }

        public ObservableRangeCollection<GroupedItemModel<AvaliacaoGlobal>> AvaliacaoGlobal
        {
            get => _avaliacaoGlobal;
            set
            {
                _avaliacaoGlobal = value;
                RaisePropertyChanged(() => AvaliacaoGlobal);
            }
        }

        public string AvaliacaoID
        {
            get => avaliacaoID;
            set
            {
                avaliacaoID = value;
                // This starts a fire-and-forget load each time Shell assigns the query value, and
                // it does not wait for the ItemId load.
                LoadItemAvaliacoesGlobais(value);
            }
        }


        /// <summary>
        /// uid is the GUID under which AvaliacoesViewModel stored the global assessments just
        /// before navigating here. This is async void, so callers cannot await it, and any failure
        /// leaves the list empty and is shown.
        /// </summary>
        public async void LoadItemAvaliacoesGlobais(string uid)
        {
            try
            {
                // The list is cleared first so that assigning a second key replaces the groups
                // instead of adding to them.
                AvaliacaoGlobal.Clear();

                // The entries are sorted by Periodo descending before grouping, so the items in
                // each group stay newest first. The groups are then ordered by their description
                // string descending, not by period number. For example, descriptions "B" with
                // Periodo 1 and "A" with Periodo 2 give group "B" first, then "A".
                var grupos = (await CacheStoreSintesesGlobais.GetItemAsync(uid)).Items.Where(x =>
                !string.IsNullOrEmpty(x.Medidas)
                || !string.IsNullOrEmpty(x.Apreciacao))
                    .OrderByDescending(x => x.Periodo).GroupBy(w => w.PeriodoDescricao).OrderByDescending(d => d.Key).Select(g => new GroupedItemModel<AvaliacaoGlobal>(g.Key, g));

                AvaliacaoGlobal.AddRange(grupos);

                await Task.Delay(500);
            }
            catch (Exception ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
        }
        public void OnAppearing()
        {
            // Both flags are only set here, and nothing in this class clears them.
            IsBusy = true;
            IsLoading = true;
        }
    }
}
