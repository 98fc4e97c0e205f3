/*
 * Shows the device rules of a DeviceRuleDictionary in an editable grid and keeps the commands for
 * them in step. CreateView takes the dictionary, registers a validated-transaction handler and
 * builds the view and its security-level combo items the first time. OnLoadView binds the grid to
 * the dictionary's ArrayView and hooks the mouse, key, help and rename events. WireRibbon needs to
 * run before CreateView is given an empty dictionary, because it creates the remove command that
 * CreateView disables and that the context menus reuse. Deleting rules asks once for confirmation,
 * fills the parent's NodesToDelete and removes the rules inside one transaction.
 */
namespace AMConsole.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Globalization;
    using UIFramework.Controllers;
    using UIFramework.Ribbons;
    using UIFramework.Ribbons.Command;
    using ValroTro.Aom;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Transactions;
    using Help;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using AM;
    using DevExpress.XtraEditors;
    using AM.Language;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    using AMConsole.Views;
    using AMConsole.Controllers;
    using AMConsole.Helper_Classes;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Views.Grid;

    public class AMConfigDeviceDataViewController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        /// <summary>
        /// Receives ControllerChanged after loading, selection requests on double-click and the
        /// names of rules being deleted.
        /// </summary>
        private readonly AMNavBarController parent;
        /// <summary>
        /// Created in CreateView only while null, and set back to null by DestroyView, so a later
        /// CreateView builds a fresh view.
        /// </summary>
        private AMConsole.Views.AMConfigDeviceDataView _view;
        private SimpleCommand cmdAddRule;
        private ContextCommandSet contextMenuItemsMultiSelected;
        private ContextCommandSet contextMenuItemsSelected;
        private ContextCommandSet contextMenuNoSelection;
        /// <summary>
        /// Set by CreateView; the grid binds to its ArrayView and every change goes through its
        /// TransactionManager.
        /// </summary>
        private DeviceRuleDictionary data;
        private readonly LanguageSupport language = new LanguageSupport();
        /// <summary>
        /// Shared by the ribbon and both selection context menus, so enabling or disabling it
        /// affects all three places.
        /// </summary>
        private SimpleCommand removeButtonCommand;
        public AMConfigDeviceDataViewController(AMNavBarController parentController)
        {
            parent = parentController;
        }

        public override string AutomationName { get { return "Device"; } }

        /// <summary>
        /// The handler is registered on every call, but the view and its combo items are built only
        /// when no view exists, so the combo does not collect duplicate entries.
        /// </summary>
        public override object CreateView(object obj)
        {
            data = obj as DeviceRuleDictionary;
            if (data == null)
                throw new ArgumentNullException("obj");

            // Registered under the same key string that DestroyView uses to remove it.
            data.TransactionManager.AddInternalValidatedHandler("Configuration.DeviceRules", DeviceRules_InternalValidated);
            if (_view == null)
            {
                _view = new AMConsole.Views.AMConfigDeviceDataView();
                if (data.Count == 0)
                    removeButtonCommand.Enabled = false;

                AddComboItems();
            }

            return _view;
        }

        public override void DestroyView()
        {
            if (data.TransactionManager != null)
            {
                data.TransactionManager.RemoveInternalValidatedHandler("Configuration.DeviceRules");
            }

            if (_view != null)
            {
                // Only the key handlers are detached here; the other handlers added in OnLoadView
                // are not removed before disposal.
                _view.GridViewControl.KeyDown -= GridViewControl_KeyDown;
                _view.GridViewControl.KeyUp -= GridViewControl_KeyUp;
                _view.Dispose();
                _view = null;
            }
        }

        public override void OnLoadView(object sender, EventArgs e)
        {
            // The grid is bound before the events are hooked, and the parent is told last, once
            // the view is fully wired.
            _view.GridViewControl.DataSource = data.ArrayView;

            _view.GridView.CustomUnboundColumnData += deviceRulesGridControl_CustomUnboundColumnData;
            _view.GridView.MouseUp += GridView_MouseUp;
            _view.GridViewControl.KeyDown += GridViewControl_KeyDown;
            _view.GridViewControl.KeyUp += GridViewControl_KeyUp;
            _view.HelpRequested += view_HelpRequested;
            _view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;
            _view.DeviceRuleNameChanged += view_DeviceRuleNameChanged;
            parent.ControllerChanged(this);
        }

        public override UserControl View { get { return _view; } }

        public override void WireRibbon()
        {
            // The set name is built from the runtime type name, e.g.
            // "AMConfigDeviceDataViewControllerRibbonCommands".
            this.commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

            removeButtonCommand = new SimpleCommand("bbiRemoveRule", On_bbiRemoveRule_Click);
            this.commandSet.Add(removeButtonCommand);

            // Its handler does nothing; the command sits in the ribbon after the separator and in
            // all three context menus.
            cmdAddRule = new SimpleCommand("bbiAddDeviceRuleContext", DummyHandler);
            this.commandSet.AddSeparator();
            this.commandSet.Add(cmdAddRule);

            this.ActiveRibbonPage = "rulesPage";
            WireContextMenus();
        }

        /// <summary>
        /// The explicit interface members forward to the protected SuspendDraw and ResumeDraw.
        /// </summary>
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
            get
            {
                // Returns the help topic number as an invariant-culture string, "620".
                return 620.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Undoes SuspendDraw by binding the grid back to the live ArrayView.
        /// </summary>
        protected void ResumeDraw()
        {
            _view.GridViewControl.DataSource = data.ArrayView;
            _view.GridViewControl.ResumeLayout();
        }

        /// <summary>
        /// Binds the grid to a cloned dictionary, so it shows a snapshot while the live data
        /// changes; ResumeDraw has to follow to rebind the grid.
        /// </summary>
        protected void SuspendDraw()
        {
            DeviceRuleDictionary copy = (DeviceRuleDictionary)data.Clone();
            _view.GridViewControl.DataSource = copy.ArrayView;
        }

        private void AddComboItems()
        {
            // Each item shows localized text and carries a SecurityLevel value, which is what the
            // unbound-column handler casts e.Value to.
            ImageComboBoxItemCollection collection = _view.SecurityItems;

            collection.BeginUpdate();
            collection.Add(new ImageComboBoxItem(language.GetString("SecurityLevelRestricted"), SecurityLevel.Restricted));
            collection.Add(new ImageComboBoxItem(language.GetString("SecurityLevelSelfAuthorizing"), SecurityLevel.SelfAuthorizing));
            collection.Add(new ImageComboBoxItem(language.GetString("SecurityLevelAuditOnly"), SecurityLevel.AuditOnly));
            collection.Add(new ImageComboBoxItem(language.GetString("SecurityLevelUnrestricted"), SecurityLevel.Unrestricted));
            collection.EndUpdate();
        }

        private void DeleteSelectedRules()
        {
            List<DeviceRule> selectedRules = null;
            // The returned string holds the sorted data-source indices used for removal, while
            // selectedRules follows selection order.
            string indices = GetSelectedDevices(out selectedRules);

            if (selectedRules.Count > 0)
            {
                string title = language.GetString("RemoveRuleCaption");

                string text;

                if (selectedRules.Count == 1)
                {
                    string name = selectedRules[0].Name;
                    text = string.Format(CultureInfo.CurrentCulture, language.GetString("RemoveSelectedRuleText"), name);
                }
                else
                {
                    text = language.GetString("RemoveSelectedRulesText");
                }

                if (XtraMessageBox.Show(_view, text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // A removal of several rules gets a localized transaction description; a
                    // single removal uses the default one.
                    if (selectedRules.Count > 1)
                        data.TransactionManager.BeginTransaction(language.GetString("RemoveDeviceRulesMultiple"));
                    else
                        data.TransactionManager.BeginTransaction();

                    // The names are recorded on the parent before the removal and commit.
                    SetNodesToDelete(selectedRules);
                    data.ArrayView.RemoveMultiple(indices);
                    data.TransactionManager.Commit();
                    // After the commit the focused row is selected again so the grid keeps a
                    // selection; this is skipped when no rules remain.
                    if (data.Count != 0)
                    {
                        int currentRowHandle = _view.GridView.FocusedRowHandle;
                        _view.GridView.SelectRow(currentRowHandle);
                    }
                }
            }

            // Runs even when nothing was selected or the user answered No.
            if (data.Count == 0)
                removeButtonCommand.Enabled = false;
        }

        private void DeviceRules_InternalValidated(object sender, InternalValidatedEventArgs eventArgs)
        {
            // Leaves the remove command enabled exactly when the dictionary still holds rules
            // after the transaction.
            removeButtonCommand.Enabled = data.Count != 0;
        }

        private void deviceRulesGridControl_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // The security-level column is unbound, so its value is read and written on the rule
            // found by list-source index rather than row handle, which keeps sorting and filtering
            // from mixing up rows.
            if (e.Column.Name == "columnSecurityLevel")
            {
                if (e.IsGetData)
                {
                    DeviceRule rule = data.ArrayView.GetAt(e.ListSourceRowIndex);
                    e.Value = rule.SecurityLevel;
                }
                else if (e.IsSetData)
                {
                    DeviceRule rule = data.ArrayView.GetAt(e.ListSourceRowIndex);
                    SecurityLevel level = (SecurityLevel)e.Value;
                    rule.SecurityLevel = level;
                }
            }
        }

        private void DummyHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Maps the selected row handles to data-source indices; with no view or no selection it
        /// returns an empty string and an empty list.
        /// </summary>
        private string GetSelectedDevices(out List<DeviceRule> selectedDevices)
        {
            selectedDevices = new List<DeviceRule>();
            string indices = string.Empty;

            if (_view != null)
            {
                ColumnView grid = _view.GridViewControl.MainView as ColumnView;

                int count = grid.SelectedRowsCount;
                if (count > 0)
                {
                    int[] selectedHandles = grid.GetSelectedRows();
                    int[] pos = new int[count];

                    for (int i = 0; i < count; ++i)
                    {
                        pos[i] = grid.GetDataSourceRowIndex(selectedHandles[i]);
                    }
                    // For example, selected rows at indices 4 and 1 give pos {4, 1}, which is
                    // sorted ascending before being turned into the string.
                    indices = ArraySorter.SortAscendingValuesToString(pos);

                    // The rule list keeps the order of the selected handles, not the sorted order.
                    foreach (int handle in selectedHandles)
                    {
                        selectedDevices.Add(data.ArrayView[grid.GetDataSourceRowIndex(handle)]);
                    }
                }
            }

            return indices;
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
            DXMouseEventArgs args = e as DXMouseEventArgs;
            // Hit-tests the double-click point to tell a column heading from a row.
            GridHitInfo info = _view.GridViewControl.MainView.CalcHitInfo(new Point(args.X, args.Y)) as GridHitInfo;

            // if the user double-clicks a column heading just size that column
            if (info.InColumnPanel)
            {
                if (info.Column != null)
                {
                    info.Column.BestFit();
                }
            }
            else
            {
                List<DeviceRule> selectedDevices;
                GetSelectedDevices(out selectedDevices);

                // Only a single selected rule makes the parent select its node; zero or several
                // selected rules do nothing.
                if (selectedDevices.Count == 1)
                {
                    parent.SelectParentNodeFor(selectedDevices[0]);
                }
            }
        }

        private void GridViewControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedRules();
            }
        }

        private void GridViewControl_KeyUp(object sender, KeyEventArgs e)
        {
            // The menu appears at the centre of the first visible selected row, or at (5, 5) when
            // none is visible; a row with bounds 0..400 by 40..60 gives (200, 50).
            if (e.KeyCode == Keys.Apps)
            {
                ColumnView dataGrid = _view.GridViewControl.MainView as ColumnView;
                int xPos = 5, yPos = 5;

                if (dataGrid != null)
                {
                    int[] selectedRowHandles = dataGrid.GetSelectedRows();

                    foreach (int row in selectedRowHandles)
                    {
                        if (RowVisibleState.Visible == _view.GridView.IsRowVisible(row))
                        {
                            GridRowInfo rowInfo = (_view.GridView.GetViewInfo() as GridViewInfo).GetGridRowInfo(row);

                            xPos = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                            yPos = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;
                            break;
                        }
                    }
                }
                ShowContextMenu(xPos, yPos);
                // Marks the key as handled once the menu has been shown.
                e.Handled = true;
            }
        }

        private void On_bbiRemoveRule_Click(object sender, EventArgs e)
        {
            DeleteSelectedRules();
        }

        private void OnRenameRuleClick()
        {
            // Opens the editor on the focused cell; the new name is checked by
            // view_DeviceRuleNameChanged.
            _view.GridView.ShowEditor();
        }

        private void SetNodesToDelete(List<DeviceRule> selectedDevices)
        {
            // Cleared first so the list holds only the names from the current deletion.
            parent.NodesToDelete.Clear();
            
            foreach (DeviceRule rule in selectedDevices)
            {
                parent.NodesToDelete.Add(rule.Name);
            }
        }

        /// <summary>
        /// Shows nothing when the point is over a column header; a row handle of int.MinValue means
        /// no row lies under the point, which gives the no-selection menu.
        /// </summary>
        private void ShowContextMenu(int xPosition, int yPosition)
        {
            GridHitInfo info = _view.GridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;

            if (!info.InColumn)
            {
                if (info.RowHandle == int.MinValue)
                {
                    contextMenuNoSelection.Show(_view.GridViewControl, new Point(xPosition,yPosition));
                }
                else
                {
                    List<DeviceRule> selectedDevices;
                    GetSelectedDevices(out selectedDevices);
                    // Exactly one selected rule gives the menu with rename; zero or several give
                    // the menu without it.
                    if (selectedDevices.Count == 1)
                    {
                        contextMenuItemsSelected.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                    }
                    else
                    {
                        contextMenuItemsMultiSelected.Show(_view.GridViewControl, new Point(xPosition, yPosition));
                    }
                }
            }
        }

        /// <summary>
        /// Trims the entered name and writes it back, rejects an empty name, and rejects a name
        /// already used by a rule other than the one being edited.
        /// </summary>
        private void view_DeviceRuleNameChanged(object sender, GroupNameEditorValidateEventArgs e)
        {
            string name = e.EditorArgs.Value.ToString();
            if (_view.GridViewControl.MainView is ColumnView)
            {
                name = name.Trim();
                e.EditorArgs.Value = name;

                if (string.IsNullOrEmpty(name))
                {
                    e.EditorArgs.Valid = false;
                    e.EditorArgs.ErrorText = language.GetString("EmptyLibraryGroupNameError");
                    return;
                }

                // Looks up an existing rule with the trimmed name; null means the name is free.
                DeviceRule foundGroup = data.Item(name);

                if (foundGroup == null)
                {
                    e.EditorArgs.Valid = true;
                }
                else
                {
                    // Renaming a rule to its own name is valid because the found rule equals the
                    // edited row.
                    DeviceRule activeGroup = _view.GridView.GetRow(e.SelectedGroupIndex) as DeviceRule;
                    e.EditorArgs.Valid = foundGroup.Equals(activeGroup);
                }

                // Only the duplicate case reaches here as invalid; the empty case has already
                // returned with its own error text.
                if (!e.EditorArgs.Valid)
                {
                    e.EditorArgs.ErrorText = language.GetString("DuplicateRuleNameError");
                }
            }
        }

        private void view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        /// <summary>
        /// Builds three menus that all share cmdAddRule; rename appears only in the
        /// single-selection menu and remove in both selection menus.
        /// </summary>
        private void WireContextMenus()
        {
            contextMenuNoSelection = new ContextCommandSet(GetType().Name + "contextMenuNoSelection");
            contextMenuNoSelection.AddRange(new CommandNode[]{cmdAddRule});

            // The rename command lives only in the single-selection context menu, not in the
            // ribbon.
            SimpleCommand cmdRenameRule = new SimpleCommand(Phrase.ContextRenameRule,
                delegate(object commandSender, CommandExecuteEventArgs commandArgs)
                {
                    OnRenameRuleClick();
                });
            
            contextMenuItemsSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsSelected");
            contextMenuItemsSelected.AddRange(new CommandNode[] { cmdAddRule, cmdRenameRule, removeButtonCommand });

            contextMenuItemsMultiSelected = new ContextCommandSet(GetType().Name + "contextMenuItemsMultiSelected");
            contextMenuItemsMultiSelected.AddRange(new CommandNode[] { cmdAddRule, removeButtonCommand });
        }
    }
}
