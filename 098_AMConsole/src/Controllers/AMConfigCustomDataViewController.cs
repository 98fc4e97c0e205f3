/*
 * Presents a custom-rule collection in an editable grid, letting the user delete rules, rename
 * them and change each rule's security level, and hands add and navigation requests to the parent
 * navigation controller. WireRibbon builds the ribbon and context-menu commands, CreateView takes
 * the rule collection and builds the view, OnLoadView binds the grid and hooks its events, and
 * DestroyView unhooks the transaction handler and disposes the view. Selection is read from the
 * grid by GetSelectedCustomRules, which maps row handles to rows in the collection for deletion,
 * context menus and navigation. Deletions run inside a transaction on the collection's transaction
 * manager, and a handler on that manager keeps the remove command's enabled state in step with the
 * rule count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AMConsole.Help;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using UIFramework.Ribbons;
using UIFramework.Ribbons.Command;
using UIFramework.Controllers;
using UIFramework.Help;
using AM;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AM.Language;
using AMConsole.Helper_Classes;
using Common.Auditing;
using AM.Utilities;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Generic;

namespace AMConsole.Controllers
{
    [HelpLink(@"\AM\Configuration\Views\Rules\AllCustomRules")]
    public class AMConfigCustomDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        /// <summary>
        /// Built once by CreateView and reused until DestroyView disposes it and sets it back to
        /// null.
        /// </summary>
        internal Views.AMConfigCustomDataView _view;
        /// <summary>
        /// The rule collection from CreateView; the grid binds to its ArrayView, and all reads and
        /// edits go through it.
        /// </summary>
        internal CustomRuleDictionary data;

        private readonly AMNavBarController parent;
        /// <summary>
        /// True only while DeleteSelectedRules removes rows, so selection changes fired by the
        /// removal are ignored.
        /// </summary>
        private bool _bDeleting;

        private SimpleCommand cmdAddRule;

        /// <summary>
        /// Three context menus, chosen by ShowContextMenu from where the click lands and how many
        /// rows are selected; WireContextMenus builds them.
        /// </summary>
        private ContextCommandSet contextMenuItemsMultiSelected;
        private ContextCommandSet contextMenuItemsSelected;
        private ContextCommandSet contextMenuNoSelection;

        internal LanguageSupport language = new LanguageSupport();

        private SimpleCommand removeButtonCommand;

        /// <summary>
        /// The parent receives add, navigation and delete-name requests and is told when this
        /// controller's view loads.
        /// </summary>
        public AMConfigCustomDataViewController(AMNavBarController parentController)
        {
            parent = parentController;
        }

        public override string AutomationName
        {
            get { return "Custom"; }
        }

        public override object CreateView(object obj)
        {
            // Any object that is not a CustomRuleDictionary, null included, fails the cast and
            // causes ArgumentNullException.
            data = obj as CustomRuleDictionary;

            if (data == null)
            {
                throw new ArgumentNullException("obj");
            }

            // Registered under this key so DestroyView can remove the same handler by key.
            data.TransactionManager.AddInternalValidatedHandler("Configuration.CustomRules",
                CustomRules_InternalValidated);

            if (_view == null)
            {
                _view = new Views.AMConfigCustomDataView();

                // Add default items to combo box
                if (data.Count == 0)
                {
                    // removeButtonCommand is created in WireRibbon, so WireRibbon has to run
                    // before CreateView for this to work on an empty collection.
                    removeButtonCommand.Enabled = false;
                }

                // Runs only when the view is first built, so the security-level combo gets its
                // four items once per view.
                AddComboItems();
            }

            return _view;
        }

        public override void DestroyView()
        {
            if (data.TransactionManager != null)
            {
                // Removes the handler that CreateView registered under this key.
                data.TransactionManager.RemoveInternalValidatedHandler("Configuration.CustomRules");
            }

            if (_view != null)
            {
                // Unhooked before Dispose; the view is then set to null so the next CreateView
                // builds a fresh one.
                _view.GridViewControl.KeyDown -=
                    GridViewControl_KeyDown;
                _view.GridViewControl.KeyUp -=
                    GridViewControl_KeyUp;
                _view.Dispose();
                _view = null;
            }
        }

        public override void OnLoadView(object sender, EventArgs e)
        {
            // The grid shows the collection through its ArrayView, and GetSelectedCustomRules
            // indexes that same view.
            _view.GridViewControl.DataSource = data.ArrayView;

            // Supplies and stores the unbound security-level column values.
            _view.GridView.CustomUnboundColumnData +=
                customRulesGridControl_CustomUnboundColumnData;

            _view.GridView.SelectionChanged += customRulesGridControl_SelectionChangedHandler;

            _view.GridView.MouseUp +=
                GridView_MouseUp;
            _view.GridViewControl.KeyDown +=
                GridViewControl_KeyDown;
            _view.GridViewControl.KeyUp +=
                GridViewControl_KeyUp;
            _view.GridViewControl.DoubleClick +=
                GridViewControl_DoubleClick;
            _view.HelpRequested += view_HelpRequested;
            _view.CustomRuleNameChanged += view_CustomRuleNameChanged;

            // Tells the parent that this controller's view is now the active one.
            parent.ControllerChanged(this);

            UpdateVisualElements();
        }

        public override UserControl View
        {
            get { return _view; }
        }

        public override void WireRibbon()
        {
            // The set name comes from the runtime type name, so each controller type gets its own
            // ribbon command set.
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

            // This same command object also goes into the selected and multi-selected context
            // menus, so its Enabled setting is shared by the ribbon and those menus.
            removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);

            commandSet.Add(removeButtonCommand);

            cmdAddRule = new SimpleCommand("bbiAddCustomRuleContext", DummyHandler);

            commandSet.AddSeparator();

            commandSet.Add(cmdAddRule);

            ActiveRibbonPage = "rulesPage";

            // Must run after the commands above exist, because the context menus reuse cmdAddRule
            // and removeButtonCommand.
            WireContextMenus();
        }

        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }

        void IGridUpdateHelper.SuspendDraw()
        {
            SuspendDraw();
        }

        string IHelpTopicSource.Topic
        {
            // Takes the first attribute returned for this class and reads its LinkName, so it
            // depends on HelpLink being that first attribute.
            get { return (typeof(AMConfigCustomDataViewController).GetCustomAttributes(false)[0] as HelpLinkAttribute).LinkName; }
        }

        protected void ResumeDraw()
        {
            // Rebinds the grid to the live collection, undoing the clone binding made by
            // SuspendDraw.
            _view.GridViewControl.DataSource = data.ArrayView;
            _view.GridViewControl.ResumeLayout();
        }

        protected void SuspendDraw()
        {
            // Binds the grid to a clone's view, so until ResumeDraw rebinds it the grid shows the
            // clone's rows rather than those of data.
            var temporaryClone = (CustomRuleDictionary)data.Clone();
            _view.GridViewControl.DataSource = temporaryClone.ArrayView;
        }

        private void AddComboItems()
        {
            // Fix for WRA-1540, WRA-1565, and WRA-1571 - Add combobox items programatically rather than using data source

            var combo = _view.SecurityItems;
            // The values are SecurityLevel members, which the unbound column's set path casts back
            // from e.Value.
            combo.BeginUpdate();
            combo.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(language.GetString("SecurityLevelRestricted"), SecurityLevel.Restricted));
            combo.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(language.GetString("SecurityLevelSelfAuthorizing"), SecurityLevel.SelfAuthorizing));
            combo.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(language.GetString("SecurityLevelAuditOnly"), SecurityLevel.AuditOnly));
            combo.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(language.GetString("SecurityLevelUnrestricted"), SecurityLevel.Unrestricted));
            combo.EndUpdate();
        }

        private void CustomRules_InternalValidated(object sender, InternalValidatedEventArgs eventArgs)
        {
            // Runs after each internally validated transaction, so the remove command stays
            // disabled while the collection is empty.
            removeButtonCommand.Enabled = data.Count != 0;
        }

        private void customRulesGridControl_CustomUnboundColumnData(object sender,
            DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs
                e)
        {
            // Only the security-level column is unbound; other columns bind straight to the rule
            // properties.
            if (e.Column.Name == "columnCustomSecurityLevel")
            {
                if (e.IsGetData)
                {
                    // ListSourceRowIndex is a position in the bound ArrayView, not a grid row
                    // handle, so it stays correct when the grid is sorted or filtered.
                    CustomRule customRule = data.ArrayView.GetAt(e.ListSourceRowIndex);

                    e.Value = customRule.SecurityLevel;
                    UpdateVisualElements();
                }
                else if (e.IsSetData)
                {
                    CustomRule customRule = data.ArrayView.GetAt(e.ListSourceRowIndex);
                    // The editor's items carry SecurityLevel values, so the cast turns the chosen
                    // item back into the enum.
                    var level = (SecurityLevel)e.Value;
                    customRule.SecurityLevel = level;
                    UpdateVisualElements();
                }
            }
        }

        private void customRulesGridControl_SelectionChangedHandler(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Skips updates while DeleteSelectedRules is removing rows and the grid is still
            // changing.
            if (!_bDeleting)
            {
                UpdateVisualElements();
            }
        }

        private void DummyHandler(object sender, EventArgs e)
        {
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens a menu; the position is in grid coordinates and is
            // passed on to the hit test.
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(e.X, e.Y);
            }
        }

        private void GridViewControl_DoubleClick(object sender, EventArgs e)
        {
            // Assumes the double-click arrives as DXMouseEventArgs so its position can be
            // hit-tested.
            var args = e as DXMouseEventArgs;
            var hitInfo = _view.GridViewControl.MainView.CalcHitInfo(new System.Drawing.Point(args.X, args.Y)) as
                GridHitInfo;
            // A double-click on a column header resizes that column to fit its content; anywhere
            // else it can move the parent to the selected rule.
            if (hitInfo.InColumnPanel)
            {
                if (hitInfo.Column != null)
                {
                    hitInfo.Column.BestFit();
                }
            }
            else
            {
                List<CustomRule> selectedRules;
                GetSelectedCustomRules(out selectedRules);
                // Navigation happens only when exactly one rule is selected; zero or several
                // selected rules do nothing.
                if (selectedRules.Count == 1)
                {
                    parent.SelectParentNodeFor(selectedRules[0]);
                }

            }
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Shares the confirmation and transaction path used by the ribbon and context menu
                // remove commands.
                DeleteSelectedRules();
            }
        }

        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                var grid = _view.GridViewControl.MainView as ColumnView;
                // Used when no selected row is visible: the menu then opens near the grid's
                // top-left corner.
                int pop_x = 5;
                int pop_y = 5;
                if (grid != null)
                {
                    foreach (int gridRowPos in grid.GetSelectedRows())
                    {
                        // Uses the first selected row that is on screen. For example, bounds with
                        // Left 0, Right 200, Top 40 and Bottom 60 put the menu at (100, 50), the
                        // row's centre.
                        if (RowVisibleState.Visible == _view.GridView.IsRowVisible(gridRowPos))
                        {
                            var viewInfo = _view.GridView.GetViewInfo() as GridViewInfo;
                            GridRowInfo rowInfo = viewInfo.GetGridRowInfo(gridRowPos);
                            pop_x = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                            pop_y = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }
                ShowContextMenu(pop_x, pop_y);
                // Marks the key as handled after the menu is shown.
                e.Handled = true;
            }
        }

        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            DeleteSelectedRules();
        }

        private void OnAddRuleClick(object sender, EventArgs e)
        {
            // The parent controller creates the new rule.
            parent.InternalAddCustomRule();
        }

        private void OnDeleteRuleClick(object sender, EventArgs e)
        {
            DeleteSelectedRules();
        }

        private void OnRenameRuleClick()
        {
            // Opens the in-place editor on the focused cell; the new name is then checked by
            // view_CustomRuleNameChanged.
            _view.GridView.ShowEditor();
        }

        private void view_CustomRuleNameChanged(object sender, AMConsole.Views.GroupNameEditorValidateEventArgs e)
        {
            // ensure text is valid and is unique in tree.
            string newRuleName = e.EditorArgs.Value.ToString();

            // The name rules apply only when the grid's main view is a ColumnView.
            if (_view.GridViewControl.MainView is ColumnView)
            {
                // ensure text has not got leading or trailing spaces
                newRuleName = newRuleName.Trim();
                // The trimmed value is written back, so the stored name has no leading or trailing
                // spaces even when it passes.
                e.EditorArgs.Value = newRuleName;

                // ensure text is not empty
                if (string.IsNullOrEmpty(newRuleName))
                {
                    e.EditorArgs.Valid = false;
                    e.EditorArgs.ErrorText = language.GetString("EmptyLibraryGroupNameError");
                    return;
                }
                else
                {
                    // ensure name is unique
                    CustomRule matchingRule = data.Item(newRuleName);
                    // Lookup by the trimmed name. For example, renaming "Rule A" to " Rule A "
                    // trims to "Rule A", finds the same rule and is accepted; a match on a
                    // different rule is rejected.
                    if (matchingRule == null)
                    {
                        // no rule with this name exists, so unique
                        e.EditorArgs.Valid = true;
                    }
                    else
                    {
                        // name exists on a rule find out if it is self or another :)
                        var rule = _view.GridView.GetRow(e.SelectedGroupIndex) as CustomRule;

                        // if existing rule we are renaming is the same name reference, then same, else not valid.
                        e.EditorArgs.Valid = matchingRule.Equals(rule);
                    }
                }
                // Only reached when the name is not empty, so any failure here is a duplicate
                // name.
                if (!e.EditorArgs.Valid)
                {
                    e.EditorArgs.ErrorText = language.GetString("DuplicateRuleNameError");
                }
            }
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic given by the Topic property.
            HelpLinkResolver.Launch(this);
        }

        private void WireContextMenus()
        {
            contextMenuNoSelection = new ContextCommandSet(GetType().Name + "contextMenuNoSelection");
            // With no row under the cursor, only adding is offered.
            contextMenuNoSelection.AddRange(new CommandNode[] { cmdAddRule });

            // The lambda drops the command arguments and calls OnRenameRuleClick, so rename works
            // on the focused row.
            var contextMenuCommandRenameRule = new SimpleCommand(Phrase.ContextRenameRule, (commandSender, commandArgs) => OnRenameRuleClick());

            contextMenuItemsSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsSelected");
            contextMenuItemsSelected.AddRange(new CommandNode[] { cmdAddRule,
                                                                     contextMenuCommandRenameRule,
                                                                     removeButtonCommand });

            // Rename is left out here because the in-place editor can only edit one row.
            contextMenuItemsMultiSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsMultiSelected");
            contextMenuItemsMultiSelected.AddRange(new CommandNode[] { cmdAddRule,
                                                                     removeButtonCommand });
        }

        private void ShowContextMenu(int xPosition, int yPosition)
        {
            var hitInfo = _view.GridViewControl.MainView.CalcHitInfo(new System.Drawing.Point(xPosition, yPosition)) as GridHitInfo;
            // Clicks on column headers open no menu.
            if (!hitInfo.InColumn)
            {
                if (hitInfo.RowHandle == GridControl.InvalidRowHandle)
                {
                    contextMenuNoSelection.Show(_view.GridViewControl, new System.Drawing.Point(xPosition, yPosition));
                }

                else
                {
                    List<CustomRule> selectedItems;
                    GetSelectedCustomRules(out selectedItems);

                    // Any count other than one, including zero selected rows under a valid row
                    // handle, gets the multi-selection menu.
                    if (selectedItems.Count == 1)
                    {
                        contextMenuItemsSelected.Show(_view.GridViewControl, new System.Drawing.Point(xPosition, yPosition));
                    }
                    else
                    {
                        contextMenuItemsMultiSelected.Show(_view.GridViewControl, new System.Drawing.Point(xPosition, yPosition));
                    }
                }
            }
        }

        private void SetNodesToDelete(List<CustomRule> selectedCustomRules)
        {
           
            // Cleared first so the parent holds only the names from the current deletion.
            parent.NodesToDelete.Clear();
            foreach (CustomRule customRule in selectedCustomRules)
            {
                parent.NodesToDelete.Add(customRule.Name);
            }
        }

        private void DeleteSelectedRules()
        {
            List<CustomRule> selectedCustomRules =  null;
            // Returns both the selected rules and their sorted data-source indexes as a string,
            // which RemoveMultiple takes below.
            string selectedRowIndex = GetSelectedCustomRules(out selectedCustomRules);

            if (selectedCustomRules.Count > 0)
            {

                string eraseLibraryRuleCaption = language.GetString("RemoveRuleCaption");
                string eraseLibraryRuleText;


                if (selectedCustomRules.Count == 1)
                {
                    var customRule = selectedCustomRules[0];
                    string ruleName = customRule.Name;
                    // Format confirmation string so it contains the custom rule name.
                    eraseLibraryRuleText = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    language.GetString("RemoveSelectedRuleText"), ruleName);
                }
                else
                {
                    eraseLibraryRuleText = language.GetString("RemoveSelectedRulesText");
                }

                // Nothing is removed unless the user answers Yes; a No or closed box leaves the
                // data unchanged.
                if (XtraMessageBox.Show(_view, eraseLibraryRuleText, eraseLibraryRuleCaption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Set before any rows go so SelectionChanged events raised by the removal skip
                    // UpdateVisualElements.
                    _bDeleting = true;

                    // Deleting several rules starts a transaction with a description from the
                    // language resources; a single delete uses the default one.
                    if (selectedCustomRules.Count > 1)
                    {
                        data.TransactionManager.BeginTransaction(language.GetString("RemoveCustomRulesMultiple"));
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction();
                    }

                    // The parent gets the names before the rows are removed, while the rule
                    // objects can still be read.
                    SetNodesToDelete(selectedCustomRules);

                    data.ArrayView.RemoveMultiple(selectedRowIndex);
                    // Committing ends the transaction begun above, so the removal is kept as one
                    // change.
                    data.TransactionManager.Commit();

                    if (data.Count != 0)
                    {
                        // Reselects whichever row the grid focused after removal, so a selection
                        // remains while rules are left.
                        int focusedRowHandle = _view.GridView.FocusedRowHandle;
                        _view.GridView.SelectRow(focusedRowHandle);
                    }

                    _bDeleting = false;
                }
            }
            // Checked even when nothing was removed, so an empty collection always leaves the
            // remove command disabled.
            if (data.Count == 0)
            {
                removeButtonCommand.Enabled = false;
            }

            UpdateVisualElements();
        }

        private void UpdateVisualElements()
        {
            List<CustomRule> selectedCustomRules = null;
            GetSelectedCustomRules(out selectedCustomRules);
        }

        private void SetSecurityLevel(SecurityLevel level)
        {
            List<CustomRule> selectedCustomRules = null;
            GetSelectedCustomRules(out selectedCustomRules);
            if (selectedCustomRules.Count >= 0)
            {

                foreach (CustomRule rule in selectedCustomRules)
                {
                    if (rule != null)
                    {
                        rule.SecurityLevel = level;
                    }
                }

            }
        }

        private string GetSelectedCustomRules(out List<CustomRule> selectedCustomRules)
        {
            // Always returns a list, empty when there is no view or no selection, so callers can
            // read Count without a null check.
            selectedCustomRules = new List<CustomRule>();

            string selectedRowIndex = string.Empty;

            if (_view != null)
            {
                var columnView = _view.GridViewControl.MainView as ColumnView;
                // Assumes the main view is a ColumnView; SelectedRowsCount is the number of
                // selected rows.
                int selectedRows = columnView.SelectedRowsCount;
                if (selectedRows > 0)
                {
                    int[] selection = columnView.GetSelectedRows();
                    int[] selectionIndex = new int[selectedRows];
                    for (int i = 0; i < selectedRows; i++)
                        selectionIndex[i] = columnView.GetDataSourceRowIndex(selection[i]);

                    // Indexes are sorted ascending before being turned into a string, so rows
                    // selected as 5 then 2 come out in the order 2, 5.
                    selectedRowIndex = ArraySorter.SortAscendingValuesToString(selectionIndex);

                    // The rule list keeps the grid's selection order, unlike the sorted index
                    // string.
                    foreach (int rowIndex in selection)
                    {
                        selectedCustomRules.Add(data.ArrayView[columnView.GetDataSourceRowIndex(rowIndex)]);
                    }
                }
            }
            return selectedRowIndex;
        }

        public void SetSelected(int index, bool bAddToSelection)
        {
            // Without bAddToSelection the new row replaces the current selection; with it the row
            // is added.
            if (!bAddToSelection)
            {
                _view.GridView.ClearSelection();
            }
            var grid = _view.GridViewControl.MainView as ColumnView;
            // index is a data-source position, turned into a grid row handle before selecting.
            _view.GridView.SelectRow(grid.GetRowHandle(index));
        }
    }
}
