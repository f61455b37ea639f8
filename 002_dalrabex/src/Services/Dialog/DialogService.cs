/*
 * Shows alerts on the current main page and keeps a flag saying whether an activity indicator is
 * meant to be visible.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace dalrabex.Services.Dialog
{
    public class DialogService
    {
        /// <summary>
        /// This is only a flag: the show and hide methods set it, and no indicator is drawn here.
        /// </summary>
        public bool IsShowingActivityIndicator { get; private set; }

        public void ShowActivityIndicator(string message)
        {
            IsShowingActivityIndicator = true;
        }

        public void HidActivityIndicator()
        {
            IsShowingActivityIndicator = false;
        }

        public Task ShowAlertAsync(string title, string message, string button)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, button);
        }

        public void ShowToastSucess(string message)
        {
            // The alert is queued on the main thread, so background code can call this; the caller
            // does not wait for it to close.
            Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert("", message, "OK"));
        }
    }
}
