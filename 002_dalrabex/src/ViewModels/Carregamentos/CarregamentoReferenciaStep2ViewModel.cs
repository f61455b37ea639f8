using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Enums;
using dalrabex.Models.Carregamentos;
using dalrabex.Models.Sige;
using dalrabex.Services;
using dalrabex.Services.Educandos.Carregamentos;
using dalrabex.Services.RequestProvider;
using dalrabex.Views.Carregamentos;
using dalrabex.Views.Pagamentos;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels.Carregamentos
{
    // The reference issued: entity, reference, amount and fee.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(Entidade), nameof(Entidade))]
    [QueryProperty(nameof(Referencia), nameof(Referencia))]
    [QueryProperty(nameof(MontanteShow), nameof(MontanteShow))]
    [QueryProperty(nameof(Montante), nameof(Montante))]
    [QueryProperty(nameof(Comissao), nameof(Comissao))]
    public class CarregamentoReferenciaStep2ViewModel : BaseViewModel
    {
        public CarregamentoReferenciaStep2ViewModel()
        {
            Title = "Referência Multibanco";
            TextoInformativo1 = "Pague num Multibanco ou no homebanking com estes dados.";
            ShowCalcularTaxa = true;
        }

        public string Montante { set => MontanteShow = $"{value} €"; }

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

        string montanteShow;
        public string MontanteShow
        {
            get => montanteShow;
            set { montanteShow = value; RaisePropertyChanged(() => MontanteShow); }
        }

        bool showCalcularTaxa;
        public bool ShowCalcularTaxa
        {
            get => showCalcularTaxa;
            set { showCalcularTaxa = value; RaisePropertyChanged(() => ShowCalcularTaxa); }
        }

        string comissao;
        public string Comissao
        {
            get => comissao;
            set { comissao = value; RaisePropertyChanged(() => Comissao); }
        }

        public void OnAppearing()
        {
        }
    }
}
