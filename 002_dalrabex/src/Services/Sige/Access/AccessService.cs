/*
 * Reads the card's gate access records from the school server one page at a time, using the SIGE
 * token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Sige.Access
{
    // The gate entries and exits of a card, page by page.
    public class AccessService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// The page and the line count are sent unchanged as Pagina and Linhas; nothing here checks
        /// or adjusts them.
        /// </summary>
        public Task<List<Models.Sige.Access>> GetAccessAsync(Card card, int page, int lines) =>
            _requestProvider.GetAsync<List<Models.Sige.Access>>(UriHelper.CombineUri(card.URLSige,
                $"/magic/Acessos/GetAcessos?UtilizadorID={card.IDAlunoSige}&Pagina={page}&Linhas={lines}"), GlobalSetting.TOKEN_SIGE);
    }
}
