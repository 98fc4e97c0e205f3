/*
 * Keeps the custom bulletins of a patch in insertion order and turns membership and content
 * changes into events. Add and Remove raise CustomBulletinAdded or CustomBulletinRemoved, then
 * CustomBulletinCollectionChanged. A subscription to each bulletin's CustomBulletinChanged turns
 * edits to a bulletin into CustomBulletinCollectionChanged as well. Serialize writes every
 * bulletin in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.CustomPatch.Data
{
    public sealed class CustomBulletinCollection : ICollection<CustomBulletin>
    {
        private readonly List<CustomBulletin> _customBulletinList = new List<CustomBulletin>();

        public event EventHandler<CollectionChangeEventArgs<CustomBulletin>> CustomBulletinAdded;
        public event EventHandler CustomBulletinCollectionChanged;
        public event EventHandler<CollectionChangeEventArgs<CustomBulletin>> CustomBulletinRemoved;

        /// <summary>
        /// A null item is stored and reported without any subscription.
        /// </summary>
        public void Add(CustomBulletin item)
        {
            if (item != null)
            {
                item.CustomBulletinChanged += item_OnCustomBulletinChanged;
            }

            _customBulletinList.Add(item);

            SendOnCustomBulletinChanged(item, ChangeType.ItemAdded);

            SendOnCustomBulletinCollectionChanged();
        }

        public void Clear()
        {
            // Clear unsubscribes the bulletins and raises the collection changed event.
            foreach (var customBulletin in _customBulletinList.Where(item => item != null))
            {
                customBulletin.CustomBulletinChanged -= item_OnCustomBulletinChanged;
            }

            _customBulletinList.Clear();

            SendOnCustomBulletinCollectionChanged();
        }

        public bool Contains(CustomBulletin item)
        {
            return _customBulletinList.Contains(item);
        }

        public void CopyTo(CustomBulletin[] array, int arrayIndex)
        {
            MELRERO.Core.Argument.NotNull(array, "array");

            _customBulletinList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _customBulletinList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Both events are raised whether or not the item was found; the returned flag tells which.
        /// </summary>
        public bool Remove(CustomBulletin item)
        {
            if (item != null)
            {
                item.CustomBulletinChanged -= item_OnCustomBulletinChanged;
            }

            var result = _customBulletinList.Remove(item);

            SendOnCustomBulletinChanged(item, ChangeType.ItemRemoved);

            SendOnCustomBulletinCollectionChanged();

            return result;
        }

        public IEnumerator<CustomBulletin> GetEnumerator()
        {
            return _customBulletinList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _customBulletinList.GetEnumerator();
        }

        public void Serialize(XmlWriter writer)
        {
            foreach (var bulletin in _customBulletinList)
            {
                bulletin.Serialize(writer);
            }
        }

        /// <summary>
        /// A field edit on any held bulletin is reported as a change of the whole collection.
        /// </summary>
        private void item_OnCustomBulletinChanged(object sender, EventArgs e)
        {
            SendOnCustomBulletinCollectionChanged();
        }

        private void SendOnCustomBulletinChanged(CustomBulletin bulletin, ChangeType type)
        {
            var c = new CollectionChangeEventArgs<CustomBulletin>(bulletin, type);

            if (type == ChangeType.ItemAdded)
            {
                CustomBulletinAdded?.Invoke(this, c);
            }

            if (type == Data.ChangeType.ItemRemoved)
            {
                CustomBulletinRemoved?.Invoke(this, c);
            }
        }

        private void SendOnCustomBulletinCollectionChanged()
        {
            CustomBulletinCollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
