/*
 * Drives the startup page: it loads the server parameters, refreshes the first stored user's
 * cards, and then signals through MessagingCenter whether the app or the login should open. The
 * parameter call sets GlobalSetting's Unicard URI and the Idonic endpoint that the Consultar view
 * models build their URLs from, so it must succeed before those pages can load. When the server
 * cannot be reached the offline flags are raised, and RealoadCommand repeats the whole load once
 * InternetConnection() reports a connection.
 */
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    public class LoadingViewModel : BaseViewModel
    {
        public Command LoadItemsCommand { get; }
        public Command RealoadCommand { get; }

        bool startsOffLine;
        public bool StartsOffLine
        {
            get
            {
                return startsOffLine;
            }
            set
            {
                startsOffLine = value;
                RaisePropertyChanged(() => StartsOffLine);
            }
        }

        public LoadingViewModel()
        {
            Title = "Mais";

            // Despite its name, the local holds the negation of InternetConnection(), so both
            // offline flags start true exactly when that call returns false.
            bool isInternetConnected = !InternetConnection();

            IsOffLine = isInternetConnected;
            StartsOffLine = isInternetConnected;

            StartListening();

            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            RealoadCommand = new Command(async () => await OnSave());

            // Any property change, such as IsOffLine or IsBusy, raises RealoadCommand's
            // CanExecuteChanged so its enabled state is re-queried.
            PropertyChanged += (_, __) => RealoadCommand.ChangeCanExecute();
        }
        private bool ValidateSave()
        {
            return IsOffLine ? false : true;
        }
        async Task ExecuteLoadItemsCommand()
        {
            IsBusy = true;

            DialogService.ShowActivityIndicator("");


            try
            {
                var secureDataStore = SecureDataStore;

                var requestProvider = RestClient;

                var userService = UserService;
                var savedCards = await secureDataStore.GetCredentials();


                var response = await requestProvider
                                    .GetAsync<HostResponseSige<Models.Configuracao>>(UriHelper
                                    .CombineUri(new string[]{
                                        GlobalSetting.Instance.BaseIdentityEndpoint,
                                        "/Parametros/GetParametros" }), "");

                GlobalSetting.Instance.BaseUnicardURI = response.Value.URIUnicard;
                GlobalSetting.Instance.BaseIdonicEndpoint = response.Value.URIIdonic;


                // Only the first stored entry's Id is looked up against the Unicard service.
                if (savedCards.Any())
                {

                    var userId = savedCards.First().Id;

                    var responseUnicard = await userService.GetUSerByID(GlobalSetting.Instance.BaseUnicardEndpoint, userId);

                    if (responseUnicard.Ok)
                    {
                        List<Card> cards = CardHelper.GetCards(responseUnicard.Value);

                        // That user's stored cards are replaced only when the user lookup succeeds,
                        // still first; the other users' accounts are kept.
                        await secureDataStore.SetCredentials(cards.Concat(savedCards.Where(c => c.Id != userId)).ToList());
                    }

                }

                // The decision uses the list read before the refresh, so a failed user lookup
                // still opens the app when credentials exist.
                if (savedCards.Any())
                {
                    MessagingCenter.Send(this, "LoadApp");
                }
                else
                {
                    MessagingCenter.Send(this, "LoadLogin");
                }



            }
            catch (HttpRequestExceptionEx ex)
            {
                // The server could not be reached: the page shows the offline state and its retry.
                IsOffLine = true;
                StartsOffLine = true;
            }
            catch (Exception ex)
            {
                // Any other failure, for example a response with no Value, is only shown; no
                // navigation message is sent, so the page stays as it is.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                IsBusy = false;
                // Runs on every path, so the indicator opened at the start is always hidden.
                DialogService.HidActivityIndicator();
            }



        }


        private async Task OnSave()
        {


            bool isInternetConnected = !InternetConnection();
            try
            {
                if (isInternetConnected)
                {
                    return;
                }
                await ExecuteLoadItemsCommand();
            }
            catch (System.Exception e)
            {
            }
        }
        public void OnAppearing()
        {
            // While offline the load is skipped and the page waits for RealoadCommand instead.
            if (IsOffLine)
            {
                return;
            }


            LoadItemsCommand.Execute(null);
        }
    }
}
