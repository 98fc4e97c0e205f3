/*
 * Opens the console's add and edit dialogs for application-control rule items: files, signature
 * files, drives, folders, URM items, Windows Store apps and publishers. It copies the values the
 * user enters onto model objects and writes them to the target collection inside a transaction.
 * Most add paths subscribe a Commit callback that builds one item per selected file name and
 * catches AomMapClashingKeyException for duplicate keys. The callback then shows one error box and
 * either commits or returns false. Most edit paths take the item's Xml before the dialog opens and
 * commit only if the Xml differs afterwards. The rest builds Infolink option trees and transaction
 * captions for display, orders URM policies for the policy pickers, and supplies the validation
 * callbacks the dialogs call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AMConsole.Helper_Classes;
using AMConsole.Models;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using AM;
using AM.Dialogs;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using ValroTro.Aom;
using AM.ObjectModel;

namespace AMConsole.Utilities
{
    // Methods for manipulate application control items - files, folders, Windows Store applications, etc.
    public static class APItemHelpers
    {
        // Enables the user to browse a file and then add it as a new file to targetCollection.
        public static File AddFiles(IWin32Window view, APItemListType type, FileCollection targetCollection)
        {
            // Passes null for the supported self-elevation items, so a caller that uses this
            // overload with APItemListType.URMSelfElevationItems hands the dialog a null list.
            return AddFiles(view, type, targetCollection, null);
        }

        // Enables the user to browse a file and then add it as a new file to targetCollection.
        internal static File AddFiles(IWin32Window view, APItemListType type, FileCollection targetCollection, SupportedSelfElevationItemCollection supportedSelfElevationItems)
        {
            // The Commit callback captures this local and sets it to each File that is added
            // without a clash, so it ends up as the last one. It stays null if the dialog is
            // closed without a commit or if every selected file clashed.
            File fileToSelect = null;
            // A single metadata template that the dialog edits in place. Each new File is given
            // metadata.Clone() rather than this instance, so the items are not tied to the
            // template object the dialog keeps editing.
            FileMetadata metadata = FileMetadata.ManufactureInstance();

            // The add paths construct the dialog with false and the edit paths construct it with
            // true. The using block disposes the dialog after ShowDialog returns, and the Commit
            // callback has run by then.
            using (AddFileDialog dialog = new AddFileDialog(false))
            {
                dialog.AllowMultiSelect = true;
                dialog.FileMetadata = metadata;
                MetadataHelpers helper = new MetadataHelpers();
                dialog.PopulateMetadata += helper.PopulateMetadata;
                dialog.VerifyCertificate += helper.VerifyCertificate;

                // Presets that depend on the list type. Application items start with trusted-owner
                // checking required, fresh access times, a maximum of one instance and event
                // filtering honoured. Prohibited items turn off the verify option and silent deny.
                // The other listed types only pick a help id. Types not named here keep the
                // dialog's own defaults.
                if (type == APItemListType.ApplicationItems)
                {
                    dialog.AllowUntrustedOwner = false;
                    dialog.AccessTimes = AccessTimes.ManufactureInstance();
                    // One instance is only the value shown in the dialog. The limit is stored only
                    // if the user also enables application limits; otherwise the Commit callback
                    // stores 0.
                    dialog.ApplicationLimitsMaxInstances = 1;
                    dialog.IgnoreEventFiltering = false;
                    dialog.HelpId = 614;
                }
                else if (type == APItemListType.ProhibitedItems)
                {
                    dialog.VerifyOptionAvailable = false;
                    dialog.SilentDeny = false;
                    dialog.IgnoreEventFiltering = false;
                    dialog.HelpId = 615;
                }
                else if (type == APItemListType.ApplicationGroup)
                {
                    dialog.HelpId = 608;
                }
                else if (type == APItemListType.ProcessRuleItems)
                {
                    dialog.VerifyOptionAvailable = true;
                    dialog.HelpId = 630;
                }

                // This is a separate test, not part of the chain above, so an application,
                // prohibited, group or process-rule list still ends up in the else branch. That
                // branch gives it the executable filter and ValidateFile. Only self-elevation
                // lists get the self-elevation filter, validator and supported-item list, and
                // their argument controls are hidden.
                if (type == APItemListType.URMSelfElevationItems)
                {
                    dialog.ValidateOpenFileDialog = true;
                    dialog.Title = Phrase.AddFileSelfElevationCaption;
                    dialog.Filter = Phrase.SelfElevationFilesFilter;
                    dialog.SelfElevationValidationRoutine += ValidateSelfElevationFile;
                    dialog.SupportedSelfElevationItems = supportedSelfElevationItems;
                    dialog.HideArgumentControls();
                    dialog.HelpId = 606;
                }
                else
                {
                    dialog.Filter = Phrase.ExecutableFilesFilter;
                    dialog.ValidationRoutine += ValidateFile;
                }

                // Runs when the user confirms. All selected files go into one monitored
                // transaction whose name lists the file names. The bool it returns goes back to
                // the dialog: false is returned only when a single picked file clashed, and in
                // that case Commit is never called.
                dialog.Commit += () =>
                    {
                        string transactionName = Phrase.AddFilesTransaction(dialog.FileNamesString);

                        using (Transaction transaction =
                               targetCollection.TransactionManager.BeginMonitoredTransaction(transactionName))
                        {
                            bool clashingKeys = false;

                            foreach (string fileName in dialog.FileNames)
                            {
                                // The dialog's file-name list can hold blank entries. They are
                                // skipped, so they never produce an empty-path File.
                                if (string.IsNullOrWhiteSpace(fileName))
                                {
                                    continue;
                                }

                                File newRuleItem = File.ManufactureInstance();
                                newRuleItem.Path = fileName;

                                // Arguments are only written when the user typed something other
                                // than whitespace. Otherwise the freshly manufactured File keeps
                                // its own default arguments.
                                if (!string.IsNullOrWhiteSpace(dialog.Arguments))
                                {
                                    newRuleItem.Arguments = dialog.Arguments;
                                }

                                newRuleItem.Metadata = (FileMetadata)metadata.Clone();

                                // Only application-list items take access times, the instance
                                // limit, trusted-owner checking and the event-filtering flag. Only
                                // prohibited items take silent deny. Other list types leave those
                                // properties at their defaults.
                                if (type == APItemListType.ApplicationItems)
                                {
                                    newRuleItem.TrustedOwnershipChecking =
                                        !dialog.AllowUntrustedOwner;
                                    newRuleItem.AccessTimes = (AccessTimes)dialog.AccessTimes.Clone();
                                    newRuleItem.ApplyAccessTimes =
                                        dialog.AccessTimesEnabled;

                                    // A limit of 0 means no limit is stored. For example, limits
                                    // enabled with 3 stores 3, and limits disabled stores 0
                                    // whatever the spinner shows. EditFiles reads 0 back as limits
                                    // disabled with a spinner value of 1.
                                    newRuleItem.ApplicationLimit = dialog.ApplicationLimitsEnabled
                                        ? dialog.ApplicationLimitsMaxInstances
                                        : 0;

                                    newRuleItem.IgnoreAuditEventFiltering =
                                        dialog.IgnoreEventFiltering;
                                }

                                if (type == APItemListType.ProhibitedItems)
                                {
                                    newRuleItem.SilentDeny = dialog.SilentDeny;
                                    newRuleItem.IgnoreAuditEventFiltering =
                                        dialog.IgnoreEventFiltering;
                                }

                                newRuleItem.Description = dialog.Description;
                                newRuleItem.UseRegularExpression = dialog.UseRegularExpression;

                                newRuleItem.UseRegularExpressionArgs =
                                    dialog.UseRegularExpressionArgs;

                                // The path is settled before the command line is rebuilt. When the
                                // helper returns true, its output replaces the picked path,
                                // depending on the user's environment-variable checkbox. When it
                                // returns false, the literal picked path is kept.
                                if (EnvVarHelpers.ExpandOrReplaceEnvVars(
                                          dialog.ReplaceWithEnvironmentVariables,
                                          newRuleItem.Path,
                                          out string expandedPath))
                                {
                                    newRuleItem.Path = expandedPath;
                                }

                                // UpdateCommandLine runs after the path and arguments are final,
                                // so the item enters the collection with its final command line. A
                                // duplicate key raises AomMapClashingKeyException, which is caught
                                // for each file separately, so the remaining files in a
                                // multi-select are still added.
                                try
                                {
                                    ((FileCustom)newRuleItem).UpdateCommandLine();
                                    targetCollection.Add(newRuleItem, true);
                                    fileToSelect = newRuleItem;
                                }
                                catch (AomMapClashingKeyException)
                                {
                                    clashingKeys = true;
                                }
                            }

                            // One error box covers every clash in the batch. For example, three
                            // files with one duplicate show the box once, keep the two added items
                            // and still commit. A single picked file that clashed returns false
                            // without Commit, so the callback reports that nothing was added.
                            if (clashingKeys)
                            {
                                string message = Phrase.APItemFileAlreadyExists;
                                string caption = Properties.Resources.APItemDuplicateFoundCaption;
                                XtraMessageBox.Show(
                                    dialog,
                                    message,
                                    caption,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);

                                if (dialog.FileNames.Count <= 1)
                                {
                                    return false;
                                }
                            }

                            transaction.Commit();
                            return true;
                        }
                    };
                // ShowDialog's result is not read. The outcome reaches the caller only through
                // fileToSelect, which the Commit callback set while the dialog was open.
                dialog.ShowDialog(view);
            }

            return fileToSelect;
        }

        // Enables the user to browse for a process to terminate and then add it as a new file to targetCollection.
        public static bool AddProcessTerminationFiles(IWin32Window view, FileCollection targetCollection)
        {
            // Same shared-template pattern as AddFiles: the dialog edits this instance, and each
            // new process item receives its own Clone of it.
            FileMetadata metadata = FileMetadata.ManufactureInstance();
            // The return value means "a duplicate was met", not success. It is true if any
            // selected file clashed and false otherwise, including when the user cancels.
            bool clashingKeys = false;

            using (AddFileDialog dialog = new AddFileDialog(false))
            {
                dialog.AllowMultiSelect = true;
                dialog.FileMetadata = metadata;
                MetadataHelpers helper = new MetadataHelpers();
                dialog.PopulateMetadata += helper.PopulateMetadata;
                dialog.VerifyCertificate += helper.VerifyCertificate;

                // There is no Commit callback here. Items are built only after ShowDialog returns
                // OK, and this method opens no transaction of its own around the adds.
                dialog.VerifyOptionAvailable = true;
                dialog.ValidationRoutine += ValidateFile;

                dialog.Title = Phrase.AddProcessTerminationCaption;
                dialog.Filter = Phrase.ProcessFilesFilter;
                dialog.HelpId = 606;
                dialog.HideArgumentControls();

                if (DialogResult.OK == dialog.ShowDialog(view))
                {
                    foreach (string fileName in dialog.FileNames)
                    {
                        // Blank names in the selection are skipped, just as in AddFiles.
                        if (string.IsNullOrWhiteSpace(fileName))
                        {
                            continue;
                        }

                        File newRuleItem = File.ManufactureInstance();
                        newRuleItem.Path = fileName;
                        newRuleItem.Metadata = (FileMetadata)metadata.Clone();
                        newRuleItem.Description = dialog.Description;
                        newRuleItem.UseRegularExpression = dialog.UseRegularExpression;

                        // Environment-variable expansion or replacement runs before
                        // UpdateCommandLine so that the command line reflects the final path.
                        if (EnvVarHelpers.ExpandOrReplaceEnvVars(
                                  dialog.ReplaceWithEnvironmentVariables,
                                  newRuleItem.Path,
                                  out string expandedPath))
                        {
                            newRuleItem.Path = expandedPath;
                        }

                        try
                        {
                            ((FileCustom)newRuleItem).UpdateCommandLine();
                            // With a null collection the items are still built and their command
                            // lines updated, but nothing is added. No clash can occur then, so the
                            // method returns false.
                            targetCollection?.Add(newRuleItem, true);
                        }
                        catch (AomMapClashingKeyException)
                        {
                            clashingKeys = true;
                        }
                    }
                }
            }

            return clashingKeys;
        }
        
        // Enables the user to browse a signature file and then add it as a new signature file to collection.
        internal static SignatureFile AddSignatureFiles(APItemListType type, SignatureFileCollection collection, Configuration config)
        {
            // Captured by the Commit callback. It holds the last signature added without a clash,
            // or null.
            SignatureFile theSignatureToSelect = null;
            // Refilled from the dialog on every Commit call, so a commit that is retried after a
            // failed attempt does not reuse stale names. Its Count decides between the single-file
            // path and the multi-file path below.
            List<string> pickedFiles = new List<string>();
            // The configured default signature algorithm is given to the dialog so that its hash
            // matches the one computed for multi-select items at the CalculateHash call below.
            using (AddSignatureDialog asd = new AddSignatureDialog(false, config.DefaultRules.SignatureAlgorithmDefault))
            {
                // The executable filter is the default. The self-elevation branch replaces it
                // further down.
                asd.Filter = Phrase.ExecutableFilesFilter;
                asd.AllowMultiSelect = true;

                // Stands apart from the chain that follows. An application list sets its access
                // times, event filtering and help id here, then matches none of the later
                // branches.
                if (type == APItemListType.ApplicationItems)
                {
                    asd.AccessTimes = AccessTimes.ManufactureInstance();
                    asd.IgnoreEventFiltering = false;
                    asd.HelpId = 614;
                }
                if (type == APItemListType.ProhibitedItems)
                {
                    asd.SilentDeny = false;
                    asd.IgnoreEventFiltering = false;
                    asd.HelpId = 615;
                }
                else if (type == APItemListType.ApplicationGroup)
                {
                    asd.HelpId = 612;
                }
                else if (type == APItemListType.ProcessRuleItems)
                {
                    asd.HelpId = 630;

                }
                else if (type == APItemListType.URMSelfElevationItems)
                {
                    // Self-elevation lists take the supported items from the configuration and not
                    // from a parameter, and they hide the argument controls. This is the only
                    // place in this method that ValidateOpenFileDialog is set.
                    asd.Filter = Phrase.SelfElevationFilesFilter;
                    asd.ValidateOpenFileDialog = true;
                    asd.HelpId = 606;
                    asd.SelfElevationValidationRoutine += ValidateSelfElevationFile;
                    asd.SupportedSelfElevationItems = config.SupportedSelfElevationItems;
                    asd.HideArgumentControls();

                }
                asd.Commit += () =>
                {
                    // The same fixed caption is used however many files are picked, unlike
                    // AddFiles, which names the files in its caption.
                    string transactionName = Phrase.AddSignatureTransaction;

                    using(Transaction transaction = collection.TransactionManager.BeginMonitoredTransaction(transactionName))
                    {
                        pickedFiles.Clear();
                        pickedFiles.AddRange(asd.FileNames);
                        bool isClashing = false;
                        // Whitespace-only names are passed over by the IsNullOrWhiteSpace test.
                        // Each remaining name becomes one SignatureFile with the shared arguments
                        // and description.
                        foreach (string fileName in pickedFiles)
                        {
                            if (!string.IsNullOrWhiteSpace(fileName))
                            {
                                SignatureFile newRuleItem = SignatureFile.ManufactureInstance();
                                newRuleItem.Path = fileName;

                                if (!string.IsNullOrWhiteSpace(asd.Arguments))
                                {
                                    newRuleItem.Arguments = asd.Arguments;
                                }

                                if (type == APItemListType.ApplicationItems)
                                {
                                    newRuleItem.AccessTimes = (AccessTimes)asd.AccessTimes.Clone();
                                    newRuleItem.ApplyAccessTimes = asd.AccessTimesEnabled;
                                    newRuleItem.IgnoreAuditEventFiltering = asd.IgnoreEventFiltering;
                                }

                                if (type == APItemListType.ProhibitedItems)
                                {
                                    newRuleItem.SilentDeny = asd.SilentDeny;
                                    newRuleItem.IgnoreAuditEventFiltering = asd.IgnoreEventFiltering;
                                }

                                newRuleItem.Description = asd.Description;

                                // With one file, the hash and version the dialog already computed
                                // are used. With several files, each one's version comes from
                                // FileVersionInfo.GetVersionInfo and its hash from
                                // SignatureGeneratorHelpers.CalculateHash using the configured
                                // default algorithm. For example, picking a.exe and b.exe hashes
                                // each file separately rather than copying the dialog's single
                                // hash.
                                if (pickedFiles.Count == 1)
                                {
                                    newRuleItem.SHA1Hash = asd.Hash;
                                    newRuleItem.Version = asd.Version;
                                }
                                else
                                {
                                    // Populate version and hash for multi select
                                    FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(fileName);
                                    newRuleItem.Version = fileInfo.FileVersion;
                                    newRuleItem.SHA1Hash = SignatureGeneratorHelpers.CalculateHash(fileName, config.DefaultRules.SignatureAlgorithmDefault);
                                }

                                // A duplicate key only marks the batch as clashing.
                                // theSignatureToSelect keeps the last signature that did go in.
                                try
                                {
                                    collection.Add(newRuleItem, true);
                                    theSignatureToSelect = newRuleItem;
                                }
                                catch (AomMapClashingKeyException)
                                {
                                    isClashing = true;
                                }
                            }
                        }

                        // Same rule as AddFiles: one error box for the batch, then false only if
                        // at most one file was picked. A larger batch commits whatever was added.
                        if (isClashing)
                        {
                            string message = Phrase.APItemSignatureAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(
                                asd,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            if (pickedFiles.Count <= 1)
                            {
                                return false;
                            }
                        }

                        transaction.Commit();
                        return true;
                    }
                };
                // Shown without an owner window, unlike AddFiles, which passes view.
                asd.ShowDialog();
            }

            return theSignatureToSelect;
        }

        // Enables the user to browse a file and then add it as a new URM item to collection.
        internal static URMRuleItemPolicy AddUrmFile(
            IWin32Window view,
            URMRuleItemPolicyDictionary collection, URMPolicyDictionary policies)
        {
            // The sorted policy list is captured by the Commit callback. The dialog's
            // SelectedPolicyIndex is a position in this list, so the names and policies given to
            // the dialog must come from this same list.
            List<URMPolicy> policiesSorted;
            URMRuleItemPolicy itemToSelect = null;
            // This File is only what the dialog starts from. The items actually added are new File
            // instances built in the Commit callback.
            RuleItem preparedItem = File.ManufactureInstance();

            using (CustomCommandLineDlg ccl = new CustomCommandLineDlg(false, preparedItem))
            {
                ccl.Filter = Phrase.URMExecutableFilesFilter;
                ccl.AllowMultiSelect = true;

                // Only a supported URM file type passes validation. See ValidateNewURMFile.
                ccl.ValidationRoutine += ValidateNewURMFile;
                ccl.DisplayReplaceWithEnvironmentVariableCheck = true;
                ccl.DisplayUseRegularExpression = true;
                ccl.DisplayUseRegularExpressionArgs = true;
                ccl.AllowUntrustedOwner = false;
                ccl.MakeAccessible = false;
                ccl.Metadata = FileMetadata.ManufactureInstance();
                MetadataHelpers helper = new MetadataHelpers();
                // These are plain assignments rather than +=, so any delegate already set on the
                // dialog is replaced by the helper's methods.
                ccl.PopulateMetadata = helper.PopulateMetadata;
                ccl.VerifyCertificate = helper.VerifyCertificate;

                ccl.HelpId = 606;
                policiesSorted = URMPoliciesDisplayOrderSorted(policies);
                ccl.PolicyNames = URMPoliciesToPolicyDisplayNames(policiesSorted);
                ccl.URMPolicies = new ReadOnlyCollection<URMPolicy>(policiesSorted);
                // Index 0 is the first entry of the sorted list, which is the built-in elevate
                // policy when the dictionary contains it. Otherwise it is the next entry in the
                // order URMPoliciesDisplayOrderSorted produces.
                ccl.SelectedPolicyIndex = 0;
                ccl.UseRegularExpression = false;
                ccl.UseRegularExpressionArgs = false;

                ccl.Commit += () =>
                {
                    bool clashingKeys = false;
                    // The transaction caption is taken from the first picked file name, and the
                    // whole batch shares that one transaction.
                    string transactionName = Phrase.InsertURMFileTransactionText(ccl.FileNames[0]);

                    using (Transaction transaction = collection.TransactionManager.BeginMonitoredTransaction(transactionName))
                    {
                        foreach (string fileName in ccl.FileNames)
                        {
                            // Only null or empty names are skipped here, not whitespace-only ones
                            // as in AddFiles.
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                File prepUrmItem = File.ManufactureInstance();
                                prepUrmItem.Path = fileName;
                                prepUrmItem.Arguments = ccl.Arguments;
                                prepUrmItem.UseRegularExpressionArgs = ccl.UseRegularExpressionArgs;

                                string expandedPath = "";
                                if(EnvVarHelpers.ExpandOrReplaceEnvVars(ccl.ReplaceWithEnvironmentVariables, prepUrmItem.Path, out expandedPath))
                                {
                                    prepUrmItem.Path = expandedPath;
                                }
                                prepUrmItem.Description = ccl.Description;
                                prepUrmItem.Metadata = (FileMetadata)ccl.Metadata.Clone();
                                prepUrmItem.TrustedOwnershipChecking = !ccl.AllowUntrustedOwner;
                                ((FileCustom)prepUrmItem).UpdateCommandLine();

                                URMRuleItemPolicy urmItem = URMRuleItemPolicy.ManufactureInstance();

                                urmItem.KeyPath = prepUrmItem.CommandLine;
                                urmItem.Application = prepUrmItem;

                                URMPolicyReference ps = URMPolicyReference.ManufactureInstance();
                                // The item refers to its policy by name. The name is read from the
                                // sorted list at the index the user chose, so the dialog's list
                                // and policiesSorted have to stay in the same order.
                                ps.Policy = policiesSorted[ccl.SelectedPolicyIndex].Name;
                                urmItem.Policy = ps;

                                urmItem.ApplyToChildProcesses = ccl.ApplyToChildProcesses;
                                urmItem.ChangeOwnershipToAdmin = ccl.ChangeOwnership;
                                urmItem.ApplyToOpenSave = ccl.ApplyStandardUserToBrowseDlg;
                                urmItem.MakeAccessible = ccl.MakeAccessible;
                                // The regular-expression flag is set through urmItem.Application
                                // after the File has been attached. The arguments-regex flag was
                                // already set on prepUrmItem earlier.
                                urmItem.Application.UseRegularExpression = ccl.UseRegularExpression;
                                try
                                {
                                    collection.Add(urmItem, true);
                                    itemToSelect = urmItem;
                                }
                                catch (AomMapClashingKeyException)
                                {
                                    clashingKeys = true;
                                }
                            }
                        }
                        // The duplicate box is owned by view, not by the dialog. Single-file
                        // batches return false, and larger batches commit the items that were
                        // added.
                        if (clashingKeys)
                        {
                            string message = Phrase.APItemFileAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(
                                view,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            if (ccl.FileNames.Count <= 1)
                            {
                                return false;
                            }
                        }
                        transaction.Commit();
                        return true;
                    }
                };

                ccl.ShowDialog();
            }

            return itemToSelect;
        }

        // Enables the user to browse a signature file and then add it as a new signature file to collection.
        internal static URMRuleItemPolicy AddUrmSignature(
            IWin32Window view,
            URMRuleItemPolicyDictionary collection,
            URMPolicyDictionary policies,
            Configuration config)
        {
            List<URMPolicy> policiesSorted;
            URMRuleItemPolicy itemToSelect = null;

            // As in AddUrmFile, this SignatureFile is only the dialog's starting object. New
            // SignatureFile instances are built for each picked name.
            SignatureFile preparedItem = SignatureFile.ManufactureInstance();
            using (CustomCommandLineDlg ccl = new CustomCommandLineDlg(false, preparedItem))
            {
                ccl.Filter = Phrase.URMExecutableFilesFilter;
                ccl.AllowMultiSelect = true;
                ccl.ValidationRoutine += ValidateNewURMSignatureFile;
                // The environment-variable and regex controls are hidden, so this path never
                // expands paths and never sets regex flags on the new items.
                ccl.DisplayReplaceWithEnvironmentVariableCheck = false;
                ccl.DisplayUseRegularExpression = false;
                ccl.DisplayUseRegularExpressionArgs = false;
                ccl.HashAlgorithm = config.DefaultRules.SignatureAlgorithmDefault;
                ccl.HelpId = 606;
                policiesSorted = URMPoliciesDisplayOrderSorted(policies);
                ccl.PolicyNames = URMPoliciesToPolicyDisplayNames(policiesSorted);
                ccl.URMPolicies = new ReadOnlyCollection<URMPolicy>(policiesSorted);
                ccl.SelectedPolicyIndex = 0;
                ccl.MakeAccessible = false;
                ccl.UseRegularExpression = false;
                ccl.UseRegularExpressionArgs = false;
                ccl.Commit += () =>
                {
                    // Returns false before FileNames[0] is used to build the caption, so an empty
                    // selection never opens a transaction.
                    if (ccl.FileNames.Count == 0)
                    {
                        return false;
                    }

                    string transactionName = Phrase.AddSignatureForText(ccl.FileNames[0]);

                    using (Transaction transaction = collection.TransactionManager.BeginMonitoredTransaction(transactionName))
                    {
                        bool nullSignature = false;
                        bool clashingKeys = false;
                        foreach (string fileName in ccl.FileNames)
                        {
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                SignatureFile prepSigFile = SignatureFile.ManufactureInstance();
                                prepSigFile.Path = fileName;
                                prepSigFile.Arguments = ccl.Arguments;

                                URMRuleItemPolicy urmItem;
                                URMPolicyReference ps;

                                // One file takes the dialog's hash and version. Several files
                                // compute the hash from the path with the configured algorithm,
                                // and read the version only when the file exists on disk;
                                // otherwise Version is left unset.
                                if (ccl.FileNames.Count == 1)
                                {
                                    prepSigFile.SHA1Hash = ccl.Hash;
                                    prepSigFile.Version = ccl.Version;
                                }
                                else
                                {
                                    prepSigFile.SHA1Hash = SignatureGeneratorHelpers.CalculateHash(prepSigFile.Path, config.DefaultRules.SignatureAlgorithmDefault);
                                    if (System.IO.File.Exists(fileName))
                                    {
                                        FileVersionInfo fileInfo = FileVersionInfo.GetVersionInfo(fileName);
                                        prepSigFile.Version = fileInfo.FileVersion;
                                    }
                                    
                                }
                                // An empty hash means no signature can be stored. The file is
                                // skipped without building a URM item, and the flag makes sure the
                                // user is told after the loop.
                                if (string.IsNullOrEmpty(prepSigFile.SHA1Hash))
                                {
                                    nullSignature = true;
                                    continue;
                                }
                                prepSigFile.Description = ccl.Description;
                                urmItem = URMRuleItemPolicy.ManufactureInstance();
                                // The key comes straight from the signature's CommandLine. No
                                // UpdateCommandLine call is made on this path.
                                urmItem.KeyPath = prepSigFile.CommandLine;
                                urmItem.Application = prepSigFile;
                                ps = URMPolicyReference.ManufactureInstance();
                                ps.Policy = policiesSorted[ccl.SelectedPolicyIndex].Name;
                                urmItem.Policy = ps;
                                urmItem.ApplyToChildProcesses = ccl.ApplyToChildProcesses;
                                urmItem.ChangeOwnershipToAdmin = ccl.ChangeOwnership;
                                urmItem.ApplyToOpenSave = ccl.ApplyStandardUserToBrowseDlg;
                                urmItem.MakeAccessible = ccl.MakeAccessible;
                                try
                                {
                                    collection.Add(urmItem, true);
                                    itemToSelect = urmItem;
                                }
                                catch (AomMapClashingKeyException)
                                {
                                    clashingKeys = true;
                                }
                            }
                        }
                        // At most one box is shown, and a clash takes priority over the empty-hash
                        // message. For example, with two files where one clashes and the other had
                        // no hash, only the duplicate message appears.
                        if (clashingKeys)
                        {
                            string message = Phrase.APItemSignatureAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(
                                view,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                        else if (nullSignature)
                        {
                            string message = Phrase.APItemSignatureHashIsEmpty;
                            string caption = Phrase.APItemSignatureErrorCaption;
                            XtraMessageBox.Show(
                                view,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                        
                        // Either failure with at most one picked file returns false and skips
                        // Commit. With two files where one had an empty hash, the user sees the
                        // hash message and the other file is still committed.
                        if ((clashingKeys||nullSignature) && ccl.FileNames.Count <= 1)
                        {
                            return false;
                        }
                        transaction.Commit();
                        return true;
                    }
                };

                ccl.ShowDialog();
            }

            return itemToSelect;
        }

        // Creates a rule item from event data (AC event viewer)
        internal static RuleItem CreateRuleItemFromACEvent(IWin32Window view, APItemListType listType, object collection,
            ACEventDataModelSelection eventData)
        {
            // With no events selected, returns at once without showing the type selector.
            if (eventData.Events.Count == 0)
            {
                return null;
            }

            RuleItemTypeSelectionDialog.SelectedType selectedType;
            // The selector is disposed before dispatching. Only its returned selection is carried
            // on.
            using (RuleItemTypeSelectionDialog selector = new RuleItemTypeSelectionDialog())
            {
                selectedType = selector.ShowDialogForSelection(view);
            }

            // FilePath and FileName both go to AddFileDirect and differ only in the selection
            // value passed first. Folder and FileHash have their own direct-add routines. Any
            // other value returns null and nothing is added.
            switch (selectedType)
            {
                case RuleItemTypeSelectionDialog.SelectedType.FilePath:
                    return NonInteractiveRuleItemCommit.AddFileDirect(view, RuleItemTypeSelectionDialog.SelectedType.FilePath, listType, collection, eventData);
                case RuleItemTypeSelectionDialog.SelectedType.FileName:
                    return NonInteractiveRuleItemCommit.AddFileDirect(view, RuleItemTypeSelectionDialog.SelectedType.FileName, listType, collection, eventData);
                case RuleItemTypeSelectionDialog.SelectedType.Folder:
                    return NonInteractiveRuleItemCommit.AddFolderDirect(view, listType, collection, eventData);
                case RuleItemTypeSelectionDialog.SelectedType.FileHash:
                    return NonInteractiveRuleItemCommit.AddFileHashDirect(view, listType, collection, eventData);
                default:
                    return null;
            }
        }

        // Creates an URM rule item from event data (AC event viewer)
        internal static URMRuleItem CreateURMRuleItemFromACEvent(IWin32Window view, Rule rule, Configuration config,
            ACEventDataModelSelection eventData)
        {
            // Same empty-selection guard as CreateRuleItemFromACEvent.
            if (eventData.Events.Count == 0)
            {
                return null;
            }

            RuleItemTypeSelectionDialog.SelectedType selectedType;
            using (RuleItemTypeSelectionDialog selector = new RuleItemTypeSelectionDialog())
            {
                selectedType = selector.ShowDialogForSelection(view);
            }

            // Each choice goes to the matching collection under rule.UserRightsRules: URMFiles for
            // both file options, URMFolders for Folder and URMSignatures for FileHash. The policy
            // dictionary always comes from config.URMPolicies.
            switch (selectedType)
            {
                case RuleItemTypeSelectionDialog.SelectedType.FilePath:
                    return NonInteractiveRuleItemCommit.AddUrmFileDirect(RuleItemTypeSelectionDialog.SelectedType.FilePath, view, rule.UserRightsRules.URMFiles, config.URMPolicies, eventData);
                case RuleItemTypeSelectionDialog.SelectedType.FileName:
                    return NonInteractiveRuleItemCommit.AddUrmFileDirect(RuleItemTypeSelectionDialog.SelectedType.FileName, view, rule.UserRightsRules.URMFiles, config.URMPolicies, eventData);
                case RuleItemTypeSelectionDialog.SelectedType.Folder:
                    return NonInteractiveRuleItemCommit.AddUrmFolderDirect(view, rule.UserRightsRules.URMFolders, config.URMPolicies, eventData);
                case RuleItemTypeSelectionDialog.SelectedType.FileHash:
                    return NonInteractiveRuleItemCommit.AddUrmFileHashDirect(view, rule.UserRightsRules.URMSignatures, config.URMPolicies, eventData);
                default:
                    return null;
            }
        }
        // Enables the user to edit a single file rule item.
        public static void EditFiles(IWin32Window view, APItemListType type, List<RuleItem> items, RuleItemDialogTab ruleItemDialogTab)
        {
            // Passes null for the self-elevation items, matching the AddFiles overload.
            EditFiles(view, type, items, ruleItemDialogTab, null);
        }

        // Enables the user to edit a single file rule item.
        public static void EditFiles(IWin32Window view, APItemListType type, List<RuleItem> items, RuleItemDialogTab ruleItemDialogTab, SupportedSelfElevationItemCollection supportedSelfElevationItems)
        {
            // The editor handles exactly one File. A null list, any count other than one, or a
            // first item that is not a File returns silently without showing a dialog.
            if (items == null)
            {
                return;
            }

            if (items.Count != 1)
            {
                return;
            }

            File file = items[0] as File;

            if (file == null)
            {
                return;
            }

            // The Xml snapshot lets the Commit callback skip committing when the user confirmed
            // without changing anything.
            string originalFileAsXml = file.Xml;
            // Built before the dialog opens, so the caption names the path as it was before the
            // edit.
            string transactionName = Phrase.EditFileTransaction(file.Path);

            using (AddFileDialog dialog = new AddFileDialog(true))
            {
                dialog.AllowMultiSelect = false;
                dialog.FileMetadata = (FileMetadata)file.Metadata.Clone();
                MetadataHelpers helper = new MetadataHelpers();
                dialog.PopulateMetadata += helper.PopulateMetadata;
                dialog.VerifyCertificate += helper.VerifyCertificate;
                dialog.Description = file.Description;
                dialog.InputFilename = file.Path;
                dialog.Arguments = file.Arguments;
                // A path containing % is taken to be one that already uses environment variables,
                // and the checkbox is preset for it. For example, %ProgramFiles%\x.exe opens with
                // the box ticked.
                dialog.ReplaceWithEnvironmentVariables = file.Path.Contains("%");
                dialog.UseRegularExpression = file.UseRegularExpression;
                dialog.UseRegularExpressionArgs = file.UseRegularExpressionArgs;

                if (type == APItemListType.URMSelfElevationItems)
                {
                    dialog.Filter = Phrase.SelfElevationFilesFilter;
                    dialog.SelfElevationValidationRoutine += ValidateSelfElevationFile;
                    dialog.ValidateOpenFileDialog = true;
                    dialog.HelpId = 606;
                    dialog.Title = Phrase.EditFileSelfElevationCaption(file.Path);
                    dialog.SupportedSelfElevationItems = supportedSelfElevationItems;
                    dialog.HideArgumentControls();

                }
                else
                {
                    dialog.Filter = Phrase.ExecutableFilesFilter;
                    dialog.ValidationRoutine += ValidateFile;
                }

                if (type == APItemListType.ApplicationItems)
                {
                    dialog.AccessTimes = (AccessTimes)file.AccessTimes.Clone();
                    dialog.AccessTimesEnabled = file.ApplyAccessTimes;
                    // Converts the stored limit for the dialog. A stored 0 shows limits disabled
                    // with a spinner value of 1, and a stored 5 shows limits enabled with 5. The
                    // Commit callback converts back the other way.
                    dialog.ApplicationLimitsMaxInstances = file.ApplicationLimit != 0
                                                            ? file.ApplicationLimit
                                                            : 1;
                    dialog.ApplicationLimitsEnabled = file.ApplicationLimit != 0;
                    dialog.AllowUntrustedOwner = !file.TrustedOwnershipChecking;
                    dialog.IgnoreEventFiltering = file.IgnoreAuditEventFiltering;
                    dialog.HelpId = 614;
                }
                else if (type == APItemListType.ProhibitedItems)
                {
                    dialog.VerifyOptionAvailable = false;
                    dialog.SilentDeny = file.SilentDeny;
                    dialog.IgnoreEventFiltering = file.IgnoreAuditEventFiltering;
                    dialog.HelpId = 615;
                }
                else if (type == APItemListType.ApplicationGroup)
                {
                    dialog.HelpId = 608;
                }
                else if (type == APItemListType.ProcessRuleItems)
                {
                    dialog.VerifyOptionAvailable = true;
                    dialog.HelpId = 630;
                }
                dialog.Commit += () =>
                {
                    // Every change below is made inside this monitored transaction, and a
                    // duplicate key raised anywhere in the try block is caught below.
                    using (Transaction transaction =
                           file.TransactionManager.BeginMonitoredTransaction(transactionName))
                    {
                        try
                        {
                            try
                            {
                                ((FileCustom)file).SuspendCommandLineUpdate = true;
                                // AllowMultiSelect is false, so index 0 is the only entry.
                                file.Path = dialog.FileNames[0];
                                file.Arguments = dialog.Arguments;
                                file.Metadata = (FileMetadata)dialog.FileMetadata.Clone();
                            }
                            finally
                            {
                                ((FileCustom)file).SuspendCommandLineUpdate = false;
                            }

                            // Type-specific values are copied back with the same conversion as
                            // AddFiles. A disabled limit stores 0, and trusted-owner checking is
                            // the inverse of the dialog's allow-untrusted flag.
                            if (type == APItemListType.ApplicationItems)
                            {
                                file.AccessTimes = (AccessTimes)dialog.AccessTimes.Clone();
                                file.ApplyAccessTimes = dialog.AccessTimesEnabled;
                                file.ApplicationLimit = dialog.ApplicationLimitsEnabled
                                                         ? dialog.ApplicationLimitsMaxInstances
                                                         : 0;
                                file.TrustedOwnershipChecking = !dialog.AllowUntrustedOwner;

                                file.IgnoreAuditEventFiltering = dialog.IgnoreEventFiltering;
                            }

                            if (type == APItemListType.ProhibitedItems)
                            {
                                file.SilentDeny = dialog.SilentDeny;
                                file.IgnoreAuditEventFiltering = dialog.IgnoreEventFiltering;
                            }

                            file.Description = dialog.Description;
                            file.UseRegularExpression = dialog.UseRegularExpression;
                            file.UseRegularExpressionArgs = dialog.UseRegularExpressionArgs;

                            // Expansion runs last and assigns Path again, this time outside the
                            // suspended block.
                            string expandedPath = "";
                            if (EnvVarHelpers.ExpandOrReplaceEnvVars(dialog.ReplaceWithEnvironmentVariables, file.Path, out expandedPath))
                            {
                                file.Path = expandedPath;
                            }

                            // Commits only when the Xml differs from the snapshot. If nothing
                            // changed, the transaction is disposed without Commit and the callback
                            // still returns true.
                            if (file.Xml != originalFileAsXml)
                            {
                                transaction.Commit();
                            }

                            return true;
                        }
                        catch (AomMapClashingKeyException)
                        {
                            // A clash shows the duplicate-file message and returns false, leaving
                            // the transaction uncommitted.
                            string message = Phrase.APItemFileAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }
                };
                
                // Only the four listed tabs can be preselected. Any other value opens the dialog
                // on its default tab. This runs after Commit has been subscribed and before the
                // dialog is shown.
                switch (ruleItemDialogTab)
                {
                    case RuleItemDialogTab.AccessTimes:
                        dialog.SelectAccessTimesTab();
                        break;
                    case RuleItemDialogTab.ApplicationLimits:
                        dialog.SelectApplicationLimitsTab();
                        break;
                    case RuleItemDialogTab.Metadata:
                        dialog.SelectMetadataTab();
                        break;
                    case RuleItemDialogTab.MetadataVersion:
                        dialog.SelectMetadataVersionTab();
                        break;
                }

                dialog.ShowDialog(view);
            }
        }

        // Enables the user to change the path of a process to terminate
        public static bool EditProcessTerminationFile(IWin32Window view, File file, RuleItemDialogTab ruleItemTab)
        {
            // There is no Commit callback. The file is changed directly after OK, and this method
            // opens no transaction.
            using (AddFileDialog dialog = new AddFileDialog(true))
            {
                dialog.VerifyOptionAvailable = true;
                dialog.Title = Phrase.EditProcessTerminationCaption(file.Path);
                dialog.Filter = Phrase.ProcessFilesFilter;
                dialog.AllowMultiSelect = false;
                dialog.FileMetadata = (FileMetadata)file.Metadata.Clone();
                MetadataHelpers helper = new MetadataHelpers();
                dialog.PopulateMetadata += helper.PopulateMetadata;
                dialog.VerifyCertificate += helper.VerifyCertificate;
                dialog.ValidationRoutine += ValidateFile;
                dialog.Description = file.Description;
                dialog.InputFilename = file.Path;
                dialog.ReplaceWithEnvironmentVariables = file.Path.Contains("%");
                dialog.UseRegularExpression = file.UseRegularExpression;
                dialog.HelpId = 606;
                dialog.HideArgumentControls();

                // Only the metadata tabs are offered, because this dialog hides argument controls
                // and has no access-time or limit settings here.
                switch (ruleItemTab)
                {
                    case RuleItemDialogTab.Metadata:
                        dialog.SelectMetadataTab();
                        break;
                    case RuleItemDialogTab.MetadataVersion:
                        dialog.SelectMetadataVersionTab();
                        break;
                }
                // Taken before the dialog opens so that the later comparison covers every property
                // the OK branch writes.
                string xmlBefore = file.Xml;

                if (DialogResult.OK == dialog.ShowDialog(view))
                {
                    string fileName = dialog.FileNames[0];

                    // A blank selection returns false and leaves the file untouched.
                    if (string.IsNullOrWhiteSpace(fileName))
                    {
                        return false;
                    }

                    file.Path = fileName;
                    file.Metadata = (FileMetadata)dialog.FileMetadata.Clone();
                    file.Description = dialog.Description;
                    file.UseRegularExpression = dialog.UseRegularExpression;

                    string expandedPath = "";
                    if (EnvVarHelpers.ExpandOrReplaceEnvVars(dialog.ReplaceWithEnvironmentVariables, file.Path, out expandedPath))
                    {
                        file.Path = expandedPath;
                    }

                    ((FileCustom)file).UpdateCommandLine();
                    string xmlNow = file.Xml;
                    // The method returns true only when the user pressed OK and the file's Xml
                    // actually changed. Pressing OK without edits returns false, the same as
                    // Cancel.
                    if (string.CompareOrdinal(xmlBefore, xmlNow) == 0)
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        // Enables the user to edit a single URM file item.
        public static void EditUrmFile(
            IWin32Window view,
            List<URMRuleItem> items,
            URMPolicyDictionary policies,
            RuleItemDialogTab tab)
        {
            // Only the count is checked. The first item is expected to be a URMRuleItemPolicy
            // whose Application is a File.
            if (items.Count != 1)
            {
                return;
            }
            URMRuleItemPolicy urmItem = items[0] as URMRuleItemPolicy;
            File file = items[0].Application as File;
            // The comparison uses the URM item's Xml, which takes in its key, its flags and its
            // policy reference as well as the wrapped file's values.
            string originalXml = urmItem.Xml;

            using (CustomCommandLineDlg ccl = new CustomCommandLineDlg(true, file))
            {
                ccl.ValidationRoutine += ValidateNewURMFile;
                ccl.InputFilename = file.Path;
                ccl.Arguments = file.Arguments;
                ccl.UseRegularExpressionArgs = file.UseRegularExpressionArgs;
                ccl.Description = file.Description;
                ccl.AllowMultiSelect = false;
                ccl.DisplayReplaceWithEnvironmentVariableCheck = true;
                ccl.DisplayUseRegularExpression = true;
                ccl.DisplayUseRegularExpressionArgs = true;
                ccl.ChangeOwnership = urmItem.ChangeOwnershipToAdmin;
                ccl.MakeAccessible = urmItem.MakeAccessible;
                ccl.AllowUntrustedOwner = !file.TrustedOwnershipChecking;
                ccl.Filter = Phrase.URMExecutableFilesFilter;
                ccl.ApplyToChildProcesses = urmItem.ApplyToChildProcesses;
                ccl.ApplyStandardUserToBrowseDlg = urmItem.ApplyToOpenSave;
                ccl.Metadata = (FileMetadata)file.Metadata.Clone();
                MetadataHelpers helper = new MetadataHelpers();
                ccl.PopulateMetadata = helper.PopulateMetadata;
                ccl.VerifyCertificate += helper.VerifyCertificate;
                ccl.ReplaceWithEnvironmentVariables = file.Path.Contains("%");
                ccl.HelpId = 606;

                List<URMPolicy> policiesSorted = URMPoliciesDisplayOrderSorted(policies);
                ccl.PolicyNames = URMPoliciesToPolicyDisplayNames(policiesSorted);
                ccl.URMPolicies = new ReadOnlyCollection<URMPolicy>(policiesSorted);
                // Preselects the item's current policy by its position in the sorted list.
                // FindIndex gives -1 when no entry in the list has that name.
                ccl.SelectedPolicyIndex = policiesSorted.FindIndex(p => p.Name == urmItem.Policy.Policy);
                ccl.UseRegularExpression = urmItem.Application.UseRegularExpression;

                ccl.Commit += () =>
                {
                    // Evaluated when the callback runs but before file.Path is assigned, so the
                    // caption still shows the old path.
                    string transactionName = Phrase.EditFileTransaction(file.Path);
                    using (Transaction transaction = file.TransactionManager.BeginMonitoredTransaction(transactionName))
                    {
                        try
                        {
                            // The order matters. The path is set and expanded first, then
                            // arguments, metadata and owner checking, then UpdateCommandLine, and
                            // only then is the new command line copied into KeyPath.
                            file.Path = ccl.FileNames[0];
                            file.Description = ccl.Description;
                            string expandedPath = "";
                            if (EnvVarHelpers.ExpandOrReplaceEnvVars(ccl.ReplaceWithEnvironmentVariables, file.Path, out expandedPath))
                            {
                                file.Path = expandedPath;
                            }

                            file.Arguments = ccl.Arguments;
                            file.UseRegularExpressionArgs = ccl.UseRegularExpressionArgs;
                            file.Metadata = (FileMetadata)ccl.Metadata.Clone();
                            file.TrustedOwnershipChecking = !ccl.AllowUntrustedOwner;
                            ((FileCustom)file).UpdateCommandLine();
                            urmItem.KeyPath = file.CommandLine;

                            urmItem.ApplyToChildProcesses = ccl.ApplyToChildProcesses;
                            urmItem.ChangeOwnershipToAdmin = ccl.ChangeOwnership;
                            urmItem.ApplyToOpenSave = ccl.ApplyStandardUserToBrowseDlg;
                            urmItem.MakeAccessible = ccl.MakeAccessible;
                            // Changes the name on the existing policy reference instead of
                            // creating a new reference as the add path does.
                            urmItem.Policy.Policy = policiesSorted[ccl.SelectedPolicyIndex].Name;
                            urmItem.Application.UseRegularExpression = ccl.UseRegularExpression;

                            // Commits only if the URM item's Xml changed. A clash raised by any of
                            // the setters above is caught below with the command-line duplicate
                            // message.
                            if (originalXml != urmItem.Xml)
                            {
                                transaction.Commit();
                            }
                            return true;
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string message = Phrase.APItemEditCommandlineAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                            return false;
                        }
                    }
                };

                switch(tab)
                {
                    case RuleItemDialogTab.Metadata:
                        ccl.SelectMetadataTab();
                        break;
                    case RuleItemDialogTab.MetadataVersion:
                        ccl.SelectMetadataVersionTab();
                        break;
                }
                ccl.ShowDialog(view);
            }
        }

        // Enables the user to edit a single URM signature file.
        public static void EditUrmSignature(
            IWin32Window view,
            List<URMRuleItem> items,
            URMPolicyDictionary policies, Configuration config)
        {
            if (items == null)
            {
                return;
            }

            if (items.Count != 1)
            {
                return;
            }

            // Both casts must succeed: the item has to be a URMRuleItemPolicy wrapping a
            // SignatureFile. Otherwise the method returns without showing a dialog.
            URMRuleItemPolicy urmItem = items[0] as URMRuleItemPolicy;
            SignatureFile sigFile = items[0].Application as SignatureFile;

            if (urmItem == null || sigFile == null)
            {
                return;
            }
            string originalXml = urmItem.Xml;
            using (CustomCommandLineDlg ccl = new CustomCommandLineDlg(true, sigFile))
            {
                ccl.Filter = Phrase.URMExecutableFilesFilter;
                ccl.AllowMultiSelect = false;
                ccl.InputFilename = sigFile.Path;
                ccl.Arguments = sigFile.Arguments;
                ccl.Description = sigFile.Description;
                ccl.Hash = sigFile.SHA1Hash;
                ccl.Version = sigFile.Version;
                // With a null config the hash algorithm falls back to SHA256.
                ccl.HashAlgorithm = (config?.DefaultRules.SignatureAlgorithmDefault) ?? SignatureAlgorithm.SHA256;
                ccl.DisplayReplaceWithEnvironmentVariableCheck = false;
                ccl.ApplyToChildProcesses = urmItem.ApplyToChildProcesses;
                ccl.ChangeOwnership = urmItem.ChangeOwnershipToAdmin;
                ccl.MakeAccessible = urmItem.MakeAccessible;
                ccl.ValidationRoutine += ValidateNewURMSignatureFile;
                ccl.ApplyStandardUserToBrowseDlg = urmItem.ApplyToOpenSave;
                ccl.HelpId = 606;
                List<URMPolicy> policiesSorted = URMPoliciesDisplayOrderSorted(policies);
                ccl.PolicyNames = URMPoliciesToPolicyDisplayNames(policiesSorted);
                ccl.URMPolicies = new ReadOnlyCollection<URMPolicy>(policiesSorted);
                ccl.SelectedPolicyIndex = policiesSorted.FindIndex(p => p.Name == urmItem.Policy.Policy);
                ccl.Commit += () =>
                {
                    string transactionName = Phrase.EditSignatureTransaction(sigFile.Path);
                    using (Transaction transaction = sigFile.TransactionManager.BeginMonitoredTransaction(transactionName))
                    {
                        // The chosen path is written first, then checked on disk. A missing file
                        // shows an error and returns false before Commit, as does an empty hash
                        // after the values are copied in.
                        sigFile.Path = ccl.FileNames[0];
                        if (!System.IO.File.Exists(sigFile.Path))
                        {
                            string message = Phrase.APItemSignatureFileNotFound;
                            string caption = Phrase.APItemSignatureErrorCaption;
                            XtraMessageBox.Show(
                                view,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return false;
                        }
                        sigFile.Version = ccl.Version;
                        sigFile.SHA1Hash = ccl.Hash;
                        sigFile.Arguments = ccl.Arguments;
                        sigFile.Description = ccl.Description;
                        // This check runs after the dialog values are copied in, so a user who
                        // cleared the hash gets the empty-hash message.
                        if (string.IsNullOrEmpty(sigFile.SHA1Hash))
                        {
                            string message = Phrase.APItemSignatureHashIsEmpty;
                            string caption = Phrase.APItemSignatureErrorCaption;
                            XtraMessageBox.Show(
                                view,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return false;
                        }
                        // The key is taken from the signature's CommandLine after its path and
                        // arguments have been updated.
                        urmItem.KeyPath = sigFile.CommandLine;

                        urmItem.ApplyToChildProcesses = ccl.ApplyToChildProcesses;
                        urmItem.ChangeOwnershipToAdmin = ccl.ChangeOwnership;
                        urmItem.ApplyToOpenSave = ccl.ApplyStandardUserToBrowseDlg;
                        urmItem.Policy.Policy = policiesSorted[ccl.SelectedPolicyIndex].Name;
                        urmItem.MakeAccessible = ccl.MakeAccessible;
                        // Here the duplicate-key exception is expected from transaction.Commit
                        // itself, so only the commit is wrapped. An unchanged item is never
                        // committed and returns true.
                        if (originalXml != urmItem.Xml)
                        {
                            try
                            {
                                transaction.Commit();
                            }
                            catch (AomMapClashingKeyException)
                            {
                                string message = Phrase.APItemEditHashArgsAlreadyExists;
                                string caption = Properties.Resources.APItemDuplicateFoundCaption;
                                XtraMessageBox.Show(view, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return false;
                            }

                        }
                        return true;
                    }
                };
                ccl.ShowDialog();
            }
        }

        // Enables the user to edit one or more Windows Store applications in the same collection.
        public static void EditWindowsStoreApps(IWin32Window view, WindowsStoreAppDictionary items)
        {
            if (items == null)
            {
                // Unlike the other editors, a null dictionary raises ArgumentNullException rather
                // than returning quietly.
                throw new ArgumentNullException(nameof(items));
            }

            // A collection holding only the all-apps entry has nothing the browser could edit, so
            // nothing is shown. That entry is recognised by path through
            // WindowsStoreAppIsAllAppsItem.
            if (items.Count == 1 && WindowsStoreAppIsAllAppsItem(items.ArrayView[0]))
            {
                // cannot edit all apps item
                return;
            }

            // Editing reuses the add flow in edit mode. The browser's selection replaces the
            // collection's contents by the add, remove and update passes in AddWindowsStoreApps.
            AddWindowsStoreApps(view, items, true);
        }
        
        // Produces a human string for a URM policy.
        public static string PolicyToPolicyName(URMPolicy policy)
        {
            //Name
            if (policy.PolicyType == URMPolicyType.UserDefined)
            {
                // User-defined policies show their own names. The two built-in types map to
                // localized phrases, and any other policy type gets an empty string.
                return policy.Name;
            }

            //Elevate or reduce -> translated names
            if (policy.PolicyType == URMPolicyType.BuiltInElevateAdmin)
            {
                return Phrase.BuiltinElevate;
            }
            if (policy.PolicyType == URMPolicyType.BuiltInRestrictAdmin)
            {
                return Phrase.BuiltinRestrict;
            }
            return string.Empty;
        }

        //Validate new URM item
        public static StringValidationError ValidateNewURMFile(string fileName, int indexOfItemBeingModified)
        {
            // NotSet is the value meaning the name passed. The only other result is
            // NotSupportedURMFile, when FileNameFormatValidator rejects the file type.
            StringValidationError fileNameErrors = StringValidationError.NotSet;
            if (!FileNameFormatValidator.IsValidURMFileType(fileName))
            {
                fileNameErrors = StringValidationError.NotSupportedURMFile;
            }

            return fileNameErrors;
        }

        //Validate new URM item
        public static StringValidationError ValidateNewURMSignatureFile(string fileName, int indexOfItemBeingModified)
        {
            // Both checks run in turn and the later one wins. A name with an unsupported type that
            // also does not exist reports FileDoesNotExist. A supported type that is missing
            // reports the same, and an existing supported file reports NotSet.
            StringValidationError fileNameErrors = StringValidationError.NotSet;
            if (!FileNameFormatValidator.IsValidURMFileType(fileName))
            {
                fileNameErrors = StringValidationError.NotSupportedURMFile;
            }

            if (!System.IO.File.Exists(fileName))
            {
                fileNameErrors = StringValidationError.FileDoesNotExist;
            }

            return fileNameErrors;
        }

        // Enables the user to browse a drive and then add it as a new drive in the administration console.
        internal static Drive AddDrive(IWin32Window view, APItemListType type, DriveCollection drives)
        {
            Drive theDriveToSelect = null;
            // Every existing drive path is passed to the dialog as taken, so the dialog can refuse
            // a duplicate before the collection does.
            List<string> takenPaths = new List<string>(); // we must not add a drive with duplicate path

            foreach (Drive drive in drives)
            {
                takenPaths.Add(drive.Path);
            }

            using (AddDriveDialog add = new AddDriveDialog(takenPaths, false))
            {
                // Only the help id and, for prohibited lists, the silent-deny default depend on
                // the list type. Other list types keep the dialog's default help id.
                if (type == APItemListType.ApplicationItems)
                {
                    add.HelpId = 614;
                }
                else if (type == APItemListType.ProhibitedItems)
                {
                    add.HelpId = 615;
                    add.SilentDeny = false;
                }
                else if (type == APItemListType.ApplicationGroup)
                {
                    add.HelpId = 613;
                }

                // Works only after OK and adds without a transaction of its own. A clash from Add
                // shows the duplicate-drive message, and the method returns null.
                if (add.ShowDialog(view) == DialogResult.OK)
                {
                    Drive newDrive = Drive.ManufactureInstance();
                    newDrive.Path = add.Drive;
                    newDrive.Description = add.Description;
                    // Silent deny is copied only for prohibited lists, so other lists keep the new
                    // Drive's default.
                    if (type == APItemListType.ProhibitedItems)
                    {
                        newDrive.SilentDeny = add.SilentDeny;
                    }
                    try
                    {
                        drives.Add(newDrive, true);
                        theDriveToSelect = newDrive;
                    }
                    catch (AomMapClashingKeyException)
                    {
                        string message = Phrase.APItemDriveAlreadyExists;
                        string caption = Properties.Resources.APItemDuplicateFoundCaption;
                        XtraMessageBox.Show(
                            view,
                            message,
                            caption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }

            return theDriveToSelect;
        }

        // Enables the user to browse a folder and then add it as a new file to targetCollection.
        internal static URMRuleItemPolicy AddUrmFolder(
            IWin32Window view,
            URMRuleItemPolicyDictionary urmFolders, URMPolicyDictionary policies)
        {
            // Captured by the Commit callback so that the chosen index can be resolved to a policy
            // name.
            List<URMPolicy> policiesSorted;
            URMRuleItemPolicy urmItemToSelect = null;

            using (AddURMFolderDialog dialog = new AddURMFolderDialog(false))
            {
                dialog.FileMetadata = FileMetadata.ManufactureInstance();
                MetadataHelpers helper = new MetadataHelpers();
                dialog.PopulateMetadata = helper.PopulateMetadata;
                dialog.VerifyCertificate += helper.VerifyCertificate;
                dialog.HelpId = 606;
                policiesSorted = URMPoliciesDisplayOrderSorted(policies);
                dialog.PolicyNames = URMPoliciesToPolicyDisplayNames(policiesSorted);
                dialog.URMPolicies = new ReadOnlyCollection<URMPolicy>(policiesSorted);
                dialog.SelectedPolicyIndex = 0;
                dialog.MakeAccessible = false;
                dialog.AllowUntrustedOwner = false;
                // Uses && so an empty name fails before IsValidPath is called. Any non-empty name
                // is then checked by FolderFormatValidator.
                dialog.ValidationRoutine += folderName => folderName.Length > 0
                    && FolderFormatValidator.IsValidPath(folderName, true);

                dialog.Commit += () =>
                {
                    // The try block surrounds the whole using block. A clash from Add leaves the
                    // using block, disposing the transaction without Commit, and is then caught
                    // below, where the callback returns false.
                    try
                    {
                        // The caption is formatted with the invariant culture from a resource
                        // template that takes the folder path as typed, before expansion.
                        string transactionName = string.Format(CultureInfo.InvariantCulture, Properties.Resources.InsertURMFolderTransactionText, dialog.FolderPath);
                        using (Transaction transaction =
                               urmFolders.TransactionManager
                                         .BeginMonitoredTransaction(transactionName))
                        {
                            Folder newFolder = Folder.ManufactureInstance();
                            newFolder.Path = dialog.FolderPath;

                            string expandedPath = "";
                            if (EnvVarHelpers.ExpandOrReplaceEnvVars(dialog.ReplaceWithEnvironmentVariables, newFolder.Path, out expandedPath))
                            {
                                newFolder.Path = expandedPath;
                            }

                            newFolder.Recursive = dialog.RecurseSubDirectories;
                            newFolder.Description = dialog.Description;
                            newFolder.Metadata = (FileMetadata)dialog.FileMetadata.Clone();
                            newFolder.TrustedOwnershipChecking =
                                !dialog.AllowUntrustedOwner;
                            ((FolderCustom)newFolder).UpdateItemKey();

                            URMRuleItemPolicy urmItem = URMRuleItemPolicy.ManufactureInstance();
                            urmItem.KeyPath = newFolder.ItemKey;
                            urmItem.Application = newFolder;

                            URMPolicyReference ps = URMPolicyReference.ManufactureInstance();
                            ps.Policy = policiesSorted[dialog.SelectedPolicyIndex].Name;
                            urmItem.Policy = ps;

                            urmItem.ApplyToChildProcesses = dialog.IncludeChildProcesses;
                            urmItem.ChangeOwnershipToAdmin = dialog.ChangeOwnership;
                            urmItem.ApplyToOpenSave = dialog.ApplyStdUserRightsToBrowseDlg;
                            urmItem.MakeAccessible = dialog.MakeAccessible;
                            urmItem.Application.UseRegularExpression = dialog.UseRegularExpression;

                            urmFolders.Add(urmItem, true);

                            // The item is recorded as the selection before Commit, and it has
                            // already passed Add by this point.
                            urmItemToSelect = urmItem;
                            transaction.Commit();
                            return true;
                        }
                    }
                    catch (AomMapClashingKeyException)
                    {
                        string message = Properties.Resources.APItemFolderAlreadyExists;
                        string caption = Properties.Resources.APItemDuplicateFoundCaption;
                        XtraMessageBox.Show(
                            view,
                            message,
                            caption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return false;
                    }
                };

                dialog.ShowDialog(view);
            }

            return urmItemToSelect;
        }

        // Adds the all apps entry to the Windows Store apps collection.
        internal static WindowsStoreApp AddWindowsStoreAllAppsEntry(IWin32Window view, WindowsStoreAppDictionary storeAppCollection)
        {
            // A freshly built all-apps item, used both for the existence check by Path and as the
            // item that gets added.
            WindowsStoreApp itemToAdd = WindowsStoreAllAppsItem();

            // A duplicate is caught in advance by path, so this method never depends on
            // AomMapClashingKeyException. It shows the message and returns null.
            if (storeAppCollection.Exists(itemToAdd.Path))
            {
                // already exists
                string message = Phrase.APItemWindowsStoreAllAppsAlreadyExists;
                string caption = Properties.Resources.APItemDuplicateFoundCaption;
                XtraMessageBox.Show(
                    view,
                    message,
                    caption,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return null;
            }

            string transactionName = Phrase.AddWindowsStoreAllAppsTransactionText;
            // The add and its commit happen together in one named transaction.
            using (Transaction transaction = storeAppCollection.TransactionManager.BeginMonitoredTransaction(transactionName))
            {
                storeAppCollection.Add(itemToAdd, true);
                transaction.Commit();
            }

            return itemToAdd;
        }

        // Enables the user to browse for and add Windows Store apps.
        internal static WindowsStoreApp AddWindowsStoreApps(IWin32Window view, WindowsStoreAppDictionary targetCollection, bool edit = false)
        {
            // Looks up the existing all-apps entry by its path. The result is null when the
            // collection does not contain it.
            WindowsStoreApp allAppsItem = targetCollection.Item(WindowsStoreAllAppsItem().Path);

            using (BrowseWindowsStoreApps browser = new BrowseWindowsStoreApps())
            {
                if (edit)
                {
                    browser.EditMode = true;
                }

                // we pass a temporary list for selection purposes
                // using all apps item in a list creates a problem when user has existing items in the list, and deletes them, and then adds all apps item
                // what the algorithm does is:
                // 1. deletes (all existing items)
                // 2. adds (all apps item)
                // the effect is, the ui does not show the change
                // to avoid this, we remove all apps item from the input collection
                // and the browse dialog is only interested in (1) knowing there is an all apps item and (2) subsequently selecting all apps item or whatever else
                List<WindowsStoreApp> list = targetCollection.Where(item => item != allAppsItem).ToList();

                // The browser receives only the ordinary entries. Whether an all-apps entry exists
                // is known from allAppsItem.
                browser.SelectedList = list;

                if (DialogResult.OK == browser.ShowDialog(view))
                {
                    if (allAppsItem != null)
                    {
                        // we have to restore the all apps item now
                        list.Add(allAppsItem);
                    }

                    // create new items and add to the collection
                    WindowsStoreApp lastAdded = null;
                    // All three set operations below match items by path through this comparer,
                    // not by reference.
                    WindowsStoreAppsPathEqualityComparer comparer = new WindowsStoreAppsPathEqualityComparer();

                    // Additions are the selected items whose path is not already in the
                    // collection. For example, existing A and B with selection B and C adds only
                    // C.
                    foreach (WindowsStoreApp selectedItem in browser.SelectedList.Except(targetCollection.ArrayView, comparer))
                    {
                        try
                        {
                            WindowsStoreAppCustom newItem = (WindowsStoreAppCustom)WindowsStoreApp.ManufactureInstance();
                            // Path updating is suspended while the selected item's Xml is parsed
                            // into the new instance, then turned back on before the add. A clash
                            // is ignored, and lastAdded is left unchanged.
                            newItem.SuspendPathUpdate = true;
                            newItem.ParseXml(selectedItem.Xml);
                            newItem.SuspendPathUpdate = false;
                            targetCollection.Add(newItem, true);
                            lastAdded = newItem;
                        }
                        catch (AomMapClashingKeyException)
                        {
                        }
                    }

                    // remove deleted items from the collection
                    foreach (WindowsStoreApp itemToDelete in targetCollection.ArrayView.Except(browser.SelectedList, comparer).ToList())
                    {
                        targetCollection.Remove(itemToDelete);
                    }

                    // update modified items already existing in the collection
                    foreach (WindowsStoreApp modifiedItem in browser.SelectedList.Intersect(targetCollection.ArrayView, comparer))
                    {
                        WindowsStoreApp existingItem = targetCollection.Item(modifiedItem.Path);

                        if (existingItem != null && modifiedItem.VersionMatch != existingItem.VersionMatch)
                        {
                            existingItem.VersionMatch = modifiedItem.VersionMatch;
                        }
                    }

                    // Returns the last newly added app. It is null when the user only removed or
                    // updated items. Cancelling returns null as well.
                    return lastAdded;
                }

                return null;
            }
        }

        // Enables the user to browse for and add a Windows Store publisher.
        internal static WindowsStorePublisher AddWindowsStorePublisher(WindowsStorePublisherDictionary storePublisherCollection)
        {
            using (AddWindowsStorePublisherItemDialog itemDialog = new AddWindowsStorePublisherItemDialog())
            {
                WindowsStorePublisher pubToSelect = null;
                // The Commit callback builds a new publisher from the dialog and names the
                // transaction after it, using its display name or, if that is empty, its path.
                itemDialog.Commit += () =>
                {
                    WindowsStorePublisher prepPublisher = WindowsStorePublisher.ManufactureInstance();

                    prepPublisher.Path = itemDialog.Publisher;
                    prepPublisher.PublisherDisplayName = itemDialog.PublisherDisplayName;
                    prepPublisher.Description = itemDialog.Description;

                    string transactionName = Phrase.AddWindowsStorePublisherTransactionText(RuleItemDisplayableName(prepPublisher));
                    using (Transaction transaction = storePublisherCollection.TransactionManager.BeginMonitoredTransaction(transactionName))
                    {
                        try
                        {
                            // A duplicate shows the publisher message, returns false and skips
                            // Commit. pubToSelect is only set when Add succeeds.
                            storePublisherCollection.Add(prepPublisher, true);
                            pubToSelect = prepPublisher;
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string message = Phrase.APItemWinStorePublisherAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(
                                itemDialog,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            return false;
                        }

                        transaction.Commit();
                    }
                    return true;
                };
                itemDialog.ShowDialog();

                // Read after ShowDialog returns, so it holds the publisher added during the last
                // successful commit, or null.
                return pubToSelect;
            }
        }

        // Enables the user to alter the status of one or more rule items, setting their state to either enabled or disabled.
        internal static void ChangeRuleItemState(Rule rule, bool newState, List<RuleItem> selectedItems)
        {
            // An empty selection does nothing and opens no transaction.
            if (selectedItems.Count > 0)
            {
                string transactionName;

                // One item gets a caption naming that item. Several items get a generic caption
                // naming only the new state.
                if (selectedItems.Count == 1)
                {
                    transactionName = RuleItemChangedStateTransactionText(selectedItems[0], newState);
                }
                else
                {
                    transactionName = Phrase.ChangedStateMultipleTransactionText(newState ? Phrase.Enabled : Phrase.Disabled);
                }

                // An explicit begin/commit pair on the rule's transaction manager rather than a
                // using block, so every Enabled change between the two lands in one transaction.
                rule.TransactionManager.BeginTransaction(transactionName);

                foreach (RuleItem ruleItem in selectedItems)
                {
                    ruleItem.Enabled = newState;
                }

                rule.TransactionManager.Commit();
            }
        }

        // Enables the user to edit a single drive rule item.
        internal static void EditDrive(IWin32Window view, APItemListType type, List<RuleItem> items, DriveCollection drives)
        {
            if (items.Count != 1)
            {
                return;
            }

            Drive drive = items[0] as Drive;
            // The item's own current path is left out of the taken list, compared without regard
            // to case, so saving without changing the path is allowed. For example, with existing
            // drives X and Y, editing Y passes only X as taken.
            List<string> takenPaths = new List<string>(); // we must not edit a drive item with path that already exists
            foreach (Drive existingDrive in drives)
            {
                if (!existingDrive.Path.Equals(drive.Path, StringComparison.OrdinalIgnoreCase))
                {
                    takenPaths.Add(existingDrive.Path);
                }
            }

            // The Xml snapshot is compared after the edits so that an unchanged drive is not
            // committed.
            string originalXml = drive.Xml;

            using (AddDriveDialog add = new AddDriveDialog(takenPaths, true))
            {
                add.Drive = drive.Path;
                add.Description = drive.Description;
                if (type == APItemListType.ApplicationItems)
                {
                    add.HelpId = 614;
                }
                else if (type == APItemListType.ProhibitedItems)
                {
                    add.HelpId = 615;
                    add.SilentDeny = drive.SilentDeny;
                }
                else if (type == APItemListType.ApplicationGroup)
                {
                    add.HelpId = 613;
                }

                if (add.ShowDialog(view) == DialogResult.OK)
                {
                    try
                    {
                        // The using block sits inside the try block. A clash raised by the Path
                        // setter leaves the transaction uncommitted and shows the duplicate-drive
                        // message.
                        using (Transaction transaction = drive.TransactionManager.BeginMonitoredTransaction(Phrase.EditDriveTransaction(drive.Path)))
                        {
                            drive.Path = add.Drive;
                            drive.Description = add.Description;
                            if (type == APItemListType.ProhibitedItems)
                            {
                                drive.SilentDeny = add.SilentDeny;
                            }

                            if (originalXml != drive.Xml)
                            {
                                transaction.Commit();
                            }
                        }
                    }
                    catch (AomMapClashingKeyException)
                    {
                        string message = Phrase.APItemDriveAlreadyExists;
                        string caption = Properties.Resources.APItemDuplicateFoundCaption;
                        XtraMessageBox.Show(
                            view,
                            message,
                            caption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }

        // Enables the user to edit a single signature rule item type, rule item or process termination item.
        internal static void EditSignatureFile(APItemListType type, List<RuleItem> items, RuleItemDialogTab ruleItemDialogTab, Configuration config)
        {
            if (items.Count != 1)
            {
                return;
            }

            // Only a SignatureFile as the single item is edited. Anything else returns before a
            // dialog is created.
            SignatureFile sigFile = items[0] as SignatureFile;

            if (sigFile == null)
            {
                return;
            }

            string originalXml = sigFile.Xml;
            string transactionName = Phrase.EditSignatureTransaction(sigFile.Path);

            using (AddSignatureDialog dialog = new AddSignatureDialog(true, config.DefaultRules.SignatureAlgorithmDefault))
            {
                dialog.Hash = sigFile.SHA1Hash;
                dialog.Path = sigFile.Path;
                dialog.Arguments = sigFile.Arguments;
                dialog.Version = sigFile.Version;
                dialog.Description = sigFile.Description;

                if (type == APItemListType.ApplicationItems)
                {
                    // The dialog receives the item's AccessTimes object itself, while the Commit
                    // callback stores a Clone of the dialog's value back onto the signature.
                    dialog.AccessTimes = sigFile.AccessTimes;
                    dialog.AccessTimesEnabled = sigFile.ApplyAccessTimes;
                    dialog.IgnoreEventFiltering = sigFile.IgnoreAuditEventFiltering;
                    dialog.HelpId = 614;
                }
                else if (type == APItemListType.ProhibitedItems)
                {
                    dialog.SilentDeny = sigFile.SilentDeny;
                    dialog.IgnoreEventFiltering = sigFile.IgnoreAuditEventFiltering;
                    dialog.HelpId = 615;
                }
                else if (type == APItemListType.ApplicationGroup)
                {
                    dialog.HelpId = 612;
                }
                else if (type == APItemListType.URMSelfElevationItems)
                {
                    dialog.Filter = Phrase.SelfElevationFilesFilter;
                    dialog.ValidateOpenFileDialog = true;
                    dialog.HelpId = 606;
                    dialog.SelfElevationValidationRoutine += ValidateSelfElevationFile;
                    dialog.SupportedSelfElevationItems = config.SupportedSelfElevationItems;
                    dialog.HideArgumentControls();
                }
                else if (type == APItemListType.ProcessRuleItems)
                {
                    // Process-rule lists use a filter that also covers zip files, unlike the add
                    // path, which keeps the plain executable filter for them.
                    dialog.Filter = Phrase.ExecutableFilesIncZipFilter;
                    dialog.HelpId = 630;
                }

                dialog.Commit += () =>
                    {
                        try
                        {
                            // The transaction sits inside the try block, so a duplicate key raised
                            // by any setter ends the using block uncommitted before the duplicate
                            // message is shown.
                            using(Transaction transaction = sigFile.TransactionManager.BeginMonitoredTransaction(transactionName))
                            {
                                sigFile.SHA1Hash = dialog.Hash;
                                sigFile.Path = dialog.Path;
                                sigFile.Arguments = dialog.Arguments;
                                sigFile.Version = dialog.Version;
                                sigFile.Description = dialog.Description;

                                if (type == APItemListType.ApplicationItems)
                                {
                                    sigFile.AccessTimes = (AccessTimes)dialog.AccessTimes.Clone();
                                    sigFile.ApplyAccessTimes = dialog.AccessTimesEnabled;
                                    sigFile.IgnoreAuditEventFiltering = dialog.IgnoreEventFiltering;
                                }

                                if (type == APItemListType.ProhibitedItems)
                                {
                                    sigFile.SilentDeny = dialog.SilentDeny;
                                    sigFile.IgnoreAuditEventFiltering = dialog.IgnoreEventFiltering;
                                }

                                // As in the other editors, an unchanged Xml means nothing is
                                // committed, and the callback still returns true.
                                if (originalXml != sigFile.Xml)
                                {
                                    transaction.Commit();
                                }
                            }
                            return true;
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string message = Phrase.APItemSignatureAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(
                                dialog,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            return false;
                        }
                    };

                // Only the access-time and application-limit tabs can be preselected here. Other
                // tab values open the default tab.
                switch (ruleItemDialogTab)
                {
                    case RuleItemDialogTab.AccessTimes:
                        dialog.SelectAccessTimesTab();
                        break;
                    case RuleItemDialogTab.ApplicationLimits:
                        dialog.SelectApplicationLimitsTab();
                        break;
                }

                dialog.ShowDialog();
            }
        }

        //  Enables the user to edit URM folders and policies
        internal static void EditUrmFolder(
            IWin32Window view,
            List<URMRuleItem> items,
            URMPolicyDictionary policies, RuleItemDialogTab tab)
        {
            if (items.Count != 1)
            {
                return;
            }
            // The Application is expected to be a Folder. The URM item is cast directly, so an
            // item of any other type throws InvalidCastException.
            Folder folder = items[0].Application as Folder;
            URMRuleItemPolicy urmItem = (URMRuleItemPolicy)items[0];
            string originalXml = urmItem.Xml;


            using (AddURMFolderDialog dialog = new AddURMFolderDialog(true))
            {
                dialog.HelpId = 606;
                dialog.FolderPath = folder.Path;
                dialog.Description = folder.Description;
                dialog.RecurseSubDirectories = folder.Recursive;
                dialog.IncludeChildProcesses = urmItem.ApplyToChildProcesses;
                dialog.ChangeOwnership = urmItem.ChangeOwnershipToAdmin;
                dialog.ApplyStdUserRightsToBrowseDlg = urmItem.ApplyToOpenSave;
                // As with files, a stored path containing % presets the environment-variable
                // checkbox.
                dialog.ReplaceWithEnvironmentVariables = folder.Path.Contains("%");
                List<URMPolicy> policiesSorted = URMPoliciesDisplayOrderSorted(policies);
                dialog.PolicyNames = URMPoliciesToPolicyDisplayNames(policiesSorted);
                dialog.URMPolicies = new ReadOnlyCollection<URMPolicy>(policiesSorted);
                // Preselects the current policy by its position in the sorted list. The Commit
                // callback resolves the chosen position back to a name through the same list.
                dialog.SelectedPolicyIndex = policiesSorted.FindIndex(p => p.Name == urmItem.Policy.Policy);
                dialog.FileMetadata = (FileMetadata)folder.Metadata.Clone();
                MetadataHelpers helper = new MetadataHelpers();
                dialog.PopulateMetadata = helper.PopulateMetadata;
                dialog.VerifyCertificate += helper.VerifyCertificate;
                dialog.UseRegularExpression = urmItem.Application.UseRegularExpression;
                dialog.MakeAccessible = urmItem.MakeAccessible;
                dialog.AllowUntrustedOwner = !folder.TrustedOwnershipChecking;

                dialog.ValidationRoutine += folderName => folderName.Length > 0
                    && FolderFormatValidator.IsValidPath(folderName, true);

                dialog.Commit += () =>
                    {
                        try
                        {
                            // The caption is formatted with the folder's path before the edit,
                            // using the invariant culture.
                            string transactionName = string.Format(CultureInfo.InvariantCulture, Properties.Resources.EditFolderTransaction_name, folder.Path);

                            using (Transaction transaction = folder.TransactionManager.BeginMonitoredTransaction(transactionName))
                            {
                                // Expansion is applied to a local copy, so the folder's Path is
                                // assigned once with the final value.
                                string path = dialog.FolderPath;
                                string expandedPath;

                                if (EnvVarHelpers.ExpandOrReplaceEnvVars(dialog.ReplaceWithEnvironmentVariables, path, out expandedPath))
                                {
                                    path = expandedPath;
                                }

                                folder.Path = path;
                                folder.Metadata = (FileMetadata)dialog.FileMetadata.Clone();
                                folder.Description = dialog.Description;
                                folder.Recursive = dialog.RecurseSubDirectories;
                                folder.TrustedOwnershipChecking = !dialog.AllowUntrustedOwner;
                                ((FolderCustom)folder).UpdateItemKey();
                                urmItem.KeyPath = folder.ItemKey;

                                urmItem.ApplyToChildProcesses = dialog.IncludeChildProcesses;
                                urmItem.ChangeOwnershipToAdmin = dialog.ChangeOwnership;
                                urmItem.ApplyToOpenSave = dialog.ApplyStdUserRightsToBrowseDlg;
                                urmItem.Policy.Policy = policiesSorted[dialog.SelectedPolicyIndex].Name;
                                urmItem.MakeAccessible = dialog.MakeAccessible;
                                urmItem.Application.UseRegularExpression = dialog.UseRegularExpression;

                                // Commits only on a real change. A clash anywhere in the block
                                // shows the folder duplicate message and returns false.
                                if (originalXml != urmItem.Xml)
                                {
                                    transaction.Commit();
                                }
                                return true;
                            }
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string message = Properties.Resources.APItemFolderAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(
                                view,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            return false;
                        }
                    };

                switch(tab)
                {
                    case RuleItemDialogTab.Metadata:
                        dialog.SelectMetadataTab();
                        break;
                    case RuleItemDialogTab.MetadataVersion:
                        dialog.SelectMetadataVersionTab();
                        break;
                }

                dialog.ShowDialog(view);
            }
        }

        // Enables the user to edit a single Windows Store publisher type, rule item or process termination item.
        internal static void EditWindowsStorePublisher(List<RuleItem> items)
        {
            if (items == null)
            {
                return;
            }

            if (items.Count != 1)
            {
                return;
            }

            // Only a single WindowsStorePublisher is edited. A null list, the wrong count or the
            // wrong type returns silently.
            WindowsStorePublisher publisher = items[0] as WindowsStorePublisher;

            if (publisher == null)
            {
                return;
            }

            string originalXml = publisher.Xml;

            using (AddWindowsStorePublisherItemDialog itemDialog = new AddWindowsStorePublisherItemDialog())
            {
                itemDialog.Publisher = publisher.Path;
                itemDialog.PublisherDisplayName = publisher.PublisherDisplayName;
                itemDialog.Description = publisher.Description;
                itemDialog.Commit += () =>
                    {
                        try
                        {
                            // The caption uses the publisher's display name, or its path if the
                            // name is empty, as it stood before the edit.
                            string transactionName = Phrase.EditWindowsStorePublisherTransactionText(RuleItemDisplayableName(publisher));
                            using(Transaction transaction = publisher.TransactionManager.BeginMonitoredTransaction(transactionName))
                            {
                                publisher.Path = itemDialog.Publisher;
                                publisher.PublisherDisplayName = itemDialog.PublisherDisplayName;
                                publisher.Description = itemDialog.Description;

                                // Commits only if the Xml changed. A duplicate key from the Path
                                // setter is caught below and returns false.
                                if (originalXml != publisher.Xml)
                                {
                                    transaction.Commit();
                                }
                            }
                        }
                        catch (AomMapClashingKeyException)
                        {
                            string message = Phrase.APItemWinStorePublisherAlreadyExists;
                            string caption = Properties.Resources.APItemDuplicateFoundCaption;
                            XtraMessageBox.Show(
                                itemDialog,
                                message,
                                caption,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                            return false;
                        }
                        return true;
                    };
                itemDialog.ShowDialog();
            }
        }

        // Helper to iterate a list of rule items and add them to a public collection.
        internal static void ForEachRuleItemTryPasteAction<T>(IEnumerable<T> ruleItemList, List<RuleItem> duplicateItems, Action<T> action) where T : RuleItem
        {
            // Applies the action to each item in turn and carries on past failures. Only a
            // duplicate-key failure is recorded in duplicateItems for the caller.
            // ArgumentException and NullReferenceException cause that item to be skipped without
            // any record.
            foreach (T ruleItem in ruleItemList)
            {
                try
                {
                    action(ruleItem);
                }
                catch (AomMapClashingKeyException)
                {
                    duplicateItems.Add(ruleItem);
                }
                catch (ArgumentException)
                {
                }

                catch (NullReferenceException)
                {
                }
            }
        }

        // Constructs a suitable localized transaction name for a rule item change state operation (enabled/disabled).
        // Note the built in transaction captions are not used as they do not generate enough diagnostic information for inclusion in the event log.
        internal static string RuleItemChangedStateTransactionText(RuleItem ruleItem, bool newState)
        {
            // The localized word for the new state, which is inserted into every caption this
            // method returns.
            string stateTerm = newState ? Phrase.Enabled : Phrase.Disabled;

            // Signatures, Windows Store apps and publishers are named through
            // RuleItemDisplayableName. Every other item is named by its Path, and a null or empty
            // path becomes an empty string in the caption.
            SignatureFile signature = ruleItem as SignatureFile;

            if (signature != null)
            {
                return Phrase.ChangedStateSingleTransactionText(RuleItemDisplayableName(signature), stateTerm);
            }

            WindowsStoreApp storeApp = ruleItem as WindowsStoreApp;

            if (storeApp != null)
            {
                return Phrase.ChangedStateSingleTransactionText(RuleItemDisplayableName(storeApp), stateTerm);
            }

            WindowsStorePublisher storePub = ruleItem as WindowsStorePublisher;

            if (storePub != null)
            {
                return Phrase.ChangedStateSingleTransactionText(RuleItemDisplayableName(storePub), stateTerm);
            }

            string path = ruleItem.Path;
            if (string.IsNullOrEmpty(path))
            {
                path = string.Empty;
            }

            return Phrase.ChangedStateSingleTransactionText(path, stateTerm);
        }

        // Helper function to display a localized name for an item in a group reference.
        internal static string RuleItemDisplayableName(ApplicationGroupReference groupRef)
        {
            // A group reference is shown by the name of the group it points to.
            return groupRef.Group;
        }

        // Helper function to display a localized name for an item in a signature reference.
        internal static string RuleItemDisplayableName(SignatureFile sigFile)
        {
            // A signature is shown by the path of the file it was taken from.
            return sigFile.Path;
        }

        // Helper function to display a localized name for an item in a Windows Store apps reference.
        internal static string RuleItemDisplayableName(WindowsStoreApp storeApp)
        {
            // A Windows Store app is shown by its DisplayName.
            return storeApp.DisplayName;
        }

        // Helper function to display a localized name for an item in a Windows Store publisher reference.
        internal static string RuleItemDisplayableName(WindowsStorePublisher storePub)
        {
            // Falls back to the publisher's Path when there is no display name.
            if (string.IsNullOrEmpty(storePub.PublisherDisplayName))
            {
                return storePub.Path;
            }
            return storePub.PublisherDisplayName;
        }

        // Creates a localized string for a rule item used for an option text or description in a rule item node or grid cell.
        internal static Infolink RuleItemToOptions(RuleItem ruleItem, APItemListType itemType)
        {
            // The root node the caller displays. Type-specific child options are added below, and
            // UrmRuleItemToOptions copies only these children into its own root.
            Infolink k = new Infolink() { Name = Properties.Resources.RuleItemToOptions, AbbreviatedName = "...", IsGroup = true, IsRoot = true };
            // The regular-expression node is added first, before any type-specific option, so it
            // is always the first child when present.
            AddRxOption(k);

            // A local function that is called before its declaration, which C# allows. It adds a
            // tooltip-only node when the item uses a regular expression, with the file-match
            // wording used only for Files in URM application lists.
            void AddRxOption(Infolink infolink)
            {
                if (ruleItem.UseRegularExpression)
                {
                    Infolink fileRegEx;
                    if (ruleItem is File && itemType == APItemListType.URMApplicationItems)
                    {
                        fileRegEx = infolink.Add(Phrase.RegularExpressionFileMatch, Phrase.OptionUseRegEx, type: InfolinkType.Item, dialogTab: RuleItemDialogTab.Default);
                    }
                    else
                    {
                        fileRegEx = infolink.Add(Phrase.RegularExpressionMatch, Phrase.OptionUseRegEx, type: InfolinkType.Item, dialogTab: RuleItemDialogTab.Default);
                    }
                    fileRegEx.ForToolTipOnly = true;
                }
            }

            // The type tests form one else-chain, so only the first matching type contributes
            // options. SignatureFile is tested before File.
            SignatureFile sigFile = ruleItem as SignatureFile;

            if (sigFile != null)
            {
                if (!string.IsNullOrWhiteSpace(sigFile.Arguments))
                {
                    k.Add(Phrase.ArgumentsText, Phrase.ArgumentsText, null, sigFile.Arguments);
                }

                // Access times are shown only for application lists and silent deny only for
                // prohibited lists. The event-filtering option appears only when
                // RuleItemCategorySupportsIgnoreAuditEventFiltering allows the list type.
                if (itemType == APItemListType.ApplicationItems && sigFile.ApplyAccessTimes)
                {
                    k.Add(Phrase.AccessTimes, Phrase.OptionAccessTimes, null, AccessTimesHelpers.ToShortString(sigFile.AccessTimes), InfolinkType.Policy, RuleItemDialogTab.AccessTimes);
                }

                if (itemType == APItemListType.ProhibitedItems && sigFile.SilentDeny)
                {
                    k.Add(Phrase.SilentDeny, InfolinkType.Policy);
                }

                if (sigFile.IgnoreAuditEventFiltering && RuleItemCategorySupportsIgnoreAuditEventFiltering(itemType))
                {
                    k.Add(Phrase.OptionIgnoreAuditEventFiltering, InfolinkType.Policy);
                }
            }
            else
            {
                File file = ruleItem as File;

                if (file != null)
                {
                    // A metadata group is added only when some metadata criterion is enabled and
                    // MetadataToOption found at least one non-empty value to show.
                    if (((FileMetadataCustom)file.Metadata).IsAnyEnabled)
                    {
                        Infolink metaDataOpt = MetadataToOption(file.Metadata);

                        if (metaDataOpt != null)
                        {
                            k.Add(metaDataOpt);
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(file.Arguments))
                    {
                        k.Add(Phrase.ArgumentsText, Phrase.ArgumentsText, type: InfolinkType.Item, dialogTab: RuleItemDialogTab.Default, value: file.Arguments);
                    }

                    // Marked as tooltip-only, like the regex node added by AddRxOption.
                    if (file.UseRegularExpressionArgs)
                    {
                        Infolink rxOpt = k.Add(Phrase.RegularExpressionArgsMatch, Phrase.OptionUseRegExArgs, type: InfolinkType.Item, dialogTab: RuleItemDialogTab.Default);
                        rxOpt.ForToolTipOnly = true;
                    }

                    if (itemType == APItemListType.ApplicationItems)
                    {
                        if (!file.TrustedOwnershipChecking)
                        {
                            k.Add(Phrase.OptionAllowUntrustedOwner, InfolinkType.Policy);
                        }

                        // A limit of 0 means no limit, so no node is added. A limit of 3 adds a
                        // node whose value is "3", formatted with the invariant culture.
                        if (file.ApplicationLimit != 0)
                        {
                            k.Add(Phrase.ConfigReportApplicationLimit, Phrase.OptionApplicationLimits, null, file.ApplicationLimit.ToString(CultureInfo.InvariantCulture), InfolinkType.Policy, RuleItemDialogTab.ApplicationLimits);
                        }

                        if (file.ApplyAccessTimes)
                        {
                            k.Add(Phrase.AccessTimes, Phrase.OptionAccessTimes, null, AccessTimesHelpers.ToShortString(file.AccessTimes), InfolinkType.Policy, RuleItemDialogTab.AccessTimes);
                        }
                    }

                    if (itemType == APItemListType.ProhibitedItems && file.SilentDeny)
                    {
                        k.Add(Phrase.SilentDeny, InfolinkType.Policy);
                    }

                    if (file.IgnoreAuditEventFiltering && RuleItemCategorySupportsIgnoreAuditEventFiltering(itemType))
                    {
                        k.Add(Phrase.OptionIgnoreAuditEventFiltering, InfolinkType.Policy);
                    }
                }
                else
                {
                    Folder folder = ruleItem as Folder;

                    if (folder != null)
                    {
                        if (((FileMetadataCustom)folder.Metadata).IsAnyEnabled)
                        {
                            Infolink metaDataOpt = MetadataToOption(folder.Metadata);

                            if (metaDataOpt != null)
                            {
                                k.Add(metaDataOpt);
                            }
                        }

                        if (itemType == APItemListType.ApplicationItems && !folder.TrustedOwnershipChecking)
                        {
                            k.Add(Phrase.OptionAllowUntrustedOwner, InfolinkType.Policy);
                        }

                        if (folder.Recursive)
                        {
                            k.Add(Phrase.IncludeSubdirectoriesText, Phrase.OptionIncludeSubfolders);
                        }

                        if (itemType == APItemListType.ApplicationItems && folder.ApplyAccessTimes)
                        {
                            k.Add(Phrase.AccessTimes, Phrase.OptionAccessTimes, null, AccessTimesHelpers.ToShortString(folder.AccessTimes), InfolinkType.Policy, RuleItemDialogTab.AccessTimes);
                        }

                        if (itemType == APItemListType.ProhibitedItems && folder.SilentDeny)
                        {
                            k.Add(Phrase.SilentDeny, InfolinkType.Policy);
                        }

                        if (folder.IgnoreAuditEventFiltering && RuleItemCategorySupportsIgnoreAuditEventFiltering(itemType))
                        {
                            k.Add(Phrase.OptionIgnoreAuditEventFiltering, InfolinkType.Policy);
                        }
                    }
                    else
                    {
                        NetworkConnection networkConnnection = ruleItem as NetworkConnection;

                        if (networkConnnection != null)
                        {
                            // Recursion is shown only for UNC-path connections. Other address
                            // types add nothing even when Recursive is set.
                            if (networkConnnection.AddressType == NetworkConnectionType.UNCPath && networkConnnection.Recursive)
                            {
                                k.Add(Phrase.IncludeSubdirectoriesText, Phrase.OptionIncludeSubfolders);
                            }
                        }
                        else
                        {
                            ApplicationGroupReference groupRef = ruleItem as ApplicationGroupReference;

                            if (groupRef != null)
                            {
                                if (itemType == APItemListType.ApplicationItems && !groupRef.TrustedOwnershipChecking)
                                {
                                    k.Add(Phrase.OptionAllowUntrustedOwner, InfolinkType.Policy);
                                }

                                if (itemType == APItemListType.ProhibitedItems && groupRef.GroupSilentDeny)
                                {
                                    k.Add(Phrase.SilentDeny, InfolinkType.Policy);
                                }

                                if (groupRef.IgnoreAuditEventFiltering && RuleItemCategorySupportsIgnoreAuditEventFiltering(itemType))
                                {
                                    k.Add(Phrase.OptionIgnoreAuditEventFiltering, InfolinkType.Policy);
                                }
                            }
                            else
                            {
                                Drive drive = ruleItem as Drive;

                                if (drive != null)
                                {
                                    if (itemType == APItemListType.ProhibitedItems && drive.SilentDeny)
                                    {
                                        k.Add(Phrase.SilentDeny, InfolinkType.Policy);
                                    }
                                }
                                else
                                {
                                    ServiceControl serviceControl = ruleItem as ServiceControl;

                                    if (serviceControl != null)
                                    {
                                        // "*" is treated as matching any service, so it is not
                                        // shown. Only a specific, non-empty service name produces
                                        // a node. The same rule applies to uninstall publisher and
                                        // version below.
                                        if (!string.IsNullOrEmpty(serviceControl.ServiceName) && 0 != string.Compare(serviceControl.ServiceName, "*", StringComparison.Ordinal))
                                        {
                                            k.Add(Phrase.SystemControlServiceName, Phrase.SystemControlServiceName, Phrase.SystemControlServiceName, serviceControl.ServiceName);
                                        }
                                    }
                                    else
                                    {
                                        UninstallControl uninstallControl = ruleItem as UninstallControl;

                                        if (uninstallControl != null)
                                        {
                                            if (!string.IsNullOrEmpty(uninstallControl.Publisher) && 0 != string.Compare(uninstallControl.Publisher, "*", StringComparison.Ordinal))
                                            {
                                                k.Add(Phrase.SystemControlPublisher, Phrase.SystemControlPublisher, Phrase.SystemControlPublisher, uninstallControl.Publisher);
                                            }

                                            if (!string.IsNullOrEmpty(uninstallControl.Version) && 0 != string.Compare(uninstallControl.Version, "*", StringComparison.Ordinal))
                                            {
                                                k.Add(Phrase.SystemControlVersion, Phrase.SystemControlVersion, Phrase.SystemControlVersion, uninstallControl.Version);
                                            }
                                        }
                                        else
                                        {
                                            // Event-log controls add no options of their own.
                                            if (ruleItem is EventlogControl)
                                            {
                                            }
                                            else
                                            {
                                                WindowsStoreApp storeApp = ruleItem as WindowsStoreApp;

                                                if (storeApp != null)
                                                {
                                                    // "And above" is the default wording, which any
                                                    // VersionMatch value other than the three tested
                                                    // below also receives.
                                                    string versionMatch = Phrase.VersionMatchingAndAbove;

                                                    if (storeApp.VersionMatch == VersionMatchingCriteria.AndBelow)
                                                    {
                                                        versionMatch = Phrase.VersionMatchingAndBelow;
                                                    }
                                                    else if (storeApp.VersionMatch == VersionMatchingCriteria.Exactly)
                                                    {
                                                        versionMatch = Phrase.VersionMatchingExactly;
                                                    }
                                                    else if (storeApp.VersionMatch == VersionMatchingCriteria.AllVersions)
                                                    {
                                                        // Matching all versions shows a single node and
                                                        // returns at once, since a package version means
                                                        // nothing in that case.
                                                        versionMatch = Phrase.VersionMatchingAllVersions;
                                                        k.Add(versionMatch, InfolinkType.Item);
                                                        return k;
                                                    }

                                                    k.Add(storeApp.PackageVersion, storeApp.PackageVersion, storeApp.PackageVersion, versionMatch, InfolinkType.Item, RuleItemDialogTab.Default);
                                                }
                                                else
                                                {
                                                    // Publishers add no options. Process-termination
                                                    // controls show the metadata of their target, and
                                                    // recursion too when the target is a Folder.
                                                    if (!(ruleItem is WindowsStorePublisher))
                                                    {
                                                        ProcessTerminationControl processTermination = ruleItem as ProcessTerminationControl;

                                                        if (processTermination != null)
                                                        {
                                                            File targetProcess = processTermination.Process as File;

                                                            if (targetProcess != null)
                                                            {
                                                                if (((FileMetadataCustom)targetProcess.Metadata).IsAnyEnabled)
                                                                {
                                                                    Infolink metaDataOpt = MetadataToOption(targetProcess.Metadata);

                                                                    if (metaDataOpt != null)
                                                                    {
                                                                        k.Add(metaDataOpt);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Folder targetProcessFld = processTermination.Process as Folder;

                                                                if (targetProcessFld != null)
                                                                {
                                                                    if (((FileMetadataCustom)targetProcessFld.Metadata).IsAnyEnabled)
                                                                    {
                                                                        Infolink metaDataOpt = MetadataToOption(targetProcessFld.Metadata);

                                                                        if (metaDataOpt != null)
                                                                        {
                                                                            k.Add(metaDataOpt);
                                                                        }
                                                                    }

                                                                    if (targetProcessFld.Recursive)
                                                                    {
                                                                        k.Add(Phrase.IncludeSubdirectoriesText, Phrase.OptionIncludeSubfolders);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return k;
        }
        
        // Helper function to determine if a particular rule item category supports the "ignore audit event filtering" feature.
        internal static bool RuleItemCategorySupportsIgnoreAuditEventFiltering(APItemListType category)
        {
            // Only application and prohibited lists offer the option to ignore audit event
            // filtering. Every other category returns false.
            return (category == APItemListType.ApplicationItems) || (category == APItemListType.ProhibitedItems);
        }

        // Constructs a suitable localized transaction name for a rule item removal.
        // Note the built in transaction captions are not used as they do not generate enough diagnostic information for inclusion in the event log.
        internal static string RuleItemToRemoveItemCustomTransactionText(RuleItem ruleItem)
        {
            // Only signatures, Windows Store apps and publishers get a custom removal caption.
            // Every other item type returns null.
            SignatureFile signature = ruleItem as SignatureFile;

            if (signature != null)
            {
                return Phrase.RemoveSignatureForText(RuleItemDisplayableName(signature));
            }

            WindowsStoreApp storeApp = ruleItem as WindowsStoreApp;

            if (storeApp != null)
            {
                return Phrase.RemoveWindowsStoreAppText(RuleItemDisplayableName(storeApp));
            }

            WindowsStorePublisher storePub = ruleItem as WindowsStorePublisher;

            if (storePub != null)
            {
                return Phrase.RemoveWindowsStorePublisherTransactionText(RuleItemDisplayableName(storePub));
            }

            return null;
        }

        // Returns a suitable display value for a grid cell listing the rule item.
        internal static string RuleItemToRuleGridDisplayValue(RuleItem ruleItem)
        {
            // Group references show the group name, apps their display name, and publishers a
            // formatted display name. Anything else shows its Path.
            ApplicationGroupReference groupRef = ruleItem as ApplicationGroupReference;

            if (groupRef != null)
            {
                return RuleItemDisplayableName(groupRef);
            }

            WindowsStoreApp storeApp = ruleItem as WindowsStoreApp;

            if (storeApp != null)
            {
                return RuleItemDisplayableName(storeApp);
            }

            WindowsStorePublisher pubItem = ruleItem as WindowsStorePublisher;

            if (pubItem != null)
            {
                return Phrase.WindowsStorePublisherRuleGridDisplayFormat(RuleItemDisplayableName(pubItem));
            }

            return ruleItem.Path;
        }

        // Creates a localized string for an URM rule item used for an option text or description in a rule item node or grid cell.
        internal static Infolink UrmRuleItemToOptions(URMRuleItemPolicy ruleItem, APItemListType type)
        {
            Infolink k = new Infolink() { Name = Properties.Resources.RuleItemToOptions, AbbreviatedName = "...", IsGroup = true, IsRoot = true };
            // URM-specific options come first, then the options of the wrapped application.
            if (ruleItem.ChangeOwnershipToAdmin)
            {
                k.Add(Phrase.InstallAsTrustedOwner, Phrase.OptionInstallAsTrustedOwner, type: InfolinkType.Policy);
            }

            if (ruleItem.ApplyToChildProcesses)
            {
                k.Add(Phrase.ConfigReportApplyToChild, Phrase.OptionApplyToChildren, type: InfolinkType.Policy);
            }

            // The flag's sense is reversed here: the common-dialogs option is listed when
            // ApplyToOpenSave is false.
            if (!ruleItem.ApplyToOpenSave)
            {
                k.Add(Phrase.ApplyToCommonDialogs, Phrase.OptionApplyToDialogs, type: InfolinkType.Policy);
            }

            // The untrusted-owner node is shown only alongside make-accessible, and only when the
            // wrapped File, Folder or group reference has trusted-owner checking turned off.
            if (ruleItem.MakeAccessible)
            {
                bool isElevated = false;
                if (ruleItem.Application is File)
                {
                    isElevated = !((File)ruleItem.Application).TrustedOwnershipChecking;
                }
                else if (ruleItem.Application is Folder)
                {
                    isElevated = !((Folder)ruleItem.Application).TrustedOwnershipChecking;
                }
                else if (ruleItem.Application is ApplicationGroupReference)
                {
                    isElevated = !((ApplicationGroupReference)ruleItem.Application).TrustedOwnershipChecking;
                }
                if (isElevated)
                {
                    k.Add(Phrase.OptionAllowUntrustedOwner, InfolinkType.Policy);
                }

                k.Add(Phrase.MakeAccessible, Phrase.Accessible, type: InfolinkType.Policy);
            }

            // The wrapped application's options are built with the same list type, and only their
            // children are merged in, so the result has a single root node.
            Infolink subOptions = RuleItemToOptions(ruleItem.Application, type);
            if(subOptions.Children != null)
            {
                k.AddRange(subOptions.Children);
            }
            return k;
        }

        // Returns a special rule item for the all apps unconverted item.
        internal static WindowsStoreApp WindowsStoreAllAppsItem()
        {
            WindowsStoreApp allApps = WindowsStoreApp.ManufactureInstance();

            // Path updating is suspended while the fixed fields are set when the instance is a
            // WindowsStoreAppCustom, and turned back on before returning. Other instances are
            // filled in without the suspension.
            WindowsStoreAppCustom item = allApps as WindowsStoreAppCustom;
            if (item != null)
            {
                item.SuspendPathUpdate = true;
            }

            allApps.DisplayName = Phrase.WindowsStoreAppsApplyToAllDisplayName;
            allApps.PackageName = Phrase.WindowsStoreAppsApplyToAllPackageName;
            allApps.PublisherID = Phrase.WindowsStoreAppsApplyToAllPublisherID;
            // Publisher and PublisherID both take the same localized value.
            allApps.Publisher = Phrase.WindowsStoreAppsApplyToAllPublisherID;
            allApps.PackageVersion = Phrase.WindowsStoreAppsApplyToAllVersion;
            // All versions is what makes RuleItemToOptions show only the all-versions node for
            // this entry.
            allApps.VersionMatch = VersionMatchingCriteria.AllVersions;

            if (item != null)
            {
                item.SuspendPathUpdate = false;
            }

            return allApps;
        }

        // Returns true if the pass in windows store app is the all apps item, false otherwise.
        internal static bool WindowsStoreAppIsAllAppsItem(WindowsStoreApp app)
        {
            // Builds a fresh all-apps item on every call and compares paths only, so any app whose
            // path equals the all-apps path counts as the all-apps item.
            return new WindowsStoreAppsPathEqualityComparer().Equals(WindowsStoreAllAppsItem(), app);
        }

        // Creates and returns a localized option string for metadata rule criteria.
        private static Infolink MetadataToOption(FileMetadata metadata)
        {
            // Starts on the Metadata tab. Each text criterion is added only if it is both enabled
            // and non-empty.
            Infolink k = new Infolink()
            {
                IsGroup = true,
                Name = Phrase.OptionMetadata,
                AbbreviatedName = Phrase.MetadataShort,
                Type = InfolinkType.Item,
                DialogTab = RuleItemDialogTab.Metadata
            };

            if (metadata.ProductNameEnabled && !string.IsNullOrEmpty(metadata.ProductName))
            {
                k.Add(Phrase.ConfigReportMetadataTitleProductName, Phrase.Product, Phrase.ProductShort, metadata.ProductName, InfolinkType.Item, RuleItemDialogTab.Metadata);
            }

            if (metadata.VendorNameEnabled && !string.IsNullOrEmpty(metadata.VendorName))
            {
                k.Add(Phrase.ConfigReportMetadataTitleVendorName, Phrase.Vendor, value: metadata.VendorName, type: InfolinkType.Item, dialogTab: RuleItemDialogTab.Metadata);
            }

            if (metadata.CompanyNameEnabled && !string.IsNullOrEmpty(metadata.CompanyName))
            {
                k.Add(Phrase.ConfigReportMetadataTitleCompanyName, Phrase.Company, value: metadata.CompanyName, type: InfolinkType.Item, dialogTab: RuleItemDialogTab.Metadata);
            }

            if (metadata.FileDescriptionEnabled && !string.IsNullOrEmpty(metadata.FileDescription))
            {
                k.Add(Phrase.ConfigReportMetadataTitleFileDescription, Phrase.DescriptionText, value: metadata.FileDescription, short_name: Phrase.DescriptionShort, type: InfolinkType.Item, dialogTab: RuleItemDialogTab.Metadata);
            }

            // When no text criterion was added, the group's own jump target becomes the version
            // tab.
            if (k.Children == null || k.Children.Count == 0)
            {
                //version option will handle the jump to the Version tab.
                k.DialogTab = RuleItemDialogTab.MetadataVersion;
            }

            // When the file and product minimum and maximum are all enabled, non-empty and equal,
            // a single "V" node replaces four. For example, all four set to 1.2 show V 1.2.
            if (metadata.FileVersionMinimumEnabled && !string.IsNullOrEmpty(metadata.FileVersionMinimum) &&
                metadata.FileVersionMaximumEnabled && !string.IsNullOrEmpty(metadata.FileVersionMaximum) &&
                metadata.ProductVersionMinimumEnabled && !string.IsNullOrEmpty(metadata.ProductVersionMinimum) &&
                metadata.ProductVersionMaximumEnabled && !string.IsNullOrEmpty(metadata.ProductVersionMaximum) &&
                metadata.ProductVersionMinimum == metadata.ProductVersionMaximum &&
                metadata.FileVersionMinimum == metadata.FileVersionMaximum &&
                metadata.FileVersionMinimum == metadata.ProductVersionMinimum)
            {
                k.Add(null, Phrase.Version, "V", metadata.FileVersionMaximum, InfolinkType.Item, RuleItemDialogTab.MetadataVersion);
            }
            else
            {
                // Otherwise file and product versions are handled separately. For example, file
                // 1.2 to 1.2 with product 1.0 to 2.0 shows F 1.2, P.Min 1.0 and P.Max 2.0.
                if (metadata.FileVersionMinimumEnabled && !string.IsNullOrEmpty(metadata.FileVersionMinimum)
                    && metadata.FileVersionMaximumEnabled && !string.IsNullOrEmpty(metadata.FileVersionMaximum)
                    && metadata.FileVersionMinimum == metadata.FileVersionMaximum)
                {
                    k.Add(Phrase.FileVersion, Phrase.File, value: metadata.FileVersionMinimum, short_name: "F", type: InfolinkType.Item, dialogTab: RuleItemDialogTab.MetadataVersion);
                }
                else
                {
                    if (metadata.FileVersionMinimumEnabled && !string.IsNullOrEmpty(metadata.FileVersionMinimum))
                    {
                        k.Add(Phrase.ConfigReportMetadataTitleFileVersionMinimum, AM.Language.Resources.OptionsFileMinimum, value: metadata.FileVersionMinimum, short_name: "F.Min", type: InfolinkType.Item, dialogTab: RuleItemDialogTab.MetadataVersion);
                    }

                    if (metadata.FileVersionMaximumEnabled && !string.IsNullOrEmpty(metadata.FileVersionMaximum))
                    {
                        k.Add(Phrase.ConfigReportMetadataTitleFileVersionMaximum, AM.Language.Resources.OptionsFileMaximum, value: metadata.FileVersionMaximum, short_name: "F.Max", type: InfolinkType.Item, dialogTab: RuleItemDialogTab.MetadataVersion);
                    }
                }

                if (metadata.ProductVersionMinimumEnabled && !string.IsNullOrEmpty(metadata.ProductVersionMinimum)
                    && metadata.ProductVersionMaximumEnabled && !string.IsNullOrEmpty(metadata.ProductVersionMaximum)
                    && metadata.ProductVersionMinimum == metadata.ProductVersionMaximum)
                {
                    k.Add(Phrase.ProductVersion, Phrase.Product, value: metadata.ProductVersionMinimum, short_name: "P", type: InfolinkType.Item, dialogTab: RuleItemDialogTab.MetadataVersion);
                }
                else
                {
                    if (metadata.ProductVersionMinimumEnabled && !string.IsNullOrEmpty(metadata.ProductVersionMinimum))
                    {
                        k.Add(Phrase.ConfigReportMetadataTitleProductVersionMinimum, AM.Language.Resources.OptionsProductMinimum, value: metadata.ProductVersionMinimum, short_name: "P.Min", type: InfolinkType.Item, dialogTab: RuleItemDialogTab.MetadataVersion);
                    }

                    if (metadata.ProductVersionMaximumEnabled && !string.IsNullOrEmpty(metadata.ProductVersionMaximum))
                    {
                        k.Add(Phrase.ConfigReportMetadataTitleProductVersionMaximum, AM.Language.Resources.OptionsProductMaximum, value: metadata.ProductVersionMaximum, short_name: "P.Max", type: InfolinkType.Item, dialogTab: RuleItemDialogTab.MetadataVersion);
                    }
                }
            }

            // Returns null when no criterion produced a node, so callers add nothing for metadata
            // that is enabled but empty.
            if (k.Children != null && k.Children.Count > 0)
            {
                return k;
            }

            return null;
        }

        // Method to determine user visible URM policy order. (prepends builtin policy to polices with the same name)
        internal static List<URMPolicy> URMPoliciesDisplayOrderSorted(URMPolicyDictionary policies)
        {
            // Builds the order every URM policy picker uses. The two built-in policies fetched by
            // their fixed keys come first, when present, followed by user-defined policies in the
            // dictionary's enumeration order.
            List<URMPolicy> pl = new List<URMPolicy>();
            URMPolicy admin = policies.Item("516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMIN");
            if (admin != null)
            {
                pl.Add(admin);
            }
            URMPolicy adminRestrict = policies.Item("516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMINRESTRICT");
            if (adminRestrict != null)
            {
                pl.Add(adminRestrict);
            }
            // Only UserDefined policies are added here, so the two built-ins fetched above are not
            // listed twice, and other built-in types are left out.
            foreach (URMPolicy currentPolicy in policies)
            {
                if (currentPolicy.PolicyType == URMPolicyType.UserDefined)
                {
                    pl.Add(currentPolicy);
                }
            }
            return pl;
        }
        // Converts URM policies to their user visible display names.
        private static List<string> URMPoliciesToPolicyDisplayNames(IEnumerable<URMPolicy> policies)
        {
            // Keeps the input order, so index i of the names matches index i of the sorted policy
            // list that is passed to the dialogs.
            List<string> pl = new List<string>();
            foreach (URMPolicy currentPolicy in policies)
            {
                pl.Add(PolicyToPolicyName(currentPolicy));
            }
            return pl;
        }

        // Validate New File items.
        private static StringValidationError ValidateFile(string fileName, int indexOfItemBeingModified)
        {
            // NotSet means valid. A name rejected by FileNameFormatValidator.IsValidFileName
            // reports FailedRegularExpressionValidation.
            StringValidationError fileNameErrors = StringValidationError.NotSet;
            if (!FileNameFormatValidator.IsValidFileName(fileName, true))
            {
                fileNameErrors = StringValidationError.FailedRegularExpressionValidation;
            }

            return fileNameErrors;
        }

        // Validate self elevation file items.
        private static StringValidationError ValidateSelfElevationFile(string fileName, SupportedSelfElevationItemCollection supportedSelfElevationItems)
        {
            // The name format is checked before the file type, so a badly formed name reports the
            // format error even if its type is also unsupported.
            if (!FileNameFormatValidator.IsValidFileName(fileName, true))
            {
                return StringValidationError.FailedRegularExpressionValidation;
            }

            if (!FileNameFormatValidator.IsValidSelfElevationFileType(fileName, supportedSelfElevationItems))
            {
                return StringValidationError.NotSupportedSelfElevationFile;
            }

            return StringValidationError.NotSet;
        }
    }
}
