/*
 * Presents the rule items of an ApplicationGroup (files, folders, drives, network connections,
 * signature files, Windows Store apps and Windows Store publishers) as one flat list that a
 * data-bound control can show and edit. The constructor fills the list and then subscribes one
 * handler to the ListChanged event of each of the seven typed ArrayView lists. Any change in a
 * source list makes the handler rebuild the whole list and raise a Reset notification to binders.
 * Removal runs the other way: removing a row deletes the item from its typed source list, and this
 * list is refreshed only through that source's ListChanged, if it raises one.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using AM;

#endregion

namespace AMConsole.Helper_Classes
{
    public class BindableAppGroupCollection : Collection<RuleItem>, IBindingList, ICloneable
    {
        /// <summary>
        /// Owner of every item shown here; this collection only mirrors the owner's seven typed
        /// lists and writes back to them on removal.
        /// </summary>
        private readonly ApplicationGroup ownerConfiguration;

        public BindableAppGroupCollection(ApplicationGroup ownerConfiguration)
        {
            this.ownerConfiguration = ownerConfiguration;
            IBindingList listFiles = null;
            IBindingList listFolders = null;
            IBindingList listDrives = null;
            IBindingList listNetworkConnections = null;
            IBindingList listSignatures = null;
            IBindingList listWindowsStore = null;
            IBindingList listWindowsStorePublisher = null;

            // Clear and Add inside the populate step do not raise this class's ListChanged; only
            // the handler below does, so the initial fill sends no notification.
            InternalPopulate();
            listFiles = this.ownerConfiguration.Files.ArrayView;
            listFolders = this.ownerConfiguration.Folders.ArrayView;
            listDrives = this.ownerConfiguration.Drives.ArrayView;
            listNetworkConnections = this.ownerConfiguration.NetworkConnections.ArrayView;
            listSignatures = this.ownerConfiguration.SignatureFiles.ArrayView;
            listWindowsStore = this.ownerConfiguration.WindowsStoreApps.ArrayView;
            listWindowsStorePublisher = this.ownerConfiguration.WindowsStorePublishers.ArrayView;

            // All seven sources share one handler, and the sender it forwards identifies which
            // typed list changed; these subscriptions are not detached anywhere in this class.
            listFiles.ListChanged += containedList_ListChanged;
            listFolders.ListChanged += containedList_ListChanged;
            listDrives.ListChanged += containedList_ListChanged;
            listNetworkConnections.ListChanged += containedList_ListChanged;
            listSignatures.ListChanged += containedList_ListChanged;
            listWindowsStore.ListChanged += containedList_ListChanged;
            listWindowsStorePublisher.ListChanged += containedList_ListChanged;

        }

        /// <summary>
        /// Raised only from the source-list handler, and always with ListChangedType.Reset.
        /// </summary>
        public event ListChangedEventHandler ListChanged;

        #region Implemented members of IBindingList
        public void AddIndex(PropertyDescriptor property)
        {
        }

        /// <summary>
        /// Returns null because AllowNew is false; rows are added through the owner's typed lists,
        /// not through the binder.
        /// </summary>
        public object AddNew()
        {
            return null;
        }

        public bool AllowEdit { get { return true; } }

        public bool AllowNew { get { return false; } }

        public bool AllowRemove { get { return true; } }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
        }

        /// <summary>
        /// Searching is unsupported, matching SupportsSearching returning false.
        /// </summary>
        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        public bool IsSorted { get { return false; } }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        public void RemoveSort()
        {
        }

        /// <summary>
        /// Binders should check SupportsSorting (false) before reading this or SortProperty, since
        /// both throw.
        /// </summary>
        public ListSortDirection SortDirection { get { throw new NotSupportedException(); } }

        public PropertyDescriptor SortProperty { get { throw new NotSupportedException(); } }

        public bool SupportsChangeNotification { get { return true; } }

        public bool SupportsSearching { get { return false; } }

        public bool SupportsSorting { get { return false; } }
        #endregion

        #region Implemented members of ICloneable
        /// <summary>
        /// Shallow copy: the clone shares the owner group and the current ListChanged subscribers,
        /// but the source lists' handlers still point at the original instance, so the clone is not
        /// rebuilt on later changes.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion

        #region Overrided members

        /// <summary>
        /// Collection&lt;T&gt;.RemoveAt and Remove route here; base.RemoveItem is not called, so
        /// the row stays until a source change triggers a rebuild. An item matching none of the
        /// seven types is left in place.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            RuleItem item = this[index];

            var fileItem = item as File;
            if (fileItem != null)
            {
                ownerConfiguration.Files.Remove(fileItem);
                return;
            }

            var folderItem = item as Folder;
            if (folderItem != null)
            {
                ownerConfiguration.Folders.Remove(folderItem);
                return;
            }

            var driveItem = item as Drive;
            if (driveItem != null)
            {
                ownerConfiguration.Drives.Remove(driveItem);
                return;
            }

            var signatureFileItem = item as SignatureFile;
            if (signatureFileItem != null)
            {
                ownerConfiguration.SignatureFiles.Remove(signatureFileItem);
                return;
            }

            var networkConnectionItem = item as NetworkConnection;
            if (networkConnectionItem != null)
            {
                ownerConfiguration.NetworkConnections.Remove(networkConnectionItem);
                return;
            }

            var windowsStoreItem = item as WindowsStoreApp;
            if (windowsStoreItem != null)
            {
                ownerConfiguration.WindowsStoreApps.Remove(windowsStoreItem);
                return;
            }

            var windowsStorePublisherItem = item as WindowsStorePublisher;
            if (windowsStorePublisherItem != null)
            {
                ownerConfiguration.WindowsStorePublishers.Remove(windowsStorePublisherItem);
                return;
            }
        }
        #endregion

        #region Event handlers 
        /// <summary>
        /// Whatever change the source reports, the list is rebuilt from scratch and a Reset with
        /// index -1 tells binders to reread every row.
        /// </summary>
        private void containedList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var newEe = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, newEe);
        }
        #endregion

        #region Private helper methods
        /// <summary>
        /// Fixed order: files, folders, drives, network connections, signature files, store apps,
        /// publishers. Example: two files and one drive give the files indexes 0 and 1 and the
        /// drive index 2.
        /// </summary>
        void InternalPopulate()
        {
            Clear();

            foreach (File fileRuleItem in ownerConfiguration.Files)
                Add(fileRuleItem);

           
            foreach (Folder folderRuleItem in ownerConfiguration.Folders)
                Add(folderRuleItem);

            
            foreach (Drive driveRuleItem in ownerConfiguration.Drives)
                Add(driveRuleItem);

            
            foreach (NetworkConnection networkConnectionRuleItem in ownerConfiguration.NetworkConnections)
                Add(networkConnectionRuleItem);

            
            foreach (SignatureFile signatureFileRuleItem in ownerConfiguration.SignatureFiles)
                Add(signatureFileRuleItem);

            
            foreach (WindowsStoreApp windowsStoreAppRuleItem in ownerConfiguration.WindowsStoreApps)
                Add(windowsStoreAppRuleItem);

            foreach (WindowsStorePublisher windowsStorePublisherRuleItem in ownerConfiguration.WindowsStorePublishers)
                Add(windowsStorePublisherRuleItem);
        }

        /// <summary>
        /// The null check keeps a rebuild from throwing when no binder is subscribed.
        /// </summary>
        private void InternalPropagateListChanged(object sender, ListChangedEventArgs e)
        {
            if (ListChanged != null)
                ListChanged(sender, e);
        }
        #endregion
    }
}
