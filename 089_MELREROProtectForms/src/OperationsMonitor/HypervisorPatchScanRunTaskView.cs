/*
 * Runs a hypervisor patch scan work item through a WorkItemController and shows its progress. The
 * constructor wires the controller's error and run-completed callbacks and subscribes to status
 * messages, and OnLoad starts the spinner and the run. Each status message for this controller's
 * operation can update the status label. Error-level and non-progress messages are also stored per
 * host in _accumulatedResults, and those values are re-sent to the status grid after every
 * message, error and completion. A finished run sets _done, stops the spinner and raises
 * ScanComplete; the cancel button raises CloseView.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using IListener = MELRERO.Core.Messaging.IListener;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    internal sealed partial class HypervisorPatchScanRunTaskView : STUserControl, IDone, 
        IListener<HypervisorPatchOperationStatusMessage>
    {
        private readonly WorkItemController _controller;
        /// <summary>
        /// Set when the run completes or a cancel succeeds; read through IsDone.
        /// </summary>
        private bool _done;
        /// <summary>
        /// Set by any work item error or error-level message, so CompleteActionsInternal does not
        /// replace the error images with done images.
        /// </summary>
        private bool _errorOccurred;

        /// <summary>
        /// Required by designer.
        /// </summary>
        public HypervisorPatchScanRunTaskView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The callbacks are bound before InitializeComponent. The subscription is made only at run
        /// time, so a designer instance never registers with the aggregator.
        /// </summary>
        public HypervisorPatchScanRunTaskView(WorkItemController controller)
        {
            Argument.NotNull(controller, nameof(controller));
            TraceVerbose = true;
            _controller = controller;

            _controller.BindWorkItemError(ControllerWorkItemError);
            _controller.AddRunCompletedHandler(ControllerRunCompletedAsync);

            InitializeComponent();

            if( !IsActuallyDesignMode() )
                //Listen for status messages so the machine status can be updated while the scan runs
                StateEventAggregator.Subscribe<HypervisorPatchOperationStatusMessage>(this);
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!IsActuallyDesignMode())
            {
                lblRunHypervisorPatchScan.SetCurrentImage();
                circle.Start();
                // The run is started without being awaited, so OnLoad returns at once.
                // AddOnFaulted is given the default aggregator for a run that faults.
                _ = _controller.RunAsync().AddOnFaulted(StateEventAggregator.Default);
            }
        }

        protected override void SetResources()
        {
            lblRunComplete.SetDefaultImage();
            lblRunHypervisorPatchScan.SetDefaultImage();
        }

        public bool IsDone
        {
            get { return _done; }
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<HypervisorPatchOperationStatusMessage>(this);
        }

        public void Receive(HypervisorPatchOperationStatusMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");
            // Subscription is by message type, so messages from other runs also arrive here.
            // Comparing the RunId with FindOperationId keeps only this controller's operation.
            if (receivedEvent.RunId != _controller.FindOperationId())
                return;
            UpdateStatus(receivedEvent);
        }

        /// <summary>
        /// If SetCanceled returns true, the handler returns without cancelling or raising
        /// CloseView. Otherwise CloseView is raised in finally even when CancelAsync throws, but
        /// the spinner stops and _done is set only after a cancel that succeeds.
        /// ConfigureAwait(true) resumes on the UI context for those control calls.
        /// </summary>
        private async void BtnCancelClick(object sender, EventArgs e)
        {
            if (SetCanceled())
                return;

            try
            {
                await _controller.CancelAsync().ConfigureAwait(true);
                circle.Stop();
                _done = true;
            }
            finally
            {
                OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
            }
        }

        /// <summary>
        /// Goes through Send, like the other UI updates that controller callbacks trigger.
        /// </summary>
        private void BuildView(System.Collections.Generic.IReadOnlyCollection<HypervisorStatusItem> items)
        {
            Send(uxStatus.SetItems, items);
        }

        /// <summary>
        /// The finally block sets _done, stops the spinner and raises ScanComplete even if a label
        /// update throws. The button text then changes to the close caption.
        /// </summary>
        private void CompleteActionsInternal()
        {
            try
            {
                lblStatus.Text = string.Empty;

                if (!_errorOccurred)
                {
                    lblRunHypervisorPatchScan.SetDoneImage();
                    lblRunComplete.SetDoneImage();
                }
                btnCancel.Text = FormResources.CloseRunComplete;
            }
            finally
            {
                _done = true;
                circle.Stop();
                OnScanComplete(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
            }
        }

        /// <summary>
        /// Only a WorkItemScanHypervisorPatch sender turns the labels to error images. The
        /// published ErrorMessage carries a secondary message only when the exception is a
        /// UserViewableException; otherwise that part is null.
        /// </summary>
        private void ControllerWorkItemError(WorkItem sender, Exception e)
        {
            _errorOccurred = true;

            SetErrorImage(sender);

            RefreshView();
            StateEventAggregator.Publish(new ErrorMessage(e.Message, (e as UserViewableException)?.SecondaryMessage));
        }

        /// <summary>
        /// The grid is refreshed before the final state is set, so the last per-host rows are
        /// shown. The work is synchronous, so a completed task is returned.
        /// </summary>
        private Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            RefreshView();
            FinalizeView();
            
            return Task.CompletedTask;
        }

        private void FinalizeView()
        {
            Send(CompleteActionsInternal);
        }

        private void OnCloseView(object sender, OperationsMonitorTaskClosedEventArgs e)
        {
            CloseView?.Invoke(sender, e);
        }

        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> CloseView;
        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> ScanComplete;

        private void OnScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e)
        {
            ScanComplete?.Invoke(sender, e);
        }

        /// <summary>
        /// The grid gets a read-only view of the current per-host values, not the dictionary
        /// itself.
        /// </summary>
        private void RefreshView()
        {
             BuildView(_accumulatedResults.Values.AsReadOnlyCollection());
        }

        private void SetErrorImage(object sender)
        {
            Send(SetErrorImageInternal, sender);
        }

        /// <summary>
        /// Unlike the sender overload, this sets the flag and the images directly, without Send or
        /// a sender type check. UpdateStatus calls it.
        /// </summary>
        private void SetErrorImage()
        {
            _errorOccurred = true;
            lblRunHypervisorPatchScan.SetErrorImage();
            lblRunComplete.SetErrorImage();
        }

        
        private void SetErrorImageInternal(object sender)
        {
            if (sender is WorkItemScanHypervisorPatch)
            {
                lblRunHypervisorPatchScan.SetErrorImage();
                lblRunComplete.SetErrorImage();
            }
        }

        /// <summary>
        /// Holds one row per host. With OrdinalIgnoreCase, "HostA" and "hosta" share a row, and a
        /// later message replaces the earlier one.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<string, HypervisorStatusItem>
            _accumulatedResults = new System.Collections.Concurrent.ConcurrentDictionary<string, HypervisorStatusItem>(
                StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// For example, a progress message at a non-error level changes only lblStatus. A progress
        /// error also sets the error images and stores a row. Any non-progress message stores a
        /// row. The grid is refreshed in every case.
        /// </summary>
        private void UpdateStatus(HypervisorPatchOperationStatusMessage message)
        {
            if (message.MessageLevel == HypervisorPatchMessageLevelDto.Error)
                SetErrorImage();

            if (message.StatusType == HypervisorPatchStatusTypeDto.Progress)
                lblStatus.Text = message.StatusMessage;

            if(message.StatusType !=  HypervisorPatchStatusTypeDto.Progress || 
               message.MessageLevel == HypervisorPatchMessageLevelDto.Error)
                _accumulatedResults[message.HostName] = new HypervisorStatusItem(message.RunId, message.HostName, message);
            
            RefreshView();
        }

        /// <summary>
        /// Cancelling and unsubscribing come before the components are disposed, so no more status
        /// messages reach a disposed view.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                SetCanceled();
                StopListening();
            }
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose( disposing );
        }
    }
}
