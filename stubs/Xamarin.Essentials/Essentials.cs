// Stand-in for Xamarin.Essentials: its netstandard build throws for these APIs, so they work here on this
// machine: preferences and secure storage in a file under the app's data folder, connectivity from the
// network interfaces, the main thread as Xamarin.Forms runs it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Android.App.Activity CurrentActivity { get; private set; }

        /// <summary>
        /// Empty in this stub, while Xamarin.Essentials uses the results to complete pending
        /// permission requests.
        /// </summary>
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle) => CurrentActivity = activity;

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
    }

    public enum NetworkAccess { Unknown = 0, None = 1, Local = 2, ConstrainedInternet = 3, Internet = 4 }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access) { NetworkAccess = access; }
        public NetworkAccess NetworkAccess { get; }
    }

    /// <summary>
    /// This stub gives only Internet or None, judged from the machine's interfaces (a loopback one
    /// counts whatever its status), and raises ConnectivityChanged only through Raise;
    /// Xamarin.Essentials asks Android and raises the event itself.
    /// </summary>
    public static class Connectivity
    {
        // Internet while the machine has a network interface that is up.
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                ? NetworkAccess.Internet : NetworkAccess.None;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        internal static void Raise() => ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(NetworkAccess));
    }

    public static class MainThread
    {
        /// <summary>
        /// Always true here, while Xamarin.Essentials checks whether the calling thread is the main
        /// one.
        /// </summary>
        public static bool IsMainThread => true;
        public static void BeginInvokeOnMainThread(Action action) => Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// Only 10.0 or 11.0, chosen by SDK level, while Xamarin.Essentials parses the Android
        /// release string.
        /// </summary>
        public static Version Version => new Version((int)Android.OS.Build.VERSION.SdkInt >= 30 ? 11 : 10, 0);
        public static string Platform => "Android";
    }

    public static class FileSystem
    {
        // The app's data folder, as Android gives it.
        public static string AppDataDirectory => Android.Content.Context.FilesDir;
    }

    static class Store
    {
        public static Dictionary<string, string> Load(string name)
        {
            var path = Path.Combine(FileSystem.AppDataDirectory, name);
            return File.Exists(path) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static void Save(string name, Dictionary<string, string> values) =>
            File.WriteAllText(Path.Combine(FileSystem.AppDataDirectory, name), JsonConvert.SerializeObject(values));
    }

    public static class Preferences
    {
        const string File = "preferences.json";

        public static string Get(string key, string defaultValue)
        {
            var values = Store.Load(File);
            return values.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void Set(string key, string value)
        {
            var values = Store.Load(File);
            values[key] = value;
            Store.Save(File, values);
        }
    }

    /// <summary>
    /// Values are kept as plain JSON text, not encrypted with the Android Keystore as in
    /// Xamarin.Essentials.
    /// </summary>
    public static class SecureStorage
    {
        const string File = "securestorage.json";

        public static Task<string> GetAsync(string key)
        {
            var values = Store.Load(File);
            return Task.FromResult(values.TryGetValue(key, out var v) ? v : null);
        }

        public static Task SetAsync(string key, string value)
        {
            var values = Store.Load(File);
            values[key] = value;
            Store.Save(File, values);
            return Task.CompletedTask;
        }
    }
}

namespace Xamarin.Essentials
{
    public class PickOptions
    {
        public string PickerTitle { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);
        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    // The phone's file picker: the person picks a file (the device stand-in's `pick FILE`), or goes back (null).
    public static class FilePicker
    {
        /// <summary>
        /// options is ignored here; Xamarin.Essentials uses PickerTitle as the chooser's title.
        /// </summary>
        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            var picked = new TaskCompletionSource<FileResult>();
            var host = Xamarin.Forms.Platform.Android.AndroidHost.Current;
            host.Waiting = picked;
            Xamarin.Forms.Platform.Android.AndroidHost.Extra["pick"] = path =>
            {
                host.Waiting = null;
                picked.TrySetResult(string.IsNullOrEmpty(path) ? null : new FileResult(path));
            };
            return picked.Task;
        }
    }
}

namespace Xamarin.Essentials
{
    // The phone opens the address in the app that takes it; the host prints which address.
    public static class Launcher
    {
        /// <summary>
        /// Only logs and opens nothing.
        /// </summary>
        public static Task OpenAsync(string uri)
        {
            Xamarin.Forms.Platform.Android.AndroidHost.Current.Log("[open] " + uri);
            return Task.CompletedTask;
        }
    }
}

namespace Xamarin.Essentials
{
    // The phone's clipboard.
    public static class Clipboard
    {
        static string text;
        public static bool HasText => text != null;
        public static Task SetTextAsync(string value) { text = value; return Task.CompletedTask; }
        public static Task<string> GetTextAsync() => Task.FromResult(text);
    }
}

namespace Xamarin.Essentials
{
    // The phone's dialer, mail and maps apps; the host prints what each was given.
    public static class PhoneDialer
    {
        public static void Open(string number) => Xamarin.Forms.Platform.Android.AndroidHost.Current.Log("[call] " + number);
    }

    public class EmailMessage
    {
        public List<string> To { get; set; } = new List<string>();
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            Xamarin.Forms.Platform.Android.AndroidHost.Current.Log("[mail] " + string.Join(", ", message.To));
            return Task.CompletedTask;
        }
    }

    public class Placemark
    {
        public string Thoroughfare { get; set; }
    }

    public static class Map
    {
        public static Task OpenAsync(Placemark placemark)
        {
            Xamarin.Forms.Platform.Android.AndroidHost.Current.Log("[map] " + placemark.Thoroughfare);
            return Task.CompletedTask;
        }
    }
}
