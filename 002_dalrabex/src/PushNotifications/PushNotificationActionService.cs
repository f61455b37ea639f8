/*
 * Declares PushNotificationActionService, an empty class with no members.
 */
namespace dalrabex.PushNotifications
{
    public class PushNotificationActionService
    {
    }
}
