/*
 * Hooks the dialog service into a MAUI app: initializes it with a delegate returning the current
 * activity, then registers its instance as a singleton.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Hosting;


namespace Acr.UserDialogs;


public static class MauiExtensions
{
    /// <summary>
    /// Returns the same builder so setup calls can be chained.
    /// </summary>
    public static MauiAppBuilder UseUserDialogs(this MauiAppBuilder builder)
    {
        UserDialogs.Init(() => Platform.CurrentActivity);
        builder.Services.AddSingleton<IUserDialogs>(UserDialogs.Instance);
        return builder;
    }
}
