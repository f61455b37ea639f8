/*
 * Reads a card's balance from the school server, caches it, and keeps the card's currency up to
 * date. An answer with Ok false becomes an HttpRequestExceptionEx with status NotFound and the
 * server's message. On success the balance goes into the cache resolved through DependencyService.
 */
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Models.Sige;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Sige.Saldo
{
    // The balance of a card on its school's server, kept in the cache App registers.
    public class SaldoService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();
        readonly CacheDataStore<SaldoMio> _cache = DependencyService.Get<CacheDataStore<SaldoMio>>();

        public async Task<SaldoMio> GetSaldoAsync(Card card)
        {
            var response = await _requestProvider.GetAsync<HostResponseSige<SaldoMio>>(
                UriHelper.CombineUri(card.URLSige, $"/magic/Utilizador/Saldo?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);
            if (!response.Ok)
                throw new HttpRequestExceptionEx(System.Net.HttpStatusCode.NotFound, response.Message);
            await _cache.AddItemAsync(response.Value);
            // The card shows amounts in its school's currency; the stored cards learn it once.
            if (card.Moeda != response.Value.Moeda)
            {
                // The card in memory is updated first, so callers holding it see the new currency
                // at once.
                card.Moeda = response.Value.Moeda;
                var secureStorage = DependencyService.Get<SecureStorage.SecureStorageService>();
                var cards = await secureStorage.GetCredentials();
                // Only the stored card with the same Id takes the new currency; the others keep
                // theirs.
                cards.ForEach(c => c.Moeda = c.Id == card.Id ? card.Moeda : c.Moeda);
                await secureStorage.SetCredentials(cards);
            }
            return response.Value;
        }
    }
}
