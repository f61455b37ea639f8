/*
 * Each appearance reloads the school's news for the card in use into News, showing request errors
 * as alerts. Tapping a piece stores it in CacheDataStore and then navigates to NoticiasDetailPage
 * with its Id. The detail page reads the piece from that cache.
 */
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.Services.RequestProvider;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The school's news; a piece opens in full.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class NoticiasViewModel : BaseViewModel
    {
        public ObservableRangeCollection<News> News { get; }
        public Command LoadItemsCommand { get; }
        public Command<News> ItemTapped { get; }

        public NoticiasViewModel()
        {
            Title = "Notícias";
            News = new ObservableRangeCollection<News>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            ItemTapped = new Command<News>(async noticia =>
            {
                // Awaited before GoToAsync, because the detail view model looks NoticiaID up in
                // the cache as soon as the route sets it.
                await DependencyService.Get<CacheDataStore<News>>().AddItemAsync(noticia);
                await Shell.Current.GoToAsync($"{nameof(NoticiasDetailPage)}?ItemId={Selected.UID}&NoticiaID={noticia.Id}");
            });
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                News.ReplaceRange(await DependencyService.Get<NoticiasService>().GetNoticiasAsync(Selected));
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
