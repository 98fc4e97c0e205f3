/*
 * Reads CVE identifiers from a text file, maps them to Windows and Linux patches, shows the
 * matches in two checkable grids on separate tabs, and lists CVEs that could not be mapped. The
 * user can then save the checked patches into an existing or newly typed patch group. OnLoadAsync
 * binds each grid to its keyed list and starts the presenter with catalog tasks. OnShownAsync
 * fills the group combos. A read clears both lists, awaits the presenter's mapping, then
 * AddCvesToView filters the results into the lists and checks every row. ToggleUiState and
 * ToggleSaveButtons recompute enabled controls from list counts, Include flags and combo
 * selections, and one CancellationTokenSource is shared by both save operations.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Core.IO;
using KnownPatchType = MELRERO.Data.CatalogData.Assessment.KnownPatchType;
using LinuxPatchType = MELRERO.Engines.Policy.Capabilities.LinuxPatch.PatchType;
using static MELRERO.CatalogData.CatalogDataController;
using static MELRERO.Protect.Forms.Main.CveImportPresenter;
using static MELRERO.Protect.Forms.SummaryViews.PatchViewStatePresenter;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed class ImportCveForm : STForm
    {
        #region Fields

        private string _defaultGroupName;
        private Main.CveImportPresenter _presenter;
        /// <summary>
        /// Set to true the first time any save reports success and never reset, so a later click
        /// that saves nothing does not hide an earlier save from the caller reading
        /// SavedAtLeastOneGroup.
        /// </summary>
        private bool _savedAtLeastOneGroup;
        /// <summary>
        /// Placed first in both group combos by BuildPatchGroupNameList; its ToString supplies the
        /// prompt text, and ToggleSaveButtons compares the selected item to this instance by
        /// reference to block saving.
        /// </summary>
        private readonly NoUserSelectionSentry _noUserSelectionSentry = new NoUserSelectionSentry(FormResources.SelectOrCreatePatchGroupTitle);

        /// <summary>
        /// Backing store for the Linux grid, keyed by each item's Guid UniqueId; ShowLinuxResult
        /// refills it and the check buttons flip Include on its items.
        /// </summary>
        private readonly ConcurrentFastBindingList<System.Guid, PatchItem> _patchesLinux =
            new ConcurrentFastBindingList<System.Guid, PatchItem>(p => p.UniqueId);
        /// <summary>
        /// Backing store for the Windows grid, keyed by PatchCompositeKey; ShowWindowsResult
        /// refills it.
        /// </summary>
        private readonly ConcurrentFastBindingList<PatchCompositeKey, PatchComposite> _patchesWindows =
            new ConcurrentFastBindingList<PatchCompositeKey, PatchComposite>(f => f.UniqueId);

        /// <summary>
        /// Token passed to both save calls; BtnCancelClick cancels it, and Dispose disposes it and
        /// sets it to null, which is why BtnCancelClick uses a null-conditional call.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        #endregion

        #region Constructors

        public ImportCveForm()
        {
            InitializeComponent();
            // Standard edit style lets the user type a group name instead of only picking a listed
            // one; the typed text arrives as EditValue and is read by GetSelectedPatchGroupName.
            cmbPatchGroupsLinux.Properties.TextEditStyle = cmbPatchGroupsWindows.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            HelpRequested += ImportCveFormHelpRequested;
        }

        /// <summary>
        /// The name is preselected in both combos once by PopulatePatchGroupsAsync, which then
        /// clears it so later refills do not reapply it.
        /// </summary>
        public ImportCveForm(string defaultGroupName)
            : this()
        {
            _defaultGroupName = defaultGroupName;
        }

        #endregion

        #region Properties

        internal bool SavedAtLeastOneGroup => _savedAtLeastOneGroup;

        #endregion

        #region Methods

        /// <summary>
        /// Restores user grid layouts from their per-grid store keys; SaveLayout writes them back.
        /// </summary>
        protected override void LoadLayout()
        {
            gdPatchesWindows.LoadLayout(LayoutConfigurationStore.ImportCveWindows);
            gdPatchesLinux.LoadLayout(LayoutConfigurationStore.ImportCveLinux);
        }

        /// <summary>
        /// Grids are bound to the keyed lists before any data exists, so later Replace calls only
        /// need a RefreshDataSource. The presenter receives the catalog lookups as running tasks
        /// that are not awaited here, letting them proceed while the form is shown.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            navOS.SelectedTabPage = tpWindows;

            gdPatchesWindows.SetDefaultAppearance();
            gdPatchesWindows.SetDefaultColumnValues();
            gvPatchesWindows.CustomColumnSort += GvWinCustomColumnSort;
            gvPatchesWindows.CustomDrawCell += GvWinCustomDrawCell;
            gvPatchesWindows.CustomDrawGroupRow += GvWinCustomDrawGroupRow;
            gdPatchesWindows.Bind(_patchesWindows);

            gdPatchesLinux.SetDefaultAppearance();
            gdPatchesLinux.SetDefaultColumnValues();
            gdPatchesLinux.Bind(_patchesLinux);

            miWindowsExport.ItemClick += MiWindowsExportItemClick;
            miLinuxExport.ItemClick += MiLinuxExportItemClick;

            _presenter = new Main.CveImportPresenter(
                FindWindowsPatchCatalogAsync(StateEventAggregator.Default, CancellationToken.None),
                FindLinuxPatchCatalogAsync(StateEventAggregator.Default, CancellationToken.None),
                CreateCveImportViewStateAsync());

            // Everything that needs mapped data starts disabled; ToggleUiState then re-enables
            // only what the current, still empty, state allows.
            txtUnmapped.Enabled = lcUnmapped.Enabled = pnlWindows.Enabled = pnlLinux.Enabled = lcBtnReadFile.Enabled = false;

            ToggleUiState();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Group combos are filled after the form is shown, and only then is the busy indicator
        /// stopped and focus moved to the file box; ConfigureAwait(true) keeps the continuation on
        /// the UI thread.
        /// </summary>
        protected override async Task OnShownAsync()
        {
            await PopulatePatchGroupsAsync().ConfigureAwait(true);
            ToggleUIWhileLoading(true);
        }

        protected override void SaveLayout()
        {
            gdPatchesWindows.SaveLayout();
            gdPatchesLinux.SaveLayout();
        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            miWindowsExport.SetImage(SvgImages.Export);
            miLinuxExport.SetImage(SvgImages.Export);

            SetColumnFieldNames();
            SetGridFormatRules();
        }

        protected override void SetWindowSizeAndLocation()
        {
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 90);
        }

        /// <summary>
        /// True means loading has finished: the indicator stops and the file path box takes focus;
        /// false starts the indicator.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                StopBusyIndicator();
                txtFile.Focus();
                return;
            }

            StartBusyIndicator();
        }

        /// <summary>
        /// The finally block checks every mapped patch and refreshes control state even if one of
        /// the Show methods throws, so the grids never stay disabled over partial data.
        /// </summary>
        private void AddCvesToView(CveImportResultBatch resultBatch)
        {
            Send(() =>
            {
                try
                {
                    ShowWindowsResult(resultBatch.WindowsResult);
                    ShowLinuxResult(resultBatch.LinuxResult);
                    ShowUnmappedResult(resultBatch);
                }
                finally
                {
                    CheckAllLinux();
                    CheckAllWindows();
                    
                    ToggleUiState();
                }
            });
        }

        /// <summary>
        /// Only rows with Include set are saved, snapshotted into an array before the await so
        /// later checkbox changes cannot alter the batch. Cancellation is logged rather than shown,
        /// and the success message appears only when the save reports that something was written.
        /// </summary>
        private async void BtnAddLinuxClick(object sender, EventArgs e)
        {
            string selectedPatchGroupName = GetSelectedPatchGroupName(cmbPatchGroupsLinux.EditValue).Chop(255);
            PatchItem[] patchesToAdd = _patchesLinux.Where(p => p.Include).ToArray();

            try
            {
                bool anySaved = await SaveLinuxPatchGroupAsync(this, selectedPatchGroupName, patchesToAdd, _cts.Token).ConfigureAwait(true);
                _savedAtLeastOneGroup |= anySaved;
                if (anySaved)
                {
                    STMessageBox.ShowInformation(this, FormResources.ImportedCVEs, string.Format(CultureInfo.CurrentCulture, FormResources.XSavedSuccessfully_1, selectedPatchGroupName));
                }
            }
            catch (TaskCanceledException ex)
            {
                Trace.Out().Error(ex);
            }
            catch (OperationCanceledException ex)
            {
                Trace.Out().Error(ex);
            }
        }

        /// <summary>
        /// Windows counterpart of BtnAddLinuxClick, with the same snapshot of included rows, name
        /// trimming, flag accumulation and cancellation logging.
        /// </summary>
        private async void BtnAddWindowsClick(object sender, EventArgs e)
        {
            string selectedPatchGroupName = GetSelectedPatchGroupName(cmbPatchGroupsWindows.EditValue).Chop(255);
            PatchComposite[] patchesToAdd = _patchesWindows.Where(p => p.Include).ToArray();

            try
            {
                bool anySaved = await SaveWindowsPatchGroupAsync(this, selectedPatchGroupName, patchesToAdd, _cts.Token).ConfigureAwait(true);
                _savedAtLeastOneGroup |= anySaved;
                if (anySaved)
                {
                    STMessageBox.ShowInformation(this, FormResources.ImportedCVEs, string.Format(CultureInfo.CurrentCulture, FormResources.XSavedSuccessfully_1, selectedPatchGroupName));
                }
            }
            catch (TaskCanceledException ex)
            {
                Trace.Out().Error(ex);
            }
            catch (OperationCanceledException ex)
            {
                Trace.Out().Error(ex);
            }
        }

        /// <summary>
        /// Cancels any pending save before closing so its awaited call can end with a cancellation
        /// exception, which the Add handlers log.
        /// </summary>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            _cts?.Cancel();
            Close();
        }

        private void BtnCheckAllWindowsItemClick(object sender, EventArgs e)
        {
            CheckAllWindows();
        }

        /// <summary>
        /// An empty name means the dialog was dismissed. Setting Text first raises TextChanged, so
        /// ToggleUiState runs before the read is triggered.
        /// </summary>
        private void BtnFileBrowseClick(object sender, EventArgs e)
        {
            string fileName = FileDialogExtensions.OpenFile(true, FormResources.TextFilesCvesFileFilter, 0, FormResources.ImportCvesFromAFile);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            txtFile.Text = fileName;
            btnReadFile.PerformClick();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.ImportCvesPatchGroup);
        }

        private void BtnNixCheckAllClick(object sender, EventArgs e)
        {
            CheckAllLinux();
        }

        /// <summary>
        /// Include is changed directly on the items, so the grid is refreshed to redraw the
        /// checkboxes, and ToggleSaveButtons then disables Linux Add because no row is included.
        /// </summary>
        private void BtnNixUncheckAllClick(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                foreach (PatchItem patch in _patchesLinux)
                {
                    patch.Include = false;
                }

                gdPatchesLinux.RefreshDataSource();
                ToggleSaveButtons();
            }
        }

        /// <summary>
        /// Both lists and the unmapped box are cleared before reading, so a null CVE set, which
        /// ends the read early, leaves an empty view rather than results from the previous file.
        /// The overlay covers the panel for the whole read and mapping.
        /// </summary>
        private async void BtnReadFileClick(object sender, EventArgs e)
        {
            using (new Overlay(pnlBackground))
            {
                _patchesLinux.Clear();
                gdPatchesLinux.RefreshDataSource();
                _patchesWindows.Clear();
                gdPatchesWindows.RefreshDataSource();
                txtUnmapped.Clear();

                ISet<string> cves = await FindCvesFromFileAsync(this, txtFile.Text.Trim()).ConfigureAwait(true);
                if (cves == null)
                {
                    return;
                }


                // The set is handed over as a read-only collection; the returned batch carries the
                // Windows, Linux, valid and invalid results that AddCvesToView displays.
                CveImportResultBatch resultBatch = await _presenter.MapCvesToPatchesAsync(cves.AsReadOnlyCollection()).ConfigureAwait(true);

                AddCvesToView(resultBatch);
            }
        }

        /// <summary>
        /// Windows counterpart of BtnNixUncheckAllClick.
        /// </summary>
        private void BtnUncheckAllWindowsItemClick(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                foreach (PatchComposite patch in _patchesWindows)
                {
                    patch.Include = false;
                }

                gdPatchesWindows.RefreshDataSource();
                ToggleSaveButtons();
            }
        }

        /// <summary>
        /// Writes the unmapped list as UTF-8 to a temporary path with .txt appended, then opens
        /// that file in Notepad.
        /// </summary>
        private void BtnViewUnmappedInNotepadClick(object sender, EventArgs e)
        {
            string path = Path.GetTempFileName() + ".txt";
            File.WriteAllText(path, txtUnmapped.SelectValues().ToString(), System.Text.Encoding.UTF8);
            IOExtensions.OpenFileInNotepad(path);
        }

        /// <summary>
        /// For example, groups "A" and "B" produce [sentinel, "A", "B"]; the capacity of Count + 1
        /// covers the sentinel.
        /// </summary>
        private IReadOnlyList<object> BuildPatchGroupNameList(IReadOnlyCollection<string> patchGroupNames)
        {
            var output = new List<object>(patchGroupNames.Count + 1) { _noUserSelectionSentry };
            output.AddRange(patchGroupNames);
            return output;
        }

        /// <summary>
        /// Marks every Linux row as included; AddCvesToView calls this so each new result set
        /// starts fully checked.
        /// </summary>
        private void CheckAllLinux()
        {
            using (new WaitCursor())
            {
                foreach (PatchItem patch in _patchesLinux)
                {
                    patch.Include = true;
                }

                gdPatchesLinux.RefreshDataSource();
                ToggleSaveButtons();
            }
        }

        private void CheckAllWindows()
        {
            using (new WaitCursor())
            {
                foreach (PatchComposite patch in _patchesWindows)
                {
                    patch.Include = true;
                }

                gdPatchesWindows.RefreshDataSource();
                ToggleSaveButtons();
            }
        }

        /// <summary>
        /// The lists hold only the filtered items, so toggling the security-only box re-filters
        /// from the presenter's last full results instead of the current list contents.
        /// </summary>
        private void ChkIncludeNonSecurityCheckedChanged(object sender, EventArgs e)
        {
            ShowWindowsResult(_presenter.WindowsResult);
            ShowLinuxResult(_presenter.LinuxResult);
        }

        private void CmbPatchGroupsLinuxEditValueChanged(object sender, EventArgs e)
        {
            ToggleSaveButtons();
        }

        private void CmbPatchGroupsWindowsEditValueChanged(object sender, EventArgs e)
        {
            ToggleSaveButtons();
        }

        private void GdPatchesLinMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetLinuxMenuStateAndShow();
            }
        }

        private void GdPatchesWinMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetWindowsMenuStateAndShow();
            }
        }

        /// <summary>
        /// Typed or listed names arrive as strings and are trimmed; any other value, such as the
        /// sentinel, falls back to ToString.
        /// </summary>
        private static string GetSelectedPatchGroupName(object editValue)
        {
            return editValue is string s ? s.Trim() : editValue.ToString();
        }

        /// <summary>
        /// Columns use ColumnSortMode.Custom, so sorting and drawing are handed to the Windows
        /// grid's own handlers.
        /// </summary>
        private void GvWinCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            gdPatchesWindows.CustomColumnSort(e);
        }

        private void GvWinCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdPatchesWindows.CustomDrawCell(e);
        }

        private void GvWinCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdPatchesWindows.CustomDrawGroupRow(e);
        }

        private void ImportCveFormHelpRequested(object sender, HelpEventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.ImportCvesPatchGroup);
        }

        private void MiLinuxExportItemClick(object sender, ItemClickEventArgs e)
        {
            GridExportPresenter.ExportPatches(FindForm(), gvPatchesLinux, GridExportType.All);
        }

        private void MiWindowsExportItemClick(object sender, ItemClickEventArgs e)
        {
            GridExportPresenter.ExportPatches(FindForm(), gvPatchesWindows, GridExportType.All);
        }

        /// <summary>
        /// Change handlers are detached while the combos are filled and the default name is
        /// applied, so those changes do not run ToggleSaveButtons; the finally block reattaches
        /// them even if a lookup throws.
        /// </summary>
        private async Task PopulatePatchGroupsAsync()
        {
            try
            {
                cmbPatchGroupsWindows.EditValueChanged -= CmbPatchGroupsWindowsEditValueChanged;
                cmbPatchGroupsLinux.EditValueChanged -= CmbPatchGroupsLinuxEditValueChanged;

                IReadOnlyList<MELRERO.UI.Controllers.Patches.PatchGroupItem> winPatchGroups = await MELRERO.UI.Controllers.Patches.PatchGroupController.FindAllSummariesAsync().ConfigureAwait(true);
                cmbPatchGroupsWindows.Fill(BuildPatchGroupNameList(winPatchGroups.Select(pg => pg.Name).ToArray()));

                IReadOnlyList<MELRERO.UI.Controllers.Nix.PatchGroupItem> nixPatchGroups = await MELRERO.UI.Controllers.Nix.PatchGroupController.FindAllAsync().ConfigureAwait(true);
                cmbPatchGroupsLinux.Fill(BuildPatchGroupNameList(nixPatchGroups.Select(pg => pg.Name).ToArray()));

                if (!string.IsNullOrEmpty(_defaultGroupName))
                {
                    SelectDefaultGroupName(cmbPatchGroupsWindows);
                    SelectDefaultGroupName(cmbPatchGroupsLinux);
                    _defaultGroupName = null;
                }
            }
            finally
            {
                cmbPatchGroupsWindows.EditValueChanged += CmbPatchGroupsWindowsEditValueChanged;
                cmbPatchGroupsLinux.EditValueChanged += CmbPatchGroupsLinuxEditValueChanged;
            }
        }

        /// <summary>
        /// PostEditor commits the in-place checkbox value to the item's Include before
        /// ToggleSaveButtons reads it; without it the Add button would lag one click behind.
        /// </summary>
        private void RepositoryItemNixCheckChanged(object sender, EventArgs e)
        {
            gvPatchesLinux.PostEditor();
            ToggleSaveButtons();
        }

        private void RepositoryItemWindowsCheckChanged(object sender, EventArgs e)
        {
            gvPatchesWindows.PostEditor();
            ToggleSaveButtons();
        }

        /// <summary>
        /// Binds each column to an item property by name; a renamed property would leave its column
        /// empty without an error.
        /// </summary>
        private void SetColumnFieldNames()
        {
            colWindowsInclude.FieldName = "Include";
            colBulletinId.FieldName = "BulletinId";
            colKB.FieldName = "KB";
            colReplacedBy.FieldName = "ReplacedByBulletin";
            colCves.FieldName = "CvesFormatted";
            colBulletinReleaseDate.FieldName = "BulletinReleaseDate";
            colVendorSeverity.FieldName = "VendorSeverity";
            colBulletinTitle.FieldName = "BulletinTitle";
            colHighestCvssScore.FieldName = "CvssHighest";
            colWinPatchType.FieldName = "PatchTypeDescription";

            colLinuxInclude.FieldName = "Include";
            colNotifications.FieldName = "Notifications";
            colPatchName.FieldName = "PatchName";
            colDistributionName.FieldName = "SourceContentName";
            colIssuedDate.FieldName = "IssuedDate";

            colLinuxPatchType.FieldName = "PatchType";
            colLinuxReplacedBy.FieldName = "ReplacedBy";
            colLinuxEditions.FieldName = "PlatformEditions";
            colCvssScoreHighestLinux.FieldName = "CvssHighest";
            colLinuxCVEs.FieldName = "Cves";
        }

        /// <summary>
        /// Rules are cleared first so repeated calls do not stack. A highest CVSS score of 7.0 or
        /// more gets a red fill, and a score such as 5.5, between 4.0 and 6.9, gets a yellow fill.
        /// </summary>
        private void SetGridFormatRules()
        {
            gvPatchesWindows.FormatRules.Clear();
            gvPatchesWindows.ApplyRedFillRule(colHighestCvssScore, FormatCondition.GreaterOrEqual, 7d);
            gvPatchesWindows.ApplyYellowFillBetweenRule(colHighestCvssScore, 4.0, 6.9);

            gvPatchesLinux.FormatRules.Clear();
            gvPatchesLinux.ApplyRedFillRule(colCvssScoreHighestLinux, FormatCondition.GreaterOrEqual, 7d);
            gvPatchesLinux.ApplyYellowFillBetweenRule(colCvssScoreHighestLinux, 4.0, 6.9);
        }

        /// <summary>
        /// The context menu is shown only when at least one row is selected; otherwise the
        /// right-click does nothing.
        /// </summary>
        private void SetLinuxMenuStateAndShow()
        {
            IReadOnlyCollection<PatchItem> patchesSelected = gdPatchesLinux.GetSelectedEntities<System.Guid, PatchItem>();
            if (patchesSelected.Count == 0)
            {
                return;
            }

            bool exportEnabled = patchesSelected.Count > 0;

            miLinuxExport.SetVisibility(exportEnabled);
            
            cmLinux.ShowPopup(Control.MousePosition);
        }

        private void SetWindowsMenuStateAndShow()
        {
            IReadOnlyCollection<PatchComposite> patchesSelected = gdPatchesWindows.GetSelectedEntities<PatchCompositeKey, PatchComposite>();
            if (patchesSelected.Count == 0)
            {
                return;
            }

            bool exportEnabled = patchesSelected.Count > 0;

            miWindowsExport.SetVisibility(exportEnabled);
            
            cmWindows.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// With the security-only box clear, every mapped Linux patch is kept; when checked, only
        /// patches whose PatchTypeValue is Security remain. The tab caption shows the count after
        /// filtering.
        /// </summary>
        private void ShowLinuxResult(CveImportResult<PatchItem> result)
        {
            bool onlySecurity = chkOnlySecurity.Checked;
            var patchesToAdd = result.PatchIdentifiers.Where(patch => !onlySecurity || patch.PatchTypeValue == LinuxPatchType.Security);
            _patchesLinux.Replace(patchesToAdd, false);

            tpLinux.Text = string.Format(CultureInfo.CurrentCulture, FormResources.MatchingLinuxPatches_1, _patchesLinux.Count);
            
            gdPatchesLinux.RefreshDataSource();
        }

        /// <summary>
        /// Invalid CVEs are sorted with LogicalStringComparer before display. The error box appears
        /// only when both the valid and invalid sets are null or empty, meaning the file yielded no
        /// CVEs at all.
        /// </summary>
        private void ShowUnmappedResult(CveImportResultBatch resultBatch)
        {            
            bool noMatchingCves = resultBatch.ValidCves == null || resultBatch.ValidCves.Count == 0;
            bool noUnmappedCves = resultBatch.InvalidCves == null || resultBatch.InvalidCves.Count == 0;

            if (noUnmappedCves)
            {
                txtUnmapped.Clear();
            }
            else
            {
                txtUnmapped.AddRange(resultBatch.InvalidCves.OrderBy(s => s, LogicalStringComparer.Default));
                txtUnmapped.ScrollToTop();
            }

            btnViewInNotepad.Enabled = !noUnmappedCves;

            if (noMatchingCves && noUnmappedCves)
            {
                STMessageBox.ShowError(this, FormResources.NoCvesFound, Text);
            }
        }

        /// <summary>
        /// Same filter as the Linux view, but tested against KnownPatchType.Security on PatchType.
        /// </summary>
        private void ShowWindowsResult(CveImportResult<PatchComposite> result)
        {
            bool onlySecurity = chkOnlySecurity.Checked;
            var patchesToAdd = result.PatchIdentifiers.Where(patch => !onlySecurity || patch.PatchType == KnownPatchType.Security);
            _patchesWindows.Replace(patchesToAdd, false);

            tpWindows.Text = string.Format(CultureInfo.CurrentCulture, FormResources.MatchingWindowsPatches_1, _patchesWindows.Count);
            
            gdPatchesWindows.RefreshDataSource();
        }

        /// <summary>
        /// An Add button is enabled only when its list has at least one included row and its combo
        /// holds a real group name.
        /// </summary>
        private void ToggleSaveButtons()
        {
            // Rejects the sentinel by reference and any blank or whitespace-only typed name.
            bool IsPatchGroupSelectionValid(ComboBoxEdit comboBox)
            {
                if (comboBox.SelectedItem == _noUserSelectionSentry)
                {
                    return false;
                }

                return !string.IsNullOrWhiteSpace(comboBox.EditValue?.ToString());
            }

            btnWindowsAdd.Enabled = _patchesWindows.Any(p => p.Include) && IsPatchGroupSelectionValid(cmbPatchGroupsWindows);
            btnLinuxAdd.Enabled = _patchesLinux.Any(p => p.Include) && IsPatchGroupSelectionValid(cmbPatchGroupsLinux);
        }

        /// <summary>
        /// Run through Send. Every state is derived from current data: the filter box needs any
        /// mapped patch, the unmapped area needs invalid CVEs from the presenter, and each OS panel
        /// and combo needs patches of that OS. The read button needs a non-blank path to an
        /// existing file.
        /// </summary>
        private void ToggleUiState()
        {
            Send(() =>
            {
                chkOnlySecurity.Enabled = _patchesWindows.Count > 0 || _patchesLinux.Count > 0;

                txtUnmapped.Enabled = lcUnmapped.Enabled = _presenter?.InvalidCves != null && _presenter.InvalidCves.Count > 0;

                pnlWindows.Enabled = _patchesWindows.Count > 0;
                pnlLinux.Enabled = _patchesLinux.Count > 0;

                btnReadFile.Enabled = lcBtnReadFile.Enabled = !string.IsNullOrWhiteSpace(txtFile.Text) && File.Exists(txtFile.Text);

                cmbPatchGroupsWindows.Enabled = _patchesWindows.Count > 0;
                cmbPatchGroupsLinux.Enabled = _patchesLinux.Count > 0;

                ToggleSaveButtons();
            });
        }

        private void TxtFileTextChanged(object sender, EventArgs e)
        {
            ToggleUiState();
        }

        /// <summary>
        /// SetCanceled runs whether or not disposing; the token source and presenter are released
        /// only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();

            if (disposing)
            {
                if (_cts != null)
                {
                    _cts.Dispose();
                    _cts = null;
                }

                _presenter = null;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Uses an exact, case-sensitive match among the string items; when none matches, the name
        /// is placed in the edit box as a new group name to be created on save.
        /// </summary>
        private void SelectDefaultGroupName(ComboBoxEdit combo)
        {
            string match = combo.Properties.Items.OfType<string>().FirstOrDefault((string item) => item == _defaultGroupName);
            if (match != null)
            {
                combo.SelectedIndex = combo.Properties.Items.IndexOf(match);
                return;
            }

            combo.EditValue = _defaultGroupName;
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private STTextBox txtFile;
        private STSimpleButton btnClose;
        private STLayoutControl pnlBackground;
        private STLayoutControlGroup grpBackground;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtFile;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private STSimpleButton btnFileBrowse;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnFileBrowse;
        private STComboBox cmbPatchGroupsWindows;
        private STSimpleButton btnReadFile;
        private STSimpleButton btnViewInNotepad;
        private STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnClose;
        private SummaryViews.PatchCompositeGrid gdPatchesWindows;
        private STGridView gvPatchesWindows;
        private STGridColumn colBulletinId;
        private STGridColumn colKB;
        private STGridColumn colVendorSeverity;
        private STGridColumn colHighestCvssScore;
        private STGridColumn colCves;
        private STGridColumn colBulletinReleaseDate;
        private STGridColumn colBulletinTitle;
        private STGridColumn colReplacedBy;
        private STSimpleButton btnWinCheckAll;
        private STGridColumn colWindowsInclude;
        private RepositoryItemCheckEdit repoWinCheck;
        private STSimpleButton btnWinUncheckAll;
        private NixPatchGrid gdPatchesLinux;
        private STGridView gvPatchesLinux;
        private STGridColumn colNotifications;
        private STGridColumn colDistributionName;
        private STGridColumn colPatchName;
        private STGridColumn colIssuedDate;
        private STGridColumn colLinuxInclude;
        private RepositoryItemCheckEdit repoNixCheck;
        private STSimpleButton btnLinuxUncheckAll;
        private STSimpleButton btnLinuxCheckAll;
        private ScrollingStatusControl txtUnmapped;
        private STSimpleButton btnWindowsAdd;
        private STSimpleButton btnLinuxAdd;
        private STComboBox cmbPatchGroupsLinux;
        private STTabControl navOS;
        private DevExpress.XtraTab.XtraTabPage tpWindows;
        private DevExpress.XtraTab.XtraTabPage tpLinux;
        private STLayoutControl pnlWindows;
        private STLayoutControlGroup grpWindows;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbPatchGroupsWindows;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnWindowsAdd;
        private DevExpress.XtraLayout.LayoutControlItem lcGdPatchesWin;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnWinCheckAll;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnWinUncheckAll;
        private STLayoutControl pnlLinux;
        private STLayoutControlGroup grpLinux;
        private DevExpress.XtraLayout.LayoutControlItem lcGdPatchesLinux;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnLinCheckAll;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnLinUncheckAll;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbPatchGroupsLinux;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnLinuxAdd;
        private STCheckBox chkOnlySecurity;
        private STGridColumn colWinPatchType;
        private STGridColumn colLinuxPatchType;
        private STGridColumn colLinuxReplacedBy;
        private STGridColumn colLinuxEditions;
        private STGridColumn colLinuxCVEs;
        private STGridColumn colCvssScoreHighestLinux;
        private STSplitContainer splitCve;
        private DevExpress.XtraLayout.LayoutControlItem lcSplitCve;
        private STLayoutControl pnlMappedCves;
        private STLayoutControlGroup grpMappedCves;
        private DevExpress.XtraLayout.LayoutControlItem lcNavOS;
        private DevExpress.XtraLayout.LayoutControlItem lcChkOnlySecurity;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnReadFile;
        private STLayoutControl pnlInvalidCves;
        private STLayoutControlGroup grpInvalidCves;
        private DevExpress.XtraLayout.LayoutControlItem lcViewInNotepad;
        private DevExpress.XtraLayout.LayoutControlItem lcUnmapped;
        private STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem miWindowsExport;
        private DevExpress.XtraBars.PopupMenu cmWindows;
        private DevExpress.XtraBars.BarButtonItem miLinuxExport;
        private DevExpress.XtraBars.PopupMenu cmLinux;

        /// <summary>
        /// Builds the control tree and attaches the read, browse, add, check-all, checkbox, combo,
        /// mouse and close handlers used by the methods above; the export menu items are attached
        /// in OnLoadAsync instead.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCveForm));
            splitCve = new STSplitContainer();
            pnlMappedCves = new STLayoutControl();
            btnReadFile = new STSimpleButton();
            chkOnlySecurity = new STCheckBox();
            navOS = new STTabControl();
            tpWindows = new DevExpress.XtraTab.XtraTabPage();
            pnlWindows = new STLayoutControl();
            btnWinUncheckAll = new STSimpleButton();
            btnWinCheckAll = new STSimpleButton();
            gdPatchesWindows = new SummaryViews.PatchCompositeGrid();
            gvPatchesWindows = new STGridView();
            colWindowsInclude = new STGridColumn();
            repoWinCheck = new RepositoryItemCheckEdit();
            colBulletinId = new STGridColumn();
            colKB = new STGridColumn();
            colVendorSeverity = new STGridColumn();
            colHighestCvssScore = new STGridColumn();
            colCves = new STGridColumn();
            colBulletinReleaseDate = new STGridColumn();
            colBulletinTitle = new STGridColumn();
            colReplacedBy = new STGridColumn();
            colWinPatchType = new STGridColumn();
            btnWindowsAdd = new STSimpleButton();
            cmbPatchGroupsWindows = new STComboBox();
            grpWindows = new STLayoutControlGroup();
            lcGdPatchesWin = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnWinCheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnWinUncheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            lcCmbPatchGroupsWindows = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnWindowsAdd = new DevExpress.XtraLayout.LayoutControlItem();
            tpLinux = new DevExpress.XtraTab.XtraTabPage();
            pnlLinux = new STLayoutControl();
            btnLinuxAdd = new STSimpleButton();
            gdPatchesLinux = new NixPatchGrid();
            gvPatchesLinux = new STGridView();
            colLinuxInclude = new STGridColumn();
            repoNixCheck = new RepositoryItemCheckEdit();
            colNotifications = new STGridColumn();
            colDistributionName = new STGridColumn();
            colPatchName = new STGridColumn();
            colCvssScoreHighestLinux = new STGridColumn();
            colLinuxCVEs = new STGridColumn();
            colIssuedDate = new STGridColumn();
            colLinuxReplacedBy = new STGridColumn();
            colLinuxEditions = new STGridColumn();
            colLinuxPatchType = new STGridColumn();
            cmbPatchGroupsLinux = new STComboBox();
            btnLinuxCheckAll = new STSimpleButton();
            btnLinuxUncheckAll = new STSimpleButton();
            grpLinux = new STLayoutControlGroup();
            lcGdPatchesLinux = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnLinCheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnLinUncheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            lcCmbPatchGroupsLinux = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnLinuxAdd = new DevExpress.XtraLayout.LayoutControlItem();
            grpMappedCves = new STLayoutControlGroup();
            lcNavOS = new DevExpress.XtraLayout.LayoutControlItem();
            lcChkOnlySecurity = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnReadFile = new DevExpress.XtraLayout.LayoutControlItem();
            pnlInvalidCves = new STLayoutControl();
            txtUnmapped = new ScrollingStatusControl();
            btnViewInNotepad = new STSimpleButton();
            grpInvalidCves = new STLayoutControlGroup();
            lcViewInNotepad = new DevExpress.XtraLayout.LayoutControlItem();
            lcUnmapped = new DevExpress.XtraLayout.LayoutControlItem();
            txtFile = new STTextBox();
            pnlBackground = new STLayoutControl();
            btnHelp = new STHelpButton();
            btnFileBrowse = new STSimpleButton();
            btnClose = new STSimpleButton();
            grpBackground = new STLayoutControlGroup();
            lcTxtFile = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnClose = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            lcBtnFileBrowse = new DevExpress.XtraLayout.LayoutControlItem();
            lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            lcSplitCve = new DevExpress.XtraLayout.LayoutControlItem();
            bm = new STBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            miWindowsExport = new DevExpress.XtraBars.BarButtonItem();
            miLinuxExport = new DevExpress.XtraBars.BarButtonItem();
            cmWindows = new DevExpress.XtraBars.PopupMenu(components);
            cmLinux = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(splitCve)).BeginInit();
            splitCve.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlMappedCves)).BeginInit();
            pnlMappedCves.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkOnlySecurity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(navOS)).BeginInit();
            navOS.SuspendLayout();
            tpWindows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlWindows)).BeginInit();
            pnlWindows.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gdPatchesWindows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvPatchesWindows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repoWinCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbPatchGroupsWindows.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpWindows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcGdPatchesWin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnWinCheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnWinUncheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcCmbPatchGroupsWindows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnWindowsAdd)).BeginInit();
            tpLinux.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlLinux)).BeginInit();
            pnlLinux.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gdPatchesLinux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvPatchesLinux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repoNixCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbPatchGroupsLinux.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpLinux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcGdPatchesLinux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnLinCheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnLinUncheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcCmbPatchGroupsLinux)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnLinuxAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpMappedCves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcNavOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkOnlySecurity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnReadFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlInvalidCves)).BeginInit();
            pnlInvalidCves.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grpInvalidCves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcViewInNotepad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcUnmapped)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlBackground)).BeginInit();
            pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grpBackground)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcTxtFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnFileBrowse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcSplitCve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmWindows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmLinux)).BeginInit();
            SuspendLayout();
            // 
            // splitCve
            // 
            splitCve.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            resources.ApplyResources(splitCve, "splitCve");
            splitCve.Name = "splitCve";
            splitCve.Panel1.Controls.Add(pnlMappedCves);
            splitCve.Panel1.MinSize = 50;
            splitCve.Panel2.Controls.Add(pnlInvalidCves);
            splitCve.Panel2.MinSize = 100;
            splitCve.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            splitCve.SplitterPosition = 203;
            // 
            // pnlMappedCves
            // 
            pnlMappedCves.AllowCustomization = false;
            pnlMappedCves.Controls.Add(btnReadFile);
            pnlMappedCves.Controls.Add(chkOnlySecurity);
            pnlMappedCves.Controls.Add(navOS);
            resources.ApplyResources(pnlMappedCves, "pnlMappedCves");
            pnlMappedCves.Name = "pnlMappedCves";
            pnlMappedCves.Root = grpMappedCves;
            // 
            // btnReadFile
            // 
            btnReadFile.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnReadFile, "btnReadFile");
            btnReadFile.Name = "btnReadFile";
            btnReadFile.StyleController = pnlMappedCves;
            btnReadFile.Click += BtnReadFileClick;
            // 
            // chkOnlySecurity
            // 
            chkOnlySecurity.AutoSizeInLayoutControl = true;
            chkOnlySecurity.CausesValidation = false;
            resources.ApplyResources(chkOnlySecurity, "chkOnlySecurity");
            chkOnlySecurity.Name = "chkOnlySecurity";
            chkOnlySecurity.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkOnlySecurity.Properties.Caption = resources.GetString("chkOnlySecurity.Properties.Caption");
            chkOnlySecurity.StyleController = pnlMappedCves;
            chkOnlySecurity.CheckedChanged += ChkIncludeNonSecurityCheckedChanged;
            // 
            // navOS
            // 
            resources.ApplyResources(navOS, "navOS");
            navOS.Name = "navOS";
            navOS.SelectedTabPage = tpWindows;
            navOS.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tpWindows, tpLinux });
            // 
            // tpWindows
            // 
            tpWindows.Controls.Add(pnlWindows);
            tpWindows.Name = "tpWindows";
            resources.ApplyResources(tpWindows, "tpWindows");
            // 
            // pnlWindows
            // 
            pnlWindows.AllowCustomization = false;
            pnlWindows.Controls.Add(btnWinUncheckAll);
            pnlWindows.Controls.Add(btnWinCheckAll);
            pnlWindows.Controls.Add(gdPatchesWindows);
            pnlWindows.Controls.Add(btnWindowsAdd);
            pnlWindows.Controls.Add(cmbPatchGroupsWindows);
            resources.ApplyResources(pnlWindows, "pnlWindows");
            pnlWindows.Name = "pnlWindows";
            pnlWindows.Root = grpWindows;
            // 
            // btnWinUncheckAll
            // 
            btnWinUncheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnWinUncheckAll, "btnWinUncheckAll");
            btnWinUncheckAll.Name = "btnWinUncheckAll";
            btnWinUncheckAll.StyleController = pnlWindows;
            btnWinUncheckAll.Click += BtnUncheckAllWindowsItemClick;
            // 
            // btnWinCheckAll
            // 
            btnWinCheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnWinCheckAll, "btnWinCheckAll");
            btnWinCheckAll.Name = "btnWinCheckAll";
            btnWinCheckAll.StyleController = pnlWindows;
            btnWinCheckAll.Click += BtnCheckAllWindowsItemClick;
            // 
            // gdPatchesWindows
            // 
            resources.ApplyResources(gdPatchesWindows, "gdPatchesWindows");
            gdPatchesWindows.MainView = gvPatchesWindows;
            gdPatchesWindows.Name = "gdPatchesWindows";
            gdPatchesWindows.RepositoryItems.AddRange(new RepositoryItem[] { repoWinCheck });
            gdPatchesWindows.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvPatchesWindows });
            gdPatchesWindows.MouseUp += GdPatchesWinMouseUp;
            // 
            // gvPatchesWindows
            // 
            gvPatchesWindows.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gvPatchesWindows.Columns.AddRange(new GridColumn[] { colWindowsInclude, colBulletinId, colKB, colVendorSeverity, colHighestCvssScore, colCves, colBulletinReleaseDate, colBulletinTitle, colReplacedBy, colWinPatchType });
            gvPatchesWindows.GridControl = gdPatchesWindows;
            gvPatchesWindows.Name = "gvPatchesWindows";
            gvPatchesWindows.OptionsView.ColumnAutoWidth = false;
            gvPatchesWindows.OptionsView.ShowGroupPanel = false;
            gvPatchesWindows.OptionsView.ShowIndicator = false;
            gvPatchesWindows.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(colBulletinReleaseDate, DevExpress.Data.ColumnSortOrder.Descending) });
            // 
            // colWindowsInclude
            // 
            resources.ApplyResources(colWindowsInclude, "colWindowsInclude");
            colWindowsInclude.ColumnEdit = repoWinCheck;
            colWindowsInclude.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colWindowsInclude.Name = "colWindowsInclude";
            colWindowsInclude.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repoWinCheck
            // 
            resources.ApplyResources(repoWinCheck, "repoWinCheck");
            repoWinCheck.Name = "repoWinCheck";
            repoWinCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repoWinCheck.CheckedChanged += RepositoryItemWindowsCheckChanged;
            // 
            // colBulletinId
            // 
            resources.ApplyResources(colBulletinId, "colBulletinId");
            colBulletinId.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colBulletinId.Name = "colBulletinId";
            colBulletinId.OptionsColumn.AllowEdit = false;
            colBulletinId.OptionsColumn.AllowFocus = false;
            colBulletinId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            colBulletinId.OptionsColumn.ReadOnly = true;
            colBulletinId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colKB
            // 
            resources.ApplyResources(colKB, "colKB");
            colKB.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colKB.Name = "colKB";
            colKB.OptionsColumn.AllowEdit = false;
            colKB.OptionsColumn.AllowFocus = false;
            colKB.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            colKB.OptionsColumn.ReadOnly = true;
            colKB.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVendorSeverity
            // 
            resources.ApplyResources(colVendorSeverity, "colVendorSeverity");
            colVendorSeverity.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colVendorSeverity.Name = "colVendorSeverity";
            colVendorSeverity.OptionsColumn.AllowEdit = false;
            colVendorSeverity.OptionsColumn.AllowFocus = false;
            colVendorSeverity.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            colVendorSeverity.OptionsColumn.ReadOnly = true;
            colVendorSeverity.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHighestCvssScore
            // 
            resources.ApplyResources(colHighestCvssScore, "colHighestCvssScore");
            colHighestCvssScore.DisplayFormat.FormatString = "{0:0.0}";
            colHighestCvssScore.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colHighestCvssScore.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colHighestCvssScore.Name = "colHighestCvssScore";
            colHighestCvssScore.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCves
            // 
            colCves.AppearanceCell.Options.UseTextOptions = true;
            colCves.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            resources.ApplyResources(colCves, "colCves");
            colCves.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colCves.Name = "colCves";
            colCves.OptionsColumn.AllowEdit = false;
            colCves.OptionsColumn.AllowFocus = false;
            colCves.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            colCves.OptionsColumn.ReadOnly = true;
            colCves.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinReleaseDate
            // 
            resources.ApplyResources(colBulletinReleaseDate, "colBulletinReleaseDate");
            colBulletinReleaseDate.DisplayFormat.FormatString = "d";
            colBulletinReleaseDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colBulletinReleaseDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colBulletinReleaseDate.Name = "colBulletinReleaseDate";
            colBulletinReleaseDate.OptionsColumn.AllowEdit = false;
            colBulletinReleaseDate.OptionsColumn.AllowFocus = false;
            colBulletinReleaseDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            colBulletinReleaseDate.OptionsColumn.ReadOnly = true;
            colBulletinReleaseDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinTitle
            // 
            resources.ApplyResources(colBulletinTitle, "colBulletinTitle");
            colBulletinTitle.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colBulletinTitle.Name = "colBulletinTitle";
            colBulletinTitle.OptionsColumn.AllowEdit = false;
            colBulletinTitle.OptionsColumn.AllowFocus = false;
            colBulletinTitle.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            colBulletinTitle.OptionsColumn.ReadOnly = true;
            colBulletinTitle.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colReplacedBy
            // 
            resources.ApplyResources(colReplacedBy, "colReplacedBy");
            colReplacedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colReplacedBy.Name = "colReplacedBy";
            colReplacedBy.OptionsColumn.AllowEdit = false;
            colReplacedBy.OptionsColumn.AllowFocus = false;
            colReplacedBy.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            colReplacedBy.OptionsColumn.ReadOnly = true;
            colReplacedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colWinPatchType
            // 
            resources.ApplyResources(colWinPatchType, "colWinPatchType");
            colWinPatchType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colWinPatchType.Name = "colWinPatchType";
            colWinPatchType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // btnWindowsAdd
            // 
            btnWindowsAdd.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnWindowsAdd, "btnWindowsAdd");
            btnWindowsAdd.Name = "btnWindowsAdd";
            btnWindowsAdd.StyleController = pnlWindows;
            btnWindowsAdd.Click += BtnAddWindowsClick;
            // 
            // cmbPatchGroupsWindows
            // 
            resources.ApplyResources(cmbPatchGroupsWindows, "cmbPatchGroupsWindows");
            cmbPatchGroupsWindows.Name = "cmbPatchGroupsWindows";
            cmbPatchGroupsWindows.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbPatchGroupsWindows.Properties.Buttons")) });
            cmbPatchGroupsWindows.Properties.ImmediatePopup = true;
            cmbPatchGroupsWindows.Properties.PopupSizeable = true;
            cmbPatchGroupsWindows.StyleController = pnlWindows;
            cmbPatchGroupsWindows.EditValueChanged += CmbPatchGroupsWindowsEditValueChanged;
            // 
            // grpWindows
            // 
            resources.ApplyResources(grpWindows, "grpWindows");
            grpWindows.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpWindows.GroupBordersVisible = false;
            grpWindows.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcGdPatchesWin, lcBtnWinCheckAll, lcBtnWinUncheckAll, lcCmbPatchGroupsWindows, lcBtnWindowsAdd });
            grpWindows.Name = "grpWindows";
            grpWindows.Size = new System.Drawing.Size(555, 403);
            grpWindows.TextVisible = false;
            // 
            // lcGdPatchesWin
            // 
            lcGdPatchesWin.Control = gdPatchesWindows;
            lcGdPatchesWin.Location = new System.Drawing.Point(0, 0);
            lcGdPatchesWin.Name = "lcGdPatchesWin";
            lcGdPatchesWin.Size = new System.Drawing.Size(535, 308);
            lcGdPatchesWin.TextSize = new System.Drawing.Size(0, 0);
            lcGdPatchesWin.TextVisible = false;
            // 
            // lcBtnWinCheckAll
            // 
            lcBtnWinCheckAll.Control = btnWinCheckAll;
            lcBtnWinCheckAll.Location = new System.Drawing.Point(0, 308);
            lcBtnWinCheckAll.Name = "lcBtnWinCheckAll";
            lcBtnWinCheckAll.Size = new System.Drawing.Size(79, 27);
            lcBtnWinCheckAll.TextSize = new System.Drawing.Size(0, 0);
            lcBtnWinCheckAll.TextVisible = false;
            // 
            // lcBtnWinUncheckAll
            // 
            lcBtnWinUncheckAll.Control = btnWinUncheckAll;
            lcBtnWinUncheckAll.Location = new System.Drawing.Point(79, 308);
            lcBtnWinUncheckAll.Name = "lcBtnWinUncheckAll";
            lcBtnWinUncheckAll.Size = new System.Drawing.Size(456, 27);
            lcBtnWinUncheckAll.TextSize = new System.Drawing.Size(0, 0);
            lcBtnWinUncheckAll.TextVisible = false;
            // 
            // lcCmbPatchGroupsWindows
            // 
            lcCmbPatchGroupsWindows.AppearanceItemCaption.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lcCmbPatchGroupsWindows.AppearanceItemCaption.FontStyleDelta");
            lcCmbPatchGroupsWindows.AppearanceItemCaption.Options.UseFont = true;
            lcCmbPatchGroupsWindows.Control = cmbPatchGroupsWindows;
            lcCmbPatchGroupsWindows.Location = new System.Drawing.Point(0, 335);
            lcCmbPatchGroupsWindows.Name = "lcCmbPatchGroupsWindows";
            lcCmbPatchGroupsWindows.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            lcCmbPatchGroupsWindows.Size = new System.Drawing.Size(304, 48);
            resources.ApplyResources(lcCmbPatchGroupsWindows, "lcCmbPatchGroupsWindows");
            lcCmbPatchGroupsWindows.TextLocation = DevExpress.Utils.Locations.Top;
            lcCmbPatchGroupsWindows.TextSize = new System.Drawing.Size(227, 13);
            // 
            // lcBtnWindowsAdd
            // 
            lcBtnWindowsAdd.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcBtnWindowsAdd.Control = btnWindowsAdd;
            resources.ApplyResources(lcBtnWindowsAdd, "lcBtnWindowsAdd");
            lcBtnWindowsAdd.Location = new System.Drawing.Point(304, 335);
            lcBtnWindowsAdd.Name = "lcBtnWindowsAdd";
            lcBtnWindowsAdd.Size = new System.Drawing.Size(231, 48);
            lcBtnWindowsAdd.TextSize = new System.Drawing.Size(0, 0);
            lcBtnWindowsAdd.TextVisible = false;
            // 
            // tpLinux
            // 
            tpLinux.Controls.Add(pnlLinux);
            tpLinux.Name = "tpLinux";
            resources.ApplyResources(tpLinux, "tpLinux");
            // 
            // pnlLinux
            // 
            pnlLinux.AllowCustomization = false;
            pnlLinux.Controls.Add(btnLinuxAdd);
            pnlLinux.Controls.Add(gdPatchesLinux);
            pnlLinux.Controls.Add(cmbPatchGroupsLinux);
            pnlLinux.Controls.Add(btnLinuxCheckAll);
            pnlLinux.Controls.Add(btnLinuxUncheckAll);
            resources.ApplyResources(pnlLinux, "pnlLinux");
            pnlLinux.Name = "pnlLinux";
            pnlLinux.Root = grpLinux;
            // 
            // btnLinuxAdd
            // 
            btnLinuxAdd.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnLinuxAdd, "btnLinuxAdd");
            btnLinuxAdd.Name = "btnLinuxAdd";
            btnLinuxAdd.StyleController = pnlLinux;
            btnLinuxAdd.Click += BtnAddLinuxClick;
            // 
            // gdPatchesLinux
            // 
            resources.ApplyResources(gdPatchesLinux, "gdPatchesLinux");
            gdPatchesLinux.MainView = gvPatchesLinux;
            gdPatchesLinux.Name = "gdPatchesLinux";
            gdPatchesLinux.RepositoryItems.AddRange(new RepositoryItem[] { repoNixCheck });
            gdPatchesLinux.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvPatchesLinux });
            gdPatchesLinux.MouseUp += GdPatchesLinMouseUp;
            // 
            // gvPatchesLinux
            // 
            gvPatchesLinux.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            gvPatchesLinux.Columns.AddRange(new GridColumn[] { colLinuxInclude, colNotifications, colDistributionName, colPatchName, colCvssScoreHighestLinux, colLinuxCVEs, colIssuedDate, colLinuxReplacedBy, colLinuxEditions, colLinuxPatchType });
            gvPatchesLinux.GridControl = gdPatchesLinux;
            gvPatchesLinux.Name = "gvPatchesLinux";
            gvPatchesLinux.OptionsView.ColumnAutoWidth = false;
            gvPatchesLinux.OptionsView.ShowGroupPanel = false;
            gvPatchesLinux.OptionsView.ShowIndicator = false;
            // 
            // colLinuxInclude
            // 
            resources.ApplyResources(colLinuxInclude, "colLinuxInclude");
            colLinuxInclude.ColumnEdit = repoNixCheck;
            colLinuxInclude.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colLinuxInclude.Name = "colLinuxInclude";
            colLinuxInclude.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repoNixCheck
            // 
            resources.ApplyResources(repoNixCheck, "repoNixCheck");
            repoNixCheck.Name = "repoNixCheck";
            repoNixCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            repoNixCheck.CheckedChanged += RepositoryItemNixCheckChanged;
            // 
            // colNotifications
            // 
            resources.ApplyResources(colNotifications, "colNotifications");
            colNotifications.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotifications.Name = "colNotifications";
            colNotifications.OptionsColumn.AllowEdit = false;
            colNotifications.OptionsColumn.AllowShowHide = false;
            colNotifications.OptionsColumn.ReadOnly = true;
            colNotifications.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDistributionName
            // 
            resources.ApplyResources(colDistributionName, "colDistributionName");
            colDistributionName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colDistributionName.Name = "colDistributionName";
            colDistributionName.OptionsColumn.AllowEdit = false;
            colDistributionName.OptionsColumn.AllowShowHide = false;
            colDistributionName.OptionsColumn.ReadOnly = true;
            colDistributionName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchName
            // 
            resources.ApplyResources(colPatchName, "colPatchName");
            colPatchName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchName.Name = "colPatchName";
            colPatchName.OptionsColumn.AllowEdit = false;
            colPatchName.OptionsColumn.AllowShowHide = false;
            colPatchName.OptionsColumn.ReadOnly = true;
            colPatchName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCvssScoreHighestLinux
            // 
            resources.ApplyResources(colCvssScoreHighestLinux, "colCvssScoreHighestLinux");
            colCvssScoreHighestLinux.DisplayFormat.FormatString = "{0:0.0}";
            colCvssScoreHighestLinux.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colCvssScoreHighestLinux.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colCvssScoreHighestLinux.Name = "colCvssScoreHighestLinux";
            colCvssScoreHighestLinux.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLinuxCVEs
            // 
            resources.ApplyResources(colLinuxCVEs, "colLinuxCVEs");
            colLinuxCVEs.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colLinuxCVEs.Name = "colLinuxCVEs";
            colLinuxCVEs.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIssuedDate
            // 
            resources.ApplyResources(colIssuedDate, "colIssuedDate");
            colIssuedDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colIssuedDate.Name = "colIssuedDate";
            colIssuedDate.OptionsColumn.AllowEdit = false;
            colIssuedDate.OptionsColumn.AllowShowHide = false;
            colIssuedDate.OptionsColumn.ReadOnly = true;
            colIssuedDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLinuxReplacedBy
            // 
            resources.ApplyResources(colLinuxReplacedBy, "colLinuxReplacedBy");
            colLinuxReplacedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colLinuxReplacedBy.Name = "colLinuxReplacedBy";
            colLinuxReplacedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLinuxEditions
            // 
            resources.ApplyResources(colLinuxEditions, "colLinuxEditions");
            colLinuxEditions.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colLinuxEditions.Name = "colLinuxEditions";
            colLinuxEditions.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLinuxPatchType
            // 
            resources.ApplyResources(colLinuxPatchType, "colLinuxPatchType");
            colLinuxPatchType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colLinuxPatchType.Name = "colLinuxPatchType";
            colLinuxPatchType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // cmbPatchGroupsLinux
            // 
            resources.ApplyResources(cmbPatchGroupsLinux, "cmbPatchGroupsLinux");
            cmbPatchGroupsLinux.Name = "cmbPatchGroupsLinux";
            cmbPatchGroupsLinux.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbPatchGroupsLinux.Properties.Buttons")) });
            cmbPatchGroupsLinux.Properties.ImmediatePopup = true;
            cmbPatchGroupsLinux.Properties.PopupSizeable = true;
            cmbPatchGroupsLinux.StyleController = pnlLinux;
            cmbPatchGroupsLinux.EditValueChanged += CmbPatchGroupsLinuxEditValueChanged;
            // 
            // btnLinuxCheckAll
            // 
            btnLinuxCheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnLinuxCheckAll, "btnLinuxCheckAll");
            btnLinuxCheckAll.Name = "btnLinuxCheckAll";
            btnLinuxCheckAll.StyleController = pnlLinux;
            btnLinuxCheckAll.Click += BtnNixCheckAllClick;
            // 
            // btnLinuxUncheckAll
            // 
            btnLinuxUncheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnLinuxUncheckAll, "btnLinuxUncheckAll");
            btnLinuxUncheckAll.Name = "btnLinuxUncheckAll";
            btnLinuxUncheckAll.StyleController = pnlLinux;
            btnLinuxUncheckAll.Click += BtnNixUncheckAllClick;
            // 
            // grpLinux
            // 
            resources.ApplyResources(grpLinux, "grpLinux");
            grpLinux.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpLinux.GroupBordersVisible = false;
            grpLinux.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcGdPatchesLinux, lcBtnLinCheckAll, lcBtnLinUncheckAll, lcCmbPatchGroupsLinux, lcBtnLinuxAdd });
            grpLinux.Name = "grpLinux";
            grpLinux.Size = new System.Drawing.Size(555, 403);
            grpLinux.TextVisible = false;
            // 
            // lcGdPatchesLinux
            // 
            lcGdPatchesLinux.Control = gdPatchesLinux;
            lcGdPatchesLinux.Location = new System.Drawing.Point(0, 0);
            lcGdPatchesLinux.Name = "lcGdPatchesLinux";
            lcGdPatchesLinux.Size = new System.Drawing.Size(535, 308);
            lcGdPatchesLinux.TextSize = new System.Drawing.Size(0, 0);
            lcGdPatchesLinux.TextVisible = false;
            // 
            // lcBtnLinCheckAll
            // 
            lcBtnLinCheckAll.Control = btnLinuxCheckAll;
            lcBtnLinCheckAll.Location = new System.Drawing.Point(0, 308);
            lcBtnLinCheckAll.Name = "lcBtnLinCheckAll";
            lcBtnLinCheckAll.Size = new System.Drawing.Size(79, 27);
            lcBtnLinCheckAll.TextSize = new System.Drawing.Size(0, 0);
            lcBtnLinCheckAll.TextVisible = false;
            // 
            // lcBtnLinUncheckAll
            // 
            lcBtnLinUncheckAll.Control = btnLinuxUncheckAll;
            lcBtnLinUncheckAll.Location = new System.Drawing.Point(79, 308);
            lcBtnLinUncheckAll.Name = "lcBtnLinUncheckAll";
            lcBtnLinUncheckAll.Size = new System.Drawing.Size(456, 27);
            lcBtnLinUncheckAll.TextSize = new System.Drawing.Size(0, 0);
            lcBtnLinUncheckAll.TextVisible = false;
            // 
            // lcCmbPatchGroupsLinux
            // 
            lcCmbPatchGroupsLinux.AppearanceItemCaption.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lcCmbPatchGroupsLinux.AppearanceItemCaption.FontStyleDelta");
            lcCmbPatchGroupsLinux.AppearanceItemCaption.Options.UseFont = true;
            lcCmbPatchGroupsLinux.Control = cmbPatchGroupsLinux;
            lcCmbPatchGroupsLinux.Location = new System.Drawing.Point(0, 335);
            lcCmbPatchGroupsLinux.Name = "lcCmbPatchGroupsLinux";
            lcCmbPatchGroupsLinux.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            lcCmbPatchGroupsLinux.Size = new System.Drawing.Size(304, 48);
            resources.ApplyResources(lcCmbPatchGroupsLinux, "lcCmbPatchGroupsLinux");
            lcCmbPatchGroupsLinux.TextLocation = DevExpress.Utils.Locations.Top;
            lcCmbPatchGroupsLinux.TextSize = new System.Drawing.Size(207, 13);
            // 
            // lcBtnLinuxAdd
            // 
            lcBtnLinuxAdd.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcBtnLinuxAdd.Control = btnLinuxAdd;
            resources.ApplyResources(lcBtnLinuxAdd, "lcBtnLinuxAdd");
            lcBtnLinuxAdd.Location = new System.Drawing.Point(304, 335);
            lcBtnLinuxAdd.Name = "lcBtnLinuxAdd";
            lcBtnLinuxAdd.Size = new System.Drawing.Size(231, 48);
            lcBtnLinuxAdd.TextSize = new System.Drawing.Size(0, 0);
            lcBtnLinuxAdd.TextVisible = false;
            // 
            // grpMappedCves
            // 
            resources.ApplyResources(grpMappedCves, "grpMappedCves");
            grpMappedCves.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpMappedCves.GroupBordersVisible = false;
            grpMappedCves.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcNavOS, lcChkOnlySecurity, lcBtnReadFile });
            grpMappedCves.Name = "grpMappedCves";
            grpMappedCves.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpMappedCves.Size = new System.Drawing.Size(561, 459);
            grpMappedCves.TextVisible = false;
            // 
            // lcNavOS
            // 
            lcNavOS.Control = navOS;
            lcNavOS.Location = new System.Drawing.Point(0, 27);
            lcNavOS.Name = "lcNavOS";
            lcNavOS.Size = new System.Drawing.Size(561, 432);
            lcNavOS.TextSize = new System.Drawing.Size(0, 0);
            lcNavOS.TextVisible = false;
            // 
            // lcChkOnlySecurity
            // 
            lcChkOnlySecurity.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            lcChkOnlySecurity.Control = chkOnlySecurity;
            resources.ApplyResources(lcChkOnlySecurity, "lcChkOnlySecurity");
            lcChkOnlySecurity.Location = new System.Drawing.Point(0, 0);
            lcChkOnlySecurity.Name = "lcChkOnlySecurity";
            lcChkOnlySecurity.Size = new System.Drawing.Size(158, 27);
            lcChkOnlySecurity.TextSize = new System.Drawing.Size(0, 0);
            lcChkOnlySecurity.TextVisible = false;
            // 
            // lcBtnReadFile
            // 
            lcBtnReadFile.Control = btnReadFile;
            resources.ApplyResources(lcBtnReadFile, "lcBtnReadFile");
            lcBtnReadFile.Location = new System.Drawing.Point(158, 0);
            lcBtnReadFile.Name = "lcBtnReadFile";
            lcBtnReadFile.Size = new System.Drawing.Size(403, 27);
            lcBtnReadFile.TextSize = new System.Drawing.Size(0, 0);
            lcBtnReadFile.TextVisible = false;
            // 
            // pnlInvalidCves
            // 
            pnlInvalidCves.AllowCustomization = false;
            pnlInvalidCves.Controls.Add(txtUnmapped);
            pnlInvalidCves.Controls.Add(btnViewInNotepad);
            resources.ApplyResources(pnlInvalidCves, "pnlInvalidCves");
            pnlInvalidCves.Name = "pnlInvalidCves";
            pnlInvalidCves.Root = grpInvalidCves;
            // 
            // txtUnmapped
            // 
            txtUnmapped.AutoScrollToBottom = false;
            resources.ApplyResources(txtUnmapped, "txtUnmapped");
            txtUnmapped.Name = "txtUnmapped";
            // 
            // btnViewInNotepad
            // 
            btnViewInNotepad.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnViewInNotepad, "btnViewInNotepad");
            btnViewInNotepad.Name = "btnViewInNotepad";
            btnViewInNotepad.StyleController = pnlInvalidCves;
            btnViewInNotepad.Click += BtnViewUnmappedInNotepadClick;
            // 
            // grpInvalidCves
            // 
            resources.ApplyResources(grpInvalidCves, "grpInvalidCves");
            grpInvalidCves.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpInvalidCves.GroupBordersVisible = false;
            grpInvalidCves.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcViewInNotepad, lcUnmapped });
            grpInvalidCves.Name = "grpInvalidCves";
            grpInvalidCves.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpInvalidCves.Size = new System.Drawing.Size(203, 459);
            grpInvalidCves.TextVisible = false;
            // 
            // lcViewInNotepad
            // 
            lcViewInNotepad.Control = btnViewInNotepad;
            lcViewInNotepad.Location = new System.Drawing.Point(0, 436);
            lcViewInNotepad.Name = "lcViewInNotepad";
            lcViewInNotepad.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcViewInNotepad.Size = new System.Drawing.Size(203, 23);
            lcViewInNotepad.TextSize = new System.Drawing.Size(0, 0);
            lcViewInNotepad.TextVisible = false;
            // 
            // lcUnmapped
            // 
            lcUnmapped.Control = txtUnmapped;
            lcUnmapped.Location = new System.Drawing.Point(0, 0);
            lcUnmapped.Name = "lcUnmapped";
            lcUnmapped.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcUnmapped.Size = new System.Drawing.Size(203, 436);
            resources.ApplyResources(lcUnmapped, "lcUnmapped");
            lcUnmapped.TextLocation = DevExpress.Utils.Locations.Top;
            lcUnmapped.TextSize = new System.Drawing.Size(125, 13);
            // 
            // txtFile
            // 
            resources.ApplyResources(txtFile, "txtFile");
            txtFile.MaxLength = 0;
            txtFile.Name = "txtFile";
            txtFile.StyleController = pnlBackground;
            txtFile.UseSystemPasswordChar = false;
            txtFile.TextChanged += TxtFileTextChanged;
            // 
            // pnlBackground
            // 
            pnlBackground.AllowCustomization = false;
            pnlBackground.Controls.Add(splitCve);
            pnlBackground.Controls.Add(btnHelp);
            pnlBackground.Controls.Add(btnFileBrowse);
            pnlBackground.Controls.Add(btnClose);
            pnlBackground.Controls.Add(txtFile);
            resources.ApplyResources(pnlBackground, "pnlBackground");
            pnlBackground.Name = "pnlBackground";
            pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1844, 470, 847, 750);
            pnlBackground.Root = grpBackground;
            // 
            // btnHelp
            // 
            btnHelp.AllowFocus = false;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.AutoWidthInLayoutControl = true;
            btnHelp.Name = "btnHelp";
            btnHelp.StyleController = pnlBackground;
            btnHelp.Click += BtnHelpClick;
            // 
            // btnFileBrowse
            // 
            btnFileBrowse.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnFileBrowse, "btnFileBrowse");
            btnFileBrowse.Name = "btnFileBrowse";
            btnFileBrowse.StyleController = pnlBackground;
            btnFileBrowse.Click += BtnFileBrowseClick;
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.AutoWidthInLayoutControl = true;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Name = "btnClose";
            btnClose.StyleController = pnlBackground;
            btnClose.Click += BtnCancelClick;
            // 
            // grpBackground
            // 
            resources.ApplyResources(grpBackground, "grpBackground");
            grpBackground.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpBackground.GroupBordersVisible = false;
            grpBackground.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcTxtFile, lcBtnClose, emptySpaceItem2, lcBtnFileBrowse, lcBtnHelp, lcSplitCve });
            grpBackground.Name = "grpBackground";
            grpBackground.Size = new System.Drawing.Size(798, 568);
            grpBackground.TextVisible = false;
            // 
            // lcTxtFile
            // 
            lcTxtFile.AppearanceItemCaption.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lcTxtFile.AppearanceItemCaption.FontStyleDelta");
            lcTxtFile.AppearanceItemCaption.Options.UseFont = true;
            lcTxtFile.BestFitWeight = 200;
            lcTxtFile.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcTxtFile.Control = txtFile;
            resources.ApplyResources(lcTxtFile, "lcTxtFile");
            lcTxtFile.Location = new System.Drawing.Point(0, 0);
            lcTxtFile.Name = "lcTxtFile";
            lcTxtFile.Size = new System.Drawing.Size(604, 40);
            lcTxtFile.TextLocation = DevExpress.Utils.Locations.Top;
            lcTxtFile.TextSize = new System.Drawing.Size(226, 13);
            // 
            // lcBtnClose
            // 
            lcBtnClose.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcBtnClose.Control = btnClose;
            lcBtnClose.Location = new System.Drawing.Point(699, 503);
            lcBtnClose.Name = "lcBtnClose";
            lcBtnClose.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 20, 2);
            lcBtnClose.Size = new System.Drawing.Size(79, 45);
            lcBtnClose.TextSize = new System.Drawing.Size(0, 0);
            lcBtnClose.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 503);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(699, 45);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnFileBrowse
            // 
            lcBtnFileBrowse.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcBtnFileBrowse.Control = btnFileBrowse;
            resources.ApplyResources(lcBtnFileBrowse, "lcBtnFileBrowse");
            lcBtnFileBrowse.Location = new System.Drawing.Point(604, 0);
            lcBtnFileBrowse.Name = "lcBtnFileBrowse";
            lcBtnFileBrowse.Size = new System.Drawing.Size(79, 40);
            lcBtnFileBrowse.TextSize = new System.Drawing.Size(0, 0);
            lcBtnFileBrowse.TextVisible = false;
            // 
            // lcBtnHelp
            // 
            lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            lcBtnHelp.Control = btnHelp;
            resources.ApplyResources(lcBtnHelp, "lcBtnHelp");
            lcBtnHelp.Location = new System.Drawing.Point(683, 0);
            lcBtnHelp.Name = "lcBtnHelp";
            lcBtnHelp.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            lcBtnHelp.Size = new System.Drawing.Size(95, 40);
            lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            lcBtnHelp.TextVisible = false;
            // 
            // lcSplitCve
            // 
            lcSplitCve.Control = splitCve;
            lcSplitCve.Location = new System.Drawing.Point(0, 40);
            lcSplitCve.Name = "lcSplitCve";
            lcSplitCve.Size = new System.Drawing.Size(778, 463);
            lcSplitCve.TextSize = new System.Drawing.Size(0, 0);
            lcSplitCve.TextVisible = false;
            // 
            // bm
            // 
            bm.DockControls.Add(barDockControlTop);
            bm.DockControls.Add(barDockControlBottom);
            bm.DockControls.Add(barDockControlLeft);
            bm.DockControls.Add(barDockControlRight);
            bm.Form = this;
            bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] { miWindowsExport, miLinuxExport });
            bm.MaxItemId = 10;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = bm;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = bm;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = bm;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = bm;
            // 
            // miWindowsExport
            // 
            resources.ApplyResources(miWindowsExport, "miWindowsExport");
            miWindowsExport.Id = 4;
            miWindowsExport.Name = "miWindowsExport";
            // 
            // miLinuxExport
            // 
            resources.ApplyResources(miLinuxExport, "miLinuxExport");
            miLinuxExport.Id = 9;
            miLinuxExport.Name = "miLinuxExport";
            // 
            // cmWindows
            // 
            cmWindows.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miWindowsExport) });
            cmWindows.Manager = bm;
            cmWindows.Name = "cmWindows";
            // 
            // cmLinux
            // 
            cmLinux.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miLinuxExport) });
            cmLinux.Manager = bm;
            cmLinux.Name = "cmLinux";
            // 
            // ImportCveForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            Controls.Add(pnlBackground);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            Name = "ImportCveForm";
            ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(splitCve)).EndInit();
            splitCve.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlMappedCves)).EndInit();
            pnlMappedCves.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkOnlySecurity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(navOS)).EndInit();
            navOS.ResumeLayout(false);
            tpWindows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlWindows)).EndInit();
            pnlWindows.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gdPatchesWindows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvPatchesWindows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repoWinCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbPatchGroupsWindows.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpWindows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcGdPatchesWin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnWinCheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnWinUncheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcCmbPatchGroupsWindows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnWindowsAdd)).EndInit();
            tpLinux.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlLinux)).EndInit();
            pnlLinux.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gdPatchesLinux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvPatchesLinux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repoNixCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbPatchGroupsLinux.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpLinux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcGdPatchesLinux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnLinCheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnLinUncheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcCmbPatchGroupsLinux)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnLinuxAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpMappedCves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcNavOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcChkOnlySecurity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnReadFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlInvalidCves)).EndInit();
            pnlInvalidCves.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grpInvalidCves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcViewInNotepad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcUnmapped)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlBackground)).EndInit();
            pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grpBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcTxtFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnFileBrowse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcSplitCve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmWindows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmLinux)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region NoUserSelectionSentry

        /// <summary>
        /// Sentinel object for the group combos: its identity marks "nothing chosen", and its
        /// ToString supplies the text the combo displays.
        /// </summary>
        private sealed class NoUserSelectionSentry
        {
            #region Fields

            private readonly string _title;

            #endregion

            #region Constructors

            public NoUserSelectionSentry(string title)
            {
                _title = title;
            }

            #endregion

            #region Methods

            public override string ToString()
            {
                return _title;
            }

            #endregion
        }

        #endregion
    }
}
