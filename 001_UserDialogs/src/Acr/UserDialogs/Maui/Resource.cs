/*
 * Exposes the Android designer resources under this namespace by subclassing them unchanged.
 */
namespace Acr.UserDialogs.Maui
{
    public class Resource : _Microsoft.Android.Resource.Designer.Resource
    {
        public Resource() { }
    }
}
