/*
 * Loads the school's news and its contacts through NoticiasService, for the card already selected
 * or else the first stored credential. OnAppearing runs the load command. The news fill Items, and
 * the contacts go into a field that the phone, e-mail and map commands read. Tapping a piece of
 * news caches it before navigating, so the detail page can read it back by its Id.
 */
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.Services.RequestProvider;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The school's latest news and its contacts: call, write, find it on the map.
    public class FirstPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Null until ExecuteLoadItemsCommand fetches it, so until then the contact commands hand a
        /// null phone, e-mail or address to Xamarin.Essentials.
        /// </summary>
        ContactosEscola contactos;

        public ObservableRangeCollection<News> Items { get; }
        public Command LoadItemsCommand { get; }
        public Command OpenNewsCommand { get; }
        public Command<News> ItemNewTapped { get; }
        public Command PhoneCallCommand { get; }
        public Command EmailCommand { get; }
        public Command LocationCommand { get; }

        public FirstPageViewModel()
        {
            Title = "Início";
            Items = new ObservableRangeCollection<News>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            OpenNewsCommand = new Command(async () => await Shell.Current.GoToAsync($"{nameof(NoticiasPage)}?ItemId={Selected.UID}"));
            ItemNewTapped = new Command<News>(async noticia =>
            {
                // The cache is filled first because NoticiasDetailViewModel reads the piece back
                // from CacheDataStore by NoticiaID as soon as the route sets it.
                await DependencyService.Get<CacheDataStore<News>>().AddItemAsync(noticia);
                await Shell.Current.GoToAsync($"{nameof(NoticiasDetailPage)}?ItemId={Selected.UID}&NoticiaID={noticia.Id}");
            });
            PhoneCallCommand = new Command(() => PhoneDialer.Open(contactos?.Telefone));
            EmailCommand = new Command(async () => await Email.ComposeAsync(new EmailMessage { To = { contactos?.Email } }));
            LocationCommand = new Command(async () => await Map.OpenAsync(new Placemark { Thoroughfare = contactos?.Morada }));
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                // Keeps a card that is already chosen and otherwise takes the first stored
                // credential. With none stored, the method stops before any request.
                Selected = Selected ?? (await SecureDataStore.GetCredentials()).FirstOrDefault();
                if (Selected == null)
                    return;
                var service = DependencyService.Get<NoticiasService>();
                Items.ReplaceRange(await service.GetNoticiasAsync(Selected));
                // Fetched after the news, so if the news request throws, this request is not made
                // and the earlier contactos stays.
                contactos = await service.GetContactosAsync(Selected);
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                IsLoading = false;
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
