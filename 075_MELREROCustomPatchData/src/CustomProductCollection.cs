using System;
using System.Collections.Generic;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// Allows custom products to be grouped.
    /// </summary>
    public sealed class CustomProductCollection : ICollection<CustomProduct>
    {
        /// <summary>
        /// Occurs when product is added.
        /// </summary>
        public event EventHandler<CollectionChangeEventArgs<CustomProduct>> CustomProductAdded;

        /// <summary>
        /// Called when when collection changed
        /// </summary>
        public event EventHandler CustomProductCollectionChanged;

        /// <summary>
        /// Occurs when product is removed.
        /// </summary>
        public event EventHandler<CollectionChangeEventArgs<CustomProduct>> CustomProductRemoved;

        /// <summary>
        /// Serializes the custom products in this collection.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(XmlWriter writer)
        {
            foreach (var product in this)
            {
                product.Serialize(writer);
            }
        }
        
        #region ICollection<CustomProduct> Members
        public void Add(CustomProduct item)
        {
            // A null item is still stored and reported. Only non-null items are subscribed to for
            // change events.
            if (item != null)
            {
                item.CustomProductChanged += item_OnCustomProductChanged;
            }
            
            _customProductList.Add(item);

            SendOnCustomProductChanged(item, ChangeType.ItemAdded);
            OnCustomProductCollectionChanged();
        }

        public void Clear()
        {
            // Clear unsubscribes all items and raises the collection changed event.
            foreach (var customProduct in _customProductList)
            {
                if (customProduct != null)
                {
                    customProduct.CustomProductChanged -= item_OnCustomProductChanged;
                }
            }
            _customProductList.Clear();

            OnCustomProductCollectionChanged();
        }

        public bool Contains(CustomProduct item)
        {
            return _customProductList.Contains(item);
        }

        public void CopyTo(CustomProduct[] array, int arrayIndex)
        {
            Argument.NotNull(array, nameof(array));
            _customProductList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _customProductList.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(CustomProduct item)
        {
            if (item != null)
            {
                item.CustomProductChanged -= item_OnCustomProductChanged;
            }

            // Events fire even when the item was not present. The return value tells whether
            // anything was removed.
            var retVal = _customProductList.Remove(item);
            
            SendOnCustomProductChanged(item, ChangeType.ItemRemoved);
            OnCustomProductCollectionChanged();

            return retVal;
        }
        #endregion
        #region IEnumerable<CustomProduct> Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _customProductList.GetEnumerator();
        }
        #endregion

        public IEnumerator<CustomProduct> GetEnumerator()
        {
            return _customProductList.GetEnumerator();
        }

        #region Events

        /// <summary>
        /// Handles the item_CustomProductChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        private void item_OnCustomProductChanged(object sender, EventArgs args)
        {
            OnCustomProductCollectionChanged();
        }

        /// <summary>
        /// Called when custom product collection changed.
        /// </summary>
        private void OnCustomProductCollectionChanged()
        {
            CustomProductCollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sends the collection changed event with the correct parameters.
        /// </summary>
        /// <param name="product">The product that changed.</param>
        /// <param name="type">The type of change.</param>
        private void SendOnCustomProductChanged(CustomProduct product, ChangeType type)
        {
            var args
                = new CollectionChangeEventArgs<CustomProduct>(product, type);

            switch (type)
            {
                case ChangeType.ItemAdded:
                    CustomProductAdded?.Invoke(this, args);
                    break;

                case ChangeType.ItemRemoved:
                    CustomProductRemoved?.Invoke(this, args);
                    break;
            }
        }

        #endregion

        private readonly List<CustomProduct> _customProductList = new List<CustomProduct>();
    }
}
