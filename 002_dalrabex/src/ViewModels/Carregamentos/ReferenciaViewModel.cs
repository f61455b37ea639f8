/*
 * Holds the values a reference page binds to: three texts, the entity, the reference, the fee flag
 * and the fee. Each setter stores its value and raises a change for its property.
 */
namespace dalrabex.ViewModels.Carregamentos
{
    // A reference issued, as its page shows it: the texts, the entity, the reference and the fee.
    public class ReferenciaViewModel : BaseViewModel
    {
        string textoInformativo1;
        public string TextoInformativo1
        {
            get => textoInformativo1;
            set { textoInformativo1 = value; RaisePropertyChanged(() => TextoInformativo1); }
        }

        string textoInformativo2;
        public string TextoInformativo2
        {
            get => textoInformativo2;
            set { textoInformativo2 = value; RaisePropertyChanged(() => TextoInformativo2); }
        }

        string textoInformativo3;
        public string TextoInformativo3
        {
            get => textoInformativo3;
            set { textoInformativo3 = value; RaisePropertyChanged(() => TextoInformativo3); }
        }

        string entidade;
        public string Entidade
        {
            get => entidade;
            set { entidade = value; RaisePropertyChanged(() => Entidade); }
        }

        string referencia;
        public string Referencia
        {
            get => referencia;
            set { referencia = value; RaisePropertyChanged(() => Referencia); }
        }

        /// <summary>
        /// Starts false until a caller sets it.
        /// </summary>
        bool showCalcularTaxa;
        public bool ShowCalcularTaxa
        {
            get => showCalcularTaxa;
            set { showCalcularTaxa = value; RaisePropertyChanged(() => ShowCalcularTaxa); }
        }

        /// <summary>
        /// Kept as a string, so the page shows the fee exactly as it is given.
        /// </summary>
        string comissao;
        public string Comissao
        {
            get => comissao;
            set { comissao = value; RaisePropertyChanged(() => Comissao); }
        }
    }
}
