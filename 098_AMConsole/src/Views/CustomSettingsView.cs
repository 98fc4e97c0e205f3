using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using AMConsole.Helper_Classes;
using AMConsole.Properties;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Ribbons.Command;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Views
{
    /// <summary>
    /// Control for editing Custom Settings.
    /// </summary>
    public partial class CustomSettingsView : XtraUserControl
    {
        /// <summary>
        /// Used for assigning context menu to grid, conflicts with ControlContextCommandSet in array.
        /// </summary>
        private SimpleCommand _commandAdd;

        /// <summary>
        /// Used for assigning context menu to grid, conflicts with ControlContextCommandSet in array.
        /// </summary>
        private SimpleCommand _commandDelete;

        /// <summary>
        /// Context command set used in controls with no item selected.
        /// </summary>
        private ContextCommandSet _engineeringKeyContextMenuNoSelection;

        /// <summary>
        /// Context command set used in controls with an item selected.
        /// </summary>
        private ContextCommandSet _engineeringKeyContextMenuSingleSelection;

        /// <summary>
        /// Custom Settings for an AM Configuration Set Revision wrapped in an EngineeringKeyCollection.
        /// </summary>
        private EngineeringKeyCollection _engineeringKeys;

        /// <summary>
        /// Instance of CustomSettings for manipulation of Custom Settings.
        /// </summary>
        private readonly CustomSettings _customSettings = new CustomSettings();

        /// <summary>
        /// Initializes a new instance of the CustomSettingsView class.
        /// </summary>
        public CustomSettingsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assign the Custom Settings collection that the control should use.
        /// </summary>
        /// <param name="engineeringKeys">The engineering keys to work with.</param>
        public void SetEngineeringKeys(EngineeringKeyCollection engineeringKeys)
        {
            // Only stores the collection. Binding and menu wiring happen in ViewLoad, so a
            // collection set after loading is not shown.
            _engineeringKeys = engineeringKeys;
        }

        /// <summary>
        /// Binds the data to the DevExpress controls.
        /// </summary>
        private void BindControls()
        {
            customSettingsGrid.DataSource = _engineeringKeys;
        }

        /// <summary>
        /// Grid keyboard handler, delete key triggers deleting.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void CustomSettingsGridControlKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete)
            {
                InternalDeleteCustomSettingItem();
            }
        }

        /// <summary>
        /// Grid keyboard handler, context menu key triggers context menu on selected row.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void CustomSettingsGridControlKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Apps)
            {
                ColumnView grid = customSettingsGrid.MainView as ColumnView;

                // Fallback position used when nothing selected is on screen. It stays in effect if
                // the view info cannot be obtained.
                int xPosition = 5;
                int yPosition = 5;

                // Determine whether the triggering source is a grid row.
                if(grid != null)
                {
                    foreach(int selectedRow in grid.GetSelectedRows())
                    {
                        // Selected rows scrolled out of view are skipped, so the menu is never
                        // anchored to coordinates outside the grid.
                        if(RowVisibleState.Visible == customSettingsGridView.IsRowVisible(selectedRow))
                        {
                            GridViewInfo gridInfo = customSettingsGridView.GetViewInfo() as GridViewInfo;
                            if(gridInfo == null)
                            {
                                // Without grid view info no row bounds can be read, so the
                                // fallback position is kept.
                                break;
                            }

                            GridRowInfo rowInfo = gridInfo.GetGridRowInfo(selectedRow);
                            // Centre of the row bounds. For example, Left 10 and Right 210 give an
                            // x of 110.
                            xPosition = (rowInfo.Bounds.Left + rowInfo.Bounds.Right)/2;
                            yPosition = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom)/2;
                            break;
                        }
                    }
                }

                // Without a visible selected row the menu opens at the fallback point near the
                // grid's top-left corner. Otherwise it opens at the centre of the first visible
                // selected row. The same hit test as a right-click then decides which menu
                // appears.
                ShowCustomSettingGridContextMenu(xPosition, yPosition);

                // Marking the key handled stops the Apps key from also reaching the grid's own
                // handling.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Grid mouse handler, triggers context menus.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void CustomSettingsGridControlMouseUp(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                ShowCustomSettingGridContextMenu(e.X, e.Y);
            }
        }

        /// <summary>
        /// Selection changed handler for grid, updates the description box with the selected custom setting description.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void CustomSettingsGridViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateDescriptionForSelection();
        }

        /// <summary>
        /// Gets a collection of selected custom settings.
        /// </summary>
        /// <returns>A collection of engineering keys that are selected in the grid.</returns>
        private List<EngineeringKey> GetSelectedItems()
        {
            List<EngineeringKey> engineeringKeys = new List<EngineeringKey>();
            foreach(int selectedRow in customSettingsGridView.GetSelectedRows())
            {
                // Rows that are not EngineeringKey instances are skipped rather than failing the
                // cast.
                EngineeringKey engineeringKey = customSettingsGridView.GetRow(selectedRow) as EngineeringKey;
                if(engineeringKey != null)
                {
                    engineeringKeys.Add(engineeringKey);
                }
            }

            return engineeringKeys;
        }

        /// <summary>
        /// Add custom setting processing.
        /// </summary>
        private void InternalAddCustomSettingItem()
        {
            using(DataSet source = new DataSet())
            {
                // The locale is set on both the DataSet and the table so sorting and comparison in
                // the dialog follow the user's culture.
                source.Locale = CultureInfo.CurrentCulture;
                DataTable allItems = source.Tables.Add("IntermediateTable");
                allItems.Locale = CultureInfo.CurrentCulture;
                allItems.Columns.Add("Name", typeof(string));
                allItems.Columns.Add("Description", typeof(string));
                // The rows offered in the dialog come from CustomSettings, given the current
                // collection. Names and descriptions are copied into a DataTable because the
                // dialog works on a DataSet.
                foreach(CustomSettingsDetails customSetting in _customSettings.Settings(_engineeringKeys))
                {
                    DataRow dataRow = allItems.NewRow();
                    dataRow["Name"] = customSetting.Name;
                    dataRow["Description"] = customSetting.Description;
                    allItems.Rows.Add(dataRow);
                }

                using(AddCustomSettingDialog dialog = new AddCustomSettingDialog(source))
                {
                    if(DialogResult.OK == dialog.ShowDialog())
                    {
                        DataTable selectedItems = dialog.SelectedItemsTable;
                        // Confirming the dialog with nothing picked records no transaction.
                        if(selectedItems.Rows.Count > 0)
                        {
                            string addTransactionText;
                            if(selectedItems.Rows.Count == 1)
                            {
                                // The single-item transaction text names the setting. The cast
                                // relies on the Name column being typed as string.
                                addTransactionText = Phrase.CustomSettingAddTransactionText((string)selectedItems.Rows[0]["Name"]);
                            }
                            else
                            {
                                addTransactionText = Phrase.CustomSettingAddMultipleTransactionText;
                            }

                            // Every picked setting is added within one transaction, so the whole
                            // addition undoes as a single step. Each new key gets only a name
                            // here; its value is left to be edited in the grid.
                            using(Transaction transaction = _engineeringKeys.TransactionManager.BeginMonitoredTransaction(addTransactionText))
                            {
                                foreach(DataRow selectedItem in selectedItems.Rows)
                                {
                                    EngineeringKey newItem = EngineeringKey.ManufactureInstance();
                                    newItem.Name = selectedItem["Name"] as string;
                                    _engineeringKeys.Add(newItem);
                                }

                                transaction.Commit();
                            }

                            // Focus returns to the grid after the dialog closes, so the Delete and
                            // Apps keys act on it again straight away.
                            customSettingsGrid.Select();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove custom setting processing.
        /// </summary>
        private void InternalDeleteCustomSettingItem()
        {
            // The selected keys are copied into a list before anything is removed, because
            // removals shift the grid's row handles.
            List<EngineeringKey> removeItems = GetSelectedItems();
            // Nothing selected means no prompt and no transaction.
            if(removeItems.Count < 1)
            {
                return;
            }

            string deleteRowText;
            if(removeItems.Count == 1)
            {
                deleteRowText = Phrase.RemoveSelectedItemText(removeItems[0].Name);
            }
            else
            {
                deleteRowText = Phrase.RemoveItemsText;
            }

            // Any answer other than No proceeds to deletion.
            if(XtraMessageBox.Show(this, deleteRowText, Phrase.DeleteCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
               == DialogResult.No)
            {
                return;
            }

            string deleteTransactionText;
            if(removeItems.Count == 1)
            {
                deleteTransactionText = Phrase.CustomSettingRemoveTransactionText(removeItems[0].Name);
            }
            else
            {
                deleteTransactionText = Phrase.CustomSettingRemoveMultipleTransactionText;
            }

            // All removals form one transaction, so a multi-row delete is undone as a single step.
            // Commit runs only after every removal. If a removal throws, disposal ends the
            // transaction without committing it.
            using(Transaction transaction = _engineeringKeys.TransactionManager.BeginMonitoredTransaction(deleteTransactionText))
            {
                foreach(EngineeringKey customSetting in removeItems)
                {
                    _engineeringKeys.Remove(customSetting);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Displays the Custom Setting grid context menu.
        /// </summary>
        /// <param name="xPosition">Horizontal coordinate at which to display the menu.</param>
        /// <param name="yPosition">Vertical coordinate at which to display the menu.</param>
        private void ShowCustomSettingGridContextMenu(int xPosition, int yPosition)
        {
            GridHitInfo hitInfo = customSettingsGrid.MainView.CalcHitInfo(new Point(xPosition, yPosition)) as GridHitInfo;

            // Clicks on a column header show no menu at all. Only the row area and empty space
            // qualify.
            if(hitInfo != null && !hitInfo.InColumn)
            {
                // Empty space below the rows gives no row handle, so only Add is offered there.
                // Delete needs a row to act on.
                if(hitInfo.RowHandle == GridControl.InvalidRowHandle)
                {
                    _engineeringKeyContextMenuNoSelection.Show(customSettingsGrid, new Point(xPosition, yPosition));
                }
                else
                {
                    _engineeringKeyContextMenuSingleSelection.Show(customSettingsGrid, new Point(xPosition, yPosition));
                }
            }
        }

        /// <summary>
        /// Updates the description text box with the description of the current selection.
        /// </summary>
        private void UpdateDescriptionForSelection()
        {
            // The box is cleared first, so it stays empty when no row or several rows are
            // selected.
            settingDescriptionTextBox.ResetText();
            ColumnView grid = customSettingsGrid.MainView as ColumnView;
            if(grid != null)
            {
                int[] selectedRows = grid.GetSelectedRows();
                // A description is shown only for exactly one selected row.
                if(selectedRows != null && selectedRows.Count() == 1)
                {
                    EngineeringKey customSetting = grid.GetRow(selectedRows[0]) as EngineeringKey;
                    if(customSetting != null)
                    {
                        settingDescriptionTextBox.Text = _customSettings.SettingDescription(customSetting.Name);
                    }
                }
            }
        }

        /// <summary>
        /// View load handler.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ViewLoad(object sender, EventArgs e)
        {
            // Check if the engineering keys have been set
            if(_engineeringKeys == null)
            {
                // SetEngineeringKeys must be called before the control loads. Otherwise the grid
                // stays unbound and the context menus are never created.
                return;
            }

            BindControls();

            WireContextMenus();
        }

        /// <summary>
        /// Connect up context menu handlers.
        /// N.B. This must be run after assigning data as the context menu handlers access the data.
        /// </summary>
        private void WireContextMenus()
        {
            // The Add and Delete commands are created once per load. The same instances are shared
            // by both menus.
            _commandAdd = new SimpleCommand(Phrase.SelfElevationFileAssociationsContextMenuAdd,
                (commandSender, commandArgs) => InternalAddCustomSettingItem())
            {
                Glyph = Resources.Active_add_item_16
            };
            _commandDelete = new SimpleCommand(Phrase.SelfElevationFileAssociationsContextMenuRemove,
                (commandSender, commandArgs) => InternalDeleteCustomSettingItem())
            {
                Glyph = Resources.Active_remove_item_16
            };

            // Menu set names are prefixed with the control's type name to keep them distinct from
            // other views' sets.
            _engineeringKeyContextMenuNoSelection = new ContextCommandSet(GetType().Name + "engineeringKeyContextMenuNoSelection");
            _engineeringKeyContextMenuNoSelection.Add(_commandAdd);

            _engineeringKeyContextMenuSingleSelection = new ContextCommandSet(GetType().Name + "engineeringKeyContextMenuSingleSelection");
            // The separator sits between Add and Delete only in the menu shown for a row.
            _engineeringKeyContextMenuSingleSelection.AddRange(new CommandNode[] {_commandAdd, new CommandSeparator(), _commandDelete});
        }
    }
}
