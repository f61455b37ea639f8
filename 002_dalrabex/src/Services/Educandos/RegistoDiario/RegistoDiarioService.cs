/*
 * Reads a student's daily records for one month and a single day's record. It also reads the emoji
 * list for reactions and posts a reaction. Every call goes to the card's school server with the
 * SIGE token, and the reads pass their parameters in the query.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.RegistoDiario
{
    // A student's daily records of a month, one day's record, the reactions a guardian can send, and sending one.
    public class RegistoDiarioService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// Only the year and month of the date are sent, so any day of a month asks for the whole
        /// month. The type is written as Models.RegistoDiario because this namespace is also named
        /// RegistoDiario.
        /// </summary>
        public Task<List<Models.RegistoDiario>> GetRegistosAsync(Card card, DateTime mes) =>
            _requestProvider.GetAsync<List<Models.RegistoDiario>>(UriHelper.CombineUri(card.URLSige, $"/magic/RegistoDiario/GetRegistos?UtilizadorID={card.IDAlunoSige}&Ano={mes.Year}&Mes={mes.Month}"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// One record, fetched by its id together with the card's student id.
        /// </summary>
        public Task<Models.RegistoDiario> GetRegistoAsync(Card card, string id) =>
            _requestProvider.GetAsync<Models.RegistoDiario>(UriHelper.CombineUri(card.URLSige, $"/magic/RegistoDiario/GetRegisto?UtilizadorID={card.IDAlunoSige}&RegistoID={id}"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// No student id is sent, so every card of the same school gets the same list.
        /// </summary>
        public Task<List<RegistoDiarioEmojis>> GetEmojisAsync(Card card) =>
            _requestProvider.GetAsync<List<RegistoDiarioEmojis>>(UriHelper.CombineUri(card.URLSige, "/magic/RegistoDiario/GetEmojis"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// The anonymous object takes its property names from the members, so the body has Emoji
        /// and Comentario beside the two ids.
        /// </summary>
        public Task<HostResponseSige<object>> ReagirAsync(Card card, string id, RegistoDiarioReacao reacao) =>
            _requestProvider.PostAsync<HostResponseSige<object>>(UriHelper.CombineUri(card.URLSige, "/magic/RegistoDiario/Reagir"),
                new { UtilizadorID = card.IDAlunoSige, RegistoID = id, reacao.Emoji, reacao.Comentario }, GlobalSetting.TOKEN_SIGE);
    }
}
