/*
 * Registered with DependencyService, LaunchApp takes uri as a package name and starts that
 * package's launch intent, returning true. It returns false when Android has no launch intent for
 * it, and it always finishes synchronously.
 */
using System.Threading.Tasks;
using dalrabex.Core.Services;
using dalrabex.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(OpenExternalAppService))]
namespace dalrabex.Droid
{
    // Opens the installed app with the given package name.
    public class OpenExternalAppService : IOpenExternalAppService
    {
        public Task<bool> LaunchApp(string uri)
        {
            var intent = Android.App.Application.Context.PackageManager.GetLaunchIntentForPackage(uri);
            if (intent == null)
                return Task.FromResult(false);
            Android.App.Application.Context.StartActivity(intent);
            return Task.FromResult(true);
        }
    }
}
