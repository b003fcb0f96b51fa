using System;
using System.Collections;
using System.Collections.Generic;

namespace De.Lantavo.Common
{
    /// <summary>
    /// Collection kept in priority order: items are sorted by the comparison of their keys, the first
    /// item being the one that precedes all others. Items whose keys compare equal keep the order in
    /// which they were included. Not thread safe; callers lock around it.
    /// </summary>
    /// <typeparam name="TItem">The type of the items.</typeparam>
    /// <typeparam name="TKey">The type of the keys the items are ordered by.</typeparam>
    public class LantavoPrioritizedCollection<TItem, TKey> : IEnumerable<TItem>
    {
        private readonly List<TItem> _items = new List<TItem>();
        private readonly Func<TItem, TKey> _keySelector;
        private readonly Func<TKey, TKey, int> _comparison;

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPrioritizedCollection{TItem, TKey}"/> class.
        /// </summary>
        /// <param name="keySelector">Gives the key of an item.</param>
        /// <param name="comparison">Compares two keys; less than zero puts the first key before the second.</param>
        public LantavoPrioritizedCollection(Func<TItem, TKey> keySelector, Func<TKey, TKey, int> comparison)
        {
            _keySelector = keySelector ?? throw new ArgumentNullException(nameof(keySelector));
            _comparison = comparison ?? throw new ArgumentNullException(nameof(comparison));
        }

        /// <summary>
        /// Gets the number of items.
        /// </summary>
        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Puts an item at its place in the order; an item already in the collection is moved there.
        /// With <paramref name="includeLikeAdd"/> the item goes behind the items of equal key, as an
        /// added item would; otherwise it goes in front of them, so it is the next of its priority.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="includeLikeAdd">if set to <c>true</c> the item goes behind the items of equal key.</param>
        public void Include(TItem item, bool includeLikeAdd)
        {
            _items.Remove(item);
            TKey key = _keySelector(item);
            int index = 0;
            while (index < _items.Count)
            {
                int order = _comparison(_keySelector(_items[index]), key);
                if (order > 0 || (order == 0 && !includeLikeAdd))
                {
                    break;
                }

                index++;
            }

            _items.Insert(index, item);
        }

        /// <summary>
        /// Removes the first item.
        /// </summary>
        /// <param name="item">The removed item, or the default value if the collection is empty.</param>
        /// <returns><c>true</c> if an item was removed.</returns>
        public bool TryRemoveFirst(out TItem item)
        {
            if (_items.Count == 0)
            {
                item = default(TItem);
                return false;
            }

            item = _items[0];
            _items.RemoveAt(0);
            return true;
        }

        /// <summary>
        /// Removes an item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns><c>true</c> if the item was in the collection.</returns>
        public bool Remove(TItem item)
        {
            return _items.Remove(item);
        }

        /// <summary>
        /// Removes all items.
        /// </summary>
        public void Clear()
        {
            _items.Clear();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the items in their order.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator<TItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the items in their order.
        /// </summary>
        /// <returns>The enumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
