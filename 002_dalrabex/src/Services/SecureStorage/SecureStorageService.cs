using System.Collections.Generic;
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
            return string.IsNullOrEmpty(json) ? new List<Card>() : JsonConvert.DeserializeObject<List<Card>>(json);
        }

        public Task SetCredentials(List<Card> cards)
        {
            return Xamarin.Essentials.SecureStorage.SetAsync(CredentialsKey, JsonConvert.SerializeObject(cards));
        }

        public void RemoveCredential()
        {
            Xamarin.Essentials.SecureStorage.Remove(CredentialsKey);
        }
    }
}
