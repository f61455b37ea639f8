/*
 * A singleton holding server addresses. Only the identity endpoint is persisted, in device
 * preferences. BaseUnicardEndpoint changes only through BaseUnicardURI's setter, so the two keep
 * the same value.
 */
using System;
using Xamarin.Essentials;

namespace dalrabex
{
    public class GlobalSetting
    {
        public const string TOKEN_SIGE = "";

        string _baseUnicardURI;

        public static GlobalSetting Instance { get; } = new GlobalSetting();

        // The identity server is a setting: DALRABEX_IDENTITY_ENDPOINT, else the stored preference.
        public string BaseIdentityEndpoint
        {
            // A set environment variable overrides the preference, and the setter writes only the
            // preference.
            get => Environment.GetEnvironmentVariable("DALRABEX_IDENTITY_ENDPOINT") ?? Preferences.Get(nameof(BaseIdentityEndpoint), "");
            set => Preferences.Set(nameof(BaseIdentityEndpoint), value);
        }

        public string BaseUnicardURI
        {
            get => _baseUnicardURI;
            set
            {
                _baseUnicardURI = value;
                BaseUnicardEndpoint = value;
            }
        }

        public string BaseUnicardEndpoint { get; private set; }

        public string BaseIdonicEndpoint { get; set; }
    }
}
