/*
 * Stores the list of cards as one JSON string under a single key in Xamarin.Essentials
 * SecureStorage. Every change reads the whole list, edits it and writes it back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using dalrabex.Models;
using Newtonsoft.Json;

namespace dalrabex.Services.SecureStorage
{
    // The stored cards, kept in the device's secure storage.
    public class SecureStorageService
    {
        const string CredentialsKey = "Credentials";

        public async Task<List<Card>> GetCredentials()
        {
            var json = await Xamarin.Essentials.SecureStorage.GetAsync(CredentialsKey);
            // When nothing is stored, an empty list is returned.
            return string.IsNullOrEmpty(json) ? new List<Card>() : JsonConvert.DeserializeObject<List<Card>>(json);
        }

        public Task SetCredentials(List<Card> cards)
        {
            return Xamarin.Essentials.SecureStorage.SetAsync(CredentialsKey, JsonConvert.SerializeObject(cards));
        }

        // A user's cards, in place of those stored for that user.
        public async Task AddCredentials(List<Card> cards)
        {
            var stored = await GetCredentials();
            // A stored card whose Id matches any new card is dropped before the new cards are
            // appended, so adding the same cards again does not duplicate them.
            stored.RemoveAll(c => cards.Any(n => n.Id == c.Id));
            stored.AddRange(cards);
            await SetCredentials(stored);
        }
    }
}
