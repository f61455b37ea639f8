/*
 * Contract for fetching the list of IdentityServer entries asynchronously.
 */
using System.Collections.Generic;
using dalrabex.Models;
using System.Threading.Tasks;

namespace dalrabex.Services.Escolas
{
    public interface IIdentityService
    {
        Task<List<IdentityServer>> GetEscolasAsync();
    }
}
