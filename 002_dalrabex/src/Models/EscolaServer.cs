/*
 * An empty model class; it declares no members at all.
 */
namespace dalrabex.Models
{
    public class EscolaServer
    {
    }
}
