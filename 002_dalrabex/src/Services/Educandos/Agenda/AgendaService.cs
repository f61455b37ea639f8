/*
 * Reads the card's student agenda from the school server and posts the guardian's acknowledgement
 * of an entry, both with the SIGE token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.Agenda
{
    // A student's agenda (tests, events, tasks) and the guardian's acknowledgement of an entry.
    public class AgendaService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// The student id goes in the query, and the JSON answer becomes a list of Adenda.
        /// </summary>
        public Task<List<Adenda>> GetAgendaAsync(Card card) =>
            _requestProvider.GetAsync<List<Adenda>>(UriHelper.CombineUri(card.URLSige, $"/magic/Agenda/GetAgenda?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// The body is an empty string, which PostAsync sends unchanged. The student id and entry
        /// id travel only in the query.
        /// </summary>
        public Task<HostResponseSige<object>> TomarConhecimentoAsync(Card card, Adenda adenda) =>
            _requestProvider.PostAsync<HostResponseSige<object>>(UriHelper.CombineUri(card.URLSige, $"/magic/Agenda/TomarConhecimento?UtilizadorID={card.IDAlunoSige}&AdendaID={adenda.Id}"), "", GlobalSetting.TOKEN_SIGE);
    }
}
