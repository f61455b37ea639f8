/*
 * Shows the result of a payment request, taken from Shell query values. Entity, reference and
 * amount go into one ReferenciasMB object, which is announced again after each of them arrives.
 * The copy command puts the tapped text on the clipboard and shows a toast. GoRoot jumps back to
 * HomePage.
 */
using dalrabex.Models.Sige;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels.Carregamentos
{
    // The payment's entity, reference and amount, each copied with a tap; closing goes back to the card.
    [QueryProperty(nameof(Entidade), nameof(Entidade))]
    [QueryProperty(nameof(Referencia), nameof(Referencia))]
    [QueryProperty(nameof(Montante), nameof(Montante))]
    [QueryProperty(nameof(Legenda), nameof(Legenda))]
    public class PaymentConfimationViewModel : BaseViewModel
    {
        public Command<string> CopyToClipBoardCommand { get; }
        public Command GoRootCommand { get; }

        public PaymentConfimationViewModel()
        {
            Title = "Pagamento";
            ReferenciasMB = new ReferenciasMB();
            CopyToClipBoardCommand = new Command<string>(async texto =>
            {
                await Clipboard.SetTextAsync(texto);
                DialogService.ShowToastSucess("Copiado");
            });
            // The "//" route goes to HomePage as an absolute route instead of pushing another
            // page.
            GoRootCommand = new Command(async () => await Shell.Current.GoToAsync("//HomePage"));
        }

        /// <summary>
        /// Shell may set these values in any order, so each setter calls Mostrar and the result is
        /// right whichever arrives last.
        /// </summary>
        public string Entidade { set { ReferenciasMB.Entidade = value; Mostrar(); } }
        public string Referencia { set { ReferenciasMB.Referencia = value; Mostrar(); } }
        public string Montante { set { ReferenciasMB.Montante = value; Mostrar(); } }

        void Mostrar()
        {
            // An empty or missing reference turns ShowRef off.
            ShowRef = !string.IsNullOrEmpty(ReferenciasMB.Referencia);
            RaisePropertyChanged(() => ReferenciasMB);
        }

        string legenda;
        public string Legenda
        {
            get => legenda;
            set { legenda = value; RaisePropertyChanged(() => Legenda); }
        }

        public ReferenciasMB ReferenciasMB { get; }

        bool showRef;
        public bool ShowRef
        {
            get => showRef;
            set { showRef = value; RaisePropertyChanged(() => ShowRef); }
        }

        public void OnAppearing()
        {
        }
    }
}
