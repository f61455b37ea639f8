// Stand-in for Microsoft.AppCenter (+ .Analytics, .Crashes): App Center can't be reached here; Start records
// the services it was given and reports nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static bool Configured { get; private set; }
        public static List<Type> Services { get; } = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            Services.AddRange(services);
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics { }
}

namespace Microsoft.AppCenter.Crashes
{
    using System;
    using System.Collections.Generic;

    public class Crashes
    {
        public static List<(Exception error, IDictionary<string, string> properties)> Tracked { get; } = new List<(Exception, IDictionary<string, string>)>();

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null) => Tracked.Add((exception, properties));
    }
}
