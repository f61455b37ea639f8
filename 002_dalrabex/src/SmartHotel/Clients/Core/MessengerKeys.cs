/*
 * Holds string keys naming messenger messages; each value equals its field name, so senders and
 * subscribers must use matching strings.
 */
namespace SmartHotel.Clients.Core
{
    public class MessengerKeys
    {
        public static string SendNFCToken = "SendNFCToken";
        public static string SignInRequested = "SignInRequested";
        public static string LoadSettingsRequested = "LoadSettingsRequested";

        public const string BookingRequested = "BookingRequested";
        public const string CheckoutRequested = "CheckoutRequested";
    }
}
