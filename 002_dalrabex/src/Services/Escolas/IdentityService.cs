/*
 * Fetches IdentityServer entries through the GetAsync method of a request provider resolved from
 * the Xamarin.Forms DependencyService.
 */
using System;
using System.Collections.Generic;
using dalrabex.Models;
using dalrabex.Services.RequestProvider;
using Xamarin.Essentials;
using System.Net.Http;
using dalrabex.Helpers;
using System.Threading.Tasks;

namespace dalrabex.Services.Escolas
{
    public class IdentityService : IIdentityService
    {
        readonly IRequestProvider _requestProvider;

        public IdentityService()
        {
            // The provider is resolved at construction, so IRequestProvider must be registered
            // before this service is created.
            _requestProvider = Xamarin.Forms.DependencyService.Get<IRequestProvider>();
        }

        public async Task<List<IdentityServer>> GetEscolasAsync()
        {
            // The address is the base identity endpoint combined with an empty relative part.
            string uriString = UriHelper.CombineUri(GlobalSetting.Instance.BaseIdentityEndpoint, "");
            return await _requestProvider.GetAsync<List<IdentityServer>>(uriString, "YOUR_IDENTITY_API_KEY");
        }
    }
}
