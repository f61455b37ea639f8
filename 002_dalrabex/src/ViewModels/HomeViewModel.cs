/*
 * Keeps Selected, the card in use, and rebuilds the menu whenever it changes. OnAppearing picks
 * the card from the stored credentials. A PropertyChanged handler then copies the card to
 * CardInUse and asks IPerfilService for the menu of its profile. Tapping a menu entry does one of
 * three things: it navigates by route with the card's UID, pushes a page whose view model is given
 * that UID, or launches an external app by package name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Core.Services;
using dalrabex.Enums;
using dalrabex.Models;
using dalrabex.Services.Sige.Access;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The card in use and the menu of its profile.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class HomeViewModel : BaseViewModel
    {
        // The apps the menu opens, by their package names.
        static readonly Dictionary<MenuEnumeration, string> Apps = new Dictionary<MenuEnumeration, string>
        {
            { MenuEnumeration.AppMoodle, "com.moodle.moodlemobile" },
            { MenuEnumeration.AppAcademica, "pt.campus.app" },
        };

        public ObservableRangeCollection<ItemCard> Menu { get; }
        public Command<ItemCard> OpenOptionCommand { get; }
        public Command AddItemCommand { get; }

        public HomeViewModel()
        {
            Title = "Cartão";
            Menu = new ObservableRangeCollection<ItemCard>();
            OpenOptionCommand = new Command<ItemCard>(async item => await ExecuteOpenOptionCommand(item));
            AddItemCommand = new Command(async () => await Shell.Current.GoToAsync(nameof(SelectAcountTypePage)));
            // Reacting to Selected here keeps CardInUse and Menu in step with every assignment,
            // including the one in OnAppearing. A null card empties the menu instead of querying
            // the profile service.
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName != nameof(Selected))
                    return;
                CardInUse = Selected;
                Menu.ReplaceRange(Selected == null ? new List<ItemCard>() : DependencyService.Get<IPerfilService>().GetMenus(Selected.PerfilID));
            };
        }

        async Task ExecuteOpenOptionCommand(ItemCard item)
        {
            switch (item.Type)
            {
                case MenuEnumeration.UsarCartao:
                    await Shell.Current.GoToAsync($"{nameof(BarcodePage)}?ItemId={Selected.UID}");
                    break;
                case MenuEnumeration.SaldoMovimentos:
                    await Shell.Current.GoToAsync($"{nameof(SaldoMovimentosPage)}?ItemId={Selected.UID}");
                    break;
                case MenuEnumeration.ConsultarAcesso:
                    await Shell.Current.GoToAsync($"{nameof(ConsultarAcessoPage)}?ItemId={Selected.UID}");
                    break;
                case MenuEnumeration.Picagens:
                    await Open(new ConsultarPicagensPage());
                    break;
                case MenuEnumeration.Ausencias:
                    await Open(new ConsultarAusenciasPage());
                    break;
                case MenuEnumeration.Ferias:
                    await Open(new ConsultarFeriasPage());
                    break;
                default:
                    // Each menu type not handled by a case above must have an entry in Apps,
                    // because the dictionary indexer throws KeyNotFoundException for any other
                    // key.
                    await DependencyService.Get<IOpenExternalAppService>().LaunchApp(Apps[item.Type]);
                    break;
            }
        }

        // A page without a route, for the card in use.
        async Task Open(Page page)
        {
            ((BaseViewModel)page.BindingContext).ItemId = Selected.UID;
            // ItemId is set before the push, so the page's view model already holds the card's UID
            // when the page is shown.
            await Shell.Current.Navigation.PushAsync(page);
        }

        // The card the route named, else the one in use if it is still stored, else the first.
        public async void OnAppearing()
        {
            var cards = await SecureDataStore.GetCredentials();
            // Example: with stored cards A and B, Selected already B and no ItemId in the route, B
            // is kept. If B is no longer stored, A is taken. With no cards at all, Selected
            // becomes null and the handler empties the menu.
            Selected = cards.FirstOrDefault(c => c.UID == ItemId) ?? cards.FirstOrDefault(c => c.UID == Selected?.UID) ?? cards.FirstOrDefault();
        }
    }
}
