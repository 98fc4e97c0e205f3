/*
 * Shows and edits the self-elevation options of a Configuration: a require-reason check box and a
 * grid of supported file extensions, each with its associated application. Nothing is bound until
 * ViewLoad finds Configuration set; it then binds the controls and builds the Add, Edit and Remove
 * context menu commands. A right-click or the Apps key shows one of two command sets, depending on
 * whether a row was hit; a double-click edits a row and the Delete key removes one. Each change to
 * the extension list runs in a monitored transaction from the collection's TransactionManager, and
 * removal is refused while any group, user, device, custom or scripted rule has a self-elevation
 * file or signature with that extension.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using AM.ObjectModel.Extensions;
using AMConsole.Properties;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using UIFramework.Ribbons.Command;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Views
{
    public partial class SelfElevationOptionsView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// State enum for whether the selected file extension can be edited
        /// </summary>
        private enum FileAssociationCategory
        {
            /// <summary>
            /// Set for exe, bat and cmd: such rows can be neither edited nor removed, and their
            /// context menu Edit and Remove commands are disabled.
            /// </summary>
            BuiltInReadOnly,
            /// <summary>
            /// Set for the other extensions in the default table: the application can be changed in
            /// the edit dialog but the extension text cannot, and the row cannot be removed.
            /// </summary>
            BuiltInApplicationEditable,
            /// <summary>
            /// Set for any extension that is in neither list: it is fully editable and can be
            /// removed once no rule uses it.
            /// </summary>
            Custom,
        };

        /// <summary>
        /// These commands are shared by both context menus; ShowFileAssociationContextMenu resets
        /// their Enabled state each time a menu is shown.
        /// </summary>
        private SimpleCommand _commandAdd;
        private SimpleCommand _commandDelete;
        private SimpleCommand _commandEdit;
        /// <summary>
        /// Both menu sets stay null until WireFileAssociationContextMenu runs from ViewLoad.
        /// </summary>
        private ContextCommandSet _fileAssociationContextMenuNoSelection;
        private ContextCommandSet _fileAssociationContextMenuSingleSelection;

        /// <summary>
        /// Hidden keeps the designer from writing this property into InitializeComponent, so the
        /// host must assign it in code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Configuration Configuration { get; set; }

        public SelfElevationOptionsView()
        {
            InitializeComponent();
        }

        #region Private

        /// <summary>
        /// The order of the checks matters: exe, bat and cmd are tested first, so they count as
        /// read-only even if the default table also lists them. All comparisons ignore case, so
        /// "EXE" and "exe" land in the same category.
        /// </summary>
        private static FileAssociationCategory FileAssociationItemCategory(SupportedSelfElevationItem item)
        {
            if (string.Equals(item.FileExtension, "exe", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(item.FileExtension, "bat", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(item.FileExtension, "cmd", StringComparison.CurrentCultureIgnoreCase))
            {
                return FileAssociationCategory.BuiltInReadOnly;
            }

            // This is needed, as an existing rule might have Unity or some other non default Self-elevation handler
            if (Constants.DefaultSelfElevationFileExtensionsAndApplications.Keys.Any(ext => string.Equals(ext,
                item.FileExtension,
                StringComparison.CurrentCultureIgnoreCase)))
            {
                return FileAssociationCategory.BuiltInApplicationEditable;
            }

            return FileAssociationCategory.Custom;
        }

        private static void GetAllFileExtensionsInSelfElevationRules<T>(AomArray<T> rules,
            IEnumerable<SupportedSelfElevationItem> extensions, ref List<Rule> rulesUsingFileExtensions,
            ref List<string> fileExtensionsInUse) where T : Rule
        {
            if (rules == null) return;
            // The sequence is turned into an array once, because the Any calls below enumerate it
            // again for every file and signature path.
            var enumerableExtensions = extensions as SupportedSelfElevationItem[] ?? extensions.ToArray();

            // Check self-elevation files and self-elevation signatures 
            foreach (var applicationRule in rules)
            {
                // Check the file path extensions:
                foreach (var seFile in applicationRule.SelfElevationRules.SelfElevationFiles)
                {
                    // Path.GetExtension keeps the leading dot, which Trim removes. For example,
                    // "C:\tools\setup.msi" gives ".msi", then "msi", then "MSI"; upper-casing only
                    // changes the value recorded, since the comparison ignores case.
                    var seFileExt = Path.GetExtension(seFile.Path)?.Trim('.').ToUpperInvariant();

                    if (enumerableExtensions.Any(extension =>
                        string.Compare(extension.FileExtension, seFileExt, StringComparison.CurrentCultureIgnoreCase) ==
                        0))
                    {
                        // A rule is added once for each matching file or signature, so the list
                        // can hold the same rule more than once; the delete path calls Distinct
                        // before showing it.
                        rulesUsingFileExtensions.Add(applicationRule);
                        fileExtensionsInUse.Add(seFileExt);
                    }
                }

                // Check the signature files extensions:
                foreach (var seSignature in applicationRule.SelfElevationRules.SelfElevationSignatures)
                {
                    // Signature paths go through the same extension normalisation as the file
                    // paths above.
                    var seSigExt = Path.GetExtension(seSignature.Path)?.Trim('.').ToUpperInvariant();

                    if (enumerableExtensions.Any(extension =>
                        string.Compare(extension.FileExtension, seSigExt, StringComparison.CurrentCultureIgnoreCase) ==
                        0))
                    {
                        rulesUsingFileExtensions.Add(applicationRule);
                        fileExtensionsInUse.Add(seSigExt);
                    }
                }
            }
        }

        /// <summary>
        /// Repackage the HelpEventArgs.. we are only interested in hooking into the handler.. not the raw
        /// window handle or other parameters. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void AddSelfElevationExtensionDialogHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Raises this control's own HelpRequested with the dialog's arguments, so handlers on
            // the view also answer help requests from the dialog.
            OnHelpRequested(hlpevent);
        }

        private void BindControls()
        {
            // DataSourceUpdateMode.Never stops the binding from writing back. The setting is
            // written only by RequireReasonCheck_CheckedChanged.
            requireReasonCheck.DataBindings.Add("Checked", Configuration.MessageSettings,
                "SelfElevationRequiresReason", false, DataSourceUpdateMode.Never);

            // The grid shows the live ArrayView, so adds, edits and removals made through the
            // collection appear in the grid without a manual refresh.
            gridSelfElevationExtension.DataSource = Configuration.SupportedSelfElevationItems.ArrayView;
        }

        private void FileAssociationsGridControlDoubleClick(object sender, EventArgs e)
        {
            InternalEditFileAssociationItem();
        }

        private void FileAssociationsGridControlKeyDown(object sender, KeyEventArgs e)
        {
            // No checks are made here; InternalDeleteFileAssociationItem applies the selection and
            // category rules itself.
            if (e.KeyCode == Keys.Delete)
            {
                InternalDeleteFileAssociationItem();
            }
        }

        /// <summary>
        /// Shows the file association context menu when the context menu button (Apps) is pressed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileAssociationsGridControlKeyUp(object sender, KeyEventArgs e)
        {
            // Only the Apps key is handled; every other key is left for the grid.
            if (e.KeyCode != Keys.Apps) return;

            var gridView = gridSelfElevationExtension.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;

            // This fallback point, 5,5 in grid coordinates, is used when the view is not a
            // ColumnView or no selected row is visible on screen.
            var xPosition = 5;
            var yPosition = 5;

            if (gridView != null)
            {
                var selectedRows = gridView.GetSelectedRows();
                foreach (var rowHandle in selectedRows)
                {
                    // Selected rows that are scrolled out of view are skipped, so the menu only
                    // opens over a row that can be seen.
                    if (DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible !=
                        gridViewSelfElevationExtension.IsRowVisible(rowHandle)) continue;

                    var viewInfo = gridViewSelfElevationExtension.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;

                    if (viewInfo == null) break;

                    var gridRowInfo = viewInfo.GetGridRowInfo(rowHandle);

                    // The menu is placed at the centre of the first visible selected row. For
                    // example, bounds Left 0, Right 505, Top 20 and Bottom 40 give the point (252,
                    // 30).
                    xPosition = (gridRowInfo.Bounds.Left + gridRowInfo.Bounds.Right) / 2;
                    yPosition = (gridRowInfo.Bounds.Top + gridRowInfo.Bounds.Bottom) / 2;
                    break;
                }
            }

            ShowFileAssociationContextMenu(xPosition, yPosition);

            // Marking the key as handled keeps the grid from handling the Apps key as well.
            e.Handled = true;
        }

        /// <summary>
        /// Shows the file association context menu on right-click of a file association.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FileAssociationsGridControlMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The mouse point is already relative to the grid, which is the coordinate space
                // CalcHitInfo and the menu's Show expect.
                ShowFileAssociationContextMenu(e.X, e.Y);
            }
        }

        /// <summary>
        /// Iterate over the application control rules and check if a self-eleveation file or signature has the associated
        /// file extension.
        /// </summary>
        private void FindRulesUsingFileExtensions(IEnumerable<SupportedSelfElevationItem> extensions,
            ref List<Rule> rulesUsingFileExtensions, ref List<string> fileExtensionsInUse)
        {
            // The extensions are materialised once here and the same array is passed to all five
            // scans, so a one-shot sequence is not enumerated twice.
            var enumerableExtensions = extensions as SupportedSelfElevationItem[] ?? extensions.ToArray();

            // Results from all five rule collections are added to the same two lists, which the
            // caller must create first.
            GetAllFileExtensionsInSelfElevationRules(Configuration.GroupRules.ArrayView, enumerableExtensions,
                ref rulesUsingFileExtensions, ref fileExtensionsInUse);

            GetAllFileExtensionsInSelfElevationRules(Configuration.UserRules.ArrayView, enumerableExtensions,
                ref rulesUsingFileExtensions, ref fileExtensionsInUse);

            GetAllFileExtensionsInSelfElevationRules(Configuration.DeviceRules.ArrayView, enumerableExtensions,
                ref rulesUsingFileExtensions, ref fileExtensionsInUse);

            GetAllFileExtensionsInSelfElevationRules(Configuration.CustomRules.ArrayView, enumerableExtensions,
                ref rulesUsingFileExtensions, ref fileExtensionsInUse);

            GetAllFileExtensionsInSelfElevationRules(Configuration.ScriptedRules.ArrayView, enumerableExtensions,
                ref rulesUsingFileExtensions, ref fileExtensionsInUse);
        }

        /// <summary>
        /// Shows a dialog to enter a new file association item and then adds it to the grid.
        /// </summary>
        private void InternalAddFileAssociationItem()
        {
            // Passing false opens the dialog in add mode; the edit path passes true.
            using (var addExtensionDialog = new AddSelfElevationExtensionDialog(false))
            {
                // Hook into the helprequested event.. this should be the only one..
                addExtensionDialog.HelpRequested += AddSelfElevationExtensionDialogHelpRequested;

                // The dialog calls this handler when the user confirms. Returning false reports
                // failure, for example a duplicate extension, and true reports success.
                addExtensionDialog.Commit += theDialog =>
                {
                    var newExtension = SupportedSelfElevationItem.ManufactureInstance();

                    newExtension.FileExtension = theDialog.FileExtension;
                    newExtension.AssociatedApplication = theDialog.AssociatedApplication;

                    // The transaction description is built from the new extension before the item
                    // is added.
                    var transactionDescription = Phrase.SelfElevationFileExtensionAddTransactionText(newExtension.FileExtension);
                    using (var transaction = Configuration.SupportedSelfElevationItems.TransactionManager.BeginMonitoredTransaction(transactionDescription))
                    {
                        try
                        {
                            // A clash with an existing key raises AomMapClashingKeyException.
                            // Commit is then skipped and an error box is shown over the dialog.
                            Configuration.SupportedSelfElevationItems.Add(newExtension, true);
                        }
                        catch (AomMapClashingKeyException)
                        {
                            var message = Phrase.SelfElevationFileExtensionAlreadyExistsDialogText;
                            var caption = Resources.APItemDuplicateFoundCaption;
                            DevExpress.XtraEditors.XtraMessageBox.Show(theDialog, message, caption,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        transaction.Commit();
                    }

                    return true;
                };
                addExtensionDialog.ShowDialog();
                // Focus goes back to the grid once the dialog has closed.
                gridSelfElevationExtension.Select();
            }
        }

        /// <summary>
        /// Removes the selected file association if no rules are using it.
        /// </summary>
        private void InternalDeleteFileAssociationItem()
        {
            var selectedRows = gridViewSelfElevationExtension.GetSelectedRows();
            // Nothing happens unless exactly one row is selected.
            if (selectedRows.Length != 1) return;

            var selectedItem = gridViewSelfElevationExtension.GetRow(selectedRows[0]) as SupportedSelfElevationItem;
            if (selectedItem == null) return;

            // Built-in extensions, whether read-only or application-editable, are never removed.
            if (FileAssociationItemCategory(selectedItem) != FileAssociationCategory.Custom) return;

            var rulesUsingFileExtensions = new List<Rule>();
            var fileExtensionsInUse = new List<string>();

            FindRulesUsingFileExtensions(new List<SupportedSelfElevationItem> { selectedItem }, ref rulesUsingFileExtensions,
                ref fileExtensionsInUse);

            // If any rule still uses the extension, the dialog lists each such rule once and the
            // method returns without removing anything.
            if (rulesUsingFileExtensions.Count > 0)
            {
                using (var inUseDialog =
                    new LibraryReferenceInUseDialog(rulesUsingFileExtensions.Distinct().ToList()))
                {
                    inUseDialog.DialogTitle = Phrase.FileExtensionInUseDialogTitle;
                    inUseDialog.InUseLabel = Phrase.FileExtensionInUseLabel;
                    inUseDialog.PleaseRemoveLabel = Phrase.FileExtensionInUseInstructionLabel;

                    inUseDialog.ShowDialog();
                }
                return;
            }

            var message = string.Format(CultureInfo.CurrentCulture,
                Phrase.SelfElevationFileAssociatedRemoveDialogText(selectedItem.FileExtension));

            // Removal goes ahead only after the user answers Yes.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this,
                message,
                Phrase.DeleteCaption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            var transactionDescription = Phrase.SelfElevationFileExtensionRemoveTransactionText(selectedItem.FileExtension);
            using (var transaction = Configuration.SupportedSelfElevationItems.TransactionManager.BeginMonitoredTransaction(transactionDescription))
            {
                Configuration.SupportedSelfElevationItems.Remove(selectedItem);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Opens a dialog to edit the currently selected file association item
        /// </summary>
        private void InternalEditFileAssociationItem()
        {
            var selectedRows = gridViewSelfElevationExtension.GetSelectedRows();
            if (selectedRows.Length != 1) return;

            var selectedObject = gridViewSelfElevationExtension.GetRow(selectedRows[0]);
            var selectedItem = selectedObject as SupportedSelfElevationItem;
            if (selectedItem == null) return;

            var category = FileAssociationItemCategory(selectedItem);
            if (category == FileAssociationCategory.BuiltInReadOnly) return;

            // This XML snapshot is compared after the edit, so a commit only happens if something
            // actually changed.
            var originalXml = selectedItem.Xml;

            using (var manageDialog = new AddSelfElevationExtensionDialog(true))
            {
                manageDialog.FileExtension = selectedItem.FileExtension;
                // Only custom rows let the user change the extension text; application-editable
                // rows may change only the application.
                manageDialog.FileExtensionEditable = (category == FileAssociationCategory.Custom);
                manageDialog.AssociatedApplication = selectedItem.AssociatedApplication;

                // Hook into the helprequested event.. this should be the only one..
                manageDialog.HelpRequested += AddSelfElevationExtensionDialogHelpRequested;

                manageDialog.Commit += theDialog =>
                {
                    try
                    {
                        // The description is built before the assignments below, so it names the
                        // extension as it was before the edit.
                        var transactionDescription = Phrase.SelfElevationFileExtensionEditTransactionText(selectedItem.FileExtension);
                        using (var transaction = Configuration.SupportedSelfElevationItems.TransactionManager.BeginMonitoredTransaction(transactionDescription))
                        {
                            // Renaming the extension to one that already exists raises
                            // AomMapClashingKeyException, which is caught below.
                            selectedItem.FileExtension = theDialog.FileExtension;
                            selectedItem.AssociatedApplication = theDialog.AssociatedApplication;

                            // When the dialog values equal the old ones, the XML is unchanged and
                            // Commit is not called.
                            if (originalXml != selectedItem.Xml)
                            {
                                transaction.Commit();
                            }
                        }
                    }
                    catch (AomMapClashingKeyException)
                    {
                        var message = Phrase.SelfElevationFileExtensionAlreadyExistsDialogText;
                        var caption = Resources.APItemDuplicateFoundCaption;
                        DevExpress.XtraEditors.XtraMessageBox.Show(theDialog, message,
                            caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    return true;
                };

                manageDialog.ShowDialog();
            }
        }

        private void RequireReasonCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is written only when it differs from the check box, so an event that
            // carries the current value does not assign it again.
            if (Configuration.MessageSettings.SelfElevationRequiresReason != requireReasonCheck.Checked)
            {
                Configuration.MessageSettings.SelfElevationRequiresReason = requireReasonCheck.Checked;
            }
        }

        /// <summary>
        /// Shows the file association context menu at the specified co-ordinates
        /// </summary>
        private void ShowFileAssociationContextMenu(int xPosition, int yPosition)
        {
            var hitInfo = gridSelfElevationExtension.MainView.CalcHitInfo(new System.Drawing.Point(xPosition, yPosition)) as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo;
            // No menu is shown for a click on a column header.
            if (hitInfo == null || hitInfo.InColumn) return;

            // A point that is not over any row, such as empty grid space, gets the menu that only
            // offers Add.
            if (hitInfo.RowHandle == DevExpress.XtraGrid.GridControl.InvalidRowHandle)
            {
                _fileAssociationContextMenuNoSelection.Show(gridSelfElevationExtension, new System.Drawing.Point(xPosition, yPosition));
                return;
            }

            var category = FileAssociationItemCategory(
                gridViewSelfElevationExtension.GetRow(hitInfo.RowHandle) as SupportedSelfElevationItem);
            // For example, a "bat" row gets both Edit and Remove disabled, an entry from the
            // default table gets Edit only, and a custom row gets both.
            _commandEdit.Enabled = (category != FileAssociationCategory.BuiltInReadOnly);
            _commandDelete.Enabled = (category == FileAssociationCategory.Custom);
            _fileAssociationContextMenuSingleSelection.Show(gridSelfElevationExtension, new System.Drawing.Point(xPosition, yPosition));
        }

        /// <summary>
        /// Method to handle the onLoad event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewLoad(object sender, EventArgs e)
        {
            // At this point the Configuration object is not yet set (this happens a little later)..
            // So don't do anything yet because we need it.
            if (Configuration == null) return;

            // Binding must come before the menus are built; both depend on Configuration, which is
            // checked just above.
            BindControls();

            WireFileAssociationContextMenu();
        }

        private void WireFileAssociationContextMenu()
        {
            // Each command's action calls the same method as the matching mouse or keyboard
            // gesture, so the menu and the grid input behave alike.
            _commandAdd = new SimpleCommand(Phrase.SelfElevationFileAssociationsContextMenuAdd,
                (commandSender, commandArgs) =>
                {
                    InternalAddFileAssociationItem();
                })
            {
                Glyph = Resources.Active_add_item_16
            };

            _commandEdit = new SimpleCommand(Phrase.SelfElevationFileAssociationsContextMenuEdit,
                (commandSender, commandArgs) =>
                {
                    InternalEditFileAssociationItem();
                })
            {
                Glyph = Resources.Active_edit_Item_16
            };

            _commandDelete = new SimpleCommand(Phrase.SelfElevationFileAssociationsContextMenuRemove,
                (commandSender, commandArgs) =>
                {
                    InternalDeleteFileAssociationItem();
                })
            {
                Glyph = Resources.Active_remove_item_16
            };

            // Each menu set is named after the runtime type name plus a fixed suffix.
            _fileAssociationContextMenuNoSelection = new ContextCommandSet($"{GetType().Name}fileAssociationContextMenuNoSelection");
            _fileAssociationContextMenuNoSelection.Add(_commandAdd);

            _fileAssociationContextMenuSingleSelection = new ContextCommandSet($"{GetType().Name}fileAssociationContextMenuSingleSelection");
            // The single-selection menu puts a separator between Add and the row-specific Edit and
            // Remove commands.
            _fileAssociationContextMenuSingleSelection.AddRange(new CommandNode[]
                { _commandAdd, new CommandSeparator(), _commandEdit, _commandDelete });
        }

        #endregion
    }
}
