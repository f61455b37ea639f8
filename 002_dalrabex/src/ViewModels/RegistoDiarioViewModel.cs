/*
 * Shows a month of daily records: it fetches the month's records, builds one donut chart per
 * assessed aspect through GraficosDoMes, and lists the days newest first. The mes field holds the
 * first day of the month shown, and RefreshCommand moves it by whole months before reloading.
 * Tapping a day goes to the details page with the student's UID and the record id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services.Educandos.RegistoDiario;
using dalrabex.Services.RequestProvider;
using dalrabex.Views;
using Microcharts;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A month of the daily record: a chart per assessed aspect (how many days had each evaluation) and the published days.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class RegistoDiarioViewModel : BaseViewModel
    {
        /// <summary>
        /// Portuguese culture, used for the month and weekday names shown.
        /// </summary>
        static readonly CultureInfo pt = new CultureInfo("pt-PT");
        /// <summary>
        /// Chart colours, handed out by each evaluation's position within its aspect.
        /// </summary>
        static readonly string[] Cores = { "#2F75B5", "#37D2FF", "#F4B183", "#A9D18E", "#FF7C80" };
        /// <summary>
        /// Kept on day 1, so adding months never runs into a shorter month.
        /// </summary>
        DateTime mes = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);

        public ObservableRangeCollection<GraficoRegistoDiario> Graficos { get; }
        public ObservableRangeCollection<RegistoDiarioPublicado> RegistoDiarioPublicado { get; }
        public Command LoadItemsCommand { get; }
        public Command<string> RefreshCommand { get; }
        public Command<RegistoDiarioPublicado> DetailsRegistoDiarioCommand { get; }

        public RegistoDiarioViewModel()
        {
            Title = "Registo diário";
            Graficos = new ObservableRangeCollection<GraficoRegistoDiario>();
            RegistoDiarioPublicado = new ObservableRangeCollection<RegistoDiarioPublicado>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            RefreshCommand = new Command<string>(async meses =>
            {
                // The parameter is a month offset such as "-1"; from the first of January this
                // gives the first of December of the year before.
                mes = mes.AddMonths(int.Parse(meses));
                await ExecuteLoadItemsCommand();
            });
            DetailsRegistoDiarioCommand = new Command<RegistoDiarioPublicado>(async dia =>
                await Shell.Current.GoToAsync($"{nameof(RegistoDiarioDetailsPage)}?ItemId={Selected.UID}&RegistoID={dia.Id}"));
        }

        string mesMostrar;
        public string Mes
        {
            get => mesMostrar;
            set { mesMostrar = value; RaisePropertyChanged(() => Mes); }
        }

        async Task ExecuteLoadItemsCommand()
        {
            // Set before the fetch, so the month label changes even when the request fails.
            Mes = mes.ToString("MMMM yyyy", pt);
            try
            {
                var registos = await DependencyService.Get<RegistoDiarioService>().GetRegistosAsync(Selected, mes);
                Graficos.ReplaceRange(GraficosDoMes(registos));
                // Newest day first; each summary counts the descriptors, with a missing list
                // counted as 0, and says whether a poster and a reaction exist.
                RegistoDiarioPublicado.ReplaceRange(registos.OrderByDescending(r => r.Data).Select(r => new RegistoDiarioPublicado
                {
                    Id = r.Id,
                    DataMostrar = r.Data.ToString("dddd, dd MMMM", pt),
                    CartazPublicado = r.Cartaz != null,
                    AspetosAvaliados = $"{r.Descritores?.Count ?? 0} aspetos avaliados",
                    ReacaoTextoMostrar = r.Reacao == null ? "Sem reação" : "Reação:",
                    ReacaoMostrar = r.Reacao?.Emoji
                }));
                // Extra notifications after ReplaceRange, so bindings to the collection properties
                // themselves also refresh.
                RaisePropertyChanged(() => Graficos);
                RaisePropertyChanged(() => RegistoDiarioPublicado);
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

        // One chart per aspect with an evaluation that is not a text: an entry per evaluation, its value the days it was given.
        public static IEnumerable<GraficoRegistoDiario> GraficosDoMes(IEnumerable<RegistoDiario> registos) =>
            registos.SelectMany(r => r.Descritores ?? new List<RegistoDiarioDescritor>()).Where(d => !d.IsTexto).GroupBy(d => d.Nome).Select(aspeto =>
            {
                // Records without descriptors add nothing, and text evaluations are left out.
                // Aspects with the same name on different days are merged, and each distinct
                // evaluation counts the days it was given; example: A, A, B gives entries A = 2
                // and B = 1. A sixth evaluation takes the first colour again, since 5 % 5 = 0.
                var entradas = aspeto.GroupBy(d => d.Avaliacao).Select((avaliacao, i) => new ChartEntry(avaliacao.Count())
                {
                    Label = avaliacao.Key, ValueLabel = avaliacao.Count().ToString(), Color = Cores[i % Cores.Length]
                }).ToList();
                // The legend repeats the entries in the order they were first met, e.g. "A: 2, B:
                // 1".
                return new GraficoRegistoDiario
                {
                    Label = aspeto.Key,
                    Chart = new DonutChart { Entries = entradas },
                    Legenda = string.Join(", ", entradas.Select(e => $"{e.Label}: {e.ValueLabel}"))
                };
            });

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
