/*
 * Wraps Xamarin.Essentials connectivity: a one-shot internet check, plus calls that subscribe to
 * and unsubscribe from change events.
 */
using Xamarin.Essentials;

namespace dalrabex.Helpers
{
    public class ConnectivityTest
    {
        /// <summary>
        /// ConnectivityChanged is static, so each StartListening needs a matching StopListening to
        /// release this instance.
        /// </summary>
        public void StartListening()
        {
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        public void StopListening()
        {
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
        }

        /// <summary>
        /// Only NetworkAccess.Internet counts; ConstrainedInternet, Local, None and Unknown return
        /// false.
        /// </summary>
        public bool InternetConnection()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet ? true : false;
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // The handler does nothing with the new state.
        }
      
    }
}
