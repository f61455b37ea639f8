/*
 * Fetches the student's lesson summaries and replaces the list each time the page appears, with
 * StartLoading and EndLoading around the request and HTTP errors shown as an alert.
 */
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services.Educandos.Sumarios;
using dalrabex.Services.RequestProvider;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The summaries of the student's lessons.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class SumariosViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Sumario> Sumarios { get; }
        public Command LoadItemsCommand { get; }

        public SumariosViewModel()
        {
            Title = "Sumários";
            Sumarios = new ObservableRangeCollection<Sumario>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
        }

        async Task ExecuteLoadItemsCommand()
        {
            // When StartLoading returns false no request is made.
            if (!StartLoading())
                return;
            try
            {
                Sumarios.ReplaceRange(await DependencyService.Get<SumariosService>().GetSumariosAsync(Selected));
            }
            catch (HttpRequestExceptionEx ex)
            {
                await DialogService.ShowAlertAsync(Strings.StrAlerta, ex.Message, Strings.StrClose);
            }
            finally
            {
                // In finally, so loading ends after an error as well.
                EndLoading();
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
