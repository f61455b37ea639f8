/*
 * Fetches a student's grades from the school server: the overall evaluation and the per-term
 * results. Each one is final or interim, depending on a flag. Callers can depend on the
 * interface's two reads. The implementation resolves the request provider once, in its
 * constructor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.Avaliacao
{
    public interface IAvaliacaoService
    {
        Task<AvaliacaoGlobalServer> GetAvaliacaoGlobalAsync(Card selected, bool isIntercalares);

        Task<IEnumerable<PeriodoServer>> GetPeriodosAsync(Card selected, bool isIntercalares);
    }

    public class AvaliacaoService : IAvaliacaoService
    {
        readonly IRequestProvider _requestProvider;

        public AvaliacaoService()
        {
            _requestProvider = DependencyService.Get<IRequestProvider>();
        }

        /// <summary>
        /// The flag is put in the query through bool.ToString, so it is sent as True or False.
        /// </summary>
        public Task<AvaliacaoGlobalServer> GetAvaliacaoGlobalAsync(Card selected, bool isIntercalares)
        {
            return _requestProvider.GetAsync<AvaliacaoGlobalServer>(UriHelper.CombineUri(selected.URLSige,
                $"/magic/Avaliacoes/AvaliacaoGlobal?UtilizadorID={selected.IDAlunoSige}&Intercalares={isIntercalares}"), GlobalSetting.TOKEN_SIGE);
        }

        /// <summary>
        /// The list is awaited here because a Task of List does not convert to a Task of
        /// IEnumerable. A null result passes through unchanged.
        /// </summary>
        public async Task<IEnumerable<PeriodoServer>> GetPeriodosAsync(Card selected, bool isIntercalares)
        {
            return await _requestProvider.GetAsync<List<PeriodoServer>>(UriHelper.CombineUri(selected.URLSige,
                $"/magic/Avaliacoes/Periodos?UtilizadorID={selected.IDAlunoSige}&Intercalares={isIntercalares}"), GlobalSetting.TOKEN_SIGE);
        }
    }
}
