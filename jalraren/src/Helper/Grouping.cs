using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace jalraren.Helpers
{
    /// <summary>
    /// A list group with its key, for grouped lists.
    /// </summary>
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
                this.Items.Add(item);
        }
    }
}
