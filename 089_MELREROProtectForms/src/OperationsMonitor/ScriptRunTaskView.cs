/*
 * A user control that starts a script run through a work item controller when it loads and then
 * shows per-machine status for that run. It subscribes to the state event aggregator. An operation
 * id message for its own controller sets the run id, and later script status and resolution
 * messages are stored only when their run id matches. Stored items sit in a concurrent dictionary
 * keyed by machine and domain. A polling task refreshes every five seconds: it collects container
 * resolution errors for the run, redraws the results list and updates the machine count. Run
 * completion or a work item error triggers one more refresh, then finalization, which stops
 * polling and the progress circle and raises ScanComplete. Cancel stops polling, cancels the
 * controller and raises CloseView.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using BusinessObjects;
 
    using BusinessObjects.Scans;
 
    using Core;
    using Core.Collections.Generic;
    using Core.Messaging;
 
    using DevExpress.XtraTab;
 
    using Data.Protect.Resolution;
    using Data.Protect.Scans;
    using Services.Interfaces.Engines.PowerShell;

    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.CalmeRios;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.Controllers.Tasks;
    using MELRERO.UI.UserControls;
    using Trace = MELRERO.Protect.Forms.Trace;

    internal sealed partial class ScriptRunTaskView : STUserControl, IDone,
        IListener<ScriptTaskStatusMessage>, IListener<OperationIdMessage>, IListener<ResolutionResultMessage>
    {
        #region Fields

        /// <summary>
        /// Serves as both timing arguments of the polling task and is also shown in the results
        /// caption set by SetResources.
        /// </summary>
        private const int PollIntervalInSeconds = 5;

        /// <summary>
        /// Because of StatusMachineComparer, a later message for the same machine name and domain,
        /// in any letter case, replaces the earlier item instead of adding a second row.
        /// </summary>
        private readonly ConcurrentDictionary<StatusMachine, ScriptRunStatusItem> _accumulatedResults =
            new ConcurrentDictionary<StatusMachine, ScriptRunStatusItem>(new StatusMachineComparer());

        private readonly IWorkItemController _controller;
        /// <summary>
        /// Case-insensitive, so an error read again on every poll is still listed once.
        /// </summary>
        private readonly HashSet<string> _errors = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Guards _refresh, which the constructor creates and StopPolling and Dispose dispose and
        /// clear.
        /// </summary>
        private readonly object _pollerLock = new object();
        private bool _done;
        /// <summary>
        /// Set by a work item error; CompleteActionsInternal then leaves the step labels without
        /// done images.
        /// </summary>
        private bool _errorOccurred;
        private PollingTask _refresh;
        /// <summary>
        /// Stays Guid.Empty until a matching OperationIdMessage arrives; while empty, error lookup
        /// and waiting for scan completion are skipped.
        /// </summary>
        private Guid _runId;

        private IContainer components;
        private STLabel lblSteps;
        private STLabel lblRunScript;
        private STLabel lblRunComplete;
        private CircleProgressIndicator circle;
        private STSimpleButton btnCancel;
        private ScriptRunStatusView tlResults;
        private STLabel lblStatus;
        private STLinkLabel lnkErrors;
        private STLayoutControl pnlScriptTask;
        private STLayoutControlGroup stLayoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSteps;
        private DevExpress.XtraLayout.LayoutControlItem lcLblRunScript;
        private DevExpress.XtraLayout.LayoutControlItem lcLblRunComplete;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkErrors;
        private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcTlResults;
        private DevExpress.XtraLayout.LayoutControlItem lcCircle;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Leaves _controller null and subscribes to nothing.
        /// </summary>
        internal ScriptRunTaskView()
        {
            this.InitializeComponent();
        }

        internal ScriptRunTaskView(IWorkItemController controller)
        {
            Argument.NotNull(controller, "controller");
            this._controller = controller;
            this.TraceVerbose = true;
            this.InitializeComponent();
            if (!this.IsActuallyDesignMode())
            {
                // The subscription is removed by StopListening, which Dispose calls.
                StateEventAggregator.Subscribe(this);
            }

            this._controller.BindWorkItemError(this.ControllerWorkItemError);
            this._controller.AddRunCompletedHandler(this.ControllerRunCompletedAsync);
            lock (this._pollerLock)
            {
                // Both timing arguments are five seconds, so the first refresh comes five seconds
                // after construction and then every five seconds.
                this._refresh = new PollingTask(
                    this.RefreshViewAsync,
                    TimeSpan.FromSeconds(PollIntervalInSeconds),
                    TimeSpan.FromSeconds(PollIntervalInSeconds));
            }
        }

        #endregion

        #region Events

        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> CloseView;

        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> ScanComplete;

        #endregion

        #region Public Properties

        public bool IsDone
        {
            get
            {
                return this._done;
            }
        }

        #endregion

        #region Public Methods and Operators

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        public void Receive(OperationIdMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");
            // Operation ids from other controllers' runs are ignored, so only this controller's
            // run id is recorded.
            if (receivedEvent.ControllerId != this._controller.Id)
            {
                return;
            }

            this._runId = receivedEvent.OperationId;
            this.lblRunScript.Text = string.Format(
                CultureInfo.CurrentCulture, FormResources.Step1RunX, receivedEvent.Message);
        }

        public void Receive(ResolutionResultMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");
            if (receivedEvent.RunUid != this._runId)
            {
                // discard events not relevant to this run
                return;
            }

            this.UpdateStatus(receivedEvent);
        }

        public void Receive(ScriptTaskStatusMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");
            if (receivedEvent.RunUid != this._runId)
            {
                // discard events not relevant to this run
                return;
            }

            this.UpdateStatus(receivedEvent);
        }

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Cancellation and unsubscribing come before the poller is disposed, so no further
                // messages are stored once teardown begins.
                this.SetCanceled();
                this.StopListening();
                lock (this._pollerLock)
                {
                    if (this._refresh != null)
                    {
                        this._refresh.Dispose();
                        this._refresh = null;
                    }
                }
            }

            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.IsActuallyDesignMode())
            {
                this.lblRunScript.SetCurrentImage();
                this.circle.Start();
                // The run is started without awaiting it; a fault is passed to the default
                // aggregator instead of surfacing here.
                this._controller.RunAsync().AddOnFaulted(StateEventAggregator.Default);
            }
        }

        protected override void SetResources()
        {
            this.lblRunComplete.SetDefaultImage();
            this.lblRunScript.SetDefaultImage();
            // The caption shows the poll interval, for example 5 seconds.
            this.lcTlResults.Text = string.Format(
                CultureInfo.CurrentCulture, FormResources.ResultsRefreshEveryXSeconds, PollIntervalInSeconds);
        }

        private async void BtnCancelClick(object sender, EventArgs e)
        {
            // When SetCanceled returns true, the handler returns at once and neither cancels the
            // controller nor raises CloseView.
            if (this.SetCanceled())
            {
                return;
            }

            try
            {
                // Polling stops before the cancel is awaited, so no timed refresh redraws the list
                // while the run is being cancelled.
                this.StopPolling();
                // ConfigureAwait(true) resumes on the captured context, so the circle is stopped
                // there.
                await this._controller.CancelAsync().ConfigureAwait(true);
                this.circle.Stop();
            }
            finally
            {
                // In the finally block, so the view is marked done and closed even when
                // CancelAsync throws.
                this._done = true;
                this.OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, this._controller));
            }
        }

        private void BuildView(IReadOnlyCollection<ScriptRunStatusItem> items)
        {
            this.Send(this.tlResults.SetItems, items);
        }

        private void CompleteActionsInternal()
        {
            try
            {
                // Done images appear only for a run without a work item error; after an error they
                // keep the images SetErrorImageInternal set.
                if (!this._errorOccurred)
                {
                    this.lblRunScript.SetDoneImage();
                    this.lblRunComplete.SetDoneImage();
                }

                // After completion the same button carries the close text, and a click still goes
                // through BtnCancelClick.
                this.btnCancel.Text = FormResources.CloseRunComplete;
            }
            finally
            {
                // Runs even if updating the labels throws, so polling, the spinner and the
                // ScanComplete event always follow.
                this._done = true;
                this.StopPolling();
                this.circle.Stop();
                this.OnScanComplete(this, new OperationsMonitorTaskClosedEventArgs(this, this._controller));
            }
        }

        private async Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            // Waits up to the five-second timeout for scan results, then does one last refresh so
            // the final view includes them before finalizing.
            await this.WaitForScanResultsToImportAsync().ConfigureAwait(false);
            await this.RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
            this.FinalizeView();
        }

        private async void ControllerWorkItemError(WorkItem sender, Exception e)
        {
            // Set before FinalizeView so that CompleteActionsInternal skips the done images.
            this._errorOccurred = true;
            this.SetErrorImage(sender);
            await this.RefreshViewAsync(CancellationToken.None).ConfigureAwait(true);
            this.FinalizeView();
            // A UserViewableException also carries its secondary message; any other exception
            // publishes only its message.
            StateEventAggregator.Publish(
                new BusinessObjects.ErrorMessage(e.Message, (e as UserViewableException)?.SecondaryMessage));
        }

        private void FinalizeView()
        {
            this.Send(this.CompleteActionsInternal);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ScriptRunTaskView));
            this.lblSteps = new STLabel();
            this.pnlScriptTask = new STLayoutControl();
            this.lblStatus = new STLabel();
            this.circle = new CircleProgressIndicator();
            this.tlResults = new ScriptRunStatusView();
            this.btnCancel = new STSimpleButton();
            this.lnkErrors = new STLinkLabel();
            this.lblRunComplete = new STLabel();
            this.lblRunScript = new STLabel();
            this.stLayoutControlGroup1 = new STLayoutControlGroup();
            this.lcLblSteps = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblRunScript = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblRunComplete = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTlResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCircle = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((ISupportInitialize)this.pnlScriptTask).BeginInit();
            this.pnlScriptTask.SuspendLayout();
            ((ISupportInitialize)this.lnkErrors.Properties).BeginInit();
            ((ISupportInitialize)this.stLayoutControlGroup1).BeginInit();
            ((ISupportInitialize)this.lcLblSteps).BeginInit();
            ((ISupportInitialize)this.lcLblRunScript).BeginInit();
            ((ISupportInitialize)this.lcLblRunComplete).BeginInit();
            ((ISupportInitialize)this.lcBtnCancel).BeginInit();
            ((ISupportInitialize)this.lcLnkErrors).BeginInit();
            ((ISupportInitialize)this.lcLblStatus).BeginInit();
            ((ISupportInitialize)this.lcTlResults).BeginInit();
            ((ISupportInitialize)this.lcCircle).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            this.SuspendLayout();

            // lblSteps
            resources.ApplyResources(this.lblSteps, "lblSteps");
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.StyleController = this.pnlScriptTask;

            // pnlScriptTask
            this.pnlScriptTask.AllowCustomization = false;
            this.pnlScriptTask.Controls.Add(this.lblStatus);
            this.pnlScriptTask.Controls.Add(this.lblSteps);
            this.pnlScriptTask.Controls.Add(this.circle);
            this.pnlScriptTask.Controls.Add(this.tlResults);
            this.pnlScriptTask.Controls.Add(this.btnCancel);
            this.pnlScriptTask.Controls.Add(this.lnkErrors);
            this.pnlScriptTask.Controls.Add(this.lblRunComplete);
            this.pnlScriptTask.Controls.Add(this.lblRunScript);
            resources.ApplyResources(this.pnlScriptTask, "pnlScriptTask");
            this.pnlScriptTask.Name = "pnlScriptTask";
            this.pnlScriptTask.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new System.Drawing.Rectangle(1943, 547, 250, 350);
            this.pnlScriptTask.Root = this.stLayoutControlGroup1;

            // lblStatus
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.StyleController = this.pnlScriptTask;

            // circle
            resources.ApplyResources(this.circle, "circle");
            this.circle.BarAnimationElementThickness = 2;
            this.circle.Name = "circle";
            this.circle.RingAnimationDiameter = 22;
            this.circle.ShowCaption = false;
            this.circle.ShowDescription = false;
            this.circle.ShowToolTips = false;
            this.circle.StyleController = this.pnlScriptTask;
            this.circle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;

            // tlResults
            resources.ApplyResources(this.tlResults, "tlResults");
            this.tlResults.Name = "tlResults";

            // btnCancel
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlScriptTask;
            this.btnCancel.Click += this.BtnCancelClick;

            // lnkErrors
            resources.ApplyResources(this.lnkErrors, "lnkErrors");
            this.lnkErrors.CausesValidation = false;
            this.lnkErrors.Name = "lnkErrors";
            this.lnkErrors.Properties.ReadOnly = true;
            this.lnkErrors.StyleController = this.pnlScriptTask;
            this.lnkErrors.OpenLink += this.LnkErrorsLinkClicked;

            // lblRunComplete
            resources.ApplyResources(this.lblRunComplete, "lblRunComplete");
            this.lblRunComplete.Name = "lblRunComplete";
            this.lblRunComplete.StyleController = this.pnlScriptTask;

            // lblRunScript
            resources.ApplyResources(this.lblRunScript, "lblRunScript");
            this.lblRunScript.Name = "lblRunScript";
            this.lblRunScript.StyleController = this.pnlScriptTask;

            // stLayoutControlGroup1
            resources.ApplyResources(this.stLayoutControlGroup1, "stLayoutControlGroup1");
            this.stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.stLayoutControlGroup1.GroupBordersVisible = false;
            this.stLayoutControlGroup1.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.lcLblSteps, this.lcLblRunScript, this.lcLblRunComplete, this.lcBtnCancel,
                        this.lcLnkErrors, this.lcLblStatus, this.lcTlResults, this.lcCircle, this.emptySpaceItem1
                    });
            this.stLayoutControlGroup1.Name = "Root";
            this.stLayoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.stLayoutControlGroup1.Size = new System.Drawing.Size(754, 487);
            this.stLayoutControlGroup1.TextVisible = false;

            // lcLblSteps
            this.lcLblSteps.Control = this.lblSteps;
            this.lcLblSteps.Location = new System.Drawing.Point(0, 0);
            this.lcLblSteps.Name = "lcLblSteps";
            this.lcLblSteps.Size = new System.Drawing.Size(35, 44);
            this.lcLblSteps.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSteps.TextVisible = false;

            // lcLblRunScript
            this.lcLblRunScript.Control = this.lblRunScript;
            resources.ApplyResources(this.lcLblRunScript, "lcLblRunScript");
            this.lcLblRunScript.Location = new System.Drawing.Point(35, 0);
            this.lcLblRunScript.Name = "lcLblRunScript";
            this.lcLblRunScript.Size = new System.Drawing.Size(65, 17);
            this.lcLblRunScript.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblRunScript.TextVisible = false;

            // lcLblRunComplete
            this.lcLblRunComplete.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblRunComplete.Control = this.lblRunComplete;
            resources.ApplyResources(this.lcLblRunComplete, "lcLblRunComplete");
            this.lcLblRunComplete.Location = new System.Drawing.Point(35, 17);
            this.lcLblRunComplete.Name = "lcLblRunComplete";
            this.lcLblRunComplete.Size = new System.Drawing.Size(82, 27);
            this.lcLblRunComplete.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblRunComplete.TextVisible = false;

            // lcBtnCancel
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(117, 17);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Padding = new DevExpress.XtraLayout.Utils.Padding(22, 2, 2, 2);
            this.lcBtnCancel.Size = new System.Drawing.Size(99, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;

            // lcLnkErrors
            this.lcLnkErrors.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLnkErrors.Control = this.lnkErrors;
            this.lcLnkErrors.Location = new System.Drawing.Point(216, 17);
            this.lcLnkErrors.Name = "lcLnkErrors";
            this.lcLnkErrors.Padding = new DevExpress.XtraLayout.Utils.Padding(22, 2, 2, 2);
            this.lcLnkErrors.Size = new System.Drawing.Size(174, 27);
            this.lcLnkErrors.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkErrors.TextVisible = false;
            this.lcLnkErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            // lcLblStatus
            this.lcLblStatus.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblStatus.Control = this.lblStatus;
            resources.ApplyResources(this.lcLblStatus, "lcLblStatus");
            this.lcLblStatus.Location = new System.Drawing.Point(100, 0);
            this.lcLblStatus.Name = "lcLblStatus";
            this.lcLblStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLblStatus.Size = new System.Drawing.Size(290, 17);
            this.lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblStatus.TextVisible = false;

            // lcTlResults
            this.lcTlResults.Control = this.tlResults;
            this.lcTlResults.Location = new System.Drawing.Point(0, 44);
            this.lcTlResults.Name = "lcTlResults";
            this.lcTlResults.Size = new System.Drawing.Size(754, 443);
            resources.ApplyResources(this.lcTlResults, "lcTlResults");
            this.lcTlResults.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcTlResults.TextSize = new System.Drawing.Size(169, 13);

            // lcCircle
            this.lcCircle.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcCircle.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcCircle.Control = this.circle;
            this.lcCircle.Location = new System.Drawing.Point(700, 0);
            this.lcCircle.Name = "lcCircle";
            this.lcCircle.Size = new System.Drawing.Size(54, 44);
            this.lcCircle.TextSize = new System.Drawing.Size(0, 0);
            this.lcCircle.TextVisible = false;

            // emptySpaceItem1
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(390, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(310, 44);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);

            // ScriptRunTaskView
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScriptTask);
            this.Name = "ScriptRunTaskView";
            ((ISupportInitialize)this.pnlScriptTask).EndInit();
            this.pnlScriptTask.ResumeLayout(false);
            ((ISupportInitialize)this.lnkErrors.Properties).EndInit();
            ((ISupportInitialize)this.stLayoutControlGroup1).EndInit();
            ((ISupportInitialize)this.lcLblSteps).EndInit();
            ((ISupportInitialize)this.lcLblRunScript).EndInit();
            ((ISupportInitialize)this.lcLblRunComplete).EndInit();
            ((ISupportInitialize)this.lcBtnCancel).EndInit();
            ((ISupportInitialize)this.lcLnkErrors).EndInit();
            ((ISupportInitialize)this.lcLblStatus).EndInit();
            ((ISupportInitialize)this.lcTlResults).EndInit();
            ((ISupportInitialize)this.lcCircle).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            this.ResumeLayout(false);
        }

        private void LnkErrorsLinkClicked(object sender, EventArgs e)
        {
            var xTab = this.FindParentOfType<XtraTabPage>();
            // The error dialog is titled with the enclosing tab page's text, or with the generic
            // error title when there is no such tab.
            var title = xTab != null ? xTab.Text : FormResources.Error;
            Errors.Display(this.FindForm(), this._errors.FormatByNewLines(), title);
        }

        private void OnCloseView(object sender, OperationsMonitorTaskClosedEventArgs e)
        {
            this.CloseView?.Invoke(sender, e);
        }

        private void OnScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e)
        {
            this.ScanComplete?.Invoke(sender, e);
        }

        private async Task RefreshViewAsync(CancellationToken cancellationToken)
        {
            await this.FindContainerErrorsAndReportAsync().ConfigureAwait(true);
            // The dictionary's current values are handed to the list, and the same values set the
            // machine count.
            this.BuildView(this._accumulatedResults.Values.AsReadOnlyCollection());
            this.Send(this.SetProgress, this._accumulatedResults.Values);
        }

        /// <summary>
        /// Reads the run's container resolution errors (machine groups or containers that could not
        /// be resolved), adds them to the error list and shows the errors link when there are any.
        /// </summary>
        private async Task FindContainerErrorsAndReportAsync()
        {
            // Before the run id is known there is no scan detail to look up.
            if (this._runId == Guid.Empty)
            {
                return;
            }

            ScanDetail detail = await ScanItemsController.FindScanDetailAsync(this._runId, CancellationToken.None).ConfigureAwait(true);
            // A missing detail or missing resolution results yields null, and results with no
            // error message are dropped.
            var errors = detail?.ResolutionResults?.Select(result => new ContainerResolutionResultItem(result).ErrorMessage)
                               .Where(message => !string.IsNullOrEmpty(message))
                               .ToArray();
            if (errors == null || errors.Length == 0)
            {
                return;
            }

            foreach (string error in errors)
            {
                this._errors.Add(error);
            }

            // The link is only ever made visible here; it stays visible once any error has been
            // found.
            this.Send(() => this.lcLnkErrors.SetVisibility(true));
        }

        private void SetErrorImage(object sender)
        {
            this.Send(this.SetErrorImageInternal, sender);
        }
		
		private void SetErrorImageInternal(object sender)
		{
			// Only a WorkItemCalmeRio sender marks both step labels as failed and stops polling;
			// errors from other senders leave them unchanged.
			if (sender is WorkItemCalmeRio)
			{
				this.lblRunScript.SetErrorImage();
				this.lblRunComplete.SetErrorImage();
                this.StopPolling();
			}	
		}

        private void SetProgress(ICollection<ScriptRunStatusItem> items)
        {
            // The count picks the word form: 1 machine, but 0 or 3 machines.
            var words = items.Count == 1 ? FormResources.MachineLower : FormResources.MachinesLower;
            this.lblStatus.Text = string.Format(
                CultureInfo.CurrentCulture, FormResources.XYDetected_2, items.Count, words);
        }

        private void StopPolling()
        {
            lock (this._pollerLock)
            {
                this._refresh?.Dispose();
                this._refresh = null;
            }
        }

        private void UpdateStatus(ScriptTaskStatusMessage message)
        {
            // Stores the message's data for the machine, overwriting any earlier item for it.
            this._accumulatedResults[message.StatusMachine] = new ScriptRunStatusItem(
                message.RunUid, message.StatusMachine, message.Data);
        }

        private void UpdateStatus(ResolutionResultMessage message)
        {
            // Stores the message's exception for the machine, so a resolution failure replaces
            // that machine's earlier status.
            this._accumulatedResults[message.StatusMachine] = new ScriptRunStatusItem(
                message.RunUid, message.StatusMachine, message.Exception);
        }

        private async Task WaitForScanResultsToImportAsync()
        {
            if (this._runId == Guid.Empty)
            {
                Trace.Out().Verbose("Scan never started, not waiting for completion.");
                return;
            }

            Trace.Out().Verbose("Waiting for scan complete event.");
            try
            {
                // Waits at most five seconds, with no progress reporter and no cancellation.
                var wasCompleted = await ScanItemsController.WaitForScanToCompleteAsync(this._runId, TimeSpan.FromSeconds(5), (IProgress<ResolverProgress>)null, CancellationToken.None).ConfigureAwait(false);
                if (wasCompleted)
                {
                    Trace.Out().Verbose("Received scan complete event.");
                    return;
                }

                // A timeout is only logged; the caller refreshes and finalizes anyway.
                Trace.Out().Warning("Timed out waiting for scan completion event.");
            }
            catch (OperationCanceledException)
            {
                Trace.Out().Verbose("Operation canceled.");
            }
        }

        #endregion

        #region Private Classes

        private sealed class StatusMachineComparer : IEqualityComparer<StatusMachine>
        {
            #region Implementation of IEqualityComparer<StatusMachine>

            public bool Equals(StatusMachine x, StatusMachine y)
            {
                // The same instance, including both null, counts as equal.
                if (ReferenceEquals(x, y))
                {
                    return true;
                }

                if (x == null || y == null)
                {
                    return false;
                }

                // Machine and domain names are compared ignoring case, so "PC1" in "corp" equals
                // "pc1" in "CORP".
                return string.Equals(x.MachineName, y.MachineName, StringComparison.OrdinalIgnoreCase)
                       && string.Equals(x.DomainName, y.DomainName, StringComparison.OrdinalIgnoreCase);
            }

            public int GetHashCode(StatusMachine obj)
            {
                Argument.NotNull(obj, "obj");
                // A null machine name contributes 0 and a null domain contributes nothing, which
                // keeps the hash consistent with Equals. For example, "PC1" and "pc1" in the same
                // domain get the same hash.
                var hashCode = obj.MachineName == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.MachineName);
                if (obj.DomainName != null)
                {
                    hashCode ^= StringComparer.OrdinalIgnoreCase.GetHashCode(obj.DomainName);
                }

                return hashCode;
            }

            #endregion
        }

        #endregion
    }
}
