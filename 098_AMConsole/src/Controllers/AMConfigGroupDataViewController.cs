/*
 * Binds a group rule dictionary to a DevExpress grid, where each rule's security level is edited
 * in an unbound combo column and selected rules can be removed, renamed or followed to their node
 * in the parent navigation controller. WireRibbon builds the commands that CreateView and the
 * selection checks then enable or disable, so it is expected to run before CreateView. OnLoadView
 * then attaches the data and the grid events. Removal runs inside a transaction on the
 * dictionary's TransactionManager, and the removed names are recorded in the parent's
 * NodesToDelete list first. While any selected rule carries the well-known world SID, remove and
 * rename are disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Linq;
using AM;
using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Properties;
using AMConsole.Views;
using ValroTro.Aom;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using UIFramework;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Grid controller for group rules, which also exposes a help topic and lets callers pause
    /// redraw while they make bulk changes.
    /// </summary>
    public class AMConfigGroupDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        AM.GroupRuleDictionary data;
        private AMConfigGroupDataView _view;
        private readonly AMNavBarController parent;
        /// <summary>
        /// Rule count at which CreateView starts with remove disabled; a count of 0 disables it
        /// too.
        /// </summary>
        readonly int ONLY_EVERYONE_GROUP_LEFT = 1;

        #region Ribbon Commands
        SimpleCommand cmdAddRule;
        SimpleCommand cmdRenameRule;
        ContextCommandSet contextMenuItemsSelected;
        ContextCommandSet contextMenuNoSelection;
        SimpleCommand removeButtonCommand;
        #endregion


        public AMConfigGroupDataViewController(AMNavBarController parentController)
        {
            parent = parentController;
        }

        #region implementation of IGridUpdateHelper

        /// <summary>
        /// Explicit interface members forward to the protected redraw methods, so callers holding
        /// only IGridUpdateHelper can pause and resume drawing.
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
            SuspendDraw();
        }

        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }
        #endregion

        #region IHelpTopicSource Members

        string IHelpTopicSource.Topic
        {
            // Formatted with the invariant culture so the topic string is the same in every
            // locale.
            get { return (602).ToString(CultureInfo.InvariantCulture); }
        }
        #endregion

        #region implemation of BaseGridViewController

        public override UserControl View
        {
            get { return _view; }
        }

        public override string AutomationName
        {
            get { return "Group"; }
        }

        /// <summary>
        /// Called once when the object is first viewed. The view needs to be created and initialised from obj
        /// </summary>
        /// <param name="obj">The object</param>
        public override System.Object CreateView(object obj)
        {
            // A null argument and an object of the wrong type both end in the same
            // ArgumentNullException.
            data = obj as AM.GroupRuleDictionary;
            if (data == null)
            {
                throw new System.ArgumentNullException("obj");
            }

            // Registered under the "Configuration.GroupRules" key, the same key DestroyView uses
            // to remove it.
            data.TransactionManager.AddInternalValidatedHandler("Configuration.GroupRules", GroupRules_InternalValidated);

            // The view is built only once, so a repeat call returns the same view and adds no
            // second set of combo items.
            if (_view == null)
            {
                _view = new AMConfigGroupDataView();
                // With no rules, or a single one, nothing may be removed; this relies on
                // WireRibbon having created removeButtonCommand.
                if ((data.Count == ONLY_EVERYONE_GROUP_LEFT) || (data.Count == 0))
                {
                    removeButtonCommand.Enabled = false;
                }

                AddComboItems();
            }
            return _view;
        }

        /// <summary>
        /// Called when object is removed from the Console. Do any required clean up - disconnecting event listeners, for example
        /// </summary>
        public override void DestroyView()
        {
            // The validated handler is removed by the key it was registered with in CreateView.
            if (data.TransactionManager != null)
            {
                data.TransactionManager.RemoveInternalValidatedHandler("Configuration.GroupRules");
            }
            if (_view != null)
            {
                // Only the key handlers are detached here before the view is disposed and the
                // reference cleared, so a later CreateView builds a fresh view.
                _view.GridViewControl.KeyDown -= GridViewControl_KeyDown;
                _view.GridViewControl.KeyUp -= GridViewControl_KeyUp;
                _view.Dispose();
                _view = null;
            }
        }

        #endregion

        #region Event Listeners
        /// <summary>
        /// Called when object is being loaded into the console. Do any post-construction setup required.
        /// </summary>
        public override void OnLoadView(object sender, EventArgs e)
        {
            // The grid shows the dictionary's ArrayView, and the unbound column handler below
            // reads and writes rules through the same view by list index.
            _view.GridViewControl.DataSource = data.ArrayView;

            _view.GridView.CustomUnboundColumnData += groupRulesGridControl_CustomUnboundColumnData;
            _view.GridView.SelectionChanged += groupRulesGridControl_SelectionChangedHandler;
            _view.GridView.MouseUp += GridView_MouseUp;
            _view.GridViewControl.KeyDown += GridViewControl_KeyDown;
            _view.GridViewControl.KeyUp += GridViewControl_KeyUp;
            _view.HelpRequested += view_HelpRequested;
            _view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;


            // Tells the navigation controller that this controller is now the active one.
            parent.ControllerChanged(this);

            // Sets the remove and rename states for whatever selection the grid starts with.
            SelectedEveyoneGroupDisabledRename();

        }

        /// <summary>
        /// Called when the tab for this object is displayed in the console.
        /// Normally Used to connect Ribbon Commands.
        /// </summary>
        public override void WireRibbon()
        {
            // Create command set.
            commandSet = new SimpleCommandSet(this.GetType().Name + "RibbonCommands");

            // The remove command is shared by the ribbon set and the selected-rows context menu.
            removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);
            commandSet.Add(removeButtonCommand);

            this.cmdAddRule = new SimpleCommand("bbiAddGroupRuleContext", DummyHandler);
            // The rename command goes into neither the ribbon set nor a context menu here; only
            // its Enabled state is changed by the selection checks.
            cmdRenameRule = new SimpleCommand("Rename", OnRenameRuleClick, true);

            commandSet.Add(cmdAddRule);

            this.ActiveRibbonPage = "rulesPage";
            // Must follow the command creation above, because the context menus hold the command
            // objects just built.
            WireContextMenus();
        }


        #endregion

        #region Redraw

        protected void ResumeDraw()
        {
            // Rebinds the grid to the live dictionary after SuspendDraw bound it to a copy.
            this._view.GridViewControl.DataSource = data.ArrayView;
            _view.GridViewControl.ResumeLayout();
        }

        protected void SuspendDraw()
        {
            // Binding the grid to a clone keeps it showing a fixed copy while the live dictionary
            // changes during a batch; ResumeDraw switches back.
            GroupRuleDictionary draft = (GroupRuleDictionary)data.Clone();
            this._view.GridViewControl.DataSource = draft.ArrayView;
        }
        #endregion

        #region Public Methods
        public void ClearSelection()
        {
            this._view.GridView.ClearSelection();
        }
        #endregion

        #region Private Helper Methods

        private void AddComboItems()
        {
            ImageComboBoxItemCollection icbic = _view.SecurityItems;

            // BeginUpdate and EndUpdate batch the four additions into one update of the combo
            // list.
            icbic.BeginUpdate();
            // Each item pairs a resource caption with a SecurityLevel value, which is what the
            // unbound column handler casts e.Value back to.
            icbic.Add(new ImageComboBoxItem(Resources.SecurityLevelRestricted,SecurityLevel.Restricted));
            icbic.Add(new ImageComboBoxItem(Resources.SecurityLevelSelfAuthorizing,SecurityLevel.SelfAuthorizing));
            icbic.Add(new ImageComboBoxItem(Resources.SecurityLevelAuditOnly,SecurityLevel.AuditOnly));
            icbic.Add(new ImageComboBoxItem(Resources.SecurityLevelUnrestricted,SecurityLevel.Unrestricted));
            icbic.EndUpdate();
        }

        private void DeleteSelectedRules()
        {
            List<GroupRule> selectedGroups;
            // Returns the data source indexes as a sorted string for RemoveMultiple, and the
            // selected rules for the prompt and the parent's delete list.
            string ruleIndexes = GetSelectedGroups(out selectedGroups);

            if (selectedGroups.Count > 0)
            {
                string caption = Resources.RemoveRuleCaption;
                string text;

                // One rule gets a prompt naming it; several get a generic prompt.
                if (selectedGroups.Count == 1)
                {
                    string groupName = selectedGroups[0].Name;
                    text = string.Format(CultureInfo.CurrentCulture, Resources.RemoveSelectedRuleText, groupName);
                }
                else
                {
                    text = Resources.RemoveSelectedRulesText;
                }

                if (XtraMessageBox.Show(_view, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A removal of several rules opens a transaction with a resource description;
                    // a single removal opens one with no argument.
                    if (selectedGroups.Count > 1)
                    {
                        this.data.TransactionManager.BeginTransaction(Resources.RemoveGroupRulesMultiple);
                    }
                    else
                    {
                        this.data.TransactionManager.BeginTransaction();
                    }
                    // The names are handed to the parent before the rows are removed, while the
                    // rule objects are still at hand.
                    SetNodesToDelete(selectedGroups);
                    this.data.ArrayView.RemoveMultiple(ruleIndexes);

                    this.data.TransactionManager.Commit();

                    // After removal the grid's focused row is selected again so something stays
                    // selected; this is skipped when no rules remain.
                    if (data.Count != 0)
                    {
                        int focusedRow = _view.GridView.FocusedRowHandle;
                        _view.GridView.SelectRow(focusedRow);
                    }
                }
            }
            // Runs whether or not the user confirmed, so an empty dictionary always leaves remove
            // disabled.
            if (data.Count == 0)
            {
                this.removeButtonCommand.Enabled = false;
            }
        }

        private void DummyHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no view or no selected rows this returns an empty string and an empty list.
        /// </summary>
        private string GetSelectedGroups(out List<GroupRule> selectedGroups)
        {
            selectedGroups = new List<GroupRule>();
            string indexes = string.Empty;
            if (_view != null)
            {
                // Row handles from the grid are converted to data source indexes, because sorting
                // or grouping makes handles differ from positions in ArrayView.
                ColumnView gridView = _view.GridViewControl.MainView as ColumnView;
                int selectedCount = gridView.SelectedRowsCount;
                if (selectedCount > 0)
                {
                    int[] indexArray = gridView.GetSelectedRows();
                    int[] dataSourceIndexes = new int[selectedCount];
                    for (int i = 0; i < selectedCount; i++)
                    {
                        dataSourceIndexes[i] = gridView.GetDataSourceRowIndex(indexArray[i]);
                    }
                    // The index string is sorted ascending, while selectedGroups keeps the order
                    // of the grid's selection.
                    indexes = ArraySorter.SortAscendingValuesToString(dataSourceIndexes);

                    foreach (int index in indexArray)
                    {
                        selectedGroups.Add(this.data.ArrayView[gridView.GetDataSourceRowIndex(index)]);
                    }
                }
            }
            return indexes;
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(e.X, e.Y);
            }
        }

        private void GridViewControl_DoubleClick(object sender, EventArgs e)
        {
            DXMouseEventArgs DXargs = e as DXMouseEventArgs;
            // A hit test at the click point decides whether the double-click landed on the column
            // header panel or on the rows.
            GridHitInfo hitInfo = _view.GridViewControl.MainView.CalcHitInfo(new Point(DXargs.X, DXargs.Y)) as GridHitInfo;

            if (hitInfo.InColumnPanel)
            {
                if (hitInfo.Column != null)
                {
                    // Fit column to best width if double click was on the column header.
                    hitInfo.Column.BestFit();
                }
            }
            else
            {
                List<GroupRule> selectedGroups;
                GetSelectedGroups(out selectedGroups);
                // Only a single selected rule leads to its node; with several selected, or none,
                // the double-click does nothing.
                if (selectedGroups.Count == 1)
                {
                    parent.SelectParentNodeFor(selectedGroups[0]);
                }
            }
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The check also refreshes the command states, and any selected world-SID rule
                // blocks the whole deletion.
                if (SelectedEveyoneGroupDisabledRename())
                {
                    return;
                }
                DeleteSelectedRules();
            }
        }

        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {

            // The Apps key opens the context menu from the keyboard at a point derived from the
            // selection instead of the mouse.
            if (e.KeyCode == Keys.Apps)
            {
                ColumnView gridView = _view.GridViewControl.MainView as ColumnView;
                // These coordinates are used when no selected row is visible.
                int x = 5;
                int y = 5;
                if (gridView != null)
                {
                    int[] selectedRows = gridView.GetSelectedRows();
                    foreach (int rowIndex in selectedRows)
                    {
                        // The menu is centred on the first selected row that is visible; for
                        // bounds Left 0, Right 400, Top 40, Bottom 60 the point is (200, 50).
                        if (_view.GridView.IsRowVisible(rowIndex) == RowVisibleState.Visible)
                        {
                            GridRowInfo rowInfo = (_view.GridView.GetViewInfo() as GridViewInfo).GetGridRowInfo(rowIndex);
                            x = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                            y = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }
                ShowContextMenu(x, y);
                // Marks the key as handled once the menu has been shown.
                e.Handled = true;
            }
        }

        private void GroupRules_InternalValidated(object sender, ValroTro.Aom.Transactions.InternalValidatedEventArgs eventArgs)
        {
            // After a validated change to the group rules, remove is enabled exactly when at least
            // one rule remains.
            removeButtonCommand.Enabled = (data.Count != 0);
        }

        private void groupRulesGridControl_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // The security level column is not bound to a data field, so the grid asks this
            // handler for each cell value and passes each edit back.
            if (e.Column.Name == "columnGroupSecurityLevel")
            {
                if (e.IsGetData)
                {
                    // ListSourceRowIndex is a position in ArrayView, not a grid row handle, so it
                    // can be used with GetAt directly.
                    GroupRule groupRule = this.data.ArrayView.GetAt(e.ListSourceRowIndex);

                    e.Value = groupRule.SecurityLevel;
                }
                else if (e.IsSetData)
                {
                    GroupRule groupRule = this.data.ArrayView.GetAt(e.ListSourceRowIndex);

                    // The editor value is the SecurityLevel stored in the combo item, so the cast
                    // is a direct unboxing.
                    SecurityLevel value = (SecurityLevel)e.Value;
                    groupRule.SecurityLevel = value;
                }
            }
        }

        private void groupRulesGridControl_SelectionChangedHandler(object sender, SelectionChangedEventArgs e)
        {
            SelectedEveyoneGroupDisabledRename();
        }

        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            DeleteSelectedRules();
        }

        private void OnRenameRuleClick(object sender, EventArgs e)
        {
            List<GroupRule> selectedGroups;
            this.GetSelectedGroups(out selectedGroups);
            if (selectedGroups.Count == 1)
            {
                parent.InternalRenameRule(false, selectedGroups[0], RenameExtended.RuleArea.Group);
            }
        }



        private bool SelectedEveyoneGroupDisabledRename()
        {
            // Both commands are re-enabled first, so an empty selection or one without a world-SID
            // rule leaves them enabled and returns false.
            removeButtonCommand.Enabled = true;
            cmdRenameRule.Enabled = true;
            List<GroupRule> groups;
            GetSelectedGroups(out groups);

            foreach (var group in groups)
            {
                // The first selected rule with the well-known world SID disables remove and rename
                // and returns true, which the Delete key handler uses to cancel.
                if (SIDIdentifier.IsValidWellKnownSID(group.SID, System.Security.Principal.WellKnownSidType.WorldSid))
                {
                    removeButtonCommand.Enabled = false;
                    cmdRenameRule.Enabled = false;
                    return true;
                }
            }
            return false;
        }

        private void SetNodesToDelete(List<GroupRule> selectedGroups)
        {
            // Cleared first so names from an earlier removal are not carried over; rules are
            // recorded by name.
            parent.NodesToDelete.Clear();
            foreach (var item in selectedGroups)
            {
                parent.NodesToDelete.Add(item.Name);
            }
        }

        private void ShowContextMenu(int xPosition, int yPosition)
        {
            // A hit on a column header shows no menu at all.
            GridHitInfo info = _view.GridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;
            if (!info.InColumn)
            {
                // int.MinValue is the grid's invalid row handle, so the click was below or between
                // the rows and only the add command is offered.
                if (info.RowHandle == int.MinValue)// Empty space, no rows selected
                {
                    contextMenuNoSelection.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                    return;
                }
                else // Rows are selected.
                {
                    contextMenuItemsSelected.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                }
            }
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Passes the controller itself, which implements IHelpTopicSource.
            HelpLinkResolver.Launch(this);
        }

        private void WireContextMenus()
        {
            // Both menu names are prefixed with the class name, as is the ribbon command set's
            // name.
            this.contextMenuNoSelection = new ContextCommandSet(this.GetType().Name + "contextMenuNoSelection");
            this.contextMenuNoSelection.AddRange(new CommandNode[] { this.cmdAddRule });

            this.contextMenuItemsSelected = new ContextCommandSet(this.GetType().Name + "contextMenuItemsSelected");
            // The selected-rows menu shares the same add and remove command objects used by the
            // ribbon.
            this.contextMenuItemsSelected.AddRange(new CommandNode[] { this.cmdAddRule, this.removeButtonCommand });
        }

        #endregion
    }
}
