/*
 * Reads a card's purchases from the server named by the card's URLSige, through the shared request
 * provider and the SIGE token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services
{
    // A card's paid purchases still to pick up, from its school's server.
    public class ComprasSigeService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// Lists the purchases for the card's student id; the server does the filtering.
        /// </summary>
        public Task<List<CompraMIO>> GetComprasAsync(Card card) =>
            _requestProvider.GetAsync<List<CompraMIO>>(UriHelper.CombineUri(card.URLSige, $"/magic/Compras/GetComprasPorLevantar?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// One purchase, looked up by its id together with the card's student id.
        /// </summary>
        public Task<CompraMIO> GetCompraAsync(Card card, string id) =>
            _requestProvider.GetAsync<CompraMIO>(UriHelper.CombineUri(card.URLSige, $"/magic/Compras/GetCompra?UtilizadorID={card.IDAlunoSige}&CompraID={id}"), GlobalSetting.TOKEN_SIGE);
    }
}
