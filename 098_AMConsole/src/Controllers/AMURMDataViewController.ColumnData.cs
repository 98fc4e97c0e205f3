/*
 * Fills the policy drop-down lists and supplies the display values for the application and
 * self-elevation rule grids. AddComboItems rebuilds four image combo item collections on the view:
 * the application list comes from the configuration's URM policies, and the other three are fixed
 * two-entry lists. The unbound-column handlers map each grid row through ListSourceRowIndex to an
 * item in a bindable source and pick a value by column name. Any column they don't match gets a
 * rule item order, which the group-row draw handler turns back into a phrase. The header draw and
 * resize handlers share ApplicationColumnHeaderRegion and ApplicationFirstColumnHeader: the region
 * is captured once, then kept as wide as the grid control.
 */
using AM;
using DevExpress.Data.Utils.ServiceGenerator.Examples.General;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using AMConsole.Helper_Classes;
using AMConsole.Help;
using AMConsole.Utilities;
using AMConsole.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ValroTro.Aom.Generic;
using System.Security.Policy;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Controllers;

namespace AMConsole.Controllers
{
    public partial class AMURMDataViewController : BaseGridViewController, ISetItemFocus, AMConsole.Help.IHelpTopicSource, IGridUpdateHelper, IACEventDragDropHandler
    {
        #region --------- PRIVATE MEMBER VARIABLES ---------

        /// <summary>
        /// Holds the flags and lists that describe an operation's outcome. The three lists are
        /// readonly and created with the object, so they are never null; callers add to them rather
        /// than replace them.
        /// </summary>
        private sealed class PasteResult
        {
            public bool m_bContainsInvalidItems;

            public bool m_bContainsANACItems;

            /// <summary>
            /// Rule items found to be duplicates, kept as objects rather than names.
            /// </summary>
            public readonly List<RuleItem> m_duplicateItems = new List<RuleItem>();

            public readonly List<string> m_conflictPolicies = new List<string>();

            public readonly List<string> m_invalidGroupRefs = new List<string>();

            public bool m_bIncorrectFileType;
        }

        #endregion

        #region --------- PRIVATE METHODS ---------

        /// <summary>
        /// Repopulates the view's four policy combo item collections from scratch. Each collection
        /// is cleared first, so repeated calls do not stack duplicate entries.
        /// </summary>
        private void AddComboItems() {
            DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection AMURMDataView_StandardApplicationPolicyItems = this.m_view.ApplicationPolicyItems;
            DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection AMURMDataView_StandardComponentBuiltinPolicyItems = this.m_view.ComponentBuiltinPolicyItems;
            DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection AMURMDataView_StandardSystemControlBuiltinPolicyItems = this.m_view.SystemControlBuiltinPolicyItems;
            DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection AMURMDataView_ProcessTerminationBuiltinPolicyItems = this.m_view.ProcessTerminationBuiltinPolicyItems;

            // The application list is rebuilt only when policies exist. With zero policies it is
            // neither cleared nor refilled, so any earlier items remain.
            if (this.m_config.URMPolicies.Count > 0) {
                // BeginUpdate/EndUpdate batch the Clear and Adds, so the editor refreshes once
                // instead of after every change.
                AMURMDataView_StandardApplicationPolicyItems.BeginUpdate();
                AMURMDataView_StandardApplicationPolicyItems.Clear();
                // The built-in policy is looked up by its fixed key, and a null result just omits
                // the entry. The entry shows a localized phrase but stores the policy's Name as
                // its value. The two built-ins are added first so they head the list.
                AM.URMPolicy oBuiltinElevate = this.m_config.URMPolicies["516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMIN"];
                if (!(oBuiltinElevate == null)) {
                    AMURMDataView_StandardApplicationPolicyItems.Add(new ImageComboBoxItem(AM.Language.Phrase.BuiltinElevate, oBuiltinElevate.Name));
                }
                AM.URMPolicy oBuiltinRestrict = this.m_config.URMPolicies["516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMINRESTRICT"];
                if (!(oBuiltinRestrict == null)) {
                    AMURMDataView_StandardApplicationPolicyItems.Add(new ImageComboBoxItem(AM.Language.Phrase.BuiltinRestrict, oBuiltinRestrict.Name));
                }
                // User-defined policies follow in collection order, each using its name as both
                // text and value. Other policy types are skipped here because the built-ins were
                // added above.
                foreach (AM.URMPolicy oURMPolicy in this.m_config.URMPolicies) {
                    if (oURMPolicy.PolicyType == AM.URMPolicyType.UserDefined) {
                        AMURMDataView_StandardApplicationPolicyItems.Add(new ImageComboBoxItem(oURMPolicy.Name, oURMPolicy.Name));
                    }
                }
                AMURMDataView_StandardApplicationPolicyItems.EndUpdate();
            }

            // The remaining lists do not depend on the configuration and are always rebuilt. Their
            // values are ControlPanelURMPolicy constants rather than policy names.
            AMURMDataView_StandardComponentBuiltinPolicyItems.BeginUpdate();
            AMURMDataView_StandardComponentBuiltinPolicyItems.Clear();
            AMURMDataView_StandardComponentBuiltinPolicyItems.Add(new ImageComboBoxItem(AM.Language.Phrase.BuiltinElevate, AM.ControlPanelURMPolicy.BuiltinElevate));
            AMURMDataView_StandardComponentBuiltinPolicyItems.Add(new ImageComboBoxItem(AM.Language.Phrase.BuiltinRestrict, AM.ControlPanelURMPolicy.BuiltinRestrict));
            AMURMDataView_StandardComponentBuiltinPolicyItems.EndUpdate();

            AMURMDataView_StandardSystemControlBuiltinPolicyItems.BeginUpdate();
            AMURMDataView_StandardSystemControlBuiltinPolicyItems.Clear();
            AMURMDataView_StandardSystemControlBuiltinPolicyItems.Add(new ImageComboBoxItem(AM.Language.Phrase.BuiltinElevate, AM.ControlPanelURMPolicy.BuiltinElevate));
            AMURMDataView_StandardSystemControlBuiltinPolicyItems.Add(new ImageComboBoxItem(AM.Language.Phrase.BuiltinRestrict, AM.ControlPanelURMPolicy.BuiltinRestrict));
            AMURMDataView_StandardSystemControlBuiltinPolicyItems.EndUpdate();

            // Process termination offers Default and Restrict, not Elevate and Restrict.
            AMURMDataView_ProcessTerminationBuiltinPolicyItems.BeginUpdate();
            AMURMDataView_ProcessTerminationBuiltinPolicyItems.Clear();
            AMURMDataView_ProcessTerminationBuiltinPolicyItems.Add(new ImageComboBoxItem(AM.Language.Phrase.BuiltinDefault, AM.ControlPanelURMPolicy.BuiltinDefault));
            AMURMDataView_ProcessTerminationBuiltinPolicyItems.Add(new ImageComboBoxItem(AM.Language.Phrase.BuiltinRestrict, AM.ControlPanelURMPolicy.BuiltinRestrict));
            AMURMDataView_ProcessTerminationBuiltinPolicyItems.EndUpdate();
        }

        /// <summary>
        /// Keeps the captured header region's width equal to the grid control's current width.
        /// </summary>
        private void ApplicationGridViewControl_Resize(object sender, EventArgs e)
        {
            ApplicationColumnHeaderRegion.Width = m_view.ApplicationGridViewControl.Width;
        }

        private void ApplicationGridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {

            // The group row's EditValue is cast to RuleItemOrder and converted to its phrase, so
            // the heading shows text instead of the raw enum value.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            info.GroupText = RuleItemGridController.RuleItemOrderToPhrase((RuleItemGridController.RuleItemOrder)info.EditValue);
        }
        private void ApplicationColumnView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {

            // The row index points into applicationBindableSource; each entry is treated as a
            // URMRuleItemPolicy wrapping an application and a policy.
            AM.URMRuleItemPolicy oApplicationRuleItem = applicationBindableSource[e.ListSourceRowIndex] as URMRuleItemPolicy;

            // Column names are compared case-insensitively, so "COLCUSTOMPATH" also matches.
            if (String.Compare(e.Column.Name, "colCustomPath", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
            {
                // A group reference shows its group name. Every other application shows its Path,
                // whether or not it carries arguments.
                if ((oApplicationRuleItem.Application is ApplicationGroupReference))
                {
                    e.Value = ((ApplicationGroupReference)oApplicationRuleItem.Application).Group;
                }
                else if (oApplicationRuleItem.Application is RuleItemWithArguments)
                {
                    e.Value = oApplicationRuleItem.Application.Path;
                }
                else
                {
                    e.Value = oApplicationRuleItem.Application.Path;
                }
            }
            else if ((String.Compare(e.Column.Name, "colOptions", true, System.Globalization.CultureInfo.CurrentCulture) == 0))
            {
                // The options column carries no data value.
                e.Value = null;
            }
            else if ((String.Compare(e.Column.Name, "colURMPolicy", true, System.Globalization.CultureInfo.CurrentCulture) == 0))
            {
                string columnText;
                // The text depends on the policy type. Built-in elevate and restrict show
                // localized phrases, user-defined policies show the name from Policy.Policy, and
                // any other type shows an empty string.
                if (oApplicationRuleItem.Policy.PolicyObject.PolicyType == AM.URMPolicyType.BuiltInElevateAdmin)
                {
                    columnText = AM.Language.Phrase.BuiltinElevate;
                }
                else if (oApplicationRuleItem.Policy.PolicyObject.PolicyType == AM.URMPolicyType.BuiltInRestrictAdmin)
                {
                    columnText = AM.Language.Phrase.BuiltinRestrict;
                }
                else if ((oApplicationRuleItem.Policy.PolicyObject.PolicyType == AM.URMPolicyType.UserDefined))
                {
                    columnText = oApplicationRuleItem.Policy.Policy;
                }
                else
                {
                    columnText = String.Empty;
                }
                e.Value = columnText;
            }
            else if (String.Compare(e.Column.Name, "colCustomDescription", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
            {
                // A group's description is shown only when it differs from the default group
                // description; otherwise e.Value is left unassigned.
                if ((oApplicationRuleItem.Application is ApplicationGroupReference))
                {
                    if (!(oApplicationRuleItem.Application as ApplicationGroupReference).GroupObject.Description.Equals(AM.Language.Phrase.DefaultAppGroupDescription))
                    {
                        e.Value = (oApplicationRuleItem.Application as ApplicationGroupReference).GroupObject.Description;
                    }
                }
                else
                {
                    e.Value = oApplicationRuleItem.Application.Description;
                }
            }
            else
            {
                // Every unmatched column receives the item's rule item order, the value the
                // group-row handler converts to a phrase.
                e.Value = RuleItemGridController.RuleItemTypeToRuleItemOrder(oApplicationRuleItem);
            }

        }

        /// <summary>
        /// Only a draw that happens while ApplicationFirstColumnHeader is set captures the header
        /// region.
        /// </summary>
        private void ApplicationGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (ApplicationFirstColumnHeader)
            {
                // The region takes its position and height from the header bounds but its width
                // from the grid control.
                ApplicationColumnHeaderRegion = e.Bounds;
                ApplicationColumnHeaderRegion.Width = m_view.ApplicationGridViewControl.Width;
            }
            // Cleared after every header draw, so later headers cannot overwrite the captured
            // region.
            ApplicationFirstColumnHeader = false;
        }

        /// <summary>
        /// Mirrors the application handler, but each row is the rule item itself rather than a
        /// policy wrapper, and there is no policy or options column.
        /// </summary>
        private void SelfElevationColumnView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // oRuleItem is read before the column test because both local functions and the
            // fallback branch use it.
            var oRuleItem = this.selfElevationBindableSource[e.ListSourceRowIndex];

            if (String.Compare(e.Column.Name, "colCustomPath", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
            {
                GetColumnNamePath();
            }
            else if (String.Compare(e.Column.Name, "colCustomDescription", true, System.Globalization.CultureInfo.CurrentCulture) == 0)
            {
                GetColumnNameDescription();
            }
            else
            {
                e.Value = RuleItemGridController.RuleItemTypeToRuleItemOrder(oRuleItem);
            }

            // These local functions capture oRuleItem and e, so they write straight into the
            // event's Value.
            void GetColumnNamePath()
            {
                // A successful cast to ApplicationGroupReference selects the group name; any other
                // item shows its Path.
                ApplicationGroupReference oGroupReference = oRuleItem as ApplicationGroupReference;
                if (oGroupReference != null)
                {
                    e.Value = oGroupReference.Group;
                }
                else
                {
                    e.Value = oRuleItem.Path;
                }
            }

            // A group reference's default description is hidden by leaving e.Value unset, the same
            // rule the application grid applies.
            void GetColumnNameDescription()
            {
                ApplicationGroupReference oGroupReference = oRuleItem as ApplicationGroupReference;
                if (oGroupReference != null)
                {
                    if (!oGroupReference.GroupObject.Description.Equals(AM.Language.Phrase.DefaultAppGroupDescription))
                    {
                        e.Value = oGroupReference.GroupObject.Description;
                    }
                }
                else
                {
                    // A null description is normalized to an empty string, so the cell never
                    // receives null for a non-group item.
                    if (String.IsNullOrEmpty(oRuleItem.Description))
                    {
                        e.Value = "";
                    }
                    else
                    {
                        e.Value = oRuleItem.Description;
                    }
                }
            }
        }
        #endregion

    }
}
