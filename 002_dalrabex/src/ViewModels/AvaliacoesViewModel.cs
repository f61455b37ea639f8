/*
 * Loads the selected student's evaluations, global syntheses and periods from IAvaliacaoService,
 * using the IsIntercalares query value. Each subject becomes one row with marks for periods 1 to
 * 3. The load runs when the page is pushed. Tapping a row or opening the global synthesis stores
 * the relevant data in a cache under a new GUID and navigates with that GUID, and the target view
 * model reads the data back. Both navigation handlers read the field av, so they need a finished
 * load.
 */
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services;
using dalrabex.Services.Educandos.Avaliacao;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(IsIntercalares), nameof(IsIntercalares))]
    public class AvaliacoesViewModel : BaseViewModel
    {
        private IAvaliacaoService AvaliacaoService => DependencyService.Get<IAvaliacaoService>();
        List<AvaliacaoServer> avaliacoesServer;
        ObservableRangeCollection<AvaliacoesItem> _avaliacoes;
        /// <summary>
        /// This holds the last loaded response. OnItemSelected and ExecuteSinteseGlobalComand read
        /// its Evaluations and AvaliacoesGlobais rather than the bound lists.
        /// </summary>
        AvaliacaoGlobalServer av;
        ObservableCollection<PeriodoServer> _periodos;
        ObservableCollection<AvaliacaoGlobal> _sintesesGlobais;
        bool _isIntercalares;
        public Command LoadItemsCommand { get; }
        public Command OpenSinteseGlobalComand { get; }
        public Command<AvaliacoesItem> ItemTapped { get; }

        public ObservableRangeCollection<AvaliacoesItem> Avaliacoes
        {
            get => _avaliacoes;
            set
            {
                _avaliacoes = value;
                RaisePropertyChanged(() => Avaliacoes);
            }
        }

        public ObservableCollection<PeriodoServer> Periodos
        {
            get => _periodos;
            set
            {
                _periodos = value;
                RaisePropertyChanged(() => Periodos);
            }
        }

        public ObservableCollection<AvaliacaoGlobal> SintesesGlobais
        {
            get => _sintesesGlobais;
            set
            {
                _sintesesGlobais = value;
                RaisePropertyChanged(() => SintesesGlobais);
            }
        }

        public bool IsIntercalares
        {
            get => _isIntercalares;
            set
            {
                _isIntercalares = value;
                RaisePropertyChanged(() => IsIntercalares);
            }
        }

        public override void OnPagePushing(params object[] parameters)
        {
            // Execute starts the async load without waiting for it, so base.OnPagePushing runs
            // while the data is still loading.
            LoadItemsCommand.Execute(null);

            base.OnPagePushing(parameters);
        }

        public AvaliacoesViewModel()
        {
            Title = "Avaliações";
            Avaliacoes = new ObservableRangeCollection<AvaliacoesItem>();
            // This instance is replaced by a new ObservableCollection on each load.
            Periodos = new ObservableRangeCollection<PeriodoServer>();



            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            ItemTapped = new Command<AvaliacoesItem>(OnItemSelected);
            OpenSinteseGlobalComand = new Command(async () => await ExecuteSinteseGlobalComand());
        }
        async Task ExecuteLoadItemsCommand()
        {
            // The IsBusy guard used by the tap handlers is lifted at the start of every load.
            IsBusy = false;
            IsLoading = false;

            DialogService.ShowActivityIndicator("");
            try
            {
                Avaliacoes.Clear();
                Periodos.Clear();
                av = await AvaliacaoService.GetAvaliacaoGlobalAsync(Selected, IsIntercalares);

                // This copy is filtered for display. ExecuteSinteseGlobalComand caches the
                // unfiltered av.AvaliacoesGlobais, and the target page applies the same filter
                // again.
                SintesesGlobais = new ObservableCollection<AvaliacaoGlobal>(av.AvaliacoesGlobais.Where(x =>
                !string.IsNullOrEmpty(x.Medidas)
                || !string.IsNullOrEmpty(x.Apreciacao)));

                var per = await AvaliacaoService.GetPeriodosAsync(Selected, IsIntercalares);
                

              avaliacoesServer = av.Evaluations;

                Periodos = new ObservableCollection<PeriodoServer>(per);



                var _avaliacoes = avaliacoesServer;
                var avaliacoesList = new List<AvaliacoesItem>();
                // Non-module entries with the same Disciplina merge into one row. Module entries
                // always get a new row. For example, Math with Periodo 1 and 2 gives one row with
                // Nota1 and Nota2. Two module entries named X give two rows with one mark each. A
                // later entry for the same period overwrites the earlier mark. A Periodo outside 1
                // to 3 adds a row without a mark.
                foreach (var discip in _avaliacoes)
                {
                    AvaliacoesItem item = null;
                    if(!discip.IsModulo)
                        item = avaliacoesList.Find(x => x.NomeDisciplina == discip.Disciplina);

                    if (item == null)
                    {
                        item = new AvaliacoesItem { NomeDisciplina = discip.Disciplina };
                        avaliacoesList.Add(item);
                    }

                    if (discip.Periodo == 1)
                    {
                        item.Nota1 = discip.Nota;
                    }
                    if (discip.Periodo == 2)
                    {
                        item.Nota2 = discip.Nota;
                    }
                    if (discip.Periodo == 3)
                    {
                        item.Nota3 = discip.Nota;
                    }
                }
                Avaliacoes.AddRange(avaliacoesList);
            }
            
            catch (Exception ex)
            {
                // After a failure, Avaliacoes and Periodos stay cleared, and av keeps its earlier
                // value if GetAvaliacaoGlobalAsync failed.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                DialogService.HidActivityIndicator();
            }
        }
        async void OnItemSelected(AvaliacoesItem a)
        {
            if (IsBusy)
                return;

            if (a == null) return;

            IsBusy = true;



            // Only non-module entries match, the same set that the merge loop joined into this
            // row. The query is deferred, so each check below enumerates av.Evaluations again.
            var avaliacoesDisciplina = av.Evaluations.Where(x => x.Disciplina == a.NomeDisciplina && x.IsModulo == false);

            var cache = new IEnumerableCacheWrapper<AvaliacaoServer>() { GUID = Guid.NewGuid().ToString(), Items = avaliacoesDisciplina };

            bool haveParameters = avaliacoesDisciplina.SelectMany(x => x.Parametros).Any();
            bool haveSintese = avaliacoesDisciplina.Where(x => !string.IsNullOrWhiteSpace(x.Sintese)).Any();
            bool haveNotaDescricao = avaliacoesDisciplina.Where(x => !string.IsNullOrWhiteSpace(x.NotaDescricao)).Any();
            bool haveNota = avaliacoesDisciplina.Where(x => !string.IsNullOrWhiteSpace(x.Nota)).Any();

            // If none of the subject's entries has parameters, a synthesis, a mark description or
            // a mark, there is nothing to show, so no navigation happens.
            if (!haveParameters 
                && !haveSintese 
                && !haveNotaDescricao 
                && !haveNota)
            {
                IsBusy = false;
                return;
            }

            await CacheStoreSintesesDisciplina.AddItemAsync(cache);

            // Semestres is true only when exactly two periods were loaded.
            await Shell.Current.GoToAsync($"AvaliacaoDetailsPage?ItemId={Selected.Id}&Semestres={Periodos.Count == 2}&AvaliacaoID={cache.GUID}");

            IsBusy = false;

        }

        async Task ExecuteSinteseGlobalComand()
        {
            if (IsBusy)
                return;

            IsBusy = true;

            // The whole list is cached unfiltered under a fresh GUID, which
            // AvaliacaoSinteseGlobalViewModel receives as AvaliacaoID.
            var cache = new IEnumerableCacheWrapper<AvaliacaoGlobal>() { GUID = Guid.NewGuid().ToString(), Items = av.AvaliacoesGlobais };
            await CacheStoreSintesesGlobais.AddItemAsync(cache);

            await Shell.Current.GoToAsync($"AvaliacaoSinteseGlobalPage?ItemId={Selected.Id}&AvaliacaoID={cache.GUID}");

            IsBusy = false;

        }
        public void OnAppearing()
        {
        }
    }
}
