/*
 * Wraps a generic sequence of items together with a GUID string.
 */
using System.Collections.Generic;

namespace dalrabex.Models
{
    public class IEnumerableCacheWrapper<T>
    {
        public string GUID { get; set; }
        public IEnumerable<T> Items { get; set; }
    }
}
