using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace dalrabex.Services
{
    // Items kept in memory while the app runs, by their id (a GUID, UID, Id or ID property).
    public class CacheDataStore<T>
    {
        readonly Dictionary<string, T> _items = new Dictionary<string, T>();

        public Task<bool> AddItemAsync(T item)
        {
            _items[KeyOf(item)] = item;
            return Task.FromResult(true);
        }

        public Task<T> GetItemAsync(string id)
        {
            return Task.FromResult(id != null && _items.TryGetValue(id, out var item) ? item : default(T));
        }

        static string KeyOf(T item)
        {
            foreach (var name in new[] { "GUID", "UID", "Id", "ID" })
            {
                var property = typeof(T).GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                if (property != null) return property.GetValue(item)?.ToString();
            }
            return item.GetHashCode().ToString();
        }
    }

    // Items kept in memory, in the order they were added.
    public class MockDataStore
    {
        readonly List<Models.Item> _items = new List<Models.Item>();

        public Task<bool> AddItemAsync(Models.Item item)
        {
            _items.Add(item);
            return Task.FromResult(true);
        }

        public Task<IEnumerable<Models.Item>> GetItemsAsync() => Task.FromResult<IEnumerable<Models.Item>>(_items.ToArray());
    }
}
