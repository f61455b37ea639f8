/*
 * Declares NavigationService, an empty class with no members.
 */
namespace dalrabex.Services
{
    public class NavigationService
    {
    }
}
