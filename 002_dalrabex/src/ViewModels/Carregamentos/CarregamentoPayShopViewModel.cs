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
    // The card's Payshop reference: the amount is chosen at the agent.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentoPayShopViewModel : BaseViewModel
    {
        public Command<string> ClickCommand { get; }

        public CarregamentoPayShopViewModel()
        {
            Title = "Payshop";
            TextoInformativo1 = "Pague num agente Payshop ou CTT com esta referência.";
            ClickCommand = new Command<string>(async url => await Launcher.OpenAsync(url));
        }

        protected virtual TiposCarregamentosMultibanco Tipo => TiposCarregamentosMultibanco.PayShop;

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

        public async void OnAppearing()
        {
            var response = await DependencyService.Get<CarregamentosService>().ReferenciaAsync(Selected, Tipo);
            if (!response.Ok)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                return;
            }
            Entidade = response.Value.Entidade;
            Referencia = response.Value.Referencia;
            Comissao = $"{response.Value.Comissao:N2} €";
            ShowCalcularTaxa = true;
        }
    }
}
