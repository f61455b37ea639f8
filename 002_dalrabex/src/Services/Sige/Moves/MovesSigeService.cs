/*
 * Reads a card's movements from the school server one page at a time, and reads the detail lines
 * of a single movement. Both calls send the student id in the query and use the SIGE token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Sige;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Sige.Moves
{
    // A card's movements, page by page, and a movement's lines, from its school's server.
    public class MovesSigeService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// The page and the line count go unchanged into Pagina and Linhas.
        /// </summary>
        public Task<List<MovesSige>> GetMovesAsync(Card card, int page, int lines) =>
            _requestProvider.GetAsync<List<MovesSige>>(UriHelper.CombineUri(card.URLSige,
                $"/magic/Movimentos/GetMovimentos?UtilizadorID={card.IDAlunoSige}&Pagina={page}&Linhas={lines}"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// Only the movement's Id is used, together with the card's student id.
        /// </summary>
        public Task<List<MoveDetail>> GetDetailsAsync(Card card, MovesSige move) =>
            _requestProvider.GetAsync<List<MoveDetail>>(UriHelper.CombineUri(card.URLSige,
                $"/magic/Movimentos/GetDetalhes?UtilizadorID={card.IDAlunoSige}&MovimentoID={move.Id}"), GlobalSetting.TOKEN_SIGE);
    }
}
