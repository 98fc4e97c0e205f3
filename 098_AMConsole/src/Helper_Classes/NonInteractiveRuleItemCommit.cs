/*
 * Turns a selection of captured events into file, folder or file-hash rule items and adds them to
 * a target collection without prompting the user. Each public Add…Direct method resolves its
 * target, either through CollectionHelper or from the given URM dictionaries. It then calls
 * AddRuleItem or AddUrmItem, which create and add one item per event inside a single monitored
 * transaction. If any event fails or clashes, a warning box is shown, and the method returns the
 * collection's last element. The transaction is committed even when some events fail, so
 * successful additions are kept.
 */
using System.Linq;
using System.Windows.Forms;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using AM;
using AM.Dialogs;
using AM.Language;
using DevExpress.XtraEditors;
using AMRuleItemTypeSelectionDialog = AM.Dialogs.RuleItemTypeSelectionDialog;

namespace AMConsole.Helper_Classes
{
    internal static class NonInteractiveRuleItemCommit
    {
        internal static AM.RuleItem AddFileDirect(
            IWin32Window view,
            AMRuleItemTypeSelectionDialog.SelectedType selectedType,
            Utilities.APItemListType listType,
            object collection,
            Models.ACEventDataModelSelection eventData)
        {
            // The as-cast turns CollectionHelper's object into the concrete type. Null means this
            // object and listType offer no file collection, and the method returns before any
            // transaction or message.
            var fileCollection = CollectionHelper.Get<FileCollection>(collection, listType) as FileCollection;
            if (fileCollection == null)
            {
                return null;
            }

            if (!AddRuleItem(selectedType, eventData, fileCollection))
            {
                SomeFilesNotProcessedError(view);
            }

            // Returns the collection's last element after the additions. If nothing new was added
            // this may be an item that was already there, or null for an empty collection.
            return fileCollection.LastOrDefault();
        }

        internal static AM.RuleItem AddFileHashDirect(
            IWin32Window view, Utilities.APItemListType listType, object collection, Models.ACEventDataModelSelection eventData)
        {
            var signatureFileCollection = CollectionHelper.Get<SignatureFileCollection>(collection, listType) as SignatureFileCollection;
            if (signatureFileCollection == null)
            {
                return null;
            }

            // Hashes are always added as FileHash, so only events that carry a hash produce items.
            if (!AddRuleItem(AMRuleItemTypeSelectionDialog.SelectedType.FileHash, eventData, signatureFileCollection))
            {
                SomeFileHashesNotProcessedError(view);
            }

            return signatureFileCollection.LastOrDefault();
        }

        internal static AM.RuleItem AddFolderDirect(
            IWin32Window view, Utilities.APItemListType listType, object collection, Models.ACEventDataModelSelection eventData)
        {
            var folderCollection = CollectionHelper.Get<FolderCollection>(collection, listType) as FolderCollection;
            if (folderCollection == null)
            {
                return null;
            }

            if (!AddRuleItem(AMRuleItemTypeSelectionDialog.SelectedType.Folder, eventData, folderCollection))
            {
                SomeFoldersNotProcessedError(view);
            }

            return folderCollection.LastOrDefault();
        }

        /// <summary>
        /// Unlike the rule-item methods, the caller supplies the URM dictionaries directly, and
        /// each new item gets the first policy in display order.
        /// </summary>
        internal static AM.URMRuleItem AddUrmFileDirect(
            AMRuleItemTypeSelectionDialog.SelectedType selectedType,
            IWin32Window view,
            URMRuleItemPolicyDictionary urmItems,
            URMPolicyDictionary policies,
            Models.ACEventDataModelSelection eventData)
        {
            if (!AddUrmItem(selectedType, urmItems, policies, eventData))
            {
                SomeFilesNotProcessedError(view);
            }

            // Returns the last element of urmItems; if nothing was added, this is whatever was
            // already last, or null when it is empty.
            return urmItems.LastOrDefault();
        }

        internal static AM.URMRuleItem AddUrmFileHashDirect(
            IWin32Window view,
            URMRuleItemPolicyDictionary urmItems,
            URMPolicyDictionary policies,
            Models.ACEventDataModelSelection eventData)
        {
            if (!AddUrmItem(AMRuleItemTypeSelectionDialog.SelectedType.FileHash, urmItems, policies, eventData))
            {
                SomeFileHashesNotProcessedError(view);
            }

            return urmItems.LastOrDefault();
        }

        internal static AM.URMRuleItem AddUrmFolderDirect(
            IWin32Window view,
            URMRuleItemPolicyDictionary urmItems,
            URMPolicyDictionary policies,
            Models.ACEventDataModelSelection eventData)
        {
            if (!AddUrmItem(AMRuleItemTypeSelectionDialog.SelectedType.Folder, urmItems, policies, eventData))
            {
                SomeFoldersNotProcessedError(view);
            }

            return urmItems.LastOrDefault();
        }

        /// <summary>
        /// Returns false if any event yields no item or clashes with an existing key; successful
        /// items stay added. The collection's runtime type must match selectedType, because with a
        /// mismatched pair the as-cast gives null and the item is skipped without lowering result.
        /// </summary>
        private static bool AddRuleItem(
            AMRuleItemTypeSelectionDialog.SelectedType selectedType,
            Models.ACEventDataModelSelection eventData,
            ValroTro.Aom.AomObjectBase collection)
        {
            var result = true;

            // All additions for the selection happen inside one transaction opened on the
            // collection's own transaction manager.
            using (var transaction = collection.TransactionManager.BeginMonitoredTransaction(Phrase.AddExeConRuleItemTransaction))
            {
                foreach (var acEvent in eventData.Events)
                {
                    var ruleItem = CreateRuleItem(selectedType, acEvent);
                    if (ruleItem == null)
                    {
                        result = false;
                    }
                    else
                    {
                        try
                        {
                            if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FilePath
                                || selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FileName)
                            {
                                var files = collection as FileCollection;
                                files?.Add(ruleItem as File, true);
                            }
                            else if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.Folder)
                            {
                                var folders = collection as FolderCollection;
                                folders?.Add(ruleItem as Folder, true);
                            }
                            else if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FileHash)
                            {
                                var fileHashes = collection as SignatureFileCollection;
                                fileHashes?.Add(ruleItem as SignatureFile, true);
                            }
                        }
                        catch (AomMapClashingKeyException)
                        {
                            // A clash with a key already in the map, including one added earlier
                            // in this loop, marks the run as partial but lets the loop carry on
                            // with the next event.
                            result = false;
                        }
                    }
                }

                // Committed regardless of result, so a partial failure keeps every item that was
                // added.
                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Follows the same pattern as AddRuleItem, but each rule item is wrapped in a URM policy
        /// item before it is added to urmItems. When the sorted policy list is empty, every event
        /// counts as failed.
        /// </summary>
        private static bool AddUrmItem(
            AMRuleItemTypeSelectionDialog.SelectedType selectedType,
            URMRuleItemPolicyDictionary urmItems,
            URMPolicyDictionary policies,
            Models.ACEventDataModelSelection eventData)
        {
            var result = true;

            using (var transaction = urmItems.TransactionManager.BeginMonitoredTransaction(Phrase.AddPrivManRuleItemTransaction))
            {
                foreach (var acEvent in eventData.Events)
                {
                    var ruleItem = CreateRuleItem(selectedType, acEvent);
                    if (ruleItem == null)
                    {
                        result = false;
                    }
                    else
                    {
                        var urmRuleItem = CreateUrmRuleItem(selectedType, ruleItem, policies);
                        if (urmRuleItem == null)
                        {
                            result = false;
                        }
                        else
                        {
                            try
                            {
                                // The URM map can clash on its key as well, and the catch below
                                // treats that like any other failed event.
                                urmItems.Add(urmRuleItem, true);
                            }
                            catch (AomMapClashingKeyException)
                            {
                                result = false;
                            }
                        }
                    }
                }

                transaction.Commit();
            }

            return result;
        }

        /// <summary>
        /// Returns null for an event without a path, a FileHash event without a hash, or a non-hash
        /// type without an environment-variable path. It also returns null for any other
        /// selectedType, and callers count a null as a failed event.
        /// </summary>
        private static RuleItem CreateRuleItem(AMRuleItemTypeSelectionDialog.SelectedType selectedType, Models.ACEventDataModel acEvent)
        {
            if (!IsFileBasedAcEvent(acEvent))
            {
                return null;
            }

            if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FileHash)
            {
                if (string.IsNullOrEmpty(acEvent.FileHash))
                {
                    return null;
                }

                var signatureFile = SignatureFile.ManufactureInstance();

                signatureFile.SHA1Hash = acEvent.FileHash;
                signatureFile.Path = acEvent.Path;

                return signatureFile;
            }

            // Non-hash items are built from the environment-variable form of the path, not from
            // Path.
            if (!string.IsNullOrEmpty(acEvent.EnvironmentVariablePath))
            {
                var metadata = FileMetadata.ManufactureInstance();
                metadata.CompanyName = acEvent.CompanyName;
                metadata.FileDescription = acEvent.FileDescription;
                // Minimum and maximum both take the event's version, so the range holds that
                // single version; product versions below are set the same way.
                metadata.FileVersionMinimum = acEvent.FileVersion;
                metadata.FileVersionMaximum = acEvent.FileVersion;
                metadata.ProductName = acEvent.ProductName;
                metadata.ProductVersionMinimum = acEvent.ProductVersion;
                metadata.ProductVersionMaximum = acEvent.ProductVersion;
                metadata.VendorName = acEvent.Vendor;

                if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FilePath)
                {
                    var file = File.ManufactureInstance();
                    file.Path = acEvent.EnvironmentVariablePath;
                    // Each item receives a clone rather than the metadata object built above.
                    file.Metadata = (FileMetadata)metadata.Clone();

                    return file;
                }

                if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FileName)
                {
                    var file = File.ManufactureInstance();
                    // For "%ProgramFiles%\App\app.exe" this keeps "app.exe", while the Folder
                    // branch below gives "%ProgramFiles%\App".
                    file.Path = System.IO.Path.GetFileName(acEvent.EnvironmentVariablePath);
                    file.Metadata = (FileMetadata)metadata.Clone();

                    return file;
                }

                if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.Folder)
                {
                    var folder = Folder.ManufactureInstance();
                    folder.Path = System.IO.Path.GetDirectoryName(acEvent.EnvironmentVariablePath);
                    folder.Metadata = (FileMetadata)metadata.Clone();

                    return folder;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a URM item and points it at the first policy in display order, or returns null
        /// when there are no policies. The item is keyed by the rule item's command line for files
        /// and hashes, or by its item key for folders.
        /// </summary>
        private static URMRuleItemPolicy CreateUrmRuleItem(AMRuleItemTypeSelectionDialog.SelectedType selectedType, RuleItem ruleItem, URMPolicyDictionary policies)
        {
            var urmRuleItem = URMRuleItemPolicy.ManufactureInstance();
            var urmPolicyRef = URMPolicyReference.ManufactureInstance();
            var orderedPolicies = Utilities.APItemHelpers.URMPoliciesDisplayOrderSorted(policies);

            if (orderedPolicies.Count == 0)
            {
                return null;
            }

            if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FilePath
                || selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FileName)
            {
                urmRuleItem.KeyPath = (ruleItem as File)?.CommandLine;
            }
            else if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.Folder)
            {
                urmRuleItem.KeyPath = (ruleItem as Folder)?.ItemKey;
            }
            else if (selectedType == AMRuleItemTypeSelectionDialog.SelectedType.FileHash)
            {
                urmRuleItem.KeyPath = (ruleItem as SignatureFile)?.CommandLine;
            }

            urmRuleItem.Application = ruleItem;
            // Only the name of the first ordered policy is stored, wrapped in a reference object,
            // not the policy itself.
            urmPolicyRef.Policy = orderedPolicies[0].Name;
            urmRuleItem.Policy = urmPolicyRef;

            return urmRuleItem;
        }

        private static bool IsFileBasedAcEvent(Models.ACEventDataModel acEvent)
        {
            if (string.IsNullOrEmpty(acEvent.Path))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shows a modal DevExpress warning over view with an OK button; the three message helpers
        /// differ only in the phrase shown.
        /// </summary>
        private static void SomeFileHashesNotProcessedError(IWin32Window view)
        {
            XtraMessageBox.Show(
                view,
                Phrase.ErrorSomeFileHashesNotProcessed,
                Phrase.WarningText,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        private static void SomeFilesNotProcessedError(IWin32Window view)
        {
            XtraMessageBox.Show(
                view,
                Phrase.ErrorSomeFilesNotProcessed,
                Phrase.WarningText,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        private static void SomeFoldersNotProcessedError(IWin32Window view)
        {
            XtraMessageBox.Show(
                view,
                Phrase.ErrorSomeFoldersNotProcessed,
                Phrase.WarningText,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }
    }
}
