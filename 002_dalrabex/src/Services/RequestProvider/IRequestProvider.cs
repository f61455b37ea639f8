/*
 * The HTTP contract the services use: JSON get and post with an optional bearer token, and an XML
 * get with basic credentials.
 */
using System.Threading.Tasks;

namespace dalrabex.Services.RequestProvider
{
    public interface IRequestProvider
    {
        Task<TResult> GetAsync<TResult>(string uri, string token = "");

        Task<TResult> PostAsync<TResult>(string uri, object data, string token = "");

        Task<TResult> GetWSAsync<TResult>(string uri, string user, string password);
    }
}
