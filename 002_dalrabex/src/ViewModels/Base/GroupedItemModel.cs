using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace dalrabex.ViewModels.Base
{
    // One group of a grouped list: its key and its items.
    public class GroupedItemModel<T> : ObservableCollection<T>
    {
        public string Group { get; }

        public GroupedItemModel(string key, IEnumerable<T> items) : base(items)
        {
            Group = key;
        }
    }
}
