/*
 * Lists the process rules of a ProcessRuleDictionary in an editable grid, and handles deleting,
 * renaming, security level edits and context menus for them. For an empty dictionary, CreateView
 * disables removeButtonCommand, and that command exists only after WireRibbon has run, so
 * WireRibbon must come first. CreateView takes the dictionary and registers a transaction handler
 * that keeps the remove command enabled only while rules exist. OnLoadView binds the grid to the
 * dictionary's ArrayView and attaches the grid and view events. Deletion, started from the Delete
 * key or the ribbon, maps selected grid rows to data indices, asks for confirmation, records the
 * names on the parent controller and removes the rows inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using AM;
using AM.Language;
using AMConsole.Controllers;
using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Properties;
using AMConsole.Views;

using ValroTro.Aom.Transactions;
using static ValroTro.Aom.Transactions.Manager;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    public class AMConfigProcessRuleDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        private readonly AMNavBarController parent;
        /// <summary>
        /// Supplies the localised strings for combo items, confirmation dialogs and validation
        /// errors.
        /// </summary>
        private readonly LanguageSupport language = new LanguageSupport();
        private AMConfigProcessRuleDataView _view;
        private SimpleCommand cmdAddRule;
        /// <summary>
        /// These are the three context menus ShowContextMenu chooses from: no row under the point,
        /// one rule selected, or several rules selected. All three are built in WireContextMenus.
        /// </summary>
        private ContextCommandSet contextMenuItemsMultiSelected;
        private ContextCommandSet contextMenuItemsSelected;
        private ContextCommandSet contextMenuNoSelection;
        /// <summary>
        /// The rules being shown. Its ArrayView is the grid's data source and is indexed by
        /// data-source row index, not by visible row position.
        /// </summary>
        private ProcessRuleDictionary data;
        private SimpleCommand removeButtonCommand;

        public AMConfigProcessRuleDataViewController(AMNavBarController parentController)
        {
            parent = parentController;
        }

        #region Overrides

        /// <summary>
        /// Gets the name of the view for use as the control's automation name
        /// </summary>
        public override string AutomationName
        {
            get { return "Process"; }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public override object CreateView(object obj)
        {                   
            // Any argument that is not a ProcessRuleDictionary, null included, ends in
            // ArgumentNullException.
            data = obj as ProcessRuleDictionary;
            if (data == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // Registered on every call under the key Configuration.ProcessRules, which is the same
            // key DestroyView removes.
            data.TransactionManager.AddInternalValidatedHandler("Configuration.ProcessRules", ProcessRules_InternalValidated);

            if (_view == null)
            {
                _view = new AMConfigProcessRuleDataView();
                // The initial disabled state and the combo items are set only when the view is
                // first created, so a reused view does not get the security levels added twice.
                if (data.Count == 0)
                {
                    removeButtonCommand.Enabled = false;
                }
                AddComboItems();
            }

            return _view;
        }

        public override void DestroyView()
        {
            if (data.TransactionManager != null)
            {
                data.TransactionManager.RemoveInternalValidatedHandler("Configuration.ProcessRules");
            }

            if (_view != null)
            {
                _view.GridViewControl.KeyDown -= GridViewControl_KeyDown;
                _view.GridViewControl.KeyUp -= GridViewControl_KeyUp;

                _view.Dispose();
                _view = null;
            }
        }

        public override void OnLoadView(object sender, EventArgs e)
        {
            // The grid binds to the live ArrayView; SuspendDraw swaps it for a clone and
            // ResumeDraw restores it.
            _view.GridViewControl.DataSource = data.ArrayView;
            // The security level column is unbound, so its values are read and written through
            // processRulesGridControl_CustomUnboundColumnData.
            _view.GridView.CustomUnboundColumnData += processRulesGridControl_CustomUnboundColumnData;
            _view.GridView.MouseUp += GridView_MouseUp;

            _view.GridViewControl.KeyDown += GridViewControl_KeyDown;
            _view.GridViewControl.KeyUp += GridViewControl_KeyUp;
            _view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;

            _view.HelpRequested += view_HelpRequested;
            _view.ProcessRuleNameChanged += view_ProcessRuleNameChanged;

            parent.ControllerChanged(this);
        }

        public override UserControl View
        {
            get { return _view; }
        }

        /// <summary>
        /// Wires ribbons
        /// </summary>
        public override void WireRibbon()
        {            
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

            removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);
            commandSet.Add(removeButtonCommand);            

            // Add uses DummyHandler as its click action. It follows a separator in the ribbon and
            // appears in every context menu.
            cmdAddRule = new SimpleCommand("bbiAddProcessRuleContext", DummyHandler);

            commandSet.AddSeparator();            
            commandSet.Add(cmdAddRule);

            ActiveRibbonPage = "rulesPage";
            // The context menus reuse removeButtonCommand and cmdAddRule, so they are built only
            // after both commands exist.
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

        #endregion Overrides

        #region IHelpTopicSource Members

        string IHelpTopicSource.Topic { get { return 630.ToString(System.Globalization.CultureInfo.InvariantCulture); } }

        #endregion

        #region Private & Protected

        protected void ResumeDraw()
        {
            // Rebinding to data.ArrayView replaces the snapshot SuspendDraw installed, so the grid
            // shows the changes made while it was suspended.
            _view.GridViewControl.DataSource = data.ArrayView;
            _view.GridViewControl.ResumeLayout();
        }

        protected void SuspendDraw()
        {
            // Use a clone of the data array, because suspending on itself seems to break sorting
            ProcessRuleDictionary sortingClone = (ProcessRuleDictionary)data.Clone();

            // While suspended, the grid shows the clone's rows, so changes to data stay out of
            // view until ResumeDraw rebinds.
            _view.GridViewControl.DataSource = sortingClone.ArrayView;
        }

        private void AddComboItems()
        {
            // Add items to the ComboBox
            ImageComboBoxItemCollection collection = _view.SecurityItems;            
            // BeginUpdate and EndUpdate batch the three additions into one refresh. Each item's
            // value is a SecurityLevel, which is what the unbound column's setter casts the edited
            // value back to.
            collection.BeginUpdate();

            // Used to map the localised text to the correct value
            collection.Add(new ImageComboBoxItem(language.GetString("SecurityLevelRestricted"), SecurityLevel.Restricted));
            collection.Add(new ImageComboBoxItem(language.GetString("SecurityLevelAuditOnly"), SecurityLevel.AuditOnly));
            collection.Add(new ImageComboBoxItem(language.GetString("SecurityLevelUnrestricted"), SecurityLevel.Unrestricted));

            collection.EndUpdate();
        }

        private void DeleteSelectedRules()
        {
            List<ProcessRule> sortedSelectedProcessRules;
            // Returns the data-source indices as a string for RemoveMultiple, and the rules
            // themselves for the message and the parent's bookkeeping; both are empty when nothing
            // is selected.
            string arrayIndicesAsString = GetSelectedProcessRules(out sortedSelectedProcessRules);
            
            
            if (sortedSelectedProcessRules.Count > 0)
            {
                string caption = language.GetString("RemoveRuleCaption");
                string message;                

                // A single rule gets a message that names it; several rules get a generic message.
                if (sortedSelectedProcessRules.Count == 1)
                {
                    string name = sortedSelectedProcessRules[0].Name;
                    message = string.Format(System.Globalization.CultureInfo.CurrentCulture, language.GetString("RemoveSelectedRuleText"), name);
                }
                else
                {
                    message = language.GetString("RemoveSelectedRulesText");
                }


                if (XtraMessageBox.Show(_view, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Only a multiple removal is given a transaction description.
                    if (sortedSelectedProcessRules.Count > 1)
                    {
                        data.TransactionManager.BeginTransaction(language.GetString("RemoveProcessRulesMultiple"));
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction();
                    }
                    // Names are recorded on the parent inside the open transaction, before the
                    // rows are removed and the change is committed.
                    SetNodesToDelete(sortedSelectedProcessRules);

                    // All selected rows go into one RemoveMultiple call using data-source indices
                    // rather than visible row handles, so sorting in the grid does not change
                    // which rules are removed.
                    data.ArrayView.RemoveMultiple(arrayIndicesAsString);
                    data.TransactionManager.Commit();

                    if (data.Count != 0)
                    {
                        // After removal, the grid's focused row is selected again so that a
                        // following Delete or context menu has a selection to act on.
                        int indexToSelect = _view.GridView.FocusedRowHandle;
                        _view.GridView.SelectRow(indexToSelect);
                    }
                }
            }
            // Runs even when the user declined or nothing was selected, so an empty dictionary
            // leaves the remove command disabled.
            if (data.Count == 0)
            {
                removeButtonCommand.Enabled = false;
            }
        }

        private void DummyHandler(object sender, EventArgs e)
        {
            // This handler is a dummy handler for the drop down button
        }

        /// <summary>
        /// Example: with the grid sorted, selected visible rows 0 and 2 may map to data indices 4
        /// and 1. Those indices go through ArraySorter.SortAscendingValuesToString to build the
        /// returned string, while the rule list follows the order of GetSelectedRows. With no view
        /// or no selection, an empty string and an empty list come back.
        /// </summary>
        private string GetSelectedProcessRules(out List<ProcessRule> selectedProcessRules)
        {
            selectedProcessRules = new List<ProcessRule>();
            string arrayIndicies = string.Empty;

            if (_view != null)
            {
                ColumnView tmpGridView = _view.GridViewControl.MainView as ColumnView;
                int nrSelectedRows = tmpGridView.SelectedRowsCount;
                if (nrSelectedRows > 0)
                {
                    int[] rowsSelected = tmpGridView.GetSelectedRows();
                    int[] dataIndices = new int[nrSelectedRows];

                    // Need to find the index in the data array of the item, so work out both the sorted and unsorted indices
                    for (int i = 0; i < nrSelectedRows; i++)
                    {
                        dataIndices[i] = tmpGridView.GetDataSourceRowIndex(rowsSelected[i]);
                    }

                    // Then make sure the indices are delete in the correct order
                    arrayIndicies = ArraySorter.SortAscendingValuesToString(dataIndices);

                    foreach (int index in rowsSelected)
                    {
                        selectedProcessRules.Add(data.ArrayView[tmpGridView.GetDataSourceRowIndex(index)]);
                    }
                }
            }
            return arrayIndicies;
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Handle right-click
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(e.X, e.Y);
            }
        }

        private void GridViewControl_DoubleClick(object sender, EventArgs e)
        {
            var me = e as DevExpress.Utils.DXMouseEventArgs;

            // CalcHitInfo uses the double-click position; a hit that is not a GridHitInfo is
            // ignored.
            if (_view.GridViewControl.MainView.CalcHitInfo(new System.Drawing.Point(me.X, me.Y)) is GridHitInfo hitInfo)
            {
                // A double-click on a column header fits that column to its content. Anywhere
                // else, the rule's node is opened in the parent, but only when exactly one rule is
                // selected.
                if (hitInfo.InColumnPanel)
                {
                    if (hitInfo.Column != null)
                    {
                        hitInfo.Column.BestFit();
                    }
                }
                else
                {
                    List<ProcessRule> selectedProcessRules;
                    GetSelectedProcessRules(out selectedProcessRules);

                    if (selectedProcessRules.Count == 1) // Double-clicked only when one process rule is selected
                    {
                        parent.SelectParentNodeFor(selectedProcessRules[0]);
                    }
                }
            }
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key goes through the same confirmed deletion as the ribbon remove
            // command.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRules();
            }
        }

        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                // Show the context menu if the select row(s) is visible in the grid
                ColumnView tmpGridView = _view.GridViewControl.MainView as ColumnView;
                // (5, 5) is the fallback point, used when no selected row is visible or its row
                // info cannot be found.
                int x = 5;
                int y = 5;
                if (tmpGridView != null)
                {
                    // Takes the first visible selected row and uses the centre of its bounds: Left
                    // 0, Right 200, Top 40 and Bottom 60 give (100, 50). The loop stops at that
                    // row even when no row info is found.
                    foreach (int index in tmpGridView.GetSelectedRows())
                    {
                        if (DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible == _view.GridView.IsRowVisible(index))
                        {

                            if ((_view.GridView.GetViewInfo() is GridViewInfo gridViewInfo) && gridViewInfo.GetGridRowInfo(index) is GridRowInfo rowInfo)
                            {
                                x = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                                y = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                            }
                            break;
                        }
                    }
                }

                ShowContextMenu(x, y);
                // Marks the key as handled, so the Apps key is not processed further once the menu
                // is open.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the click of the remove rule button
        /// </summary>
        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            DeleteSelectedRules();
        }

        private void OnRenameRuleClick()
        {
            // Opens the in-place editor on the focused cell; the entered name is then checked in
            // view_ProcessRuleNameChanged.
            _view.GridView.ShowEditor();
        }

        private void ProcessRules_InternalValidated(object sender, InternalValidatedEventArgs eventArgs)
        {
            // Runs after each validated change under Configuration.ProcessRules, so additions and
            // removals alike update whether the remove command is enabled.
            removeButtonCommand.Enabled = data.Count != 0;
        }

        private void processRulesGridControl_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only the security level column is handled. ListSourceRowIndex is a data-source
            // index, so it addresses ArrayView directly whatever the sort order.
            if (e.Column.Name == "columnSecurityLevel")
            {
                if (e.IsGetData == true)
                {
                    ProcessRule rule = data.ArrayView.GetAt(e.ListSourceRowIndex);
                    e.Value = rule.SecurityLevel;
                }
                else if (e.IsSetData == true)
                {
                    ProcessRule rule = data.ArrayView.GetAt(e.ListSourceRowIndex);
                    // The edited value is the SecurityLevel stored in the chosen combo item; it is
                    // cast back and written to the rule.
                    SecurityLevel newSecurityLevel = (SecurityLevel)e.Value;
                    rule.SecurityLevel = newSecurityLevel;
                }
            }
        }

        private void SetNodesToDelete(List<ProcessRule> selectedProcesses)
        {
            // Clears the parent's list first, so it holds only the names from the current
            // deletion.
            parent.NodesToDelete.Clear();

            foreach (ProcessRule currentProcess in selectedProcesses)
            {
                parent.NodesToDelete.Add(currentProcess.Name);
            }
        }

        /// <summary>
        /// Shows the context menu for the grid depending on where the mouse is
        /// </summary>
        /// <param name="xPosition">x-coordinates for where to show the context menu</param>
        /// <param name="yPosition">y-coordinates for where to show the context menu</param>
        private void ShowContextMenu(int xPosition, int yPosition)
        {
            if (_view.GridViewControl.MainView.CalcHitInfo(new System.Drawing.Point(xPosition, yPosition)) is GridHitInfo hitInfo)
            {
                // Don't show the context menu if right clicked on the header,
                // this perform sorting
                if (hitInfo.InColumn == false)
                {
                    // A point that is on no row gets the menu with only the add command. Otherwise
                    // the menu depends on how many rules are selected, and rename is offered only
                    // for one.
                    if (hitInfo.RowHandle == GridControl.InvalidRowHandle)
                    {
                        // No selection
                        contextMenuNoSelection.Show(_view.GridViewControl, new System.Drawing.Point(xPosition, yPosition));
                    }
                    else
                    {
                        List<ProcessRule> selected;
                        GetSelectedProcessRules(out selected);
                        // The count comes from the current selection, not from the row under the
                        // point.
                        if (selected.Count == 1)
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
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        private void view_ProcessRuleNameChanged(object sender, GroupNameEditorValidateEventArgs e)
        {
            ColumnView tmpGridView = _view.GridViewControl.MainView as ColumnView;
            string enteredName = (string)e.EditorArgs.Value;            
            // When the main view is not a ColumnView, the value stays untrimmed and no validity is
            // set.
            if (tmpGridView != null)
            {
                // The name is trimmed before any check, so " Foo " becomes "Foo". The trimmed
                // value replaces the editor value whether or not it turns out valid.
                enteredName = enteredName.Trim();
                // Update the validated string here, becuase the value is always used if defined
                // and empty strings should be updated to the default value when invalid strings are detected
                e.EditorArgs.Value = enteredName;

                if (string.IsNullOrEmpty(enteredName))
                {
                    e.EditorArgs.Valid = false;
                    e.EditorArgs.ErrorText = language.GetString("EmptyLibraryGroupNameError");
                }
                else
                {
                    // A name already in the dictionary is valid only when it belongs to the rule
                    // being edited. Renaming Foo to " Foo " trims to Foo, finds Foo itself and
                    // passes; finding a different rule fails with the duplicate error.
                    ProcessRule duplicate = data.Item(enteredName);
                    if (duplicate == null)
                    {
                        e.EditorArgs.Valid = true;
                    }
                    else
                    {
                        // SelectedGroupIndex is treated as a grid row handle and converted to a
                        // data-source index before ArrayView is read.
                        int index = tmpGridView.GetDataSourceRowIndex(e.SelectedGroupIndex);
                        ProcessRule myself = data.ArrayView[index];
                        e.EditorArgs.Valid = myself.Equals(duplicate);
                    }

                    if (!e.EditorArgs.Valid)
                    {
                        e.EditorArgs.ErrorText = language.GetString("DuplicateRuleNameError");
                    }
                }
            }
        }

        private void WireContextMenus()
        {
            // Context sensitive menus
            contextMenuNoSelection = new ContextCommandSet(GetType().Name + "contextMenuNoSelection");
            // cmdAddRule appears in all three menus and removeButtonCommand in both menus that
            // have a selection. They are the same command objects as in the ribbon, so enabling or
            // disabling remove affects the ribbon and the menus together.
            contextMenuNoSelection.AddRange(new CommandNode[] { cmdAddRule });

            // Rename exists only in the single-selection menu. Its handler ignores the command
            // arguments and opens the grid editor.
            SimpleCommand cmdRenameRule = new SimpleCommand((string)Phrase.ContextRenameRule, (object commandSender, CommandExecuteEventArgs commandArgs) => { OnRenameRuleClick(); });

            contextMenuItemsSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsSelected");
            contextMenuItemsSelected.AddRange(new CommandNode[] { cmdAddRule, cmdRenameRule, removeButtonCommand });

            contextMenuItemsMultiSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsMultiSelected");
            contextMenuItemsMultiSelected.AddRange(new CommandNode[] { cmdAddRule, removeButtonCommand });
        }

        #endregion Private & Protected
    }
}
