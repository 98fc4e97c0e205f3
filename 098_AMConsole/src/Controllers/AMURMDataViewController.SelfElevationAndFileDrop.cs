/*
 * Drives the self-elevation tab of a rule editor and turns files dropped on the editor into rule
 * items. SetupSelfElevate loads the tab's controls from data.SelfElevationRules and builds a
 * grouped grid with unbound columns. Before that, CheckForDefaultAlteration sets
 * _SelfElevationFlipDefaultNeeded, which SetupSelfElevate then reads. A drop enters through
 * view_OnFileDropped, which stores the paths in m_droppedFiles and passes them to the applications
 * or self-elevation handler depending on the selected tab. A right-drag containing files shows
 * m_contextMenuDragDropSpecial instead, and the OnPasteSpecial handlers read the stored list
 * later. Selection helpers map grid row handles to bindable-source entries for the ribbon and
 * context menus, and two mouse-move handlers start drags once the pointer leaves the system drag
 * rectangle.
 */
namespace AMConsole.Controllers
{
    using DevExpress.Data;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTreeList;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using AMConsole.Views;

    public partial class AMURMDataViewController : UIFramework.Controllers.BaseGridViewController, ISetItemFocus, AMConsole.Help.IHelpTopicSource, IGridUpdateHelper, AMConsole.Helper_Classes.IACEventDragDropHandler
    {
        /// <summary>
        /// Replaces each group header's text with the phrase for its group value, read as a
        /// RuleItemGridController.RuleItemOrder. SetupSelfElevate groups the grid on its first
        /// column, so the value comes from the column built by CreateRuleItemTypeColumn.
        /// </summary>
        private void selfElevationGrid_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            info.GroupText = (string) AMConsole.Controllers.RuleItemGridController.RuleItemOrderToPhrase((AMConsole.Controllers.RuleItemGridController.RuleItemOrder) info.EditValue);
        }

        /// <summary>
        /// Sets _SelfElevationFlipDefaultNeeded to true only when self-elevation is off and the
        /// file, folder, group and signature lists are all empty, so the rule holds no
        /// self-elevation setup at all. The flag is reset first, so each call reflects the current
        /// data rather than an earlier result.
        /// </summary>
        private void CheckForDefaultAlteration()
        {
            this._SelfElevationFlipDefaultNeeded = false;
            if (!this.data.SelfElevationRules.SelfElevationEnabled && ((this.data.SelfElevationRules.SelfElevationFiles.Count == 0) && ((this.data.SelfElevationRules.SelfElevationFolders.Count == 0) && ((this.data.SelfElevationRules.SelfElevationGroups.Count == 0) && (this.data.SelfElevationRules.SelfElevationSignatures.Count == 0)))))
            {
                this._SelfElevationFlipDefaultNeeded = true;
            }
        }

        /// <summary>
        /// Prepares the self-elevation tab. For a ProcessRule the tab page is removed and the add
        /// command disabled. For any other rule, the check box, options button, trusted-ownership
        /// flag and filter radio buttons are loaded from the rule, and the grid is bound to
        /// selfElevationBindableSource. The column rebuild and grouping after the if/else run in
        /// both cases.
        /// </summary>
        private void SetupSelfElevate()
        {
            // This item is not supported on process rules... so we remove it.
            if (this.data is AM.ProcessRule)
            {
                this.m_view.tabControlURM.TabPages.Remove(m_view.tabSelfElevation);
                this.cmdAddSEItem.Enabled = false;
            }
            else
            {
                // Must run before the filter choice below, which reads the flag this call sets.
                this.CheckForDefaultAlteration();
                // selfElevationTurnonCB_CheckedChanged compares the rule with the check box first,
                // so loading the stored value here opens no transaction.
                this.m_view.selfElevationTurnonCB.Checked = this.data.SelfElevationRules.SelfElevationEnabled;
                this.m_view.buttonOptions.Enabled = this.m_view.selfElevationTurnonCB.Checked;
                m_view.TrustedOwnershipCheck = data.SelfElevationRules.TrustedOwnershipChecking;

                // Check if only this feature is used because the info I have seen implies that we should 
                // choose the apply to 'All Except' option if its not used.
                if ((this.data.SelfElevationRules.Filtermode == AM.SelfElevationFilterMode.AllowAllExcept) && (!this._SelfElevationFlipDefaultNeeded))
                {
                    // Example: a rule with self-elevation off, all four lists empty and Filtermode
                    // AllowAllExcept sets the flag, so this branch is skipped and 'only apply to
                    // list' is checked. The same rule with one file in its list leaves the flag
                    // false and checks 'all except'.
                    this.m_view.cbApplyToAllExcept.Checked = true;
                }
                else
                {
                    this.m_view.cbOnlyApplyToList.Checked = true;
                }
                this.m_view.selfElevationGridControl.KeyDown += new KeyEventHandler(this.SelfElevationGridViewControl_KeyDown);
                // The selection helpers below index this source by data-source row, not by
                // displayed row.
                this.m_view.selfElevationGridControl.DataSource = this.selfElevationBindableSource;
            }

            // The columns are cleared and rebuilt from the three definitions, so a repeated call
            // does not add duplicate columns.
            ColumnView mainView = this.m_view.selfElevationGridControl.MainView as ColumnView;
            mainView.Columns.Clear();

            AMConsole.Utilities.APItemColumnDefinitionCollection definitionCollection = new AMConsole.Utilities.APItemColumnDefinitionCollection();
            definitionCollection.Add(CreateRuleItemTypeColumn());
            definitionCollection.Add(new Utilities.APItemColumnDefinition("CustomPath", (string)AM.Language.Phrase.ItemText, 300));
            definitionCollection.Add(new Utilities.APItemColumnDefinition("CustomDescription", (string)AM.Language.Phrase.DescriptionText, 100));

            foreach (AMConsole.Utilities.APItemColumnDefinition definition in definitionCollection)
            {
                // Each definition becomes a column bound by field name. Its position in
                // definitionCollection becomes its VisibleIndex, so the item-type column is 0,
                // CustomPath 1 and CustomDescription 2.
                GridColumn column = mainView.Columns.AddField(definition.FieldName);
                // Make sure the column can not be edited.
                definition.AllowEdit = false;

                // Setting UnboundType makes the DevExpress column unbound, so its cell values come
                // from SelfElevationColumnView_CustomUnboundColumnData. The type column holds
                // integers and the two text columns hold strings. Field names are compared
                // case-insensitively.
                if (string.Compare(definition.FieldName, "RuleItemType", true, CultureInfo.CurrentCulture) == 0)
                {
                    column.UnboundType = UnboundColumnType.Integer;
                }
                else
                {
                    if(string.Compare(definition.FieldName, "CustomPath", true, CultureInfo.CurrentCulture) == 0)
                    {
                        column.UnboundType = UnboundColumnType.String;
                    }
                    else
                    {
                        if (string.Compare(definition.FieldName, "CustomDescription", true, CultureInfo.CurrentCulture) == 0)
                        {
                            column.UnboundType = UnboundColumnType.String;
                        }
                    }
                }

                column.VisibleIndex = definitionCollection.IndexOf(definition);
                column.Caption = definition.Caption;
                column.Width = definition.Width;
                column.OptionsColumn.AllowEdit = definition.AllowEdit;
                column.Fixed = (definition.Fixed) ? FixedStyle.Left : FixedStyle.None;
            }
            
            ((GridViewCustomized)m_view.selfElevationGridControl.MainView).RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(SelfElevationGrid_RowCellClick);
            // Supplies the values for the unbound columns created above; without it those cells
            // stay empty.
            mainView.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.SelfElevationColumnView_CustomUnboundColumnData);

            // goofy DX grid stuff

            var columnView = (GridView)m_view.selfElevationGridControl.MainView;
            // One grouping level plus an ascending sort on column 0 groups the rows by the
            // item-type value, one block per type. selfElevationGrid_CustomDrawGroupRow then
            // rewrites each block's header text.
            columnView.GroupCount = 1;
            columnView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(mainView.Columns[0], DevExpress.Data.ColumnSortOrder.Ascending) });
        }

        /// <summary>
        /// Reacts only to left clicks on the column named colCustomPath. FindInfolink looks for a
        /// link at the click location in that row and column. When it finds one, the item editor
        /// opens on the dialog tab the link names; otherwise the click does nothing.
        /// </summary>
        private void SelfElevationGrid_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (e.Column.Name == "colCustomPath")
            {
                AMConsole.Utilities.Infolink selfElevationInfolink = this.m_selfElevationGridController.FindInfolink(e.Column.Name, e.RowHandle, e.Location);
                if (selfElevationInfolink != null)
                {
                    this.EditSelectedSelfElevationItem(selfElevationInfolink.DialogTab);
                }
            }
        }

        /// <summary>
        /// Compares the rule with the check box, so setting Checked to the value already stored
        /// changes nothing. Turning on enables both options controls and, inside one transaction,
        /// sets the enabled flag and copies the filter mode from the radio buttons: 'all except'
        /// checked gives AllowAllExcept, anything else gives DenyAllExcept. Turning off disables
        /// the controls and clears only the flag, leaving Filtermode as it was.
        /// </summary>
        private void selfElevationTurnonCB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.data.SelfElevationRules.SelfElevationEnabled != this.m_view.selfElevationTurnonCB.Checked)
            {
                if (this.m_view.selfElevationTurnonCB.Checked)
                {
                    this.m_view.buttonOptions.Enabled = true;
                    this.cmdSelfElevationOptions.Enabled = true;
                    this.data.TransactionManager.BeginTransaction((string)AM.Language.Phrase.SelfElevationTurnOnTransaction);
                    this.data.SelfElevationRules.SelfElevationEnabled = this.m_view.selfElevationTurnonCB.Checked;
                    if (this.m_view.cbApplyToAllExcept.Checked)
                    {
                        this.data.SelfElevationRules.Filtermode = AM.SelfElevationFilterMode.AllowAllExcept;
                    }
                    else
                    {
                        this.data.SelfElevationRules.Filtermode = AM.SelfElevationFilterMode.DenyAllExcept;
                    }
                    this.data.TransactionManager.Commit();
                }
                else
                {
                    this.m_view.buttonOptions.Enabled = false;
                    this.cmdSelfElevationOptions.Enabled = false;
                    this.data.SelfElevationRules.SelfElevationEnabled = this.m_view.selfElevationTurnonCB.Checked;
                }
            }
        }

        /// <summary>
        /// Right-clicks open the self-elevation context menu unless they land in the column header
        /// panel.
        /// </summary>
        private void selfElevationGridControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && (!m_view.selfElevationGrid.CalcHitInfo(new Point(e.X, e.Y)).InColumnPanel))
            {
                ShowSelfElevationContextMenu(e.X, e.Y);
            }
        }

        /// <summary>
        /// Picks one of five menus from what lies under the point. A data row leads to a menu
        /// chosen by the types of the selected items. Empty space and group headers, whose row
        /// handles DevExpress makes negative, lead to the add menu with cut and copy disabled.
        /// </summary>
        private void ShowSelfElevationContextMenu(int xPos, int yPos)
        {
            GridHitInfo hitInfo = m_view.selfElevationGrid.CalcHitInfo(xPos, yPos);
            // Paste depends only on the clipboard, so it is set before either branch.
            pasteCommand.Enabled = ClipboardHasData();

            if (m_view.selfElevationGrid.IsValidRowHandle(hitInfo.RowHandle) && (hitInfo.RowHandle > -1))
            {
                this.copyCommand.Enabled = true;
                this.cutCommand.Enabled = true;

                // Get selected messages
                List<AM.RuleItem> selectedItems;
                this.GetSelfElevationSelectedItems(out selectedItems);
                bool isFile = false;
                bool isSignature = false;
                bool isFolder = false;
                bool isGroup = false;
                bool SupportsEnvVars = false;

                // Set options according to the length of the list of selected items and the item type.
                cutCommand.Enabled = true;
                copyCommand.Enabled = true;

                // Only one item can be edited, so that option is disabled when there
                // is more than one item in the list.
                if (selectedItems.Count > 1)
                {
                    this.cmdEditSelfElevationItem.Enabled = false;
                    this.cmdEditSelfElevationSignature.Enabled = false;
                }
                else
                {
                    this.cmdEditSelfElevationItem.Enabled = true;
                    this.cmdEditSelfElevationSignature.Enabled = true;
                }

                // When AreMultipleTypesSelected returns true, the shared multi-select menu is
                // shown. Otherwise its out flags choose the per-type menu, and SupportsEnvVars
                // enables the environment-variable entry.
                if (AreMultipleTypesSelected(selectedItems, out isFile, out isSignature, out isFolder, out isGroup, out SupportsEnvVars))
                {
                    this.selfElevationMultiSelectContextMenu.Show(this.m_view.selfElevationGridControl, new Point(xPos, yPos));
                }
                else
                {
                    this.contextReplaceEnvVars.Enabled = SupportsEnvVars;
                    if (isFile)
                    {
                        // The environment-variable entry is checked when the first selected item's
                        // path starts with '%'. For example, '%ProgramFiles%\app.exe' gives
                        // checked and 'C:\app.exe' gives unchecked; no other selected item is
                        // inspected.
                        if ((selectedItems[0] as AM.File).Path.StartsWith("%", true, CultureInfo.CurrentCulture))
                        {
                            contextReplaceEnvVars.Checked = true;
                        }
                        else
                        {
                            contextReplaceEnvVars.Checked = false;
                        }
                        this.selfElevationFileFolderContextMenu.Show(this.m_view.selfElevationGridControl, new Point(xPos, yPos));
                    }
                    else if (isFolder)
                    {
                        if ((selectedItems[0] as AM.Folder).Path.StartsWith("%", true, CultureInfo.CurrentCulture))
                        {
                            contextReplaceEnvVars.Checked = true;
                        }
                        else
                        {
                            contextReplaceEnvVars.Checked = false;
                        }
                        this.selfElevationFileFolderContextMenu.Show(this.m_view.selfElevationGridControl, new Point(xPos, yPos));
                    }
                    else if (isSignature)
                    {
                        this.selfElevationSignatureContextMenu.Show(this.m_view.selfElevationGridControl, new Point(xPos, yPos));
                    }
                    else
                    {
                        // A selection that is not a file, folder or signature falls through to the
                        // group menu.
                        this.selfElevationGroupEditContextMenu.Show(this.m_view.selfElevationGridControl, new Point(xPos, yPos));
                    }
                }
            }
            else
            {
                this.cutCommand.Enabled = false;
                this.copyCommand.Enabled = false;

                this.selfElevationAddContextMenu.Show(this.m_view.selfElevationGridControl, new Point(xPos, yPos));
            }
        }

        /// <summary>
        /// Returns the selected items as entries of selfElevationBindableSource. Each selected row
        /// handle is converted with GetDataSourceRowIndex, because handles follow the grouped,
        /// sorted display order rather than list order. Negative handles, which belong to group
        /// rows, are skipped. The list is empty, not null, when the view is missing or the source
        /// is null or empty.
        /// </summary>
        private void GetSelfElevationSelectedItems(out List<AM.RuleItem> selectedItems)
        {
            selectedItems = new List<AM.RuleItem>();
            ColumnView columnView = this.m_view.selfElevationGridControl.MainView as ColumnView;

            if ((columnView != null) && ((this.selfElevationBindableSource != null) && (this.selfElevationBindableSource.Count > 0)))
            {
                int[] selectedRows = columnView.GetSelectedRows();
                foreach (int rowIndex in selectedRows)
                {
                    if (rowIndex > -1)
                    {
                        selectedItems.Add(this.selfElevationBindableSource[columnView.GetDataSourceRowIndex(rowIndex)]);
                    }
                }
            }
        }

        /// <summary>
        /// Selects the row holding newItem, matched by reference, then brings the self-elevation
        /// tab forward and gives the grid focus. Handles 0 to Count-1 are walked and each is mapped
        /// to its list index; the first match becomes both the selected and the focused row. When
        /// the view or source is missing, nothing happens.
        /// </summary>
        private void SelectSelfElevationRuleItem(AM.RuleItem newItem)
        {
            ColumnView columnView = this.m_view.selfElevationGridControl.MainView as ColumnView;

            if ((columnView != null) && (this.selfElevationBindableSource != null))
            {
                columnView.ClearSelection();
                for (int i = 0; i < this.selfElevationBindableSource.Count; i++)
                {
                    int listIndex = columnView.GetDataSourceRowIndex(i);
                    if ((listIndex > -1) && (this.selfElevationBindableSource[listIndex] == newItem))
                    {
                        columnView.SelectRow(i);
                        columnView.FocusedRowHandle = i;
                        break;
                    }
                }
                if (this.m_view.TabControl.SelectedTabPage != this.m_view.tabSelfElevation)
                {
                    this.m_view.TabControl.SelectedTabPage = this.m_view.tabSelfElevation;
                    this.m_view.selfElevationGrid.ClearSelection();
                }
                this.m_view.selfElevationGridControl.Select();
                this.m_view.Focus();
            }
        }

        /// <summary>
        /// Remove is enabled whenever some row has focus. Rescan signature needs at least one
        /// selected item with every selected item a SignatureFile. The loop stops at the first item
        /// of another type, and i == 0 after the loop means nothing was selected.
        /// </summary>
        private void RefreshSelfElevationRibbon()
        {
            this.cmdRemoveURMItem.Enabled = this.m_view.selfElevationGrid.GetFocusedRow() != null;
            List<AM.RuleItem> toProcess = null;

            this.GetSelfElevationSelectedItems(out toProcess);

            bool anyNonSignature = false;
            int i = 0;

            while ((i < toProcess.Count) && !anyNonSignature)
            {
                AM.RuleItem item = toProcess[i];
                i++;

                if (!(item is AM.SignatureFile))
                {
                    anyNonSignature = true;
                }
            }

            // Example: two selected signatures leave i = 2 with the flag false, so rescan is
            // enabled. A signature followed by a file sets the flag and disables it, and an empty
            // selection leaves i = 0 and disables it too.
            if (anyNonSignature || i == 0)
            {
                this.rescanSignatureCommand.Enabled = false;
            }
            else
            {
                this.rescanSignatureCommand.Enabled = true;
            }
        }

        /// <summary>
        /// Same handle-to-index mapping as GetSelfElevationSelectedItems, applied to the
        /// applications grid and applicationBindableSource.
        /// </summary>
        private void GetApplicationSelectedItems(out List<AM.URMRuleItem> selectedItems)
        {
            selectedItems = new List<AM.URMRuleItem>();
            ColumnView columnView = this.m_view.ApplicationGridViewControl.MainView as ColumnView;

            if ((columnView != null) && ((this.applicationBindableSource != null) && (this.applicationBindableSource.Count > 0)))
            {
                int[] selectedRows = columnView.GetSelectedRows();
                foreach (int rowIndex in selectedRows)
                {
                    if (rowIndex > -1)
                    {
                        selectedItems.Add(this.applicationBindableSource[columnView.GetDataSourceRowIndex(rowIndex)]);
                    }
                }
            }
        }

        /// <summary>
        /// Gives every selected application item the policy carried by the clicked ribbon command:
        /// its Tag holds the URMPolicy and its caption names the transaction. All changes are
        /// committed together before the grid is refreshed to show the new names. An empty
        /// selection opens no transaction.
        /// </summary>
        private void OnChangePolicy(object sender, EventArgs e)
        {
            List<AM.URMRuleItem> toProcess = null;

            this.GetApplicationSelectedItems(out toProcess);

            UIFramework.Ribbons.Command.CommandExecuteEventArgs evArg = e as UIFramework.Ribbons.Command.CommandExecuteEventArgs;
            string polName = evArg.Command.Caption;

            AM.URMPolicy newPolicy = evArg.Command.Tag as AM.URMPolicy;

            if (toProcess.Count > 0)
            {
                string description = (string)AM.Language.Phrase.URMChangePolicy(polName);
                this.data.TransactionManager.BeginTransaction(description);
                foreach (AM.URMRuleItem item in toProcess)
                {
                    (item as AM.URMRuleItemPolicy).Policy.Policy = newPolicy.Name;
                }
                this.data.TransactionManager.Commit();
                this.m_view.ApplicationGridView.RefreshData();
            }
        }

        /// <summary>
        /// Applications-grid counterpart of SelectSelfElevationRuleItem; it brings
        /// tabURMApplications forward instead.
        /// </summary>
        private void SelectApplicationRuleItem(AM.URMRuleItem newItem)
        {
            ColumnView columnView = this.m_view.ApplicationGridViewControl.MainView as ColumnView;

            if ((columnView != null) && (this.applicationBindableSource != null))
            {
                columnView.ClearSelection();
                for (int i = 0; i < this.applicationBindableSource.Count; i++)
                {
                    int listIndex = columnView.GetDataSourceRowIndex(i);
                    if ((listIndex > -1) && (this.applicationBindableSource[listIndex] == newItem))
                    {
                        columnView.SelectRow(i);
                        columnView.FocusedRowHandle = i;
                        break;
                    }
                }
                if (this.m_view.TabControl.SelectedTabPage != this.m_view.tabURMApplications)
                {
                    this.m_view.TabControl.SelectedTabPage = this.m_view.tabURMApplications;
                    this.m_view.ApplicationGridView.ClearSelection();
                }
                this.m_view.ApplicationGridViewControl.Select();
                this.m_view.Focus();
            }
        }

        /// <summary>
        /// With a selection, remove, copy and cut are enabled, and rescan signature is enabled only
        /// if every selected Application is a SignatureFile. Each edit command is enabled only when
        /// exactly one item is selected and its Application is of that command's type: File,
        /// SignatureFile or Folder. Without a selection, remove, rescan and all edit commands are
        /// disabled, while copy and cut keep their previous state.
        /// </summary>
        private void RefreshApplicationsRibbon()
        {
            List<AM.URMRuleItem> toProcess = null;

            this.GetApplicationSelectedItems(out toProcess);

            if (toProcess.Count > 0)
            {
                this.cmdRemoveURMItem.Enabled = true;

                bool anyNonSignature = false;
                for (int i = 0; (!anyNonSignature && (i < toProcess.Count)); i++)
                {
                    if (!(toProcess[i].Application is AM.SignatureFile))
                    {
                        anyNonSignature = true;
                    }
                }

                if (anyNonSignature)
                {
                    this.rescanSignatureCommand.Enabled = false;
                }
                else
                {
                    this.rescanSignatureCommand.Enabled = true;
                }

                this.copyCommand.Enabled = true;
                this.cutCommand.Enabled = true;

                if ((toProcess.Count == 1) && (toProcess[0].Application is AM.File))
                {
                    this.editURMFileCommand.Enabled = true;
                }
                else
                {
                    this.editURMFileCommand.Enabled = false;
                }

                if ((toProcess.Count == 1) && (toProcess[0].Application is AM.SignatureFile))
                {
                    this.editURMSignatureCommand.Enabled = true;
                }
                else
                {
                    this.editURMSignatureCommand.Enabled = false;
                }

                if ((toProcess.Count == 1) && (toProcess[0].Application is AM.Folder))
                {
                    this.editURMFolderCommand.Enabled = true;
                }
                else
                {
                    this.editURMFolderCommand.Enabled = false;
                }
            }
            else
            {
                this.cmdRemoveURMItem.Enabled = false;
                this.rescanSignatureCommand.Enabled = false;
                this.editURMFileCommand.Enabled = false;
                this.editURMFolderCommand.Enabled = false;
                this.editURMSignatureCommand.Enabled = false;
            }
        }

        /// <summary>
        /// These handlers for the special-paste menu entries read the paths that view_OnFileDropped
        /// stored in m_droppedFiles, so a drop must come before them.
        /// </summary>
        private void OnPasteSpecialFiles(object sender, EventArgs e)
        {
            this.AddItemFromSpecialDragDrop(AMConfigIndividualAppGroupDataViewController.SpecialPasteType.File);
        }

        private void OnPasteSpecialSignatures(object sender, EventArgs e)
        {
            this.AddItemFromSpecialDragDrop(AMConfigIndividualAppGroupDataViewController.SpecialPasteType.SignatureFile);
        }

        /// <summary>
        /// Turns each path in m_droppedFiles into a URMRuleItemPolicy with the default policy and
        /// adds it to the matching UserRightsRules list, all in one transaction. Existing files
        /// become SignatureFile items under SignatureFile, File items under File or NoSpecial, and
        /// are skipped under FoldersOnly. Existing folders are added under every paste type, and
        /// other paths are ignored. The transaction is committed when at least one item was added
        /// and rolled back otherwise.
        /// </summary>
        private void AddItemFromSpecialDragDrop(AMConfigIndividualAppGroupDataViewController.SpecialPasteType pasteType)
        {
            if (m_droppedFiles != null)
            {
                List<string> droppedFiles = m_droppedFiles;
                List<AM.RuleItem> clashes = new List<AM.RuleItem>();

                AM.Language.Phrase description = AM.Language.Phrase.PasteSpecialTransaction;
                data.TransactionManager.BeginTransaction((string)description);

                // Counts the added items to choose between commit and rollback; a path that
                // clashes is not counted.
                int successfulFiles = 0;
                // Work through each file dropped on the window.
                foreach (string objectPath in droppedFiles)
                {
                    // Deal with files
                    try
                    {
                        if (File.Exists(objectPath))
                        {
                            if (pasteType == AMConfigIndividualAppGroupDataViewController.SpecialPasteType.SignatureFile)
                            {
                                // Dropped an executable (or excluded file type) on the Signature Panel.
                                // Create a signature based on the executable.
                                AM.SignatureFile newSig = AM.SignatureFile.ManufactureInstance();
                                newSig.Path = objectPath;
                                newSig.Arguments = string.Empty;

                                // Attempt to discover the description from the file properties.
                                System.Diagnostics.FileVersionInfo fileInformation = System.Diagnostics.FileVersionInfo.GetVersionInfo(objectPath);
                                // The description and version come from the file's version
                                // resource.
                                newSig.Description = fileInformation.FileDescription;

                                // Also get the version, although that won't show in the signature.
                                newSig.Version = fileInformation.FileVersion;

                                // Get the hash of the file.
                                newSig.SHA1Hash = AM.Dialogs.SignatureGeneratorHelpers.CalculateHash(newSig.Path, this.m_config.DefaultRules.SignatureAlgorithmDefault);

                                AM.URMPolicyReference polRef = GetDefaultPolicyReference();
                                AM.URMRuleItemPolicy urmItem = AM.URMRuleItemPolicy.ManufactureInstance();
                                // Signature items are keyed by the signature's CommandLine, file
                                // items by the path and folder items by the dropped path. A
                                // clashing key ends up in the AomMapClashingKeyException handler
                                // below.
                                urmItem.KeyPath = newSig.CommandLine;
                                urmItem.Application = newSig;
                                urmItem.Policy = polRef;

                                data.UserRightsRules.URMSignatures.Add(urmItem, true);

                                ++successfulFiles;

                                // Select the new item.
                                SelectApplicationRuleItem(urmItem);
                            }
                            else
                            {
                                // Convert to a URM file.
                                if ((pasteType == AMConfigIndividualAppGroupDataViewController.SpecialPasteType.File) || (pasteType == AMConfigIndividualAppGroupDataViewController.SpecialPasteType.NoSpecial))
                                {
                                    // Dropped a file (or NoSpecial) on the File Panel.
                                    // Create a new URM File out of the dropped file.
                                    AM.File newFile = AM.File.ManufactureInstance();
                                    newFile.Path = objectPath;
                                    newFile.Arguments = string.Empty;

                                    AM.URMPolicyReference polRef = GetDefaultPolicyReference();
                                    AM.URMRuleItemPolicy urmItem = AM.URMRuleItemPolicy.ManufactureInstance();
                                    urmItem.KeyPath = newFile.Path;
                                    urmItem.Application = newFile;
                                    urmItem.Policy = polRef;

                                    data.UserRightsRules.URMFiles.Add(urmItem, true);
                                    ++successfulFiles;

                                    // Select the new item.
                                    SelectApplicationRuleItem(urmItem);
                                }
                                else
                                {
                                    if (pasteType == AMConfigIndividualAppGroupDataViewController.SpecialPasteType.FoldersOnly)
                                    {
                                        // Dropped a file (or NoSpecial) on the Folder Panel. Ignore it.
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Check if the file is a folder.
                            if (Directory.Exists(objectPath))
                            {
                                // Folders are added whatever the paste type, so a File or
                                // SignatureFile paste of mixed items still adds the folders it
                                // contains.
                                AM.Folder newFolder = AM.Folder.ManufactureInstance();
                                newFolder.Path = objectPath;

                                AM.URMPolicyReference polRef = GetDefaultPolicyReference();
                                AM.URMRuleItemPolicy urmItem = AM.URMRuleItemPolicy.ManufactureInstance();
                                urmItem.KeyPath = objectPath;
                                urmItem.Application = newFolder;
                                urmItem.Policy = polRef;

                                data.UserRightsRules.URMFolders.Add(urmItem, true);

                                ++successfulFiles;

                                // Select the new item.
                                SelectApplicationRuleItem(urmItem);
                            }
                        }
                    }
                    catch (ValroTro.Aom.AomMapClashingKeyException clash)
                    {
                        // A clash stops only the current path. The clashing object's Application
                        // is collected for the duplicates dialog and the loop continues. A
                        // clashing object that is not a URMRuleItemPolicy is not listed.
                        AM.URMRuleItemPolicy urmClash = clash.ClashingObject as AM.URMRuleItemPolicy;

                        if (urmClash != null)
                        {
                            clashes.Add(urmClash.Application);
                        }
                    }
                }

                // Example: dropping three files where two clash gives successfulFiles = 1, so the
                // remaining file is committed and the dialog lists the two clashes. If all three
                // clash, the transaction is rolled back and the dialog still appears.
                if (successfulFiles > 0)
                {
                    data.TransactionManager.Commit();
                }
                else
                {
                    data.TransactionManager.Rollback();
                }

                if (clashes.Count > 0)
                {
                    using (AM.Dialogs.DragAndDropDuplicatesDialog dup = new AM.Dialogs.DragAndDropDuplicatesDialog(clashes))
                    {
                        dup.ShowDialog(this.m_view);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the dropped paths in m_droppedFiles before dispatching, because
        /// AddItemFromSpecialDragDrop and OnFileDroppedSelfElevation read the field rather than
        /// args. A drop while any other tab is showing stores the paths but adds nothing.
        /// </summary>
        void view_OnFileDropped(object sender, FileDroppedEventArgs args)
        {
            m_droppedFiles = args.Files;

            if (m_view.TabControl.SelectedTabPage == m_view.tabURMApplications)
            {
                this.OnFileDroppedApplications(sender, args);
            }
            else if (m_view.TabControl.SelectedTabPage == m_view.tabSelfElevation)
            {
                this.OnFileDroppedSelfElevation(sender, args);
            }
        }

        /// <summary>
        /// A right-button drag that includes at least one existing file shows the special-paste
        /// menu at the drop point, converted to client coordinates, and leaves the adding to the
        /// chosen entry. A right-drag with no existing file goes straight to FoldersOnly. Any other
        /// button adds with NoSpecial, which turns files into file items.
        /// </summary>
        void OnFileDroppedApplications(object sender, FileDroppedEventArgs args)
        {
            if (m_view.DragMouseButton == MouseButtons.Right)
            {
                // Check if this is folders only.

                bool isFolders = true;
                // A path that is neither an existing file nor a folder leaves isFolders true.
                foreach (string objectPath in args.Files)
                {
                    if (File.Exists(objectPath))
                    {
                        isFolders = false;
                        break;
                    }
                }

                if (!isFolders)
                {
                    // Not folders only. Mixed items can have any special paste type.
                    Point clientPoint = m_view.PointToClient(new Point(args.XPosition, args.YPosition));
                    m_contextMenuDragDropSpecial.Show(m_view, clientPoint);
                }
                else
                {
                    // Folders only, no need to open the special paste menu.
                    AddItemFromSpecialDragDrop(AMConfigIndividualAppGroupDataViewController.SpecialPasteType.FoldersOnly);
                }
            }
            else
            {
                AddItemFromSpecialDragDrop(AMConfigIndividualAppGroupDataViewController.SpecialPasteType.NoSpecial);
            }
        }

        /// <summary>
        /// Adds dropped files and folders to the self-elevation lists one at a time, with no
        /// transaction around them. Files whose type is not in m_config.SupportedSelfElevationItems
        /// are skipped and reported once after the loop. Paths that are neither files nor folders
        /// are skipped without a message. On a key clash the new item, not the existing one, is
        /// kept for the duplicates dialog, which opens after the invalid-type message.
        /// </summary>
        private void OnFileDroppedSelfElevation(object sender, FileDroppedEventArgs args)
        {
            if (m_droppedFiles != null)
            {
                List<string> droppedFiles = m_droppedFiles;
                List<AM.RuleItem> clashes = new List<AM.RuleItem>();

                bool invalidFiles = false;
                bool errOnDuplicates = false;

                // Work through each file dropped on the window.
                foreach (string objectPath in droppedFiles)
                {
                    // Check if this is a file or folder.
                    if (File.Exists(objectPath))
                    {
                        // Deal with URM files.
                        AM.File newFile = AM.File.ManufactureInstance();
                        newFile.Path = objectPath;

                        // The type check comes before any version information is read, so rejected
                        // files are never opened for their description.
                        if (AM.Dialogs.FileNameFormatValidator.IsValidSelfElevationFileType(newFile.Path, this.m_config.SupportedSelfElevationItems))
                        {
                            newFile.Arguments = string.Empty;

                            // Attempt to discover the description from the file properties.
                            System.Diagnostics.FileVersionInfo fileInformation = System.Diagnostics.FileVersionInfo.GetVersionInfo(objectPath);
                            newFile.Description = fileInformation.FileDescription;

                            try
                            {
                                data.SelfElevationRules.SelfElevationFiles.Add(newFile, true);
                                // Each successful add selects the new item and switches to the
                                // self-elevation tab.
                                SelectSelfElevationRuleItem(newFile);
                            }
                            catch (ValroTro.Aom.AomMapClashingKeyException)
                            {
                                // Report the error.
                                errOnDuplicates = true;
                                clashes.Add(newFile);
                            }
                        }
                        else
                        {
                            invalidFiles = true;
                        }
                    }
                    else
                    {
                        // Check if the file is a folder.
                        if (Directory.Exists(objectPath))
                        {
                            // Deal with URM Folders.
                            AM.Folder newFolder = AM.Folder.ManufactureInstance();
                            newFolder.Path = objectPath;

                            try
                            {
                                data.SelfElevationRules.SelfElevationFolders.Add(newFolder, true);
                                SelectSelfElevationRuleItem(newFolder);
                            }
                            catch (ValroTro.Aom.AomMapClashingKeyException)
                            {
                                // Report the error.
                                errOnDuplicates = true;
                                clashes.Add(newFolder);
                            }
                        }
                    }
                }

                // Notify user of invalid file types.
                if (invalidFiles)
                {
                    string caption = (string) AM.Language.Phrase.InvalidFileTypesForSelfElevationCaption;
                    string message = (string) AM.Language.Phrase.InvalidFileTypesForSelfElevation("\n");

                    DevExpress.XtraEditors.XtraMessageBox.Show(this.m_view, message, caption, MessageBoxButtons.OK);
                }

                // Notify user of duplicates.
                if (errOnDuplicates)
                {
                    using (AM.Dialogs.DragAndDropDuplicatesDialog dup = new AM.Dialogs.DragAndDropDuplicatesDialog(clashes))
                    {
                        dup.ShowDialog(this.m_view);
                    }
                }
            }
        }

        /// <summary>
        /// Starts a drag from the applications grid once the left button moves outside a DragSize
        /// rectangle centred on the mouse-down point. Example: with a 4 by 4 drag size and a press
        /// at (100, 50), the rectangle covers x 98 to 101 and y 48 to 51, so a move to (103, 50)
        /// starts the drag. DoDrag receives false only when Control is the sole modifier held.
        /// Clearing downHitInfo afterwards allows one drag per press.
        /// </summary>
        void view_OnGridControlMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                (this.m_view.ApplicationGridViewControl.MainView as ColumnView).SelectRow(downHitInfo.RowHandle);

                Size dragDropSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X -  dragDropSize.Width / 2, downHitInfo.HitPoint.Y - dragDropSize.Height / 2), dragDropSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    DoDrag(!(Control.ModifierKeys == Keys.Control));
                    downHitInfo = null;
                }
            }
        }

        /// <summary>
        /// Applies the same threshold test to the component tree, using the tree hit's MousePoint
        /// and DoComponentDrag; no node is selected first.
        /// </summary>
        void m_view_OnComponentTreeControlMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && downTreeHitInfo != null)
            {
                Size dragDropSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downTreeHitInfo.MousePoint.X - dragDropSize.Width / 2, downTreeHitInfo.MousePoint.Y - dragDropSize.Height / 2), dragDropSize);
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    DoComponentDrag(!(Control.ModifierKeys == Keys.Control));
                    downTreeHitInfo = null;
                }
            }
        }
    }
}
