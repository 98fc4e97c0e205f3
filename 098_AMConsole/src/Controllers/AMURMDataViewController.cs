/*
 * Drives the detail view for a user rights rule: it holds the rule being edited, the grids'
 * bindable sources and the commands behind the ribbon and context menus. The system control
 * section adds and edits event log, service, uninstall and process termination control items on
 * that rule. Each add or edit first gets choices from a dialog or helper, then changes the model
 * inside a transaction on data.TransactionManager: begin, add or assign, then commit if something
 * changed or roll back if not. A key that is already in use surfaces as AomMapClashingKeyException
 * and is reported as a duplicate. After a committed add, the last new item is selected in the
 * system control grid and the remove command is enabled according to that grid's row count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using AM;
using AM.Dialogs;
using AM.Language;
using AM.ObjectModel;
using AM.Utilities;
using AMConsole.Helper_Classes;
using AMConsole.Help;
using AMConsole.Utilities;
using AMConsole.Views;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    /// <summary>The detail view on user rights rules view shows a grid.</summary>
    public partial class AMURMDataViewController : BaseGridViewController, ISetItemFocus, IHelpTopicSource, IGridUpdateHelper, IACEventDragDropHandler
    {
        /// <summary>
        /// The %ProgramFiles% part is an environment-variable reference, not a literal folder name,
        /// so the text must be expanded before it is used as a real path.
        /// </summary>
        private const string valroTroFolderPath = "%ProgramFiles%\\ValroTro";
        /// <summary>
        /// This value and the key values below are semicolon-separated lists of patterns in which *
        /// stands for any text.
        /// </summary>
        private const string valrotroUninstallControlKeyValue = "ValroTro*; ValroTro*; *";
        private const string eventLogKeyValue = "ValroTro";
        private const string quameniaUninstallControlKeyValue = "Quamenia*; Quamenia*; *";
        private const string serviceControlKeyValue = "ValroTro*; *";

        internal bool _SelfElevationFlipDefaultNeeded;
        /// <summary>
        /// Rule whose UserRightsRules collections and TransactionManager every system control add
        /// and edit works through; it must be set before any of those methods run, because they
        /// dereference it without a null check.
        /// </summary>
        internal AM.Rule data;
        internal AM.Configuration m_config;

        /// <summary>
        /// View that owns the grids; it is also passed as the owner window to the message boxes and
        /// the duplicates dialog, so they open modal over it.
        /// </summary>
        internal AMURMDataView m_view;
        private readonly AMNavBarController parentController;

        BindableURMRuleItemsCollection applicationBindableSource;
        SimpleCommand cmdAddApplicationControlItem;
        SimpleCommand cmdAddEventLogControlItem;
        SimpleCommand cmdAddProcessTerminationControlItem;
        SimpleCommand cmdAddSEFile;
        SimpleCommand cmdAddSEFolder;
        SimpleCommand cmdAddSEGroup;
        SimpleCommand cmdAddSEItem;
        SimpleCommand cmdAddServiceControlItem;
        SimpleCommand cmdAddSESignature;
        SimpleCommand cmdAddURMAppGroup;
        SimpleCommand cmdAddURMApplication;
        SimpleCommand cmdAddURMComponent;
        SimpleCommand cmdAddURMControlPanelApplet;
        SimpleCommand cmdAddURMFile;
        SimpleCommand cmdAddURMFolder;
        SimpleCommand cmdAddURMItem;
        SimpleCommand cmdAddURMSignature;
        SimpleCommand cmdEditSelfElevationItem;
        SimpleCommand cmdEditSelfElevationSignature;
        SimpleCommand cmdEditSystemControlItem;


        SimpleCommand cmdImportSnippet;

        SimpleCommand cmdProcessControlFile;
        SimpleCommand cmdProcessControlFolder;
        /// <summary>
        /// Re-enabled after each committed add in the system control section, according to whether
        /// the system control grid's source holds any rows.
        /// </summary>
        SimpleCommand cmdRemoveURMItem;
        SimpleCommand cmdSelfElevationOptions;
        SimpleCommand cmdURMAddSystemControl;
        BindableURMRuleItemsCollection componentBindableSource;

        SimpleCommand copyCommand;
        SimpleCommand cutCommand;
        SimpleCommand editURMFileCommand;
        SimpleCommand editURMFolderCommand;
        SimpleCommand editURMSignatureCommand;
        SimpleCommand editURMWellKnownControlPanelApplet;
        private RuleItemGridController m_applicationsGridController;
        private ContextCommandSet m_contextMenuDragDropSpecial = null;
        private List<string> m_droppedFiles;
        private RuleItemGridController m_selfElevationGridController;
        RuleItemGridController m_systemControlGridController;
        SimpleCommand pasteCommand;
        SimpleCommand rescanSignatureCommand;
        BindableRuleItemsCollection selfElevationBindableSource;
        /// <summary>
        /// Rows behind the system control grid; GetSystemControlSelectedItems maps grid row handles
        /// to indexes in this list, and its Count decides whether the remove command is enabled.
        /// </summary>
        BindableRuleItemsCollection systemControlBindableSource;
        private const bool EnableAction = true;
        private const bool DisableAction = false;
        GridHitInfo downHitInfo = null;
        TreeListHitInfo downTreeHitInfo = null;
        private ContextCommandSet generalContextMenu;
        private ContextCommandSet basicContextMenu;
        private ContextCommandSet fileContextMenu;
        private ContextCommandSet signatureContextMenu;
        private ContextCommandSet folderContextMenu;
        private ContextCommandSet multiselectApplicationGridMenu;
        private CheckCommand contextReplaceEnvVars;
        private ContextCommandSet appGroupContextMenu;
        private DynamicCommandSet cmdChangePolicy;
        private ContextCommandSet componentsGeneralContextMenu;
        private ContextCommandSet controlPanelAppletContextMenu;
        private DynamicCommandSet cmdChangeBuiltinPolicy;
        private ContextCommandSet selfElevationAddContextMenu;
        private ContextCommandSet selfElevationEditContextMenu;
        private ContextCommandSet selfElevationGroupEditContextMenu;
        private ContextCommandSet selfElevationMultiSelectContextMenu;
        private ContextCommandSet selfElevationFileFolderContextMenu;
        private ContextCommandSet selfElevationSignatureContextMenu;
        private ContextCommandSet systemControlEmptyMenu;
        private ContextCommandSet systemControlSingleSelectMenu;
        private ContextCommandSet systemControlMultiSelectMenu;
        private DynamicCommandSet cmdChangeState;

        #region System control



        /// <summary>
        /// Collects the rule items behind the selected rows of the system control grid. Selected
        /// rows are view row handles, so each one goes through GetDataSourceRowIndex to find its
        /// index in systemControlBindableSource; with the grid sorted, handle 0 may map to source
        /// index 3. The out list is always created, so callers get an empty list, never null, when
        /// the main view is not a ColumnView or when the source is null or empty.
        /// </summary>
        private void GetSystemControlSelectedItems(out List<RuleItem> selectedItems)
        {
            selectedItems = new List<RuleItem>();
            if (m_view.SystemControlGridViewControl.MainView is ColumnView cv)
            {
                if (systemControlBindableSource != null && systemControlBindableSource.Count > 0)
                {
                    foreach (int i in cv.GetSelectedRows())
                    {
                        // Negative handles, such as those of group rows, have no data source row
                        // and are skipped.
                        if (i > -1)
                        {
                            selectedItems.Add(systemControlBindableSource[cv.GetDataSourceRowIndex(i)]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one EventlogControl for each log chosen in the dialog, all within a single
        /// transaction. A rejected duplicate does not stop the loop. With a single pick it is
        /// reported in a message box at once; with several picks the clashes are gathered and
        /// listed together after the loop, so the other logs are still added. If nothing was added,
        /// the transaction is rolled back instead of committed.
        /// </summary>
        private void InternalAddEventLogControlItem()
        {
            using (AddEventLogControlItemDialog dialog = new AddEventLogControlItemDialog())
            {
                // A cancelled dialog opens no transaction and changes nothing.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The count picks the transaction form: one log uses the default transaction,
                    // while three logs share one transaction described by the multi-item phrase.
                    if (dialog.InstalledEventLogs.Count == 1)
                    {
                        data.TransactionManager.BeginTransaction();
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction(Phrase.AddEventlogControlMultipleTransaction);
                    }
                    bool changed = false;
                    // Logs that clash during a multi-pick are collected here so the loop can go on
                    // with the rest.
                    List<RuleItem> duplicates = new List<RuleItem>();
                    RuleItem lastRuleItem = null;
                    foreach (string installedLog in dialog.InstalledEventLogs)
                    {
                        EventlogControl log = EventlogControl.ManufactureInstance();
                        log.LogName = installedLog;
                        try
                        {
                            // A log name that is already in the collection raises
                            // AomMapClashingKeyException, which is caught below; changed and
                            // lastRuleItem are updated only when the add succeeds.
                            data.UserRightsRules.URMEventlogControls.Add(log, true);
                            changed = true;
                            lastRuleItem = log;
                        }
                        catch (AomMapClashingKeyException)
                        {
                            if (dialog.InstalledEventLogs.Count == 1)
                            {
                                // If multiple event logs are going to be added to the list, we don't
                                // want to display a message and stop after processing the first one.
                                string msg = m_language.GetString("APItemAlreadyExists");
                                string capt = m_language.GetString("APItemDuplicateFoundCaption");
                                XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                duplicates.Add(log);
                            }
                        }
                    }
                    // Commit only when at least one log was added. For example, if the user picks
                    // three logs that are all already listed, changed stays false, the empty
                    // transaction is rolled back and only the duplicates dialog appears.
                    if (changed)
                    {
                        data.TransactionManager.Commit();
                        if (lastRuleItem != null)
                        {
                            // Focuses the last item added, so after a multi-pick the grid shows
                            // the final new entry.
                            SelectSystemControlRuleItem(lastRuleItem);
                        }
                        // Remove is enabled only if the grid's source holds rows after the commit.
                        cmdRemoveURMItem.Enabled = systemControlBindableSource.Count > 0;
                    }
                    else
                    {
                        data.TransactionManager.Rollback();
                    }
                    // The duplicates dialog is shown after the commit or rollback, so it reports
                    // the skipped items once the model has settled.
                    if (duplicates.Count > 0)
                    {
                        using (DragAndDropDuplicatesDialog duplicatesDialog = new DragAndDropDuplicatesDialog(duplicates))
                        {
                            duplicatesDialog.ShowDialog(m_view);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the helper fill a FileCollection with the chosen files, then wraps each file in a
        /// ProcessTerminationControl and adds it to URMProcessTerminationFiles, all in one
        /// transaction. Unlike the event log and service adds, duplicates are not listed one by
        /// one. Any clash, or a failure reported by the helper, leads to one message box after the
        /// loop.
        /// </summary>
        private void InternalAddProcessTerminationFile()
        {
            FileCollection fileItem = FileCollection.ManufactureInstance();
            // The helper's return value is the starting value of the failure flag, so a problem it
            // reports shows the duplicate message even if every later add succeeds.
            bool intialiseFailure = APItemHelpers.AddProcessTerminationFiles(m_view, fileItem);
            // If no files were chosen, the method returns before any transaction begins, so there
            // is nothing to roll back.
            if (fileItem.Count == 0)
            {
                return;
            }

            if (fileItem.Count == 1)
            {
                data.TransactionManager.BeginTransaction();
            }
            else
            {
                data.TransactionManager.BeginTransaction(Phrase.AddProcessTerminationControlMultipleTransaction);
            }
            bool changeMade = false;

            RuleItem lastRuleItem = null;
            foreach (File file in fileItem)
            {
                // ManufactureInstance returns the base type, and the cast below reaches
                // SuspendKeyPathUpdate on the Custom subtype. If the cast gives null, that file is
                // skipped without any message.
                ProcessTerminationControl control = ProcessTerminationControlCustom.ManufactureInstance();

                // Turn off the keypath update while the process is assigned
                ProcessTerminationControlCustom item = control as ProcessTerminationControlCustom;
                if (item != null)
                {
                    // The suspend flag is set only around the Process assignment and is cleared
                    // before the control goes into the collection.
                    item.SuspendKeyPathUpdate = true;
                    // A clone is assigned, so the control does not share the File object held in
                    // the helper's collection.
                    control.Process = (RuleItem)file.Clone();
                    item.SuspendKeyPathUpdate = false;
                    try
                    {
                        data.UserRightsRules.URMProcessTerminationFiles.Add(control, true);
                        changeMade = true;
                        lastRuleItem = control;
                    }
                    catch (AomMapClashingKeyException)
                    {
                        // Handle the case where the AOM cannot add the keypath ie. it's a duplicate.
                        intialiseFailure = true;
                    }
                }
            }
            // One message is shown no matter how many files clashed.
            if (intialiseFailure)
            {
                string msg = m_language.GetString("APItemAlreadyExists");
                string capt = m_language.GetString("APItemDuplicateFoundCaption");
                XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // Same commit-or-rollback rule as the other adds: with two files where one clashes,
            // the other is still committed and selected, after the message box has already
            // appeared.
            if (changeMade)
            {
                data.TransactionManager.Commit();
                if (lastRuleItem != null)
                {
                    SelectSystemControlRuleItem(lastRuleItem);
                }
                cmdRemoveURMItem.Enabled = systemControlBindableSource.Count > 0;
            }
            else
            {
                data.TransactionManager.Rollback();
            }
        }

        /// <summary>
        /// Folder version of the process termination add: the helper returns one Folder, or null
        /// when nothing was chosen. Begin, add and commit all sit inside the try block, so a clash
        /// rolls back the open transaction and then shows the duplicate message.
        /// </summary>
        private void InternalAddProcessTerminationFolder()
        {
            Folder folderItem = APFolderItemHelpers.AddFolderProcessTermination(m_view);
            if (folderItem == null)
            {
                return;
            }

            ProcessTerminationControl control = ProcessTerminationControlCustom.ManufactureInstance();

            // Turn off the keypath update while the process is assigned
            ProcessTerminationControlCustom item = control as ProcessTerminationControlCustom;
            if (item != null)
            {
                item.SuspendKeyPathUpdate = true;
                // The folder from the helper is cloned before assignment, just as the file add
                // does for each file.
                control.Process = (RuleItem)folderItem.Clone();
                item.SuspendKeyPathUpdate = false;
                try
                {
                    data.TransactionManager.BeginTransaction();
                    data.UserRightsRules.URMProcessTerminationFolders.Add(control, true);
                    RuleItem lastRuleItem = control;
                    data.TransactionManager.Commit();
                    if (lastRuleItem != null)
                    {
                        SelectSystemControlRuleItem(lastRuleItem);
                    }
                    cmdRemoveURMItem.Enabled = systemControlBindableSource.Count > 0;
                }
                catch (AomMapClashingKeyException)
                {
                    // Handle the case where the AOM cannot add the keypath ie. it's a duplicate.
                    data.TransactionManager.Rollback();
                    string msg = m_language.GetString("APItemAlreadyExists");
                    string capt = m_language.GetString("APItemDuplicateFoundCaption");
                    XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Same flow as the event log add, except that each ServiceControl takes both the display
        /// name and the service name from the dialog's InstalledService entries and goes into
        /// URMServiceControls.
        /// </summary>
        private void InternalAddServiceControlItem()
        {
            using (AddServiceControlItemDialog dialog = new AddServiceControlItemDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (dialog.InstalledServices.Count == 1)
                    {
                        data.TransactionManager.BeginTransaction();
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction(Phrase.AddServiceControlMultipleTransaction);
                    }
                    bool changed = false;
                    List<RuleItem> duplicates = new List<RuleItem>();
                    RuleItem lastRuleItem = null;
                    foreach (InstalledService installedService in dialog.InstalledServices)
                    {
                        ServiceControl serviceControl = ServiceControl.ManufactureInstance();
                        serviceControl.ServiceDisplayName = installedService.DisplayName;
                        serviceControl.ServiceName = installedService.ServiceName;
                        try
                        {
                            data.UserRightsRules.URMServiceControls.Add(serviceControl, true);
                            lastRuleItem = serviceControl;
                            changed = true;
                        }
                        catch (AomMapClashingKeyException)
                        {
                            if (dialog.InstalledServices.Count == 1)
                            {
                                // If multiple services are going to be added to the list, we don't
                                // want to display a message and stop after processing the first one.
                                string msg = m_language.GetString("APItemAlreadyExists");
                                string capt = m_language.GetString("APItemDuplicateFoundCaption");
                                XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                duplicates.Add(serviceControl);
                            }
                        }
                    }
                    if (changed)
                    {
                        data.TransactionManager.Commit();
                        if (lastRuleItem != null)
                        {
                            SelectSystemControlRuleItem(lastRuleItem);
                        }
                        cmdRemoveURMItem.Enabled = systemControlBindableSource.Count > 0;
                    }
                    else
                    {
                        data.TransactionManager.Rollback();
                    }
                    if (duplicates.Count > 0)
                    {
                        using (DragAndDropDuplicatesDialog duplicatesDialog = new DragAndDropDuplicatesDialog(duplicates))
                        {
                            duplicatesDialog.ShowDialog(m_view);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow again for installed applications: each UninstallControl is filled with the
        /// name, publisher and version and added to URMUninstallControls. A clash on a single pick
        /// gets a message box, while clashes from several picks are listed in the duplicates
        /// dialog.
        /// </summary>
        private void InternalAddUninstallControlItem()
        {
            using (AM.Dialogs.AddApplicationControlItemDialog dialog = new AM.Dialogs.AddApplicationControlItemDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (dialog.InstalledApplications.Count == 1)
                    {
                        data.TransactionManager.BeginTransaction();
                    }
                    else
                    {
                        data.TransactionManager.BeginTransaction(Phrase.AddUninstallControlMultipleTransaction);
                    }
                    bool changed = false;
                    List<RuleItem> duplicates = new List<RuleItem>();
                    RuleItem lastRuleItem = null;
                    foreach (AM.Dialogs.InstalledApplication installedApp in dialog.InstalledApplications)
                    {
                        UninstallControl uninstallControl = UninstallControl.ManufactureInstance();
                        uninstallControl.DisplayName = installedApp.ApplicationName;
                        uninstallControl.Publisher = installedApp.Publisher;
                        uninstallControl.Version = installedApp.Version;
                        try
                        {
                            data.UserRightsRules.URMUninstallControls.Add(uninstallControl, true);
                            lastRuleItem = uninstallControl;
                            changed = true;
                        }
                        catch (AomMapClashingKeyException)
                        {
                            if (dialog.InstalledApplications.Count == 1)
                            {
                                // If multiple applications are going to be added to the list, we don't
                                // want to display a message and stop after processing the first one.
                                string msg = m_language.GetString("APItemAlreadyExists");
                                string capt = m_language.GetString("APItemDuplicateFoundCaption");
                                XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            else
                            {
                                duplicates.Add(uninstallControl);
                            }
                        }
                    }
                    if (changed)
                    {
                        data.TransactionManager.Commit();
                        if (lastRuleItem != null)
                        {
                            SelectSystemControlRuleItem(lastRuleItem);
                        }
                        cmdRemoveURMItem.Enabled = systemControlBindableSource.Count > 0;
                    }
                    else
                    {
                        data.TransactionManager.Rollback();
                    }
                    if (duplicates.Count > 0)
                    {
                        using (DragAndDropDuplicatesDialog duplicatesDialog = new DragAndDropDuplicatesDialog(duplicates))
                        {
                            duplicatesDialog.ShowDialog(m_view);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reopens the event log dialog with the current log name already chosen. The change counts
        /// only if the user presses OK with exactly one log selected. An unchanged name skips the
        /// transaction entirely. A clash raised while renaming or committing is reported first and
        /// the transaction is then rolled back.
        /// </summary>
        private void InternalEditEventlogControl(EventlogControl editLog)
        {
            if (editLog == null)
            {
                return;
            }

            string currentLogName = editLog.LogName;
            using (AM.Dialogs.AddEventLogControlItemDialog dialog = new AM.Dialogs.AddEventLogControlItemDialog(currentLogName))
            {
                if ((DialogResult.OK == dialog.ShowDialog()) && (dialog.InstalledEventLogs.Count == 1))
                {
                    string newLogName = dialog.InstalledEventLogs[0];
                    // The comparison is ordinal, so "System" against "system" counts as a change
                    // and goes through the transaction.
                    if (string.Compare(newLogName, currentLogName, StringComparison.Ordinal) != 0)
                    {
                        try
                        {
                            data.TransactionManager.BeginTransaction();
                            editLog.LogName = newLogName;
                            data.TransactionManager.Commit();
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string msg = m_language.GetString("APItemAlreadyExists");
                            string capt = m_language.GetString("APItemDuplicateFoundCaption");
                            XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            data.TransactionManager.Rollback();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Confirms the edit of an already cloned file in the helper dialog, so cancelling leaves
        /// the stored control as it was. On confirmation the edited file is cloned once more and
        /// assigned as Process inside a transaction named after the old process path. A clash rolls
        /// the transaction back after the duplicate message has been shown.
        /// </summary>
        private void InternalEditFileProcessTerminationControl(ProcessTerminationControl processControl,
        File clonedFile,
        RuleItemDialogTab dialogTab)
        {
            // Do the edit
            if (APItemHelpers.EditProcessTerminationFile(View, clonedFile, dialogTab))
            {
                // See if we are sucessful in making the change
                try
                {
                    // Turn off the keypath update while the process is assigned
                    ProcessTerminationControlCustom item = processControl as ProcessTerminationControlCustom;
                    // If the control is not the Custom subtype, no transaction is opened and
                    // nothing changes.
                    if (item != null)
                    {
                        // The description is built from Process.Path before Process is replaced,
                        // so it names the item as it was before the edit.
                        data.TransactionManager.BeginTransaction(Phrase.EditProcessTerminationTransaction(
                            processControl.Process.Path));
                        item.SuspendKeyPathUpdate = true;
                        processControl.Process = (RuleItem)clonedFile.Clone();
                        item.SuspendKeyPathUpdate = false;
                        data.TransactionManager.Commit();
                    }
                }
                catch (AomMapClashingKeyException)
                {
                    string msg = m_language.GetString("APItemAlreadyExists");
                    string capt = m_language.GetString("APItemDuplicateFoundCaption");
                    XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    data.TransactionManager.Rollback();
                }
            }
        }

        /// <summary>
        /// Folder version of the file edit above: it uses the folder helper dialog and keeps the
        /// same transaction, suspend-flag and clash handling.
        /// </summary>
        private void InternalEditFolderProcessTerminationControl(ProcessTerminationControl processControl,
            Folder clonedFolder,
            RuleItemDialogTab dialogTab)
        {
            if (APFolderItemHelpers.EditFolderProcessTermination(View, clonedFolder, dialogTab))
            {
                try
                {
                    // Turn off the keypath update while the process is assigned
                    ProcessTerminationControlCustom item = processControl as ProcessTerminationControlCustom;
                    if (item != null)
                    {
                        data.TransactionManager.BeginTransaction(Phrase.EditProcessTerminationTransaction(
                            processControl.Process.Path));
                        item.SuspendKeyPathUpdate = true;
                        processControl.Process = (RuleItem)clonedFolder.Clone();
                        item.SuspendKeyPathUpdate = false;
                        data.TransactionManager.Commit();
                    }
                }
                catch (AomMapClashingKeyException)
                {
                    string msg = m_language.GetString("APItemAlreadyExists");
                    string capt = m_language.GetString("APItemDuplicateFoundCaption");
                    XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    data.TransactionManager.Rollback();
                }
            }
        }

        /// <summary>
        /// Picks the edit path from the type of the stored process: a File goes to the file edit,
        /// and any other process is treated as a Folder. Both paths receive a clone, so the helper
        /// dialogs never change the stored item directly.
        /// </summary>
        private void InternalEditProcessTerminationControl(ProcessTerminationControl processControl, RuleItemDialogTab dialogTab)
        {
            if (processControl == null)
            {
                return;
            }

            if (processControl.Process is File)
            {
                File file = (File)processControl.Process.Clone();
                if (file != null)
                {
                    InternalEditFileProcessTerminationControl(processControl, file, dialogTab);
                }
            }
            else
            {
                Folder folder = (Folder)processControl.Process.Clone();
                if (folder != null)
                {
                    InternalEditFolderProcessTerminationControl(processControl, folder, dialogTab);
                }
            }
        }

        /// <summary>
        /// Reopens the service dialog with the control's current names already filled in. Changes
        /// are applied only if the user presses OK with exactly one service chosen and either the
        /// display name or the service name differs by ordinal comparison. A clash is reported and
        /// the transaction is then rolled back.
        /// </summary>
        private void InternalEditServiceControl(ServiceControl editService)
        {
            if (editService == null)
            {
                return;
            }

            InstalledService currentInformation = new InstalledService();
            currentInformation.DisplayName = editService.ServiceDisplayName;
            currentInformation.ServiceName = editService.ServiceName;

            using (AddServiceControlItemDialog dialog = new AddServiceControlItemDialog(currentInformation))
            {
                if ((DialogResult.OK == dialog.ShowDialog()) && (dialog.InstalledServices.Count == 1))
                {
                    InstalledService newInformation = dialog.InstalledServices[0];

                    if ((string.Compare(newInformation.DisplayName, currentInformation.DisplayName, StringComparison.Ordinal) != 0) ||
                        (string.Compare(newInformation.ServiceName, currentInformation.ServiceName, StringComparison.Ordinal) != 0))
                    {
                        try
                        {
                            ServiceControlCustom item = editService as ServiceControlCustom;
                            if (item != null)
                            {
                                data.TransactionManager.BeginTransaction();
                                // Both names change while the suspend flag is set, and the flag is
                                // cleared only after the second assignment.
                                item.SuspendKeyPathUpdate = true;
                                editService.ServiceDisplayName = newInformation.DisplayName;
                                editService.ServiceName = newInformation.ServiceName;
                                item.SuspendKeyPathUpdate = false;
                            }
                            data.TransactionManager.Commit();
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string msg = m_language.GetString("APItemAlreadyExists");
                            string capt = m_language.GetString("APItemDuplicateFoundCaption");
                            XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            data.TransactionManager.Rollback();
                        }
                    }
                }
            }
        } // InternalEditServiceControl

        /// <summary>
        /// Uninstall version of the service edit: it compares name, publisher and version ordinally
        /// and, if any of them differs, writes all three in one transaction while key path updates
        /// are suspended. A change in version alone, say from 1.0 to 1.1, is enough to trigger the
        /// update.
        /// </summary>
        private void InternalEditUninstallControl(UninstallControl editApp)
        {
            if (editApp == null)
            {
                return;
            }

            InstalledApplication currentInformation = new InstalledApplication();
            currentInformation.ApplicationName = editApp.DisplayName;
            currentInformation.Publisher = editApp.Publisher;
            currentInformation.Version = editApp.Version;

            using (AM.Dialogs.AddApplicationControlItemDialog dialog = new AM.Dialogs.AddApplicationControlItemDialog(currentInformation))
            {
                if ((DialogResult.OK == dialog.ShowDialog()) && (dialog.InstalledApplications.Count == 1))
                {
                    InstalledApplication newInformation = dialog.InstalledApplications[0];

                    if ((string.Compare(newInformation.ApplicationName, currentInformation.ApplicationName, StringComparison.Ordinal) != 0) ||
                        (string.Compare(newInformation.Publisher, currentInformation.Publisher, StringComparison.Ordinal) != 0) ||
                        (string.Compare(newInformation.Version, currentInformation.Version, StringComparison.Ordinal) != 0))
                    {
                        try
                        {
                            UninstallControlCustom item = editApp as UninstallControlCustom;
                            if (item != null)
                            {
                                // The transaction is opened only after the cast succeeds, and it
                                // is committed inside the same block.
                                data.TransactionManager.BeginTransaction();
                                item.SuspendKeyPathUpdate = true;
                                editApp.DisplayName = newInformation.ApplicationName;
                                editApp.Publisher = newInformation.Publisher;
                                editApp.Version = newInformation.Version;
                                item.SuspendKeyPathUpdate = false;
                                data.TransactionManager.Commit();
                            }
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string msg = m_language.GetString("APItemAlreadyExists");
                            string capt = m_language.GetString("APItemDuplicateFoundCaption");
                            XtraMessageBox.Show(m_view, msg, capt, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            data.TransactionManager.Rollback();
                        }
                    }
                }
            }
        }

        #region Protection methods


        /// <summary>
        /// Wraps ProtectValroTroSuite so it can be called from the command handlers.
        /// </summary>
        private void InternalProtectValroTroSuite()
        {
            ProtectValroTroSuite();
        }


        #endregion

        #endregion
    } // AMURMDataViewController class
} // Controllers namespace
