/*
 * Keeps an ordered, mutable list of UserGeneratedPatch objects and turns changes into events. Add
 * and Remove raise a per-item added or removed event and then a general collection-changed event.
 * Clear raises only the general one. Each non-null patch in the list has its CustomPatchChanged
 * event routed to item_OnCustomPatchChanged, so editing a patch in place also raises the
 * collection-changed event. Serialize writes the patches to XML in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MELRERO.Core;
using System.Xml;

namespace MELRERO.CustomPatch.Data
{
    public sealed class CustomPatchCollection : ICollection<UserGeneratedPatch>
    {
        public event EventHandler<CollectionChangeEventArgs<UserGeneratedPatch>>
            CustomPatchAdded;

        public event EventHandler
            CustomPatchCollectionChanged;

        public event EventHandler<CollectionChangeEventArgs<UserGeneratedPatch>>
            CustomPatchRemoved;

        public void Add(UserGeneratedPatch item)
        {
            // A null item is still stored and counted below, just without a change subscription.
            // Adding the same patch twice subscribes it twice, so one edit then raises the
            // collection-changed event twice.
            if (item != null)
            {
                item.CustomPatchChanged += item_OnCustomPatchChanged;
            }

            _customPatchList.Add(item);
            // Listeners see the specific added event before the general collection-changed event.
            OnCustomPatchChanged(item, ChangeType.ItemAdded);
            OnCustomPatchCollectionChanged();
        }

        public void Clear()
        {
            // Detaches each patch's change handler, then raises the collection-changed event.
            foreach (UserGeneratedPatch patch in _customPatchList)
            {
                if (patch != null)
                {
                    patch.CustomPatchChanged -= item_OnCustomPatchChanged;
                }
            }

            _customPatchList.Clear();
            OnCustomPatchCollectionChanged();
        }

        public bool Contains(UserGeneratedPatch item)
        {
            return _customPatchList.Contains(item);
        }

        public void CopyTo(UserGeneratedPatch[] array, int arrayIndex)
        {
            Argument.NotNull(array, "array");

            _customPatchList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _customPatchList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(UserGeneratedPatch item)
        {
            // Unsubscribing here means later edits to the removed patch no longer reach this
            // collection. With a duplicate entry, each call removes one subscription and one list
            // entry.
            if (item != null)
            {
                item.CustomPatchChanged -= item_OnCustomPatchChanged;
            }

            bool result = _customPatchList.Remove(item);
            OnCustomPatchChanged(item, ChangeType.ItemRemoved);
            OnCustomPatchCollectionChanged();

            return result;
        }

        public IEnumerator<UserGeneratedPatch> GetEnumerator()
        {
            return _customPatchList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _customPatchList.GetEnumerator();
        }

        public void Serialize(XmlWriter writer)
        {
            // Each patch writes its own Patch element and no wrapping element is written here, so
            // the caller owns the surrounding document structure.
            foreach (UserGeneratedPatch patch in this)
            {
                patch.Serialize(writer);
            }
        }

        private void item_OnCustomPatchChanged(object sender, EventArgs args)
        {
            OnCustomPatchCollectionChanged();
        }

        private void OnCustomPatchChanged(UserGeneratedPatch patch, ChangeType type)
        {
            var args = new CollectionChangeEventArgs<UserGeneratedPatch>(patch, type);

            // Only ItemAdded and ItemRemoved have events; any other ChangeType value builds the
            // args and raises nothing.
            switch (type)
            {
                case ChangeType.ItemAdded:
                    {
                        // The handler is read once into a local so the null check and the call use
                        // the same delegate, even if a handler is detached in between.
                        var changed = CustomPatchAdded;
                        changed?.Invoke(this, args);
                        break;
                    }

                case ChangeType.ItemRemoved:
                    {
                        var removed = CustomPatchRemoved;
                        removed?.Invoke(this, args);
                        break;
                    }
            }
        }

        private void OnCustomPatchCollectionChanged()
        {
            var changed = CustomPatchCollectionChanged;
            changed?.Invoke(this, EventArgs.Empty);
        }

        private readonly List<UserGeneratedPatch> _customPatchList = new List<UserGeneratedPatch>();
    }
}
