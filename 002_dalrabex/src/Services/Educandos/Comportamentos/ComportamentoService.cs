/*
 * Reads the behaviour records of the card's student from the card's school server, using the
 * shared request provider and the SIGE bearer token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.Comportamentos
{
    // A student's behaviour records.
    public class ComportamentoService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// The JSON array becomes a list of Comportamento.
        /// </summary>
        public Task<List<Comportamento>> GetComportamentosAsync(Card card) =>
            _requestProvider.GetAsync<List<Comportamento>>(UriHelper.CombineUri(card.URLSige, $"/magic/Comportamentos/GetComportamentos?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);
    }
}
