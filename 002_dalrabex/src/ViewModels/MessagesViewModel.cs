/*
 * Each appearance reloads the card's messages from MessagesService into Mensagens, sorted newest
 * first by Data. Request errors show an alert. Tapping a message navigates to MessageDetailPage
 * with the card's UID and the message's Id.
 */
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services;
using dalrabex.Services.RequestProvider;
using dalrabex.Views;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The student's messages, newest first; one opens in full.
    [QueryProperty(nameof(ItemId), nameof(ItemId))]
    public class MessagesViewModel : BaseViewModel
    {
        public ObservableRangeCollection<MensagemEE> Mensagens { get; }
        public Command LoadItemsCommand { get; }
        public Command<MensagemEE> ItemTapped { get; }

        public MessagesViewModel()
        {
            Title = "Mensagens";
            Mensagens = new ObservableRangeCollection<MensagemEE>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            // Only the Id travels in the route. The detail page fetches the messages itself and
            // finds this one there, instead of receiving the object from this list.
            ItemTapped = new Command<MensagemEE>(async m => await Shell.Current.GoToAsync($"{nameof(MessageDetailPage)}?ItemId={Selected.UID}&MensagemID={m.Id}"));
        }

        async Task ExecuteLoadItemsCommand()
        {
            try
            {
                // The sort is applied before ReplaceRange, so the view gets the whole ordered list
                // in one replacement.
                Mensagens.ReplaceRange((await DependencyService.Get<MessagesService>().GetMensagensAsync(Selected)).OrderByDescending(m => m.Data));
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
