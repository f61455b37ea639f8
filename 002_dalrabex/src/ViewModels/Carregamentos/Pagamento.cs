/*
 * Checks what was typed on the payment pages and runs the payment request that ends on the
 * confirmation page. Pagamento holds the checks for amount and phone, and the navigation to the
 * confirmation page. PagamentoViewModel keeps the chosen payment mode, the phone and the save
 * flag. Subclasses implement ExecuteClickCarregarMBWayCommand and call PagarAsync with a delegate
 * that sends the actual request. PagarAsync checks the phone only for MB WAY, saves it when asked,
 * and wraps the request in IsLoading. A failed response shows the server's message; a good one
 * sends entity, reference, amount and caption as query values to PaymentConfimationPage.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models.Server;
using dalrabex.Models.Sige;
using dalrabex.Services.Dialog;
using dalrabex.Services.RequestProvider;
using dalrabex.Views.Pagamentos;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels.Carregamentos
{
    // What the payment pages check in what was typed, and the confirmation they end on.
    public static class Pagamento
    {
        // The amount typed, when it is one above zero; otherwise the page says so and it is null.
        public static async Task<decimal?> MontanteAsync(DialogService dialog, string montante)
        {
            // A comma becomes a dot, so "12,50" parses as 12.50 under the invariant culture; null
            // is treated as empty and fails, and "0" or "-3" parse but are rejected by the > 0
            // test.
            if (decimal.TryParse((montante ?? "").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var valor) && valor > 0)
                return valor;
            await dialog.ShowAlertAsync(Strings.StrAlerta, "Introduza o montante a carregar", Strings.StrClose);
            return null;
        }

        // The phone's nine digits; otherwise the page says so and it is null.
        public static async Task<string> TelemovelAsync(DialogService dialog, string telefone)
        {
            // Keeps only digits, so "912 345 678" becomes "912345678" and passes; a number with a
            // country prefix such as "+351 912345678" keeps 12 digits and is rejected.
            var numero = new string((telefone ?? "").Where(char.IsDigit).ToArray());
            if (numero.Length == 9)
                return numero;
            await dialog.ShowAlertAsync(Strings.StrAlerta, "Introduza o número de telemóvel", Strings.StrClose);
            return null;
        }

        /// <summary>
        /// Only the caption is escaped; entity, reference and amount are placed in the query as
        /// they come from the response.
        /// </summary>
        public static Task AbrirConfirmacaoAsync(ReferenciasMB referencia, string legenda) =>
            Shell.Current.GoToAsync($"{nameof(PaymentConfimationPage)}?Entidade={referencia.Entidade}&Referencia={referencia.Referencia}&Montante={referencia.Montante}&Legenda={System.Uri.EscapeDataString(legenda)}");
    }

    // A payment page: the way to pay (MB WAY with the phone, which can be saved, or a reference), then the request.
    public abstract class PagamentoViewModel : BaseViewModel
    {
        /// <summary>
        /// Preferences key under which the MB WAY phone is kept between runs.
        /// </summary>
        const string TelefoneGuardado = "TelefoneMBWay";

        public Command OpenItemsCommand { get; }
        public Command ClickCarregarMBWayCommand { get; }

        protected PagamentoViewModel(CarregamentosList[] modos, CarregamentosList modo)
        {
            ModoDeCarregamentoSelected = modo;
            // A phone saved earlier fills the field, and the save option starts on only when one
            // was found.
            Telefone = Preferences.Get(TelefoneGuardado, null);
            SavePrefs = Telefone != null;
            OpenItemsCommand = new Command(async () =>
            {
                // Dismissing or choosing "Cancelar" returns text that matches no mode, so the line
                // below keeps the current mode.
                var escolhido = await Application.Current.MainPage.DisplayActionSheet("Método de pagamento", "Cancelar", null, modos.Select(m => m.Text).ToArray());
                ModoDeCarregamentoSelected = modos.FirstOrDefault(m => m.Text == escolhido) ?? ModoDeCarregamentoSelected;
            });
            ClickCarregarMBWayCommand = new Command(async () => await ExecuteClickCarregarMBWayCommand());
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

        protected abstract Task ExecuteClickCarregarMBWayCommand();

        // For MB WAY the phone is checked (and saved when asked); the request's reference goes to the confirmation.
        protected async Task PagarAsync(bool mbway, Func<string, Task<HostResponseSige<ReferenciasMB>>> pedido, string legenda)
        {
            string numero = null;
            // For a reference payment numero stays null and the request delegate receives null;
            // for MB WAY a rejected phone ends here, before anything is saved or sent.
            if (mbway && (numero = await Pagamento.TelemovelAsync(DialogService, Telefone)) == null)
                return;
            // Stores Telefone as typed, not the digits-only number, and only after it passed the
            // check.
            if (mbway && SavePrefs)
                Preferences.Set(TelefoneGuardado, Telefone);
            // IsLoading is cleared in the finally block, so it also resets after a failed response
            // or a caught exception.
            IsLoading = true;
            try
            {
                var response = await pedido(numero);
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    return;
                }
                await Pagamento.AbrirConfirmacaoAsync(response.Value, legenda);
            }
            catch (HttpRequestExceptionEx ex)
            {
                // Only HttpRequestExceptionEx is turned into an alert; any other exception from
                // the request leaves this method.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                IsLoading = false;
            }
        }
    }
}
