/*
 * Drives a grid of scripted rules held in a ScriptedRuleDictionary. It binds the dictionary's
 * ArrayView to the view's grid, supplies two computed columns, and enables ribbon and context-menu
 * commands according to the selection. The calls must come in order: WireRibbon creates the
 * commands and menus, CreateView takes the data and builds the view, OnLoadView binds the grid and
 * hooks its events, and DestroyView unhooks them again. Every selection-dependent action (delete,
 * edit, context menu, button state) reads the selection through GetSelectedScriptedRules, which
 * maps grid rows to data indices. Deletions and edits are wrapped in transactions on the data's
 * transaction manager, and that manager calls back to refresh the button state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Views;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using static ValroTro.Aom.Transactions.Manager;
using AM;
using AM.Language;
using AM.Dialogs;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Handles all logic for the Scripted data view.
    /// </summary>
    public class AMConfigScriptedDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        #region Fields

        /// <summary>
        /// Navigation bar controller that owns this view; it is told when this controller becomes
        /// active, asked to select the tree node for a double-clicked rule, and given the names of
        /// rules about to be deleted.
        /// </summary>
        private readonly AMNavBarController parent;
        private LanguageSupport language = new LanguageSupport();

        /// <summary>
        /// True only while DeleteSelectedRules removes rows and reselects one, so that the
        /// selection-changed handler skips UpdateVisualElements during that window.
        /// </summary>
        private bool _bDeleting;
        /// <summary>
        /// Created lazily in CreateView and disposed and set to null in DestroyView, so the next
        /// CreateView builds a fresh view.
        /// </summary>
        private AMConfigScriptedDataView _view;

        #region Commands

        /// <summary>
        /// Add-rule command with a no-op handler; it appears on the ribbon and in all three context
        /// menus.
        /// </summary>
        private SimpleCommand cmdAddRule;
        /// <summary>
        /// The three context menus built in WireContextMenus; ShowContextMenu picks one by hit
        /// position and selection count.
        /// </summary>
        private ContextCommandSet contextMenuItemsMultipleSelected;
        private ContextCommandSet contextMenuItemsSelected;
        private ContextCommandSet contextMenuNoSelection;

        #endregion

        /// <summary>
        /// Set in CreateView; its ArrayView is the grid's data source and the index space that grid
        /// row handles are converted into.
        /// </summary>
        private ScriptedRuleDictionary data;

        /// <summary>
        /// The Edit button on the ribbon bar
        /// </summary>
        private SimpleCommand editButtonCommand;

        /// <summary>
        /// The Remove button on the ribbon bar
        /// </summary>
        private SimpleCommand removeButtonCommand;

        /// <summary>
        /// Opens the same edit dialog as the Edit button, but passes false instead of true to the
        /// dialog constructor.
        /// </summary>
        private SimpleCommand scriptOptionsCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AMConfigScriptedDataViewController class.
        /// </summary>
        public AMConfigScriptedDataViewController(AMNavBarController parentController)
        {
            // Kept for callbacks into the navigation tree; it is not checked for null.
            parent = parentController;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the scripted rule automation name of this view
        /// </summary>
        public override string AutomationName
        {
            // Fixed name, independent of the data or the UI language.
            get { return "Scripted"; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create the view for this controller.
        /// </summary>
        /// <param name="obj">
        /// data object cast to the appropriate type for context
        /// </param>
        /// <exception cref="InvalidOperationException">The data object is not the correct type</exception>
        public override object CreateView(object obj)
        {
            // The as-cast turns both null and an object of the wrong type into null, and both
            // cases raise the localized exception.
            data = obj as ScriptedRuleDictionary;
            if (data == null)
            {
                throw new InvalidOperationException(language.GetString("AMConfigScriptedDataViewControllerCreateViewException"));
            }

            // Registers for validation of the scripted-rules path; DestroyView removes it by the
            // same key string. This runs on every CreateView, even when the view is reused.
            data.TransactionManager.AddInternalValidatedHandler(
                "Configuration.ScriptedRules", ScriptedRules_InternalValidated);

            // An existing view is reused, so the combo items below are added only once.
            if (_view == null)
            {
                _view = new AMConfigScriptedDataView();
                if (data.Count == 0)
                {
                    // These commands must already exist, so WireRibbon has to run before
                    // CreateView. With no rules, all three buttons start disabled.
                    removeButtonCommand.Enabled = false;
                    editButtonCommand.Enabled = false;
                    scriptOptionsCommand.Enabled = false;
                }
                // Fills the security-level editor items only when a new view is built, which
                // prevents duplicate entries.
                AddComboItems();
            }

            return _view;
        }

        /// <summary>
        /// Destroy the view.
        /// </summary>
        public override void DestroyView()
        {
            // Unregisters the handler added in CreateView, by the same key.
            if (data.TransactionManager != null)
            {
                data.TransactionManager.RemoveInternalValidatedHandler(
                    "Configuration.ScriptedRules");
            }

            if (_view != null)
            {
                // Only the key handlers are detached before the view is disposed; the view is then
                // cleared so that CreateView recreates it.
                _view.GridViewControl.KeyDown -= GridViewControl_KeyDown;
                _view.GridViewControl.KeyUp -= GridViewControl_KeyUp;
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// The view has finished loading
        /// </summary>
        public override void OnLoadView(object sender, EventArgs e)
        {
            // Binds the live rule list. CreateView must have set both data and _view before this
            // runs.
            _view.GridViewControl.DataSource = data.ArrayView;
            _view.GridView.CustomUnboundColumnData += scriptedRulesGridControl_CustomUnboundColumnData;
            _view.GridView.SelectionChanged += scriptedRulesGridControl_SelectionChangedHandler;
            // notify the controller is the root of the navigation bar tree
            parent.ControllerChanged(this);

            // handle right clicking on mouse or menu key within grid only,
            _view.GridView.MouseUp += GridView_MouseUp;

            // wait till grid has refocused to process key input
            _view.GridViewControl.KeyDown += GridViewControl_KeyDown;
            _view.GridViewControl.KeyUp += GridViewControl_KeyUp;
            _view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;

            _view.HelpRequested += view_HelpRequested;

            _view.ScriptedRuleNameChanged += view_ScriptedRuleNameChanged;
            // Sets the initial Edit and Script Options state from whatever is selected at load.
            UpdateVisualElements();
        }

        /// <summary>
        /// Returns the view associated with this controller.
        /// </summary>
        public override System.Windows.Forms.UserControl View
        {
            get { return _view; }
        }

        /// <summary>
        /// Configures the ribbon suitable for this view
        /// </summary>
        public override void WireRibbon()
        {
            // Named after the concrete class, so each controller type gets its own ribbon command
            // set.
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");
            removeButtonCommand = new SimpleCommand("bbiRemoveRule",
                                                                 On_bbiRemoveRule_Click);
            commandSet.Add(removeButtonCommand);

            editButtonCommand = new SimpleCommand("bbiEdcalmeRio",
                                                                    On_bbiEditRule_Click);
            commandSet.Add(editButtonCommand);

            scriptOptionsCommand = new SimpleCommand("bbiScriptOptions",
                                                                        On_bbiScriptOptions_Click);
            commandSet.Add(scriptOptionsCommand);

            // The add command does nothing here; a separator precedes it on the ribbon.
            cmdAddRule = new SimpleCommand("bbiAddScriptedRuleContext", DummyHandler);
            commandSet.AddSeparator();
            commandSet.Add(cmdAddRule);

            // Tells the ribbon which page to show while this view is active.
            ActiveRibbonPage = "rulesPage";
            // Must come after the commands above, because the context menus reuse the same command
            // objects.
            WireContextMenus();
        }

        /// <summary>
        /// Explicit interface members forward to the protected SuspendDraw and ResumeDraw pair.
        /// </summary>
        void IGridUpdateHelper.ResumeDraw()
        {
            ResumeDraw();
        }

        void IGridUpdateHelper.SuspendDraw()
        {
            SuspendDraw();
        }

        /// <summary>
        /// Records the unique numerical help topid for this view
        /// </summary>
        string IHelpTopicSource.Topic
        {
            // Returns the fixed topic number formatted with the invariant culture, so the string
            // does not vary with the user's locale.
            get { return 625.ToString(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Rebinds the grid to the live ArrayView, undoing SuspendDraw, so the grid shows every
        /// change made in between.
        /// </summary>
        protected void ResumeDraw()
        {
            _view.GridViewControl.DataSource = data.ArrayView;
            _view.GridViewControl.ResumeLayout();
        }

        protected void SuspendDraw()
        {
            // Points the grid at a clone's ArrayView, so the grid keeps showing a snapshot while
            // the live data is changed. ResumeDraw must follow to show the real contents.
            var clonedCopy = (ScriptedRuleDictionary) data.Clone();
            _view.GridViewControl.DataSource = clonedCopy.ArrayView;
        }

        private void AddComboItems()
        {
            // Adds the four SecurityLevel values with localized captions; the grid's image combo
            // uses them to turn the enum value supplied by the unbound column into text.
            ImageComboBoxItemCollection items = _view.SecurityItems;
            items.BeginUpdate();
            items.Add(new ImageComboBoxItem(language.GetString("SecurityLevelRestricted"), SecurityLevel.Restricted));
            items.Add(new ImageComboBoxItem(language.GetString("SecurityLevelSelfAuthorizing"), SecurityLevel.SelfAuthorizing));
            items.Add(new ImageComboBoxItem(language.GetString("SecurityLevelAuditOnly"), SecurityLevel.AuditOnly));
            items.Add(new ImageComboBoxItem(language.GetString("SecurityLevelUnrestricted"), SecurityLevel.Unrestricted));
            items.EndUpdate();
        }

        /// <summary>
        /// Deletes after a confirmation. The index string from GetSelectedScriptedRules drives the
        /// removal, and the rule list drives the message and the parent's node names. The final
        /// empty-list check also runs when nothing was selected or the user said No.
        /// </summary>
        private void DeleteSelectedRules()
        {
            // remove selected rule
            string stringIndices = GetSelectedScriptedRules(out List<ScriptedRule> selectedScriptedRules);

            // confirm that the user wishes to do this
            if (selectedScriptedRules.Count > 0)
            {
                string caption = language.GetString("RemoveRuleCaption");
                string message;
                // For a single selection the message names the rule; for several it shows a
                // generic text.
                if (selectedScriptedRules.Count == 1)
                {
                    string ruleName = selectedScriptedRules[0].Name;
                    message = string.Format(
                        CultureInfo.CurrentCulture,
                        language.GetString("RemoveSelectedRuleText"),
                        ruleName);
                }
                else
                {
                    message = language.GetString("RemoveSelectedRulesText");
                }

                // Nothing changes unless the user answers Yes.
                if (XtraMessageBox.Show(_view, message, caption, MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _bDeleting = true;
                    // A multi-rule delete gets a named transaction; a single delete uses the
                    // manager's default one.
                    if (selectedScriptedRules.Count > 1)
                    {
                        data.TransactionManager.BeginTransaction(language.GetString("RemoveScriptedRulesMultiple"));
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction();
                    }
                    // Names are handed to the parent before the rows are removed, while the rule
                    // objects are still in the list.
                    SetNodesToDelete(selectedScriptedRules);
                    // Removes by the data-source indices, which are built in ascending order, not
                    // by grid row handles.
                    data.ArrayView.RemoveMultiple(stringIndices);
                    data.TransactionManager.Commit();
                    // select a row after data is deleted 
                    if (data.Count != 0)
                    {
                        // After removal the grid's focused row is selected again, so a row stays
                        // highlighted when rules remain.
                        int rowIndex = _view.GridView.FocusedRowHandle;
                        _view.GridView.SelectRow(rowIndex);
                    }
                    _bDeleting = false;
                }
            }

            // The Remove button is changed only here, in CreateView and in
            // ScriptedRules_InternalValidated; UpdateVisualElements never touches it.
            if (data.Count == 0)
            {
                removeButtonCommand.Enabled = false;
                editButtonCommand.Enabled = false;
                scriptOptionsCommand.Enabled = false;
            }

            UpdateVisualElements();
        }

        private void dlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The Script Options dialog always opens this fixed help path, whichever page it was
            // opened on.
            HelpLinkResolver.Launch(@"\AM\Configuration\Dialogs\ScriptOptions");
            hlpevent.Handled = true;
        }

        private void DummyHandler(object sender, EventArgs e)
        {
            // no op
        }

        /// <summary>
        /// bGotoScriptPage is passed to the dialog constructor: true from the Edit button, false
        /// from Script Options. The dialog edits a clone, so the rule itself stays unchanged unless
        /// OK is pressed and a field differs.
        /// </summary>
        private void EditSelectedScript(bool bGotoScriptPage)
        {
            using (var dlg = new EdcalmeRioDlg(bGotoScriptPage))
            {
                // check for selection
                ScriptedRule selectedRule = null;
                List<ScriptedRule> selectedScriptedRules;
                GetSelectedScriptedRules(out selectedScriptedRules);
                // Only exactly one selected rule is edited; with none or several the dialog is
                // created but never shown.
                if (selectedScriptedRules.Count == 1)
                {
                    selectedRule = selectedScriptedRules[0];
                }

                if (selectedRule != null)
                {
                    // if yes, begin the edit of existing record
                    dlg.ScriptData = selectedRule.Clone() as ScriptedRule;

                    // Set a transaction for the undo
                    Phrase transactionName = Phrase.EdcalmeRioedRuleTransactionName(selectedRule.Name);
                    // The monitored transaction is named after the rule. It is committed only
                    // inside the change check below; on Cancel or no change it is disposed
                    // uncommitted.
                    using (var transaction = selectedRule.TransactionManager.BeginMonitoredTransaction((string)transactionName))
                    {
                        // Help for the dialog goes to the Script Options topic rather than this
                        // view's topic.
                        dlg.HelpRequested += dlg_HelpRequested;
						// Only OK applies changes.
						if(DialogResult.OK == dlg.ShowDialog(_view))
						{
							// if value changed, update data model
							if ((selectedRule.Script != dlg.ScriptData.Script)
								|| (selectedRule.WaitForLogin != dlg.ScriptData.WaitForLogin)
								|| (selectedRule.EntryFunction != dlg.ScriptData.EntryFunction)
								|| (selectedRule.Timeout != dlg.ScriptData.Timeout)
								|| (selectedRule.Context != dlg.ScriptData.Context)
								|| (selectedRule.ScriptType != dlg.ScriptData.ScriptType))
							{
								// Copies exactly these six fields back from the dialog; name and
								// security level on the rule are not taken from the dialog.
								selectedRule.Script = dlg.ScriptData.Script;
								selectedRule.WaitForLogin = dlg.ScriptData.WaitForLogin;
								selectedRule.EntryFunction = dlg.ScriptData.EntryFunction;
								selectedRule.Timeout = dlg.ScriptData.Timeout;
								selectedRule.Context = dlg.ScriptData.Context;
								selectedRule.ScriptType = dlg.ScriptData.ScriptType;

								transaction.Commit();
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Gets the selected rules and a string describing the data indices of the selected rows
        /// </summary>
        private string GetSelectedScriptedRules(out List<ScriptedRule> selectedScriptedRules)
        {
            // The list is never null. With no view, no column view or no selection, the method
            // returns an empty list and an empty string.
            selectedScriptedRules = new List<ScriptedRule>();
            string selectedRuleIndices = string.Empty;
            if (_view != null)
            {
                // obtain the grid intenal grid
                var gridView = _view.GridViewControl.MainView as ColumnView;
                if (gridView != null)
                {
                    int numberOfSelected = gridView.SelectedRowsCount;
                    if (numberOfSelected > 0)
                    {
                        // Grid row handles differ from data indices once the grid is sorted or
                        // filtered, so each handle is converted to its ArrayView index.
                        int[] selectedRows = gridView.GetSelectedRows();
                        var selectedDataIndices = new int[numberOfSelected];
                        for (int scan = 0; scan < numberOfSelected; scan++)
                        {
                            // convert view indexes to wrapped data 
                            selectedDataIndices[scan] = gridView.GetDataSourceRowIndex(selectedRows[scan]);
                        }

                        // Builds the index string from the indices in ascending order; selected
                        // rows mapping to data indices 4 and 1 yield a string built from 1 then 4.
                        selectedRuleIndices = ArraySorter.SortAscendingValuesToString(selectedDataIndices);

                        // The rule list keeps the grid's selection order; only the index string is
                        // sorted.
                        foreach (int selectedRow in selectedRows)
                        {
                            selectedScriptedRules.Add(
                                data.ArrayView[gridView.GetDataSourceRowIndex(selectedRow)]);
                        }
                    }
                }
            }

            return selectedRuleIndices;
        }

        private void GridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the right button opens a menu, at the click position within the grid.
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(e.X, e.Y);
            }
        }

        private void GridViewControl_DoubleClick(object sender, EventArgs e)
        {
            // Double clicks that do not carry mouse coordinates are ignored.
            var ea = e as DXMouseEventArgs;
            if (ea != null)
            {
                var info = _view.GridViewControl.MainView.CalcHitInfo(new Point(ea.X, ea.Y)) as GridHitInfo;
                if (info != null)
                {
                    // Double-clicking a column header auto-sizes that column instead of acting on
                    // rows.
                    if (info.InColumnPanel)
                    {
                        if (info.Column != null)
                        {
                            info.Column.BestFit();
                        }
                    }
                    else
                    {
                        // activate the source control. this only applies when the variant is a single variant
                        // and not when a collection is selected
                        List<ScriptedRule> selectedScriptedRules;
                        GetSelectedScriptedRules(out selectedScriptedRules);
                        if (selectedScriptedRules.Count == 1)
                        {
                            // A single selected rule makes the navigation tree select its node;
                            // with several rules selected nothing happens.
                            parent.SelectParentNodeFor(selectedScriptedRules[0]);
                        }
                    }
                }
            }
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key goes through the same confirmation path as the Remove button.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRules();
            }
        }

        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            // The keyboard menu key opens the context menu without a mouse position.
            if (e.KeyCode == Keys.Apps)
            {
                // Fallback point near the top-left corner, used when no selected row is visible.
                int xPosition = 5;
                int yPosition = 5;
                var gridView = _view.GridViewControl.MainView as ColumnView;
                if (gridView != null)
                {
                    int[] selectedRows = gridView.GetSelectedRows();

                    // Uses the centre of the first visible selected row; bounds left 0, right 400,
                    // top 40, bottom 60 give the point (200, 50).
                    foreach (int rowHandle in selectedRows)
                    {
                        RowVisibleState visibleState = _view.GridView.IsRowVisible(rowHandle);
                        if (RowVisibleState.Visible == visibleState)
                        {
                            var info = _view.GridView.GetViewInfo() as GridViewInfo;
                            if (info != null)
                            {

                                GridRowInfo rowInfo = info.GetGridRowInfo(rowHandle);

                                // pop up menu at middle of first visible selected row
                                xPosition = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                                yPosition = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                                break;
                            }
                        }
                    }
                }

                ShowContextMenu(xPosition, yPosition);
                // Marks the key as handled so the grid does not process it further.
                e.Handled = true;
            }
        }

        private void On_bbiEditRule_Click(object sender, EventArgs e)
        {
            EditSelectedScript(true);
        }

        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            DeleteSelectedRules();
        }

        private void On_bbiScriptOptions_Click(object sender, EventArgs e)
        {
            EditSelectedScript(false);
        }

        private void OnRenameRuleClick()
        {
            // Opens the in-place editor on the focused cell; the new name is checked by
            // view_ScriptedRuleNameChanged.
            _view.GridView.ShowEditor();
        }

        private void ScriptedRules_InternalValidated(object sender, InternalValidatedEventArgs eventArgs)
        {
            // Each validation on the scripted-rules path sets all three buttons by whether any
            // rule exists, ignoring selection; UpdateVisualElements later narrows Edit and Script
            // Options to a single selection.
            removeButtonCommand.Enabled = data.Count != 0;
            editButtonCommand.Enabled = data.Count != 0;
            scriptOptionsCommand.Enabled = data.Count != 0;
        }

        private void scriptedRulesGridControl_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Both columns are unbound and are told apart by column name; any other column is left
            // alone.
            if (e.Column.Name == "columnRunScript")
            {
                if (e.IsGetData)
                {
                    // Populate the control with Run Script text !..
                    string runScriptText = string.Empty;
                    // Each of the three contexts fills the same localized format with a scope word
                    // and an account word; any other Context value leaves the cell empty.
                    switch (data.ArrayView.GetAt(e.ListSourceRowIndex).Context)
                    {
                        case ExecutionContext.PerComputerAsSystem:
                            runScriptText = string.Format(
                                CultureInfo.CurrentCulture,
                                language.GetString("ScriptedRuleRunScriptFormat"),
                                language.GetString("ScriptedRuleRunScriptComputer"),
                                language.GetString("ScriptedRuleRunScriptSystem"));
                            break;

                        case ExecutionContext.PerSessionAsSystem:
                            runScriptText = string.Format(
                                CultureInfo.CurrentCulture,
                                language.GetString("ScriptedRuleRunScriptFormat"),
                                language.GetString("ScriptedRuleRunScriptSession"),
                                language.GetString("ScriptedRuleRunScriptSystem"));
                            break;

                        case ExecutionContext.PerSessionAsUser:
                            runScriptText = string.Format(
                                CultureInfo.CurrentCulture,
                                language.GetString("ScriptedRuleRunScriptFormat"),
                                language.GetString("ScriptedRuleRunScriptSession"),
                                language.GetString("ScriptedRuleRunScriptUser"));
                            break;

                    }
                    // fill in the value for control to display
                    e.Value = runScriptText;
                }
            }
            else if (e.Column.Name == "columnScriptedSecurityLevel")
            {
                if (e.IsGetData)
                {
                    // Update controls
                    ScriptedRule selectedRule = data.ArrayView.GetAt(e.ListSourceRowIndex);
                    // On read, the rule's enum value is returned and shown through the combo items
                    // from AddComboItems.
                    e.Value = selectedRule.SecurityLevel;
                    UpdateVisualElements();
                }
                else if (e.IsSetData)
                {
                    // Update the configuration file
                    ScriptedRule selectedRule = data.ArrayView.GetAt(e.ListSourceRowIndex);
                    // On write, the combo value is cast back to SecurityLevel and stored directly
                    // on the rule, without opening a transaction here.
                    var securityLevel = (SecurityLevel)e.Value;
                    selectedRule.SecurityLevel = securityLevel;
                    UpdateVisualElements();
                }
            }
        }

        /// <summary>
        /// Triggers when the selection changes in the scritped rules gridcontrol
        /// </summary>
        private void scriptedRulesGridControl_SelectionChangedHandler(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Skipped while deleting, so button state is recalculated only once at the end of
            // DeleteSelectedRules.
            if (!_bDeleting)
                UpdateVisualElements();
        }

        private void SetNodesToDelete(List<ScriptedRule> selectedScriptedRules)
        {
            // Cleared first, so the parent sees only the names from the current deletion.
            parent.NodesToDelete.Clear();
            foreach (ScriptedRule rule in selectedScriptedRules)
            {
                parent.NodesToDelete.Add(rule.Name);
            }
        }


        private void ShowContextMenu(int xPosition, int yPosition)
        {
            // Hit-tests the point; clicks on column headers show no menu.
            var info = _view.GridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;
            if ((info != null) && (!info.InColumn))
            {
                // pop up context menu of what can be done, based on selection
                if (info.RowHandle == GridControl.InvalidRowHandle)
                {
                    contextMenuNoSelection.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                }
                else
                {
                    List<ScriptedRule> selectedRules;
                    GetSelectedScriptedRules(out selectedRules);
                    if (selectedRules.Count == 1)
                    {
                        contextMenuItemsSelected.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                    }
                    else
                    {
                        contextMenuItemsMultipleSelected.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                    }
                }
            }
        }

        /// <summary>
        /// Update the visual backing
        /// </summary>
        private void UpdateVisualElements()
        {
            List<ScriptedRule> selectedScriptedRules;
            GetSelectedScriptedRules(out selectedScriptedRules);
            // Edit and Script Options require exactly one selected rule; the Remove button is not
            // changed here.
            if (selectedScriptedRules.Count == 1)
            {
                editButtonCommand.Enabled = true;
                scriptOptionsCommand.Enabled = true;
            }
            else
            {
                editButtonCommand.Enabled = false;
                scriptOptionsCommand.Enabled = false;
            }
        }

        /// <summary>
        /// Event handler for when help has been requested
        /// </summary>
        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Passes this controller itself to the help launcher.
            HelpLinkResolver.Launch(this);
        }

        private void view_ScriptedRuleNameChanged(object sender, GroupNameEditorValidateEventArgs e)
        {
            // Validates an in-place rename: it trims the name, rejects an empty one, and rejects a
            // name already used by a different rule.
            var groupName = e.EditorArgs.Value.ToString();
            
            // is this group valid ?
            var gridView = _view.GridViewControl.MainView as ColumnView;
            if (gridView != null)
            {
                // The trimmed name is written back, so the stored name has no surrounding spaces.
                groupName = groupName.Trim();
                e.EditorArgs.Value = groupName;

                // check for name colision
                if (string.IsNullOrEmpty(groupName))
                {
                    e.EditorArgs.Valid = false;
                    e.EditorArgs.ErrorText = language.GetString("EmptyLibraryGroupNameError");
                }
				else
				{
					// Looks the name up in the dictionary; null means no other rule uses it.
					var rule = data.Item(groupName);
					if (rule == null)
					{
						// no colision, new name is valid
						e.EditorArgs.Valid = true;
					}
					else
					{
						ScriptedRule currentGroup =
							data.ArrayView[gridView.GetDataSourceRowIndex(e.SelectedGroupIndex)];
						e.EditorArgs.Valid = rule.Equals(currentGroup);
					}

					if (!e.EditorArgs.Valid)
					{
						e.EditorArgs.ErrorText = language.GetString("DuplicateRuleNameError");
					}
				}
            }
        }
        
        /// <summary>
        /// Configures the command objects asociated with this controllers context menus.
        /// </summary>
        private void WireContextMenus()
        {
            // The separator is used only in the single-selection menu.
            var menuSeparator1 = new CommandSeparator();

            //Context menu for when there is no selection
            contextMenuNoSelection = new ContextCommandSet(GetType().Name + "contextMenuNoSelection");

            // With nothing under the cursor, only the add command is offered.
            contextMenuNoSelection.AddRange(new CommandNode[] { cmdAddRule });
            //Context menu for when items are selected
            var renameRuleMenu = new SimpleCommand(
                (string)Phrase.ContextRenameRule,
                (commandSender, commandArgs) => OnRenameRuleClick());

            contextMenuItemsSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsSelected");

            // Shares the ribbon's command objects, so the enabled state set elsewhere also applies
            // to these menu items.
            contextMenuItemsSelected.AddRange(new CommandNode[]
                                                  {
                                                      editButtonCommand, scriptOptionsCommand, menuSeparator1, cmdAddRule,
                                                      renameRuleMenu, removeButtonCommand
                                                  });

            //Context menu for when many groups are selected
            contextMenuItemsMultipleSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsMultipleSelected");

            // With several rules selected, only add and remove are offered, because editing needs
            // exactly one rule.
            contextMenuItemsMultipleSelected.AddRange(new CommandNode[] { cmdAddRule, removeButtonCommand });
        }
        #endregion
    }
}
