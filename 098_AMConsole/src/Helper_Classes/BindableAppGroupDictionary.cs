using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using AM;

namespace AMConsole.Helper_Classes
{
    /// <summary>
    /// A BindableAppGroupDictionary exposes an AomMapBase as a Collection and IBindingList
    /// so that it can be simply bound to a grid control.
    /// </summary>
    /// <remarks>
    /// The grid control will expose the columns of the AomMapBase through propertydescriptor, which 
    /// uses reflection against the AomObjectBase to return the properties exposed by the item
    /// It will also respond to change notification from the list so that the bound grid control is correctly populated
    /// </remarks>
    internal sealed class BindableAppGroupDictionary : Collection<ApplicationGroup>, IBindingList, ICloneable
    {
        /// <summary>
        /// Live source map; this list is a copy that is rebuilt from it on every change.
        /// </summary>
        private readonly ApplicationGroupDictionary _appGroupDictionary;

        /// <summary>
        /// constructor.
        /// </summary>
        /// <param name="appGroupDictionary">the ApplicationGroupDictionary to link to live here (it's a map that contains ApplicationGroups)</param>
        public BindableAppGroupDictionary(ApplicationGroupDictionary appGroupDictionary)
        {
            _appGroupDictionary = appGroupDictionary;
            InternalPopulate();

            // we need to know if the list has changed
            _appGroupDictionary.ArrayView.ListChanged += this.containedList_ListChanged;
        }

        /// <summary>
        /// overriding for collection, remove item from the hosting _appGroupDictionary
        /// </summary>
        /// <param name="index"></param>
        protected override void RemoveItem(int index)
        {
            // Read the item before removal because the index is no longer valid once the source
            // changes.
            var listItem = this[index]; // need this for the in-scope removal
            _appGroupDictionary.Remove(listItem);
        }

        /// <summary>
        /// This method is not supported by the BindableAppGroupDictionary
        /// </summary>
        /// <param name="property">property information not used therefore ignored</param>
        public void AddIndex(PropertyDescriptor property) { }

        /// <summary>
        /// Returns null, since this is not supported by the BindableAppGroupDictionary.
        /// </summary>
        /// <returns>always<c>null</c></returns>
        public object AddNew()
        {
            return null;
        }

        /// <summary>
        /// Returns <c>true</c>.
        /// </summary>
        public bool AllowEdit
        {
            get { return true; }
        }

        /// <summary>
        /// Returns <c>false</c>.
        /// </summary>
        public bool AllowNew
        {
            get { return false; }
        }

        /// <summary>
        /// Returns <c>true</c>.
        /// </summary>
        public bool AllowRemove
        {
            get { return true; }
        }

        /// <summary>
        /// This method is not supported by the BindableAppGroupDictionary
        /// </summary>
        /// <param name="property">ignored</param>
        /// <param name="direction">ignored</param>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction) { }

        /// <summary>
        /// This method is not supported by the BindableAppGroupDictionary
        /// </summary>
        /// <param name="property">property information not used therefore ignored</param>
        /// <param name="key">values information not used therefore ignored</param>
        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns <c>false</c> since this class is not self-sorting.
        /// </summary>
        public bool IsSorted
        {
            get { return false; }
        }

        /// <summary>
        /// The implementation of IBindingList.ListChanged
        /// </summary>
        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// This report changes to a contained list
        /// </summary>
        /// <remarks>RefreshList since the changes result in a full rebuild</remarks>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">ignored</param>
        private void containedList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var ev = new ListChangedEventArgs(ListChangedType.Reset, -1);
            // Forwards the source's sender, not this list, as the event sender.
            InternalPropagateListChanged(sender, ev);
        }

        /// <summary>
        /// This method is not supported by the BindableAppGroupDictionary
        /// </summary>
        /// <param name="property">property information not used therefore ignored</param>
        public void RemoveIndex(PropertyDescriptor property)
        {

        }

        /// <summary>
        /// This method is not supported by the BindableAppGroupDictionary
        /// </summary>
        public void RemoveSort()
        {
        }

        /// <summary>
        /// This method is not supported by the BindableAppGroupDictionary
        /// </summary>
        public ListSortDirection SortDirection
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// This method is not supported by the BindableAppGroupDictionary
        /// </summary>
        public PropertyDescriptor SortProperty
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Returns <c>true</c>.
        /// </summary>
        public bool SupportsChangeNotification
        {
            get { return true; }
        }

        /// <summary>
        /// Returns <c>false</c>.
        /// </summary>
        public bool SupportsSearching
        {
            get { return false; }
        }

        /// <summary>
        /// Returns <c>false</c>.
        /// </summary>
        public bool SupportsSorting
        {
            get { return false; }
        }

        /// <summary>
        /// Implementation of ICloneable.Clone()
        /// </summary>
        /// <returns>A shallow copy of this item</returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        private void InternalPopulate()
        {
            // Clear first, so removed groups do not linger after a rebuild.
            Clear();

            foreach (var appGroup in _appGroupDictionary)
            {
                Add(appGroup);
            }
        }

        /// <summary>
        /// cascade list changes if required
        /// </summary>
        /// <param name="sender">the original sender of the list chaged event</param>
        /// <param name="e">the event</param>
        private void InternalPropagateListChanged(object sender, ListChangedEventArgs e)
        {
            ListChanged?.Invoke(sender, e);
        }
    }
}
