/*
 * Removes, edits, pastes and bulk-adds uninstall, service, event-log and process-termination
 * controls on the rule held in data, as shown in the system-controls grid. Each change goes
 * through data.TransactionManager: a transaction is begun before the edits, and the paste and
 * protect operations commit only when something was added, otherwise they roll back. Pasted items
 * are cloned before they are stored. When the clipboard holds a cut, the originals are removed
 * from their source rule or application group during the same loop. After a change,
 * SelectSystemControlRuleItem moves grid selection and focus to the new item and switches to the
 * system-controls tab if needed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views;
using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Utilities;
using AM;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using AM.Language;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Partial class for AMURMDataViewController that implements the system controls part of the URM.
    /// </summary>
    public partial class AMURMDataViewController
    {
        #region private members

        /// <summary>
        /// Removes the selected system controls after a Yes/No confirmation. The prompt names the
        /// single selected item or uses a generic plural text, and all removals run inside one
        /// transaction. The remove command is re-enabled or disabled from the remaining count
        /// whether or not the user confirmed. With no row selected nothing happens at all.
        /// </summary>
        void InternalRemoveSystemControls()
        {
            List<AM.RuleItem> selItems;
            // GetSystemControlSelectedItems fills selItems from the grid selection; the code below
            // reads its Count straight away, so it relies on getting a non-null list back.
            GetSystemControlSelectedItems(out selItems);
            if (selItems.Count > 0)
            {
                DialogResult retval;
                string caption = Phrase.RemoveItemsCaption;
                string message;
                int itemCount = selItems.Count;
                if (itemCount == 1)
                {
                    // Stays empty when the selected item is none of the four control types checked
                    // below, and the prompt then shows a blank name.
                    string itemName = string.Empty;
                    // The four type checks are separate ifs, not else-ifs. Each picks the field
                    // the user recognises for that type: a selected ServiceControl shows its
                    // ServiceDisplayName, and an EventlogControl shows its LogName.
                    UninstallControl uninstallControl = selItems[0] as UninstallControl;
                    if (null != uninstallControl)
                    {
                        itemName = uninstallControl.DisplayName;
                    }

                    ServiceControl serviceControl = selItems[0] as ServiceControl;
                    if (null != serviceControl)
                    {
                        itemName = serviceControl.ServiceDisplayName;
                    }

                    EventlogControl eventlogControl = selItems[0] as EventlogControl;
                    if (null != eventlogControl)
                    {
                        itemName = eventlogControl.LogName;
                    }

                    ProcessTerminationControl processControl = selItems[0] as ProcessTerminationControl;
                    if (null != processControl)
                    {
                        // For a process termination control the prompt names the watched file or
                        // folder through Process.Path, not the control's own Path.
                        itemName = processControl.Process.Path;
                    }

                    message = Phrase.RemoveSelectedItemText(itemName);
                }
                else
                {
                    message = Phrase.RemoveSelectedItemsText;
                }

                // Modal confirmation owned by the view; any answer other than Yes leaves the data
                // untouched.
                retval = XtraMessageBox.Show(m_view, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (retval == DialogResult.Yes)
                {
                    string transactionMessage = "";

                    // The transaction text mirrors the prompt. One item gets a type-specific
                    // message built from its key path, and several items share one message. For
                    // example, removing two event-log controls gives the multiple-items text, not
                    // two messages.
                    if (itemCount == 1)
                    {
                        if (selItems[0] is UninstallControl)
                        {
                            transactionMessage = Phrase.RemoveUninstallControlTransaction(selItems[0].Path);
                        }
                        else if (selItems[0] is ServiceControl)
                        {
                            transactionMessage = Phrase.RemoveServiceControlTransaction(selItems[0].Path);
                        }
                        else if (selItems[0] is EventlogControl)
                        {
                            transactionMessage = Phrase.RemoveEventlogControlTransaction(selItems[0].Path);
                        }
                        else if (selItems[0] is ProcessTerminationControl)
                        {
                            ProcessTerminationControl processControl = selItems[0] as ProcessTerminationControl;
                            if (null != processControl)
                            {
                                transactionMessage = Phrase.RemoveProcessTerminationControlTransaction(processControl.Process.Path);
                            }
                        }
                    }
                    else
                    {
                        transactionMessage = Phrase.RemoveSystemControlsMultipleTransaction;
                    }

                    // All removals happen between BeginTransaction and Commit, so the transaction
                    // manager records them as one change.
                    data.TransactionManager.BeginTransaction(transactionMessage);
                    for (int i = 0; i < itemCount; i++)
                    {
                        // Items are removed through systemControlBindableSource, the grid's data
                        // source; the grid is refreshed from it only after the commit.
                        systemControlBindableSource.Remove(selItems[i]);
                    }

                    data.TransactionManager.Commit();

                    m_view.SystemControlGridViewControl.RefreshDataSource();
                    //Ensure that a row is selected after the current one is removed
                    if (systemControlBindableSource.Count > 0)
                    {
                        // Selection resets to the first row (handle 0), not to a neighbour of the
                        // removed row. When the list is now empty this step is skipped and nothing
                        // is selected.
                        m_view.SystemControlGridView.ClearSelection();
                        m_view.SystemControlGridView.SelectRow(0);
                        m_view.SystemControlGridView.FocusedRowHandle = 0;
                    }
                }
                // Runs after both answers, so the command matches the current list even when the
                // user chose No.
                cmdRemoveURMItem.Enabled = systemControlBindableSource.Count > 0;
            }
        }

        /// <summary>
        /// Parameterless edit entry, used by the edit command; the editor opens on its default tab.
        /// </summary>
        void InternalSystemControlEdit()
        {
            RuleItemDialogTab dialogTab = RuleItemDialogTab.Default;
            InternalSystemControlEdit(dialogTab);
        }

        /// <summary>
        /// Opens the type-specific editor for the selected control, but only when exactly one row
        /// is selected; with zero or several rows nothing happens. dialogTab is passed only to the
        /// process termination editor; the other three editors are opened without it.
        /// </summary>
        void InternalSystemControlEdit(RuleItemDialogTab dialogTab)
        {
            List<AM.RuleItem> selItems;
            GetSystemControlSelectedItems(out selItems);
            if (selItems.Count == 1)
            {
                RuleItem item = selItems[0];
                UninstallControl uninstallControl = item as UninstallControl;
                if (null != uninstallControl)
                {
                    InternalEditUninstallControl(uninstallControl);
                }

                EventlogControl eventlogControl = item as EventlogControl;
                if (null != eventlogControl)
                {
                    InternalEditEventlogControl(eventlogControl);
                }

                ServiceControl serviceuninstallControl = item as ServiceControl;
                if (null != serviceuninstallControl)
                {
                    InternalEditServiceControl(serviceuninstallControl);
                }

                ProcessTerminationControl processControl = item as ProcessTerminationControl;
                if (null != processControl)
                {
                    InternalEditProcessTerminationControl(processControl, dialogTab);
                }
            }
        }

        /// <summary>
        /// The click handlers below only forward to the matching internal add or edit method and
        /// ignore sender and event arguments.
        /// </summary>
        void On_bbiAddApplicationControlItem_Click(object sender, EventArgs e)
        {
            InternalAddUninstallControlItem();
        }

        void On_bbiAddEventLogControlItem_Click(object sender, EventArgs e)
        {
            InternalAddEventLogControlItem();
        }

        void On_bbiAddProcessTerminationControlFile_Click(Object sender, EventArgs e)
        {
            InternalAddProcessTerminationFile();
        }

        void On_bbiAddProcessTerminationControlFolder_Click(Object sender, EventArgs e)
        {
            InternalAddProcessTerminationFolder();
        }

        void On_bbiAddServiceControlItem_Click(object sender, EventArgs e)
        {
            InternalAddServiceControlItem();
        }

        void OnEditSystemControlItem(object sender, EventArgs e)
        {
            InternalSystemControlEdit();
        }

        /// <summary>
        /// Wraps a pasted file or folder in a new process termination control and adds it to the
        /// rule's termination files or folders. Returns 1 when something was added and 0 otherwise,
        /// so callers can sum the result into their paste count. The result is 0 when the item is
        /// neither a file nor a folder, or when the clone or the manufactured control has an
        /// unexpected type. Exceptions from Add, such as a key clash, are not caught here and reach
        /// the caller.
        /// </summary>
        int PasteIntoSystemControls(AM.RuleItem item)
        {
            int retVal = 0;
            if (item is AM.File)
            {
                // Works on item.Clone() rather than item itself; if the clone is not an AM.File,
                // nothing is added and 0 is returned.
                AM.File pastedFile = item.Clone() as AM.File;

                if (pastedFile != null)
                {
                    AM.ProcessTerminationControl processTerminationControl = AM.ObjectModel.ProcessTerminationControlCustom.ManufactureInstance();
                    // SuspendKeyPathUpdate exists only on ProcessTerminationControlCustom. A
                    // factory result of any other type is skipped, and the method returns 0.
                    AM.ObjectModel.ProcessTerminationControlCustom custom = processTerminationControl as AM.ObjectModel.ProcessTerminationControlCustom;
                    if (custom != null)
                    {
                        // The suspend flag brackets only the Process assignment and is reset
                        // before Add, so the control enters the collection with the flag cleared.
                        custom.SuspendKeyPathUpdate = true;
                        processTerminationControl.Process = pastedFile;
                        custom.SuspendKeyPathUpdate = false;
                        // Files go into URMProcessTerminationFiles; the folder branch below uses
                        // URMProcessTerminationFolders, which keeps the two kinds in separate
                        // collections.
                        data.UserRightsRules.URMProcessTerminationFiles.Add(processTerminationControl, true);
                        retVal = 1;
                    }
                }
            }
            else if (item is AM.Folder)
            {
                // Same steps as the file branch, with the clone checked for AM.Folder and added to
                // the folders collection.
                AM.Folder pastedFolder = item.Clone() as AM.Folder;

                if (pastedFolder != null)
                {
                    AM.ProcessTerminationControl processTerminationControl = AM.ObjectModel.ProcessTerminationControlCustom.ManufactureInstance();
                    AM.ObjectModel.ProcessTerminationControlCustom custom = processTerminationControl as AM.ObjectModel.ProcessTerminationControlCustom;
                    if (custom != null)
                    {
                        custom.SuspendKeyPathUpdate = true;
                        processTerminationControl.Process = pastedFolder;
                        custom.SuspendKeyPathUpdate = false;
                        data.UserRightsRules.URMProcessTerminationFolders.Add(processTerminationControl, true);
                        retVal = 1;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Handles a paste or drop onto the system-controls grid. URM collection sources go to
        /// PasteToSystemControlsFromURM. Other sources are parsed as rule items: those from this
        /// same grid are cloned as controls of their own type, and files or folders from other
        /// lists are wrapped as process termination controls. Per-item problems are collected in
        /// result, and the transaction is committed only if at least one item was added.
        /// </summary>
        void PasteToSystemControls(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            // Clipboard data from the URM collection is parsed as a URMRuleItemDictionary by its
            // own method, and this method returns as soon as that method does.
            if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMCollection)
            {
                PasteToSystemControlsFromURM(clipboardObj, ref result);
                return;
            }

            RuleItemCollection itemCollection = RuleItemCollection.ManufactureInstance();
            // SourceObjectsCollectionXml carries the serialized selection; each parsed entry is
            // handled on its own in the loop below.
            itemCollection.ParseXml(clipboardObj.SourceObjectsCollectionXml);

            string phrase = Phrase.PasteIntoURM;
            data.TransactionManager.BeginTransaction(phrase);

            // count holds the number of items actually added and decides between commit and
            // rollback. lastPasted holds the last item added, which is selected in the grid after
            // the commit.
            int count = 0;
            // DeleteFromSource marks a cut: after a copy has been added, its original is removed
            // from sourceRule or from its application group. When sourceRule is null, only group
            // removals can happen.
            bool delete = clipboardObj.DeleteFromSource;
            Rule sourceRule = GetSourceRuleFromClipboardObject(clipboardObj);
            RuleItem lastPasted = null;

            foreach (AM.RuleItem mapItem in itemCollection)
            {
                try
                {
                    // Items from the system-controls grid itself are cloned as controls of the
                    // same type; items from any other source list are treated as files and folders
                    // to be wrapped.
                    if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMSystemControls)
                    {
                        // When the edited rule is a ProcessRule, uninstall, service and event-log
                        // controls are skipped without being counted, and only the process
                        // termination controls below can be pasted.
                        if (data is ProcessRule == false)
                        {
                            // Each matching type is handled the same way: clone, add to the
                            // matching collection, count, remember in lastPasted, and on a cut
                            // remove the original from the source rule's collection by its Path.
                            UninstallControl uninstallControl = mapItem as UninstallControl;
                            if (uninstallControl != null)
                            {
                                UninstallControl newUninstallControl = uninstallControl.Clone() as UninstallControl;
                                if (newUninstallControl != null)
                                {
                                    data.UserRightsRules.URMUninstallControls.Add(newUninstallControl, true);
                                    count++;
                                    lastPasted = newUninstallControl;
                                    if (delete && sourceRule != null)
                                    {
                                        sourceRule.UserRightsRules.URMUninstallControls.Remove(uninstallControl.Path);
                                    }
                                }
                            }

                            ServiceControl serviceControl = mapItem as ServiceControl;
                            if (serviceControl != null)
                            {
                                ServiceControl newServiceControl = serviceControl.Clone() as ServiceControl;
                                if (newServiceControl != null)
                                {
                                    data.UserRightsRules.URMServiceControls.Add(newServiceControl, true);
                                    count++;
                                    lastPasted = newServiceControl;
                                    if (delete && sourceRule != null)
                                    {
                                        sourceRule.UserRightsRules.URMServiceControls.Remove(serviceControl.Path);
                                    }
                                }
                            }

                            EventlogControl eventlogControl = mapItem as EventlogControl;
                            if (eventlogControl != null)
                            {
                                EventlogControl newEventlogControl = eventlogControl.Clone() as EventlogControl;
                                if (newEventlogControl != null)
                                {
                                    data.UserRightsRules.URMEventlogControls.Add(newEventlogControl, true);
                                    count++;
                                    lastPasted = newEventlogControl;
                                    if (delete && sourceRule != null)
                                    {
                                        sourceRule.UserRightsRules.URMEventlogControls.Remove(eventlogControl.Path);
                                    }
                                }
                            }
                        }

                        ProcessTerminationControl processControl = mapItem as ProcessTerminationControl;
                        if (processControl != null)
                        {
                            ProcessTerminationControl newProcessControl = processControl.Clone() as ProcessTerminationControl;
                            if (newProcessControl != null)
                            {
                                // The clone goes to the files or folders collection depending on
                                // its Process type; a control whose Process is neither is not
                                // added or counted. On a cut, the original control's Path is the
                                // removal key.
                                if (newProcessControl.Process is File)
                                {
                                    data.UserRightsRules.URMProcessTerminationFiles.Add(newProcessControl, true);
                                    count++;
                                    lastPasted = newProcessControl;
                                    if (delete && sourceRule != null)
                                    {
                                        sourceRule.UserRightsRules.URMProcessTerminationFiles.Remove(processControl.Path);
                                    }
                                }

                                if (newProcessControl.Process is Folder)
                                {
                                    data.UserRightsRules.URMProcessTerminationFolders.Add(newProcessControl, true);
                                    count++;
                                    lastPasted = newProcessControl;
                                    if (delete && sourceRule != null)
                                    {
                                        sourceRule.UserRightsRules.URMProcessTerminationFolders.Remove(processControl.Path);
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // Files and folders from other lists go through PasteIntoSystemControls,
                        // which adds 0 or 1 to count; any other item type marks result as
                        // containing invalid items.
                        File file = mapItem as File;
                        Folder folder = mapItem as Folder;
                        if (file != null)
                        {
                            count += PasteIntoSystemControls(file);
                            if (delete)
                            {
                                // On a cut, the original file is removed by CommandLine from the
                                // sourceRule collection that matches the source list. A Run As
                                // source is touched only when sourceRule is a ProcessRule.
                                if (sourceRule != null)
                                {
                                    // Items dragged from Self Elevation tab group
                                    if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMSelfElevation)
                                    {
                                        sourceRule.SelfElevationRules.SelfElevationFiles.Remove(file.CommandLine);
                                    }
                                    // Items dragged from URM Collection
                                    else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMCollection)
                                    {
                                        sourceRule.UserRightsRules.URMFiles.Remove(file.CommandLine);
                                    }
                                    // Items dragged from Prohibited Items tab group
                                    else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
                                    {
                                        sourceRule.ProhibitedFiles.Remove(file.CommandLine);
                                    }
                                    // Items dragged from Accessible Items tab group
                                    else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
                                    {
                                        sourceRule.AccessibleFiles.Remove(file.CommandLine);
                                    }
                                    // Run As Rules tab
                                    else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.ProcessList)
                                    {
                                        ProcessRule source = sourceRule as ProcessRule;
                                        if (source != null)
                                        {
                                            source.FileProcessItems.Remove(file.CommandLine);
                                        }
                                    }
                                }
                                // Application group sources are resolved apart from sourceRule.
                                // FindSourceRuleKey turns the clipboard's rule type and rule into
                                // a key for m_config.ApplicationGroups. The group's file is
                                // removed only when one with the same CommandLine is found.
                                if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.GroupCollection)
                                {
                                    string groupKey = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);
                                    ApplicationGroup itemGroup = m_config.ApplicationGroups[groupKey];
                                    File groupFile = itemGroup.Files[file.CommandLine];
                                    if (groupFile != null)
                                    {
                                        itemGroup.Files.Remove(groupFile);
                                    }
                                }
                            }
                        }
                        else if (folder != null)
                        {
                            count += PasteIntoSystemControls(folder);
                            // Folder cuts follow the file cuts but use ItemKey as the removal key,
                            // and they have no Run As case.
                            if (delete)
                            {
                                if (sourceRule != null)
                                {
                                    // Items dragged from Self Elevation tab group
                                    if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMSelfElevation)
                                    {
                                        sourceRule.SelfElevationRules.SelfElevationFolders.Remove(folder.ItemKey);
                                    }
                                    // Items dragged from URM Collection
                                    else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMCollection)
                                    {
                                        sourceRule.UserRightsRules.URMFolders.Remove(folder.ItemKey);
                                    }
                                    // Items dragged from Prohibited Items tab group
                                    else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.ProhibitedCollection)
                                    {
                                        sourceRule.ProhibitedFolders.Remove(folder.ItemKey);
                                    }
                                    // Items dragged from Accessible Items tab group
                                    else if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.AccessibleCollection)
                                    {
                                        sourceRule.AccessibleFolders.Remove(folder.ItemKey);
                                    }
                                }
                                // Same group lookup as for files, using the group's Folders keyed
                                // by ItemKey.
                                if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.GroupCollection)
                                {
                                    string groupKey = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);
                                    ApplicationGroup itemGroup = m_config.ApplicationGroups[groupKey];
                                    Folder groupFolder = itemGroup.Folders[folder.ItemKey];
                                    if (groupFolder != null)
                                    {
                                        itemGroup.Folders.Remove(groupFolder);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A flag is set instead of throwing, so the remaining items are still
                            // pasted.
                            result.m_bContainsInvalidItems = true;
                        }
                    }
                }
                catch (AomMapClashingKeyException exc)
                {
                    // A key clash means the target already has an item with that key. Add throws
                    // before count is increased, and the exception's ClashingObject is recorded in
                    // m_duplicateItems. For example, pasting three items where the second clashes
                    // adds two, counts 2, commits, and reports one duplicate.
                    RuleItem clashingItem = exc.ClashingObject as RuleItem;
                    if (clashingItem != null)
                    {
                        result.m_duplicateItems.Add(clashingItem);
                    }
                }
                catch (ArgumentException)
                {
                }
                catch (NullReferenceException)
                {
                }
            }

            // Items that threw ArgumentException or NullReferenceException above were skipped
            // without being counted or reported. The transaction commits only when count is above
            // zero and is rolled back otherwise.
            if (count > 0)
            {
                data.TransactionManager.Commit();
                if (delete)
                {
                    // After a cut, the clipboard is cleared and paste is disabled, so the same cut
                    // cannot be pasted a second time.
                    Clipboard.Clear();
                    pasteCommand.Enabled = false;
                }

                if (lastPasted != null)
                {
                    // Selects the last added item, switching to the system-controls tab if another
                    // tab is showing.
                    SelectSystemControlRuleItem(lastPasted);
                }
            }
            else
            {
                data.TransactionManager.Rollback();
            }

            // This method never sets m_bIncorrectFileType; the warning appears only when result
            // already carries the flag, after the commit or rollback.
            if (result.m_bIncorrectFileType)
            {
                string title = Phrase.InvalidFileTypesForSystemControlCaption;
                string message = Phrase.InvalidFileTypesForSystemControl;
                XtraMessageBox.Show(m_view, message, title, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Pastes from the URM collection by passing each entry's Application to
        /// PasteIntoSystemControls. A cut removes an entry from the source only when its own paste
        /// added something. When nothing was added at all, the transaction is rolled back and an
        /// error box is shown.
        /// </summary>
        void PasteToSystemControlsFromURM(AMClipboardObject clipboardObj, ref PasteResult result)
        {
            URMRuleItemDictionary urmItemCollection = URMRuleItemDictionary.ManufactureInstance();
            urmItemCollection.ParseXml(clipboardObj.SourceObjectsCollectionXml);

            string phrase = Phrase.PasteIntoURM;
            data.TransactionManager.BeginTransaction(phrase);

            int count = 0;
            bool delete = clipboardObj.DeleteFromSource;
            Rule sourceRule = GetSourceRuleFromClipboardObject(clipboardObj);
            foreach (AM.URMRuleItem urmMapItem in urmItemCollection)
            {
                try
                {
                    File file = urmMapItem.Application as File;
                    Folder folder = urmMapItem.Application as Folder;
                    // Entries whose Application is neither a file nor a folder are skipped without
                    // being reported as invalid.
                    if (file != null || folder != null)
                    {
                        // Comparing count before and after shows whether this entry was added. If
                        // count goes from 2 to 3, the cut is applied; if it stays 2, the source
                        // entry is left alone. CutFromURMCollection receives the whole URM entry.
                        int beforePasteCount = count;
                        count += PasteIntoSystemControls(urmMapItem.Application);

                        if (beforePasteCount < count && delete)
                        {
                            CopyPasteHelper.CutFromURMCollection(sourceRule, urmMapItem);
                        }
                    }
                }
                catch (AomMapClashingKeyException exc)
                {
                    // Clashes are recorded as duplicates and ArgumentException is skipped; any
                    // other exception is not caught here.
                    RuleItem clashingItem = exc.ClashingObject as RuleItem;
                    if (clashingItem != null)
                    {
                        result.m_duplicateItems.Add(clashingItem);
                    }
                }
                catch (ArgumentException)
                {
                }
            }

            // Unlike the general paste, this path does not select the pasted item in the grid.
            if (count > 0)
            {
                data.TransactionManager.Commit();
                if (delete)
                {
                    Clipboard.Clear();
                    pasteCommand.Enabled = false;
                }

            }
            else
            {
                data.TransactionManager.Rollback();

                // Shown only when nothing was added, including when every entry clashed.
                string errorMessage = Phrase.NavBarUnableToDropText;
                string errorCaption = Phrase.NavBarUnableToDropCaption;
                XtraMessageBox.Show(m_view, errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds a fixed set of protective system controls to the edited rule in one transaction.
        /// The set is wildcard uninstall controls for two vendor names and for the Visual C++ and
        /// .NET Framework runtimes, plus a service control, an event-log control, and a process
        /// termination control on the folder in valroTroFolderPath. For a ProcessRule only the
        /// folder control is added. Entries already present are skipped, and if nothing new is
        /// added the transaction is rolled back.
        /// </summary>
        void ProtectValroTroSuite()
        {
            // appliedChanges decides between commit and rollback. addedItem ends up as the last
            // control added and is selected afterwards; if only the event-log and folder controls
            // are new, addedItem is the folder control.
            bool appliedChanges = false;
            RuleItem addedItem = null;

            data.TransactionManager.BeginTransaction();

            if (data is ProcessRule == false)
            {
                // ValroTro - all versions
                if (!data.UserRightsRules.URMUninstallControls.Exists(valrotroUninstallControlKeyValue))
                {
                    UninstallControl valrotroUninstallControl = UninstallControl.ManufactureInstance();
                    valrotroUninstallControl.DisplayName = "ValroTro*";
                    valrotroUninstallControl.Publisher = "ValroTro*";
                    valrotroUninstallControl.Version = "*";
                    try
                    {
                        data.UserRightsRules.URMUninstallControls.Add(valrotroUninstallControl, true);
                        appliedChanges = true;
                        addedItem = valrotroUninstallControl;
                    }
                    catch (AomMapClashingKeyException)
                    {
                    }
                }

                if (!data.UserRightsRules.URMUninstallControls.Exists(quameniaUninstallControlKeyValue))
                {
                    UninstallControl valrotroUninstallControl = UninstallControl.ManufactureInstance();
                    valrotroUninstallControl.DisplayName = "Quamenia*";
                    valrotroUninstallControl.Publisher = "Quamenia*";
                    valrotroUninstallControl.Version = "*";
                    try
                    {
                        data.UserRightsRules.URMUninstallControls.Add(valrotroUninstallControl, true);
                        appliedChanges = true;
                        addedItem = valrotroUninstallControl;
                    }
                    catch (AomMapClashingKeyException)
                    {
                    }
                }

                if (!data.UserRightsRules.URMServiceControls.Exists(serviceControlKeyValue))
                {
                    ServiceControl valrotroServiceControl = ServiceControl.ManufactureInstance();
                    valrotroServiceControl.ServiceDisplayName = "ValroTro*";
                    valrotroServiceControl.ServiceName = "*";
                    try
                    {
                        data.UserRightsRules.URMServiceControls.Add(valrotroServiceControl, true);
                        appliedChanges = true;
                        addedItem = valrotroServiceControl;
                    }
                    catch (AomMapClashingKeyException)
                    {
                    }
                }

                if (!data.UserRightsRules.URMEventlogControls.Exists(eventLogKeyValue))
                {
                    EventlogControl valrotroEventLogControl = EventlogControl.ManufactureInstance();
                    // LogName is set to the same value that Exists checks, so a second run finds
                    // the entry and skips it.
                    valrotroEventLogControl.LogName = eventLogKeyValue;
                    try
                    {
                        data.UserRightsRules.URMEventlogControls.Add(valrotroEventLogControl, true);
                        appliedChanges = true;
                        addedItem = valrotroEventLogControl;
                    }
                    catch (AomMapClashingKeyException)
                    {
                    }
                }

                // Microsoft Visual C++ Post-Install
                UninstallControl msvsControl = UninstallControl.ManufactureInstance();
                // The two runtime entries have no Exists pre-check. On a repeat run Add throws the
                // clash exception, which is swallowed, so appliedChanges and addedItem keep their
                // earlier values.
                msvsControl.DisplayName = "Microsoft Visual C++*";
                msvsControl.Publisher = "*";
                msvsControl.Version = "*";
                try
                {
                    data.UserRightsRules.URMUninstallControls.Add(msvsControl, true);
                    appliedChanges = true;
                    addedItem = msvsControl;
                }
                catch (AomMapClashingKeyException)
                {
                }

                UninstallControl netFXControl = UninstallControl.ManufactureInstance();
                netFXControl.DisplayName = "Microsoft .NET Framework*";
                netFXControl.Publisher = "*";
                netFXControl.Version = "*";
                try
                {
                    data.UserRightsRules.URMUninstallControls.Add(netFXControl, true);
                    appliedChanges = true;
                    addedItem = netFXControl;
                }
                catch (AomMapClashingKeyException)
                {
                }
            }

            // The process termination folder control is added for every rule type, including a
            // ProcessRule, so it is attempted even when the block above is skipped.
            ProcessTerminationControl processControl = AM.ObjectModel.ProcessTerminationControlCustom.ManufactureInstance();
            AM.ObjectModel.ProcessTerminationControlCustom custom = processControl as AM.ObjectModel.ProcessTerminationControlCustom;
            Folder valrotroFolder = Folder.ManufactureInstance();
            valrotroFolder.Path = valroTroFolderPath;
            // As in PasteIntoSystemControls, the control is added only when the factory returns
            // the custom type that carries SuspendKeyPathUpdate.
            if (custom != null)
            {
                custom.SuspendKeyPathUpdate = true;
                processControl.Process = valrotroFolder;
                custom.SuspendKeyPathUpdate = false;
                try
                {
                    data.UserRightsRules.URMProcessTerminationFolders.Add(processControl, true);
                    appliedChanges = true;
                    addedItem = processControl;
                }
                catch (AomMapClashingKeyException)
                {
                }
            }

            // Commits only if at least one entry was new. On rollback the selection and the remove
            // command are left as they were.
            if (appliedChanges)
            {
                data.TransactionManager.Commit();
                if (addedItem != null)
                {
                    SelectSystemControlRuleItem(addedItem);
                }
                cmdRemoveURMItem.Enabled = systemControlBindableSource.Count > 0;
            }
            else
            {
                data.TransactionManager.Rollback();
            }
        }

        /// <summary>
        /// Selects and focuses the grid row bound to newItem and switches to the system-controls
        /// tab when another tab is showing. Rows are matched by reference (==), so an item that is
        /// only equal in content to newItem is not found. Nothing happens when the grid's main view
        /// is not a ColumnView.
        /// </summary>
        void SelectSystemControlRuleItem(RuleItem newItem)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView columnView = m_view.SystemControlGridViewControl.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
            if (columnView != null)
            {
                m_view.SystemControlGridView.ClearSelection();
                if (systemControlBindableSource != null)
                {
                    // The loop walks row handles 0 to Count-1, and GetDataSourceRowIndex maps each
                    // one to its index in the bindable source, so grid sorting does not break the
                    // match. A negative result is skipped. For example, if newItem is at source
                    // index 4 but shown third, handle 2 maps to 4 and row 2 is selected.
                    for (int i = 0; i < systemControlBindableSource.Count; i++)
                    {
                        int rowIndex = columnView.GetDataSourceRowIndex(i);
                        if (rowIndex > -1 && systemControlBindableSource[rowIndex] == newItem)
                        {
                            columnView.SelectRow(i);
                            columnView.FocusedRowHandle = i;
                            break;
                        }
                    }

                    // Make sure we're on the right tab as the last added item may be on a different tab
                    if (m_view.TabControl.SelectedTabPage != m_view.tabSystemControls)
                    {
                        // When the tab has to change, the selection is cleared again after the
                        // switch, leaving the focused row to mark the item.
                        m_view.TabControl.SelectedTabPage = m_view.tabSystemControls;
                        m_view.SystemControlGridView.ClearSelection();
                    }

                    // Focus goes to the grid control and then to the view window.
                    m_view.SystemControlGridViewControl.Select();
                    m_view.Focus();
                }
            }
        }
        #endregion
    }
}
