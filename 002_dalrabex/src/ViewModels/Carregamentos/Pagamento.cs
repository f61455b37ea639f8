using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models.Sige;
using dalrabex.Services.Dialog;
using dalrabex.Views.Pagamentos;
using Xamarin.Forms;

namespace dalrabex.ViewModels.Carregamentos
{
    // What the payment pages check in what was typed, and the confirmation they end on.
    public static class Pagamento
    {
        // The amount typed, when it is one above zero; otherwise the page says so and it is null.
        public static async Task<decimal?> MontanteAsync(DialogService dialog, string montante)
        {
            if (decimal.TryParse((montante ?? "").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var valor) && valor > 0)
                return valor;
            await dialog.ShowAlertAsync(Strings.StrAlerta, "Introduza o montante a carregar", Strings.StrClose);
            return null;
        }

        // The phone's nine digits; otherwise the page says so and it is null.
        public static async Task<string> TelemovelAsync(DialogService dialog, string telefone)
        {
            var numero = new string((telefone ?? "").Where(char.IsDigit).ToArray());
            if (numero.Length == 9)
                return numero;
            await dialog.ShowAlertAsync(Strings.StrAlerta, "Introduza o número de telemóvel", Strings.StrClose);
            return null;
        }

        public static Task AbrirConfirmacaoAsync(ReferenciasMB referencia, string legenda) =>
            Shell.Current.GoToAsync($"{nameof(PaymentConfimationPage)}?Entidade={referencia.Entidade}&Referencia={referencia.Referencia}&Montante={referencia.Montante}&Legenda={System.Uri.EscapeDataString(legenda)}");
    }
}
