/*
 * Edits the AC event maintenance settings: whether scheduled maintenance is on, its run time, and
 * the day and count limits for keeping events. LoadValues must run first. It stores the presenter,
 * subscribes to its StateChanged event and fills the editors from the presenter's state while a
 * spinner is shown. GetState copies the editor values into a caller-supplied settings object. The
 * run button saves through the presenter before asking whether to start maintenance.
 */
using System;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Services.Maintenance;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    public sealed partial class ACEventsDatabaseMaintenance : STUserControl
    {
        /// <summary>
        /// Set by LoadValues. The click handler and the designer's Dispose both rely on it, so
        /// LoadValues is expected to run before the button is clicked.
        /// </summary>
        private DatabaseMaintenancePresenter _maintenancePresenter;

        public ACEventsDatabaseMaintenance()
        {
            InitializeComponent();
        }

        protected override void SetResources()
        {
            Text = FormResources.DatabaseMaintenance;
        }

        /// <summary>
        /// Updates state from the user input.
        /// </summary>
        internal void GetState(DbMaintenanceSettings state)
        {
            PersistViewStateToModel(state);
        }

        /// <summary>
        /// Loads settings from the presenter.
        /// </summary>
        internal void LoadValues(DatabaseMaintenancePresenter presenter)
        {
            Argument.NotNull(presenter, nameof(presenter));

            _maintenancePresenter = presenter;

            ToggleUIWhileLoading(false);

            // Syncs the time group with the checkbox here because the designer starts grpTimeOfRun
            // disabled, and CheckedChanged fires only when Checked actually changes.
            grpTimeOfRun.Enabled = chkEnableScheduledMaintenance.Checked;

            // Subscribing means every later state the presenter raises re-runs SetViewFromState.
            // Dispose removes this handler.
            _maintenancePresenter.StateChanged += DatabaseMaintenanceStateChanged;
            SetViewFromState(presenter.State);

            ToggleUIWhileLoading(true);
        }

        private async void BtnSaveAndRunClick(object sender, EventArgs e)
        {
            // ConfigureAwait(true) resumes on the UI thread, so the confirmation and start calls
            // below run there.
            await _maintenancePresenter.SaveStatesAsync().ConfigureAwait(true);

            if (_maintenancePresenter.ConfirmRunNow())
            {
                _maintenancePresenter.StartBackgroundMaintenanceTasks(true);
            }
        }

        private void chkEnableScheduledMaintenance_CheckedChanged(object sender, EventArgs e)
        {
            grpTimeOfRun.Enabled = chkEnableScheduledMaintenance.Checked;
        }

        private void chkMaxACEVentsToKeep_CheckedChanged(object sender, EventArgs e)
        {
            numMaxEvents.Enabled = chkMaxACEVentsToKeep.Checked;
        }

        private void chkMaxDaysToKeepEvents_CheckedChanged(object sender, EventArgs e)
        {
            numMaxDays.Enabled = chkMaxDaysToKeepEvents.Checked;
        }

        private void DatabaseMaintenanceStateChanged(object sender, StateChangedEventArgs<DbMaintenanceSettings> e)
        {
            SetViewFromState(e.State);
        }

        private void PersistViewStateToModel(DbMaintenanceSettings state)
        {
            state.ACMaintenanceEnabled = chkEnableScheduledMaintenance.Checked;

            // The day is always written as Monday and only the time of day comes from the picker.
            // For example, a picker showing 02:30:00 stores TimeToRun 02:30 with DayOfWeek Monday.
            state.ACEventsSchedulingSettings.DayOfWeek = DayOfWeek.Monday;
            state.ACEventsSchedulingSettings.TimeToRun = dtpTime.Time.TimeOfDay;

            state.HistoricalDataCleanupSettings.ACEvents.DaysToKeepEnabled = chkMaxDaysToKeepEvents.Checked;
            // The casts drop any fraction of the decimal editor values. The designer limits days
            // to at most 365 and events to between 1000 and 1,000,000,000, which fit in an int.
            state.HistoricalDataCleanupSettings.ACEvents.DaysToKeep = (int)numMaxDays.Value;
            state.HistoricalDataCleanupSettings.ACEvents.EntitiesToKeepEnabled = chkMaxACEVentsToKeep.Checked;
            state.HistoricalDataCleanupSettings.ACEvents.EntitiesToKeep = (int)numMaxEvents.Value;
        }

        private void SetViewFromState(DbMaintenanceSettings state)
        {
            // A null state is treated as the service not running: an error box is shown, the whole
            // control is disabled, and the editors keep their current values.
            if (state is null)
            {
                UI.UserControls.STMessageBox.ShowError(this, FormResources.ServiceIsntRunning, Text);
                Enabled = false;

                return;
            }

            chkEnableScheduledMaintenance.Checked = state.ACMaintenanceEnabled;
            dtpTime.Time = state.ACEventsSchedulingSettings.TimeToRun.FromLocalTimeOfDay();

            var enabled = state.HistoricalDataCleanupSettings.ACEvents.DaysToKeepEnabled;
            chkMaxDaysToKeepEvents.Checked = enabled;
            // Enabled is set directly because assigning an unchanged Checked value raises no
            // CheckedChanged.
            numMaxDays.Enabled = enabled;
            numMaxDays.Value = state.HistoricalDataCleanupSettings.ACEvents.DaysToKeep;

            enabled = state.HistoricalDataCleanupSettings.ACEvents.EntitiesToKeepEnabled;
            chkMaxACEVentsToKeep.Checked = enabled;
            numMaxEvents.Enabled = enabled;
            numMaxEvents.Value = state.HistoricalDataCleanupSettings.ACEvents.EntitiesToKeep;
        }

        private void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                spinner.Stop();
            }
            else
            {
                // Passes DisplayRectangle so the spinner covers the control's client area while
                // values load.
                spinner.Start(DisplayRectangle);
            }
        }
    }
}
