/*
 * Joins URL parts with exactly one slash between them and drops null or empty parts. For example,
 * "a/" and "/b" give "a/b".
 */
using System.Linq;

namespace dalrabex.Helpers
{
    public static class UriHelper
    {
        public static string CombineUri(params string[] uriParts)
        {
            return uriParts.Where(p => !string.IsNullOrEmpty(p))
                .Aggregate((a, b) => a.TrimEnd('/') + "/" + b.TrimStart('/'));
        }
    }
}
