/*
 * Lets the user choose how many of each of the week's meals to buy in a chosen canteen, then sends
 * the choice to a payment page. It builds on the booking list view model: the overridden
 * Refeitorio passes the chosen canteen into the base week load, and the overridden load fetches
 * the canteen list once before delegating, then puts the remembered quantities back on the freshly
 * loaded meals. The adicionados dictionary outlives week and canteen changes, so the running total
 * and the final order cover every meal touched, not only the ones on screen. Checkout turns each
 * positive quantity into one payment line per unit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models.Sige;
using dalrabex.Services.Sige.Refeicoes;
using dalrabex.Views.Pagamentos;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // Meals bought with money: a quantity of each of the week's meals in a canteen, then "Finalizar" the total to pay.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class RefeicoesCompraDinheiroViewModel : RefeicoesViewModel
    {
        /// <summary>
        /// Canteen list fetched on the first load and reused afterwards by the canteen picker.
        /// </summary>
        List<ItemRefeicao> refeitorios;
        // The meals chosen, by Id, in any canteen or week.
        readonly Dictionary<int, MarcacaoRefeicaoHelper> adicionados = new Dictionary<int, MarcacaoRefeicaoHelper>();

        public Command OpenEmentaCommand { get; }
        public Command MarkPayCommand { get; }
        public Command<MarcacaoRefeicaoHelper> EmentaDiaCommand { get; }
        public Command<MarcacaoRefeicaoHelper> ADDMarkCommand { get; }
        public Command<MarcacaoRefeicaoHelper> RemoveMarkCommand { get; }

        public RefeicoesCompraDinheiroViewModel()
        {
            Title = "Comprar refeições";
            OpenItemsCommand = new Command(async () =>
            {
                // DisplayActionSheet returns the text of the button pressed, so cancelling returns
                // "Cancelar" and no canteen matches it; the ?? then keeps the current canteen, but
                // the week is reloaded either way.
                var nome = await Application.Current.MainPage.DisplayActionSheet("Refeitório", "Cancelar", null, refeitorios.Select(r => r.Name).ToArray());
                RefeitorioSelected = refeitorios.FirstOrDefault(r => r.Name == nome) ?? RefeitorioSelected;
                await ExecuteLoadItemsCommand();
            });
            // Opens whatever address ThirdPartyEmentas holds with the device launcher.
            OpenEmentaCommand = new Command(async () => await Launcher.OpenAsync(ThirdPartyEmentas));
            EmentaDiaCommand = new Command<MarcacaoRefeicaoHelper>(async r => await DialogService.ShowAlertAsync(r.DataParaExibir, $"{r.Periodo?.Name}: {r.Produto?.Name}", Strings.StrClose));
            // Both commands go through Mudar, which refuses a step that would take the quantity
            // below zero.
            ADDMarkCommand = new Command<MarcacaoRefeicaoHelper>(r => Mudar(r, 1));
            RemoveMarkCommand = new Command<MarcacaoRefeicaoHelper>(r => Mudar(r, -1));
            MarkPayCommand = new Command(async () => await ExecuteMarkPayCommand());
        }

        ItemRefeicao refeitorioSelected;
        public ItemRefeicao RefeitorioSelected
        {
            get => refeitorioSelected;
            set { refeitorioSelected = value; RaisePropertyChanged(() => RefeitorioSelected); }
        }

        /// <summary>
        /// The base load passes this value to GetSemanaAsync, so the week shown is the week of the
        /// selected canteen.
        /// </summary>
        protected override ItemRefeicao Refeitorio => RefeitorioSelected;

        string thirdPartyEmentas;
        public string ThirdPartyEmentas
        {
            get => thirdPartyEmentas;
            set { thirdPartyEmentas = value; RaisePropertyChanged(() => ThirdPartyEmentas); }
        }

        string totalSelected;
        public string TotalSelected
        {
            get => totalSelected;
            set { totalSelected = value; RaisePropertyChanged(() => TotalSelected); }
        }

        /// <summary>
        /// Flattens the day groups into one sequence of meals so quantities can be restored across
        /// all days.
        /// </summary>
        IEnumerable<MarcacaoRefeicaoHelper> Todas => Refeicoes.SelectMany(g => g);

        // The quantity of a meal not expired, never below zero; the total follows.
        void Mudar(MarcacaoRefeicaoHelper refeicao, int quantos)
        {
            // Example: a meal at quantity 0 with quantos -1 gives -1, so it is ignored; an expired
            // meal ignores both +1 and -1.
            if (refeicao.IsExpired || refeicao.Adicionados + quantos < 0)
                return;
            refeicao.Adicionados += quantos;
            // Keyed by Id, so a meal changed again replaces its earlier entry. Entries that drop
            // back to zero stay in the dictionary but add nothing to the total.
            adicionados[refeicao.Id] = refeicao;
            // Example: two meals at 2.50 and one at 1.10 sum to 6.10, formatted with two decimals
            // in the current culture and followed by the student's currency.
            TotalSelected = $"{adicionados.Values.Sum(r => r.Adicionados * r.Preco):N2} {Selected.Moeda}";
        }

        protected override async Task ExecuteLoadItemsCommand()
        {
            // Only the first load asks for canteens; later loads reuse the list and the current
            // selection.
            if (refeitorios == null)
            {
                refeitorios = await DependencyService.Get<RefeicoesService>().GetRefeitoriosAsync(Selected);
                // Defaults to the first canteen, or null when the list is empty.
                RefeitorioSelected = refeitorios.FirstOrDefault();
            }
            await base.ExecuteLoadItemsCommand();
            // The base load writes the balance into Title, so the purchase title is set again
            // afterwards.
            Title = "Comprar refeições";
            // Freshly loaded meal objects get back the quantities remembered by Id, so counts
            // survive moving between weeks; meals never chosen start at 0.
            foreach (var refeicao in Todas)
                refeicao.Adicionados = adicionados.TryGetValue(refeicao.Id, out var escolhida) ? escolhida.Adicionados : 0;
            // Recomputed from the dictionary, so the total includes meals chosen in other weeks or
            // canteens.
            TotalSelected = $"{adicionados.Values.Sum(r => r.Adicionados * r.Preco):N2} {Selected.Moeda}";
        }

        // The order goes to its payment page.
        async Task ExecuteMarkPayCommand()
        {
            // Meals brought back down to zero are left out of the order.
            var escolhidas = adicionados.Values.Where(r => r.Adicionados > 0).ToList();
            if (!escolhidas.Any())
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, "Escolha as refeições a comprar", Strings.StrClose);
                return;
            }
            var encomenda = new RefeicoesInfo { Montante = escolhidas.Sum(r => r.Adicionados * r.Preco) };
            // Each unit becomes its own line: a quantity of 3 adds three entries with the same Id,
            // date and price.
            foreach (var r in escolhidas)
                for (var i = 0; i < r.Adicionados; i++)
                    encomenda.Refeicoes.Add(new RefeicaoPagamento { Id = r.Id, Data = r.Data, PeriodoName = r.Periodo?.Name, ProdutoName = r.Produto?.Name, PrecoFormatado = r.Preco });
            var pagamento = new MBWayPaymentPage(encomenda);
            ((BaseViewModel)pagamento.BindingContext).Selected = Selected;
            await Shell.Current.Navigation.PushAsync(pagamento);
        }
    }
}
