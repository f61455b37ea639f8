/*
 * Each appearance replaces Items with what MockDataStore returns. Tapping an item shows an alert
 * with its Text as the title and its Description as the message.
 */
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Services;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The items of the data store; one opens with its description.
    public class MoreViewModel : BaseViewModel
    {
        public ObservableRangeCollection<Item> Items { get; }
        public Command LoadItemsCommand { get; }
        public Command<Item> ItemTapped { get; }

        public MoreViewModel()
        {
            Title = "Mais";
            Items = new ObservableRangeCollection<Item>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            // The item opens in an alert rather than on a page of its own, so no route or cache is
            // involved.
            ItemTapped = new Command<Item>(async item => await DialogService.ShowAlertAsync(item.Text, item.Description, Strings.StrClose));
        }

        async Task ExecuteLoadItemsCommand()
        {
            Items.ReplaceRange(await DependencyService.Get<MockDataStore>().GetItemsAsync());
            // Reached only after GetItemsAsync returns, since there is no finally block around the
            // load.
            IsLoading = false;
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
