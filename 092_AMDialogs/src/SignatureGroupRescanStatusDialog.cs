/*
 * Rescans the file signatures held by a configuration and sorts each file into one of three result
 * lists, each shown on its own tab: changed, unchanged or not found. It first builds a map from a
 * rule-and-list label to that list's signature items, then hashes every listed file on a
 * BackgroundWorker. A changed hash is written straight onto its SignatureFile, inside a
 * transaction that this dialog begins when the manager has none open. The Shown handler starts the
 * scan, and RunWorkerCompleted chooses which tab to show. On the not-found tab the user can browse
 * to a replacement file, or tick rows and strip their signatures from the configuration. Closing
 * with OK is refused while not-found rows remain and otherwise commits the transaction; any other
 * close asks first, then either rolls back or, if the scan is unfinished, restarts it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AM.Controls;
using AM.Language;
using AM.Utilities;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace AM.Dialogs
{
    /// <summary>
    /// The OK and Cancel buttons carry DialogResult values, so when the form is shown as a dialog
    /// either button closes it through SignatureGroupRescanStatusDialog_FormClosing, which decides
    /// between commit and rollback.
    /// </summary>
    public class SignatureGroupRescanStatusDialog : XtraForm
    {
        #region Private Fields

        /// <summary>
        /// Source of the signatures for the first constructor, and the object whose DefaultRules
        /// receives the chosen algorithm when OK commits; may be null.
        /// </summary>
        private readonly Configuration configuration;
        /// <summary>
        /// Entries whose recomputed hash differed and was written back, plus not-found entries the
        /// user repaired by browsing to a new file.
        /// </summary>
        private readonly List<SignatureGroupRescanFileStatus> filesChanged = new List<SignatureGroupRescanFileStatus>();
        /// <summary>
        /// Entries whose hash matched, plus clash cases from the scan, which carry no Signature
        /// reference.
        /// </summary>
        private readonly List<SignatureGroupRescanFileStatus> filesUnchanged = new List<SignatureGroupRescanFileStatus>();
        /// <summary>
        /// Shared with the wait form and passed as the worker argument; DoWork polls its IsCanceled
        /// flag, and RunWorkerCompleted resets it.
        /// </summary>
        private readonly Locker locker1 = new Locker();
        /// <summary>
        /// Data source indexes into filesNotFound for the rows whose remove box is ticked, recorded
        /// when each box was ticked.
        /// </summary>
        private readonly List<int> rowsToRemove = new List<int>();
        /// <summary>
        /// Maps a display label (rule kind, rule name and list kind) to that list's items; items
        /// that are not SignatureFile are passed over by the scan.
        /// </summary>
        private readonly Dictionary<string, List<RuleItem>> sigs = new Dictionary<string, List<RuleItem>>();
        private readonly SignatureAlgorithm signatureAlgorithm;
        /// <summary>
        /// Set only when this dialog begins the transaction itself; it stays null when the manager
        /// was already in a transaction, and then closing neither commits nor rolls back here.
        /// </summary>
        private Transaction transaction;
        private readonly ValroTro.Aom.Transactions.Manager transactionManager;

        #endregion Private Fields

        #region Private Variables

        /// <summary>
        /// Static, so one lock object is shared by every instance of the dialog; it guards only the
        /// hash write-back in DoWork.
        /// </summary>
        private static readonly object locking = new object();
        private IContainer components;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private DevExpress.XtraGrid.GridControl gridNotFound;
        private GridView mainView;
        private GridColumn fileNameColumn;
        private GridColumn ruleColumn;
        /// <summary>
        /// Set by DoWork when the wait form's cancel flag stops the loop; RunWorkerCompleted reads
        /// it to close with Cancel.
        /// </summary>
        private bool isCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn removeColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkBoxRemoveSignature;
        private SimpleButton btnRemoveFromConfig;
        private DevExpress.XtraGrid.GridControl gridChanged;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewChanged;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.Columns.GridColumn browseColumn;
        private SimpleButton btnExportList;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit btnBrowse;
        private DevExpress.XtraGrid.GridControl gridUnchanged;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewUnchanged;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnExportList;
        private DevExpress.XtraLayout.TabbedControlGroup lcTabControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabUnchanged;
        private DevExpress.XtraLayout.LayoutControlItem lcGridUnchanged;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabActionRequired;
        private DevExpress.XtraLayout.LayoutControlItem lcGridNotFound;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnRemoveFromConfig;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabChanged;
        private DevExpress.XtraLayout.LayoutControlItem lcGridChanged;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpaceItem1;
        /// <summary>
        /// True only after a scan loop ran to its end without cancellation; FormClosing uses it to
        /// choose between offering a restart and simply confirming the rollback.
        /// </summary>
        private bool isScanComplete;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        /// <summary>
        /// Not readonly because the FilesNotFound setter can replace it; the grids bind to
        /// whichever list the field holds when RefreshDataGrids runs.
        /// </summary>
        private List<SignatureGroupRescanFileStatus> filesNotFound = new List<SignatureGroupRescanFileStatus>();

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Builds the label-to-items map from the configuration itself; a null configuration leaves
        /// the map empty, so the Shown handler reports that there is nothing to scan.
        /// </summary>
        public SignatureGroupRescanStatusDialog(ValroTro.Aom.Transactions.Manager transactionManager,
            SignatureAlgorithm signatureAlgorithm, Configuration configuration)
        {
            InitializeComponent();
            // Called before any list is filled, so every heading starts with a count of 0.
            UpdateTabHeadings();

            // Replaces the initializer's dictionary with a fresh empty one, which the
            // Get...Signatures methods then fill.
            sigs = new Dictionary<string, List<RuleItem>>();
            this.transactionManager = transactionManager;
            this.signatureAlgorithm = signatureAlgorithm;
            this.configuration = configuration;

            if (configuration != null)
                GetSignaturesFromConfiguration();

            InitializeBackgroundWorker();
        }

        /// <summary>
        /// Uses a label-to-items map prepared by the caller; the dictionary is stored by reference,
        /// not copied, and the configuration is only used for the default algorithm on commit.
        /// </summary>
        public SignatureGroupRescanStatusDialog(Dictionary<string, List<RuleItem>> sigs,
            ValroTro.Aom.Transactions.Manager transactionManager, SignatureAlgorithm signatureAlgorithm, Configuration configuration)
        {
            InitializeComponent();
            UpdateTabHeadings();

            this.sigs = sigs;
            this.transactionManager = transactionManager;
            this.signatureAlgorithm = signatureAlgorithm;
            this.configuration = configuration;

            InitializeBackgroundWorker();
        }

        /// <summary>
        /// Wires no worker handlers and keeps the empty map from the field initializer, so the
        /// Shown handler reports no signatures and sets DialogResult to Cancel.
        /// </summary>
        public SignatureGroupRescanStatusDialog()
        {
            InitializeComponent();
            UpdateTabHeadings();
        }

        #endregion Constructors

        #region Public Properties

        public List<SignatureGroupRescanFileStatus> FilesNotFound
        {
            get { return filesNotFound; }
            set { filesNotFound = value; }
        }

        /// <summary>
        /// True when the map holds at least one key, even if every list is empty; for example, a
        /// rule with only prohibited signatures still adds four keys, three of them with empty
        /// lists.
        /// </summary>
        public bool ItemsToScan
        {
            get
            {
                if (sigs.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Runs on the worker thread and mutates SignatureFile objects and the three result lists;
        /// the grids are rebound only afterwards, in RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Both flags are reset per run, so a scan restarted from FormClosing starts from a
            // clean state.
            isCancelled = false;
            isScanComplete = false;

            // The handler is attached only to backgroundWorker1, so this check passes whenever the
            // worker raises it.
            if (sender is BackgroundWorker)
            {
                // Hands locker1 to the wait form; the loop below reads locker1.IsCanceled before
                // each item.
                splashScreenManager1.SendCommand(WaitForm1.WaitFormCommand.SendObject, locker1);
                // Only filesChanged is emptied here; the restart path in FormClosing empties all
                // three lists before calling RunWorkerAsync again.
                filesChanged.Clear();

                // Start a new transaction and use it for all subsequent
                // modifications to the configuration.
                if (!transactionManager.IsInTransaction)
                {
                    // When the manager is already in a transaction, no new one is begun and the
                    // field keeps its earlier value, so these edits belong to the enclosing
                    // transaction.
                    string transactionName = Phrase.RescanSignaturesTransaction;
                    transaction = transactionManager.BeginMonitoredTransaction(transactionName);
                }

                // Now loop over each rule; get the signatures and generate hashes
                // for each and then repeat for the URM, groups and process signatures.
                foreach (KeyValuePair<string, List<RuleItem>> kvpRuleSigs in sigs)
                {
                    // Items are taken in the order each list was filled; every item is hashed
                    // separately, even when the same path appears under several labels.
                    foreach (RuleItem sigFile in kvpRuleSigs.Value)
                    {
                        // URM lists hold each policy's Application item, which may not be a
                        // SignatureFile; such items yield null here and are skipped.
                        var sigFile1 = sigFile as SignatureFile;

                        // break leaves only the inner loop, so each later key breaks again at its
                        // first item and the outer loop ends quickly. Hashes already written back
                        // stay on their SignatureFile objects; only the changed list is cleared.
                        if (locker1.IsCanceled)
                        {
                            filesChanged.Clear();
                            isCancelled = true;
                            break;
                        }

                        if (sigFile1 != null)
                        {
                            try
                            {
                                string currentSHA1Hash = sigFile1.SHA1Hash;

                                // A null or empty hash is treated as an unreadable file, the same
                                // outcome as the IOException handler below.
                                string newSHA1Hash =
                                    SignatureGeneratorHelpers.CalculateHash(
                                        sigFile1.Path,
                                        signatureAlgorithm);

                                if (!string.IsNullOrEmpty(newSHA1Hash))
                                {
                                    // An ordinal comparison, so hashes that differ only in letter
                                    // case count as changed; a null stored hash also compares
                                    // unequal to any non-empty result.
                                    if (string.Compare(currentSHA1Hash, newSHA1Hash, StringComparison.Ordinal) != 0)
                                    {
                                        // Every dialog instance locks the same static object, so
                                        // two of these scans cannot assign SHA1Hash at the same
                                        // moment.
                                        lock (locking)
                                        {
                                            sigFile1.SHA1Hash = newSHA1Hash;
                                        }

                                        // Signature in file has changed; add to list to inform user
                                        filesChanged.Add(new SignatureGroupRescanFileStatus
                                        {
                                            Path = sigFile1.Path,
                                            Changed = Phrase.SignatureChangedStatus,
                                            RuleName = kvpRuleSigs.Key,
                                            Signature = sigFile1
                                        });
                                    }
                                    else
                                    {
                                        filesUnchanged.Add(new SignatureGroupRescanFileStatus
                                        {
                                            Path = sigFile1.Path,
                                            Changed = Phrase.SignatureGroupItemRescanNoChange,
                                            RuleName = kvpRuleSigs.Key,
                                            Signature = sigFile1
                                        });
                                    }
                                }
                                else
                                {
                                    filesNotFound.Add(new SignatureGroupRescanFileStatus
                                    {
                                        Path = sigFile1.Path,
                                        Changed = Phrase.CouldNotOpenFileError,
                                        RuleName = kvpRuleSigs.Key,
                                        Signature = sigFile1
                                    });
                                }
                            }
                            catch (AomMapClashingKeyException) // Duplicate signature detected
                            {
                                // We didn't modify it though, as we left the Path
                                // and SHA1Hash as is; therefore we will just leave
                                // the SignatureFile entry in the config as is and
                                // add to the unchanged list.

                                filesUnchanged.Add(new SignatureGroupRescanFileStatus
                                {
                                    Path = sigFile1.Path,
                                    Changed = Phrase.AlreadyPresentNoChangeSigRescan,
                                    RuleName = kvpRuleSigs.Key
                                });
                            }
                            catch (IOException) // Validation of hash failed; ie. file not exist.
                            {
                                // The entry keeps its Signature reference, so browsing or removal
                                // from the not-found tab can later reach the owning collection.
                                filesNotFound.Add(new SignatureGroupRescanFileStatus
                                {
                                    Path = sigFile1.Path,
                                    Changed = Phrase.CouldNotOpenFileError,
                                    RuleName = kvpRuleSigs.Key,
                                    Signature = sigFile1
                                });
                            }
                            catch (Exception)
                            {
                                // Any other failure empties all three lists and rethrows;
                                // BackgroundWorker then hands the exception to RunWorkerCompleted
                                // as e.Error, which shows its message instead of refreshing the
                                // grids.
                                filesChanged.Clear();
                                filesNotFound.Clear();
                                filesUnchanged.Clear();
                                throw;
                            }
                        }
                    }
                }
                // Not reached after a rethrow, so an errored or cancelled run leaves
                // isScanComplete false.
                if (!isCancelled)
                {
                    isScanComplete = true;
                }
            }
        }

        /// <summary>
        /// Runs once the worker finishes, whether it completed, was cancelled through locker1 or
        /// threw, and restores the form in every case.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reset so that a scan restarted from FormClosing is not stopped at its first item.
            locker1.IsCanceled = false;

            // Tab priority is not found, then changed, then unchanged; for example, 2 missing and
            // 5 changed files open the Action Required tab. With all three lists empty, the
            // selected tab is left as it was.
            if (filesNotFound.Count > 0)
            {
                lcTabActionRequired.SetVisibility(true);
                lcTabControl.SelectedTabPage = lcTabActionRequired;
            }
            else if (filesChanged.Count > 0)
            {
                lcTabActionRequired.SetVisibility(false);
                lcTabControl.SelectedTabPage = lcTabChanged;
            }
            else if (filesUnchanged.Count > 0)
            {
                lcTabActionRequired.SetVisibility(false);
                lcTabControl.SelectedTabPage = lcTabUnchanged;
            }

            // The wait form is closed before any message box, so the error box is not hidden
            // behind it.
            splashScreenManager1.CloseWaitForm();

            if (e.Error != null)
            {
                XtraMessageBox.Show(e.Error.Message, DialogResources.ErrorDialogCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After an error the grids are not rebound; the lists were cleared in DoWork, and
                // the tab headings still show the counts from before the scan.
                Enabled = true;
            }
            else
            {
                RefreshDataGrids();
                mainView.BestFitColumns();
                Enabled = true;

                // Setting DialogResult starts a close; because isScanComplete is false,
                // FormClosing then asks whether to roll back or restart the scan.
                if (isCancelled)
                    DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Handles the button editor in the not-found grid: it swaps the focused entry's file for
        /// one the user picks, re-hashes it, and moves the entry to the changed list.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // mainView belongs to gridNotFound, so this resolves to the not-found grid's view.
            var gridControl1 = mainView.GridControl;
            if (gridControl1 == null) return;

            var v = gridControl1.MainView as DevExpress.XtraGrid.Views.Base.ColumnView;
            if (v == null) return;

            // The focused row is resolved through the view to its bound entry.
            var fn = v.GetRow(v.FocusedRowHandle) as SignatureGroupRescanFileStatus;
            if (fn == null) return;

            using (var openFileDialog1 = new OpenFileDialog())
            {
                // If the user dismisses the file picker, nothing changes and the grids are not
                // refreshed.
                if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

                // Get the version info for the file
                var fvi = FileVersionInfo.GetVersionInfo(openFileDialog1.FileName);

                var sig = fn.Signature;

                // Signatures from ordinary lists are owned by a SignatureFileCollection, and URM
                // signatures by a URMRuleItemPolicy; an owner of any other type leaves the entry
                // untouched.
                var sigCol = sig.Owner as SignatureFileCollection;

                try
                {
                    // The hash is assigned before the path. If either assignment raises
                    // AomMapClashingKeyException, the entry is still in filesNotFound and the
                    // catch below offers to delete the signature.
                    if (sigCol != null)
                    {
                        // Calculate the hash
                        fn.Signature.SHA1Hash =
                            SignatureGeneratorHelpers.CalculateHash(openFileDialog1.FileName, signatureAlgorithm);

                        // Set the path
                        fn.Signature.Path = openFileDialog1.FileName;
                        // The status entry's own Path is updated too, so the grids and the
                        // exported list show the new file.
                        fn.Path = openFileDialog1.FileName;

                        // Remove the entry from the filesNotFound list and put in
                        // the changed list.
                        filesNotFound.Remove(fn);
                        filesChanged.Add(fn);
                    }
                    else
                    {
                        // As this is a urm signature file, we have to check some of the values
                        // as at present, they will not have been populated from the sig import
                        var urm = sig.Owner as URMRuleItemPolicy;
                        // For a URM policy the application's arguments are cleared and its
                        // description and version come from the new file's version resource; the
                        // hash is then computed from the new path.
                        if (urm != null)
                        {
                            var urmSig = urm.Application as SignatureFile;
                            if (urmSig != null)
                            {
                                urmSig.Path = openFileDialog1.FileName;
                                urmSig.Arguments = string.Empty;
                                urmSig.Description = fvi.FileDescription;
                                urmSig.Version = fvi.FileVersion;

                                // Calculate the hash
                                urmSig.SHA1Hash = SignatureGeneratorHelpers.CalculateHash(urmSig.Path, signatureAlgorithm);

                                // The policy's KeyPath is taken from the application's
                                // CommandLine, which is read after Path and Arguments have been
                                // set.
                                urm.KeyPath = urmSig.CommandLine;

                                fn.Path = openFileDialog1.FileName;

                                // Remove the entry from the filesNotFound list and put in
                                // the changed list.

                                filesNotFound.Remove(fn);
                                filesChanged.Add(fn);
                            }
                        }
                    }
                }
                catch (AomMapClashingKeyException) // Sig already present
                {
                    // Yes deletes the row and its signature: a SignatureFileCollection owner drops
                    // the signature, and a URM policy is removed from its dictionary. Any other
                    // answer keeps the row in filesNotFound unchanged.
                    DialogResult result = XtraMessageBox.Show(Phrase.SignatureRescanSignatureAlreadyPresent,
                        Phrase.SignatureExists, MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                    switch (result)
                    {
                        case DialogResult.Yes:
                            // Remove the entry from the filesNotFound list
                            filesNotFound.Remove(fn);

                            // Remove the signature from the collection
                            var SFC = sig.Owner as SignatureFileCollection;
                            if (SFC != null)
                            {
                                SFC.Remove(sig);
                            }
                            else
                            {
                                var ruleItemPolicy = sig.Owner as URMRuleItemPolicy;
                                if (ruleItemPolicy != null)
                                {
                                    var policyDictionary = ruleItemPolicy.Owner as URMRuleItemPolicyDictionary;
                                    if (policyDictionary != null)
                                    {
                                        policyDictionary.Remove(ruleItemPolicy);
                                    }
                                }
                            }
                            break;
                    }
                }
                finally
                {
                    // Runs even when another exception, such as an IOException from CalculateHash,
                    // leaves the handler, so the grids show any changes made before the failure.
                    RefreshDataGrids();
                }
                return;
            }
        }

        /// <summary>
        /// Builds a comma-separated list of every result, with the rows in the order not found,
        /// changed, unchanged, then lets the user save it to a file.
        /// </summary>
        private void btnExportList_Click(object sender, EventArgs e)
        {
            // When all three lists are empty, no save dialog appears and nothing is written.
            if (filesChanged.Count > 0 || filesUnchanged.Count > 0 || filesNotFound.Count > 0)
            {
                var sb = new StringBuilder();

                // The header has four columns: rule name, file, hash and status.
                var headerLine = string.Format(
                    CultureInfo.CurrentCulture,
                    "{0},{1},{2},{3}{4}",
                    DialogResources.SignatureExportFileColumnTitleRuleName,
                    DialogResources.SignatureExportFileColumnTitleFile,
                    DialogResources.SignatureExportFileColumnTitleHash,
                    DialogResources.SignatureExportFileColumnTitleStatus,
                    Environment.NewLine);

                sb.Append(headerLine);

                // The status column holds a fixed phrase per list rather than each entry's Changed
                // text.
                foreach (var item in filesNotFound)
                {
                    // Every not-found and changed entry added by this class carries a Signature,
                    // so its hash is read without a null check.
                    var line = string.Format(
                                           CultureInfo.CurrentCulture,
                                           "{0},{1},{2},{3}{4}",
                                           item.RuleName,
                                           item.Path,
                                           item.Signature.SHA1Hash,
                                           Phrase.SignatureRescanFileNotFound,
                                           Environment.NewLine);

                    sb.Append(line);
                }

                foreach (var item in filesChanged)
                {
                    var line = string.Format(
                                           CultureInfo.CurrentCulture,
                                           "{0},{1},{2},{3}{4}",
                                           item.RuleName,
                                           item.Path,
                                           item.Signature.SHA1Hash,
                                           Phrase.SignatureRescanSignatureChanged,
                                           Environment.NewLine);

                    sb.Append(line);
                }

                foreach (var item in filesUnchanged)
                {
                    // Clash entries from the scan have no Signature, so their hash column is
                    // written empty.
                    var line = string.Format(
                                           CultureInfo.CurrentCulture,
                                           "{0},{1},{2},{3}{4}",
                                           item.RuleName,
                                           item.Path,
                                           item.Signature != null ? item.Signature.SHA1Hash : string.Empty,
                                           Phrase.SignatureRescanSignatureUnchanged,
                                           Environment.NewLine);

                    sb.Append(line);
                }

                using (var saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Filter = DialogResources.CSVFileSelectionFilter;
                    saveFileDialog.Title = DialogResources.ExportSignatureListDialogCaption;

                    if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        try
                        {
                            // File.WriteAllText writes UTF-8 and replaces any file already at that
                            // path.
                            System.IO.File.WriteAllText(saveFileDialog.FileName, sb.ToString());
                        }
                        catch (Exception ioex)
                        {
                            // A write failure is reported with its message; the dialog stays open
                            // and the list can be saved again.
                            XtraMessageBox.Show(Phrase.FileSaveError(ioex.Message), Phrase.ErrorText,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes each ticked not-found signature from its owner in the configuration, then drops
        /// those rows from filesNotFound using index arithmetic that accounts for earlier removals.
        /// </summary>
        private void btnRemoveFromConfig_Click(object sender, EventArgs e)
        {
            // This removes any rows that have been checked for removal
            // from the signature config, this involves removing them
            // from the file not found array (filesNotFound).
            SuspendDrawFilesNotFoundGrid();

            // With nothing ticked, the method only clears the selection state, disables the button
            // and rebinds the grids.
            if (rowsToRemove.Count > 0)
            {
                // The first pass touches only the configuration; filesNotFound keeps its indexes
                // until the second pass, so each recorded row still points at its own entry here.
                foreach (var row in rowsToRemove)
                {
                    // rowsToRemove holds data source indexes, which are used as indexes into
                    // filesNotFound.
                    var sig = filesNotFound[row].Signature;
                    // Entries without a Signature have no owner to remove from and are skipped.
                    if (sig == null) continue;

                    var sigCol = sig.Owner as SignatureFileCollection;
                    if (sigCol != null)
                    {
                        sigCol.Remove(sig);
                    }
                    else
                    {
                        // A URM signature is removed by deleting its whole policy from the owning
                        // dictionary, not just the application item.
                        var ruleItemPolicy = sig.Owner as URMRuleItemPolicy;
                        if (ruleItemPolicy != null)
                        {
                            var policyDictionary = ruleItemPolicy.Owner as URMRuleItemPolicyDictionary;
                            if (policyDictionary != null)
                            {
                                policyDictionary.Remove(ruleItemPolicy);
                            }
                        }
                    }
                }

                // Ok, now we have removed from the config, therefore we need to remove
                // the entry in the files not found array. This involves fixing up
                // some indices, as the row indicies can change after an removal.
                int count = 0;

                // Sorted ascending so that each earlier removal shifts later rows down by exactly
                // one. For example, indexes {4, 1} become {1, 4}: RemoveAt(1 - 0) runs first, then
                // RemoveAt(4 - 1) removes what was originally index 3 plus one, index 4.
                rowsToRemove.Sort();
                foreach (var item in rowsToRemove)
                {
                    // Index 0 can only come first after sorting, when count is still 0, so this
                    // branch removes the same element as item - count.
                    if (item == 0)
                    {
                        filesNotFound.RemoveAt(item);
                    }
                    else
                    {
                        filesNotFound.RemoveAt(item - count);
                    }
                    count++;
                }
            }
            // Cleared after use, so ticks from this pass do not carry over; the button is
            // re-enabled only by a new tick.
            rowsToRemove.Clear();
            btnRemoveFromConfig.Enabled = false;
            // Rebinding here and then calling RefreshDataGrids shows the shortened list and
            // updates the tab counts.
            ResumeDrawFilesNotFoundGrid();
            RefreshDataGrids();
        }

        /// <summary>
        /// Keeps rowsToRemove in step with the remove check boxes, and enables the Remove button
        /// while at least one index is recorded.
        /// </summary>
        private void checkBoxRemoveSignature_EditValueChanged(object sender, EventArgs e)
        {
            // We want to update the data behind the control first
            // before referencing the focussed row index.
            mainView.PostEditor();

            var gridControl1 = mainView.GridControl;
            GridView v = null;
            if (gridControl1 != null)
                v = gridControl1.MainView as GridView;

            // The sender is the in-place CheckEdit created from checkBoxRemoveSignature, and its
            // Checked value is the one just posted.
            if (((CheckEdit)sender).Checked)
            {
                if (v != null)
                {
                    // The view is sorted and grouped by rule, so row handles do not match list
                    // positions; the data source index is the entry's position in filesNotFound.
                    rowsToRemove.Add(v.GetDataSourceRowIndex(v.FocusedRowHandle));
                    btnRemoveFromConfig.Enabled = true;
                }
            }
            else
            {
                if (v != null)
                {
                    // List.Remove drops only the first matching index.
                    rowsToRemove.Remove(v.GetDataSourceRowIndex(v.FocusedRowHandle));
                }
                // The button is disabled only when the last recorded index has been removed.
                if (rowsToRemove.Count == 0)
                {
                    btnRemoveFromConfig.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Adds one key per application group that has signature files. Dictionary.Add throws
        /// ArgumentException if two groups produce the same label.
        /// </summary>
        private void GetApplicationGroupSignatures()
        {
            // For each group that contains SignatureFile entries
            // loop over and get the signatures and store in a list.
            foreach (ApplicationGroup group in configuration.ApplicationGroups.Where(
                t => t.SignatureFiles.Count > 0))
            {
                var sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in group.SignatureFiles)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.GroupManagement(group.Path), sigFiles);
            }
        }

        /// <summary>
        /// Each custom rule with any signatures adds four keys (accessible, prohibited, URM
        /// applications, self-elevation), and lists with no entries are added as empty lists.
        /// </summary>
        private void GetCustomRuleSignatures()
        {
            var sigFiles = new List<RuleItem>();

            foreach (var rule in configuration.CustomRules.Where(
                t => t.AccessibleSignatures.Count > 0 ||
                     t.ProhibitedSignatures.Count > 0 ||
                     t.UserRightsRules.URMSignatures.Count > 0 ||
                     t.SelfElevationRules.SelfElevationSignatures.Count > 0))
            {
                foreach (SignatureFile item in rule.AccessibleSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanAccessible(Phrase.CustomRule, rule.Name), sigFiles);
                // A fresh list is created after every Add, so no two keys share a list instance.
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.ProhibitedSignatures)
                {
                    sigFiles.Add(item);
                }
                sigs.Add(Phrase.SignatureRescanProhibited(Phrase.CustomRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                // URM entries contribute their Application item rather than the policy itself;
                // btnBrowse and removal later reach the policy through that item's Owner.
                foreach (URMRuleItemPolicy item in rule.UserRightsRules.URMSignatures)
                {
                    sigFiles.Add(item.Application);
                }

                sigs.Add(Phrase.SignatureRescanUrmApps(Phrase.CustomRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.SelfElevationRules.SelfElevationSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanUrmSelfElevation(Phrase.CustomRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();
            }
        }

        /// <summary>
        /// Same four keys per qualifying device rule as for custom rules, labelled with the
        /// device-rule phrase.
        /// </summary>
        private void GetDeviceRuleSignatures()
        {
            var sigFiles = new List<RuleItem>();

            foreach (var rule in configuration.DeviceRules.Where(
                t => t.AccessibleSignatures.Count > 0 ||
                     t.ProhibitedSignatures.Count > 0 ||
                     t.UserRightsRules.URMSignatures.Count > 0 ||
                     t.SelfElevationRules.SelfElevationSignatures.Count > 0))
            {
                foreach (SignatureFile item in rule.AccessibleSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanAccessible(Phrase.DeviceRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.ProhibitedSignatures)
                {
                    sigFiles.Add(item);
                }
                sigs.Add(Phrase.SignatureRescanProhibited(Phrase.DeviceRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (URMRuleItemPolicy item in rule.UserRightsRules.URMSignatures)
                {
                    sigFiles.Add(item.Application);
                }

                sigs.Add(Phrase.SignatureRescanUrmApps(Phrase.DeviceRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.SelfElevationRules.SelfElevationSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanUrmSelfElevation(Phrase.DeviceRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();
            }
        }

        /// <summary>
        /// Same four keys per qualifying group rule; here the list is created at the top of each
        /// rule's iteration instead of after the last Add.
        /// </summary>
        private void GetGroupRuleSignatures()
        {
            foreach (var rule in configuration.GroupRules.Where(
                t => t.AccessibleSignatures.Count > 0 ||
                     t.ProhibitedSignatures.Count > 0 ||
                     t.UserRightsRules.URMSignatures.Count > 0 ||
                     t.SelfElevationRules.SelfElevationSignatures.Count > 0))
            {
                // In this instance we construct each list independently
                // as each one has a different rule name associated with it.
                var sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.AccessibleSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanAccessible(Phrase.GroupRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.ProhibitedSignatures)
                {
                    sigFiles.Add(item);
                }
                sigs.Add(Phrase.SignatureRescanProhibited(Phrase.GroupRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (URMRuleItemPolicy item in rule.UserRightsRules.URMSignatures)
                {
                    sigFiles.Add(item.Application);
                }

                sigs.Add(Phrase.SignatureRescanUrmApps(Phrase.GroupRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.SelfElevationRules.SelfElevationSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanUrmSelfElevation(Phrase.GroupRule, rule.Name), sigFiles);
            }
        }

        /// <summary>
        /// Process rules add a fifth key for SignatureProcessItems, and the filter also admits
        /// rules whose only signatures are process items.
        /// </summary>
        private void GetProcessRuleSignatures()
        {
            var sigFiles = new List<RuleItem>();

            foreach (var rule in configuration.ProcessRules.Where(
                t => t.AccessibleSignatures.Count > 0 ||
                     t.ProhibitedSignatures.Count > 0 ||
                     t.UserRightsRules.URMSignatures.Count > 0 ||
                     t.SignatureProcessItems.Count > 0 ||
                     t.SelfElevationRules.SelfElevationSignatures.Count > 0))
            {
                foreach (SignatureFile item in rule.AccessibleSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanAccessible(Phrase.ProcessRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.ProhibitedSignatures)
                {
                    sigFiles.Add(item);
                }
                sigs.Add(Phrase.SignatureRescanProhibited(Phrase.ProcessRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (URMRuleItemPolicy item in rule.UserRightsRules.URMSignatures)
                {
                    sigFiles.Add(item.Application);
                }

                sigs.Add(Phrase.SignatureRescanUrmApps(Phrase.ProcessRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.SignatureProcessItems)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanProcess(Phrase.ProcessRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.SelfElevationRules.SelfElevationSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanUrmSelfElevation(Phrase.ProcessRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();
            }
        }

        /// <summary>
        /// Same four keys per qualifying scripted rule, labelled with the scripted-rule phrase.
        /// </summary>
        private void GetScriptedRuleSignatures()
        {
            var sigFiles = new List<RuleItem>();

            foreach (var rule in configuration.ScriptedRules.Where(
                t => t.AccessibleSignatures.Count > 0 ||
                     t.ProhibitedSignatures.Count > 0 ||
                     t.UserRightsRules.URMSignatures.Count > 0 ||
                     t.SelfElevationRules.SelfElevationSignatures.Count > 0))
            {
                foreach (SignatureFile item in rule.AccessibleSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanAccessible(Phrase.ScriptedRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.ProhibitedSignatures)
                {
                    sigFiles.Add(item);
                }
                sigs.Add(Phrase.SignatureRescanProhibited(Phrase.ScriptedRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (URMRuleItemPolicy item in rule.UserRightsRules.URMSignatures)
                {
                    sigFiles.Add(item.Application);
                }

                sigs.Add(Phrase.SignatureRescanUrmApps(Phrase.ScriptedRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.SelfElevationRules.SelfElevationSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanUrmSelfElevation(Phrase.ScriptedRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();
            }
        }

        // Loop over configuration and pull out signature paths 
        // for the various rule types
        private void GetSignaturesFromConfiguration()
        {
            // The keys are added in this order: application groups, then group, user, device,
            // custom, scripted and process rules.
            if (sigs != null)
            {
                GetApplicationGroupSignatures();
                GetGroupRuleSignatures();
                GetUserRuleSignatures();
                GetDeviceRuleSignatures();
                GetCustomRuleSignatures();
                GetScriptedRuleSignatures();
                GetProcessRuleSignatures();
            }
        }

        /// <summary>
        /// Same four keys per qualifying user rule, labelled with the user-rule phrase.
        /// </summary>
        private void GetUserRuleSignatures()
        {
            var sigFiles = new List<RuleItem>();

            foreach (var rule in configuration.UserRules.Where(
                t => t.AccessibleSignatures.Count > 0 ||
                     t.ProhibitedSignatures.Count > 0 ||
                     t.UserRightsRules.URMSignatures.Count > 0 ||
                     t.SelfElevationRules.SelfElevationSignatures.Count > 0))
            {
                foreach (SignatureFile item in rule.AccessibleSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanAccessible(Phrase.UserRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.ProhibitedSignatures)
                {
                    sigFiles.Add(item);
                }
                sigs.Add(Phrase.SignatureRescanProhibited(Phrase.UserRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (URMRuleItemPolicy item in rule.UserRightsRules.URMSignatures)
                {
                    sigFiles.Add(item.Application);
                }

                sigs.Add(Phrase.SignatureRescanUrmApps(Phrase.UserRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();

                foreach (SignatureFile item in rule.SelfElevationRules.SelfElevationSignatures)
                {
                    sigFiles.Add(item);
                }

                sigs.Add(Phrase.SignatureRescanUrmSelfElevation(Phrase.UserRule, rule.Name), sigFiles);
                sigFiles = new List<RuleItem>();
            }
        }

        /// <summary>
        /// Called once by each parameterized constructor; a second call would attach the handlers
        /// twice and run every scan twice. Cancellation itself goes through locker1, not
        /// CancelAsync.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            // Setup the background worker that rescans the signatures
            // in the configuration.
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
        }

        /// <summary>
        /// Rebinds all three grids and refreshes them, because a plain List raises no change
        /// notifications. Every method that changes a list calls this afterwards.
        /// </summary>
        private void RefreshDataGrids()
        {
            // Setup the grid views for the tabs
            gridNotFound.DataSource = filesNotFound;
            gridUnchanged.DataSource = filesUnchanged;
            gridChanged.DataSource = filesChanged;

            gridNotFound.RefreshDataSource();
            gridChanged.RefreshDataSource();
            gridUnchanged.RefreshDataSource();

            // Keeps the tab headings' counts in step with the lists just rebound.
            UpdateTabHeadings();
        }

        /// <summary>
        /// Each heading is a resource format string filled with its list's count; for example, 3
        /// changed files fill the changed tab's placeholder with 3.
        /// </summary>
        private void UpdateTabHeadings()
        {
            lcTabChanged.Text = string.Format(CultureInfo.CurrentCulture,
                DialogResources.SignatureGroupRescanStatusDialogTabChangeTitle, filesChanged.Count);

            lcTabActionRequired.Text = string.Format(CultureInfo.CurrentCulture,
                DialogResources.SignatureGroupRescanStatusDialogTabActionRequiredTitle, filesNotFound.Count);

            lcTabUnchanged.Text = string.Format(CultureInfo.CurrentCulture,
                DialogResources.SignatureGroupRescanStatusDialogTabUnchangedTitle, filesUnchanged.Count);
        }

        /// <summary>
        /// Rebinds only the not-found grid, without updating the tab headings.
        /// </summary>
        private void ResumeDrawFilesNotFoundGrid()
        {
            gridNotFound.DataSource = filesNotFound;
            gridNotFound.RefreshDataSource();
        }

        /// <summary>
        /// Decides what happens to the rescan's configuration edits when the form closes, and can
        /// cancel the close.
        /// </summary>
        private void SignatureGroupRescanStatusDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // OK is refused while unresolved files remain; the Action Required tab is selected
                // so the user can browse or remove them.
                if (filesNotFound.Count > 0)
                {
                    XtraMessageBox.Show(this, Phrase.SignatureRescanActionRequired, Phrase.ErrorText);
                    lcTabControl.SelectedTabPage = lcTabActionRequired;
                    e.Cancel = true;
                }
                else
                {
                    // With no transaction of its own, OK closes without committing here and
                    // without changing the default algorithm.
                    if (transaction != null)
                    {
                        // Update the config default
                        if (configuration != null && configuration.DefaultRules != null)
                        {
                            // Set before Commit so the algorithm change is part of the same
                            // transaction as the new hashes.
                            configuration.DefaultRules.SignatureAlgorithmDefault = signatureAlgorithm;
                        }
                        transaction.Commit();
                    }
                }
            }
            else
            {
                // Dialog was cancelled or closed by button or keyboard
                if (!isScanComplete)
                {
                    // During an unfinished or cancelled scan, No keeps the dialog open and starts
                    // the scan again from empty lists, while Yes rolls back any transaction this
                    // dialog began.
                    var result = XtraMessageBox.Show(this,
                        Phrase.SignatureRescanRollbackWarning,
                        Phrase.WarningText, MessageBoxButtons.YesNo);
                    if (DialogResult.No == result)
                    {
                        e.Cancel = true;
                        filesChanged.Clear();
                        filesNotFound.Clear();
                        filesUnchanged.Clear();
                        RefreshDataGrids();

                        splashScreenManager1.ShowWaitForm();
                        splashScreenManager1.SetWaitFormCaption(DialogResources.WaitFormCaptionPleaseWait);
                        splashScreenManager1.SetWaitFormDescription(Phrase.SignatureRescanWaitSubtitle);

                        // locker1 was reset in RunWorkerCompleted, so the new run does not stop at
                        // once.
                        backgroundWorker1.RunWorkerAsync(locker1);

                        // The form stays disabled until RunWorkerCompleted, which keeps OK and
                        // Cancel out of reach during the scan.
                        Enabled = false;
                        return;
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                            return;
                        }
                    }
                }
                else
                {
                    // After a complete scan, No keeps the dialog open with its results, and Yes
                    // rolls back any transaction this dialog began.
                    var result = XtraMessageBox.Show(this,
                        Phrase.SignatureRescanRollbackWarning, Phrase.WarningText,
                        MessageBoxButtons.YesNo);
                    if (DialogResult.No == result)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        if (transaction != null)
                        {
                            transaction.Rollback();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the scan once the form is visible so the wait form has an owner; with an empty
        /// map it reports that there is nothing to scan and closes with Cancel.
        /// </summary>
        private void SignatureGroupRescanStatusDialog_Shown(object sender, EventArgs e)
        {
            if (sigs != null)
            {
                if (sigs.Count > 0)
                {
                    splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormCaption(DialogResources.WaitFormCaptionPleaseWait);
                    splashScreenManager1.SetWaitFormDescription(Phrase.SignatureRescanWaitSubtitle);

                    backgroundWorker1.RunWorkerAsync(locker1);

                    Enabled = false;
                }

                // Checked separately from the first test; the scan never empties sigs, so the two
                // branches do not both run in one call.
                if (sigs.Count == 0)
                {
                    XtraMessageBox.Show(this,
                        Phrase.SignatureRescanNoSignatures,
                        Phrase.SignatureRescanErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Rebinds the not-found grid to the current list before removal; it does not stop the grid
        /// from redrawing.
        /// </summary>
        private void SuspendDrawFilesNotFoundGrid()
        {
            List<SignatureGroupRescanFileStatus> files1 = filesNotFound;

            gridNotFound.DataSource = files1;
            gridNotFound.RefreshDataSource();
        }

        #endregion Private Methods

        #region Protected Methods

        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Designer Methods

        /// <summary>
        /// Designer layout: three grids sit on tabs, with Action Required first. The not-found view
        /// is grouped and sorted by rule name and adds unbound RemoveCheckBox and BrowseLink
        /// columns for the remove check box and the browse button. OK and Cancel carry DialogResult
        /// values and also serve as the form's Accept and Cancel buttons, and the Shown and
        /// FormClosing handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureGroupRescanStatusDialog));
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::AM.Dialogs.WaitForm1), true, true);
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.btnExportList = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridNotFound = new DevExpress.XtraGrid.GridControl();
            this.mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.removeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkBoxRemoveSignature = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.fileNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ruleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.browseColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnBrowse = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btnRemoveFromConfig = new DevExpress.XtraEditors.SimpleButton();
            this.gridUnchanged = new DevExpress.XtraGrid.GridControl();
            this.gridViewUnchanged = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridChanged = new DevExpress.XtraGrid.GridControl();
            this.gridViewChanged = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcTabActionRequired = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcGridNotFound = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnRemoveFromConfig = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabChanged = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcGridChanged = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabUnchanged = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcGridUnchanged = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnExportList = new DevExpress.XtraLayout.LayoutControlItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridNotFound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxRemoveSignature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUnchanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUnchanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabActionRequired)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridNotFound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnRemoveFromConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabUnchanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridUnchanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnExportList)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.pnlDialogLayout;
            // 
            // pnlDialogLayout
            // 
            this.pnlDialogLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlDialogLayout.Controls.Add(this.btnExportList);
            this.pnlDialogLayout.Controls.Add(this.cancelButton);
            this.pnlDialogLayout.Controls.Add(this.okButton);
            this.pnlDialogLayout.Controls.Add(this.gridNotFound);
            this.pnlDialogLayout.Controls.Add(this.btnRemoveFromConfig);
            this.pnlDialogLayout.Controls.Add(this.gridUnchanged);
            this.pnlDialogLayout.Controls.Add(this.gridChanged);
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // 
            // btnExportList
            // 
            this.btnExportList.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnExportList, "btnExportList");
            this.btnExportList.Name = "btnExportList";
            this.btnExportList.StyleController = this.pnlDialogLayout;
            this.btnExportList.Click += new System.EventHandler(this.btnExportList_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.pnlDialogLayout;
            // 
            // gridNotFound
            // 
            resources.ApplyResources(this.gridNotFound, "gridNotFound");
            this.gridNotFound.MainView = this.mainView;
            this.gridNotFound.Name = "gridNotFound";
            this.gridNotFound.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkBoxRemoveSignature,
            this.btnBrowse});
            this.gridNotFound.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            // 
            // mainView
            // 
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.removeColumn,
            this.fileNameColumn,
            this.ruleColumn,
            this.browseColumn});
            this.mainView.GridControl = this.gridNotFound;
            this.mainView.GroupCount = 1;
            this.mainView.Name = "mainView";
            this.mainView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.mainView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.mainView.OptionsCustomization.AllowFilter = false;
            this.mainView.OptionsCustomization.AllowGroup = false;
            this.mainView.OptionsFind.AllowFindPanel = false;
            this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainView.OptionsSelection.MultiSelect = true;
            this.mainView.OptionsView.ShowDetailButtons = false;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.mainView.OptionsView.ShowIndicator = false;
            this.mainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.mainView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.ruleColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // removeColumn
            // 
            resources.ApplyResources(this.removeColumn, "removeColumn");
            this.removeColumn.ColumnEdit = this.checkBoxRemoveSignature;
            this.removeColumn.FieldName = "RemoveCheckBox";
            this.removeColumn.Name = "removeColumn";
            this.removeColumn.OptionsFilter.AllowFilter = false;
            this.removeColumn.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // checkBoxRemoveSignature
            // 
            resources.ApplyResources(this.checkBoxRemoveSignature, "checkBoxRemoveSignature");
            this.checkBoxRemoveSignature.Name = "checkBoxRemoveSignature";
            this.checkBoxRemoveSignature.EditValueChanged += new System.EventHandler(this.checkBoxRemoveSignature_EditValueChanged);
            // 
            // fileNameColumn
            // 
            resources.ApplyResources(this.fileNameColumn, "fileNameColumn");
            this.fileNameColumn.FieldName = "Path";
            this.fileNameColumn.Name = "fileNameColumn";
            this.fileNameColumn.OptionsColumn.AllowEdit = false;
            // 
            // ruleColumn
            // 
            resources.ApplyResources(this.ruleColumn, "ruleColumn");
            this.ruleColumn.FieldName = "RuleName";
            this.ruleColumn.Name = "ruleColumn";
            // 
            // browseColumn
            // 
            resources.ApplyResources(this.browseColumn, "browseColumn");
            this.browseColumn.ColumnEdit = this.btnBrowse;
            this.browseColumn.FieldName = "BrowseLink";
            this.browseColumn.Name = "browseColumn";
            this.browseColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnRemoveFromConfig
            // 
            this.btnRemoveFromConfig.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRemoveFromConfig, "btnRemoveFromConfig");
            this.btnRemoveFromConfig.Name = "btnRemoveFromConfig";
            this.btnRemoveFromConfig.StyleController = this.pnlDialogLayout;
            this.btnRemoveFromConfig.Click += new System.EventHandler(this.btnRemoveFromConfig_Click);
            // 
            // gridUnchanged
            // 
            resources.ApplyResources(this.gridUnchanged, "gridUnchanged");
            this.gridUnchanged.MainView = this.gridViewUnchanged;
            this.gridUnchanged.Name = "gridUnchanged";
            this.gridUnchanged.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewUnchanged});
            // 
            // gridViewUnchanged
            // 
            this.gridViewUnchanged.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn4});
            this.gridViewUnchanged.GridControl = this.gridUnchanged;
            this.gridViewUnchanged.GroupCount = 1;
            this.gridViewUnchanged.Name = "gridViewUnchanged";
            this.gridViewUnchanged.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUnchanged.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUnchanged.OptionsBehavior.Editable = false;
            this.gridViewUnchanged.OptionsBehavior.ReadOnly = true;
            this.gridViewUnchanged.OptionsCustomization.AllowFilter = false;
            this.gridViewUnchanged.OptionsCustomization.AllowGroup = false;
            this.gridViewUnchanged.OptionsFind.AllowFindPanel = false;
            this.gridViewUnchanged.OptionsView.ShowDetailButtons = false;
            this.gridViewUnchanged.OptionsView.ShowGroupPanel = false;
            this.gridViewUnchanged.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUnchanged.OptionsView.ShowIndicator = false;
            this.gridViewUnchanged.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewUnchanged.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn4, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumn2
            // 
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "Path";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "RuleName";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridChanged
            // 
            resources.ApplyResources(this.gridChanged, "gridChanged");
            this.gridChanged.MainView = this.gridViewChanged;
            this.gridChanged.Name = "gridChanged";
            this.gridChanged.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewChanged});
            // 
            // gridViewChanged
            // 
            this.gridViewChanged.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn1});
            this.gridViewChanged.GridControl = this.gridChanged;
            this.gridViewChanged.GroupCount = 1;
            this.gridViewChanged.Name = "gridViewChanged";
            this.gridViewChanged.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewChanged.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewChanged.OptionsBehavior.Editable = false;
            this.gridViewChanged.OptionsBehavior.ReadOnly = true;
            this.gridViewChanged.OptionsCustomization.AllowFilter = false;
            this.gridViewChanged.OptionsCustomization.AllowGroup = false;
            this.gridViewChanged.OptionsFind.AllowFindPanel = false;
            this.gridViewChanged.OptionsView.ShowDetailButtons = false;
            this.gridViewChanged.OptionsView.ShowGroupPanel = false;
            this.gridViewChanged.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewChanged.OptionsView.ShowIndicator = false;
            this.gridViewChanged.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewChanged.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumn1, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "Path";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "RuleName";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabControl,
            this.lcCancelButton,
            this.lcOkButton,
            this.lcEmptySpaceItem1,
            this.lcBtnExportList});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(644, 461);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTabControl
            // 
            resources.ApplyResources(this.lcTabControl, "lcTabControl");
            this.lcTabControl.Location = new System.Drawing.Point(0, 0);
            this.lcTabControl.Name = "lcTabControl";
            this.lcTabControl.SelectedTabPage = this.lcTabActionRequired;
            this.lcTabControl.SelectedTabPageIndex = 0;
            this.lcTabControl.Size = new System.Drawing.Size(624, 414);
            this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabActionRequired,
            this.lcTabChanged,
            this.lcTabUnchanged});
            // 
            // lcTabActionRequired
            // 
            this.lcTabActionRequired.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGridNotFound,
            this.lcBtnRemoveFromConfig});
            this.lcTabActionRequired.Location = new System.Drawing.Point(0, 0);
            this.lcTabActionRequired.Name = "lcTabActionRequired";
            this.lcTabActionRequired.Size = new System.Drawing.Size(600, 368);
            resources.ApplyResources(this.lcTabActionRequired, "lcTabActionRequired");
            // 
            // lcGridNotFound
            // 
            this.lcGridNotFound.Control = this.gridNotFound;
            this.lcGridNotFound.Location = new System.Drawing.Point(0, 0);
            this.lcGridNotFound.Name = "lcGridNotFound";
            this.lcGridNotFound.Size = new System.Drawing.Size(600, 341);
            resources.ApplyResources(this.lcGridNotFound, "lcGridNotFound");
            this.lcGridNotFound.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcGridNotFound.TextSize = new System.Drawing.Size(447, 13);
            // 
            // lcBtnRemoveFromConfig
            // 
            this.lcBtnRemoveFromConfig.Control = this.btnRemoveFromConfig;
            this.lcBtnRemoveFromConfig.Location = new System.Drawing.Point(0, 341);
            this.lcBtnRemoveFromConfig.Name = "lcBtnRemoveFromConfig";
            this.lcBtnRemoveFromConfig.Size = new System.Drawing.Size(600, 27);
            resources.ApplyResources(this.lcBtnRemoveFromConfig, "lcBtnRemoveFromConfig");
            this.lcBtnRemoveFromConfig.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnRemoveFromConfig.TextVisible = false;
            // 
            // lcTabChanged
            // 
            this.lcTabChanged.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGridChanged});
            this.lcTabChanged.Location = new System.Drawing.Point(0, 0);
            this.lcTabChanged.Name = "lcTabChanged";
            this.lcTabChanged.Size = new System.Drawing.Size(600, 368);
            resources.ApplyResources(this.lcTabChanged, "lcTabChanged");
            // 
            // lcGridChanged
            // 
            this.lcGridChanged.Control = this.gridChanged;
            this.lcGridChanged.Location = new System.Drawing.Point(0, 0);
            this.lcGridChanged.Name = "lcGridChanged";
            this.lcGridChanged.Size = new System.Drawing.Size(600, 368);
            resources.ApplyResources(this.lcGridChanged, "lcGridChanged");
            this.lcGridChanged.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcGridChanged.TextSize = new System.Drawing.Size(447, 13);
            // 
            // lcTabUnchanged
            // 
            this.lcTabUnchanged.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGridUnchanged});
            this.lcTabUnchanged.Location = new System.Drawing.Point(0, 0);
            this.lcTabUnchanged.Name = "lcTabUnchanged";
            this.lcTabUnchanged.Size = new System.Drawing.Size(600, 368);
            resources.ApplyResources(this.lcTabUnchanged, "lcTabUnchanged");
            // 
            // lcGridUnchanged
            // 
            this.lcGridUnchanged.Control = this.gridUnchanged;
            this.lcGridUnchanged.Location = new System.Drawing.Point(0, 0);
            this.lcGridUnchanged.Name = "lcGridUnchanged";
            this.lcGridUnchanged.Size = new System.Drawing.Size(600, 368);
            resources.ApplyResources(this.lcGridUnchanged, "lcGridUnchanged");
            this.lcGridUnchanged.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcGridUnchanged.TextSize = new System.Drawing.Size(447, 13);
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(545, 414);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new System.Drawing.Point(466, 414);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // lcEmptySpaceItem1
            // 
            this.lcEmptySpaceItem1.AllowHotTrack = false;
            this.lcEmptySpaceItem1.Location = new System.Drawing.Point(79, 414);
            this.lcEmptySpaceItem1.Name = "lcEmptySpaceItem1";
            this.lcEmptySpaceItem1.Size = new System.Drawing.Size(387, 27);
            resources.ApplyResources(this.lcEmptySpaceItem1, "lcEmptySpaceItem1");
            this.lcEmptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnExportList
            // 
            this.lcBtnExportList.Control = this.btnExportList;
            this.lcBtnExportList.Location = new System.Drawing.Point(0, 414);
            this.lcBtnExportList.Name = "lcBtnExportList";
            this.lcBtnExportList.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcBtnExportList, "lcBtnExportList");
            this.lcBtnExportList.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnExportList.TextVisible = false;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // SignatureGroupRescanStatusDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlDialogLayout);
            this.Icon = DialogResources.Active_signature_16;
            this.MinimizeBox = false;
            this.Name = "SignatureGroupRescanStatusDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SignatureGroupRescanStatusDialog_FormClosing);
            this.Shown += new System.EventHandler(this.SignatureGroupRescanStatusDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridNotFound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxRemoveSignature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUnchanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewUnchanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabActionRequired)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridNotFound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnRemoveFromConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabUnchanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridUnchanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnExportList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer Methods
    }
}
