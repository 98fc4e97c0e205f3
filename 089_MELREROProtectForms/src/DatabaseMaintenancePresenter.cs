using MELRERO.Core;
using MELRERO.Data.Services.Maintenance;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms
{
    /// <summary>A presenter for database maintenance tasks.</summary>
    public sealed class DatabaseMaintenancePresenter
    {
        #region Fields...

        /// <summary>
        /// The views are held only to read edits back into the shared settings and to fill them;
        /// the presenter never creates or disposes them.
        /// </summary>
        private readonly ACEventsDatabaseMaintenance _acView;
        private readonly IWin32Window _owner;
        private readonly ScheduledDatabaseMaintenance _scheduledView;
        /// <summary>
        /// Holds the settings loaded from the server; StateChanged forwards subscriptions to this
        /// holder so listeners see each replacement of the settings.
        /// </summary>
        private readonly NotifyChanged<DbMaintenanceSettings> _state = new NotifyChanged<DbMaintenanceSettings>(false);

        #endregion

        #region Constructors...

        /// <summary>
        /// Creates an instance of the DatabaseMaintenancePresenter class.
        /// </summary>
        /// <param name="owner">An object implementing IWin32Window that will own modal dialogs created by the presenter.</param>
        /// <param name="scheduledView">A user control to view and configure scheduled maintenance tasks.</param>
        /// <param name="acView">A user control to view and configure audit clean-up tasks.</param>
        internal DatabaseMaintenancePresenter(IWin32Window owner, ScheduledDatabaseMaintenance scheduledView, ACEventsDatabaseMaintenance acView)
        {
            _owner = owner;
            _scheduledView = scheduledView;
            _acView = acView;
        }

        #endregion

        #region Events...

        /// <summary>Occurs when the database maintenance settings have been changed.</summary>
        internal event EventHandler<StateChangedEventArgs<DbMaintenanceSettings>> StateChanged
        {
            add { _state.StateChanged += value; }
            remove { _state.StateChanged -= value; }
        }

        #endregion

        #region Properties...

        /// <summary>Gets the database maintenance settings.</summary>
        internal DbMaintenanceSettings State => _state.State;

        #endregion

        #region Methods...

        /// <summary>Asks the user to confirm running the tasks immediately.</summary>
        /// <returns>Returns a value indicating whether the user accepted.</returns>
        internal bool ConfirmRunNow()
        {
            var buttons = new[]
            {
                new TaskDialogButton(ButtonId.Yes, HotKeys.RunMaintenanceTasksNow),
                TaskDialogButtons.Cancel
            };
            var result = TaskDialog.ShowStandardButtons(_owner, FormResources.RunNow, FormResources.PromptRunMaintenanceTasksNow, FormResources.MaintenanceTasksInformational, buttons);
            // Only the explicit Yes button counts as acceptance; Cancel or closing the dialog
            // returns false.
            return result == buttons[0].ButtonId;
        }

        /// <summary>Loads the database maintenance settings if necessary.</summary>
        /// <param name="errorHandler">The method to call should there be an error.</param>
        /// <returns>The task object representing the asynchronous operation.</returns>
        internal async Task<bool> LoadSettingsAsync(Action<GenericEventArgs<string>> errorHandler)
        {
            // Load only the data, but not the views, since this cannot be done from a background thread
            try
            {
                // ConfigureAwait(true) resumes on the UI thread, so StateChanged handlers raised
                // by the assignment below run where they can touch controls.
                var state = await AdministrationServiceController.FindConfigurationAsync().ConfigureAwait(true);
                _state.State = state;
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                // The handler is optional; without one the failure is only traced and reported
                // through the false return.
                errorHandler?.Invoke(GenericEventArgs.Create(ex.Message));
                return false;
            }
            return true;
        }

        /// <summary>Saves the modified maintenance tasks settings.</summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        internal async Task<bool> SaveStatesAsync()
        {
            // User has accepted the changes, save the states locally
            _scheduledView.GetState(_state.State);
            _acView.GetState(_state.State);
            using (new WaitCursor())
            {
                // Only UserViewableException is caught and turned into false; any other exception
                // propagates to the caller.
                try
                {
                    // User has accepted the changes, push them out to database
                    await AdministrationServiceController.SetConfigurationAsync(_state.State).ConfigureAwait(true);
                }
                catch (MELRERO.BusinessObjects.UserViewableException)
                {
                    // The user cannot do anything about the error anyway
                    return false;
                }
            }
            return true;
        }

        /// <summary>Loads the values of the database maintenance tasks on user controls.</summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        internal Task LoadValuesOnViewsAsync()
        {
            // Set the values of the user controls
            _acView.LoadValues(this);
            // The audit view is filled synchronously first, and the returned task completes when
            // the scheduled view finishes loading.
            return _scheduledView.LoadValuesAsync(this);
        }

        /// <summary>Starts the background maintenance tasks.</summary>
        /// <param name="requestACEventMaintenance">Whether to force AC event maintenance to run regardless of the last time it ran.</param>
        internal void StartBackgroundMaintenanceTasks(bool requestACEventMaintenance)
        {
            // Request background maintenance to be performed
            StateEventAggregator.Publish(new MaintenanceTaskMessage(_state.State, requestACEventMaintenance));
        }

        #endregion
    }
}
