/*
 * Pages through the card's entry and exit records, ten at a time. page and lastPage remember where
 * the list stands. Page 0 replaces the list and later pages are appended. IsBusy keeps two loads
 * from running at once.
 */
using System.Threading.Tasks;
using dalrabex.Services;
using dalrabex.Services.RequestProvider;
using dalrabex.Services.Sige.Access;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The card's gate entries and exits, a page at a time.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class ConsultarAcessoViewModel : BaseViewModel
    {
        /// <summary>
        /// A page shorter than this is taken as the last page.
        /// </summary>
        const int linesPerPage = 10;
        int page;
        bool lastPage;

        public ObservableRangeCollection<Models.Sige.Access> ConsultarAcesso { get; }
        public Command LoadItemsCommand { get; }
        public Command LoadRemainingItemsCommand { get; }

        public ConsultarAcessoViewModel()
        {
            Title = "Acessos";
            ConsultarAcesso = new ObservableRangeCollection<Models.Sige.Access>();
            LoadItemsCommand = new Command(async () => await LoadPage(0));
            LoadRemainingItemsCommand = new Command(async () =>
            {
                if (!lastPage)
                    await LoadPage(page + 1);
            });
        }

        async Task LoadPage(int number)
        {
            // A call made while a page is loading is dropped, e.g. when the end of the list is
            // reached twice in quick succession.
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                var access = await DependencyService.Get<AccessService>().GetAccessAsync(Selected, number, linesPerPage);
                // page moves on only after a fetch succeeds, so a failed page is asked for again
                // on the next scroll.
                page = number;
                // E.g. 7 records mean the end; exactly 10 allows another request, and an empty
                // next page then sets lastPage.
                lastPage = access.Count < linesPerPage;
                if (number == 0)
                    ConsultarAcesso.ReplaceRange(access);
                else
                    ConsultarAcesso.AddRange(access);
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                IsBusy = false;
                IsLoading = false;
            }
        }

        public void OnAppearing()
        {
            // Loads only while the list is empty, so returning to the page keeps the records
            // already fetched.
            if (ConsultarAcesso.Count == 0)
                LoadItemsCommand.Execute(null);
        }
    }
}
