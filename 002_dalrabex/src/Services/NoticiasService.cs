/*
 * Reads the news and the contacts from the card's school server. Neither call sends a student id,
 * so only URLSige decides the answer. The assembly attribute registers the class with
 * DependencyService.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

[assembly: Dependency(typeof(dalrabex.Services.NoticiasService))]
namespace dalrabex.Services
{
    // The news of the card's school, and its contacts.
    public class NoticiasService
    {
        readonly IRequestProvider _requestProvider = DependencyService.Get<IRequestProvider>();

        public Task<List<News>> GetNoticiasAsync(Card card) =>
            _requestProvider.GetAsync<List<News>>(UriHelper.CombineUri(card.URLSige, "/magic/Noticias/GetNoticias"), GlobalSetting.TOKEN_SIGE);

        public Task<ContactosEscola> GetContactosAsync(Card card) =>
            _requestProvider.GetAsync<ContactosEscola>(UriHelper.CombineUri(card.URLSige, "/magic/Escola/GetContactos"), GlobalSetting.TOKEN_SIGE);
    }
}
