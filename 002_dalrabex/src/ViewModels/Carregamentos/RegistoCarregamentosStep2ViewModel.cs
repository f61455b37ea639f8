/*
 * Second step of the top-up registration. It takes the card id and the record's GUID from the
 * query. Continuing needs the terms box ticked, then reads the stored record and sends it with
 * CarregamentosService.RegistarAsync. A failed response shows its message; success shows a toast,
 * leaves both steps and opens the top-ups page for the card. Other commands open a link outside
 * the app or push the contacts page.
 */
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
    // Step 2 of the registration: the terms accepted, the billing data is stored.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(RegistoID), nameof(RegistoID))]
    public class RegistoCarregamentosStep2ViewModel : BaseViewModel
    {
        public Command ClickContinuarCommand { get; }
        public Command<string> ClickCommand { get; }
        public Command ClickContactosCommand { get; }
        public string TermosECondicoesPDF => "https://www.docs.example/uploads/Condicoes-de-utilizacao.pdf";
        public UrlWebViewSource TermosECondicoesLink { get; } = new UrlWebViewSource { Url = "https://www.docs.example/condicoes" };
        public string RegistoID { get; set; }

        public RegistoCarregamentosStep2ViewModel()
        {
            Title = "Registo";
            ClickContinuarCommand = new Command(async () => await ExecuteClickContinuarCommand());
            // The URL comes from the command parameter, so the page chooses which link opens.
            ClickCommand = new Command<string>(async url => await Launcher.OpenAsync(url));
            ClickContactosCommand = new Command(async () => await Shell.Current.GoToAsync(nameof(ContactosCarregamentosPage)));
        }

        bool isCheck;
        public bool IsCheck
        {
            get => isCheck;
            set { isCheck = value; RaisePropertyChanged(() => IsCheck); }
        }

        async Task ExecuteClickContinuarCommand()
        {
            if (!IsCheck)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, "Aceite as condições do serviço", Strings.StrClose);
                return;
            }
            // Reads the record step 1 stored, using the GUID passed in RegistoID.
            var registo = await DependencyService.Get<CacheDataStore<ApiCarregamentoRegisto>>().GetItemAsync(RegistoID);
            var response = await DependencyService.Get<CarregamentosService>().RegistarAsync(Selected, registo);
            if (!response.Ok)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, response.Message, Strings.StrClose);
                return;
            }
            DialogService.ShowToastSucess(Strings.StrPedidoSucesso);
            // "../../" pops this page and step 1, then CarregamentosPage is pushed with the same
            // card.
            await Shell.Current.GoToAsync($"../../{nameof(CarregamentosPage)}?ItemId={Selected.UID}");
        }

        public void OnAppearing()
        {
        }
    }
}
