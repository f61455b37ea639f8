/*
 * Fetches one user record from the server. The request provider is taken from DependencyService
 * when the service is built, and GetUSerByID passes it the address from UriHelper.CombineUri with
 * the id in the query, so id 7 asks for "/Utilizador/GetUtilizador?ID=7" under baseUrl.
 */
using System.Threading.Tasks;
using dalrabex.Helpers;
using dalrabex.Models;
using dalrabex.Models.Server;
using dalrabex.Services.RequestProvider;
using Xamarin.Forms;

namespace dalrabex.Services.User
{
    public class UserService
    {
        readonly IRequestProvider _requestProvider;

        public UserService()
        {
            _requestProvider = DependencyService.Get<IRequestProvider>();
        }

        public Task<HostResponseSige<UtilizadorSigeServer>> GetUSerByID(string baseUrl, int id)
        {
            return _requestProvider.GetAsync<HostResponseSige<UtilizadorSigeServer>>(UriHelper.CombineUri(baseUrl, $"/Utilizador/GetUtilizador?ID={id}"), "");
        }
    }
}
