/*
 * Declares PushAction, an empty class with no members.
 */
namespace dalrabex.PushNotifications.Models
{
    public class PushAction
    {
    }
}
