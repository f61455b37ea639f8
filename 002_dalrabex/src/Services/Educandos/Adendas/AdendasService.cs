/*
 * Declares AdendasService, an empty class with no members.
 */
namespace dalrabex.Services.Educandos.Adendas
{
    public class AdendasService
    {
    }
}
