/*
 * Reads the card's student messages from the school server and marks one message as read. Both
 * calls use the SIGE token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services
{
    // A student's messages, and marking one read.
    public class MessagesService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// The student id goes in the query, and the JSON answer becomes a list of MensagemEE.
        /// </summary>
        public Task<List<MensagemEE>> GetMensagensAsync(Card card) =>
            _requestProvider.GetAsync<List<MensagemEE>>(UriHelper.CombineUri(card.URLSige, $"/magic/Mensagens/GetMensagens?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// The body is an empty string, which is sent unchanged; the student id and message id
        /// travel in the query.
        /// </summary>
        public Task<HostResponseSige<object>> MarcarLidaAsync(Card card, MensagemEE mensagem) =>
            _requestProvider.PostAsync<HostResponseSige<object>>(UriHelper.CombineUri(card.URLSige, $"/magic/Mensagens/MarcarLida?UtilizadorID={card.IDAlunoSige}&MensagemID={mensagem.Id}"), "", GlobalSetting.TOKEN_SIGE);
    }
}
