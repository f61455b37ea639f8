/*
 * An empty user preferences service class with no members.
 */
namespace dalrabex.Services.UserPreference
{
    public class UserPreferencesService
    {
    }
}
