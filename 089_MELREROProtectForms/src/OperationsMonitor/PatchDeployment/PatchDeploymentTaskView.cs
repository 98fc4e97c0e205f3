using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;
using MELRERO.Deployment.Protect;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using BytesToUnitSymbol = MELRERO.BusinessObjects.BytesToUnitSymbol;
using DbAccessLayer = MELRERO.Data.DbAccessLayer;

namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
    /// <summary>
    /// Process for download and deploy.
    /// </summary>
    /// <seealso cref="ST.UI.Controllers.IBind{TrackerItem}" />
    /// <seealso cref="ST.UI.Controllers.IBind{MachineDeploymentStatusItem}" />
    /// <seealso cref="System.IProgress{StepProgress}" />
    /// <seealso cref="ST.Core.Messaging.IListener{PatchDeploymentMessage}" />
    /// <seealso cref="ST.UI.UserControls.STUserControl" />
    /// <seealso cref="IDone" />
    public sealed partial class PatchDeploymentTaskView :
        STUserControl,
        IDone,
        IProgress<StepProgress>,
        IBind<TrackerItem>,
        IBind<MachineDeploymentStatusItem>,
        IListener<PatchDeploymentMessage>,
        IListener<SummaryMessage>,
        IListener<AvailableDiskSizeMessage>
    {
        #region fields

        /// <summary>
        /// The controller
        /// </summary>
        private readonly WorkItemController _controller;

        /// <summary>
        /// initialized by Constructor
        /// </summary>
        private readonly DeploymentInput _input;

        /// <summary>
        /// The active bar.
        /// </summary>
        private STProgressBar _activeBar;

        /// <summary>
        /// The lock for done
        /// </summary>
        private bool _done;

        /// <summary>
        /// Holds polling task
        /// </summary>
        private Task _resultPoller;

        /// <summary>
        /// Progress will appear on the second bar
        /// </summary>
        private bool _showMachineProgressCount;

        /// <summary>
        /// Used to present the data
        /// </summary>
        private TrackerPresenter _trackerPresenter;

        private readonly HashSet<string> _errors = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        private readonly TimeSpan _pollInterval = TimeSpan.FromSeconds(10.0);
        private readonly Object _resultPollerLock = new Object();

        private CancellationTokenSource _cts = new CancellationTokenSource();

        #endregion fields

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeploymentTaskView"/> class.
        /// </summary>
        public PatchDeploymentTaskView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeploymentTaskView" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <exception cref="System.ArgumentNullException">controller</exception>
        internal PatchDeploymentTaskView(WorkItemController controller)
        {
            Argument.NotNull(controller, "controller");

            this.TraceVerbose = true;
            this._controller = controller;
            // The controller state is expected to be a DeploymentInput. Any other type throws
            // InvalidCastException here.
            this._input = (DeploymentInput)this._controller.State;
            this.InitializeComponent();
            this._controller.BindWorkItemCompleted(this.ControllerWorkItemCompleted);
            this._controller.AddRunCompletedHandler(this.ControllerRunCompletedAsync);
            // Download progress is reported first, so the download bar starts as the target for
            // Report.
            this._activeBar = this.pbDownload;
        }

        #endregion constructors

        #region events

        /// <summary>
        /// Occurs when user wants to close view.
        /// </summary>
        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> CloseView;

        /// <summary>
        /// Occurs when the deploy item is completed.
        /// </summary>
        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> DeployComplete;

        #endregion events

        #region properties

        /// <summary>
        /// Gets the deployment id.
        /// </summary>
        /// <value>
        /// The deployment id.
        /// </value>
        public int DeploymentId
        {
            get { return this._input?.DeploymentId ?? 0; }
        }

        /// <summary>
        /// Determines whether this instance is done.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is done; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDone
        {
            // The view counts as done only when both the job and the tracker control report done.
            get { return this._done && this.tlTracker.IsDone; }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Subscribes to messages and starts the deployment once the view is loaded.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.IsActuallyDesignMode())
            {
                return;
            }

            // Subscription and the background-task count are started only at runtime. The designer
            // returns above, so it never increments the count or starts a run.
            StateEventAggregator.Subscribe(this);
            BackgroundTasks.Increment();
            this._controller.Bind((IProgress<StepProgress>)this);
            // Faults from the run are published to the default aggregator instead of being awaited
            // here.
            this._controller.RunAsync().AddOnFaulted(StateEventAggregator.Default);
            this.InitializeView();
        }

        /// <summary>
        /// Performs control specific theming.
        /// </summary>
        protected override void SetResources()
        {
            this.lcPbDownload.SetDefaultImage();
            this.lcPbPackageAndDeploy.SetDefaultImage();
        }

        /// <summary>
        /// Binds the specified group.
        /// </summary>
        /// <param name="items">list of machinestatus items.</param>
        /// <exception cref="System.ArgumentNullException">items</exception>
        public void Bind(IReadOnlyCollection<MachineDeploymentStatusItem> items)
        {
            Argument.NotNull(items, "items");
            // Machine errors are merged into the overall error list before the tracker receives
            // the machines.
            this.tlTracker.SetMachines(this.AddMachineErrorsToOverallErrors(items));
        }

        /// <summary>
        /// Binds the specified list of tracker items.
        /// </summary>
        /// <param name="items">list of tracker items.</param>
        /// <exception cref="System.ArgumentNullException">items</exception>
        public void Bind(IReadOnlyCollection<TrackerItem> items)
        {
            Argument.NotNull(items, "items");
            this.tlTracker.SetPatches(items);
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Receives the specified receive event.
        /// </summary>
        /// <param name="receivedEvent">The received event.</param>
        /// <exception cref="System.ArgumentNullException">receivedEvent</exception>
        public void Receive(AvailableDiskSizeMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");

            if (this.Canceled)
            {
                return;
            }

            // Only messages for this view's DeploymentUid are handled, because every view
            // subscribed to the aggregator receives them.
            if (!this._input.DeploymentUid.Equals(receivedEvent.DeploymentUid))
            {
                return;
            }

            // Disk-space warnings are added to the error list. When the available size is unknown,
            // the Unknown resource text is shown instead of a byte count.
            string message = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.DownloadDiskSpacePrompt_3,
                receivedEvent.FileCount,
                BytesToUnitSymbol.FormatBytes(receivedEvent.RequiredDiskSize),
                receivedEvent.AvailableDiskSize.HasValue ? BytesToUnitSymbol.FormatBytes(receivedEvent.AvailableDiskSize.Value) : FormResources.Unknown);

            this.AddErrorAndShow(message);
        }

        /// <summary>
        /// Receives the specified data.
        /// </summary>
        /// <param name="receivedEvent">The received event.</param>
        /// <exception cref="System.ArgumentNullException">receivedEvent</exception>
        /// <exception cref="System.NotImplementedException"></exception>
        public void Receive(PatchDeploymentMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");

            if (!this._input.DeploymentUid.Equals(receivedEvent.DeploymentUid))
            {
                return;
            }

            if (this.Canceled)
            {
                return;
            }

            // Start polling on the first valid event we receive
            if (this._resultPoller == null)
            {
                lock (this._resultPollerLock)
                {
                    if (this._resultPoller == null)
                    {
                        // Canceled is checked again under the lock so that a cancel arriving
                        // between the outer check and the lock cannot leave a poller running with
                        // nobody left to stop it.
                        if (this.Canceled)
                        {
                            return;
                        }

                        // Double-checked creation: the unlocked null test keeps later messages
                        // cheap, and the second test inside the lock ensures that concurrent first
                        // messages start only one poller. Both the initial delay and the repeat
                        // interval are _pollInterval (10 seconds), so the first refresh runs about
                        // 10 seconds after the first matching message.
                        this._resultPoller = ThreadingExtensions.CreatePollingTaskAsync(this.RefreshResultsAsync, this._pollInterval, this._pollInterval, this._cts.Token);
                    }
                }
            }

            switch (receivedEvent.Operation)
            {
                case DeployOperation.Status:
                    this.AddToStatusInternal(receivedEvent.Message);
                    break;
                case DeployOperation.Warning:
                case DeployOperation.Error:
                case DeployOperation.Exception:
                    this.AddOperationalIssue(receivedEvent);
                    break;
                case DeployOperation.DownloadSkipped:
                    this.OnDownloadPatchesComplete(false);
                    break;
                case DeployOperation.DownloadSuccess:
                    this.OnDownloadPatchesComplete(true);
                    break;
                case DeployOperation.None:
                    break;
                default:
                    // Any operation value not handled above throws, and the exception text
                    // includes the operation and its message.
                    throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture, "{0}, {1}", receivedEvent.Operation, receivedEvent.Message));
            }
        }

        /// <summary>
        /// Called to let us know there has been a change /deletion of a summary.
        /// </summary>
        /// <param name="receivedEvent">Provides the summary type summary id and operation(add, update, delete)</param>
        public void Receive(SummaryMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");

            if (receivedEvent.Operation != Operation.Delete)
            {
                return;
            }

            // With no deployment id (0 when there is no input), no summary can match, so the
            // message is ignored.
            if (this.DeploymentId < 1)
            {
                return;
            }

            var settingSummary = receivedEvent.Summary as EventSummary;

            if (settingSummary == null)
            {
                return;
            }

            if (EventSummary.ConvertToSummaryType(settingSummary.ItemType, settingSummary.ScanType) != SummaryType.DeploymentEvent)
            {
                return;
            }

            // If the summary shown by this view has been deleted, the view closes through the same
            // path as the Cancel button.
            if (settingSummary.Id == this.DeploymentId)
            {
                this.btnCancel.PerformClick(); // closes the view
            }
        }

        /// <summary>
        /// Provides a handler for receiving progress updates.
        /// </summary>
        /// <param name="value">The progress update value.</param>
        public void Report(StepProgress value)
        {
            // Reports can arrive from any thread, so the bar update is posted to the UI thread.
            this.Post(this.UpdateProgressBar, value);
        }

        /// <summary>
        /// Releases the unmanaged resources and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing cancels the view and unsubscribes first, so messages arriving later
                // are ignored, and only then releases _cts.
                this.SetCanceled();
                this.StopListening();

                if (this._cts != null)
                {
                    this._cts.Cancel();
                    this._cts.Dispose();
                    this._cts = null;
                }
            }

            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the error.
        /// </summary>
        /// <param name="error">The error.</param>
        private void AddError(string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                return;
            }

            // The set compares strings case-insensitively, so an error repeated in any casing is
            // stored and traced only once.
            if (this._errors.Add(error))
            {
                Trace.Out().Error("Deployment id {0}: {1}", this.DeploymentId, error);
            }
        }

        /// <summary>
        /// Adds each machine's failed statuses to the overall error list, as "machine - message",
        /// and shows the errors button when there are any; the machines are handed back unchanged.
        /// </summary>
        private IReadOnlyCollection<MachineDeploymentStatusItem> AddMachineErrorsToOverallErrors(IReadOnlyCollection<MachineDeploymentStatusItem> items)
        {
            foreach (MachineDeploymentStatusItem item in items)
            {
                foreach (var status in item.FindErrorStatuses())
                {
                    if (!string.IsNullOrEmpty(status.Message))
                    {
                        this.AddErrorAndShow(string.Format(CultureInfo.CurrentCulture, "{0} - {1}", item.Name, status.Message));
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Adds the error to the list and show the button.
        /// </summary>
        /// <param name="error">The error.</param>
        private void AddErrorAndShow(string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                return;
            }

            this.AddError(error);

            this.lcBtnViewErrors.SetVisibility(true);
        }

        /// <summary>
        /// Adds the issue to the error list.
        /// </summary>
        /// <param name="receivedEvent">The received event.</param>
        private void AddOperationalIssue(PatchDeploymentMessage receivedEvent)
        {
            this.AddErrorAndShow(receivedEvent.Message);
        }

        private void AddToStatusInternal(string status)
        {
            if (ValidStatusToAdd(this.lblStatus, status))
            {
                this.lblStatus.SetText(status);
            }
        }

        /// <summary>
        /// Does stuff after the deploy has completed
        /// </summary>
        /// <remarks>
        /// Must be static so that it can be called safely when the view is disposed or never subscribed
        /// </remarks>
        private static void AfterDeploy()
        {
            // publish the message that will get caught by subscribers
            StateEventAggregator.Publish(new RefreshItemsMessage(MELRERO.UI.Controllers.NamedItem.EventCategories));

            StateEventAggregator.Publish(new RefreshItemsMessage(MELRERO.UI.Controllers.NamedItem.Machines));
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private async void BtnCancelClick(object sender, EventArgs e)
        {
            // SetCanceled returning true is treated as "already canceled", so a second click does
            // nothing. Receive(SummaryMessage) triggers this handler through PerformClick.
            if (this.SetCanceled())
            {
                return;
            }
            try
            {
                this.AddToStatusInternal(FormResources.CancelingProcess);
                // Order matters: cancel the controller first, then stop polling and await the
                // poller, and only then stop the spinner, so no refresh is still running when the
                // view closes.
                await this._controller.CancelAsync().ConfigureAwait(true);
                await this.StopPollingAsync().ConfigureAwait(true);
                this.circle.Stop();
            }
            finally
            {
                // This is the same single-decrement guard as in ControllerRunCompletedAsync, so a
                // cancel followed by run completion does not decrement twice.
                if (!this._done)
                {
                    this._done = true;
                    BackgroundTasks.Decrement();
                }

                // CloseView is raised in the finally block so the view is closed even if canceling
                // or stopping the poller throws.
                this.OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, this._controller));
            }
        }

        /// <summary>
        /// Handles the Clicked event of the btnViewDeploymentSummary control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnViewDeploymentSummaryClicked(object sender, EventArgs e)
        {
            using (var summaryView = new DeploymentSummaryView(this.DeploymentId))
            {
                summaryView.ShowDialog(this);
            }
        }

        /// <summary>
        /// Handles the Clicked event of the btnViewErrors control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnViewErrorsClicked(object sender, EventArgs e)
        {
            XtraTabPage xtraPage = this.FindParentOfType<XtraTabPage>();

            // this is null in the test scenario
            string title = xtraPage != null ? xtraPage.Text : MELRERO.Protect.Forms.FormResources.Error;

            Errors.Display(this.FindForm(), _errors.FormatByNewLines(), title);
        }

        /// <summary>
        /// Handles the Click event of the btnViewInTracker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void BtnViewInTrackerLinkClicked(object sender, EventArgs e)
        {
            StateEventAggregator.Publish(new NavigateToTrackerMessage(this.DeploymentId));
        }

        /// <summary>
        /// Executes the closing activities
        /// </summary>
        /// <returns></returns>
        private async Task CompleteActionsInternalAsync()
        {
            try
            {
                // without a final refresh the assets will NOT get unassigned from the job

                // if the _cts is null, the view has been disposed and the last refresh is skipped.
                if (this._cts != null)
                {
                    // The final refresh passes CancellationToken.None because _cts may already
                    // have been canceled by StopPollingAsync, and that final refresh still has to
                    // run.
                    await this.RefreshResultsAsync(CancellationToken.None).ConfigureAwait(true);
                }

                // AfterDeploy is static and only publishes messages, so it runs even if the view
                // is disposed or canceled, and other views still refresh their event categories
                // and machines.
                AfterDeploy();

                if (this.Canceled)
                {
                    return;
                }

                this.Send(() => { this.btnCancel.Text = FormResources.CloseDeploymentComplete; });
            }
            finally // ALWAYS mark as done
            {
                // The finally block marks the view done and raises DeployComplete even if the
                // refresh throws. It runs through Send so that _done, the spinner and event
                // handlers are touched on the UI thread.
                this.Send(() =>
                {
                    this._done = true;

                    if (!this.Canceled)
                    {
                        this.circle.Stop();
                    }

                    this.DeployComplete?.Invoke(this, new OperationsMonitorTaskClosedEventArgs(this, this._controller));
                });
            }
        }

        /// <summary>
        /// Controllers the run completed asynchronous.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ST.UI.Controllers.Tasks.WorkItemControllerResult"/> instance containing the event data.</param>
        /// <returns></returns>
        private Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            // _done also ensures that BackgroundTasks.Decrement runs only once for the single
            // Increment made in OnLoad, whether the run completes or the operator cancels first.
            if (!this._done)
            {
                this._done = true;
                BackgroundTasks.Decrement();
            }
            return this.CompleteActionsInternalAsync(); 
        }

        /// <summary>
        /// Controllers the work item completed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ST.UI.Controllers.Tasks.WorkItem"/> instance containing the event data.</param>
        private void ControllerWorkItemCompleted(IWorkItemController sender, WorkItem e)
        {
            this.Send(this.UpdateViewOnWorkItemCompleted, e);
        }

        /// <summary>
        /// Gets the machine progress text.
        /// </summary>
        /// <param name="machineCount">The machine count.</param>
        /// <param name="completedCount">The completed count.</param>
        /// <returns></returns>
        private static string GetMachineProgressText(long machineCount, long completedCount)
        {
            // The singular word is used only for exactly one machine. Zero machines uses the
            // plural.
            string displayName = machineCount == 1 ? FormResources.MachineLower : FormResources.MachinesLower;

            return string.Format(CultureInfo.CurrentCulture, FormResources.XofYItemVariableComplete_3, completedCount, machineCount, displayName);
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        private void InitializeView()
        {
            this.lcPbDownload.SetCurrentImage();
            this.circle.Start();
        }

        /// <summary>
        /// Lazies the name of the init tracker presenter.
        /// </summary>
        /// <returns></returns>
        private TrackerPresenter LazyInitTrackerPresenter()
        {
            // The presenter is created once, on first use by the poller or the final refresh.
            // LazyInitializer ensures only one instance is created.
            return LazyInitializer.EnsureInitialized(ref this._trackerPresenter,
                () => new TrackerPresenter(this, this, null, this._input.DeploymentUid, this._input.DeploymentId));
        }

        /// <summary>
        /// Called when [close view].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="OperationsMonitorTaskClosedEventArgs"/> instance containing the event data.</param>
        private void OnCloseView(object sender, OperationsMonitorTaskClosedEventArgs e)
        {
            this.CloseView?.Invoke(sender, e);
        }

        /// <summary>
        /// Called when [download patches complete].
        /// </summary>
        /// <param name="success">if set to <c>true</c> [success].</param>
        private void OnDownloadPatchesComplete(bool success)
        {
            if (success)
            {
                // A successful download fills the bar completely whatever the last reported value
                // was. A skipped download leaves the value as it is and shows the error image.
                this.pbDownload.Value = this.pbDownload.Maximum;
                this.lcPbDownload.SetDoneImage();
            }
            else
            {
                this.lcPbDownload.SetErrorImage();
            }

            // From here on, Report updates the second bar instead of the download bar.
            this._activeBar = this.pbPackageAndDeploy;

            this.btnViewInTracker.Enabled = true;
            // This flag enables the machine count text and the machine-scaled bar in
            // RefreshDeploymentTrackingModelAsync.
            this._showMachineProgressCount = true;
        }

        /// <summary>
        /// Refreshes the patch deployment tracking model asynchronous.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        private async Task RefreshDeploymentTrackingModelAsync(TrackerPresenter presenter, CancellationToken cancellationToken)
        {
            if (this.Canceled)
            {
                return;
            }

            // ConfigureAwait(false) means the code after this await may run off the UI thread, so
            // control updates below go through Send.
            await presenter.FindDeploymentTrackingInfoAsync(TrackerPresenter.ViewState.Individual, cancellationToken).ConfigureAwait(false);

            if (this.Canceled)
            {
                return;
            }

            // The per-machine count is shown only after a DownloadSuccess or DownloadSkipped
            // message switches the view to the package-and-deploy phase.
            if (this._showMachineProgressCount)
            {
                this.Send(() =>
                {
                    int completedCount = presenter.CountMachinesPushed();
                    this.AddToStatusInternal(GetMachineProgressText(presenter.MachineCache.Count, completedCount));
                    // Here the bar is scaled in machines rather than percent. For example, 3 of 8
                    // machines gives Maximum 8 and Value 3.
                    this.pbPackageAndDeploy.Maximum = presenter.MachineCache.Count;
                    this.pbPackageAndDeploy.Value = completedCount;
                });
            }
        }

        /// <summary>
        /// Refreshes the results asynchronous.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns></returns>
        private async Task RefreshResultsAsync(CancellationToken cancellationToken)
        {
            try
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                TrackerPresenter presenter = this.LazyInitTrackerPresenter();

                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                await this.RefreshDeploymentTrackingModelAsync(presenter, cancellationToken).ConfigureAwait(false);
            }
            catch (ArgumentException ae)//no deployment id
            {
                Trace.Out().Error(ae);
            }
            catch (DbAccessLayer.DbAccessLayerException dae)
            {
                Trace.Out().Error(dae);
            }
        }

        /// <summary>
        /// Stops the polling asynchronous.
        /// </summary>
        /// <returns></returns>
        private async Task StopPollingAsync()
        {
            Task poller = this._resultPoller;
            if (poller != null)
            {
                // Canceling the token ends the polling loop. OperationCanceledException from
                // awaiting it is the expected result and is only traced.
                this._cts.Cancel();
                try
                {
                    await poller.ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    Trace.Out().Verbose("Canceled");
                }

                // _resultPoller is cleared only after the poller has finished, so Receive sees a
                // non-null poller until then.
                this._resultPoller = null;
            }
        }

        /// <summary>
        /// Presents and update to our Status bar.
        /// </summary>
        /// <param name="stepProgress">The step progress.</param>
        private void UpdateProgressBar(StepProgress stepProgress)
        {
            this.AddToStatusInternal(stepProgress.Message);

            if (this._activeBar == null)
            {
                return;
            }

            // StepProgress.Value is converted with the invariant culture, then scaled against
            // stepProgress.Max and clamped to 0..100. For example, Value 50 with Max 200 gives a bar
            // value of 25.
            int value = Convert.ToInt32(stepProgress.Value, NumberFormatInfo.InvariantInfo);

            // When the active bar still has its designer default Maximum of 100, a zero report is
            // ignored.
            if (value == 0 && this._activeBar.Maximum == 100)
            {
                return;
            }

            long toUpdate = Convert.ToInt64(((double)value / stepProgress.Max) * 100);
            if (toUpdate < 0)
            {
                toUpdate = 0;
            }
            else if (toUpdate > 100)
            {
                toUpdate = 100;
            }

            // never allow the progress to move backwards
            if (toUpdate < this._activeBar.Value)
            {
                return;
            }

            this._activeBar.Value = (int)toUpdate;
        }

        /// <summary>
        /// Updates the view on work item completed.
        /// </summary>
        /// <param name="e">The <see cref="ST.UI.Controllers.Tasks.WorkItem"/> instance containing the event data.</param>
        private void UpdateViewOnWorkItemCompleted(WorkItem e)
        {
            if (e.Result == ActionResult.Error)
            {
                this.lcPbPackageAndDeploy.SetErrorImage();
            }
            else
            {
                this.lcPbPackageAndDeploy.SetDoneImage();
            }

            // Completion clears the status text directly, bypassing the empty-text check in
            // AddToStatusInternal.
            this.lblStatus.SetText(string.Empty);
        }

        /// <summary>
        /// Valids the status to add.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private static bool ValidStatusToAdd(Control box, string value)
        {
            // Empty text, and a label that is missing or disposed, are skipped, so late updates
            // after disposal do nothing.
            return !string.IsNullOrEmpty(value) && box != null && !box.IsDisposed;
        }

        #endregion methods
    }
}
