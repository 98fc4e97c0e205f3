/*
 * Provides a mutable ILookup that maps each key to a list of elements held in a dictionary of
 * Grouping objects. A grouping is created on the first Add or AddRange for its key. Reads through
 * the indexer, TryGetValue and Contains never create one, and missing keys read as empty arrays.
 * Removing single elements can leave an empty grouping, which still counts in Count and Keys and
 * makes Contains return true; only SafeRemove(key) drops the key itself. Enumeration yields the
 * groupings in dictionary order.
 */
namespace MELRERO.Data.CatalogData
{
    using Core;
    using Core.Collections.Generic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class EditableLookup<TKey, TElement> : ILookup<TKey, TElement>
    {
        private readonly Dictionary<TKey, Grouping> _groupings = new Dictionary<TKey, Grouping>();

        public IReadOnlyCollection<TKey> Keys => _groupings.Keys;

        /// <summary>
        /// Creates the key's grouping on first use, so duplicate values under one key are kept.
        /// </summary>
        public void Add(TKey key, TElement value)
        {
            GetGrouping(key, true).Add(value);
        }

        public void AddRange(TKey key, IEnumerable<TElement> range)
        {
            // A null range throws before any grouping is created.
            Argument.NotNull(range, "range");

            GetGrouping(key, true).AddRange(range);
        }

        /// <summary>
        /// Removing an absent key is a no-op.
        /// </summary>
        public void SafeRemove(TKey key)
        {
            _groupings.Remove(key);
        }

        /// <summary>
        /// Removes only the first equal element. An unknown key is ignored, and the emptied
        /// grouping stays in place.
        /// </summary>
        public void SafeRemove(TKey key, TElement element)
        {
            GetGrouping(key, false)?.Remove(element);
        }

        /// <summary>
        /// On success, value is the live grouping, so later adds under that key show through it.
        /// Failure yields an empty array and false.
        /// </summary>
        public bool TryGetValue(TKey key, out IReadOnlyCollection<TElement> value)
        {
            var grouping = GetGrouping(key, false);
            if (grouping == null)
            {
                value = Array.Empty<TElement>();

                return false;
            }
            
            value = grouping;

            return true;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Adding a new key during enumeration invalidates the underlying dictionary enumerator.
        /// </summary>
        public IEnumerator<IGrouping<TKey, TElement>> GetEnumerator()
        {
            foreach (var grouping in _groupings.Values)
            {
                yield return grouping;
            }
        }

        public bool Contains(TKey key)
        {
            return GetGrouping(key, false) != null;
        }

        /// <summary>
        /// Counts keys, including keys whose groupings are now empty.
        /// </summary>
        public int Count => _groupings.Count;

        public IEnumerable<TElement> this[TKey key] => GetGrouping(key, false) ?? (IEnumerable<TElement>)Array.Empty<TElement>();

        private Grouping GetGrouping(TKey key, bool create)
        {
            if (_groupings.TryGetValue(key, out Grouping result))
            {
                return result;
            }
            else if (create)
            {
                Grouping grouping = new Grouping()
                {
                    key = key,
                    Elements = new List<TElement>(4)
                };

                _groupings.Add(key, grouping);

                return grouping;
            }

            return null;            
        }

        /// <summary>
        /// The explicit IList and ICollection members act directly on Elements, so a grouping
        /// obtained from this lookup can be changed through those interfaces.
        /// </summary>
        sealed internal class Grouping : IGrouping<TKey, TElement>, IList<TElement>, IReadOnlyCollection<TElement>
        {
            internal TKey key;
            internal List<TElement> Elements = new List<TElement>(4);

            void ICollection<TElement>.Add(TElement item) => Elements.Add(item);

            void ICollection<TElement>.Clear() => Elements.Clear();

            bool ICollection<TElement>.Contains(TElement item) => Elements.Contains(item);

            void ICollection<TElement>.CopyTo(TElement[] array, int arrayIndex) => Elements.CopyTo(array, arrayIndex);

            int ICollection<TElement>.Count => Elements.Count;

            bool ICollection<TElement>.IsReadOnly => false;

            public bool Remove(TElement item) => Elements.Remove(item);

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

            public IEnumerator<TElement> GetEnumerator()
            {
                for (int i = 0; i < Elements.Count; i++)
                {
                    yield return Elements[i];
                }
            }

            public TKey Key => key;

            int IList<TElement>.IndexOf(TElement item) => Elements.IndexOf(item);

            void IList<TElement>.Insert(int index, TElement item) => Elements.Insert(index, item);

            TElement IList<TElement>.this[int index]
            {
                get => Elements[index];
                set => Elements[index] = value;
            }

            void IList<TElement>.RemoveAt(int index) => Elements.RemoveAt(index);


            public int Count => Elements.Count;

            internal void Add(TElement element)
            {
                Elements.Add(element);
            }

            internal void AddRange(IEnumerable<TElement> elementRange)
            {
                Elements.AddRange(elementRange);
            }
        }
    }
}
