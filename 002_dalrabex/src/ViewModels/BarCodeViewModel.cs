/*
 * Shows the selected student's card together with a QR code string fetched from the SIGE
 * CartaoQRCode endpoint. OnAppearing loads it once. After StartTimmerToRefresh it reloads every 60
 * seconds until StopTimmerToRefresh or go-back. The fields RunTimmer and timmers make sure at most
 * one timer keeps refreshing. QrCodeReaderCommand opens SearchQrPage for the same student.
 */
using dalrabex.Attributes;
using dalrabex.Models;
using dalrabex.Models.Server;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;
using System.Net.Http;
using Acr.UserDialogs;
using dalrabex.Repositories;
using dalrabex.Helpers;
using dalrabex.Services;
using dalrabex.Cache;

namespace dalrabex.ViewModels
{
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class BarCodeViewModel : BaseViewModel
    {
        Item _selectedItem;
        MobileBarcodeScanner scanner;
        Card card;
        string qrcode;
        const int IntervaldoEmSegundos = 60;
        /// <summary>
        /// This is true between a start and a stop, and it makes a second start a no-op while a
        /// timer runs.
        /// </summary>
        bool RunTimmer;
        // The timers started: only the last one refreshes.
        int timmers;

        public Command LoadItemsCommand { get; }
        public Command QrCodeReaderCommand { get; }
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
        public BarCodeViewModel()
        {
            Title = "Usar cartão";

            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());

            QrCodeReaderCommand = new Command(async () => await ExecuteQrCodeReaderCommand());
        }

        public void StartTimmerToRefresh()
        {
            if (RunTimmer)
                return;

            RunTimmer = true;
            // For example, a start sets timmers to 1, and a stop followed by a start within one
            // interval sets it to 2. The first timer's next tick then sees 1 ≠ 2 and ends, so the
            // refreshes do not double up.
            var timmer = ++timmers;
            Device.StartTimer(TimeSpan.FromSeconds(IntervaldoEmSegundos), () =>
            {
                // A timer stopped, or followed by a newer one, ends at its next tick, when this
                // returns false, and that tick skips the refresh.
                var run = RunTimmer && timmer == timmers;
                if (run)
                    Device.BeginInvokeOnMainThread(async () =>
                    await ExecuteLoadItemsCommand());

                return run;
            });
        }

        public void StopTimmerToRefresh()
        {
            RunTimmer = false;
        }
        async Task ExecuteLoadItemsCommand()
        {
            IsBusy = false;
            IsLoading = false;

            DialogService.ShowActivityIndicator("");
            try
            {
                // The card is set before the request, so it shows even when the QR fetch fails.
                Card = Selected;

               

                var url = UriHelper.CombineUri(
                    Selected.URLSige,
                   $"/magic/Utilizador/CartaoQRCode?UtilizadorID={Selected.IDAlunoSige}"
                    );

                // Any failure here is swallowed, and QRCODE keeps its previous value.
                QRCODE = await RestClient.GetAsync<string>(url, GlobalSetting.TOKEN_SIGE);
             
            }
            catch (Exception ex)
            {

            }

            finally
            {
                DialogService.HidActivityIndicator();
            }
        }
        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }

        private async Task ExecuteQrCodeReaderCommand()
        {
            if (IsBusy)
                return;

            // The flag blocks a second navigation while this one is pending.
            IsBusy = true;
         

            await Shell.Current.GoToAsync($"SearchQrPage?ItemId={Selected.Id}");

            IsBusy = false;

            

        }

        public async override Task ExecuteGobackCommand()
        {
            await base.ExecuteGobackCommand();
            // The timer is stopped after leaving. Its flag is read at the next tick, which then
            // returns false.
            StopTimmerToRefresh();
        }

    }
}
