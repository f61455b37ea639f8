/*
 * Collects a school, a login and a password, then posts them to the path LoginPath gives on the
 * school's server. NewCardBySigeViewModel overrides only that path. A successful reply is turned
 * into cards by CardHelper, each stamped with the school's address, and saved to the secure store.
 * The app then navigates to the HomePage route on the first card. OnAppearing asks for a school
 * when none is set, and saving does nothing without one.
 */
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.Escolas;
using dalrabex.Services.RequestProvider;
using dalrabex.Views;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // Adds an account with the e-mail or the process number and the password.
    public class NewCardViewModel : BaseViewModel
    {
        public Command CancelCommand { get; }
        public Command SaveCommand { get; }
        public Command RegisterCommand { get; }

        public NewCardViewModel()
        {
            Title = "Adicionar conta";
            RequestEnabled = true;
            CancelCommand = new Command(async () => await Shell.Current.GoToAsync(".."));
            SaveCommand = new Command(async () => await ExecuteSaveCommand());
            RegisterCommand = new Command(async () => await Shell.Current.GoToAsync(nameof(RegisterCardPage)));
        }

        IdentityServer escola;
        public IdentityServer Escola
        {
            get => escola;
            set { escola = value; RaisePropertyChanged(() => Escola); }
        }

        string login;
        public string Login
        {
            get => login;
            set { login = value; RaisePropertyChanged(() => Login); }
        }

        string pass;
        public string Pass
        {
            get => pass;
            set { pass = value; RaisePropertyChanged(() => Pass); }
        }

        bool requestEnabled;
        public bool RequestEnabled
        {
            get => requestEnabled;
            set { requestEnabled = value; RaisePropertyChanged(() => RequestEnabled); }
        }

        // Where the school's server checks this kind of login.
        protected virtual string LoginPath => "/Utilizador/Login";

        // The school's server checks the login; the user's cards are stored and the app opens on the card.
        async Task ExecuteSaveCommand()
        {
            // IsBusy blocks a second tap while a login request is in flight. Without a school
            // there is no server address to post to.
            if (IsBusy || Escola == null)
                return;
            IsBusy = true;
            DialogService.ShowActivityIndicator("");
            try
            {
                // The body is an anonymous object with Login and Password, where the password is
                // taken from Pass.
                var response = await RestClient.PostAsync<HostResponseSige<UtilizadorSigeServer>>(UriHelper.CombineUri(Escola.uriUnicard, LoginPath), new { Login, Password = Pass });
                if (!response.Ok)
                {
                    await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                    return;
                }
                var cards = CardHelper.GetCards(response.Value);
                // Every card is stamped with the address of the school it was read from.
                cards.ForEach(c => c.URLSige = Escola.uriUnicard);
                await SecureDataStore.AddCredentials(cards);
                // The tab the login was pushed on goes back to its root.
                await Shell.Current.Navigation.PopToRootAsync(false);
                // The route is absolute (//), so HomeViewModel receives the first card's UID as
                // ItemId and selects that card in its OnAppearing.
                await Shell.Current.GoToAsync($"//HomePage?ItemId={cards.First().UID}");
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                // Runs on every exit, including the early return after a refused login. This frees
                // IsBusy for another attempt and hides the indicator.
                IsBusy = false;
                DialogService.HidActivityIndicator();
            }
        }

        public async void OnAppearing()
        {
            if (Escola == null)
                Escola = await DependencyService.Get<EscolasService>().SelecionarEscolaAsync();
        }
    }
}
