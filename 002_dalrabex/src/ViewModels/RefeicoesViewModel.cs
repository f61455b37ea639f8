/*
 * Shows a week of meals grouped by day and books or unbooks a meal through the service, reloading
 * afterwards. The Segunda setter keeps the Semana label in step, and RefreshCommand moves the week
 * forward or back in whole weeks. Loads are bracketed by StartLoading/EndLoading, while marking
 * uses IsBusy, and every mark ends in a full reload so the list and the balance in the title
 * reflect the server. Subclasses can limit the week to one canteen through Refeitorio and extend
 * the load.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Extensions;
using dalrabex.Models.Sige;
using dalrabex.Services.RequestProvider;
using dalrabex.Services.Sige.Refeicoes;
using dalrabex.Services.Sige.Saldo;
using dalrabex.ViewModels.Base;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The week's meals by day: a tap books or unbooks one (not an expired one); the title holds the balance.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class RefeicoesViewModel : BaseViewModel
    {
        public ObservableRangeCollection<GroupedItemModel<MarcacaoRefeicaoHelper>> Refeicoes { get; }
        public Command LoadItemsCommand { get; }
        public Command<string> RefreshCommand { get; }
        public Command<MarcacaoRefeicaoHelper> MarkCommand { get; }
        public Command OpenItemsCommand { get; protected set; }

        public RefeicoesViewModel()
        {
            Title = "Refeições";
            Refeicoes = new ObservableRangeCollection<GroupedItemModel<MarcacaoRefeicaoHelper>>();
            // DayOfWeek counts Sunday as 0, so (day + 6) % 7 gives the days since Monday:
            // Wednesday (3) gives 2 and Sunday (0) gives 6, always landing on the Monday of the
            // current week.
            Segunda = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            RefreshCommand = new Command<string>(async semanas =>
            {
                // The parameter is a week offset such as "1" or "-1"; int.Parse throws on any
                // other text.
                Segunda = Segunda.AddDays(7 * int.Parse(semanas));
                await ExecuteLoadItemsCommand();
            });
            MarkCommand = new Command<MarcacaoRefeicaoHelper>(async refeicao => await ExecuteMarkCommand(refeicao));
        }

        DateTime segunda;
        protected DateTime Segunda
        {
            get => segunda;
            set
            {
                segunda = value;
                // The label runs from Monday to four days later, which is Friday.
                Semana = $"{value:dd-MM-yyyy} a {value.AddDays(4):dd-MM-yyyy}";
            }
        }

        string semana;
        public string Semana
        {
            get => semana;
            set { semana = value; RaisePropertyChanged(() => Semana); }
        }

        /// <summary>
        /// Null means no canteen is passed to the week query; the purchase subclass returns its
        /// selected canteen.
        /// </summary>
        protected virtual ItemRefeicao Refeitorio => null;

        protected virtual async Task ExecuteLoadItemsCommand()
        {
            // When StartLoading returns false the load is skipped entirely.
            if (!StartLoading())
                return;
            try
            {
                var saldo = await DependencyService.Get<SaldoService>().GetSaldoAsync(Selected);
                Title = $"Refeições (saldo {saldo.SaldoMostar})";
                var refeicoes = await DependencyService.Get<RefeicoesService>().GetSemanaAsync(Selected, Segunda, Refeitorio);
                // Sorting by date before grouping puts both the day groups and the meals within
                // each day in date order.
                Refeicoes.ReplaceRange(refeicoes.OrderBy(r => r.Data).GroupBy(r => r.Data.DataToStingToGroup())
                    .Select(g => new GroupedItemModel<MarcacaoRefeicaoHelper>(g.Key, g)));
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

        async Task ExecuteMarkCommand(MarcacaoRefeicaoHelper refeicao)
        {
            // Expired meals and taps made while a mark is still running are ignored.
            if (refeicao.IsExpired || IsBusy)
                return;
            IsBusy = true;
            try
            {
                var response = await DependencyService.Get<RefeicoesService>().MarcarAsync(Selected, refeicao);
                // A refused mark shows the server's message, but the week is still reloaded.
                if (!response.Ok)
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                // Virtual call, so in a subclass its own load runs here too.
                await ExecuteLoadItemsCommand();
            }
            finally
            {
                IsBusy = false;
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
