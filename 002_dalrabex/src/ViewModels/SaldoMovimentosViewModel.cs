/*
 * Shows the card balance in the title and a paged list of movements. A full load returns to page 0
 * and replaces the list, while loading the rest appends the next page until a short page marks the
 * end; IsBusy keeps the two from overlapping. A "RefreshSaldo" message from App starts a full
 * reload. A tapped movement is stored in the shared cache before navigation, and the details view
 * model reads it back by id.
 */
using System;
using System.Threading.Tasks;
using dalrabex.Models.Sige;
using dalrabex.Services;
using dalrabex.Services.RequestProvider;
using dalrabex.Services.Sige.Moves;
using dalrabex.Services.Sige.Saldo;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The card's balance (in the title) and its movements, a page at a time; a movement opens its lines.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class SaldoMovimentosViewModel : BaseViewModel
    {
        /// <summary>
        /// Page size; a page holding fewer than this many movements is taken as the last one.
        /// </summary>
        const int linesPerPage = 10;
        /// <summary>
        /// Zero-based index of the last page loaded.
        /// </summary>
        int page;
        bool lastPage;

        public ObservableRangeCollection<MovesSige> SaldoMovimentos { get; }
        public Command LoadItemsCommand { get; }
        public Command LoadRemainingItemsCommand { get; }
        public Command<MovesSige> ItemTapped { get; }

        public SaldoMovimentosViewModel()
        {
            Title = "Saldo e movimentos";
            MostraSaldo = true;
            SaldoMovimentos = new ObservableRangeCollection<MovesSige>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            LoadRemainingItemsCommand = new Command(async () => await ExecuteLoadRemainingItemsCommand());
            ItemTapped = new Command<MovesSige>(async move => await OnItemSelected(move));
            // Reloads the balance and the first page whenever App sends "RefreshSaldo".
            MessagingCenter.Subscribe<App>(this, "RefreshSaldo", sender => LoadItemsCommand.Execute(null));
        }

        bool mostraSaldo;
        public bool MostraSaldo
        {
            get => mostraSaldo;
            set { mostraSaldo = value; RaisePropertyChanged(() => MostraSaldo); }
        }

        async Task ExecuteLoadItemsCommand()
        {
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                var saldo = await DependencyService.Get<SaldoService>().GetSaldoAsync(Selected);
                Title = "Saldo " + saldo.SaldoMostar;
                // Notifies bindings on Selected as well, alongside the new balance in the title.
                RaisePropertyChanged(() => Selected);
                page = 0;
                var moves = await DependencyService.Get<MovesSigeService>().GetMovesAsync(Selected, page, linesPerPage);
                // Example: 7 movements mark the end; exactly 10 allow one more request, which may
                // come back empty and then sets lastPage.
                lastPage = moves.Count < linesPerPage;
                SaldoMovimentos.ReplaceRange(moves);
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                IsBusy = false;
                // IsLoading is cleared only by the full load, not by the later pages.
                IsLoading = false;
            }
        }

        // The next page, when the list's end comes near and there is one.
        async Task ExecuteLoadRemainingItemsCommand()
        {
            if (IsBusy || lastPage)
                return;
            IsBusy = true;
            try
            {
                var moves = await DependencyService.Get<MovesSigeService>().GetMovesAsync(Selected, page + 1, linesPerPage);
                // The page number goes up only after a successful fetch, so a failed request is
                // retried for the same page next time.
                page++;
                lastPage = moves.Count < linesPerPage;
                SaldoMovimentos.AddRange(moves);
            }
            catch (HttpRequestExceptionEx ex)
            {
                // Errors here are only tracked, with no alert, so reaching the end of the list
                // raises no dialog.
                ExceptionService.TrackException(ex, "SaldoMovimentosViewModel.LoadRemaining");
            }
            finally
            {
                IsBusy = false;
            }
        }

        async Task OnItemSelected(MovesSige move)
        {
            // Cached before navigating, since the details page finds the movement by its id in
            // this cache.
            await DependencyService.Get<CacheDataStore<MovesSige>>().AddItemAsync(move);
            await Shell.Current.GoToAsync($"{nameof(SaldoMovimentosDetailsPage)}?ItemId={Selected.UID}&MovimentoID={move.Id}");
        }

        public void OnAppearing()
        {
            // Loads only while the list is empty, so returning from a movement's details keeps the
            // pages already loaded.
            if (SaldoMovimentos.Count == 0)
                LoadItemsCommand.Execute(null);
        }
    }
}
