/*
 * Wraps the school server's Carregamentos endpoints for topping up a card. Each address is the
 * card's URLSige plus a path under /magic/Carregamentos/, and each call sends the SIGE token.
 * Reads pass their parameters in the query. Writes post an anonymous object, or the registration,
 * as JSON, and answers that can fail come wrapped in HostResponseSige.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Enums;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Carregamentos;
using dalrabex.Models.Server;
using dalrabex.Models.Sige;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.Carregamentos
{
    // Topping up a card: the methods, the fee of an amount, a reference or an MB WAY request, and the billing registration.
    public class CarregamentosService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// Callers pass only the action and its query: "GetMetodos?UtilizadorID=7" gives
        /// .../magic/Carregamentos/GetMetodos?UtilizadorID=7.
        /// </summary>
        string Uri(Card card, string path) => UriHelper.CombineUri(card.URLSige, "/magic/Carregamentos/" + path);

        public Task<List<CarregamentosList>> GetMetodosAsync(Card card) =>
            _requestProvider.GetAsync<List<CarregamentosList>>(Uri(card, $"GetMetodos?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// The amount uses the invariant culture, so 12.5 goes out as 12.5 and not as 12,5 on a
        /// comma-decimal device. The type goes as its enum name, and no student id is sent.
        /// </summary>
        public Task<HostResponseSige<TaxaCarregamento>> CalcularTaxaAsync(Card card, decimal montante, TiposCarregamentosMultibanco tipo) =>
            _requestProvider.GetAsync<HostResponseSige<TaxaCarregamento>>(Uri(card, $"CalcularTaxa?Montante={montante.ToString(System.Globalization.CultureInfo.InvariantCulture)}&Tipo={tipo}"), GlobalSetting.TOKEN_SIGE);

        // A reference for the amount; without one the payer chooses it.
        public Task<HostResponseSige<ReferenciasMB>> ReferenciaAsync(Card card, TiposCarregamentosMultibanco tipo, decimal? montante = null) =>
            _requestProvider.PostAsync<HostResponseSige<ReferenciasMB>>(Uri(card, "Referencia"), new { UtilizadorID = card.IDAlunoSige, Tipo = tipo.ToString(), Montante = montante }, GlobalSetting.TOKEN_SIGE);

        /// <summary>
        /// The phone number is sent exactly as given; nothing here formats or checks it.
        /// </summary>
        public Task<HostResponseSige<ReferenciasMB>> MBWayAsync(Card card, decimal montante, string telefone) =>
            _requestProvider.PostAsync<HostResponseSige<ReferenciasMB>>(Uri(card, "MBWay"), new { UtilizadorID = card.IDAlunoSige, Montante = montante, Telefone = telefone }, GlobalSetting.TOKEN_SIGE);

        public Task<HostResponseSige<object>> RegistarAsync(Card card, ApiCarregamentoRegisto registo)
        {
            // The card's student id overwrites whatever the caller set, so the posted registration
            // belongs to this card. The passed object is changed.
            registo.UtilizadorID = card.IDAlunoSige;
            return _requestProvider.PostAsync<HostResponseSige<object>>(Uri(card, "Registo"), registo, GlobalSetting.TOKEN_SIGE);
        }

        /// <summary>
        /// Reads the stored billing registration back, wrapped like the other answers.
        /// </summary>
        public Task<HostResponseSige<ApiCarregamentoRegisto>> GetRegistoAsync(Card card) =>
            _requestProvider.GetAsync<HostResponseSige<ApiCarregamentoRegisto>>(Uri(card, $"Registo?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);
    }
}
