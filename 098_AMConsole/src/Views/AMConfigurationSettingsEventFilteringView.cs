using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AMConsole.Properties;
using AppControl.EventDefinitions;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Ribbons.Command;
using AM.Language;
using AM;
using AM.Dialogs;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Views
{
    public partial class AMConfigurationSettingsEventFilteringView : XtraUserControl
    {

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AMConfigurationSettingsEventFilteringView"/> class.
        /// </summary>
        public AMConfigurationSettingsEventFilteringView()
        {
            InitializeComponent();

            // Banner
            this.viewBanner.LeftImage = Resources.Active_EventOptions_48;
            this.viewBanner.Title = Phrase.EventFilteringBannerTitle(Phrase.SettingsEventsNodeName, Phrase.SettingsEventFilteringNodeName);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the event filtering settings.
        /// </summary>
        /// <value>
        /// The event filtering settings.
        /// </value>
        public AuditEventFiltering EventFilteringSettings { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Enables the controls.
        /// </summary>
        private void EnableControls()
        {
            // The grid is editable only while filtering is switched on. Load and the checkbox
            // handler both call this, so the two stay in step.
            gridEventFiltering.Enabled = this.checkEnableFiltering.Checked;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the CheckedChanged event of the checkEnabled control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void checkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableControls();
            // Writes only on a real change, so the Load binding pushing the stored value into the
            // box does not assign the same value back.
            if (this.EventFilteringSettings.Enabled != this.checkEnableFiltering.Checked)
            {
                this.EventFilteringSettings.Enabled = this.checkEnableFiltering.Checked;
            }
        }       

        /// <summary>
        /// Handles the Load event of the AMConfigurationSettingsEventFilteringView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void AMConfigurationSettingsEventFilteringView_Load(object sender, EventArgs e)
        {
            // With no Files collection, binding, the grid's enabled state and the context menus
            // are all skipped. The menu fields then stay null, so ShowContextMenu must not run in
            // that state.
            if (this.EventFilteringSettings.Files == null)
            {
                return;
            }

            // Initialisation
            this.checkEnableFiltering.DataBindings.Add("Checked", this.EventFilteringSettings, "Enabled", false, DataSourceUpdateMode.Never);
            // The grid binds to ArrayView, and every later row lookup indexes ArrayView. Binding
            // another list would pair rows with the wrong filters.
            this.gridEventFiltering.DataSource = this.EventFilteringSettings.Files.ArrayView;

            this.EnableControls();
            this.WireContextMenu();
        }

        #endregion

        #region Context menu

        /// <summary>
        /// Wires the context menu.
        /// </summary>
        private void WireContextMenu()
        {
            // The menu name comes from the type name, so each view type gets its own command set
            // names.
            _contextMenuNoSelection = new ContextCommandSet(this.GetType().Name + "contextMenuNoSelection");

            var addItemMenuCommand = new SimpleCommand(Phrase.EventFilterAddContextMenu, (commandSender, commandArgs) =>
            {
                this.InternalAddItem();
            })
            {
                Glyph = Resources.Active_add_item_16
            };

            _contextMenuNoSelection.Add(addItemMenuCommand);

            // The edit command is stored in a field so ShowContextMenu can enable it only when
            // exactly one row is selected.
            this.commandEdit = new SimpleCommand(Phrase.EventFilterEditContextMenu, (commandSender, commandArgs) =>
            {
                this.InternalEditItem();
            })
            {
                Glyph = Resources.Active_edit_Item_16
            };

            var deleteItemMenuCommand = new SimpleCommand(Phrase.EventFilterDeleteContextMenu, (commandSender, commandArgs) =>
            {
                this.InternalDeleteItem();
            })
            {
                Glyph = Resources.Active_remove_item_16
            };

            _contextMenuItemsSelected = new ContextCommandSet(this.GetType().Name + "contextMenuItemsSelected");

            _contextMenuItemsSelected.AddRange(new CommandNode[]
            {
                this.commandEdit,
                deleteItemMenuCommand,
                new CommandSeparator(),
                addItemMenuCommand
            });
        }

        /// <summary>
        /// Shows the context menu.
        /// </summary>
        /// <param name="xPosition">The x position.</param>
        /// <param name="yPosition">The y position.</param>
        private void ShowContextMenu(int xPosition, int yPosition)
        {
            var hitInfo = this.gridEventFiltering.MainView.CalcHitInfo(new System.Drawing.Point(xPosition, yPosition)) as GridHitInfo;
            if (hitInfo != null && !hitInfo.InColumn)
            {
                // int.MinValue is the row handle for a click outside any row. Only the Add menu is
                // offered then. Clicks on column headers show no menu at all.
                if (hitInfo.RowHandle == int.MinValue)
                {
                    this._contextMenuNoSelection.Show(this.gridEventFiltering, new System.Drawing.Point(xPosition, yPosition));
                }
                else
                {
                    // If there's only one record we want the edit option, otherwise disable it
                    this.commandEdit.Enabled = this.GetSelectedFilters()?.Count == 1;
                    this._contextMenuItemsSelected.Show(this.gridEventFiltering, new System.Drawing.Point(xPosition, yPosition));
                }
            }
        }

        #endregion

        #region Grid events

        /// <summary>
        /// Handles the CustomUnboundColumnData event of the gridViewEventSelection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomColumnDataEventArgs"/> instance containing the event data.</param>
        private void gridViewEventSelection_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Event columns
            var filter = this.EventFilteringSettings.Files.ArrayView[e.ListSourceRowIndex];
            var eventString = filter.Events;
            if (e.IsGetData)
            {
                // Column field names must match "column" + event ID exactly. The designer sets
                // FieldName to the same string as Name, and the tooltip handler strips "column"
                // from Name to look up the event text.
                if (e.Column.FieldName.Equals("column9000"))
                {
                    e.Value = eventString.Contains("9000");
                    return;
                }

                if (e.Column.FieldName.Equals("column9001"))
                {
                    e.Value = eventString.Contains("9001");
                    return;
                }

                if (e.Column.FieldName.Equals("column9002"))
                {
                    e.Value = eventString.Contains("9002");
                    return;
                }

                if (e.Column.FieldName.Equals("column9003"))
                {
                    e.Value = eventString.Contains("9003");
                    return;
                }

                if (e.Column.FieldName.Equals("column9004"))
                {
                    e.Value = eventString.Contains("9004");
                    return;
                }

                if (e.Column.FieldName.Equals("column9005"))
                {
                    e.Value = eventString.Contains("9005");
                    return;
                }

                if (e.Column.FieldName.Equals("column9006"))
                {
                    e.Value = eventString.Contains("9006");
                    return;
                }

                if (e.Column.FieldName.Equals("column9007"))
                {
                    e.Value = eventString.Contains("9007");
                    return;
                }

                if (e.Column.FieldName.Equals("column9015"))
                {
                    e.Value = eventString.Contains("9015");
                    return;
                }
            }            
            else
            {
                // If no field name matches, eventId stays empty. The set path then ends with no
                // change, because Contains("") is always true.
                var eventId = string.Empty;
                if (e.Column.FieldName.Equals("column9000"))
                {
                    eventId = "9000";
                }
                else if (e.Column.FieldName.Equals("column9001"))
                {
                    eventId = "9001";
                }
                else if (e.Column.FieldName.Equals("column9002"))
                {
                    eventId = "9002";
                }
                else if (e.Column.FieldName.Equals("column9003"))
                {
                    eventId = "9003";
                }
                else if (e.Column.FieldName.Equals("column9004"))
                {
                    eventId = "9004";
                }
                else if (e.Column.FieldName.Equals("column9005"))
                {
                    eventId = "9005";
                }
                else if (e.Column.FieldName.Equals("column9006"))
                {
                    eventId = "9006";
                }
                else if (e.Column.FieldName.Equals("column9007"))
                {
                    eventId = "9007";
                }
                else if (e.Column.FieldName.Equals("column9015"))
                {
                    eventId = "9015";
                }

                // Ticking a box appends its ID to the semicolon-separated Events string, adding a
                // separator only when the string is non-empty and lacks a trailing ";". Example:
                // "9000" plus 9003 gives "9000;9003". The early return skips the write when the ID
                // is already present.
                if ((bool)e.Value)
                {
                    // Contains is a plain substring test, so this check and the read path depend
                    // on no stored ID being part of another. The nine IDs shown are all four
                    // digits, so none contains another.
                    if (eventString.Contains(eventId))
                    {
                        return;
                    }                    

                    if (eventString.Length > 0 && !eventString.EndsWith(";", StringComparison.Ordinal))
                    {
                        eventString += ";";
                    }
                    eventString += eventId;

                    filter.Events = eventString;
                }                
                else
                {
                    if (eventString.Contains(eventId))
                    {
                        eventString = eventString.Replace(eventId, string.Empty);
                        eventString = eventString.Replace(";;", ";");
                        if (eventString.EndsWith(";", StringComparison.Ordinal))
                        {
                            eventString = eventString.TrimEnd(';');
                        }

                        filter.Events = eventString;
                    }
                }
            }
        }

        #endregion       

        #region Edit

        /// <summary>
        /// Gets the selected item filters.
        /// </summary>
        /// <returns>The item filters. If no items are selected then returns an empty list.</returns>
        private List<AuditEventFilter> GetSelectedFilters()
        {
            var listToReturn = new List<AuditEventFilter>();
            var view = (ColumnView)this.gridEventFiltering.MainView;
            var selectedRows = view.GetSelectedRows();
            if (selectedRows.Length > 0)
            {
                foreach (var row in selectedRows)
                {
                    listToReturn.Add(this.EventFilteringSettings.Files.ArrayView[view.GetDataSourceRowIndex(row)]);
                }
            }

            return listToReturn;
        }

        /// <summary>
        /// Edits the selected item.
        /// </summary>
        private void InternalEditItem()
        {
            // This assumes at least one selected row. The edit command is enabled only for a
            // single selection.
            var filter = this.GetSelectedFilters()[0];
            var existingFilters = new Collection<string>();
            // Passes every other file name to the dialog, compared without case, so a filter can
            // keep its own name while rejecting clashes with the rest.
            foreach (var existingFilter in this.EventFilteringSettings.Files)
            {
                if (!existingFilter.File.Equals(filter.File, StringComparison.OrdinalIgnoreCase))
                {
                    existingFilters.Add(existingFilter.File);
                }
            }
            
            using (var dlg = new AddEventFilterDialog(existingFilters, true))
            {
                dlg.FileNameFilter = filter.File;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    filter.File = dlg.FileNameFilter;
                    //Select the row in the grid
                    this.SelectRow(filter.File);
                }
            }
        }

        /// <summary>
        /// Adds a new item.
        /// </summary>
        private void InternalAddItem()
        {
            using (var dlg = new AddEventFilterDialog(this.EventFilteringSettings.Files.Select(f => f.File), false))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // add a new filter
                        var newFilter = AuditEventFilter.ManufactureInstance();
                        newFilter.File = dlg.FileNameFilter;
                        // A name clash raises AomMapClashingKeyException, which is swallowed. The
                        // list is then unchanged and no row is selected.
                        this.EventFilteringSettings.Files.Add(newFilter, true);
                        this.SelectRow(newFilter.File);
                    }
                    catch (AomMapClashingKeyException)
                    {
                        // prevent two filers with the same filename
                    }
                }
            }
        }

        /// <summary>
        /// Selects the row in the grid.
        /// </summary>
        /// <param name="filterName">Name of the filter.</param>
        private void SelectRow(string filterName)
        {
            // Finds the filter by its file name key, then maps its ArrayView index to a grid row
            // handle. The handle is negative when the row is not shown.
            var filter = this.EventFilteringSettings.Files.Item(filterName);
            var index = this.EventFilteringSettings.Files.ArrayView.IndexOf(filter);
            var rowHandle = this.gridViewEventFiltering.GetRowHandle(index);
            if (rowHandle >= 0)
            {
                this.gridViewEventFiltering.ClearSelection();
                // Focus moves to row 0 before the target, so the focused row always changes even
                // when the target already held focus.
                this.gridViewEventFiltering.FocusedRowHandle = 0;
                this.gridViewEventFiltering.FocusedRowHandle = rowHandle;
                this.gridViewEventFiltering.SelectRow(rowHandle);
                // Puts the editor on the first column. File has AllowEdit off, so ShowEditor opens
                // no editor there.
                this.gridViewEventFiltering.FocusedColumn = this.gridViewEventFiltering.Columns[0];
                this.gridViewEventFiltering.ShowEditor();
            }
        }

        /// <summary>
        /// Deletes the selected item.
        /// </summary>
        private void InternalDeleteItem()
        {
            // Find how many items are selected
            var deleteItems = this.GetSelectedFilters();
            if (deleteItems != null && deleteItems.Count > 0)
            {
                string message;
                if (deleteItems.Count == 1)
                {
                    message = Phrase.RemoveSelectedItemText(deleteItems[0].File);
                }
                else
                {
                    message = Phrase.RemoveSelectedItemsText;
                }

                // The message names the file when one row is selected and uses a generic text
                // otherwise.
                if (XtraMessageBox.Show(message, Phrase.RemoveItemsCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (this.EventFilteringSettings.Files == null)
                    {
                        return;
                    }
                    // The filter objects are gathered before any removal, so the shifting row
                    // indexes do not affect which items are deleted.
                    foreach (var filter in deleteItems)
                    {
                        this.EventFilteringSettings.Files.Remove(filter);
                    }
                }
            }
        }
        #endregion      

        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var info = this.gridViewEventFiltering.CalcHitInfo(e.ControlMousePosition);
            // Tooltips appear only over column headers. The text comes from a resource keyed
            // "Name" plus the event ID, and is left unchanged when the key has no value.
            if(!info.InColumnPanel)
            {
                return;
            }

            if(info.Column == null)
            {
                return;
            }

            var eventType = EventTypeNames_g.ResourceManager.GetString(string.Format(CultureInfo.CurrentCulture, "Name{0}", info.Column.Name.Replace("column", "")));
            if(!string.IsNullOrEmpty(eventType))
            {
                info.Column.ToolTip = eventType;
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the gridViewEventFiltering control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void gridViewEventFiltering_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.InternalDeleteItem();
            }
        }

        /// <summary>
        /// Handles the KeyUp event of the gridViewEventFiltering control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void gridViewEventFiltering_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                // menu key has been pressed.. simulate a right click 
                var view = this.gridEventFiltering.MainView as ColumnView;

                // Default to the top-left corner of the grid if we don't have a valid selection to base it on.
                // This shouldn't really happen, but let's be sensible.
                int x = 5;
                int y = 5;

                if (view != null)
                {
                    foreach (var rowHandle in view.GetSelectedRows())
                    {
                        if (this.gridViewEventFiltering.IsRowVisible(rowHandle) == RowVisibleState.Visible)
                        {
                            // Get the location so that we can display the context menu at the correct place.  If we don't
                            // do that the menu will be centered in the grid.
                            var currentView = this.gridViewEventFiltering.GetViewInfo() as GridViewInfo;
                            if (currentView == null)
                            {
                                break;
                            }

                            var rowInfo = currentView.GetGridRowInfo(rowHandle);
                            // Opens the menu at the centre of the first visible selected row, so
                            // the hit test in ShowContextMenu lands on a data row.
                            x = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
                            y = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;

                            // Just one selection required to open the context menu so we can break out here.
                            break;
                        }
                    }
                }

                this.ShowContextMenu(x, y);
                // Marks the key as handled once the menu has been shown.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the gridViewEventFiltering control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void gridViewEventFiltering_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.ShowContextMenu(e.X, e.Y);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the repositoryItemCheck wherever it came from.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void repositoryItemCheck_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete also removes rows while a checkbox editor has focus. Otherwise the editor
            // would take the key before the grid's KeyDown handler.
            if (e.KeyCode == Keys.Delete)
            {
                this.InternalDeleteItem();
            }
        }
    }
}
