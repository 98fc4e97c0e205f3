/*
 * Presents a Configuration's group, user, device, custom, scripted and process rules as one flat
 * bindable list, showing only the rule kinds whose FeatureVisibility flag is on. The constructor
 * fills the list and then hooks one handler to the ListChanged event of each of the six typed
 * ArrayView lists. A change in any source rebuilds the whole list and raises a single Reset
 * notification. Removing a row deletes the rule from its typed list in the configuration, and the
 * refresh comes from that list's ListChanged, if it raises one.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using AM;
using AM.Utilities;

#endregion

namespace AMConsole.Helper_Classes
{
    public class BindableRuleCollection : Collection<Rule>, IBindingList
    {
        /// <summary>
        /// Source of every rule shown; removals are written back to its typed rule lists.
        /// </summary>
        private readonly Configuration ownerConfiguration;

        public BindableRuleCollection(Configuration ownerConfiguration)
        {
            this.ownerConfiguration = ownerConfiguration;
            // Filled before the handlers are attached, so the initial fill raises no ListChanged
            // from this class.
            InternalPopulate();
            IBindingList listGroupsRules = null;
            IBindingList listUserRules = null;
            IBindingList listDeviceRules = null;
            IBindingList listCustomRules = null;
            IBindingList listScriptedRules = null;
            IBindingList listProcessRules = null;

            listGroupsRules = this.ownerConfiguration.GroupRules.ArrayView;
            listUserRules = this.ownerConfiguration.UserRules.ArrayView;
            listDeviceRules = this.ownerConfiguration.DeviceRules.ArrayView;
            listCustomRules = this.ownerConfiguration.CustomRules.ArrayView;
            listScriptedRules = this.ownerConfiguration.ScriptedRules.ArrayView;
            listProcessRules = this.ownerConfiguration.ProcessRules.ArrayView;


            // One shared handler serves all six sources; the forwarded sender tells which list
            // changed.
            listGroupsRules.ListChanged += containedList_ListChanged;

            listUserRules.ListChanged += containedList_ListChanged;

            listDeviceRules.ListChanged += containedList_ListChanged;

            listCustomRules.ListChanged += containedList_ListChanged;

            listScriptedRules.ListChanged += containedList_ListChanged;

            listProcessRules.ListChanged += containedList_ListChanged;
        }

        /// <summary>
        /// Raised only from the source-list handler, always as a Reset.
        /// </summary>
        public event ListChangedEventHandler ListChanged;

        #region Implemented members of IBindingList
        public void AddIndex(PropertyDescriptor property)
        {
        }

        /// <summary>
        /// Returns null since AllowNew is false; new rules enter through the configuration's typed
        /// lists.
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
        /// Searching is unsupported, in line with SupportsSearching returning false.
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

        #region Overrided members
        /// <summary>
        /// The base removal is not called, so the row disappears only when a source change rebuilds
        /// the list. Type tests run user, group, device, custom, scripted; anything else is cast to
        /// ProcessRule, and an item of another Rule type throws InvalidCastException.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            Rule item = this[index];

            var url = item as UserRule;
            if (url != null)
            {
                ownerConfiguration.UserRules.Remove(url);
                return;
            }

            var groupItem = item as GroupRule;
            if (groupItem != null)
            {
                ownerConfiguration.GroupRules.Remove(groupItem); 
                return;
            }

            var deviceItem = item as DeviceRule;
            if (deviceItem != null)
            {
                ownerConfiguration.DeviceRules.Remove(deviceItem);
                return;
            }

            var customItem = item as CustomRule;
            if (customItem != null)
            {
                ownerConfiguration.CustomRules.Remove(customItem);
                return;
            }

            var scriptedItem = item as ScriptedRule;
            if (scriptedItem != null)
            {
                ownerConfiguration.ScriptedRules.Remove(scriptedItem);
                return;
            }

            // Rule is a ProcessRule
            ownerConfiguration.ProcessRules.Remove((ProcessRule)item);
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Any source change leads to a full rebuild and a Reset with index -1, so binders reread
        /// all rows.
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
        /// Flags are read on every rebuild, so toggling one takes effect at the next source change;
        /// rules of disabled kinds stay in the configuration but are not listed. Example: one group
        /// rule, user rules disabled, two device rules gives the group rule index 0 and the device
        /// rules 1 and 2.
        /// </summary>
        private void InternalPopulate()
        {
            Clear();

            // Populate with user group rules
            if (FeatureVisibility.GroupRulesEnabled)
            {
                foreach (GroupRule groupRuleItem in ownerConfiguration.GroupRules)
                    Add(groupRuleItem);
            }

            // Populate with user rules 
            if (FeatureVisibility.UserRulesEnabled)
            {
                foreach (UserRule userRuleItem in ownerConfiguration.UserRules)
                    Add(userRuleItem);
            }

            // Populate with device rules 
            if (FeatureVisibility.DeviceRulesEnabled)
            {
                foreach (DeviceRule deviceRuleItem in ownerConfiguration.DeviceRules)
                    Add(deviceRuleItem);
            }

            //Populate with Custom Rules
            if (FeatureVisibility.CustomRulesEnabled)
            {
                foreach (CustomRule customRuleItem in ownerConfiguration.CustomRules)
                    Add(customRuleItem);
            }

            //Populate with Event Driven Rules
            if (FeatureVisibility.ScriptedRulesEnabled)
            {
                foreach (ScriptedRule scriptedRuleItem in ownerConfiguration.ScriptedRules)
                    Add(scriptedRuleItem);
            }

            if (FeatureVisibility.ProcessRulesEnabled)
            {
                // Populate with Process Start Rules
                foreach (ProcessRule pcr in ownerConfiguration.ProcessRules)
                    Add(pcr);
            }
        }

        /// <summary>
        /// The null check lets a rebuild run with no binder attached without throwing.
        /// </summary>
        private void InternalPropagateListChanged(object sender, ListChangedEventArgs e)
        {
            if (ListChanged != null)
                ListChanged(sender, e);
        }
        #endregion

    }
}
