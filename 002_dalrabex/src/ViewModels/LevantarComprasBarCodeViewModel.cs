/*
 * On appearing, fetches the purchase named by CompraID for the card in use. Its description
 * becomes both the title and the text, and its QRCODE string is exposed for the page to draw.
 */
using dalrabex.Services;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A purchase's code, shown at the counter to pick it up.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(CompraID), nameof(CompraID))]
    public class LevantarComprasBarCodeViewModel : BaseViewModel
    {
        public string CompraID { get; set; }

        string descricao;
        public string Descricao
        {
            get => descricao;
            set { descricao = value; RaisePropertyChanged(() => Descricao); }
        }

        string qrcode;
        public string QRCODE
        {
            get => qrcode;
            set { qrcode = value; RaisePropertyChanged(() => QRCODE); }
        }

        public async void OnAppearing()
        {
            // ItemId and CompraID both arrive from the query that LevantarComprasViewModel builds
            // when the QR button is tapped.
            var compra = await DependencyService.Get<ComprasSigeService>().GetCompraAsync(Selected, CompraID);
            Title = compra.Descricao;
            Descricao = compra.Descricao;
            QRCODE = compra.QRCODE;
        }
    }
}
