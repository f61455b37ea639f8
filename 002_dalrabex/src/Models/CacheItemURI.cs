/*
 * An empty model class; it declares no members.
 */
namespace dalrabex.Models
{
    public class CacheItemURI
    {
    }
}
