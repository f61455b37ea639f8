/*
 * Contract that asynchronously opens a URI and returns whether launching succeeded.
 */
using System.Threading.Tasks;

namespace dalrabex.Core.Services
{
    public interface IOpenExternalAppService
    {
        Task<bool> LaunchApp(string uri);
    }
}
