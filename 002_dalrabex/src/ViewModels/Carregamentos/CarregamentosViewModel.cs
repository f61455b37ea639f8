/*
 * Lists the ways to top up the selected card, as returned by CarregamentosService, each given a
 * readable name. Tapping a way opens the page for its type with the card's UID. Other commands
 * open the terms document and the contacts page. PaymentMethodsViewModel shows the same list
 * unchanged.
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
    // The ways to top up the card, with the terms, privacy and contacts; a way opens its page.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class CarregamentosViewModel : BaseViewModel
    {
        public ObservableRangeCollection<CarregamentosList> CarregamentosListView { get; }
        public Command LoadItemsCommand { get; }
        public Command<CarregamentosList> ItemTapped { get; }
        public Command<string> ClickCommand { get; }
        public Command ClickContactosCommand { get; }
        /// <summary>
        /// The terms document, opened through ClickCommand.
        /// </summary>
        public string TermosECondicoesPDF => "https://www.docs.example/uploads/Condicoes-de-utilizacao.pdf";

        public CarregamentosViewModel()
        {
            Title = "Carregamentos";
            TextoInformativo1 = "Escolha como quer carregar o cartão.";
            CarregamentosListView = new ObservableRangeCollection<CarregamentosList>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            // The page depends only on the type; the card goes along as ItemId.
            ItemTapped = new Command<CarregamentosList>(async metodo => await Shell.Current.GoToAsync($"{Pagina(metodo.Tipo)}?ItemId={Selected.UID}"));
            ClickCommand = new Command<string>(async url => await Launcher.OpenAsync(url));
            ClickContactosCommand = new Command(async () => await Shell.Current.GoToAsync(nameof(ContactosCarregamentosPage)));
        }

        /// <summary>
        /// MB WAY, Payshop and the annual reference each have their own page; the one-off reference
        /// and any other value open the Multibanco reference page.
        /// </summary>
        static string Pagina(TiposCarregamentosMultibanco tipo)
        {
            switch (tipo)
            {
                case TiposCarregamentosMultibanco.MBWay: return nameof(CarregamentoMBWayPage);
                case TiposCarregamentosMultibanco.PayShop: return nameof(CarregamentoPayShopPage);
                case TiposCarregamentosMultibanco.ReferenciaMBAno: return nameof(CarregamentoReferenciaMBAnoPage);
                default: return nameof(CarregamentoReferenciaMBPage);
            }
        }

        string textoInformativo1;
        public string TextoInformativo1
        {
            get => textoInformativo1;
            set { textoInformativo1 = value; RaisePropertyChanged(() => TextoInformativo1); }
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                // The server decides which ways are listed; each one is named before it is shown.
                CarregamentosListView.ReplaceRange((await DependencyService.Get<CarregamentosService>().GetMetodosAsync(Selected)).Select(Nomeado));
            }
            catch (HttpRequestExceptionEx ex)
            {
                // A request failure shows the server's message and keeps the earlier list.
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                // Clears the refresh indicator whether or not the load worked.
                IsLoading = false;
            }
        }

        // The name a person reads for each way.
        public static CarregamentosList Nomeado(CarregamentosList metodo)
        {
            metodo.Text = new[] { "Referência Multibanco", "MB WAY", "Payshop", "Referência Multibanco anual" }[(int)metodo.Tipo];
            return metodo;
        }

        public void OnAppearing()
        {
            // The list is reloaded every time the page appears.
            LoadItemsCommand.Execute(null);
        }
    }

    // The ways to top up, as a plain list.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class PaymentMethodsViewModel : CarregamentosViewModel
    {
    }
}
