/*
 * Acts on a scanned code for the selected student. ScanResultCommand receives the ZXing Result and
 * posts it to the SIGE IniciarSessao endpoint together with the student's IDAlunoSige and
 * TOKEN_SIGE. The reply is shown as a toast or an alert, and the page then navigates back one
 * level. All the dialog and navigation work runs inside a main-thread callback.
 */
using dalrabex.Models;
using dalrabex.Models.Server;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;
using System.Net.Http;
using Acr.UserDialogs;
using dalrabex.Helpers;
using Xamarin.Essentials;

namespace dalrabex.ViewModels
{
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class BarCodeReaderViewModel : BaseViewModel
    {
        Item _selectedItem;
        MobileBarcodeScanner scanner;
        Card card;
        string qrcode;
        public Command<Result> ScanResultCommand { get; }
        public Command<Item> ItemTapped { get; }

        public Card Card
        {
            get => card;
            set
            {
                card = value;
                RaisePropertyChanged(() => Card);
            }
        }

        public string QRCODE
        {
            get => qrcode;
            set
            {
                qrcode = value;
                RaisePropertyChanged(() => QRCODE);
            }
        }

        public BarCodeReaderViewModel()
        {
            Title = "Usar cartão";      

            ScanResultCommand = new Command<Result>(async obj => await ExecuteScanResultAction(obj));
        }

        private async Task ExecuteScanResultAction(Result result)
        {
           

            // BeginInvokeOnMainThread returns at once, so the command's task completes before the
            // request is sent.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // A null or empty result shows an alert and stays on the page; only a non-empty
                // code leads to the navigation back.
                if (result != null && !string.IsNullOrEmpty(result.Text))
                {
                    DialogService.ShowActivityIndicator("");

                    // The scanned text is escaped so that characters such as & or = in the code
                    // cannot add or change query parameters.
                    var url = UriHelper.CombineUri(
                        Selected.URLSige,
                       $"/magic/Sistema/IniciarSessao?ChavePosto={Uri.EscapeDataString(result.Text)}&UtilizadorID={Selected.IDAlunoSige}"
                        );

                    try
                    {
                        // The body is empty because the data travels in the query string, and
                        // success is read from r.Ok.
                        var r = await RestClient.PostAsync<HostResponseSige<dynamic>>(url, "", GlobalSetting.TOKEN_SIGE);
                    

                        DialogService.HidActivityIndicator();
                        if (r.Ok)
                        {

                            // An empty server message falls back to the generic success text.
                            var str = string.IsNullOrEmpty(r.Message) ? Strings.StrPedidoSucesso : r.Message;
                            DialogService.ShowToastSucess(str);
                        }
                        else
                        {
                            await DialogService.ShowAlertAsync(Strings.StrAlerta, r.Message, Strings.StrClose);
                          
                        }

                       
                    }
                    catch (Exception e)
                    {
                        DialogService.HidActivityIndicator();
                        // Any exception, whether from the network or from parsing, shows the
                        // invalid-code message, and the exception text is not shown.
                        await DialogService.ShowAlertAsync(Strings.StrAlerta, Strings.StrQrCodeInvalido, Strings.StrClose);
                        
                    }
                    // This runs after success, after a server refusal and after an exception
                    // alike.
                    await Shell.Current.GoToAsync($"..");

                }
                else
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, Strings.StrQrCodeInvalido, Strings.StrClose);
                }
 
               
            });

        }

        public async override Task ExecuteGobackCommand()
        {
            await base.ExecuteGobackCommand();
        }

    }
}
