/*
 * Base for the page view models. The constructor resolves shared services and the two assessment
 * caches from DependencyService and starts Selected at CardInUse. Pages notify the view through
 * RaisePropertyChanged and run loads between StartLoading and EndLoading. Selected changes when
 * Shell sets ItemId from the route, which looks the card up in the stored credentials.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services;
using dalrabex.Services.Dialog;
using dalrabex.Services.RequestProvider;
using dalrabex.Services.SecureStorage;
using dalrabex.Services.User;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    public class BaseViewModel : ConnectivityTest, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DialogService DialogService { get; }
        public IRequestProvider RestClient { get; }
        public SecureStorageService SecureDataStore { get; }
        public UserService UserService { get; }
        public CacheDataStore<IEnumerableCacheWrapper<AvaliacaoGlobal>> CacheStoreSintesesGlobais { get; }
        public CacheDataStore<IEnumerableCacheWrapper<AvaliacaoServer>> CacheStoreSintesesDisciplina { get; }
        public Command GobackCommand { get; }

        public BaseViewModel()
        {
            DialogService = DependencyService.Get<DialogService>();
            RestClient = DependencyService.Get<IRequestProvider>();
            SecureDataStore = DependencyService.Get<SecureStorageService>();
            UserService = DependencyService.Get<UserService>();
            CacheStoreSintesesGlobais = DependencyService.Get<CacheDataStore<IEnumerableCacheWrapper<AvaliacaoGlobal>>>();
            CacheStoreSintesesDisciplina = DependencyService.Get<CacheDataStore<IEnumerableCacheWrapper<AvaliacaoServer>>>();
            GobackCommand = new Command(async () => await ExecuteGobackCommand());
            // The backing field is set directly, so no change event fires during construction.
            selected = CardInUse;
        }

        // The card the "Cartão" tab shows: a page opened without an ItemId is for it.
        public static Card CardInUse { get; set; }

        string title = string.Empty;
        public virtual string Title
        {
            get => title;
            set { title = value; RaisePropertyChanged(() => Title); }
        }

        bool isBusy;
        public bool IsBusy
        {
            get => isBusy;
            set { isBusy = value; RaisePropertyChanged(() => IsBusy); }
        }

        bool isLoading;
        public bool IsLoading
        {
            get => isLoading;
            set { isLoading = value; RaisePropertyChanged(() => IsLoading); }
        }

        // A page's load runs once at a time: the RefreshView bound to IsLoading runs its command again as IsLoading
        // turns true, and then StartLoading is false.
        bool loading;
        protected bool StartLoading()
        {
            if (loading)
                return false;
            loading = true;
            IsLoading = true;
            return true;
        }

        /// <summary>
        /// Call this in a finally block; if it is skipped, loading stays true and StartLoading
        /// refuses every later load.
        /// </summary>
        protected void EndLoading()
        {
            loading = false;
            IsLoading = false;
        }

        bool isOffLine;
        public bool IsOffLine
        {
            get => isOffLine;
            set { isOffLine = value; RaisePropertyChanged(() => IsOffLine); }
        }

        Card selected;
        public Card Selected
        {
            get => selected;
            set { selected = value; RaisePropertyChanged(() => Selected); }
        }

        string itemId;
        public string ItemId
        {
            get => itemId;
            set
            {
                itemId = value;
                // Shell sets this from the route's ItemId query value, so navigating with ItemId
                // changes the selected card.
                LoadItemId(value);
            }
        }

        // The card whose UID or Id came in the route's ItemId becomes the selected card.
        public async void LoadItemId(string id)
        {
            var cards = await SecureDataStore.GetCredentials();
            Selected = cards.FirstOrDefault(c => c.UID == id) ?? cards.FirstOrDefault(c => c.Id.ToString() == id) ?? Selected;
        }

        public virtual async Task ExecuteGobackCommand()
        {
            // ".." goes back one page in the Shell stack.
            await Shell.Current.GoToAsync("..");
        }

        /// <summary>
        /// A hook that does nothing here; subclasses may override it.
        /// </summary>
        public virtual void OnPagePushing(params object[] parameters)
        {
        }

        /// <summary>
        /// Takes the event name from a lambda such as () =&gt; Title, which raises "Title". A body
        /// that is not a member access makes the cast throw InvalidCastException.
        /// </summary>
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var name = ((MemberExpression)property.Body).Member.Name;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
