/*
 * OnAppearing runs the load command, which replaces Compras with the card's purchases from
 * ComprasSigeService and shows any request error as an alert. Tapping a purchase's QR button
 * navigates to the code page with the card's UID and the purchase's Id. That page fetches the
 * purchase again by Id.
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
    // The card's purchases to pick up; the QR button shows a purchase's code.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class LevantarComprasViewModel : BaseViewModel
    {
        public ObservableRangeCollection<CompraMIO> Compras { get; }
        public Command LoadItemsCommand { get; }
        public Command<CompraMIO> QRTappedCommand { get; }

        public LevantarComprasViewModel()
        {
            Title = "Levantar compras";
            Compras = new ObservableRangeCollection<CompraMIO>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            QRTappedCommand = new Command<CompraMIO>(async compra =>
                await Shell.Current.GoToAsync($"{nameof(LevantarComprasBarcodePage)}?ItemId={Selected.UID}&CompraID={compra.Id}"));
        }

        CompraMIO selectedCompra;
        public CompraMIO SelectedCompra
        {
            get => selectedCompra;
            set { selectedCompra = value; RaisePropertyChanged(() => SelectedCompra); }
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                Compras.ReplaceRange(await DependencyService.Get<ComprasSigeService>().GetComprasAsync(Selected));
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                // Runs whether the load succeeded or ended in an alert, so the loading state
                // always ends.
                IsLoading = false;
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
