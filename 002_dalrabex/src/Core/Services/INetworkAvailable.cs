/*
 * Abstraction with one query reporting whether a network is reachable.
 */
namespace dalrabex.Core.Services
{
    public interface INetworkAvailable
    {
        bool IsNetworkAvailable();
    }

}
