/*
 * Builds a fixed two-level parent/child table over every value of URMControlPanelConstant and
 * answers lookups on it. The constructor calls Populate, which walks the enum once and adds one
 * ControlPanelAppletDetail per value to a private list. Known children get IsChild and their
 * parent's id, and known parents get IsParent. Values in no group keep both flags false and a
 * ParentID of cpladaptors. Find returns one entry by applet id, and FindChildren returns the
 * children of a parent. The list is the only state, so a second call to Populate adds every entry
 * again, and Find then throws on those duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AM.ObjectModel.Extensions
{
    /// <summary>
    /// Plain holder for one applet's place in the hierarchy. Until it is set, an entry is neither
    /// child nor parent, and both of its ids read as cpladaptors.
    /// </summary>
    public class ControlPanelAppletDetail
    {

        /// <summary>
        /// ControlPanel Applet being checked.
        /// </summary>
        public URMControlPanelConstant AppletID
        {
            get { return appletID; }
            set { appletID = value; }
        }

        /// <summary>
        /// Parent ControlPanel Applet for comparison.
        /// </summary>
        public URMControlPanelConstant ParentID
        {
            get { return parentID; }
            set { parentID = value; }
        }

        /// <summary>
        /// Indicates applet is child of parent.
        /// </summary>
        public Boolean IsChild
        {
            get { return child; }
            set { child = value; }
        }

        /// <summary>
        /// Indicates applet is parent of child/children.
        /// </summary>
        public Boolean IsParent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Because of these defaults, ParentID on a parent or ungrouped entry reads as cpladaptors,
        /// so ParentID means something only when IsChild is true.
        /// </summary>
        private URMControlPanelConstant appletID = URMControlPanelConstant.cpladaptors;
        private URMControlPanelConstant parentID = URMControlPanelConstant.cpladaptors;
        private Boolean child = false;
        private Boolean parent = false;

    }
    public class ControlPanelAppletHierarchy
    {

        /// <summary>
        /// Provides the ability to find an Applet and/or the parent of Applet.
        /// </summary>
        public ControlPanelAppletHierarchy()
        {
            // The list is filled here, so Find and FindChildren work as soon as construction ends.
            Populate();


        }
        /// <summary>
        /// Matches two ControlPanelAppletDetails Applet and Parent.
        /// </summary>
        /// <returns></returns>
        public ControlPanelAppletDetail Find(URMControlPanelConstant searchID)
        {

            // SingleOrDefault returns null when searchID has no entry, and throws when the list
            // holds more than one entry for that id.
            ControlPanelAppletDetail currentPanel = hierarchyList.SingleOrDefault(s => s.AppletID == searchID);

            return currentPanel;
        }

        /// <summary>
        /// Matches and returns a list of all children of a specific parent.
        /// </summary>
        /// <param name="parentID"></param>
        /// <returns>Child</returns>
        public List<ControlPanelAppletDetail> FindChildren(URMControlPanelConstant parentID)
        {
            // The IsChild test keeps out parents and ungrouped applets. Their ParentID is also
            // cpladaptors by default, so without it FindChildren(cpladaptors) would return them
            // too. FindAll already returns a new List, so callers can change the result without
            // touching hierarchyList.
            List<ControlPanelAppletDetail> children = hierarchyList.FindAll(c => c.ParentID == parentID && c.IsChild).ToList();

            return children;
        }

        /// <summary>
        /// Populates a list of Applets in correct heirarchy; Populated when this object is created
        /// Parents cares which their children, children care about parents.
        /// Each item is populated twice (ie with itself as child and itself as parent) to allow
        /// Comparison with the Tick, or not ticked.
        /// </summary>
        public void Populate()
        {
            // Enum.GetValues returns the values sorted by their numeric value, so entries are
            // appended in that order.
            foreach (URMControlPanelConstant e in Enum.GetValues(typeof(URMControlPanelConstant)))
            {
                ControlPanelAppletDetail newControlPanel = new ControlPanelAppletDetail();

                newControlPanel.AppletID = e;

                //Adapters
                if (e == URMControlPanelConstant.cpladaptorsNetworkDisableConnection
                    || e == URMControlPanelConstant.cpladaptorsAdvancedSharing
                    || e == URMControlPanelConstant.cpladaptorsNetworkConnectionProperties
                    || e == URMControlPanelConstant.cpladaptorsWirelessProfile
                    || e == URMControlPanelConstant.cpladaptorsWirelessPropertiesChars
                    || e == URMControlPanelConstant.cpladaptorsWirelessPropertiesCopyUSB)
                {
                    // Only the child records the link to its parent; the parent entry just gets
                    // IsParent and keeps the default ParentID.
                    newControlPanel.IsChild = true;
                    newControlPanel.ParentID = URMControlPanelConstant.cpladaptors;
                }
                else if (e == URMControlPanelConstant.cpladaptors)
                {
                    newControlPanel.IsParent = true;
                }


                //AddRemovePrograms
                else if (e == URMControlPanelConstant.cplAddRemoveProgramsChange
                    || e == URMControlPanelConstant.cplAddRemoveProgramsUninstallUpdate)
                {
                    newControlPanel.IsChild = true;
                    newControlPanel.ParentID = URMControlPanelConstant.cplAddRemovePrograms;
                }
                else if (e == URMControlPanelConstant.cplAddRemovePrograms)
                {
                    newControlPanel.IsParent = true;
                }

                //FireWall 
                else if (e == URMControlPanelConstant.cplFirewallSettingsActionCenter
                    || e == URMControlPanelConstant.cplFirewallSettingsControlPanel)
                {
                    newControlPanel.IsChild = true;
                    newControlPanel.ParentID = URMControlPanelConstant.cplFirewallSettings;
                }
                else if (e == URMControlPanelConstant.cplFirewallSettings)
                {
                    newControlPanel.IsParent = true;
                }

                //Explorer
                else if (e == URMControlPanelConstant.cplExplorerCheckDisk
                    || e == URMControlPanelConstant.cplExplorerEditGroupUser
                    || e == URMControlPanelConstant.cplExplorerPermissions
                    || e == URMControlPanelConstant.cplExplorerQuota
                    || e == URMControlPanelConstant.cplExplorerAdvancedSharing)
                {
                    newControlPanel.IsChild = true;
                    newControlPanel.ParentID = URMControlPanelConstant.cplExplorer;
                }
                else if (e == URMControlPanelConstant.cplExplorer)
                {
                    newControlPanel.IsParent = true;
                }

                //Indexing Options
                else if (e == URMControlPanelConstant.cplIndexingOptionsAdvanced
                    || e == URMControlPanelConstant.cplIndexingOptionsShowAllLocations
                    || e == URMControlPanelConstant.cplIndexingOptionsPause)
                {
                    newControlPanel.IsChild = true;
                    newControlPanel.ParentID = URMControlPanelConstant.cplIndexingOptions;
                }
                else if (e == URMControlPanelConstant.cplIndexingOptions)
                {
                    newControlPanel.IsParent = true;
                }

                //User Account Management
                else if (e == URMControlPanelConstant.cplUserAccounts)
                {
                    // This group tests the parent before its children, unlike the others. Each
                    // test matches one distinct value, so the order of the tests has no effect.
                    newControlPanel.IsParent = true;

                }
                else if (e == URMControlPanelConstant.cplUserAccountsUserAccountControl
                    || e == URMControlPanelConstant.cplUserAccountsManageUserAccounts)
                {
                    newControlPanel.IsChild = true;
                    newControlPanel.ParentID = URMControlPanelConstant.cplUserAccounts;
                }
                // Every enum value reaches this line, grouped or not, so each value gets exactly
                // one entry per Populate call.
                hierarchyList.Add(newControlPanel);
            }
        }

        /// <summary>
        /// Only state of the object. Populate appends to it, and nothing here ever clears it.
        /// </summary>
        private List<ControlPanelAppletDetail> hierarchyList = new List<ControlPanelAppletDetail>();
    }
}
