/*
 * Copies any sequence into a new ObservableCollection in enumeration order, so later adds and
 * removes raise change notifications for bound UI.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace XamarinUI.AddToShoppingCard.Extention
{
    public static class ListExtention
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> enumerable)
        {
            return new ObservableCollection<T>(enumerable);
        }
    }
}
