/*
 * Lists every stored card with its balance. Loading reads the credentials, asks for each card's
 * balance and builds the rows. A dictionary maps each row back to its card. Tapping a row offers
 * to switch to that card or remove it; removal rewrites the stored credentials and reloads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using dalrabex.Models.Sige;
using dalrabex.Services.RequestProvider;
using dalrabex.Services.Sige.Saldo;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace dalrabex.ViewModels
{
    // The stored accounts with their balances: a tap uses one or removes it.
    public class ContasViewModel : BaseViewModel
    {
        /// <summary>
        /// Maps each row object to the card it came from, so a tap can recover the card's UID.
        /// </summary>
        readonly Dictionary<SaldoMio, Card> _cards = new Dictionary<SaldoMio, Card>();

        public ObservableRangeCollection<SaldoMio> Items { get; }
        public Command LoadItemsCommand { get; }
        public Command<SaldoMio> ItemTapped { get; }

        public ContasViewModel()
        {
            Title = "Contas";
            Items = new ObservableRangeCollection<SaldoMio>();
            LoadItemsCommand = new Command(async () => await ExecuteLoadItemsCommand());
            ItemTapped = new Command<SaldoMio>(async item => await OnItemSelected(item));
        }

        async Task ExecuteLoadItemsCommand()
        {
            if (!StartLoading())
                return;
            // Cleared before each reload, so removed cards leave no entry.
            _cards.Clear();
            var saldos = new List<SaldoMio>();
            foreach (var card in await SecureDataStore.GetCredentials())
            {
                SaldoMio saldo;
                try
                {
                    // One card's failed request does not stop the loop; that card gets a row with
                    // only its Id and name.
                    saldo = await DependencyService.Get<SaldoService>().GetSaldoAsync(card);
                }
                catch (HttpRequestExceptionEx)
                {
                    saldo = new SaldoMio { Id = card.Id };
                }
                // Overwrites the name from the service with the card's name and user type.
                saldo.Nome = $"{card.Nome} ({card.TipoUtilizador})";
                _cards[saldo] = card;
                saldos.Add(saldo);
            }
            Items.ReplaceRange(saldos);
            EndLoading();
        }

        async Task OnItemSelected(SaldoMio item)
        {
            var card = _cards[item];
            // "Remover" is the destructive button of the sheet; "Cancelar" or dismissing does
            // nothing.
            var action = await Application.Current.MainPage.DisplayActionSheet(item.Nome, "Cancelar", "Remover", "Usar este cartão");
            if (action == "Usar este cartão")
                await Shell.Current.GoToAsync($"//HomePage?ItemId={card.UID}");
            else if (action == "Remover")
            {
                var cards = await SecureDataStore.GetCredentials();
                // Removes every stored credential with that UID, then saves the shortened list.
                cards.RemoveAll(c => c.UID == card.UID);
                await SecureDataStore.SetCredentials(cards);
                // The reload rebuilds both the rows and the row-to-card map.
                await ExecuteLoadItemsCommand();
            }
        }

        public void OnAppearing()
        {
            LoadItemsCommand.Execute(null);
        }
    }
}
