/*
 * Adds a bearer token to each request an HttpClient sends through this handler. The token function
 * is awaited on every request, so a renewed token is used without rebuilding the client. When the
 * function is absent, or yields null or an empty string, the request goes out without an
 * Authorization header.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace dalrabex.Services
{
    // Image downloads carry the token the given function returns, when there is one.
    public class AuthenticatedHttpImageClientHandler : HttpClientHandler
    {
        readonly Func<Task<string>> _getToken;

        public AuthenticatedHttpImageClientHandler(Func<Task<string>> getToken)
        {
            _getToken = getToken;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var token = _getToken == null ? null : await _getToken();
            if (!string.IsNullOrEmpty(token))
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return await base.SendAsync(request, cancellationToken);
        }
    }
}
