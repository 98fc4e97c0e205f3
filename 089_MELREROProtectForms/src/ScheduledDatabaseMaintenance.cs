/*
 * Edits scheduled database maintenance settings: the run day and time, history cleanup limits by
 * count and by age for several record kinds, and SQL index rebuild and backup options.
 * LoadValuesAsync must run first: it stores the presenter, shows the spinner, fills the day list,
 * subscribes to the presenter's StateChanged and copies the presenter's state into the controls.
 * Later StateChanged events repeat that copy. GetState goes the other way, writing control values
 * into a settings object. BtnSaveAndRunClick validates the backup path, asks the presenter to
 * save, and may start maintenance. Editing is unlocked only when the state's console id matches
 * this console's id, or after the take-ownership button is pressed.
 */
using DevExpress.XtraEditors;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data.Services.Maintenance;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal sealed partial class ScheduledDatabaseMaintenance : STUserControl
    {
        /// <summary>
        /// Null until LoadValuesAsync runs. ToggleUIWhileLoading and BtnSaveAndRunClick dereference
        /// it, and Dispose unsubscribes from it.
        /// </summary>
        private DatabaseMaintenancePresenter _maintenancePresenter;

        public ScheduledDatabaseMaintenance()
        {
            InitializeComponent();
        }

        private DayOfWeek DayOfTheWeek
        {
            // Throws if the combo has no selected item, so LoadDayPicker must have filled it
            // first.
            get => ((ComboBoxItem<DayOfWeek>)cmbDay.SelectedItem).Value;
            set => cmbDay.SelectIndexWithValue(value);
        }

        protected override void SetResources()
        {
            Text = FormResources.DatabaseMaintenance;

            btnHelp.SetImage(SvgImages.Help);

            helpProvider.ConfigureSource();
            // Binds the same help topic number that BtnHelpClick opens.
            helpProvider.Bind(this, 392);
        }

        internal void GetState(DbMaintenanceSettings state)
        {
            // Fills the caller's object in place; nothing new is created or returned.
            PersistViewStateToModel(state);
        }

        internal async Task LoadValuesAsync(DatabaseMaintenancePresenter presenter)
        {
            // Must be stored before ToggleUIWhileLoading, which reads the presenter's State.
            _maintenancePresenter = presenter;

            ToggleUIWhileLoading(false);

            // Default shown until SetViewFromStateAsync replaces it; it stays only if the state is
            // null.
            dtpTime.Time = DateTime.Now;

            // The day list must exist before SetViewFromStateAsync assigns DayOfTheWeek.
            LoadDayPicker();

            _maintenancePresenter.StateChanged += DatabaseMaintenanceStateChanged;

            await SetViewFromStateAsync(presenter.State)
                .ConfigureAwait(true);

            // Re-enables the groups and Run Now only if the presenter's state belongs to this
            // console. A null state has already disabled the whole control in
            // SetViewFromStateAsync.
            ToggleUIWhileLoading(true);
        }

        private void BtnBrowsePathClick(object sender, EventArgs e)
        {
            txtSqlBackupPath.Focus();

            var selectedPath = FileDialogExtensions.BrowseForFolder(
                FormResources.BrowseDirectorySQLDatabaseBackups, true, string.Empty);

            // An empty or null result leaves the existing path unchanged.
            if (!string.IsNullOrEmpty(selectedPath))
                txtSqlBackupPath.Text = selectedPath;
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(392); //DatabaseMaintenance
        }

        private async void BtnSaveAndRunClick(object sender, EventArgs e)
        {
            // An invalid backup path shows an error and focuses the path box; nothing is saved.
            if (!IsValid())
                return;

            // The save finishes before the run prompt. If ConfirmRunNow returns false, the
            // settings stay saved but no task starts.
            await _maintenancePresenter.SaveStatesAsync().ConfigureAwait(true);

            if (_maintenancePresenter.ConfirmRunNow())
                _maintenancePresenter.StartBackgroundMaintenanceTasks(false);
        }


        /// <summary>
        /// Nothing in this handler writes ConsoleId. It unlocks the controls, then relabels the
        /// owner with the identity from the parameterless lookup.
        /// </summary>
        private async void BtnTakeOverClick(object sender, EventArgs e)
        {
            chkEnable.Enabled = true;

            btnRunNow.Enabled =
                grpSql.Enabled =
                    grpAge.Enabled =
                        grpMaxResults.Enabled = true;

            // Disabled before the await so a second click cannot start another lookup.
            btnTakeOwnership.Enabled = false;

            var consoleIdentity =
                await ConsoleController.SelectConsoleIdentityAsync().ConfigureAwait(true);

            lblOwningConsole.SetBoldText(FormResources.PrefixOwningConsole, consoleIdentity.Name);
        }

        /// <summary>
        /// These handlers also run when SetViewFromStateAsync assigns Checked and the value
        /// actually changes, keeping each editor's Enabled in line with its box.
        /// </summary>
        private void ChkEnableAssetAgeCheckedChanged(object sender, EventArgs e)
        {
            numAssetScanDays.Enabled = chkEnableAssetAge.Checked;
        }

        private void ChkEnableAssetMaxCheckedChanged(object sender, EventArgs e)
        {
            numMaxAssetScans.Enabled = chkEnableAssetMax.Checked;
        }

        /// <summary>
        /// Gates only the day and time pickers, not the cleanup or SQL groups.
        /// </summary>
        private void ChkEnableCheckedChanged(object sender, EventArgs e)
        {
            cmbDay.Enabled = chkEnable.Checked;
            dtpTime.Enabled = chkEnable.Checked;
        }

        private void ChkEnableEventHistoryAgeCheckedChanged(object sender, EventArgs e)
        {
            numEventHistoryDays.Enabled = chkEnableEventHistoryAge.Checked;
        }

        private void ChkEnableHypervisorScanAgeCheckedChanged(object sender, EventArgs e)
        {
            numHypervisorScanDays.Enabled = chkEnableHypervisorScanAge.Checked;
        }

        private void ChkEnableCalmeRiosAgeCheckedChanged(object sender, EventArgs e)
        {
            numCalmeRiosDays.Enabled = chkEnableCalmeRiosAge.Checked;
        }

        private void ChkEnableCalmeRiosMaxCheckedChanged(object sender, EventArgs e)
        {
            numMaxCalmeRios.Enabled = chkEnableCalmeRiosMax.Checked;
        }

        private void ChkEnablePatchAgeCheckedChanged(object sender, EventArgs e)
        {
            numPatchScanDays.Enabled = chkEnablePatchAge.Checked;
        }

        private void ChkEnablePatchMaxCheckedChanged(object sender, EventArgs e)
        {
            numMaxPatchScans.Enabled = chkEnablePatchMax.Checked;
        }

        /// <summary>
        /// SetViewFromStateAsync sets the same two controls directly after loading the path.
        /// </summary>
        private void ChkSqlBackupCheckedChanged(object sender, EventArgs e)
        {
            txtSqlBackupPath.Enabled = chkSqlBackup.Checked;
            btnBrowsePath.Enabled = chkSqlBackup.Checked;
        }

        /// <summary>
        /// Async void event handler, so an exception here is not seen by the code that raised
        /// StateChanged.
        /// </summary>
        private async void DatabaseMaintenanceStateChanged(object sender, StateChangedEventArgs<DbMaintenanceSettings> e)
        {
            await SetViewFromStateAsync(e.State).ConfigureAwait(true);
        }

        private bool IsValid()
        {
            var errorMessageAndControlFocusToSet = ValidateInput();

            // An empty or whitespace message means valid, and the control part is then ignored.
            if (string.IsNullOrWhiteSpace(errorMessageAndControlFocusToSet.Item1))
                return true;

            STMessageBox.ShowError(this, errorMessageAndControlFocusToSet.Item1, Text);

            // The control may be null, hence the conditional call.
            errorMessageAndControlFocusToSet.Item2?.Focus();
            return false;
        }

        private void LoadDayPicker()
        {
            cmbDay.BeginUpdate();
            // Clearing first keeps a repeated LoadValuesAsync from adding the days twice.
            cmbDay.ClearItems();
            // Added Sunday to Saturday, matching DayOfWeek values 0 to 6.
            cmbDay.Add(new ComboBoxItem<DayOfWeek>(FormResources.Sunday, DayOfWeek.Sunday));
            cmbDay.Add(new ComboBoxItem<DayOfWeek>(FormResources.Monday, DayOfWeek.Monday));
            cmbDay.Add(new ComboBoxItem<DayOfWeek>(FormResources.Tuesday, DayOfWeek.Tuesday));
            cmbDay.Add(new ComboBoxItem<DayOfWeek>(FormResources.Wednesday, DayOfWeek.Wednesday));
            cmbDay.Add(new ComboBoxItem<DayOfWeek>(FormResources.Thursday, DayOfWeek.Thursday));
            cmbDay.Add(new ComboBoxItem<DayOfWeek>(FormResources.Friday, DayOfWeek.Friday));
            cmbDay.Add(new ComboBoxItem<DayOfWeek>(FormResources.Saturday, DayOfWeek.Saturday));
            // Sunday is the default until a loaded state selects another day.
            cmbDay.SelectedIndex = 0;
            cmbDay.EndUpdate();
        }

        private void PersistViewStateToModel(DbMaintenanceSettings state)
        {
            state.Enabled = chkEnable.Checked;
            state.SchedulingSettings.DayOfWeek = DayOfTheWeek;
            // Only the time part is kept; 14:30 on any date is stored as 14:30:00.
            state.SchedulingSettings.TimeToRun = dtpTime.Time.TimeOfDay;

            state.HistoricalDataCleanupSettings.PatchScan.EntitiesToKeepEnabled = chkEnablePatchMax.Checked;
            // The int casts fit because every editor is integer-only: days range 1 to 10000 and
            // counts 10 to 10000.
            state.HistoricalDataCleanupSettings.PatchScan.EntitiesToKeep = (int)numMaxPatchScans.Value;

            state.HistoricalDataCleanupSettings.PatchScan.DaysToKeepEnabled = chkEnablePatchAge.Checked;
            state.HistoricalDataCleanupSettings.PatchScan.DaysToKeep = (int)numPatchScanDays.Value;

            state.HistoricalDataCleanupSettings.AssetScan.EntitiesToKeepEnabled = chkEnableAssetMax.Checked;
            state.HistoricalDataCleanupSettings.AssetScan.EntitiesToKeep = (int)numMaxAssetScans.Value;

            state.HistoricalDataCleanupSettings.AssetScan.DaysToKeepEnabled = chkEnableAssetAge.Checked;
            state.HistoricalDataCleanupSettings.AssetScan.DaysToKeep = (int)numAssetScanDays.Value;

            // The PowerShell settings are fed from the CalmeRios check boxes and editors.
            state.HistoricalDataCleanupSettings.PowerShell.EntitiesToKeepEnabled = chkEnableCalmeRiosMax.Checked;
            state.HistoricalDataCleanupSettings.PowerShell.EntitiesToKeep = (int)numMaxCalmeRios.Value;

            state.HistoricalDataCleanupSettings.PowerShell.DaysToKeepEnabled = chkEnableCalmeRiosAge.Checked;
            state.HistoricalDataCleanupSettings.PowerShell.DaysToKeep = (int)numCalmeRiosDays.Value;

            // OperationLog and HypervisorScan have only age limits, with no count limits.
            state.HistoricalDataCleanupSettings.OperationLog.DaysToKeepEnabled = chkEnableEventHistoryAge.Checked;
            state.HistoricalDataCleanupSettings.OperationLog.DaysToKeep = (int)numEventHistoryDays.Value;

            state.HistoricalDataCleanupSettings.HypervisorScan.DaysToKeepEnabled = chkEnableHypervisorScanAge.Checked;
            state.HistoricalDataCleanupSettings.HypervisorScan.DaysToKeep = (int)numHypervisorScanDays.Value;

            state.DatabaseMaintenanceSettings.RebuildIndexes = chkSqlRebuildIndexes.Checked;
            state.DatabaseMaintenanceSettings.BackupDatabase = chkSqlBackup.Checked;
            // Trimmed so surrounding spaces are not saved.
            state.DatabaseMaintenanceSettings.BackupPath = txtSqlBackupPath.Text.Trim();
        }

        private async Task SetViewFromStateAsync(DbMaintenanceSettings state)
        {
            // A null state shows an error and disables the entire control. No field is updated,
            // and the ownership controls stay as they were.
            if (state is null)
            {
                STMessageBox.ShowError(this, FormResources.ServiceIsntRunning, Text);

                Enabled = false;

                return;
            }

            chkEnable.Checked = state.Enabled;
            DayOfTheWeek = state.SchedulingSettings.DayOfWeek;
            // The stored TimeSpan goes through FromLocalTimeOfDay to become the picker's DateTime.
            dtpTime.Time = state.SchedulingSettings.TimeToRun.FromLocalTimeOfDay();

            chkEnablePatchMax.Checked = state.HistoricalDataCleanupSettings.PatchScan.EntitiesToKeepEnabled;
            numMaxPatchScans.Value = state.HistoricalDataCleanupSettings.PatchScan.EntitiesToKeep;

            chkEnablePatchAge.Checked = state.HistoricalDataCleanupSettings.PatchScan.DaysToKeepEnabled;
            numPatchScanDays.Value = state.HistoricalDataCleanupSettings.PatchScan.DaysToKeep;

            chkEnableAssetMax.Checked = state.HistoricalDataCleanupSettings.AssetScan.EntitiesToKeepEnabled;
            numMaxAssetScans.Value = state.HistoricalDataCleanupSettings.AssetScan.EntitiesToKeep;

            chkEnableAssetAge.Checked = state.HistoricalDataCleanupSettings.AssetScan.DaysToKeepEnabled;
            numAssetScanDays.Value = state.HistoricalDataCleanupSettings.AssetScan.DaysToKeep;

            chkEnableCalmeRiosMax.Checked = state.HistoricalDataCleanupSettings.PowerShell.EntitiesToKeepEnabled;
            numMaxCalmeRios.Value = state.HistoricalDataCleanupSettings.PowerShell.EntitiesToKeep;

            chkEnableCalmeRiosAge.Checked = state.HistoricalDataCleanupSettings.PowerShell.DaysToKeepEnabled;
            numCalmeRiosDays.Value = state.HistoricalDataCleanupSettings.PowerShell.DaysToKeep;

            chkEnableEventHistoryAge.Checked = state.HistoricalDataCleanupSettings.OperationLog.DaysToKeepEnabled;
            numEventHistoryDays.Value = state.HistoricalDataCleanupSettings.OperationLog.DaysToKeep;

            chkEnableHypervisorScanAge.Checked = state.HistoricalDataCleanupSettings.HypervisorScan.DaysToKeepEnabled;
            numHypervisorScanDays.Value = state.HistoricalDataCleanupSettings.HypervisorScan.DaysToKeep;

            chkSqlRebuildIndexes.Checked = state.DatabaseMaintenanceSettings.RebuildIndexes;
            chkSqlBackup.Checked = state.DatabaseMaintenanceSettings.BackupDatabase;

            txtSqlBackupPath.Enabled = true;

            txtSqlBackupPath.Focus();

            // An empty stored path does not overwrite text already in the box.
            if (!string.IsNullOrEmpty(state.DatabaseMaintenanceSettings.BackupPath))
                txtSqlBackupPath.Text = state.DatabaseMaintenanceSettings.BackupPath;

            txtSqlBackupPath.Enabled = chkSqlBackup.Checked;
            btnBrowsePath.Enabled = chkSqlBackup.Checked;

            // The owner label and take-ownership button show only when another console owns the
            // settings; only then is that console's name fetched.
            var isOwningConsole = state.ConsoleId == STEnvironment.ConsoleId;

            lcOwningConsole.SetVisibility(!isOwningConsole);
            lcTakeOwnership.SetVisibility(!isOwningConsole);

            if (!isOwningConsole)
            {
                var consoleIdentity =
                    await ConsoleController.SelectConsoleIdentityAsync(state.ConsoleId).ConfigureAwait(true);

                lblOwningConsole.SetBoldText(FormResources.PrefixOwningConsole, consoleIdentity.Name);
            }

            btnTakeOwnership.Enabled = !isOwningConsole;
        }

        private void ToggleUIWhileLoading(bool enabled)
        {
            // Loading shows the spinner over DisplayRectangle.
            if (enabled)
                spinner.Stop();
            else
                spinner.Start(DisplayRectangle);

            var allowSave =
                enabled && _maintenancePresenter.State?.ConsoleId == STEnvironment.ConsoleId;

            grpAge.Enabled =
                grpSql.Enabled =
                    grpMaxResults.Enabled = allowSave;

            btnRunNow.Enabled = allowSave;
            // Set to the loading flag, overriding the value SetViewFromStateAsync gave it; for the
            // owning console the button's layout item is hidden anyway.
            btnTakeOwnership.Enabled = enabled;
            lblOwningConsole.Enabled = enabled;
        }

        private Tuple<string, Control> ValidateInput()
        {
            // The path is checked only when backup is enabled; otherwise any text passes.
            if (chkSqlBackup.Checked)
            {
                if (string.IsNullOrWhiteSpace(txtSqlBackupPath.Text))
                    return Tuple.Create(FormResources.SQLBackupPathMustBeAbsolute, (Control)txtSqlBackupPath);

                // A path like C:\Backups parses as an absolute file URI and passes. A relative
                // path like backups\db fails, showing the must-be-absolute message and focusing
                // the box.
                if (!Uri.TryCreate(txtSqlBackupPath.Text, UriKind.Absolute, out var tmpUri) ||
                    !tmpUri.IsAbsoluteUri)
                    return Tuple.Create(FormResources.SQLBackupPathMustBeAbsolute, (Control)txtSqlBackupPath);
            }

            // An empty message with a null control signals success to IsValid.
            return Tuple.Create(string.Empty, (Control)null);
        }

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            // Unsubscribing stops later StateChanged events from reaching this disposed control.
            if (disposing && _maintenancePresenter != null)
                _maintenancePresenter.StateChanged -= DatabaseMaintenanceStateChanged;

            base.Dispose(disposing);
        }
        #endregion Keep at end of class
    }
}
