/*
 * Keeps a flat, bindable copy of one category of a Rule's item lists and keeps it in step with
 * those lists. The constructor uses the list type to pick which owner lists to copy, fills the
 * copy, and subscribes to each picked list's ArrayView change notification. Whenever one of those
 * views raises ListChanged, the whole copy is cleared and refilled from the owner, and a Reset is
 * passed on to this collection's own ListChanged subscribers. Removing an item here is sent to the
 * matching owner list instead of the local copy, so the owner stays the source of truth. Adding,
 * sorting and searching are not supported.
 */
namespace AMConsole.Utilities
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using AM;

    /// <summary>
    /// Implementation of wrapper class maintains a live copy synchronized
    /// with the controlling business logic list
    /// </summary>
    public class BindableRuleItemsCollection : Collection<RuleItem>, IBindingList, ICloneable
    {
        /// <summary>
        /// Set once in the constructor. The constructor's subscriptions, the refill in
        /// InternalPopulate and the removal routing in RemoveItem each switch on this value, so all
        /// three agree on which owner lists are involved.
        /// </summary>
        private readonly APItemListType _listType;
        /// <summary>
        /// The rule whose lists hold the real data. This collection holds references to the rule's
        /// items and sends removals back to it.
        /// </summary>
        private readonly Rule              ownerRule;

        /// <summary>
        /// Stores the data type of the list and
        /// copies the current data into the collection
        /// </summary>
        public BindableRuleItemsCollection(Rule ownerRule, APItemListType listType)
        {
            this.ownerRule = ownerRule;
            _listType      = listType;
            // The copy is filled before any handler is attached. Add on the base Collection<T>
            // raises no ListChanged, so only the handlers below ever notify binders.
            InternalPopulate();  
            
            //Bind to relevant notification objects
            IBindingList filesList                 = null;
            IBindingList foldersList               = null;
            IBindingList drivesList                = null;
            IBindingList signaturesList            = null;
            IBindingList networkConnectionList     = null;
            IBindingList applicationGroupList      = null;
            IBindingList uninstallControlList      = null;
            IBindingList serviceControlList        = null;
            IBindingList eventlogControlList       = null;
            IBindingList processTerminationControlList = null;
            IBindingList processTerminationControlList2 = null;
            IBindingList windowsStoreAppsList      = null;
            IBindingList windowsStorePublishersList = null;

            // A list type matched by no case leaves the collection empty and unsubscribed, because
            // InternalPopulate and RemoveItem have no default branch either.
            switch (_listType)
            {
                // Eight owner views are tracked for this category. Each view has its own handler,
                // but every handler does the same full refill, so which one fires makes no
                // difference to the result.
                case APItemListType.AccessibleItems:
                    filesList              = ownerRule.AccessibleFiles.ArrayView;
                    foldersList            = ownerRule.AccessibleFolders.ArrayView;
                    drivesList             = ownerRule.AccessibleDrives.ArrayView;
                    signaturesList         = ownerRule.AccessibleSignatures.ArrayView;
                    networkConnectionList  = ownerRule.AccessibleNetworkConnections.ArrayView;
                    applicationGroupList   = ownerRule.AccessibleApplicationGroups.ArrayView;
                    windowsStoreAppsList   = ownerRule.AccessibleWindowsStoreApps.ArrayView;
                    windowsStorePublishersList = ownerRule.AccessibleWindowsStorePublishers.ArrayView;
                    
                    // This case does no null check, so each Accessible list must expose a non-null
                    // ArrayView or the subscription throws NullReferenceException.
                    filesList.ListChanged             += files_ListChanged;
                    foldersList.ListChanged           +=  blFolders_ListChanged;
                    drivesList.ListChanged            += blDrives_ListChanged;
                    signaturesList.ListChanged        += signaturesList_ListChanged;
                    networkConnectionList.ListChanged += networkConnectionList_ListChanged;
                    applicationGroupList.ListChanged  +=  applicationGroupList_ListChanged;
                    windowsStoreAppsList.ListChanged  += windowsStoreApps_ListChanged;
                    windowsStorePublishersList.ListChanged += windowsStorePublishers_ListChanged;

                    break;
                // Same pattern as the Accessible case, but over the Prohibited lists. The same
                // handler methods can be reused because each handler refills from whichever lists
                // _listType selects.
                case APItemListType.ProhibitedItems:
                    filesList             = ownerRule.ProhibitedFiles.ArrayView;
                    foldersList           = ownerRule.ProhibitedFolders.ArrayView;
                    drivesList            = ownerRule.ProhibitedDrives.ArrayView;
                    signaturesList        = ownerRule.ProhibitedSignatures.ArrayView;
                    networkConnectionList = ownerRule.ProhibitedNetworkConnections.ArrayView;
                    applicationGroupList  =  ownerRule.ProhibitedApplicationGroups.ArrayView;
                    windowsStoreAppsList  = ownerRule.ProhibitedWindowsStoreApps.ArrayView;
                    windowsStorePublishersList = ownerRule.ProhibitedWindowsStorePublishers.ArrayView;

                    filesList.ListChanged             += files_ListChanged;
                    foldersList.ListChanged           +=  blFolders_ListChanged;
                    drivesList.ListChanged            += blDrives_ListChanged;
                    signaturesList.ListChanged        += signaturesList_ListChanged;
                    networkConnectionList.ListChanged += networkConnectionList_ListChanged;
                    applicationGroupList.ListChanged  +=  applicationGroupList_ListChanged;
                    windowsStoreAppsList.ListChanged  += windowsStoreApps_ListChanged;
                    windowsStorePublishersList.ListChanged += windowsStorePublishers_ListChanged;
                    break;

                case APItemListType.ProcessRuleItems:

                    // The as-cast gives null when ownerRule is not a ProcessRule, and the next
                    // line then throws NullReferenceException, so this list type needs a
                    // ProcessRule owner. Only files, folders, signatures and application groups
                    // are tracked in this case.
                    ProcessRule structOwner = ownerRule as ProcessRule;
                    filesList             = structOwner.FileProcessItems.ArrayView;
                    foldersList           = structOwner.FolderProcessItems.ArrayView;
                    signaturesList        = structOwner.SignatureProcessItems.ArrayView;
                    applicationGroupList  =  structOwner.ApplicationGroupProcessItems.ArrayView;

                    filesList.ListChanged             += files_ListChanged;
                    foldersList.ListChanged           +=  blFolders_ListChanged;
                    signaturesList.ListChanged        += signaturesList_ListChanged;
                    applicationGroupList.ListChanged  +=  applicationGroupList_ListChanged;
                       
                    break;
               
                // Reads the lists from ownerRule.SelfElevationRules. As with process rules, only
                // files, folders, signatures and groups are tracked.
                case APItemListType.URMSelfElevationItems:
                    filesList             = ownerRule.SelfElevationRules.SelfElevationFiles.ArrayView;
                    foldersList           = ownerRule.SelfElevationRules.SelfElevationFolders.ArrayView;
                    signaturesList        = ownerRule.SelfElevationRules.SelfElevationSignatures.ArrayView;
                    applicationGroupList  =  ownerRule.SelfElevationRules.SelfElevationGroups.ArrayView;

                    filesList.ListChanged             += files_ListChanged;
                    foldersList.ListChanged           +=  blFolders_ListChanged;
                    signaturesList.ListChanged        += signaturesList_ListChanged;
                    applicationGroupList.ListChanged  +=  applicationGroupList_ListChanged;          
                    
                    break;
              
                // In this case each ArrayView is null-checked. A null view gets no handler, so
                // changes in that list do not refresh this copy, although InternalPopulate still
                // enumerates the underlying list directly.
                case APItemListType.URMSystemControl:
                    uninstallControlList  = ownerRule.UserRightsRules.URMUninstallControls.ArrayView;
                    if (uninstallControlList != null)
                    {uninstallControlList.ListChanged   += uninstallControlList_ListChanged;}
                    serviceControlList    = ownerRule.UserRightsRules.URMServiceControls.ArrayView;
                    if (serviceControlList!= null)
                    {serviceControlList.ListChanged     += serviceControlList_ListChanged; }
                    eventlogControlList   = ownerRule.UserRightsRules.URMEventlogControls.ArrayView;
                    if (eventlogControlList!= null)
                    {eventlogControlList.ListChanged    += eventlogControlList_ListChanged;}
                    processTerminationControlList   = ownerRule.UserRightsRules.URMProcessTerminationFiles.ArrayView;
                    if (processTerminationControlList!= null)
                    {processTerminationControlList.ListChanged += processTerminationControlList_ListChanged;}
                    
                    // The folder-based process termination list uses the same handler as the
                    // file-based one, because both supply ProcessTerminationControl entries to
                    // this copy.
                    processTerminationControlList2   = ownerRule.UserRightsRules.URMProcessTerminationFolders.ArrayView;
                    if (processTerminationControlList2!= null)
                    {processTerminationControlList2.ListChanged += processTerminationControlList_ListChanged;}
                    break;
            }
        }

        #region IBindingList Implementation

        /// <summary>
        /// Raised only through InternalPropagateListChanged, and always as a Reset, so subscribers
        /// must re-read the whole list rather than apply a single-item change.
        /// </summary>
        public event ListChangedEventHandler ListChanged;

        /// <summary>
        /// Does nothing. SupportsSearching is false, so no index is ever built.
        /// </summary>
        public void AddIndex(PropertyDescriptor property)
        {
        }


        /// <summary>
        /// AM items can only be added through the AM UI
        /// Therefore we ignore all requests to add a new item directly to the collection.
        /// we could return the selected item in the target collection. But this way
        /// we can see when the attempted operation went wrong
        /// </summary>
        public object AddNew()
        {
            // Nothing is created in this collection or in the owner rule. A caller must handle the
            // null result; this matches AllowNew being false.
            return null;
        }
        
        /// <summary>
        /// AM items can be edited through the AM UI
        /// </summary>
        public bool AllowEdit => true;

        /// <summary>
        /// AM items can only be added through the AM UI
        /// </summary>
        public bool AllowNew => false;

        /// <summary>
        /// Removal is allowed because Remove and RemoveAt on the base Collection&lt;T&gt; end in
        /// the RemoveItem override below, which sends the request to the owner's matching list.
        /// </summary>
        public bool AllowRemove => true;

        /// <summary>
        /// Ignored. SupportsSorting and IsSorted are false, so the order is always the fill order
        /// from InternalPopulate.
        /// </summary>
        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
        }

        /// <summary>
        /// Searching is unsupported, matching SupportsSearching being false. A caller that calls
        /// Find anyway gets NotSupportedException.
        /// </summary>
        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always false, because ApplySort does nothing.
        /// </summary>
        public bool IsSorted => false;

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        public void RemoveSort()
        {
        }

        /// <summary>
        /// Throws instead of returning a default, because no sort is ever applied.
        /// </summary>
        public ListSortDirection SortDirection => throw new NotSupportedException();

        public PropertyDescriptor SortProperty => throw new NotSupportedException();

        /// <summary>
        /// True because every change seen in a tracked owner view is passed on as a Reset through
        /// ListChanged.
        /// </summary>
        public bool SupportsChangeNotification => true;

        public bool SupportsSearching => false;

        public bool SupportsSorting => false;

        #endregion

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The clone shares the base Collection&lt;T&gt;'s
        /// inner item list, ownerRule and list type with this instance, and copies the ListChanged
        /// delegate. Refills triggered on this instance therefore also change what the clone shows,
        /// but the clone itself is not subscribed to any owner view.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        
        /// <summary>
        /// Overrides the step that Collection&lt;T&gt;.Remove and RemoveAt call after
        /// Collection&lt;T&gt;.RemoveAt has range-checked the index. base.RemoveItem is not called,
        /// so the local copy changes only when the owner's view raises ListChanged and
        /// InternalPopulate rebuilds it.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            // The item is read before dispatch, because the local functions below test its runtime
            // type to find the owner list it belongs to.
            var currentItem = Items[index];

            // The runtime type picks the owner list; for example, a Folder is removed from
            // AccessibleFolders. An item matching none of the tests is left untouched everywhere.
            // If one of these types derived from another, the first matching branch would win, so
            // test order matters.
            void RemoveAccessibleItem()
            {  
                //NB Seems a bit odd, the main object is of base type RuleItem while the key to remove relates to the subtypes
                //therefore we need to test the item to remove to cast as the correct type
                if (currentItem is File)
                {
                    ownerRule.AccessibleFiles.Remove(currentItem);
                }
                else if (currentItem is Folder)
                {
                    ownerRule.AccessibleFolders.Remove(currentItem);
                }
                else if (currentItem is SignatureFile)
                {
                    ownerRule.AccessibleSignatures.Remove(currentItem);
                }
                else if (currentItem is NetworkConnection)
                {
                    ownerRule.AccessibleNetworkConnections.Remove(currentItem);
                }
                else if (currentItem is ApplicationGroupReference)
                {
                    ownerRule.AccessibleApplicationGroups.Remove(currentItem);
                }
                else if (currentItem is Drive)
                {
                    ownerRule.AccessibleDrives.Remove(currentItem);
                }
                else if (currentItem is WindowsStoreApp)
                {
                    ownerRule.AccessibleWindowsStoreApps.Remove(currentItem);
                }
                else if (currentItem is WindowsStorePublisher)
                {
                    ownerRule.AccessibleWindowsStorePublishers.Remove(currentItem);
                }
            }

            // Same type dispatch as RemoveAccessibleItem, but removing from the Prohibited lists.
            void RemoveProhibitedItem()
            {
                if (currentItem is File)
                {
                    ownerRule.ProhibitedFiles.Remove(currentItem);
                }
                else if (currentItem is Folder)
                {
                    ownerRule.ProhibitedFolders.Remove(currentItem);
                }
                else if (currentItem is SignatureFile)
                {
                    ownerRule.ProhibitedSignatures.Remove(currentItem);
                }
                else if (currentItem is NetworkConnection)
                {
                    ownerRule.ProhibitedNetworkConnections.Remove(currentItem);
                }
                else if (currentItem is ApplicationGroupReference)
                {
                    ownerRule.ProhibitedApplicationGroups.Remove(currentItem);
                }
                else if (currentItem is Drive)
                {
                    ownerRule.ProhibitedDrives.Remove(currentItem);
                }
                else if (currentItem is WindowsStoreApp)
                {
                    ownerRule.ProhibitedWindowsStoreApps.Remove(currentItem);
                }
                else if (currentItem is WindowsStorePublisher)
                {
                    ownerRule.ProhibitedWindowsStorePublishers.Remove(currentItem);
                }
            }

            void RemoveProcessRuleItem()
            {
                // Same requirement as in the constructor: if the owner is not a ProcessRule,
                // structOwner is null and any matching Remove throws NullReferenceException.
                var structOwner = ownerRule as ProcessRule;
                if (currentItem is File)
                {
                    structOwner.FileProcessItems.Remove(currentItem);
                }
                else if (currentItem is Folder)
                {
                    structOwner.FolderProcessItems.Remove(currentItem);
                }
                else if (currentItem is SignatureFile)
                {
                    structOwner.SignatureProcessItems.Remove(currentItem);
                }
                else if (currentItem is ApplicationGroupReference)
                {
                    structOwner.ApplicationGroupProcessItems.Remove(currentItem);
                }
            }

            // Only files, folders, signatures and groups have self-elevation lists, so any other
            // item type is ignored here.
            void RemoveSelfElevationItem()
            {              
                if (currentItem is File)
                {
                    ownerRule.SelfElevationRules.SelfElevationFiles.Remove(currentItem);
                }
                else if (currentItem is Folder)
                {
                    ownerRule.SelfElevationRules.SelfElevationFolders.Remove(currentItem);
                }
                else if (currentItem is SignatureFile)
                {
                    ownerRule.SelfElevationRules.SelfElevationSignatures.Remove(currentItem);
                }
                else if (currentItem is ApplicationGroupReference)
                {
                    ownerRule.SelfElevationRules.SelfElevationGroups.Remove(currentItem);
                }
            }

            // Each control is routed by its own type, not by the item it wraps, except for process
            // termination controls below.
            void RemoveSystemControlItem()
            {
                if (currentItem is ServiceControl)
                {
                    ownerRule.UserRightsRules.URMServiceControls.Remove(currentItem);
                }
                else if (currentItem is UninstallControl)
                {
                    ownerRule.UserRightsRules.URMUninstallControls.Remove(currentItem);
                }
                else if (currentItem is EventlogControl)
                {
                    ownerRule.UserRightsRules.URMEventlogControls.Remove(currentItem);
                }
                else if (currentItem is ProcessTerminationControl)
                {
                    var myproces = currentItem as ProcessTerminationControl;
                    // Process termination entries live in two owner lists, and the wrapped Process
                    // decides which. A File goes to the files list; anything else, including a
                    // null Process, goes to the folders list.
                    if (myproces.Process is File)
                    {
                        ownerRule.UserRightsRules.URMProcessTerminationFiles.Remove(currentItem);
                    }
                    else
                    {
                        ownerRule.UserRightsRules.URMProcessTerminationFolders.Remove(currentItem);
                    }
                } 
            }

            // Routing on the list type ensures an item such as a File is removed only from the
            // category this collection mirrors, even if the same object also appears in another
            // category's list.
            switch (_listType)
            {
                case APItemListType.AccessibleItems:
                    RemoveAccessibleItem();
                    break;
                case APItemListType.ProhibitedItems:
                    RemoveProhibitedItem();
                    break;
                case APItemListType.ProcessRuleItems:
                    RemoveProcessRuleItem();
                    break;       
                case APItemListType.URMSelfElevationItems:
                    RemoveSelfElevationItem();
                    break;
                case APItemListType.URMSystemControl:
                    RemoveSystemControlItem();
                    break;
            }
        }

        #region AM Match ItemsChanged Events
        /// <summary>
        /// Every owner-list handler does the same three steps: rebuild the whole copy, replace the
        /// incoming event with a Reset, and forward it.
        /// </summary>
        private void applicationGroupList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            // The original change type and index are dropped because they refer to a position in
            // one owner list, not in this merged copy. For example, index 0 of the folders list is
            // index 3 here when three files come first.
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Drives are tracked only for the Accessible and Prohibited categories, so only those
        /// subscribe this handler.
        /// </summary>
        private void blDrives_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Same refill-and-Reset pattern as the other handlers.
        /// </summary>
        private void blFolders_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Subscribed only for the system-control category, and only when that view is not null.
        /// </summary>
        private void eventlogControlList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Subscribed in every category except system control.
        /// </summary>
        private void files_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        #endregion

        /// <summary>
        /// copies the current data into the list,
        /// switching on the type of the list
        /// </summary>
        private void InternalPopulate()
        {
            // Clear goes through Collection<T>.ClearItems, not the overridden RemoveItem, so
            // emptying the copy never removes anything from the owner rule.
            Clear();

            switch (_listType)
            {
                // Items are appended kind by kind, so the copy is grouped by type in this fixed
                // order: files, folders, drives, signatures, network connections, groups, store
                // apps, publishers. For example, owner lists with 2 files and 1 folder give the
                // files indexes 0 and 1 and the folder index 2.
                case APItemListType.AccessibleItems:

                    // The typed foreach variable casts each element, so an element of another type
                    // in this owner list would throw InvalidCastException during the refill.
                    foreach (File tempFile in ownerRule.AccessibleFiles)
                    {
                        Add(tempFile);
                    }
                    foreach (Folder tempFolder in ownerRule.AccessibleFolders)
                    {
                        Add(tempFolder);
                    }
                    foreach (Drive tempDrive in ownerRule.AccessibleDrives)
                    {
                        Add(tempDrive);
                    }
                    foreach (SignatureFile tempSignature in ownerRule.AccessibleSignatures)
                    {
                        Add(tempSignature);
                    }

                    foreach (NetworkConnection tempNetwork in ownerRule.AccessibleNetworkConnections)
                    {
                        Add(tempNetwork);
                    }
                    foreach (ApplicationGroupReference tempGroup in ownerRule.AccessibleApplicationGroups)
                    {
                        Add(tempGroup);
                    }
                    foreach (WindowsStoreApp tempWindowsStore in ownerRule.AccessibleWindowsStoreApps)
                    {
                        Add(tempWindowsStore);
                    }
                    foreach (WindowsStorePublisher tempWindowsStore in ownerRule.AccessibleWindowsStorePublishers)
                    {
                        Add(tempWindowsStore);
                    }
                    break;

                // Same order and casting as the Accessible case, but reading the Prohibited lists.
                case APItemListType.ProhibitedItems:
                    foreach (File tempFile in ownerRule.ProhibitedFiles)
                    {
                        Add(tempFile);
                    }
                    foreach (Folder tempFolder in ownerRule.ProhibitedFolders)
                    {
                        Add(tempFolder);
                    }
                    foreach (Drive tempDrive in ownerRule.ProhibitedDrives)
                    {
                        Add(tempDrive);
                    }
                    foreach (SignatureFile tempSignature in ownerRule.ProhibitedSignatures)
                    {
                        Add(tempSignature);
                    }

                    foreach (NetworkConnection tempNetwork in ownerRule.ProhibitedNetworkConnections)
                    {
                        Add(tempNetwork);
                    }
                    foreach (ApplicationGroupReference tempGroup in ownerRule.ProhibitedApplicationGroups)
                    {
                        Add(tempGroup);
                    }
                    foreach (WindowsStoreApp tempWindowsStore in ownerRule.ProhibitedWindowsStoreApps)
                    {
                        Add(tempWindowsStore);
                    }
                    foreach (WindowsStorePublisher tempWindowsStore in ownerRule.ProhibitedWindowsStorePublishers)
                    {
                        Add(tempWindowsStore);
                    }

                    break;

                case APItemListType.ProcessRuleItems:

                    // Same requirement as in the constructor: a non-ProcessRule owner makes
                    // structOwner null and the first foreach throws NullReferenceException.
                    ProcessRule structOwner = ownerRule as ProcessRule;

                    foreach (File tempFile in structOwner.FileProcessItems)
                    {
                        Add(tempFile);
                    }
                    foreach (Folder tempFolder in structOwner.FolderProcessItems)
                    {
                        Add(tempFolder);
                    }

                    foreach (SignatureFile tempSignature in structOwner.SignatureProcessItems)
                    {
                        Add(tempSignature);
                    }

                    foreach (ApplicationGroupReference tempGroup in structOwner.ApplicationGroupProcessItems)
                    {
                        Add(tempGroup);
                    }
                    break;

                // Four kinds are copied in this order: files, folders, signatures, groups.
                case APItemListType.URMSelfElevationItems:

                    foreach (File tempFile in ownerRule.SelfElevationRules.SelfElevationFiles)
                    {
                        Add(tempFile);
                    }
                    foreach (Folder tempFolder in ownerRule.SelfElevationRules.SelfElevationFolders)
                    {
                        Add(tempFolder);
                    }

                    foreach (SignatureFile tempSignature in ownerRule.SelfElevationRules.SelfElevationSignatures)
                    {
                        Add(tempSignature);
                    }

                    foreach (ApplicationGroupReference tempGroup in ownerRule.SelfElevationRules.SelfElevationGroups)
                    {
                        Add(tempGroup);
                    }
                    break;

                // These lists are enumerated without the null checks used in the constructor, so
                // the underlying collections must exist even if a view is null.
                case APItemListType.URMSystemControl:
                    foreach (UninstallControl uninstallControl in ownerRule.UserRightsRules.URMUninstallControls)
                    {
                        Add(uninstallControl);
                    }
                    foreach (ServiceControl serviceControl in ownerRule.UserRightsRules.URMServiceControls)
                    {
                        Add(serviceControl);
                    }
                    foreach (EventlogControl eventlogControl in ownerRule.UserRightsRules.URMEventlogControls)
                    {
                        Add(eventlogControl);
                    }

                    // The process termination lists come last, files before folders, matching the
                    // split that RemoveSystemControlItem uses when removing them.
                    foreach (ProcessTerminationControl processTermination in ownerRule.UserRightsRules.URMProcessTerminationFiles)
                    {
                        Add(processTermination);
                    }

                    foreach (ProcessTerminationControl processTermination in ownerRule.UserRightsRules.URMProcessTerminationFolders)
                    {
                        Add(processTermination);
                    }

                    break;    
            }
        }

        /// <summary>
        /// Central funciton that triggers an event in the instance list
        /// and notifies active UI instances to refresh
        /// </summary>
        private void InternalPropagateListChanged(object sender, ListChangedEventArgs e)
        {
            // With no subscribers the event is null and the notification is dropped. The refill
            // has already happened either way, so the copy stays current.
            if (ListChanged != null)
            {
                // The sender passed on is the owner view that changed, not this collection.
                ListChanged(sender, e);
            }
        }

        /// <summary>
        /// Tracked only for the Accessible and Prohibited categories.
        /// </summary>
        private void networkConnectionList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Shared by both process termination lists, so a change in either one triggers a single
        /// full refill.
        /// </summary>
        private void processTerminationControlList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Subscribed only for the system-control category, and only when that view is not null.
        /// </summary>
        private void serviceControlList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Tracked in every category except system control.
        /// </summary>
        private void signaturesList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Subscribed only for the system-control category, and only when that view is not null.
        /// </summary>
        private void uninstallControlList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Tracked only for the Accessible and Prohibited categories.
        /// </summary>
        private void windowsStoreApps_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }

        /// <summary>
        /// Tracked only for the Accessible and Prohibited categories, like the store-apps handler
        /// above.
        /// </summary>
        private void windowsStorePublishers_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            ListChangedEventArgs temp = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, temp);
        }
    }
}
