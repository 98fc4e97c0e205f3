/*
 * Shows a grid of agent command results, one row per controller, machine and command, and keeps it
 * current while commands are still pending. Rows come from command messages and are updated by
 * completion and error messages. Batch updates switch off list-change events and refresh the grid
 * once at the end. While rows are incomplete, a PollingTask runs RefreshInternalAsync, which
 * reloads machine state through the presenter and posts RefreshView and UpdatePollerIfNecessary
 * back. RefreshView recounts active, completed and failed rows and disposes the poller once none
 * are active; _pollerLock guards every creation and disposal of the poller, including the one in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using MELRERO.BusinessObjects;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using static MELRERO.UI.Controllers.ControllerExtensions;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed partial class AgentCommandResultView : STUserControl
    {
        /// <summary>
        /// Interval shown in the status label before any poller exists; only SetResources reads it.
        /// </summary>
        private const int DefaultPollIntervalInSeconds = 30;
        /// <summary>
        /// Rows are keyed by UniqueId, so FastFind can look one up by the
        /// AgentCommandResultIdentity built from a message. The list is read both by the poll
        /// callback and by UI-thread handlers.
        /// </summary>
        private readonly ConcurrentFastBindingList<AgentCommandResultIdentity, AgentCommandResultItem>
            _commandResults
                = new ConcurrentFastBindingList<AgentCommandResultIdentity, AgentCommandResultItem>(ri => ri.UniqueId);

        /// <summary>
        /// Serializes replacing and disposing _poller across RefreshView, UpdatePollerIfNecessary
        /// and Dispose.
        /// </summary>
        private readonly object _pollerLock = new object();
        private readonly AgentCommandResultPresenter _presenter = new AgentCommandResultPresenter();
        /// <summary>
        /// Null while no polling is active.
        /// </summary>
        private PollingTask _poller;
        /// <summary>
        /// InfiniteTimeSpan means no poller is running. It is compared with each new interval so
        /// that an unchanged interval does not rebuild the poller.
        /// </summary>
        private TimeSpan _previousPollInterval = Timeout.InfiniteTimeSpan;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentCommandResultView"/> class.
        /// </summary>
        public AgentCommandResultView()
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Gets a value indicating whether this instance is empty.
        /// </summary>
        /// <value>
        ///     <see langword="true"
        ///     /> if this instance is empty; otherwise, <see langword="false"/>.
        /// </value>
        public bool IsEmpty
        {
            get
            {
                // Counts all rows, complete or not, so finished rows keep the view non-empty until
                // ClearCompleted removes them.
                return _commandResults.Count == 0;
            }
        }

        /// <summary>
        ///     Clear the commands marked as completed.
        /// </summary>
        public void ClearCompleted()
        {
            Send(ClearCompletedInternal);
        }

        protected override void LoadLayout()
        {
            gdCommands.SetDefaultAppearance();
            gdCommands.LoadLayout(LayoutConfigurationStore.AgentCommandResults);
            // Binds the shared result list to the grid; the batch methods below later suspend its
            // change events and call RefreshDataSource instead.
            gdCommands.Bind(_commandResults, this);
        }

        protected override Task OnLoadAsync()
        {
            // Runs once on load so the counters and the empty-list message match the list before
            // any message arrives.
            RefreshView();

            return base.OnLoadAsync();
        }

        protected override void SaveLayout()
        {
            gdCommands.SaveLayout();
        }

        protected override void SetResources()
        {
            // Starts with the default interval text; UpdateStatusLabel hides that text anyway
            // while the list is empty.
            UpdateStatusLabel(TimeSpan.FromSeconds(DefaultPollIntervalInSeconds));
            miStopWaiting.SetImage(SvgImages.Delete);
            // The order of the images matters, because the status items below refer to them by
            // index. NotSupported and Warning share the yellow warning icon.
            repoStatus.SmallImages = new SvgImageCollection
            {
                SvgImages.WarningYellow, SvgImages.WarningYellow, SvgImages.WarningRed, SvgImages.Delete,
                SvgImages.CheckGreenCircle, SvgImages.Gear
            };
            repoStatus.Items.Add(new ImageComboBoxItem(FormResources.NotSupported, 0));
            repoStatus.Items.Add(new ImageComboBoxItem(FormResources.Warning, 1));
            repoStatus.Items.Add(new ImageComboBoxItem(FormResources.Error, 2));
            repoStatus.Items.Add(new ImageComboBoxItem(FormResources.Canceled, 3));
            repoStatus.Items.Add(new ImageComboBoxItem(FormResources.Done, 4));
            repoStatus.Items.Add(new ImageComboBoxItem(FormResources.Busy, 5));
            repoStatus.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            // Grid columns bind by these property names, so renaming a property of
            // AgentCommandResultItem requires changing the strings here.
            SetColumnFieldNames();
        }

        internal void AddAgentCommand(AgentCommandCompletedMessage message)
        {
            // The key combines the message's controller id, managed machine id and issued command.
            AgentCommandResultItem updateRow = FindAgentCommandResultItem(message);

            if (updateRow == null)
            {
                // A completion with no matching row is logged and dropped, not added.
                Trace.Out().Verbose("message not mapped to command item: ({0}, {1})",
                    message.CommandIssued,
                    message.Agent.MachineName);
                return;
            }

            // Scans, inventory pings, counts and reports only get accepted status text, so they
            // stay incomplete and keep the poller alive. PushTime and GetMachineSettings complete
            // at once. Any other command leaves the row unchanged.
            switch (updateRow.CommandValue)
            {
                case AgentCommand.ScanThenStage:
                case AgentCommand.ScanThenRemediate:
                    updateRow.SetCommandAccepted(FormResources.RunningScanOnAgent);
                    break;
                case AgentCommand.PingInventoryForHardware:
                case AgentCommand.PingInventoryForSoftware:
                    updateRow.SetCommandAccepted(FormResources.UpdatingDots);
                    break;
                case AgentCommand.GetDotCounts:
                case AgentCommand.Report:
                    // Marks the row accepted but keeps its current message text.
                    updateRow.SetCommandAccepted(updateRow.Message);
                    break;
                case AgentCommand.PushTime:
                    updateRow.SetComplete(FormResources.Completed);
                    break;
                case AgentCommand.GetMachineSettings:
                    updateRow.SetComplete(FormResources.Completed);
                    break;
            }
        }

        internal async Task AddAgentCommandAsync(AgentCommandMessage message)
        {
            // nothing to do if there are no listening agents.
            if (message.AgentsTargetedForCommand.IsEmpty())
            {
                // An empty target list returns before the progress indicator starts, so no row and
                // no poller are created.
                return;
            }

            StartPackageProgressIndicator();

            // ConfigureAwait(true) resumes on the UI context, which the grid and label updates
            // after this await depend on.
            IList<AgentCommandResultItem> viewItems = await AgentCommandResultPresenter.CreateViewItemsAsync(message)
                .ConfigureAwait(true);

            AddItemsToView(viewItems);

            RefreshView();

            // Starts a poller, or changes its interval, according to the rows that are still
            // incomplete.
            UpdatePollerIfNecessary();
        }

        internal async Task RunAgentCommandAsync(MachineActionMessage message)
        {
            StartPackageProgressIndicator();

            AgentCommandResults results = await AgentCommandController.SendRequestsAsync(
                message,
                StateEventAggregator.Default).ConfigureAwait(true);
            // A null result adds nothing and skips RefreshView; the indicator started above then
            // keeps running until a later RefreshView finds no active rows.
            if (results != null)
            {
                AddAgentCommand(results.AgentCommandCompletedMessages);

                if (results.AgentCommandErrorMessages.Count > 0)
                {
                    // Machine details are loaded only when errors came back, so that rows can be
                    // created for errored machines that have no row yet.
                    var machines = await AgentCommandResultPresenter.FindMachineInformationAsync(
                        message.Machines.Select(machine => machine.ManagedMachineId)
                            .ToHashSet(),
                        CancellationToken.None)
                        .ConfigureAwait(true);

                    SetAgentCommandErrors(machines, results.AgentCommandErrorMessages);
                }

                RefreshView();
            }
        }

        internal async Task SetAgentCommandErrorAsync(AgentCommandErrorMessages errors)
        {
            // Loads machine details for every distinct machine in the batch in one call, then
            // applies all the errors together.
            var machines = await AgentCommandResultPresenter.FindMachineInformationAsync(
                errors.Messages.Select(m => m.AgentManagedMachineId).ToHashSet(),
                CancellationToken.None)
                .ConfigureAwait(true);

            SetAgentCommandErrors(machines, errors.Messages);
        }

        internal async Task SetAgentCommandErrorAsync(AgentCommandErrorMessage message)
        {
            // A known row is marked in error without a lookup; an unknown one costs a machine
            // lookup and gets a new row.
            AgentCommandResultItem updateRow = FindAgentCommandResultItem(message);

            if (updateRow == null)
            {
                var machines = await AgentCommandResultPresenter.FindMachineInformationAsync(
                    new[] { message.AgentManagedMachineId }.ToHashSet(),
                    CancellationToken.None)
                    .ConfigureAwait(true);

                AddOrUpdate(AgentCommandResultPresenter.CreateViewItem(machines, message));
                return;
            }

            updateRow.SetError(message);
        }

        private void AddAgentCommand(IEnumerable<AgentCommandCompletedMessage> messages)
        {
            try
            {
                // Notifications stay off for the whole batch. The finally turns them back on and
                // refreshes the grid once, even if a message throws.
                _commandResults.RaiseListChangedEvents = false;

                foreach (AgentCommandCompletedMessage message in messages)
                {
                    AddAgentCommand(message);
                }
            }
            finally
            {
                _commandResults.RaiseListChangedEvents = true;
                gdCommands.RefreshDataSource();
            }
        }

        private void AddItemsToView(IEnumerable<AgentCommandResultItem> items)
        {
            try
            {
                _commandResults.RaiseListChangedEvents = false;

                foreach (AgentCommandResultItem commandResult in items)
                {
                    AddOrUpdate(commandResult);
                }
            }
            finally
            {
                _commandResults.RaiseListChangedEvents = true;
                gdCommands.RefreshDataSource();
            }
        }

        private void AddOrUpdate(AgentCommandResultItem item)
        {
            // CreateViewItem returns null for a machine that is not loaded; there is no row to add.
            if (item == null)
            {
                return;
            }

            // An existing row wins unless the new item is complete and the old one is not. A
            // pending duplicate of a pending row is ignored, while a completed item replaces a
            // pending row.
            AgentCommandResultItem cursor = _commandResults.FastFind(item.UniqueId);
            if (cursor == null)
            {
                _commandResults.AddOrUpdate(item);
                return;
            }

            // only complete the command if it is already complete.
            if (item.Complete && !cursor.Complete)
            {
                // Removing before adding replaces the row in place of merging the two.
                _commandResults.RemoveItem(cursor);
                _commandResults.AddOrUpdate(item);
            }
        }

        private void AgentCommandResultViewSizeChanged(object sender, EventArgs e)
        {
            // Rechecks the empty-list message on resize, using the same check as after list
            // changes.
            SetNoneMessageVisibility();
        }

        private void ClearCompletedInternal()
        {
            try
            {
                _commandResults.RaiseListChangedEvents = false;

                // The list is copied before filtering, so the removals below do not change the
                // sequence being enumerated.
                AgentCommandResultItem[] removeItems = _commandResults
                    .ToArray()
                    .Where(item => item.CanBeCleared)
                    .ToArray();

                foreach (AgentCommandResultItem removeItem in removeItems)
                {
                    _commandResults.RemoveItem(removeItem);
                }

                // Because RefreshView is posted, it runs after this method's finally has
                // re-enabled events and refreshed the grid.
                Post(RefreshView);
            }
            finally
            {
                _commandResults.RaiseListChangedEvents = true;
                gdCommands.RefreshDataSource();
                SetNoneMessageVisibility();
                // Reapplies the last interval text; if the list is now empty, UpdateStatusLabel
                // hides the text.
                UpdateStatusLabel(_previousPollInterval);
            }
        }

        private AgentCommandResultItem FindAgentCommandResultItem(AgentMessage message)
        {
            return _commandResults.FastFind(
                new AgentCommandResultIdentity(
                    message.ControllerId,
                    message.AgentManagedMachineId,
                    message.CommandIssued));
        }

        private IReadOnlyCollection<AgentCommandResultItem> GetSelectedEntities()
        {
            return gdCommands.GetSelectedEntities<AgentCommandResultIdentity, AgentCommandResultItem>();
        }

        private void GvKeyUp(object sender, KeyEventArgs e)
        {
            // The Apps (context-menu) key opens the same menu as a right click.
            if (e.KeyData == Keys.Apps)
            {
                SetMenuStateAndShow();
            }
        }

        private void GvMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetMenuStateAndShow();
            }
        }

        private void GvSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateView();
        }

        private void MiStopWaitingClick(object sender, ItemClickEventArgs e)
        {
            // Cancel is applied to every selected row, including rows that are already complete.
            foreach (AgentCommandResultItem item in GetSelectedEntities())
            {
                item.Cancel();
            }
        }

        /// <summary>
        /// One poll: reloads the state of the machines with incomplete commands, settles the rows
        /// whose result has arrived, asks the remaining agents to check in again, then redraws and
        /// adjusts the poll interval on the UI thread.
        /// </summary>
        private async Task RefreshInternalAsync(CancellationToken cancellationToken)
        {
            // Takes a snapshot of the incomplete rows; completed rows are never queried again.
            AgentCommandResultItem[] incompleteItems = _commandResults.Where(i => !i.Complete).ToArray();
            if (incompleteItems.Length != 0)
            {
                MonitoredMachineInformation latest = await AgentCommandResultPresenter.FindMachineStatusAsync(incompleteItems).ConfigureAwait(false);
                // A canceled poll stops here, after the lookup and before any row is changed.
                cancellationToken.ThrowIfCancellationRequested();

                _presenter.CompareAndUpdate(incompleteItems, latest);
                await _presenter.RequestUpdatedStatusAsync().ConfigureAwait(false);
            }

            // Both calls are posted even when no row is incomplete, so that the final pass can
            // stop the poller.
            Post(RefreshView);
            Post(UpdatePollerIfNecessary);
        }

        private void RefreshView()
        {
            // Skips all work once the view has been canceled, which Dispose does before it tears
            // down the poller.
            if (Canceled)
            {
                return;
            }

            int activeCount = 0;
            int doneCount = 0;
            int errorCount = 0;

            // Each row counts once: success first, then error or warning, otherwise active. A
            // warning therefore counts as failed.
            foreach (AgentCommandResultItem item in _commandResults)
            {
                if (item.CompletedSuccessfully)
                {
                    doneCount++;
                    continue;
                }

                if (item.CompletedWithError || item.CompletedWithWarning)
                {
                    errorCount++;
                    continue;
                }

                activeCount++;
            }

            lblMachinesActive.SetBoldText(FormResources.PrefixActive, activeCount);
            lblMachinesDone.SetBoldText(FormResources.PrefixCompleted, doneCount);
            lblMachinesError.SetBoldText(FormResources.PrefixFailed, errorCount);

            if (Canceled)
            {
                return;
            }

            // Zero active rows, which includes an empty list, stops the indicator and ends
            // polling.
            if (activeCount == 0)
            {
                StopPackageProgressIndicator();

                // all machines have stopped... stop polling
                if (_poller != null)
                {
                    lock (_pollerLock)
                    {
                        if (_poller != null)
                        {
                            _poller.Dispose();
                            _poller = null;
                            // Resetting to infinite makes the next UpdatePollerIfNecessary treat
                            // this as the no-poller state and makes the label read as no pending
                            // commands.
                            _previousPollInterval = Timeout.InfiniteTimeSpan;
                            UpdateStatusLabel(_previousPollInterval);
                        }
                    }
                }
            }

            SetNoneMessageVisibility();
        }

        private void SetAgentCommandErrors(
            IReadOnlyDictionary<int, Machine> machineState,
            IReadOnlyCollection<AgentCommandErrorMessage> messages)
        {
            try
            {
                _commandResults.RaiseListChangedEvents = false;

                foreach (AgentCommandErrorMessage message in messages)
                {
                    AgentCommandResultItem updateRow = FindAgentCommandResultItem(message);

                    if (updateRow == null)
                    {
                        // CreateViewItem may return null for a machine that is not loaded;
                        // AddOrUpdate ignores that case.
                        AddOrUpdate(AgentCommandResultPresenter.CreateViewItem(machineState, message));
                        continue;
                    }

                    updateRow.SetError(message);
                }
            }
            finally
            {
                _commandResults.RaiseListChangedEvents = true;
                gdCommands.RefreshDataSource();
            }
        }

        private void SetColumnFieldNames()
        {
            colStatus.FieldName = "Status";
            colMachineName.FieldName = "MachineName";
            colCommand.FieldName = "Command";
            colStatusMessage.FieldName = "StatusMessage";
            colCurrentValue.FieldName = "CurrentValue";
            colTargetValue.FieldName = "TargetValue";
            colStartTime.FieldName = "StartTime";
            colLastUpdate.FieldName = "LastUpdate";
            colCutoffTime.FieldName = "CutoffTime";
        }

        private void SetMenuStateAndShow()
        {
            // The menu appears only when something is selected; UpdateView sets whether its item
            // is enabled.
            if (GetSelectedEntities().Count > 0)
            {
                cmCommands.ShowPopup(Control.MousePosition);
            }
        }

        private void SetNoneMessageVisibility()
        {
            if (IsEmpty)
            {
                uxNoItems.Show(FormResources.NoAgentCommandResults, gdCommands);
                return;
            }

            uxNoItems.Hide();
        }

        private void StartPackageProgressIndicator()
        {
            buildingPackagesProgressIndicator.Start();
        }

        private void StopPackageProgressIndicator()
        {
            buildingPackagesProgressIndicator.Stop();
        }

        private void UpdatePollerIfNecessary(TimeSpan pollInterval)
        {
            bool updated = false;
            try
            {
                lock (_pollerLock)
                {
                    // no poller, start one.
                    if (_poller == null)
                    {
                        // The same interval is passed for both of PollingTask's timing arguments.
                        _poller = new PollingTask(RefreshInternalAsync, pollInterval, pollInterval);
                        _previousPollInterval = pollInterval;
                        updated = true;
                        // Returning inside the lock still runs the finally, so the label update
                        // and the log still happen.
                        return;
                    }

                    // An unchanged interval leaves the running poller alone and skips the label
                    // update.
                    if (_previousPollInterval == pollInterval)
                    {
                        return;
                    }

                    // diff, update the poller
                    _poller.Dispose();
                    _poller = new PollingTask(RefreshInternalAsync, pollInterval, pollInterval);
                    _previousPollInterval = pollInterval;
                    updated = true;
                }
            }
            finally
            {
                if (updated)
                {
                    // Posted after the lock is released, so the label change runs through the same
                    // Post path as the other UI work here.
                    Post(UpdateStatusLabel, pollInterval);

                    // An infinite interval from FindInterval is logged as polling having stopped.
                    if (pollInterval == Timeout.InfiniteTimeSpan)
                    {
                        Trace.Out().Verbose("Agent command polling stopped");
                    }
                    else
                    {
                        Trace.Out().Verbose("Agent command poll interval is now {0} seconds",
                            pollInterval.TotalSeconds);
                    }
                }
            }
        }

        private void UpdatePollerIfNecessary()
        {
            // The presenter chooses the interval from the incomplete rows alone.
            TimeSpan nextPollInterval = AgentCommandResultPresenter.FindInterval(
                _commandResults.Where(i => !i.Complete).ToArray());

            UpdatePollerIfNecessary(nextPollInterval);
        }

        private void UpdateStatusLabel(TimeSpan pollInterval)
        {
            if (IsEmpty)
            {
                lcGdCommands.TextVisible = false;
                return;
            }

            lcGdCommands.TextVisible = true;
            // For a 30-second interval, Convert.ToInt64 yields 30 for the format argument.
            // Fractional seconds are rounded to the nearest integer, with halves going to the even
            // one, so 2.5 becomes 2.
            lcGdCommands.Text = pollInterval == Timeout.InfiniteTimeSpan
                ? FormResources.NoMorePendingCommands
                : string.Format(
                    CultureInfo.CurrentCulture,
                    FormResources.ResultsRefreshEveryXSeconds,
                    Convert.ToInt64(pollInterval.TotalSeconds, NumberFormatInfo.CurrentInfo));
        }

        private void UpdateView()
        {
            // Enabled only if at least one selected row is incomplete; selecting only finished
            // rows disables it.
            miStopWaiting.Enabled = GetSelectedEntities().Any(item => !item.Complete);
        }
    }
}
