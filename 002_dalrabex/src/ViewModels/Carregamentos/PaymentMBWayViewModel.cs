/*
 * Pays a meal order. Setting Refeicao fills the meal list, the list height and the amount. The pay
 * button reads the selected mode, MB WAY or Multibanco reference, and gives the base PagarAsync a
 * delegate that calls RefeicoesService.EncomendarAsync with the card, the order, the mode and the
 * phone. It also passes the caption that the confirmation page shows.
 */
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Enums;
using dalrabex.Models.Sige;
using dalrabex.Services.RequestProvider;
using dalrabex.Services.Sige.Refeicoes;
using dalrabex.Views.Pagamentos;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels.Carregamentos
{
    // Pays a meal order by MB WAY (with the phone, which can be saved) or by a Multibanco reference.
    public class PaymentMBWayViewModel : PagamentoViewModel
    {
        /// <summary>
        /// Shared by every instance; the constructor passes Modos[0], so MB WAY is the starting
        /// mode.
        /// </summary>
        static readonly CarregamentosList[] Modos =
        {
            new CarregamentosList { Modo = ModoPagamento.MBWAY, Text = "MB WAY", Image = "mbway.png" },
            new CarregamentosList { Modo = ModoPagamento.ReferenciaMB, Text = "Referência Multibanco", Image = "multibanco.png" },
        };

        public ObservableRangeCollection<RefeicaoPagamento> Refeicoes { get; }

        public PaymentMBWayViewModel() : base(Modos, Modos[0])
        {
            Title = "Pagamento";
            Refeicoes = new ObservableRangeCollection<RefeicaoPagamento>();
        }

        RefeicoesInfo refeicao;
        public RefeicoesInfo Refeicao
        {
            get => refeicao;
            set
            {
                refeicao = value;
                // The height is 60 per meal, e.g. 3 meals give 180, so the list is sized to show
                // every row.
                Refeicoes.ReplaceRange(value.Refeicoes);
                RowsHeigth = value.Refeicoes.Count * 60;
                Montante = value.Montante;
            }
        }

        double rowsHeigth;
        public double RowsHeigth
        {
            get => rowsHeigth;
            set { rowsHeigth = value; RaisePropertyChanged(() => RowsHeigth); }
        }

        decimal montante;
        public decimal Montante
        {
            get => montante;
            set { montante = value; RaisePropertyChanged(() => Montante); }
        }

        protected override Task ExecuteClickCarregarMBWayCommand()
        {
            var mbway = ModoDeCarregamentoSelected.Modo == ModoPagamento.MBWAY;
            // The delegate reads ModoDeCarregamentoSelected only when PagarAsync calls it, after
            // the phone check; numero is null for a reference payment.
            return PagarAsync(mbway, numero => DependencyService.Get<RefeicoesService>().EncomendarAsync(Selected, Refeicao, ModoDeCarregamentoSelected.Modo, numero),
                mbway ? "Aceite o pagamento na aplicação MB WAY." : "Pague num Multibanco ou no homebanking com estes dados.");
        }

        public void OnAppearing()
        {
        }
    }
}
