/*
 * Shows the progress of a hypervisor patch deployment run that a WorkItemController executes, and
 * reacts to HypervisorPatchOperationStatusMessage events from the StateEventAggregator. The
 * constructor binds the controller's error and run-completed callbacks and subscribes to messages.
 * OnLoad starts the spinner and the run. Messages for this run toggle the cancel button, set the
 * status label and store one result per host in _accumulatedResults, which is then pushed to
 * uxStatus. Completion is marshalled through Send to CompleteActionsInternal, which raises
 * ScanComplete; cancelling or following the results link raises CloseView.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using BusinessObjects;
    using Core;
    using Core.Collections.Generic;
    using Core.Messaging;
    using Services.Interfaces.Engines.HypervisorPatch;
    using UI.Controllers;
    using UI.Controllers.Tasks;
    using UI.UserControls;

    /// <summary>
    /// Handles the display of the progress of a scan.
    /// </summary>
    public sealed partial class HypervisorPatchDeployRunTaskView : STUserControl, IDone, IListener<HypervisorPatchOperationStatusMessage>
    {
        /// <summary>
        /// Runs the work items; its operation id filters incoming messages, and it travels in the
        /// close and complete event args.
        /// </summary>
        private readonly WorkItemController _controller;
        /// <summary>
        /// Set by a finished cancel or by CompleteActionsInternal and reported through IsDone.
        /// </summary>
        private bool _done;

        /// <summary>
        /// Set by work item errors and by error-level messages; while true, completion keeps the
        /// error images instead of setting the done images.
        /// </summary>
        private bool _errorOccurred;

        /// <summary>
        /// Initializes a new instance of the <see cref="HypervisorPatchDeployRunTaskView"/> class.
        /// </summary>
        public HypervisorPatchDeployRunTaskView()
        {
            InitializeComponent();

            if (!this.IsActuallyDesignMode())
            {
                // Skipped in design mode; StopListening, which Dispose calls, removes this
                // subscription.
                StateEventAggregator.Subscribe<HypervisorPatchOperationStatusMessage>(this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HypervisorPatchDeployRunTaskView"/> class.
        /// </summary>
        /// <param name="controller">The <see cref="WorkItemController" />  being used to run work items.</param>
        public HypervisorPatchDeployRunTaskView(WorkItemController controller)
        {
            Argument.NotNull(controller, nameof(controller));

            _controller = controller;
            // Both callbacks update controls that InitializeComponent creates below; the run
            // itself is only started in OnLoad.
            _controller.BindWorkItemError(ControllerWorkItemError);
            _controller.AddRunCompletedHandler(ControllerRunCompletedAsync);

            InitializeComponent();

            if (!this.IsActuallyDesignMode())
            {
                StateEventAggregator.Subscribe<HypervisorPatchOperationStatusMessage>(this);
            }
        }

        internal event System.EventHandler<OperationsMonitorTaskClosedEventArgs> CloseView;

        internal event System.EventHandler<OperationsMonitorTaskClosedEventArgs> ScanComplete;

        internal event System.EventHandler<HypervisorPatchDeployRunTaskViewClosedEventArgs> ViewDeploymentResults;

        /// <inheritdoc />
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (!this.IsActuallyDesignMode())
            {
                lblRunHypervisorPatchDeploy.SetCurrentImage();
                circle.Start();

                // The run task is not awaited here; AddOnFaulted is handed the default aggregator
                // to deal with a faulted run.
                _controller.RunAsync().AddOnFaulted(StateEventAggregator.Default);
            }
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            lblRunComplete.SetDefaultImage();
            lblRunHypervisorPatchDeploy.SetDefaultImage();
        }

        #region IDone Members

        public bool IsDone => _done;

        #endregion

        #region IListener<HypervisorPatchOperationStatusMessage> Members

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<HypervisorPatchOperationStatusMessage>(this);
        }

        public void Receive(HypervisorPatchOperationStatusMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));
            // Messages from other runs are ignored by comparing their RunId with the controller's
            // operation id.
            if (receivedEvent.RunId != _controller.FindOperationId())
            {
                return;
            }

            UpdateStatus(receivedEvent);
        }

        #endregion

        private async void BtnCancelClick(object sender, System.EventArgs e)
        {
            // When SetCanceled returns true, the click neither cancels the controller nor closes
            // the view.
            if (SetCanceled())
            {
                return;
            }

            try
            {
                // ConfigureAwait(true) resumes on the UI thread, so stopping the spinner
                // afterwards touches the control on that thread.
                await _controller.CancelAsync().ConfigureAwait(true);
                circle.Stop();
                _done = true;
            }
            finally
            {
                // CloseView is raised even if CancelAsync throws; the exception still escapes this
                // async void handler.
                OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
            }
        }

        private void BuildView(IReadOnlyCollection<HypervisorStatusItem> items)
        {
            // The items go to uxStatus.SetItems through Send, like the other updates reached from
            // controller callbacks.
            this.Send(uxStatus.SetItems, items);
        }

        private void CompleteActionsInternal()
        {
            try
            {
                lblStatus.Text = string.Empty;

                if (!_errorOccurred)
                {
                    lblRunHypervisorPatchDeploy.SetDoneImage();
                    lblRunComplete.SetDoneImage();
                }

                // After completion the same button closes the view, because a click again goes
                // through BtnCancelClick.
                btnCancel.Text = FormResources.CloseRunComplete;
                btnCancel.Enabled = true;
                lnkViewResults.Show();
            }
            finally
            {
                // The finally block marks the view done, stops the spinner and raises ScanComplete
                // even if a label update throws.
                _done = true;
                circle.Stop();

                OnScanComplete(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
            }
        }

        private void ControllerWorkItemError(WorkItem sender, System.Exception e)
        {
            _errorOccurred = true;
            SetErrorImage(sender);
            RefreshView();

            // The secondary text is only present for a UserViewableException; for any other
            // exception it is null.
            StateEventAggregator.Publish(new BusinessObjects.ErrorMessage(e.Message, (e as UserViewableException)?.SecondaryMessage));
        }

        private Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            // The final accumulated results are pushed before the view switches to its completed
            // state.
            RefreshView();
            FinalizeView();

            return Task.CompletedTask;
        }

        private void FinalizeView()
        {
            this.Send(CompleteActionsInternal);
        }

        private void LnkViewResultsLinkClicked(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // ViewDeploymentResults is raised before CloseView, so handlers see the results
            // request first.
            OnViewCompleteResults(this, new HypervisorPatchDeployRunTaskViewClosedEventArgs());
            OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
        }

        private void OnCloseView(object sender, OperationsMonitorTaskClosedEventArgs e)
        {
            CloseView?.Invoke(sender, e);
        }

        private void OnScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e)
        {
            ScanComplete?.Invoke(sender, e);
        }

        private void OnViewCompleteResults(object sender, HypervisorPatchDeployRunTaskViewClosedEventArgs e)
        {
            ViewDeploymentResults?.Invoke(sender, e);
        }

        private void RefreshView()
        {
            // Passes a read-only collection of the dictionary's values, one per host name.
            BuildView(_accumulatedResults.Values.AsReadOnlyCollection());
        }

        private void SetErrorImage(WorkItem sender)
        {
            this.Send(SetErrorImageInternal, sender);
        }

        private void SetErrorImage()
        {
            _errorOccurred = true;
            lblRunHypervisorPatchDeploy.SetErrorImage();
            lblRunComplete.SetErrorImage();
        }

        private void SetErrorImageInternal(WorkItem sender)
        {
            // Only deployment work items change the images; the caller has already set
            // _errorOccurred for any work item.
            if (sender is WorkItemDeployHypervisorPatch)
            {
                SetErrorImage();
            }
        }

        private void UpdateStatus(HypervisorPatchOperationStatusMessage message)
        {
            // ScanWorkItemHypervisorPatch.StatusCode - 9999 (Start Remediation)
            if (message.StatusCode == MELRERO.Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.CodeDisableCancel)
            {
                // Returning early means this message changes neither the status label nor the
                // stored results, and no refresh follows.
                btnCancel.Enabled = false;
                return;
            }

            // ScanWorkItemHypervisorPatch.StatusCode - 9998 (Stop Remediation)
            if (message.StatusCode == MELRERO.Engines.HypervisorPatch.Data.HypervisorOperationStatusCode.CodeEnableCancel)
            {
                btnCancel.Enabled = true;
                return;
            }

            // If an Error message is received, set it to the UI
            if (message.MessageLevel == HypervisorPatchMessageLevelDto.Error)
            {
                // This also sets _errorOccurred, so CompleteActionsInternal later leaves the error
                // images in place.
                SetErrorImage();
            }

            // Show the last status message in the status label
            if (message.StatusType == HypervisorPatchStatusTypeDto.StatusMessage)
            {
                lblStatus.Show();
                lblStatus.Text = message.StatusMessage;
            }

            // Show success, error and warning messages messages for validation and remediation.
            if (message.StatusType != HypervisorPatchStatusTypeDto.StatusMessage || message.MessageLevel == HypervisorPatchMessageLevelDto.Error)
            {
                // Keys compare case-insensitively, so a later message for "HostA" and one for
                // "hosta" share an entry and the later one replaces the earlier. A plain status
                // message is stored only when it is at error level.
                _accumulatedResults[message.HostName] = new HypervisorStatusItem(
                message.RunId,
                message.HostName,
                message);
            }

            // Every message that gets past the two cancel checks refreshes the grid, including
            // messages that were not stored.
            RefreshView();
        }
    }
}
