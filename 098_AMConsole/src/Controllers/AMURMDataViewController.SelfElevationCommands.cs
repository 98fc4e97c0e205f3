/*
 * Manages the self-elevation rules grid of the controller. It adds files, folders, signatures and
 * application group references through helper routines, edits the focused item according to its
 * runtime type, removes the selected items, and changes the self-elevation option flags. Each add
 * handler passes the matching collection from data.SelfElevationRules to a helper and selects
 * whatever item comes back; a null result leaves the selection unchanged. Removals and option
 * changes are wrapped in data.TransactionManager: BeginTransaction comes before the change, and
 * Commit or Rollback follows it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using DevExpress.Data;
using DevExpress.XtraDataLayout;

using UIFramework;
using UIFramework.Controllers;
using UIFramework.Ribbons;
using UIFramework.Ribbons.Command;

using AM;
using AM.Controls;
using ValroTro.Aom;
using AMConsole.Utilities;
using DevExpress.XtraEditors;

using Hlp=AMConsole.Help;
using Helper = AMConsole.Helper_Classes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.QueryObjectModel;
using AMConsole.Helper_Classes;
using AppControl.EventDefinitions;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Microsoft.Win32;
using AM.Language;
using AM.Dialogs;
using System.Security.Cryptography.X509Certificates;
using DevExpress.Utils;

namespace AMConsole.Controllers
{
    public partial class AMURMDataViewController : BaseGridViewController, ISetItemFocus, Hlp.IHelpTopicSource, IGridUpdateHelper, IACEventDragDropHandler
    {
        /// <summary>
        /// Classifies a selection in one pass. The return value is true only when at least two of
        /// the four recognised kinds are present, because each item sets its own flag and then
        /// checks whether any other kind was already seen. The flags only ever turn on, so once the
        /// result is true it stays true. For example, [File, File] returns false, while [File,
        /// Folder] becomes true at the second item. Items of any other type change nothing.
        /// </summary>
        private static bool AreMultipleTypesSelected(List<RuleItem> selectedItems, out bool hasFiles, out bool hasSignatures, out bool hasFolders, out bool hasAppGroups, out bool allHaveSameEnvVarsState)
        {
            // C# requires every out parameter to be assigned before any return, so all of them
            // start false here.
            bool multipleTypesSelected = false;
            hasFiles = false;
            hasSignatures = false;
            hasFolders = false;
            hasAppGroups = false;
            allHaveSameEnvVarsState = false;

            // Only files and folders are counted for the environment-variable test; signatures and
            // group references never affect allHaveSameEnvVarsState.
            int countEnvVarsFileAndFolder = 0;
            int countNonEnvVarsFileAndFolder = 0;
            foreach (RuleItem item in selectedItems)
            {
                if (item is File)
                {
                    hasFiles = true;
                    multipleTypesSelected = hasSignatures || hasFolders || hasAppGroups;

                    // A path whose first character is '%' is counted as starting with an
                    // environment variable. The ordinal comparison checks the exact character,
                    // independent of culture.
                    if (item.Path.StartsWith("%", StringComparison.Ordinal))
                        countEnvVarsFileAndFolder++;
                    else
                        countNonEnvVarsFileAndFolder++;
                }
                else if (item is SignatureFile)
                {
                    hasSignatures = true;
                    multipleTypesSelected = hasFiles || hasFolders || hasAppGroups;
                }
                else if (item is Folder)
                {
                    hasFolders = true;
                    multipleTypesSelected = hasSignatures || hasFiles || hasAppGroups;

                    if (item.Path.StartsWith("%", StringComparison.Ordinal))
                        countEnvVarsFileAndFolder++;
                    else
                        countNonEnvVarsFileAndFolder++;
                }
                else if (item is ApplicationGroupReference)
                {
                    hasAppGroups = true;
                    multipleTypesSelected = hasSignatures || hasFiles || hasFolders;
                }
            }

            // True when the counted files and folders are all variable-based or all literal, and
            // also when none were counted. For example, "%X%\a.exe" plus "C:\b.exe" gives counts 1
            // and 1, so the result is false; an empty list or a list of only signatures gives
            // true.
            allHaveSameEnvVarsState = (countEnvVarsFileAndFolder <= 0) || (countNonEnvVarsFileAndFolder <= 0);

            return multipleTypesSelected;
        }
        private void OnAddSelfElevationFile(object sender, System.EventArgs e)
        {
            // The helper receives the list type, the target collection and the supported item set,
            // and returns the new File or null.
            File file = APItemHelpers.AddFiles(this.View, APItemListType.URMSelfElevationItems, data.SelfElevationRules.SelfElevationFiles, m_config.SupportedSelfElevationItems);
            if (file != null)
            {
                SelectSelfElevationRuleItem(file);
            }
        }
        private void OnAddSelfElevationFolder(object sender, System.EventArgs e)
        {
            Folder folder = APFolderItemHelpers.AddFolder(View, APItemListType.URMSelfElevationItems, data.SelfElevationRules.SelfElevationFolders);
            if (folder != null)
            {
                SelectSelfElevationRuleItem(folder);
            }
        }
        private void OnAddSelfElevationSignature(object sender, System.EventArgs e)
        {
            SignatureFile signatureFile = APItemHelpers.AddSignatureFiles(APItemListType.URMSelfElevationItems, data.SelfElevationRules.SelfElevationSignatures, m_config);
            if (signatureFile != null)
            {
                SelectSelfElevationRuleItem(signatureFile);
            }
        }
        private void OnAddSelfElevationGroup(object sender, System.EventArgs e)
        {
            // Adding a group goes through the same routine that editing a group reference uses.
            InternalUpdateSelfElevationApplicationGroups();
        }

        private void InternalUpdateSelfElevationApplicationGroups()
        {
            // One call covers both adding and editing group references against the configured
            // application groups; the returned item, if any, is selected.
            RuleItem item = APGroupItemHelpers.AddEditGroups(this.m_view, this.data.Name, m_config.ApplicationGroups, data.SelfElevationRules.SelfElevationGroups, APItemListType.URMSelfElevationItems);
            if (item != null)
            {
                 SelectSelfElevationRuleItem(item);
            }
        }

        private void InternalRemoveSelfElevationItem()
        {
            List<RuleItem> selectedItems;
            // The confirmation text, the transaction label and the removal loop all work from this
            // one snapshot of the selection.
            GetSelfElevationSelectedItems(out selectedItems);
            if (selectedItems.Count > 0)
            {
                string message;
                string caption = Phrase.RemoveItemsCaption;

                // For a single item the prompt names its path; for several items a generic text is
                // used.
                if (selectedItems.Count == 1)
                {
                    message = Phrase.RemoveSelectedItemText(selectedItems[0].Path);
                }
                else
                {
                    message = Phrase.RemoveSelectedItemsText;
                }

                DialogResult response = XtraMessageBox.Show(this.m_view, message,
                    caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (response == DialogResult.Yes)
                {
                    int count = selectedItems.Count;
                    // The transaction label is chosen by the item's runtime type. The checks run
                    // in order and the first match wins; a type that matches none of them gets an
                    // unlabelled transaction.
                    if (count == 1)
                    {
                        RuleItem item = selectedItems[0];
                        if (item is SignatureFile)
                        {
                            data.TransactionManager.BeginTransaction(Phrase.RemoveSignatureForText(item.Path));
                        }
                        else if (item is File)
                        {
                            string transactionText = Phrase.RemoveURMFileTransactionText(item.Path);
                            data.TransactionManager.BeginTransaction(transactionText);
                        }
                        else if (item is Folder)
                        {
                            string transactionText = Phrase.RemoveURMFolderTransactionText(item.Path);
                            data.TransactionManager.BeginTransaction(transactionText);
                        }
                        else
                        {
                            ApplicationGroupReference groupItem = item as ApplicationGroupReference;
                            if (groupItem != null)
                            {
                                string transactionText = Phrase.RemoveURMGroupTransactionText(groupItem.Group);
                                data.TransactionManager.BeginTransaction(transactionText);
                            }
                            else
                            {
                                data.TransactionManager.BeginTransaction();
                            }
                        }
                    }
                    else
                    {
                        // Several items share one label, so the whole removal commits as a single
                        // transaction.
                        data.TransactionManager.BeginTransaction(Phrase.RemoveURMSelfElevationItemsTransaction);
                    }
                    // Each item is removed through the bindable source while the transaction is
                    // still open, so every removal is recorded before Commit.
                    for (int index = 0; index < count; index++)
                    {
                        this.selfElevationBindableSource.Remove(selectedItems[index]);
                    }
                    data.TransactionManager.Commit();
                    // The grid is refreshed only after Commit, so it redraws from the committed
                    // data.
                    this.m_view.selfElevationGridControl.RefreshDataSource();
                    // While rows remain, the selection is reset to the first row so focus never
                    // points at a removed item; an empty grid is left unselected.
                    if (this.selfElevationBindableSource.Count > 0)
                    {
                        this.m_view.selfElevationGrid.ClearSelection();
                        this.m_view.selfElevationGrid.SelectRow(0);
                        this.m_view.selfElevationGrid.FocusedRowHandle = 0;
                    }
                }
                // The Remove command is enabled only while items remain. This runs after a No
                // answer too, so it always reflects the current count.
                this.cmdRemoveURMItem.Enabled = (this.selfElevationBindableSource.Count > 0);
            }
        }
        /// <summary>
        /// Dispatches by runtime type. Files and folders receive the requested dialog tab,
        /// signatures ignore it, and a group reference reopens the whole group add/edit routine
        /// rather than one entry. Any other type does nothing.
        /// </summary>
        private void EditSelfElevationRuleItem(RuleItem item, RuleItemDialogTab tab)
        {
            File fileItem = item as File;
            if (fileItem != null)
            {
                InternalEditSelfElevationFile(fileItem, tab);
                return;
            }
            Folder folderItem = item as Folder;
            if (folderItem != null)
            {
                InternalEditSelfElevationFolder(folderItem, tab);
                return;
            }
            SignatureFile signatureItem = item as SignatureFile;
            if (signatureItem != null)
            {
                InternalEditSelfElevationSignature(signatureItem);
                return;
            }
            ApplicationGroupReference groupItem = item as ApplicationGroupReference;
            if (groupItem != null)
            {
                InternalUpdateSelfElevationApplicationGroups();
            }
        }
        private void OnEditSelfElevationItem(object sender, EventArgs e)
        {
            // Nothing happens when no row is focused or the focused row is not a RuleItem.
            RuleItem ruleItem = this.m_view.selfElevationGrid.GetFocusedRow() as RuleItem;
            if (ruleItem != null)
            {
                this.EditSelfElevationRuleItem(ruleItem, RuleItemDialogTab.Default);
            }
        }
        /// <summary>
        /// The ribbon command here and the button handler below both open the same options dialog.
        /// </summary>
        private void OnSelfElevationOptions(object sender, CommandExecuteEventArgs e)
        {
            this.InvokeSelfElevationOptionsDialog();
        }
        private void BtnOptions_Click(object sender, EventArgs e)
        {
            this.InvokeSelfElevationOptionsDialog();
        }
        private void InvokeSelfElevationOptionsDialog()
        {
            using (SelfElevationOptionsDialog selfElevationOptionsDialog = new SelfElevationOptionsDialog(data))
            {
                // The transaction is opened before the dialog is shown. All six flags then commit
                // as one change on OK, and the transaction is rolled back on any other result.
                this.data.TransactionManager.BeginTransaction("Modify Self-Elevation Options");
                if (selfElevationOptionsDialog.ShowDialog(this.m_view) == DialogResult.OK)
                {
                    // Each dialog checkbox is copied to its matching rule flag: accessibility,
                    // child processes, common open/save dialogs, trusted-owner install, ownership
                    // checking and hiding Run as administrator.
                    data.SelfElevationRules.MakeAccessible = selfElevationOptionsDialog.MakeAccessible.Checked;
                    data.SelfElevationRules.ApplyToChildProcesses = selfElevationOptionsDialog.ApplyToChild.Checked;
                    data.SelfElevationRules.ApplyToOpenSave = selfElevationOptionsDialog.ApplyToCommonDialogs.Checked;
                    data.SelfElevationRules.ChangeOwnershipToAdmin = selfElevationOptionsDialog.InstallAsTrustedOwner.Checked;
                    data.SelfElevationRules.TrustedOwnershipChecking = selfElevationOptionsDialog.TrustedOwnershipCheck.Checked;
                    data.SelfElevationRules.HideRunAs = selfElevationOptionsDialog.HideRunAsAdmin.Checked;

                    this.data.TransactionManager.Commit();
                }
                else
                {
                    // Any result other than OK leaves the rule flags untouched, and the
                    // transaction opened above is closed before the dialog is disposed.
                    this.data.TransactionManager.Rollback();
                }
            }
        }
    }
}
