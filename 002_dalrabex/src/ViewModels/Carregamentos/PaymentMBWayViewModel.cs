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
    public class PaymentMBWayViewModel : BaseViewModel
    {
        const string TelefoneGuardado = "TelefoneMBWay";
        static readonly CarregamentosList[] Modos =
        {
            new CarregamentosList { Modo = ModoPagamento.MBWAY, Text = "MB WAY", Image = "mbway.png" },
            new CarregamentosList { Modo = ModoPagamento.ReferenciaMB, Text = "Referência Multibanco", Image = "multibanco.png" },
        };

        public ObservableRangeCollection<RefeicaoPagamento> Refeicoes { get; }
        public Command OpenItemsCommand { get; }
        public Command ClickCarregarMBWayCommand { get; }

        public PaymentMBWayViewModel()
        {
            Title = "Pagamento";
            Refeicoes = new ObservableRangeCollection<RefeicaoPagamento>();
            ModoDeCarregamentoSelected = Modos[0];
            Telefone = Preferences.Get(TelefoneGuardado, null);
            SavePrefs = Telefone != null;
            OpenItemsCommand = new Command(async () =>
            {
                var modo = await Application.Current.MainPage.DisplayActionSheet("Método de pagamento", "Cancelar", null, Modos.Select(m => m.Text).ToArray());
                ModoDeCarregamentoSelected = Modos.FirstOrDefault(m => m.Text == modo) ?? ModoDeCarregamentoSelected;
            });
            ClickCarregarMBWayCommand = new Command(async () => await ExecuteClickCarregarMBWayCommand());
        }

        RefeicoesInfo refeicao;
        public RefeicoesInfo Refeicao
        {
            get => refeicao;
            set
            {
                refeicao = value;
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

        CarregamentosList modoDeCarregamentoSelected;
        public CarregamentosList ModoDeCarregamentoSelected
        {
            get => modoDeCarregamentoSelected;
            set { modoDeCarregamentoSelected = value; RaisePropertyChanged(() => ModoDeCarregamentoSelected); }
        }

        string telefone;
        public string Telefone
        {
            get => telefone;
            set { telefone = value; RaisePropertyChanged(() => Telefone); }
        }

        bool savePrefs;
        public bool SavePrefs
        {
            get => savePrefs;
            set { savePrefs = value; RaisePropertyChanged(() => SavePrefs); }
        }

        async Task ExecuteClickCarregarMBWayCommand()
        {
            var mbway = ModoDeCarregamentoSelected.Modo == ModoPagamento.MBWAY;
            string numero = null;
            if (mbway && (numero = await Pagamento.TelemovelAsync(DialogService, Telefone)) == null)
                return;
            if (mbway && SavePrefs)
                Preferences.Set(TelefoneGuardado, Telefone);
            IsLoading = true;
            try
            {
                var response = await DependencyService.Get<RefeicoesService>().EncomendarAsync(Selected, Refeicao, ModoDeCarregamentoSelected.Modo, numero);
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    return;
                }
                await Pagamento.AbrirConfirmacaoAsync(response.Value, mbway ? "Aceite o pagamento na aplicação MB WAY." : "Pague num Multibanco ou no homebanking com estes dados.");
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

        public void OnAppearing()
        {
        }
    }
}
