/*
 * Tracks one agentless power-status scan in a WinForms control and shows its per-machine results
 * as they arrive. The constructor hooks the controller's error and run-completed callbacks and
 * subscribes to summary messages. On load the control starts the run and a polling task that
 * fetches result items and error messages and marshals grid and label updates onto the UI thread.
 * When the run completes, one last refresh runs, polling stops, and the completion steps raise
 * ScanComplete. The cancel path instead cancels the controller and raises CloseView, and Dispose
 * cancels and releases the shared token source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed class PowerScanTaskView : STUserControl, IDone, IListener<SummaryMessage>
    {
        /// <summary>
        /// Passed to the polling helper as the first wait and the repeat wait; the interval is also
        /// shown in the results caption by SetResources.
        /// </summary>
        private static readonly TimeSpan _initialPollWait = TimeSpan.FromSeconds(5);
        private static readonly TimeSpan _pollInterval = TimeSpan.FromSeconds(20);

        private readonly WorkItemController _controller;
        private readonly AgentlessOperation _operation;

        /// <summary>
        /// Number of items last bound to the grid; RefreshScanResultsInternalAsync rebuilds only
        /// when a poll returns a different count, so with 3 shown and 3 returned the grid is left
        /// as is even if row contents changed.
        /// </summary>
        private int _currentViewCount;
        private bool _done;
        /// <summary>
        /// Set by the work-item error callback; it stops CompleteActionsInternalAsync from looking
        /// up the scan and showing the View results button.
        /// </summary>
        private bool _errorOccurred;

        /// <summary>
        /// Errors currently behind the View errors button; later polls compare only their count
        /// with this list's count.
        /// </summary>
        private IReadOnlyList<string> _errors = Array.Empty<string>();
        
        private int _pendingCount;
        /// <summary>
        /// Null until OnLoadAsync starts polling and reset to null by StopPollingAsync; the null
        /// check in OnLoadAsync keeps a repeated load from starting a second poller.
        /// </summary>
        private Task _resultPoller;
        private Scan _scan;
        /// <summary>
        /// Shared by the poller and StopPollingAsync; only Dispose sets it to null, which is the
        /// case ControllerRunCompletedAsync checks before its final refresh.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        /// <summary>
        /// Leaves the controller and operation unset, so no callbacks or subscription are
        /// registered.
        /// </summary>
        public PowerScanTaskView()
            => InitializeComponent();

        public PowerScanTaskView(WorkItemController controller, AgentlessOperation operation)
        {
            Argument.NotNull(controller, nameof(controller));
            Argument.NotNull(operation, nameof(operation));

            TraceVerbose = true;

            _controller = controller;
            _operation = operation;

            // Controls are built before the callbacks are bound, so a callback that touches a
            // label or button finds it created.
            InitializeComponent();
            
            _controller.BindWorkItemError(ControllerWorkItemError);
            _controller.AddRunCompletedHandler(ControllerRunCompletedAsync);

            // Undone by StopListening, which Dispose calls.
            StateEventAggregator.Subscribe<SummaryMessage>(this);
        }

        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> CloseView;

        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> ScanComplete;

        internal event EventHandler<PowerScanTaskViewClosedEventArgs> ViewScanResults;

        public Scan Scan => _scan;

        protected override Task OnLoadAsync()
        {
            uxResults.KeyUp += TlMachinesKeyUp;
            uxResults.MouseUp += TlMachinesMouseUp;

            lblScanForPowerStatus.SetCurrentImage();

            circle.Start();
             
            BuildScanningMachinesLabel();

            // The run is not awaited, so loading returns at once; a faulted run is reported
            // through the default aggregator.
            _controller.RunAsync().AddOnFaulted(StateEventAggregator.Default);

            if (_resultPoller == null)
                _resultPoller = ThreadingExtensions.CreatePollingTaskAsync(RefreshScanResultsInternalAsync, _initialPollWait, _pollInterval, _cts.Token);

            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            // With a 20-second interval the caption receives the integer 20.
            lcUxResults.Text = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.ResultsRefreshEveryXSeconds,
                (int)_pollInterval.TotalSeconds);

            lblScanForPowerStatus.SetDefaultImage();
            lblScanComplete.SetDefaultImage();

            miExportSelected.SetImage(SvgImages.Export);
        }

        public bool IsDone => _done;

        public void StopListening() => StateEventAggregator.Unsubscribe<SummaryMessage>(this);

        /// <summary>
        /// Reacts only to a power-status summary for this view's own operation and closes the view
        /// through the same path as the Cancel button.
        /// </summary>
        public void Receive(SummaryMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            if (receivedEvent.Operation != Operation.ScanPowerStatus) return;
            // The null check covers a view built with the parameterless constructor.
            if (_operation == null || receivedEvent.Id != _operation.Id) return;

            if (receivedEvent.Summary is EventSummary summary
                && summary.ScanType == ScanType.PowerStatus)
            {
                btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// When SetCanceled returns true the handler leaves without closing anything; otherwise the
        /// finally block marks the view done and raises CloseView even if CancelAsync or stopping
        /// the poller throws.
        /// </summary>
        private async void BtnCancelClick(object sender, EventArgs e)
        {
            if (SetCanceled()) return;

            try
            {
                await _controller.CancelAsync().ConfigureAwait(true);
                await StopPollingAsync().ConfigureAwait(true);                
                circle.Stop();
            }
            finally
            {
                _done = true;

                OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
            }
        }

        private void BtnErrorsClicked(object sender, EventArgs e)
        {
            var page = this.FindParentOfType<XtraTabPage>();
            // The parent tab page's text is the dialog title; outside a tab page the generic error
            // title is used.
            var title = page?.Text ?? FormResources.Error;

            MELRERO.UI.UserControls.Errors.Display(FindForm(), _errors.FormatByNewLines(), title);
        }

        private void BtnViewResultsClicked(object sender, EventArgs e)
        {
            // Results are requested before the view asks to be closed, so handlers of
            // ViewScanResults still see this view and its Scan.
            OnViewCompleteResults(this, new PowerScanTaskViewClosedEventArgs(this));
            OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
        }

        private void BuildScanningMachinesLabel()
        {
            lblMachineInput.Text = OperationsMonitorPresenter.BuildTargetMachinesSummary(_operation.TargetMachines);
        }        

        private void BuildView(IReadOnlyCollection<MachinePowerStatusResultItem> items)
        {
            // A canceled view ignores late poll results; the count is recorded only when the grid
            // is actually rebound.
            if (Canceled) return;

            _currentViewCount = items.Count;

            uxResults.SetMachines(items);
        }

        private async Task CompleteActionsInternalAsync()
        {
            try
            {
                // Even when canceled, the finally block still marks the view done and raises
                // ScanComplete.
                if (Canceled) return;

                lblScanForPowerStatus.SetDoneImage();
                lblScanComplete.SetDoneImage();

                if (!_errorOccurred)
                {
                    // Runs only when no work item reported an error; if FindScanIdAsync throws,
                    // the button stays hidden but the finally block still runs before the
                    // exception propagates.
                    await FindScanIdAsync().ConfigureAwait(true);
                    lcBtnViewResults.SetVisibility(true);
                }
            }
            finally
            {
                btnCancel.Text = FormResources.ScanCompleteAndClose;
                _done = true;
                circle.Stop();

                OnScanComplete(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
            }
        }

        /// <summary>
        /// Stops the poller only after a final refresh that uses CancellationToken.None, so that
        /// refresh cannot be cut short; the completion steps are then sent to the UI thread. A null
        /// token source means the view was disposed, and the refresh is skipped.
        /// </summary>
        private async Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            // The last grid refresh needs to ensure that the token for the last item has been removed before polling is stopped

            if (_cts != null) await RefreshScanResultsInternalAsync(CancellationToken.None).ConfigureAwait(false);

            await StopPollingAsync().ConfigureAwait(false);

            await SendTaskAsync(CompleteActionsInternalAsync).ConfigureAwait(true);
        }

        private async void ControllerWorkItemError(WorkItem sender, Exception e)
        {
            // Set before marshalling, so completion steps that run later skip the scan lookup.
            _errorOccurred = true;

            await SendAsync(SetErrorImageInternal, sender).ConfigureAwait(false);

            StateEventAggregator.Publish(new ErrorMessage(e.Message, (e as UserViewableException)?.SecondaryMessage));
        }

        private async Task FindScanIdAsync()
        {
            // An empty id is treated as a failure; a lookup that throws ArgumentException, or
            // returns null, leaves _scan unchanged.
            var id = _controller.FindOperationId();

            if (id == Guid.Empty) throw new InvalidOperationException(FormResources.ScanIdMustBeDetermined);

            try
            {
                var scan = await ScanItemsController.FindScanAsync(id, CancellationToken.None).ConfigureAwait(false);

                if (scan != null) _scan = scan;
            }
            catch (ArgumentException)
            {
                Trace.Out().Verbose($"Scan hasn't been imported.");
            }
        }

        private IReadOnlyCollection<MachinePowerStatusResultItem> GetSelectedMachines() => uxResults.GetSelectedMachines();

        private void MiExportMachinesClick(object sender, ItemClickEventArgs e)
            => GridExportPresenter.ExportMachines(this, uxResults.Grid, GridExportType.Selected);

        private void OnCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) => CloseView?.Invoke(sender, e);

        private void OnScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e) => ScanComplete?.Invoke(sender, e);

        private void OnViewCompleteResults(object sender, PowerScanTaskViewClosedEventArgs e) => ViewScanResults?.Invoke(sender, e);

        /// <summary>
        /// Runs off the UI thread after the first await, so every control change goes through
        /// SendAsync.
        /// </summary>
        private async Task RefreshScanResultsInternalAsync(CancellationToken cancellationToken)
        {
            (var items, var machines) = await MachineController.FindPowerStatusResultItemsAsync(_controller.FindOperationId(), cancellationToken).ConfigureAwait(false);

            _pendingCount = items.Count;

            var errors = machines.Select(item => item.ErrorMessage)
                                 .Where(message => !string.IsNullOrWhiteSpace(message))
                                 .ToArray();

            // Example: 0 errors shown and 2 messages now found, so the link is shown and _errors
            // holds the 2; a later poll that still finds 2 does nothing.
            if (errors.Length != _errors.Count)
            {
                await SendAsync(ShowErrorLink, errors).ConfigureAwait(true);
            }

            if (_pendingCount != _currentViewCount)
            {
                // A poll canceled by StopPollingAsync ends here instead of updating the grid; the
                // final refresh passes an uncancelable token and never throws here.
                cancellationToken.ThrowIfCancellationRequested();

                await SendAsync(() =>
                {
                    BuildView(items);
                    // One item selects the singular word, and any other count, 0 included, the
                    // plural.
                    var ending = items.Count == 1 ? FormResources.MachineLower : FormResources.MachinesLower;
                    lblStatus.Text = string.Format(CultureInfo.CurrentCulture, FormResources.XYDetected_2, items.Count, ending);
                }).ConfigureAwait(true);
            }
        }

        private void SetErrorImageInternal(WorkItem sender)
        {
            // Errors from other work item types do not change the completion label.
            if (sender is WorkItemScanPowerStatus) lblScanComplete.SetErrorImage();
        }

        private void SetMachineMenuStateAndShow()
        {
            var machines = GetSelectedMachines();

            // Export is enabled only when at least one row is selected; the menu opens at the
            // current mouse position.
            miExportSelected.Enabled = machines.Count > 0;

            cmMachines.ShowPopup(MousePosition);
        }

        private void ShowErrorLink(IReadOnlyList<string> errors)
        {
            _errors = errors;
            lcBtnViewErrors.SetVisibility(true);
        }

        private async Task StopPollingAsync()
        {
            var task = _resultPoller;

            if (task != null)
            {
                // Cancels the shared token and then awaits the poller; only cancellation is
                // swallowed, so any other fault propagates and _resultPoller keeps its task.
                _cts?.Cancel();

                try
                {
                    await task.ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    Trace.Out().Verbose("Canceled");
                }

                _resultPoller = null;
            }
        }

        private void TlMachinesKeyUp(object sender, KeyEventArgs e)
        {
            // The context menu opens from either the Apps key or a right mouse button release.
            if (e.KeyData == Keys.Apps)
            {
                SetMachineMenuStateAndShow();
            }
        }

        private void TlMachinesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetMachineMenuStateAndShow();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Marks the view canceled first, so BuildView and CompleteActionsInternalAsync, if
            // still running, skip their updates.
            SetCanceled();

            StopListening();

            if (_cts != null)
            {
                // The source is set to null after disposal, which StopPollingAsync and
                // ControllerRunCompletedAsync check before using it.
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STLabel lblScanForPowerStatus;
        private MELRERO.UI.UserControls.STLabel lblSteps;
        private MELRERO.UI.UserControls.CircleProgressIndicator circle;
        private MELRERO.UI.UserControls.STLabel lblScanComplete;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STLabel lblStatus;
        private MELRERO.UI.UserControls.STLabel lblMachineInput;
        private PowerStatusScanView uxResults;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem miExportSelected;
        private DevExpress.XtraBars.PopupMenu cmMachines;
        private MELRERO.UI.UserControls.STLayoutControl pnlPowerStatus;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSteps;
        private DevExpress.XtraLayout.LayoutControlItem lcLblScanForPowerStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcLblScanComplete;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachineInput;
        private DevExpress.XtraLayout.LayoutControlItem lcCircle;
        private DevExpress.XtraLayout.LayoutControlItem lcUxResults;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STSimpleButton btnViewErrors;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnViewErrors;
        private MELRERO.UI.UserControls.STSimpleButton btnViewResults;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnViewResults;

        /// <summary>
        /// The View errors and View results items start with Never visibility and are shown later
        /// by ShowErrorLink and CompleteActionsInternalAsync.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerScanTaskView));
            this.uxResults = new PowerStatusScanView();
            this.lblScanForPowerStatus = new MELRERO.UI.UserControls.STLabel();
            this.pnlPowerStatus = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnViewResults = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnViewErrors = new MELRERO.UI.UserControls.STSimpleButton();
            this.circle = new MELRERO.UI.UserControls.CircleProgressIndicator();
            this.lblStatus = new MELRERO.UI.UserControls.STLabel();
            this.lblMachineInput = new MELRERO.UI.UserControls.STLabel();
            this.lblSteps = new MELRERO.UI.UserControls.STLabel();
            this.lblScanComplete = new MELRERO.UI.UserControls.STLabel();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblSteps = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblScanForPowerStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblScanComplete = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachineInput = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCircle = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnViewErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cmMachines = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPowerStatus)).BeginInit();
            this.pnlPowerStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScanForPowerStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScanComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachineInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).BeginInit();
            this.SuspendLayout();
            // 
            // uxResults
            // 
            resources.ApplyResources(this.uxResults, "uxResults");
            this.uxResults.Name = "uxResults";
            // 
            // lblScanForPowerStatus
            // 
            resources.ApplyResources(this.lblScanForPowerStatus, "lblScanForPowerStatus");
            this.lblScanForPowerStatus.Name = "lblScanForPowerStatus";
            this.lblScanForPowerStatus.StyleController = this.pnlPowerStatus;
            // 
            // pnlPowerStatus
            // 
            this.pnlPowerStatus.AllowCustomization = false;
            this.pnlPowerStatus.Controls.Add(this.btnViewResults);
            this.pnlPowerStatus.Controls.Add(this.btnViewErrors);
            this.pnlPowerStatus.Controls.Add(this.uxResults);
            this.pnlPowerStatus.Controls.Add(this.circle);
            this.pnlPowerStatus.Controls.Add(this.lblStatus);
            this.pnlPowerStatus.Controls.Add(this.lblMachineInput);
            this.pnlPowerStatus.Controls.Add(this.lblSteps);
            this.pnlPowerStatus.Controls.Add(this.lblScanComplete);
            this.pnlPowerStatus.Controls.Add(this.lblScanForPowerStatus);
            this.pnlPowerStatus.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.pnlPowerStatus, "pnlPowerStatus");
            this.pnlPowerStatus.Name = "pnlPowerStatus";
            this.pnlPowerStatus.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2042, 404, 250, 350);
            this.pnlPowerStatus.Root = this.root;
            // 
            // btnViewResults
            // 
            this.btnViewResults.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewResults, "btnViewResults");
            this.btnViewResults.Name = "btnViewResults";
            this.btnViewResults.StyleController = this.pnlPowerStatus;
            this.btnViewResults.Click += new System.EventHandler(this.BtnViewResultsClicked);
            // 
            // btnViewErrors
            // 
            resources.ApplyResources(this.btnViewErrors, "btnViewErrors");
            this.btnViewErrors.AutoWidthInLayoutControl = true;
            this.btnViewErrors.Name = "btnViewErrors";
            this.btnViewErrors.StyleController = this.pnlPowerStatus;
            this.btnViewErrors.Click += new System.EventHandler(this.BtnErrorsClicked);
            // 
            // circle
            // 
            resources.ApplyResources(this.circle, "circle");
            this.circle.BarAnimationElementThickness = 2;
            this.circle.Name = "circle";
            this.circle.RingAnimationDiameter = 22;
            this.circle.ShowToolTips = false;
            this.circle.StyleController = this.pnlPowerStatus;
            this.circle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.StyleController = this.pnlPowerStatus;
            // 
            // lblMachineInput
            // 
            resources.ApplyResources(this.lblMachineInput, "lblMachineInput");
            this.lblMachineInput.Name = "lblMachineInput";
            this.lblMachineInput.StyleController = this.pnlPowerStatus;
            // 
            // lblSteps
            // 
            resources.ApplyResources(this.lblSteps, "lblSteps");
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.StyleController = this.pnlPowerStatus;
            // 
            // lblScanComplete
            // 
            resources.ApplyResources(this.lblScanComplete, "lblScanComplete");
            this.lblScanComplete.Name = "lblScanComplete";
            this.lblScanComplete.StyleController = this.pnlPowerStatus;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlPowerStatus;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblSteps,
            this.lcLblScanForPowerStatus,
            this.lcLblScanComplete,
            this.lcBtnCancel,
            this.lcLblStatus,
            this.lcLblMachineInput,
            this.lcUxResults,
            this.lcCircle,
            this.emptySpaceItem1,
            this.lcBtnViewErrors,
            this.lcBtnViewResults});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(1125, 383);
            this.root.TextVisible = false;
            // 
            // lcLblSteps
            // 
            this.lcLblSteps.Control = this.lblSteps;
            this.lcLblSteps.Location = new System.Drawing.Point(0, 0);
            this.lcLblSteps.Name = "lcLblSteps";
            this.lcLblSteps.Size = new System.Drawing.Size(35, 61);
            this.lcLblSteps.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSteps.TextVisible = false;
            // 
            // lcLblScanForPowerStatus
            // 
            this.lcLblScanForPowerStatus.Control = this.lblScanForPowerStatus;
            this.lcLblScanForPowerStatus.Location = new System.Drawing.Point(35, 0);
            this.lcLblScanForPowerStatus.Name = "lcLblScanForPowerStatus";
            this.lcLblScanForPowerStatus.Size = new System.Drawing.Size(123, 17);
            this.lcLblScanForPowerStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblScanForPowerStatus.TextVisible = false;
            // 
            // lcLblScanComplete
            // 
            this.lcLblScanComplete.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblScanComplete.Control = this.lblScanComplete;
            resources.ApplyResources(this.lcLblScanComplete, "lcLblScanComplete");
            this.lcLblScanComplete.Location = new System.Drawing.Point(35, 17);
            this.lcLblScanComplete.Name = "lcLblScanComplete";
            this.lcLblScanComplete.Size = new System.Drawing.Size(86, 17);
            this.lcLblScanComplete.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblScanComplete.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(35, 34);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcLblStatus
            // 
            this.lcLblStatus.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblStatus.Control = this.lblStatus;
            resources.ApplyResources(this.lcLblStatus, "lcLblStatus");
            this.lcLblStatus.Location = new System.Drawing.Point(121, 17);
            this.lcLblStatus.Name = "lcLblStatus";
            this.lcLblStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(22, 2, 2, 2);
            this.lcLblStatus.Size = new System.Drawing.Size(191, 17);
            this.lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblStatus.TextVisible = false;
            // 
            // lcLblMachineInput
            // 
            this.lcLblMachineInput.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMachineInput.Control = this.lblMachineInput;
            resources.ApplyResources(this.lcLblMachineInput, "lcLblMachineInput");
            this.lcLblMachineInput.Location = new System.Drawing.Point(158, 0);
            this.lcLblMachineInput.Name = "lcLblMachineInput";
            this.lcLblMachineInput.Padding = new DevExpress.XtraLayout.Utils.Padding(22, 2, 2, 2);
            this.lcLblMachineInput.Size = new System.Drawing.Size(154, 17);
            this.lcLblMachineInput.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachineInput.TextVisible = false;
            // 
            // lcUxResults
            // 
            this.lcUxResults.Control = this.uxResults;
            this.lcUxResults.Location = new System.Drawing.Point(0, 61);
            this.lcUxResults.Name = "lcUxResults";
            this.lcUxResults.Size = new System.Drawing.Size(1125, 322);
            resources.ApplyResources(this.lcUxResults, "lcUxResults");
            this.lcUxResults.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcUxResults.TextSize = new System.Drawing.Size(169, 13);
            // 
            // lcCircle
            // 
            this.lcCircle.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcCircle.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcCircle.Control = this.circle;
            resources.ApplyResources(this.lcCircle, "lcCircle");
            this.lcCircle.Location = new System.Drawing.Point(1071, 0);
            this.lcCircle.Name = "lcCircle";
            this.lcCircle.Size = new System.Drawing.Size(54, 61);
            this.lcCircle.TextSize = new System.Drawing.Size(0, 0);
            this.lcCircle.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(312, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(759, 61);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnViewErrors
            // 
            this.lcBtnViewErrors.Control = this.btnViewErrors;
            this.lcBtnViewErrors.Location = new System.Drawing.Point(213, 34);
            this.lcBtnViewErrors.Name = "lcBtnViewErrors";
            this.lcBtnViewErrors.Padding = new DevExpress.XtraLayout.Utils.Padding(22, 2, 2, 2);
            this.lcBtnViewErrors.Size = new System.Drawing.Size(99, 27);
            this.lcBtnViewErrors.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewErrors.TextVisible = false;
            this.lcBtnViewErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcBtnViewResults
            // 
            this.lcBtnViewResults.Control = this.btnViewResults;
            this.lcBtnViewResults.Location = new System.Drawing.Point(114, 34);
            this.lcBtnViewResults.Name = "lcBtnViewResults";
            this.lcBtnViewResults.Padding = new DevExpress.XtraLayout.Utils.Padding(22, 2, 2, 2);
            this.lcBtnViewResults.Size = new System.Drawing.Size(99, 27);
            this.lcBtnViewResults.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewResults.TextVisible = false;
            this.lcBtnViewResults.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miExportSelected});
            this.bm.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            // 
            // miExportSelected
            // 
            resources.ApplyResources(this.miExportSelected, "miExportSelected");
            this.miExportSelected.Id = 0;
            this.miExportSelected.Name = "miExportSelected";
            this.miExportSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiExportMachinesClick);
            // 
            // cmMachines
            // 
            this.cmMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelected)});
            this.cmMachines.Manager = this.bm;
            this.cmMachines.Name = "cmMachines";
            // 
            // PowerScanTaskView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPowerStatus);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PowerScanTaskView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlPowerStatus)).EndInit();
            this.pnlPowerStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScanForPowerStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScanComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachineInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
