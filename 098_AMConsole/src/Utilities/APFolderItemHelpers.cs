/*
 * Opens the folder dialog to add or edit folder rule items, copying values from a folder object
 * into the dialog and back again. Each method sets up the same pieces: a path validator, metadata
 * and certificate handlers from a new MetadataHelpers, and a Commit handler that does the real
 * work when the user confirms. The list type picks which extra options the dialog shows and which
 * extra fields are copied back, so the setup branch and the Commit branch for each type must stay
 * in step. Results leave the Commit lambdas through captured locals, which are read after
 * ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;

namespace AMConsole.Utilities
{
    /// <summary>
    /// Has only static helpers and keeps no state, so each call builds its own dialog and handlers.
    /// </summary>
    internal class APFolderItemHelpers
    {
        /// <summary>
        /// Shows the add dialog and returns the new folder once it has been added to
        /// folderCollection. It returns null when the dialog closes without a successful commit,
        /// because returnValue is set only inside Commit, after Add succeeds.
        /// </summary>
        internal static AM.Folder AddFolder(IWin32Window view, APItemListType type, AM.FolderCollection folderCollection)
        {
            AM.Folder returnValue = null;

            // This first folder only supplies a fresh metadata object for the dialog to fill in;
            // Commit builds a separate folder and clones the dialog's metadata into it.
            AM.Folder tempFolder = AM.Folder.ManufactureInstance();
            tempFolder.Metadata = AM.FileMetadata.ManufactureInstance();
            using (var dialog = new AM.Dialogs.AddFolderDialog(false))
            {
                // The path is accepted only when it is non-empty and the format validator passes
                // it. All four methods pass true as the second argument to IsValidPath.
                dialog.ValidationRoutine += new System.Predicate<string>((folderName) => { return folderName.Length > 0 && AM.Dialogs.FolderFormatValidator.IsValidPath(folderName, true); });
                dialog.FileMetadata = tempFolder.Metadata;
                MetadataHelpers metadataHelpers = new MetadataHelpers();
                dialog.PopulateMetadata += metadataHelpers.PopulateMetadata;
                dialog.VerifyCertificate += metadataHelpers.VerifyCertificate;

                // The self-elevation type changes only the title and help id. Type holds a single
                // value, so at most one branch in this method's setup matches.
                if (type == APItemListType.URMSelfElevationItems)
                {
                    dialog.Title = Properties.Resources.AddFolderSelfElevationCaption;
                    dialog.HelpId = 606;
                }

                // Sets the starting values for the options that Commit copies back for this type.
                // AccessTimes must be non-null here because Commit clones it.
                if (type == APItemListType.ApplicationControlItems)
                {
                    dialog.AccessTimes = AM.AccessTimes.ManufactureInstance();
                    dialog.AllowUntrustedOwner = false;
                    dialog.IgnoreEventFiltering = false;
                    dialog.HelpId = 614;
                }
                else if (type == APItemListType.ProhibitedItems)
                {
                    // Prohibited items hide the verify option and start with both silent deny and
                    // event-filter ignoring turned off.
                    dialog.VerifyOptionAvailable = false;
                    dialog.SilentDeny = false;
                    dialog.IgnoreEventFiltering = false;
                    dialog.HelpId = 615;
                }
                else if (type == APItemListType.ApplicationGroup)
                {
                    dialog.HelpId = 610;
                }
                else if (type == APItemListType.ProcessRuleItems)
                {
                    dialog.HelpId = 630;
                }

                // Runs when the user confirms. Its bool result goes back to the dialog: true after
                // a successful add, false after the duplicate message.
                dialog.Commit += () =>
                {
                    // Each run of this handler starts from a new folder, not from one changed by
                    // an earlier run.
                    tempFolder = AM.Folder.ManufactureInstance();
                    tempFolder.Path = dialog.FolderPath;
                    string expandedFolderName;
                    // When the helper reports success, its output replaces the typed path;
                    // otherwise the path is kept as typed. The checkbox value decides which
                    // conversion the helper applies.
                    if (Helper_Classes.EnvVarHelpers.ExpandOrReplaceEnvVars(dialog.ReplaceWithEnvironmentVariables, tempFolder.Path, out expandedFolderName))
                    {
                        tempFolder.Path = expandedFolderName;
                    }

                    // Cloned so the stored folder does not share the metadata object that the
                    // dialog keeps editing.
                    tempFolder.Metadata = (AM.FileMetadata)dialog.FileMetadata.Clone();
                    tempFolder.Recursive = dialog.RecurseSubDirectories;
                    tempFolder.Description = dialog.Description;
                    tempFolder.UseRegularExpression = dialog.UseRegularExpression;

                    if (type == APItemListType.ApplicationControlItems)
                    {
                        tempFolder.ApplyAccessTimes = dialog.ApplyAccessTimes;
                        tempFolder.AccessTimes = (AM.AccessTimes)dialog.AccessTimes.Clone();
                        // The dialog asks the opposite question, so the flag is negated:
                        // AllowUntrustedOwner false gives TrustedOwnershipChecking true.
                        tempFolder.TrustedOwnershipChecking = !dialog.AllowUntrustedOwner;
                        tempFolder.IgnoreAuditEventFiltering = dialog.IgnoreEventFiltering;
                    }

                    if (type == APItemListType.ProhibitedItems)
                    {
                        tempFolder.SilentDeny = dialog.SilentDeny;
                        tempFolder.IgnoreAuditEventFiltering = dialog.IgnoreEventFiltering;
                    }

                    // Add the item in to the collection
                    try
                    {
                        ((AM.ObjectModel.FolderCustom)tempFolder).UpdateItemKey();
                        // The key is recomputed from the final path and options just before Add,
                        // so duplicates are checked against what the user entered. A clash is
                        // reported by the exception caught below, not by a return value.
                        folderCollection.Add(tempFolder, true);
                        // Set only after Add returns, so a clash leaves returnValue null.
                        returnValue = tempFolder;
                        return true;
                    }
                    catch (ValroTro.Aom.AomMapClashingKeyException)
                    {
                        string message = Properties.Resources.APItemFolderAlreadyExists;
                        string caption = Properties.Resources.APItemDuplicateFoundCaption;
                        // The message box is owned by view, so it appears over the calling window.
                        DevExpress.XtraEditors.XtraMessageBox.Show(view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                } ;

                // Blocks until the dialog closes. Commit runs during this call, so returnValue is
                // final by the next line.
                dialog.ShowDialog(view);
                return returnValue;
            }
        }

        /// <summary>
        /// Follows the same dialog flow as AddFolder but takes no list type or collection. The
        /// folder is built and keyed but not added anywhere, and no duplicate check happens here.
        /// Returns null if the user never commits.
        /// </summary>
        internal static AM.Folder AddFolderProcessTermination(IWin32Window view)
        {
            AM.Folder returnValue = null;

            AM.Folder tempFolder = AM.Folder.ManufactureInstance();
            tempFolder.Metadata = AM.FileMetadata.ManufactureInstance();
            using (var dialog = new AM.Dialogs.AddFolderDialog(false))
            {
                dialog.ValidationRoutine += new System.Predicate<string>((folderName) => { return folderName.Length > 0 && AM.Dialogs.FolderFormatValidator.IsValidPath(folderName, true); });
                dialog.FileMetadata = tempFolder.Metadata;
                MetadataHelpers metadataHelpers = new MetadataHelpers();
                dialog.PopulateMetadata += metadataHelpers.PopulateMetadata;
                dialog.VerifyCertificate += metadataHelpers.VerifyCertificate;
                dialog.Title = Properties.Resources.AddFolderProcessTerminationCaption;
                dialog.HelpId = 606;

                dialog.Commit += () =>
                {
                    tempFolder = AM.Folder.ManufactureInstance();
                    tempFolder.Path = dialog.FolderPath;
                    string expandedFolderName;
                    if (Helper_Classes.EnvVarHelpers.ExpandOrReplaceEnvVars(dialog.ReplaceWithEnvironmentVariables, tempFolder.Path, out expandedFolderName))
                    {
                        tempFolder.Path = expandedFolderName;
                    }

                    tempFolder.Metadata = (AM.FileMetadata)dialog.FileMetadata.Clone();
                    tempFolder.Recursive = dialog.RecurseSubDirectories;
                    tempFolder.Description = dialog.Description;
                    tempFolder.UseRegularExpression = dialog.UseRegularExpression;

                    ((AM.ObjectModel.FolderCustom)tempFolder).UpdateItemKey();
                    // The key was refreshed on the line above, so the caller receives a folder
                    // whose key matches its final path and options.
                    returnValue = tempFolder;
                    return true;
                } ;

                dialog.ShowDialog(view);
                return returnValue;
            }
        }

        /// <summary>
        /// Edits one selected folder in place inside a monitored transaction and opens the dialog
        /// on the tab named by ruleItemDialogTab.
        /// </summary>
        internal static void EditFolder(IWin32Window view, APItemListType type, List<AM.RuleItem> items, RuleItemDialogTab ruleItemDialogTab)
        {
            // A selection of zero or several items returns without showing anything.
            if (items.Count != 1)
            {
                return; // should not get here - edit only works on 1 item at a time
            }

            // An item that is not a folder also returns silently, since the cast yields null.
            AM.Folder folder = items[0] as AM.Folder;
            if (folder == null)
            {
                return;
            }

            // Snapshot of the serialized folder taken before any change. Commit compares against
            // it to decide whether to commit the transaction.
            string originalXml = folder.Xml;

            string description = Properties.Resources.EditFolderTransaction;
            // The folder's path is inserted as argument {0} of the resource text to label the
            // transaction.
            string displayedDescription = string.Format(CultureInfo.InvariantCulture, description, folder.Path);
            using (var transaction = folder.TransactionManager.BeginMonitoredTransaction(displayedDescription))
            {
                using (var dialog = new AM.Dialogs.AddFolderDialog(true))
                {
                    dialog.FolderPath = folder.Path;
                    dialog.Description = folder.Description;
                    // The dialog gets a clone, so metadata edits made before a cancel do not touch
                    // the folder.
                    dialog.FileMetadata = (AM.FileMetadata)folder.Metadata.Clone();
                    MetadataHelpers metadataHelpers = new MetadataHelpers();
                    dialog.PopulateMetadata += metadataHelpers.PopulateMetadata;
                    dialog.VerifyCertificate += metadataHelpers.VerifyCertificate;
                    dialog.RecurseSubDirectories = folder.Recursive;
                    // The checkbox starts ticked when the stored path holds a percent sign. For
                    // example, "%ProgramFiles%\Tools" gives true and "C:\Tools" gives false.
                    dialog.ReplaceWithEnvironmentVariables = folder.Path.Contains("%");
                    dialog.UseRegularExpression = folder.UseRegularExpression;

                    if (type == APItemListType.ApplicationControlItems)
                    {
                        dialog.ApplyAccessTimes = folder.ApplyAccessTimes;
                        dialog.AccessTimes = (AM.AccessTimes)folder.AccessTimes.Clone();
                        // Negated to match the dialog's wording, the reverse of what Commit does.
                        dialog.AllowUntrustedOwner = !folder.TrustedOwnershipChecking;
                        dialog.IgnoreEventFiltering = folder.IgnoreAuditEventFiltering;
                        dialog.HelpId = 614;
                    }
                    else if (type == APItemListType.ProhibitedItems)
                    {
                        dialog.VerifyOptionAvailable = false;
                        dialog.SilentDeny = folder.SilentDeny;
                        dialog.IgnoreEventFiltering = folder.IgnoreAuditEventFiltering;
                        dialog.HelpId = 615;
                    }
                    else if (type == APItemListType.ApplicationGroup)
                    {
                        dialog.HelpId = 610;
                    }
                    else if (type == APItemListType.URMSelfElevationItems)
                    {
                        dialog.Title = string.Format(CultureInfo.CurrentCulture, AMConsole.Properties.Resources.EditFolderSelfElevationCaption, folder.Path);
                        dialog.HelpId = 606;
                    }
                    else if (type == APItemListType.ProcessRuleItems)
                    {
                        dialog.HelpId = 630;
                    }

                    dialog.ValidationRoutine += new System.Predicate<string>((folderName) => { return folderName.Length > 0 && AM.Dialogs.FolderFormatValidator.IsValidPath(folderName, true); });
                    // Writes the dialog values straight into the existing folder. The catch covers
                    // the property writes, the key-update resume in finally and the transaction
                    // commit, so a key clash raised in any of them ends in the duplicate message
                    // and a false result.
                    dialog.Commit += () =>
                    {
                        try
                        {
                            //edit the item in the collection
                            string rawPath = dialog.FolderPath;

                            string expandedFolderName;
                            if (Helper_Classes.EnvVarHelpers.ExpandOrReplaceEnvVars(dialog.ReplaceWithEnvironmentVariables, rawPath, out expandedFolderName))
                            {
                                rawPath = expandedFolderName;
                            }

                            // Key updates are suspended while several properties change and
                            // resumed in finally, so the flag is cleared even when a write throws.
                            try
                            {
                                ((AM.ObjectModel.FolderCustom)folder).SuspendItemKeyUpdate = true;

                                folder.Path = rawPath;
                                folder.Description = dialog.Description;
                                folder.Recursive = dialog.RecurseSubDirectories;
                                folder.Metadata = (AM.FileMetadata)dialog.FileMetadata.Clone();
                                folder.UseRegularExpression = dialog.UseRegularExpression;

                                if (type == APItemListType.ApplicationControlItems)
                                {
                                    folder.ApplyAccessTimes = dialog.ApplyAccessTimes;
                                    folder.AccessTimes = (AM.AccessTimes)dialog.AccessTimes.Clone();
                                    folder.TrustedOwnershipChecking = !dialog.AllowUntrustedOwner;
                                    folder.IgnoreAuditEventFiltering = dialog.IgnoreEventFiltering;
                                }

                                if (type == APItemListType.ProhibitedItems)
                                {
                                    folder.SilentDeny = dialog.SilentDeny;
                                    folder.IgnoreAuditEventFiltering = dialog.IgnoreEventFiltering;
                                }
                            }
                            finally
                            {
                                ((AM.ObjectModel.FolderCustom)folder).SuspendItemKeyUpdate = false;
                            }

                            // Commits only when the serialized folder differs from the snapshot;
                            // confirming with no effective change leaves the transaction
                            // uncommitted.
                            if (originalXml != folder.Xml)
                            {
                                transaction.Commit();
                            }

                            return true;
                        }
                        catch (ValroTro.Aom.AomMapClashingKeyException)
                        {
                            string message = Properties.Resources.APItemFolderAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            DevExpress.XtraEditors.XtraMessageBox.Show(view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    } ;

                    // Chooses the starting tab before the dialog is shown. Default and any value
                    // not listed keep the dialog's own starting tab.
                    switch (ruleItemDialogTab)
                    {
                        case RuleItemDialogTab.AccessTimes:
                            dialog.SelectAccessTimesTab();
                            break;

                        case RuleItemDialogTab.Metadata:
                            dialog.SelectMetadataTab();
                            break;

                        case RuleItemDialogTab.MetadataVersion:
                            dialog.SelectMetadataVersionTab();
                            break;

                        case RuleItemDialogTab.Default:
                        default:
                            break;
                    }

                    // Commit runs inside this call while the transaction from the outer using is
                    // still open.
                    dialog.ShowDialog(view);
                    return;
                }
            }
        }

        /// <summary>
        /// Edits a process-termination folder in place, with no transaction or list type, and
        /// reports whether anything changed. Returns false for a null folder or when the folder's
        /// XML after the dialog equals the snapshot, and true otherwise.
        /// </summary>
        internal static bool EditFolderProcessTermination(IWin32Window view, AM.Folder folder, RuleItemDialogTab ruleItemDialogTab)
        {
            bool returnValue = false;

            if (folder == null)
            {
                return false;
            }

            // Taken before the dialog opens and compared after ShowDialog to produce the result.
            string originalXml = folder.Xml;

            using (var dialog = new AM.Dialogs.AddFolderDialog(true))
            {
                dialog.FolderPath = folder.Path;
                dialog.Description = folder.Description;
                // A clone again, so a cancelled dialog leaves the folder's metadata as it was.
                dialog.FileMetadata = (AM.FileMetadata)folder.Metadata.Clone();
                MetadataHelpers metadataHelpers = new MetadataHelpers();
                dialog.PopulateMetadata += metadataHelpers.PopulateMetadata;
                dialog.VerifyCertificate += metadataHelpers.VerifyCertificate;
                dialog.RecurseSubDirectories = folder.Recursive;
                dialog.ReplaceWithEnvironmentVariables = folder.Path.Contains("%");
                dialog.UseRegularExpression = folder.UseRegularExpression;
                dialog.Title = string.Format(CultureInfo.CurrentCulture, Properties.Resources.EditFolderProcessTerminationCaption, folder.Path);
                dialog.HelpId = 606;

                dialog.ValidationRoutine += new System.Predicate<string>((folderName) => { return folderName.Length > 0 && AM.Dialogs.FolderFormatValidator.IsValidPath(folderName, true); });
                // This Commit has no duplicate-key handling and returns true on every run. Key
                // updates are suspended only around the property writes.
                dialog.Commit += () =>
                {
                    string rawPath = dialog.FolderPath;

                    string expandedFolderName;
                    if (Helper_Classes.EnvVarHelpers.ExpandOrReplaceEnvVars(dialog.ReplaceWithEnvironmentVariables, rawPath, out expandedFolderName))
                    {
                        rawPath = expandedFolderName;
                    }

                    ((AM.ObjectModel.FolderCustom)folder).SuspendItemKeyUpdate = true;

                    folder.Path = rawPath;
                    folder.Description = dialog.Description;
                    folder.Recursive = dialog.RecurseSubDirectories;
                    folder.Metadata = (AM.FileMetadata)dialog.FileMetadata.Clone();
                    folder.UseRegularExpression = dialog.UseRegularExpression;

                    ((AM.ObjectModel.FolderCustom)folder).SuspendItemKeyUpdate = false;

                    return true;
                };

                // Only the two metadata tabs are offered here. An AccessTimes request falls
                // through to default and keeps the dialog's own starting tab.
                switch (ruleItemDialogTab)
                {
                    case RuleItemDialogTab.Metadata:
                        dialog.SelectMetadataTab();
                        break;

                    case RuleItemDialogTab.MetadataVersion:
                        dialog.SelectMetadataVersionTab();
                        break;

                    case RuleItemDialogTab.Default:
                    default:
                        break;
                }

                // Blocks until the dialog closes; any Commit run has finished by the next line.
                dialog.ShowDialog(view);

                // Ordinal comparison of the two XML strings. If Commit never ran, the folder was
                // not written to, so the strings match and the method returns false.
                if (string.CompareOrdinal(originalXml, folder.Xml) != 0)
                {
                    returnValue = true;
                }

                return returnValue;
            }
        }
    }
}
