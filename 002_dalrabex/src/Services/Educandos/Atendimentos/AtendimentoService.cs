/*
 * Talks to the school server's Atendimento endpoints for the card's student. It reads the
 * available slots, and it can post a booking, a cancellation or a request for a different moment.
 * The read puts the student id in the query. The three writes send it in a JSON body built from an
 * anonymous object, which the request provider serializes. The assembly attribute registers the
 * class with DependencyService, so it can be resolved through DependencyService.Get.
 */
using System;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

[assembly: Dependency(typeof(dalrabex.Services.Educandos.Atendimentos.AtendimentoService))]
namespace dalrabex.Services.Educandos.Atendimentos
{
    // The class director's meeting slots: booking one, cancelling it, asking for another moment.
    public class AtendimentoService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        public Task<AtendimentoEE> GetAtendimentoAsync(Card card) =>
            _requestProvider.GetAsync<AtendimentoEE>(UriHelper.CombineUri(card.URLSige, $"/magic/Atendimento/GetAtendimento?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// A null Observacao is sent as a JSON null, because Json.NET includes null values by
        /// default.
        /// </summary>
        public Task<HostResponseSige<Atendimento>> MarcarAsync(Card card, Atendimento atendimento, string observacao) =>
            _requestProvider.PostAsync<HostResponseSige<Atendimento>>(UriHelper.CombineUri(card.URLSige, "/magic/Atendimento/Marcar"),
                new { UtilizadorID = card.IDAlunoSige, AtendimentoID = atendimento.Id, Observacao = observacao }, GlobalSetting.TOKEN_SIGE);

        public Task<HostResponseSige<object>> CancelarAsync(Card card, Atendimento atendimento) =>
            _requestProvider.PostAsync<HostResponseSige<object>>(UriHelper.CombineUri(card.URLSige, "/magic/Atendimento/Cancelar"),
                new { UtilizadorID = card.IDAlunoSige, AtendimentoID = atendimento.Id }, GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// Json.NET writes Data in its default ISO 8601 form, which includes the time part, not
        /// only the day.
        /// </summary>
        public Task<HostResponseSige<object>> PedirOutroMomentoAsync(Card card, DateTime data, string observacao) =>
            _requestProvider.PostAsync<HostResponseSige<object>>(UriHelper.CombineUri(card.URLSige, "/magic/Atendimento/PedirOutroMomento"),
                new { UtilizadorID = card.IDAlunoSige, Data = data, Observacao = observacao }, GlobalSetting.TOKEN_SIGE);
    }
}
