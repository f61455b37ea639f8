/*
 * Collects a school and an e-mail address and posts a registration request to that school's
 * server, then goes back to the previous page. The school comes from a picker service that runs
 * when the page appears without one. Registration does nothing until both the school and the
 * e-mail are set.
 */
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.Escolas;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // Creates an account: the school sends the instructions to the e-mail if it is in its records.
    public class RegisterCardViewModel : BaseViewModel
    {
        public Command LoadItemsCommand { get; }
        public Command CancelCommand { get; }
        public Command RegistCommand { get; }

        public RegisterCardViewModel()
        {
            Title = "Criar conta";
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            CancelCommand = new Command(async () => await Shell.Current.GoToAsync(".."));
            RegistCommand = new Command(async () => await ExecuteRegistCommand());
        }

        IdentityServer escola;
        public IdentityServer Escola
        {
            get => escola;
            set { escola = value; RaisePropertyChanged(() => Escola); }
        }

        string email;
        public string Email
        {
            get => email;
            set { email = value; RaisePropertyChanged(() => Email); }
        }

        // Picks the school.
        async Task ExecuteLoadItemsCommand()
        {
            // A null result, such as a cancelled picker, keeps the school already chosen.
            Escola = await DependencyService.Get<EscolasService>().SelecionarEscolaAsync() ?? Escola;
            IsLoading = false;
        }

        async Task ExecuteRegistCommand()
        {
            // Returns silently, with no alert, when the school or the e-mail is missing.
            if (Escola == null || string.IsNullOrWhiteSpace(Email))
                return;
            try
            {
                // The address joins the school's uriUnicard with the registration path, and the
                // body carries only the Email property; the response content is not used.
                await RestClient.PostAsync<HostResponseSige<object>>(UriHelper.CombineUri(Escola.uriUnicard, "/Utilizador/Registar"), new { Email });
                DialogService.ShowToastSucess(Strings.StrPedidoSucesso);
                await Shell.Current.GoToAsync("..");
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
        }

        public void OnAppearing()
        {
            // The picker opens only while no school is set, so returning to the page keeps the
            // earlier choice.
            if (Escola == null)
                LoadItemsCommand.Execute(null);
        }
    }
}
