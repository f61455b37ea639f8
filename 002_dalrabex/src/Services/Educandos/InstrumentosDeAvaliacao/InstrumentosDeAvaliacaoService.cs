/*
 * Reads the card's student assessment instruments from the school server, with the SIGE token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.InstrumentosDeAvaliacao
{
    // A student's assessment instruments (tests, works) with their grades.
    public class InstrumentosDeAvaliacaoService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// The Avaliacoes controller's Instrumentos action serves these, not a controller of their
        /// own, and the student id goes in the query.
        /// </summary>
        public Task<List<InstrumentoDeAvaliacaoServer>> GetInstrumentosAsync(Card card) =>
            _requestProvider.GetAsync<List<InstrumentoDeAvaliacaoServer>>(UriHelper.CombineUri(card.URLSige, $"/magic/Avaliacoes/Instrumentos?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);
    }
}
