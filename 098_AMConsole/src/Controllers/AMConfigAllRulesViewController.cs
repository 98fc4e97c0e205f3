/*
 * Shows every rule of a Configuration in one DevExpress grid, grouped by rule kind, where security
 * levels can be edited in place, rules can be removed and a context menu offers add and remove
 * commands. WireRibbon must run before CreateView, because it creates the remove command that
 * CreateView and the context menus use. CreateView stores the Configuration, hooks its transaction
 * validation for all six rule collections and builds the view once. OnLoadView then binds a
 * BindableRuleCollection to the grid and wires the mouse and key handlers, and DestroyView undoes
 * the hooks and disposes the view. The remove command's Enabled state and the
 * _groupEveryoneRuleSelected flag are shared state, recomputed on focus changes, removals and
 * validated transactions, so that the world-SID group rule cannot be removed. A removal asks for
 * confirmation, puts the rule names in the nav bar's NodesToDelete and then removes each rule from
 * the bound collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.ObjectModel;
using AMConsole.Helper_Classes;
using AMConsole.Help;
using AMConsole.Properties;
using AMConsole.Views;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Ribbons.Command;
using Configuration = AM.Configuration;
using ValroTro.Aom;
using ValroTro.Aom.Events;
using ValroTro.Aom.Transactions;

namespace AMConsole.Controllers
{
    public class AMConfigAllRulesViewController : UIFramework.Controllers.BaseGridViewController, IHelpTopicSource
    {
        #region Member Variables

        /// <summary>
        /// Told about this controller when its view loads, asked to show a rule's node on
        /// double-click, and given the names of rules about to be removed.
        /// </summary>
        private readonly AMNavBarController _navBarController;
        /// <summary>
        /// Grid data source wrapping _data, created in OnLoadView. It stays null until then, which
        /// GetSelectedItems and SelectRule check for.
        /// </summary>
        private BindableRuleCollection _bindableSource;
        /// <summary>
        /// The Configuration passed to CreateView. It is null when that argument was not a
        /// Configuration.
        /// </summary>
        private Configuration _data;
        
        // Set to true if the "Everyone" group rule is selected
        private bool _groupEveryoneRuleSelected;

        /// <summary>
        /// Created in WireRibbon and shared by the ribbon and the selection context menu, so
        /// turning it on or off affects both.
        /// </summary>
        private UIFramework.Ribbons.Command.SimpleCommand _removeButtonCommand; 

        /// <summary>
        /// Created once by CreateView and set back to null by DestroyView, so a later CreateView
        /// builds a new view.
        /// </summary>
        private AMConfigAllRulesView _view;
       
        #endregion

        /// <summary>
        /// Attached in OnLoadView. It passes this controller, which implements IHelpTopicSource, to
        /// the help launcher.
        /// </summary>
        private void  _view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AMConsole.Help.HelpLinkResolver.Launch(this);
        }

        string IHelpTopicSource.Topic
        {
            get
            {
                // Fixed topic number, formatted with the invariant culture so the text does not
                // depend on the user's locale.
                return 601.ToString(CultureInfo.InvariantCulture);
            }
        }

        #region Constructors

        public AMConfigAllRulesViewController(AMNavBarController navBar)
        {
            // Only the nav bar is kept here. Data and view come later through CreateView.
            _navBarController = navBar;
        }

        #endregion

        public override UserControl View
        {
            get { return this._view; }
        }

        public override String AutomationName
        {
            get
            {
                return "RuleSets";
            }
        }

        public override object CreateView(object obj)
        {
            // A non-Configuration argument leaves _data null. Nothing is then registered or built,
            // and the current _view is returned.
            this._data = obj as Configuration;
            if ( this._data != null )
            {
                // set up transaction managers for each type of rule so we can handle things like add commands
                this._data.TransactionManager.AddInternalValidatedHandler("Configuration.GroupRules", this.SummaryRules_InternalValidated);
                // All six collections send their validations to the same handler, which recomputes
                // the remove command and focuses inserted rules.
                this._data.TransactionManager.AddInternalValidatedHandler("Configuration.UserRules", this.SummaryRules_InternalValidated);
                this._data.TransactionManager.AddInternalValidatedHandler("Configuration.DeviceRules", this.SummaryRules_InternalValidated);
                this._data.TransactionManager.AddInternalValidatedHandler("Configuration.CustomRules", this.SummaryRules_InternalValidated);
                this._data.TransactionManager.AddInternalValidatedHandler("Configuration.ScriptedRules", this.SummaryRules_InternalValidated);
                this._data.TransactionManager.AddInternalValidatedHandler("Configuration.ProcessRules", this.SummaryRules_InternalValidated);

                // The view is built only on the first call. Later calls register the handlers
                // again but reuse the existing view.
                if ( this._view == null )
                {
                    this._view = new AMConfigAllRulesView();
                    // With no rules of any kind there is nothing to remove. This needs
                    // _removeButtonCommand, which WireRibbon must already have created.
                    if (this._data.GroupRules.Count == 0 && this._data.UserRules.Count == 0 && this._data.DeviceRules.Count == 0 &&
                        this._data.CustomRules.Count == 0 && this._data.ScriptedRules.Count == 0 && this._data.ProcessRules.Count == 0)
                    {
                        this._removeButtonCommand.Enabled = false;
                    }
                    // Both security combo lists are filled before the grid asks for an editor. The
                    // CustomRowCellEdit handler picks one of them per row.
                    this.AddComboItems();
                    this._view.GridView.CustomRowCellEdit += this.GridView_CustomRowCellEdit;
                }
            }
            return this._view;
        }

        public override void DestroyView()
        {
            // Handlers are removed by collection key, the same six keys CreateView registered.
            if (this._data.TransactionManager != null)
            {
                this._data.TransactionManager.RemoveInternalValidatedHandler("Configuration.GroupRules");
                this._data.TransactionManager.RemoveInternalValidatedHandler("Configuration.UserRules");
                this._data.TransactionManager.RemoveInternalValidatedHandler("Configuration.DeviceRules");
                this._data.TransactionManager.RemoveInternalValidatedHandler("Configuration.CustomRules");
                this._data.TransactionManager.RemoveInternalValidatedHandler("Configuration.ScriptedRules");
                this._data.TransactionManager.RemoveInternalValidatedHandler("Configuration.ProcessRules");
            }

            if ( this._view != null )
            {
                this._view.Dispose();
                this._view = null;
            }
        }

        public override void OnLoadView(object sender, EventArgs e)
        {
            // The source has to exist before SetupGrid, because SetupGrid makes it the grid's
            // DataSource.
            this._bindableSource = new BindableRuleCollection(this._data);
            this.SetupGrid();
            this._view.SummaryGrid.KeyDown += GridViewControl_KeyDown;
            this._view.SummaryGrid.KeyUp += GridViewControl_KeyUp;
            this._view.SummaryGrid.DoubleClick += this.SummaryGrid_DoubleClick;
            this._view.SummaryGrid.MouseUp += this.SummaryGrid_MouseUp;
            // Lets the nav bar know that this controller's view is now the active one.
            this._navBarController.ControllerChanged(this);

            this._view.HelpRequested += new System.Windows.Forms.HelpEventHandler(this._view_HelpRequested);
        }

        public override void WireRibbon()
        {
            // The command set is named after the concrete type, for example
            // "AMConfigAllRulesViewControllerRibbonCommands".
            this.commandSet = new SimpleCommandSet( this.GetType().Name + "RibbonCommands" );
            // The remove command has to exist before WireContextMenus runs, because the selection
            // menu holds this same instance.
            this._removeButtonCommand = new UIFramework.Ribbons.Command.SimpleCommand("bbiRemoveRule", this.On_bbiRemoveRule_Click);
            this.commandSet.Add(this._removeButtonCommand);

            this.ActiveRibbonPage = "rulesPage";

            this.WireContextMenus();
        }

        /// <summary>
        /// Click handler for the six context-menu add commands. It does nothing itself.
        /// </summary>
        private void DummyHandler(object sender, EventArgs e)
        {
        }

        private UIFramework.Ribbons.Command.ContextCommandSet contextMenuItemsSelected;
        private UIFramework.Ribbons.Command.ContextCommandSet contextMenuNoSelection;

		/// <summary>
		/// event fired for each row of the summary datasource
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GridView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
		{
			// Only the security column gets a row-specific editor. Other columns keep their
			// default editors.
			if (e.Column.FieldName.Equals("SecurityLevels"))
			{
                // Check the grid position of this item
			    if (sender is GridView gridView)
			    {
			        if (gridView.GetRow(e.RowHandle) is ProcessRule)
				    {
					    // ProcessRule rows get the shorter list, which has no SelfAuthorizing
					    // entry (see AddComboItems).
					    e.RepositoryItem = this._view.RepositoryComboNoSAUSecurityItems;
				    }
				    else
				    {
					    e.RepositoryItem = this._view.RepositoryComboSecurityItems;
				    }
			    }
			}
		}

        /// <summary>
        /// Displays the context menu for the summary grid.
        /// </summary>
        /// <param name="xPosition"></param>
        /// <param name="yPosition"></param>
        private void ShowContextMenu(int xPosition, int yPosition)
        {
            // Check whether the mouse is over a row and display the proper context menu.
            if (_view.SummaryGrid.MainView.CalcHitInfo(new Point(xPosition, yPosition)) is GridHitInfo hitInfo)
            {
                // Clicks on column headers get no menu.
                if (hitInfo.InColumn == false)
                {
                    // Mouse is out of groups (no selection) -- it is in empty area of gridview:
                    if (hitInfo.RowHandle == GridControl.InvalidRowHandle)
                    {
                        // Empty grid area: this menu holds only the six add commands.
                        this.contextMenuNoSelection.Show(this._view.SummaryGrid, new Point(xPosition, yPosition));
                    }
                    else
                    {
                        // Any row hit: this menu adds a separator and the shared remove command,
                        // whose Enabled state is already set.
                        this.contextMenuItemsSelected.Show(this._view.SummaryGrid, new Point(xPosition, yPosition));
                    }
                }
            }
        }

        // handles right clicks
        void SummaryGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // Ensure that this is a right-click...
            if (e.Button == MouseButtons.Right)
            {
               // e.X and e.Y are relative to the grid control, which is also the control the menu
               // is shown on.
               this.ShowContextMenu(e.X, e.Y);
            }
        }

        /// <summary>
        /// Both menus hold the same six add command instances. Only the selection menu adds the
        /// separator and _removeButtonCommand.
        /// </summary>
        private void WireContextMenus()
        {
            CommandSeparator removeSeparator = new CommandSeparator();
            SimpleCommand addUserRuleCommand = new SimpleCommand("bbiAddUserRuleContext", this.DummyHandler);
            SimpleCommand addGroupRuleCommand = new SimpleCommand("bbiAddGroupRuleContext", this.DummyHandler);
            SimpleCommand addDeviceRuleCommand = new SimpleCommand("bbiAddDeviceRuleContext", this.DummyHandler);
            SimpleCommand addCustomRuleCommand = new SimpleCommand("bbiAddCustomRuleContext", this.DummyHandler);
            SimpleCommand addScriptedRuleCommand = new SimpleCommand("bbiAddScriptedRuleContext", this.DummyHandler);
            SimpleCommand addProcessRuleCommand = new SimpleCommand("bbiAddProcessRuleContext", this.DummyHandler);

            // Set up menu without any selection...
            this.contextMenuNoSelection = new ContextCommandSet(this.GetType().Name + "contextMenuNoSelection");
            this.contextMenuNoSelection.Add(addGroupRuleCommand);
            this.contextMenuNoSelection.Add(addUserRuleCommand);
            this.contextMenuNoSelection.Add(addDeviceRuleCommand);
            this.contextMenuNoSelection.Add(addCustomRuleCommand);
            this.contextMenuNoSelection.Add(addScriptedRuleCommand);
            this.contextMenuNoSelection.Add(addProcessRuleCommand);

            // Set up context menu for when there is a selection...
            this.contextMenuItemsSelected = new ContextCommandSet(this.GetType().Name + "contextMenuItemsSelected");
            this.contextMenuItemsSelected.AddRange(new CommandNode[] { 
			    addGroupRuleCommand, 
			    addUserRuleCommand, 
			    addDeviceRuleCommand, 
			    addCustomRuleCommand, 
			    addScriptedRuleCommand,
			    addProcessRuleCommand,
			    removeSeparator,
			    this._removeButtonCommand});
        }

        /// <summary>
        /// Hooks the unbound-column and focus events, binds the data source and opens all groups so
        /// every rule row shows at once.
        /// </summary>
        private void SetupGrid()
        {
            // Element by element handling of summary data
            if (this._view.SummaryGrid.MainView is ColumnView cv)
            {
                // RuleType, RuleName and SecurityLevels are filled by
                // ColumnView_CustomUnboundColumnData instead of bound properties.
                cv.CustomUnboundColumnData += this.ColumnView_CustomUnboundColumnData;
                cv.FocusedRowChanged += this.columnView_FocusedRowChanged;
            }

            // Set the display name for the groups in the summary grid;
            if (this._view.SummaryGrid.MainView is GridView gv)
            {
                gv.CustomDrawGroupRow += new RowObjectCustomDrawEventHandler(this.GridView_CustomDrawGroupRow);
                // Binding happens after the handlers are attached, so the first load already goes
                // through the custom column data and group-row drawing.
                this._view.SummaryGrid.DataSource = this._bindableSource;
                gv.ExpandAllGroups();
            }
        }

        /// <summary>
        /// Runs on every focus change. It first enables removal for any data row (handle zero or
        /// above) and may then disable it again for the world-SID group rule.
        /// </summary>
        private void columnView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // whether or not the remove command is enabled depends on if or not a rule is selected
            this._removeButtonCommand.Enabled = e.FocusedRowHandle >= 0;
            if (e.FocusedRowHandle >= 0)
            {
                // find out if the everyone group is currently selected
                List<Rule> selectedRules;
                this.GetSelectedItems(out selectedRules);

                // The flag is reset before the loop and set by
                // ToggleRemoveCommandForEveryoneGroupRule. Once it is true, later rules are
                // skipped, so one world-SID group rule in the selection keeps removal disabled.
                // Example: with [GroupRule A, world-SID GroupRule], A enables removal and the
                // second rule disables it and stops the checks.
                this._groupEveryoneRuleSelected = false;
                foreach (Rule rule in selectedRules)
                {
                    if (!this._groupEveryoneRuleSelected)
                    {
                        var gRule = rule as GroupRule;
                        if (gRule != null)
                        {
                            // ok now we know if it's a group rule
                            this.ToggleRemoveCommandForEveryoneGroupRule(gRule);
                        }
                    }
                }
            }
        }

        // updates the remove command based on if or not the the group rule is the everyone group
        private void ToggleRemoveCommandForEveryoneGroupRule(GroupRule groupRule)
        {
            // if it is the everyone group rule, you can't remove it (disable the removal menu option)
            this._groupEveryoneRuleSelected = SIDIdentifier.IsValidWellKnownSID(groupRule.SID, System.Security.Principal.WellKnownSidType.WorldSid);

            // Each group rule checked overwrites Enabled, so the result depends on the last group
            // rule examined before the flag was set.
            this._removeButtonCommand.Enabled = !this._groupEveryoneRuleSelected;
        }

        // catch the customizing of group rows so we can change the text
        private void GridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // Group-row edit values are the integers 0 to 5 from GetIntValueForRuleType, cast to
            // int below.
            var be = e.Info as GridGroupRowInfo;
            if (be != null)
            {
                string groupRowText = "";
                // A value outside 0 to 5, such as -1 for an unknown rule type, matches no case and
                // leaves the title empty.
                switch ((int)be.EditValue)
                {
                    case 0:        // Group rules
                        groupRowText = Resources.GridRowTitleGroupRules;
                        break;

                    case 1:            // user rules
                        groupRowText = Resources.GridRowTitleUserRules;
                        break;

                    case 2:             // device rules
                        groupRowText = Resources.GridRowTitleDeviceRules;
                        break;

                    case 3:             // custom rules
                        groupRowText = Resources.GridRowTitleCustomRules;
                        break;

                    case 4:             // scripted rules
                        groupRowText = Resources.GridRowTitleScriptedRules;
                        break;

                    case 5:             // process rules
                        groupRowText = Resources.GridRowTitleProcessRules;
                        break;
                }
                
                // The "[#image]" prefix is kept in front of the resource title.
                be.GroupText = "[#image]" + groupRowText;
            }
        }

        /// <summary>
        /// Serves all three unbound columns. Only SecurityLevels is written back (IsGetData false),
        /// and RuleType and RuleName are read-only values derived from the row's rule.
        /// </summary>
        private void ColumnView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var rule = e.Row as Rule;

            // Field names are compared ignoring case, so "ruletype" would match too.
            if (string.Equals(e.Column.FieldName, "RuleType", System.StringComparison.OrdinalIgnoreCase))
            {
                var val = GetIntValueForRuleType(rule);
                e.Value = val;
            }
            else if (string.Equals(e.Column.FieldName, "RuleName", System.StringComparison.OrdinalIgnoreCase))
            {
                e.Value = rule.Name;
            }
            else if (string.Equals(e.Column.FieldName, "SecurityLevels", System.StringComparison.OrdinalIgnoreCase))
            {
                if (e.IsGetData)
                {
                    e.Value = rule.SecurityLevel;
                }
                else
                {
                    // The edited value from the combo is a SecurityLevel item value (see
                    // AddComboItems), and it is stored on the rule at once.
                    var newLevel = (SecurityLevel) e.Value;
                    rule.SecurityLevel = newLevel;
                }
            }
        }

        /// <summary>
        /// Maps the rule's runtime type to the grouping key used by the RuleType column and
        /// GridView_CustomDrawGroupRow, and returns -1 for a type not listed. The checks run in
        /// order, so a type deriving from two of these classes gets the first match.
        /// </summary>
        private static int GetIntValueForRuleType(Rule rule)
        {
            int val = -1;

            if (rule is GroupRule)
            {
                val = 0;
            }
            else if (rule is UserRule)
            {
                val = 1;
            }
            else if (rule is DeviceRule)
            {
                val = 2;
            }
            else if (rule is CustomRule)
            {
                val = 3;
            }
            else if (rule is ScriptedRule)
            {
                val = 4;
            }
            else if (rule is ProcessRule)
            {
                val = 5;
            }
            return val;
        }

        /// <summary>
        /// Turns a grid row handle into an index in _bindableSource, because grouping and sorting
        /// make grid order differ from source order.
        /// </summary>
        private int GetRowIndexFromDataSource(int selectedRowIndex)
        {
            int rowIndex = 0;

            var summaryDataSource = this._view.SummaryGrid.MainView as ColumnView;
            // Takes the field of the second grid column as the name column, and reads the row's
            // name through it.
            string nameColumnName = ((GridView) this._view.SummaryGrid.MainView).Columns[1].FieldName;
            var name = summaryDataSource.GetRowCellValue(selectedRowIndex, nameColumnName).ToString();

            // search through the data source since items from multiple rules may be shared
            var count = this._bindableSource.Count;
            // The rule with the same name that is the grid row's own object wins. If
            // nothing matches, index 0 is returned, which selects the first rule in the source.
            for (int dataSourceRowIndex = 0; dataSourceRowIndex < count; dataSourceRowIndex++)
            {
                if (name == this._bindableSource[dataSourceRowIndex].Name)
                {
                    if (ReferenceEquals(this._bindableSource[dataSourceRowIndex], summaryDataSource.GetRow(selectedRowIndex)))
                    {
                        rowIndex = dataSourceRowIndex;
                        break;
                    }
                }
            }

            return rowIndex;
        }

        private void GetSelectedItems(out List<Rule> selectedItems)
        {
            selectedItems = new List<Rule>();
            // Returns an empty list if the grid view is not a ColumnView or the source is not yet
            // created.
            if ((this._view.SummaryGrid.MainView is ColumnView summaryView) && (this._bindableSource != null))
            {
                foreach (int selectedRowIndex in summaryView.GetSelectedRows())
                {
                    // Negative handles, such as group rows, are skipped, so selecting only a group
                    // header yields no rules.
                    if (selectedRowIndex > -1)
                    {
                        // A row whose object is not found maps to index 0 (see
                        // GetRowIndexFromDataSource), so the first source rule is added in its
                        // place.
                        var rowIndex = this.GetRowIndexFromDataSource(selectedRowIndex);
                        selectedItems.Add(this._bindableSource[rowIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// This function handles the Apps key(The one just other side of the left thumb on Microsoft keyboards)
        /// Upon press of Apps key the code finds out the current focused row and displays the context menu at the
        /// approx center of focused row. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                // Fallback position near the grid's top-left corner, used when no selected row is
                // visible.
                var xPosition = 5;
                var yPosition = 5;
                if (this._view.SummaryGrid.MainView is ColumnView summaryView)
                {
                    foreach (int selectedRowIndex in summaryView.GetSelectedRows())
                    {
                        if (this._view.GridView.IsRowVisible(selectedRowIndex) == RowVisibleState.Visible)
                        {
                            // The menu opens at the centre of the first visible selected row.
                            // Example: bounds Left 0, Right 400, Top 40, Bottom 60 give (200, 50).
                            var gridRowInfo = (this._view.GridView.GetViewInfo() as GridViewInfo).GetGridRowInfo(selectedRowIndex);
                            xPosition = (gridRowInfo.Bounds.Left + gridRowInfo.Bounds.Right) /2;
                            yPosition = (gridRowInfo.Bounds.Top + gridRowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }
                this.ShowContextMenu(xPosition, yPosition);
                e.Handled = true;
            }
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Delete is handled here. Apps is handled on key-up.
            if (e.KeyCode == Keys.Delete)
            {
                // The world-SID group rule flag blocks the key path completely, the same way the
                // disabled command blocks the ribbon and menu paths.
                if (this._groupEveryoneRuleSelected)
                {
                    return;
                }
                List<Rule> selectedRules;
                this.GetSelectedItems(out selectedRules);
                if (selectedRules.Count > 0)
                {
                    string caption = Resources.RemoveItemsCaption;
                    string text;
                    if (selectedRules.Count == 1)
                    {
                        string ruleName = string.Empty;
                        var rule = selectedRules[0];

                        // Each branch reads the same Name property. The chain only chooses which
                        // type the rule is read as.
                        if (rule is UserRule userRuleParentLocal)
                        {
                            ruleName = userRuleParentLocal.Name;
                        }
                        else if (rule is GroupRule groupRuleParentLocal)
                        {
                            ruleName = groupRuleParentLocal.Name;
                        }
                        else if (rule is ScriptedRule scriptedRuleParentLocal)
                        {
                            ruleName = scriptedRuleParentLocal.Name;
                        }
                        else if (rule is CustomRule customRuleParentLocal)
                        {
                            ruleName = customRuleParentLocal.Name;
                        }
                        else if (rule is DeviceRule deviceRuleParentLocal)
                        {
                            ruleName = deviceRuleParentLocal.Name;
                        }
                        else if (rule is ProcessRule processRuleParentLocal)
                        {
                            ruleName = processRuleParentLocal.Name;
                        }

                        // RemoveSelectedRuleText is a format string whose placeholder takes the
                        // single rule's name.
                        text = string.Format(CultureInfo.CurrentCulture,
                            Resources.RemoveSelectedRuleText,
                            ruleName);
                    }
                    else
                    {
                        text = Resources.RemoveSelectedRulesText;
                    }
                    if (XtraMessageBox.Show(this._view, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The count is taken once, and removals work on the snapshot list, not on
                        // the grid selection, which changes as rows go away.
                        int ruleCount = selectedRules.Count;
                        // The names are placed in the nav bar's NodesToDelete before any rule is
                        // removed.
                        this.SetNodesToDelete(selectedRules);
                        for (int i = 0; i < ruleCount; i++)
                        {
                            // call the system remove handler, which calls the command remove method.  So the command HAS
                            // to fire before the node is actually removed.
                            this._bindableSource.Remove(selectedRules[i]);
                        }

                        // The selection changed after removal, so the world-SID group rule flag
                        // and removal state are recomputed from the new selection.
                        this.UpdateRemoveCommandEnableState();
                    }
                    // The key is marked handled whether the user answered Yes or No. With no
                    // selection the key passes on unhandled.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Recomputes the world-SID group rule flag from the current selection. Enabled is changed
        /// only when a group rule is selected, and it is left as it was otherwise.
        /// </summary>
        private void UpdateRemoveCommandEnableState()
        {
            // find out if the everyone group is currently selected
            List<Rule> selectedRules;
            this.GetSelectedItems(out selectedRules);

            this._groupEveryoneRuleSelected = false;
            foreach (Rule rule in selectedRules)
            {
                var gRule = rule as GroupRule;
                if (gRule != null && !this._groupEveryoneRuleSelected)
                {
                    // ok now we know if it's a group rule
                    this.ToggleRemoveCommandForEveryoneGroupRule(gRule);
                }
            }
        }

        /// <summary>
        /// generate the items in the combo
        /// </summary>
        private void AddComboItems()
        {
            // The full list, used for every row type except ProcessRule.
            ImageComboBoxItemCollection comboItems = this._view.SecurityItems;
            // BeginUpdate and EndUpdate wrap the adds, so each list is rebuilt once and not after
            // every item.
            comboItems.BeginUpdate();
            comboItems.Add(new ImageComboBoxItem(Resources.SecurityLevelRestricted, SecurityLevel.Restricted));
            comboItems.Add(new ImageComboBoxItem(Resources.SecurityLevelSelfAuthorizing, SecurityLevel.SelfAuthorizing));
            comboItems.Add(new ImageComboBoxItem(Resources.SecurityLevelAuditOnly, SecurityLevel.AuditOnly));
            comboItems.Add(new ImageComboBoxItem(Resources.SecurityLevelUnrestricted, SecurityLevel.Unrestricted));
            comboItems.EndUpdate();

            // Same levels as the full list without SelfAuthorizing. GridView_CustomRowCellEdit
            // gives it to ProcessRule rows, so they cannot be set to that level in the grid.
            ImageComboBoxItemCollection comboItemsNoSAU = this._view.NoSAUSecurityItems;
            comboItemsNoSAU.BeginUpdate();
            comboItemsNoSAU.Add(new ImageComboBoxItem(Resources.SecurityLevelRestricted, SecurityLevel.Restricted));
            comboItemsNoSAU.Add(new ImageComboBoxItem(Resources.SecurityLevelAuditOnly, SecurityLevel.AuditOnly));
            comboItemsNoSAU.Add(new ImageComboBoxItem(Resources.SecurityLevelUnrestricted, SecurityLevel.Unrestricted));
            comboItemsNoSAU.EndUpdate();

        }

        // handle changes to the ruleset, including rules being added and deleted
        private void SummaryRules_InternalValidated(object sender, InternalValidatedEventArgs eventArgs)
        {
            // first, update the remove command
            if (this._data.GroupRules.Count == 0 && this._data.UserRules.Count == 0 && this._data.DeviceRules.Count == 0 &&
                this._data.CustomRules.Count == 0 && this._data.ScriptedRules.Count == 0 && this._data.ProcessRules.Count == 0)
                this._removeButtonCommand.Enabled = false;
            else
                this._removeButtonCommand.Enabled = true;

            // special handling for rule insert, to select the new rule
            if (eventArgs.AomEventArgs.Type == ValroTro.Aom.Events.Action.Insert)
            {
                // The inserted object is cast to Rule and focused in the grid by reference.
                var rule = (eventArgs.AomEventArgs as InsertArgs).NewData as Rule;
                this.SelectRule(rule);
            }
        }

        private void SummaryGrid_DoubleClick(object sender, EventArgs e)
        {
            // The grid raises its DoubleClick with DXMouseEventArgs, which is what makes this cast
            // work.
            var me = (DevExpress.Utils.DXMouseEventArgs)e;
            if (_view.SummaryGrid.MainView.CalcHitInfo(new Point(me.X, me.Y)) is GridHitInfo hitInfo)
            {
                // Double-clicking a column header fits that column's width to its content.
                if (hitInfo.InColumnPanel)
                {
                    if (hitInfo.Column != null)
                    {
                        hitInfo.Column.BestFit();
                    }
                }
                else
                {
                    List<Rule> selectedRules;
                    this.GetSelectedItems(out selectedRules);
                    // Only a single selected rule moves the nav bar to its parent node. Zero or
                    // several selected rules do nothing.
                    if (selectedRules.Count == 1)
                    {
                        this._navBarController.SelectParentNodeFor(selectedRules[0]);
                    }
                }
            }
        }

        // puts the rule name in a collection indicating that we might be
        // deleting targets from the control panel in the near future
        private void SetNodesToDelete(List<Rule> selectedRules)
        {
            // The previous contents are cleared first, so the collection holds only the names of
            // the current removal.
            this._navBarController.NodesToDelete.Clear();

            foreach (Rule rule in selectedRules)
            {
                this._navBarController.NodesToDelete.Add(rule.Name);
            }
        }

        /// <summary>
        /// Same confirmation and removal path as the Delete key, but with a different caption. It
        /// does not check the world-SID flag itself, because it can only be clicked while the
        /// command is enabled.
        /// </summary>
        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            List<Rule> selectedRules;
            this.GetSelectedItems(out selectedRules);
            if (selectedRules.Count > 0)
            {
                // RemoveRuleCaption here, where the Delete key path uses RemoveItemsCaption.
                string caption = Resources.RemoveRuleCaption;
                string text;
                if (selectedRules.Count == 1)
                {
                    string ruleName = string.Empty;
                    var rule = selectedRules[0];

                    if (rule is UserRule userRuleParentLocal)
                    {
                        ruleName = userRuleParentLocal.Name;
                    }
                    else if (rule is GroupRule groupRuleParentLocal1)
                    {
                        ruleName = groupRuleParentLocal1.Name;
                    }
                    else if (rule is ScriptedRule scriptedRuleParentLocal1)
                    {
                        ruleName = scriptedRuleParentLocal1.Name;
                    }
                    else if (rule is CustomRule customRuleParentLocal)
                    {
                        ruleName = customRuleParentLocal.Name;
                    }
                    else if (rule is DeviceRule deviceRuleParentLocal1)
                    {
                        ruleName = deviceRuleParentLocal1.Name;
                    }
                    else if (rule is ProcessRule processRuleParentLocal)
                    {
                        ruleName = processRuleParentLocal.Name;
                    }

                    text = string.Format(CultureInfo.CurrentCulture,
                        Resources.RemoveSelectedRuleText,
                        ruleName);
                }
                else
                {
                    text = Resources.RemoveSelectedRulesText;
                }
                if (XtraMessageBox.Show(this._view, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int ruleCount = selectedRules.Count;
                    this.SetNodesToDelete(selectedRules);
                    for (int i = 0; i < ruleCount; i++)
                    {
                        // call the system remove handler, which calls the command remove method.  So the command HAS
                        // to fire before the node is actually removed.
                        this._bindableSource.Remove(selectedRules[i]);
                    }
                }
            }

            // now disable the remove button if there aren't any remaining rules
            this.UpdateRemoveCommandEnableState();
        }

        /// <summary>
        /// find it in the datagrid and highlight it
        /// </summary>
        /// <param name="newItem"></param>
        public void SelectRule(Rule newItem)
        {
            // Does nothing before OnLoadView has created the data source.
            if ((this._view.SummaryGrid.MainView is ColumnView summaryView) && (this._bindableSource != null))
            {
                // go through the datasource and try to find it
                for (int dataSourceIdx = 0; dataSourceIdx < this._bindableSource.Count; dataSourceIdx++)
                {
                    // The row handle for this source index is the one focused. The focus ends on
                    // the last matching entry.
                    int gridIdx = summaryView.GetRowHandle(dataSourceIdx);
                    // Source rows with no grid row handle are skipped.
                    if (gridIdx > -1) // exists in the gridview
                    {
                        // Uses reference equality, so an equal but separate Rule object would not
                        // be matched.
                        if (this._bindableSource[dataSourceIdx] == newItem)  // check for matching references
                        {
                            summaryView.FocusedRowHandle = gridIdx;
                        }
                    }
                }
            }
        }
    }
}
