/*
 * Makes no request of its own. Setting NoticiaID from the route reads the piece of news from
 * CacheDataStore, where the list that opened it stored it, and uses the piece's title as the page
 * title.
 */
using dalrabex.Models;
using dalrabex.Services;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // A piece of news in full, as the list cached it.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    [QueryProperty(nameof(NoticiaID), nameof(NoticiaID))]
    public class NoticiasDetailViewModel : BaseViewModel
    {
        public string NoticiaID
        {
            set
            {
                SelectedNoticia = DependencyService.Get<CacheDataStore<News>>().GetItemAsync(value).Result;
                Title = SelectedNoticia?.title;
            }
        }

        News selectedNoticia;
        public News SelectedNoticia
        {
            get => selectedNoticia;
            set { selectedNoticia = value; RaisePropertyChanged(() => SelectedNoticia); }
        }

        public void OnAppearing()
        {
        }
    }
}
