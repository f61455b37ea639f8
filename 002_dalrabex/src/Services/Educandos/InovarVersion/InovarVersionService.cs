/*
 * Declares InovarVersionService, an empty class with no members.
 */
namespace dalrabex.Services.Educandos.InovarVersion
{
    public class InovarVersionService
    {
    }
}
