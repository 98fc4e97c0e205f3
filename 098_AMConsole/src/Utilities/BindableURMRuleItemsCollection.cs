/*
 * Gives a data-bound control one flat, editable list of URMRuleItem entries taken from the owner
 * rule's UserRightsRules, with the source lists picked by the list type. The contents are rebuilt
 * whole from those lists by InternalPopulate, at construction, whenever a watched source ArrayView
 * reports a change, and when an application item's Enabled property changes. Each rebuild is
 * announced to binders as one Reset event. Removing a row through the binding is forwarded to the
 * matching source list by the item's Application type, while adding new rows is disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using AM;
using ValroTro.Aom.Generic;

namespace AMConsole.Utilities
{
    public class BindableURMRuleItemsCollection : System.Collections.ObjectModel.Collection<URMRuleItem>, IBindingList
    {
        private readonly APItemListType _listType;
        /// <summary>
        /// Holds one PropertyChanged subscription per application item; it is emptied and rebuilt
        /// with every repopulation.
        /// </summary>
        private readonly URMRuleItemChangePropagtorList _urmRuleItemChangePropagtors = new URMRuleItemChangePropagtorList();
        private readonly AM.Rule ownerRule;

        /// <summary>
        /// The list is filled before the source subscriptions are made, so the first fill raises no
        /// ListChanged event. Which source lists are watched follows the same three-way split on
        /// the list type as InternalPopulate and RemoveItem.
        /// </summary>
        public BindableURMRuleItemsCollection(AM.Rule ownerRule, APItemListType listType)
        {
            this.ownerRule = ownerRule;
            _listType = listType;
            InternalPopulate();
            if (_listType == APItemListType.URMApplicationItems)
            {
                ((IBindingList)this.ownerRule.UserRightsRules.URMFiles.ArrayView).ListChanged += files_ListChanged;
                ((IBindingList)this.ownerRule.UserRightsRules.URMSignatures.ArrayView).ListChanged += signaturesList_ListChanged;
                ((IBindingList)this.ownerRule.UserRightsRules.URMFolders.ArrayView).ListChanged += blFolders_ListChanged;
                ((IBindingList)this.ownerRule.UserRightsRules.URMApplicationGroups.ArrayView).ListChanged += applicationGroupList_ListChanged;
            }
            else if (_listType == APItemListType.URMComponentItems)
            {
                ((IBindingList)this.ownerRule.UserRightsRules.URMWellKnownControlPanelApplets.ArrayView).ListChanged += wellKnownAppletsList_ListChanged;
            }
            else if (_listType == APItemListType.URMWebInstallationItems)
            {
                ((IBindingList)this.ownerRule.UserRightsRules.URMWebInstallations.ArrayView).ListChanged += webInstallationList_ListChanged;
                ((IBindingList)this.ownerRule.UserRightsRules.URMElevatedHost.ArrayView).ListChanged += elevateHostList_ListChanged;
            }
        }

        /// <summary>
        /// Also serves as the Enabled-change callback for the propagators, where sender is the
        /// changed rule item; binders get one Reset with index -1 meaning the whole list is to be
        /// reread.
        /// </summary>
        public void NotifyObjectChange(object sender)
        {
            InternalPopulate();
            var eventArg = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, eventArg);
        }

        #region IBindingList Interface

        /// <summary>
        /// Raised only through InternalPropagateListChanged and always as a Reset, never for single
        /// items, because Add and Clear on the base Collection do not raise it.
        /// </summary>
        public event ListChangedEventHandler ListChanged;
        public void AddIndex(PropertyDescriptor property)
        {
        }
        /// <summary>
        /// AllowNew is false, so binders should not call this; it returns null rather than creating
        /// an item.
        /// </summary>
        public object AddNew()
        {
            return null;
        }
        public bool AllowEdit
        {
            get
            {
                return true;
            }
        }
        public bool AllowNew
        {
            get
            {
                return false;
            }
        }
        public bool AllowRemove
        {
            get
            {
                return true;
            }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
        }

        /// <summary>
        /// SupportsSearching and SupportsSorting report false, so the members that would need them
        /// throw NotSupportedException and the sort and index methods do nothing.
        /// </summary>
        public int Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        public bool IsSorted
        {
            get { return false; }
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        public void RemoveSort()
        {
        }

        public ListSortDirection SortDirection
        {
            get { throw new NotSupportedException(); }
        }

        public PropertyDescriptor SortProperty
        {
            get { throw new System.NotSupportedException(); }
        }

        public bool SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }

        public bool SupportsSearching
        {
            get
            {
                return false;
            }
        }

        public bool SupportsSorting
        {
            get
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// The base RemoveItem is not called, so this collection changes only when it is later
        /// repopulated. The item's Application type chooses the source list, and an item whose type
        /// matches no branch is not removed anywhere.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            var urmRuleitem = this[index];
            if (_listType == APItemListType.URMApplicationItems)
            {
                if (urmRuleitem.Application is File)
                    this.ownerRule.UserRightsRules.URMFiles.Remove(urmRuleitem);
                else if (urmRuleitem.Application is SignatureFile)
                    this.ownerRule.UserRightsRules.URMSignatures.Remove(urmRuleitem);
                else if (urmRuleitem.Application is Folder)
                    this.ownerRule.UserRightsRules.URMFolders.Remove(urmRuleitem);
                else if (urmRuleitem.Application is ApplicationGroupReference)
                    this.ownerRule.UserRightsRules.URMApplicationGroups.Remove(urmRuleitem);
            }
            else if (_listType == APItemListType.URMComponentItems)
            {
                if (urmRuleitem.Application is WellKnownControlPanelApplet)
                    this.ownerRule.UserRightsRules.URMWellKnownControlPanelApplets.Remove(urmRuleitem);
            }
            else if (_listType == APItemListType.URMWebInstallationItems)
            {
                if (urmRuleitem.Application is WebInstallation)
                    this.ownerRule.UserRightsRules.URMWebInstallations.Remove(urmRuleitem);
                // This is a separate if rather than else-if, so both type checks run for web
                // installation items.
                if (urmRuleitem.Application is ElevatedHost)
                    this.ownerRule.UserRightsRules.URMElevatedHost.Remove(urmRuleitem);
            }
        }

        /// <summary>
        /// All source-list handlers act alike: the details in e are ignored and the whole list is
        /// rebuilt and reported as a Reset.
        /// </summary>
        private void applicationGroupList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var eventArg = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, eventArg);
        }

        private void blFolders_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var eventArg = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, eventArg);
        }

        private void elevateHostList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var eventArg = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, eventArg);
        }

        private void files_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var eventArg = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, eventArg);
        }

        /// <summary>
        /// Clearing first keeps rows from piling up over repeated rebuilds. Application items are
        /// added in files, signatures, folders, application groups order, and that order is what
        /// the binder shows.
        /// </summary>
        private void InternalPopulate()
        {
            Clear();
            // Detaches every old propagator before new ones are made, so items dropped from the
            // source no longer call back into this collection.
            _urmRuleItemChangePropagtors.ClearAll();
            if (_listType == APItemListType.URMApplicationItems)
            {
                foreach (URMRuleItem file in this.ownerRule.UserRightsRules.URMFiles)
                {
                    Add(file);
                    _urmRuleItemChangePropagtors.Add(new URMRuleItemChangePropagtor(
                        file, NotifyObjectChange));
                }
                foreach (URMRuleItem sigFile in this.ownerRule.UserRightsRules.URMSignatures)
                {
                    Add(sigFile);
                    _urmRuleItemChangePropagtors.Add(new URMRuleItemChangePropagtor(
                        sigFile, NotifyObjectChange));
                }
                foreach (URMRuleItem blFolder in this.ownerRule.UserRightsRules.URMFolders)
                {
                    Add(blFolder);
                    _urmRuleItemChangePropagtors.Add(new URMRuleItemChangePropagtor(
                        blFolder, NotifyObjectChange));
                }
                foreach (URMRuleItem appGroup in this.ownerRule.UserRightsRules.URMApplicationGroups)
                {
                    Add(appGroup);
                    _urmRuleItemChangePropagtors.Add(new URMRuleItemChangePropagtor(
                        appGroup, NotifyObjectChange));
                }
            }
            else if (_listType == APItemListType.URMComponentItems)
            {
                // Component and web installation items get no propagator, so a change to their
                // Enabled property does not cause a rebuild.
                foreach (URMRuleItem wellKnownCPApplet in this.ownerRule.UserRightsRules.URMWellKnownControlPanelApplets)
                {
                    Add(wellKnownCPApplet);
                }
            }
            else if (_listType == APItemListType.URMWebInstallationItems)
            {
                foreach (URMRuleItem webInsected in this.ownerRule.UserRightsRules.URMWebInstallations)
                    Add(webInsected);

                foreach (URMRuleItem Elevatedhost in this.ownerRule.UserRightsRules.URMElevatedHost)
                    Add(Elevatedhost);
            }
        }

        private void InternalPropagateListChanged(object sender, ListChangedEventArgs e)
        {
            // Checked for null because no binder may be subscribed yet.
            if (ListChanged != null)
                ListChanged(sender, e);
        }

        private void signaturesList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var eventArg = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, eventArg);
        }

        private void webInstallationList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var eventArg = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, eventArg);
        }

        private void wellKnownAppletsList_ListChanged(object sender, ListChangedEventArgs e)
        {
            InternalPopulate();
            var eventArg = new ListChangedEventArgs(ListChangedType.Reset, -1);
            InternalPropagateListChanged(sender, eventArg);
        }
        /// <summary>
        /// Forwards an Enabled change on one rule item's Application to the owning collection. It
        /// holds that subscription until Detach is called.
        /// </summary>
        private sealed class URMRuleItemChangePropagtor
        {
            /// <summary>
            /// The collection's NotifyObjectChange(object) fits this delegate through parameter
            /// contravariance, so the rule item arrives there as sender.
            /// </summary>
            public delegate void NotifyObjectChange(URMRuleItem ruleItem);

            private readonly URMRuleItem _ruleItem;
            private readonly NotifyObjectChange _notifyObjectChange;

            public URMRuleItemChangePropagtor(URMRuleItem ruleItem, NotifyObjectChange notifyObjectChange)
            {
                _ruleItem = ruleItem;
                _notifyObjectChange = notifyObjectChange;
                // Detach unhooks the handler from the Application object held here, so the
                // subscription stays paired with this propagator.
                _ruleItem.Application.PropertyChanged += RuleItemPropertyChanged;
            }

            public void Detach()
            {
                _ruleItem.Application.PropertyChanged -= RuleItemPropertyChanged;
            }

            private void RuleItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                // Only the Enabled property triggers a rebuild, and the callback it invokes
                // detaches this handler too; that is allowed because an event raise uses the
                // handler list captured when it starts.
                if (e.PropertyName == "Enabled")
                {
                    _notifyObjectChange?.Invoke(_ruleItem);
                }
            }
        }

        private sealed class URMRuleItemChangePropagtorList : List<URMRuleItemChangePropagtor>
        {
            /// <summary>
            /// Detaches each entry before clearing; the plain inherited Clear would leave the
            /// PropertyChanged handlers attached.
            /// </summary>
            public void ClearAll()
            {
                ForEach(x => x.Detach());
                Clear();
            }
        }
    }
}
