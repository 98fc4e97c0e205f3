/*
 * A collection of change-notifying items that also raises ItemChanged itself, both for its own
 * inserts, replacements, removals and clears and for each contained item's ItemChanged. Each
 * override subscribes the forwarding handler when an item enters and unsubscribes it when the item
 * leaves, so removed items stop reaching this collection. One _updatesEnabled flag gates every
 * raise, and AddBatch uses it to merge many additions into a single event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELRERO.Core;

namespace MELRERO.CustomPatch.Data
{
    public sealed class ChangeNotifyItemCollection<T> : Collection<T>, IChangeNotifyItem where T : IChangeNotifyItem
    {
        private bool _updatesEnabled;

        public ChangeNotifyItemCollection()
        {
            _updatesEnabled = true;
        }

        /// <summary>
        /// Adding three items raises one ItemChanged instead of three, and item changes during the
        /// batch are not forwarded. The earlier flag value is restored in finally, so nested
        /// batches work. If an Add throws, the final event is skipped.
        /// </summary>
        public void AddBatch(IReadOnlyList<T> newValues)
        {
            MELRERO.Core.Argument.NotNull(newValues, "newValues");

            var previousUpdatesEnabled = _updatesEnabled;
            try
            {
                _updatesEnabled = false;
                foreach (var newValue in newValues)
                {
                    Add(newValue);
                }
            }
            finally
            {
                _updatesEnabled = previousUpdatesEnabled;
            }

            OnItemChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Items removed by Clear are unsubscribed, so they no longer notify this collection.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.ItemChanged -= ItemOnItemChanged;
            }

            base.ClearItems();
            OnItemChanged(EventArgs.Empty);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);

            // An item inserted twice is subscribed twice and forwards each of its changes twice.
            item.ItemChanged += ItemOnItemChanged;

            OnItemChanged(EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].ItemChanged -= ItemOnItemChanged;

            base.RemoveItem(index);
            OnItemChanged(EventArgs.Empty);
        }

        protected override void SetItem(int index, T item)
        {
            this[index].ItemChanged -= ItemOnItemChanged;

            base.SetItem(index, item);

            item.ItemChanged += ItemOnItemChanged;

            OnItemChanged(EventArgs.Empty);
        }

        public event EventHandler ItemChanged;

        private void ItemOnItemChanged(object sender, EventArgs e)
        {
            OnItemChanged(e);
        }

        private void OnItemChanged(EventArgs e)
        {
            if (_updatesEnabled)
            {
                ItemChanged?.Invoke(this, e);
            }
        }
    }
}
