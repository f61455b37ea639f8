/*
 * Reads the lesson summaries of the card's student from the school server as a list of Sumario.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.Educandos.Sumarios
{
    // The summaries of a student's lessons, newest first.
    public class SumariosService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        /// <summary>
        /// The order is whatever the server returns; nothing is sorted here.
        /// </summary>
        public Task<List<Sumario>> GetSumariosAsync(Card card) =>
            _requestProvider.GetAsync<List<Sumario>>(UriHelper.CombineUri(card.URLSige, $"/magic/Sumarios/GetSumarios?UtilizadorID={card.IDAlunoSige}"), GlobalSetting.TOKEN_SIGE);
    }
}
