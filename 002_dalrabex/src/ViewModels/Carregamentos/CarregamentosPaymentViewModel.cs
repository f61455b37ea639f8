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
    // A top-up in one form: the amount, the way (MB WAY with the phone, which can be saved) and then its confirmation.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentosPaymentViewModel : BaseViewModel
    {
        const string TelefoneGuardado = "TelefoneMBWay";
        static readonly CarregamentosList[] Modos = Enum.GetValues(typeof(TiposCarregamentosMultibanco)).Cast<TiposCarregamentosMultibanco>()
            .Where(t => t != TiposCarregamentosMultibanco.ReferenciaMBAno).Select(t => CarregamentosViewModel.Nomeado(new CarregamentosList { Tipo = t, Image = t.ToString().ToLower() + ".png" })).ToArray();

        public Command OpenItemsCommand { get; }
        public Command ClickCarregarMBWayCommand { get; }

        public CarregamentosPaymentViewModel()
        {
            Title = "Carregar cartão";
            Montante = "";
            ModoDeCarregamentoSelected = Modos.First(m => m.Tipo == TiposCarregamentosMultibanco.MBWay);
            Telefone = Preferences.Get(TelefoneGuardado, null);
            SavePrefs = Telefone != null;
            OpenItemsCommand = new Command(async () =>
            {
                var modo = await Application.Current.MainPage.DisplayActionSheet("Método de pagamento", "Cancelar", null, Modos.Select(m => m.Text).ToArray());
                ModoDeCarregamentoSelected = Modos.FirstOrDefault(m => m.Text == modo) ?? ModoDeCarregamentoSelected;
            });
            ClickCarregarMBWayCommand = new Command(async () => await ExecuteClickCarregarMBWayCommand());
        }

        string montante;
        public string Montante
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
            var montante = await Pagamento.MontanteAsync(DialogService, Montante);
            if (montante == null)
                return;
            var mbway = ModoDeCarregamentoSelected.Tipo == TiposCarregamentosMultibanco.MBWay;
            string numero = null;
            if (mbway && (numero = await Pagamento.TelemovelAsync(DialogService, Telefone)) == null)
                return;
            if (mbway && SavePrefs)
                Preferences.Set(TelefoneGuardado, Telefone);
            IsLoading = true;
            try
            {
                var service = DependencyService.Get<CarregamentosService>();
                var response = mbway ? await service.MBWayAsync(Selected, montante.Value, numero) : await service.ReferenciaAsync(Selected, ModoDeCarregamentoSelected.Tipo, montante);
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    return;
                }
                await Pagamento.AbrirConfirmacaoAsync(response.Value, mbway ? "Aceite o pedido na aplicação MB WAY." : "Pague com estes dados.");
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
