using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Implements a thread-safe and generic dictionary-ID-indexed FastObservableCollection.
    /// </summary>
    /// <typeparam name="TKey">The key type.</typeparam>
    /// <typeparam name="TValue">The value type.</typeparam>
    /// <remarks>A generic collection with fast indexing via a winforms databinding controls, with notification</remarks>
    public sealed class ConcurrentFastBindingList<TKey, TValue> : BindingList<TValue>
    {
        /// <summary>
        /// This maps each key to its item; every override below keeps it in step with the list so
        /// that FastFind works without a scan.
        /// </summary>
        private readonly ConcurrentDictionary<TKey, TValue> _dict = new ConcurrentDictionary<TKey, TValue>();
        private readonly Func<TValue, TKey> _keyFunc;
        private readonly object _syncRoot = new object();
        /// <summary>
        /// When this is null, change events are raised on whatever thread made the change.
        /// </summary>
        private ISynchronizeInvoke _invokeContext;

        /// <summary>
        /// Instantiates a new instance of <see cref="ConcurrentFastBindingList{TKey,TValue}"/>.
        /// </summary>
        /// <param name="keyFunc">The primary key function.</param>
        public ConcurrentFastBindingList(Func<TValue, TKey> keyFunc)
            : this(keyFunc, Array.Empty<TValue>()) {
        }

        /// <summary>
        /// Instantiates a new instance of <see cref="ConcurrentFastBindingList{TKey,TValue}"/>.
        /// </summary>
        /// <param name="keyFunc">The key function to compute the dictionary key for each object from its data item.</param>
        /// <param name="items">The items to add to list.</param>
        public ConcurrentFastBindingList(Func<TValue, TKey> keyFunc, IEnumerable<TValue> items) {
            Argument.NotNull(keyFunc, nameof(keyFunc));
            Argument.NotNull(items, nameof(items));

            _keyFunc = keyFunc;

            // Events are off while the initial items load, so binding controls get no per-item
            // events during construction.
            RaiseListChangedEvents = false;

            AddOrUpdate(items);

            RaiseListChangedEvents = true;
        }

        /// <summary>
        /// Adds a new element to the collection, or replaces one with the same key.
        /// This collection is index based and change notification is sent on all additions.
        /// </summary>
        /// <param name="item">The data item to add or replace in virtual and actual collection.</param>
        public void AddOrUpdate(TValue item) {
            lock (_syncRoot) {
            // remove items with same key and add again
            TKey key = _keyFunc(item);

            // At most one item per key is kept: a duplicate key removes the old item and appends
            // the new one at the end, so the item moves position.
            if (_dict.TryGetValue(key, out TValue existing)) {
                // Remove finds the item by equality and goes through RemoveItem(int), which also
                // drops the key from the dictionary.
                Remove(existing);     // removes from collection and dict
            }

            // This assignment is also done by InsertItem, which Add calls.
            _dict[key] = item;
            Add(item);              // Restore collection.* Base.Add(T) will insert
            }
        }

        /// <summary>
        /// Add or replaces a number of items.
        /// Change notification is sent on all additions/replacements.
        /// </summary>
        /// <param name="items">The items to add or replace.</param>
        public void AddOrUpdate(IEnumerable<TValue> items) {
            Argument.NotNull(items, nameof(items));

            foreach (var item in items) {
                AddOrUpdate(item);
            }
        }

        /// <summary>
        /// Updates a batch of items with no change notification.
        /// </summary>
        /// <param name="items">The items to add or update in the collection.</param>
        /// <param name="resetBindingAfterUpdate">Sends a notification for the entire set, optimized for updates.</param>
        /// <exception cref="ArgumentNullException">Thrown when the items collection is null.</exception>
        public void AddOrUpdateBatch(IEnumerable<TValue> items, bool resetBindingAfterUpdate) {
            Argument.NotNull(items, nameof(items));

            // The previous setting is restored, not forced to true, so nested batches keep events
            // off until the outer batch ends.
            var itemListCountWasZero = RaiseListChangedEvents;

            try {
                RaiseListChangedEvents = false;

                AddOrUpdate(items);

            } finally {
                RaiseListChangedEvents = itemListCountWasZero;
            }

            // With events off and no reset, bound controls are not told about the batch at all.
            if (resetBindingAfterUpdate) {
                ResetBindings();
            }
        }

        /// <summary>
        /// Binds a <see cref="ISynchronizeInvoke"/> context such as a WinForms <see cref="System.Windows.Forms.Control"/> for context synchronization.
        /// </summary>
        /// <param name="context">The synchronization context.</param>
        public void BindInvokeContext(ISynchronizeInvoke context) 
            => _invokeContext = context;

        /// <summary>
        /// Returns an element by keyed index.
        /// </summary>
        /// <param name="key">The element's dictionary ID.</param>
        /// <returns>The element or null.</returns>
        public TValue FastFind(TKey key) {
            // A missing key returns default(TValue), which is null for reference types.
            _dict.TryGetValue(key, out TValue item);
            return item;
        }

        /// <summary>
        /// Removes an item from the collection and dictionary.
        /// </summary>
        /// <param name="item">The item to remove.</param>
        public void RemoveItem(TValue item) {
            // The key is computed from the given item; if the list holds a different instance
            // under that key, only the dictionary entry is removed.
            _dict.TryRemove(_keyFunc(item), out TValue _);
            Remove(item);
        }

        /// <summary>
        /// Removes a batch of items.
        /// </summary>
        /// <param name="items">The items to remove.</param>
        /// <remarks>Change notification is send only once.</remarks>
        /// <exception cref="ArgumentNullException">Thrown when the items collection is null.</exception>
        public void RemoveItemsBatch(IReadOnlyCollection<TValue> items) {
            Argument.NotNull(items, nameof(items));

            var itemListCountWasZero = RaiseListChangedEvents;

            try {
                RaiseListChangedEvents = false;

                foreach (TValue item in items) {
                    RemoveItem(item);
                }

            } finally {
                RaiseListChangedEvents = itemListCountWasZero;
            }

            // A reset is always sent, even for an empty batch, because the per-item events were
            // suppressed.
            ResetBindings();

        }

        /// <summary>
        /// Replaces the collection items.
        /// </summary>
        /// <param name="items">The items to replace the collection with.</param>
        /// <param name="resetBindingsAfterUpdate">If true resets the bindings after update occurs.</param>
        /// <exception cref="ArgumentNullException">Thrown when items is null.</exception>
        public void Replace(IEnumerable<TValue> items, bool resetBindingsAfterUpdate = true) {
            Argument.NotNull(items, nameof(items));

            var itemListCountWasZero = RaiseListChangedEvents;

            try {
                RaiseListChangedEvents = false;

                // Clear goes through ClearItems, which also empties the dictionary.
                Clear();
                AddOrUpdate(items);

            } finally {
                RaiseListChangedEvents = itemListCountWasZero;
            }

            if (resetBindingsAfterUpdate) {
                ResetBindings();
            }

        }

        /// <summary>
        /// Returns the full collection of items.
        /// </summary>
        /// <returns>An enumerable set of items.</returns>
        public IReadOnlyCollection<TValue> SelectItems() 
            => _dict.Values.AsReadOnlyCollection();

        /// <summary>
        /// Clears all dictionary items.
        /// </summary>
        protected override void ClearItems() {
            // The dictionary is cleared first, so a failure in base clearing leaves the list
            // holding items that are no longer indexed, rather than the other way round.
            _dict.Clear();
            base.ClearItems();
        }

        /// <summary>
        /// Overridden insertitem method to manage indexing.
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="item">The new item to insert.</param>
        protected override void InsertItem(int index, TValue item) {
            // A key already present is overwritten in the dictionary, but the old item stays in
            // the list; AddOrUpdate removes it first to avoid this.
            _dict[_keyFunc(item)] = item;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Overridden OnListChanged method for safe UI synchronization.
        /// </summary>
        /// <param name="e">The list change event.</param>
        protected override void OnListChanged(ListChangedEventArgs e) {
            // The event is raised directly when no context is bound or when already on the
            // context's thread.
            if (_invokeContext == null || !_invokeContext.InvokeRequired) {
                base.OnListChanged(e);
                return;
            }

            try {
                // Invoke blocks the calling thread until the UI thread has handled the event, then
                // calls this method again on that thread, where InvokeRequired is false.
                _invokeContext?.Invoke(new Action<ListChangedEventArgs>(OnListChanged), new object[] { e });
            }
            catch (ObjectDisposedException) {
                // WinForms is disposed, we can simply exit the method and not process any more information because the target control no longer exists.
            }
        }

        /// <summary>
        /// Overridden removeItem method to manage indexing.
        /// </summary>
        /// <param name="index">The index.</param>
        protected override void RemoveItem(int index) {
            // The key is read before the base removal, while the index is still valid.
            _dict.TryRemove(_keyFunc(this[index]), out TValue _);
            base.RemoveItem(index);
        }

        /// <summary>
        /// Overridden setItem method to manage indexing
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The new item to add.</param>
        protected override void SetItem(int index, TValue item) {
            // The replaced item's key is removed before the new item's key is stored.
            _dict.TryRemove(_keyFunc(this[index]), out TValue _);
            _dict[_keyFunc(item)] = item;
            base.SetItem(index, item);
        }

        /// <summary>
        /// Creates a new collection and adds all items.
        /// </summary>
        /// <param name="keyFunc">The primary key function.</param>
        /// <param name="items">The items to add to list.</param>
        /// <returns>A new <see cref="ConcurrentFastBindingList{TKey,TValue}"/> with the given key function and collection.</returns>
        internal static ConcurrentFastBindingList<TKey, TValue> Create(Func<TValue, TKey> keyFunc, IEnumerable<TValue> items) {
            return new ConcurrentFastBindingList<TKey, TValue>(keyFunc, items);
        }
    }

    /// <summary>
    /// Provides extension methods for <see cref="ConcurrentFastBindingList{TKey,TValue}"/>.
    /// </summary>
    public static class ConcurrentFastBindingListExtensions
    {
        /// <summary>
        /// Converts items keyed by a <see cref="Guid"/> UniqueId into a new binding list, so the
        /// key type need not be written.
        /// </summary>
        public static ConcurrentFastBindingList<Guid, TData> ToBindingList<TData>(this IEnumerable<TData> items)
            where TData : IKeyedType<Guid> {
            return items.ToBindingList<Guid, TData>();
        }

        /// <summary>
        /// Converts <see cref="IEnumerable{TData}"/> into a new <see cref="ConcurrentFastBindingList{TKey,TValue}"/>.
        /// </summary>
        /// <typeparam name="TKey">The key type.</typeparam>
        /// <typeparam name="TData">The value type.</typeparam>
        /// <param name="items">The <see cref="IEnumerable{T}"/> collection.</param>
        /// <returns>A new <see cref="ConcurrentFastBindingList{TKey,TData}"/> object containing all items.</returns>
        public static ConcurrentFastBindingList<TKey, TData> ToBindingList<TKey, TData>(this IEnumerable<TData> items)
            where TData : IKeyedType<TKey> {

            Argument.NotNull(items, nameof(items));

            // The key comes from the item's UniqueId, so duplicate ids collapse to the last item
            // in the sequence.
            var retVal = ConcurrentFastBindingList<TKey, TData>.Create(f => f.UniqueId, items);

            return retVal;
        }
    }
}
