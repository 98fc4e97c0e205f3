/*
 * Shows the live progress of a patch scan and lets the user cancel it, open partial results, read
 * collected errors or export selected machines. A WorkItemController passed to the constructor
 * runs the work items. Its completion, error and run-completed callbacks, and the string and
 * ResolverProgress reports it sends, flow into this view, which applies UI changes through Send,
 * SendAsync and Post. The first resolver report starts a polling task that regularly loads
 * per-machine status from the database into _machines, which is bound to the grid. When the run
 * completes, one final full refresh runs, polling stops, and the step labels, progress bar and
 * cancel button are set to the end state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using DbAccessLayer = MELRERO.Data.DbAccessLayer;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed partial class PatchScanTaskView : STUserControl, IDone, IProgress<string>, IProgress<ResolverProgress>, IListener<SummaryMessage>
    {
        #region Fields

        /// <summary>
        /// Error messages from failed work items and from container resolution errors. The comparer
        /// ignores case, so messages that differ only in case appear once in the error dialog.
        /// </summary>
        private readonly HashSet<string> _errors = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Machine summaries keyed by UniqueId, so AddNewMachines can add or update rows by that
        /// key. The list is bound to gdMachines in OnLoadAsync.
        /// </summary>
        private readonly ConcurrentFastBindingList<int, PatchScanMachineSummaryItem> _machines = new ConcurrentFastBindingList<int, PatchScanMachineSummaryItem>(f => f.UniqueId);
        /// <summary>
        /// Token source for the polling task. StopPolling and Dispose cancel it, and Dispose also
        /// sets it to null; ControllerRunCompletedAsync checks for null before its final refresh.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();
        private readonly WorkItemController _controller;
        /// <summary>
        /// Set when the run completes or the cancel path finishes, and exposed through IsDone.
        /// </summary>
        private bool _done;
        /// <summary>
        /// Makes TransitionResolvingToScanning run at most once, however many polls see a completed
        /// resolver.
        /// </summary>
        private bool _doneResolving;
        /// <summary>
        /// Number of container resolution errors already sent to the view. A poll with no machine
        /// changes updates the view only when this count grows.
        /// </summary>
        private int _lastContainerErrorCount;
        /// <summary>
        /// Most advanced resolver report kept so far; Report decides which reports replace it.
        /// </summary>
        private ResolverProgress _lastResolverProgress;
        /// <summary>
        /// Newest CompletedOn among the machine states received. Intermediate polls pass it to
        /// FindPatchScanStatusAsync, and the final refresh passes null instead.
        /// </summary>
        private DateTime? _lastUpdated;
        /// <summary>
        /// Delay before the first poll. PollInterval below is the gap between polls and is also
        /// shown in the grid caption.
        /// </summary>
        private readonly TimeSpan InitialPollWait = TimeSpan.FromSeconds(5);
        private readonly TimeSpan PollInterval = TimeSpan.FromSeconds(10);
        /// <summary>
        /// Polling task, created by the first ResolverProgress report. It is null before that and
        /// again after StopPolling.
        /// </summary>
        private Task _resultPoller;
        /// <summary>
        /// Scan detail loaded lazily by GetScanIfNecessaryAsync. It stays null until the
        /// operation's scan can be found, so ScanId is -1 until then.
        /// </summary>
        private ScanDetail _scan;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the controls only. No controller is bound, so _controller stays null with this
        /// constructor.
        /// </summary>
        public PatchScanTaskView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers the error, item-completed and run-completed callbacks before the controls are
        /// built. The handlers pass all UI work through Send or SendAsync.
        /// </summary>
        public PatchScanTaskView(WorkItemController controller)
        {
            Argument.NotNull(controller, nameof(controller));

            TraceVerbose = true;

            _controller = controller;
            _controller.BindWorkItemError(ControllerWorkItemError);
            _controller.BindWorkItemCompleted(ControllerWorkItemCompleted);
            _controller.AddRunCompletedHandler(ControllerRunCompletedAsync);

            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by BtnCancelClick in its finally block, so it fires even when CancelAsync throws.
        /// </summary>
        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> CloseView;
        /// <summary>
        /// Raised once the controller run has completed and the final refresh has been applied.
        /// </summary>
        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> ScanComplete;
        /// <summary>
        /// Raised with the loaded scan when the user asks to view results.
        /// </summary>
        internal event EventHandler<PatchScanTaskViewClosedEventArgs> ViewScanResults;

        #endregion

        #region Properties

        /// <summary>
        /// -1 while no scan detail has been loaded.
        /// </summary>
        public int ScanId => _scan?.Id ?? -1;

        #endregion

        #region Methods

        protected override void LoadLayout()
        {
            gdMachines.SetDefaultAppearance();
            gdMachines.LoadLayout(LayoutConfigurationStore.PatchScanOpsMon);
        }

        /// <summary>
        /// Subscribes to SummaryMessage events, binds this view as both progress sinks and binds
        /// the grid to _machines, all before the run starts. RunAsync is not awaited; AddOnFaulted
        /// sends a fault in the run to StateEventAggregator.Default, and the load finishes at once.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            gdMachines.KeyUp += TlMachinesKeyUp;
            gdMachines.MouseUp += TlMachinesMouseUp;

            StateEventAggregator.Subscribe(this);

            _controller.Bind((IProgress<string>)this);
            _controller.Bind((IProgress<ResolverProgress>)this);

            gdMachines.Bind(_machines);
            _controller.RunAsync().AddOnFaulted(StateEventAggregator.Default);

            circle.Start();

            return Task.CompletedTask;
        }

        protected override void SaveLayout()
        {
            gdMachines.SaveLayout();
        }

        /// <summary>
        /// Sets the starting state. Resolver and machine texts are empty, every step shows its
        /// default image, both progress bars are hidden and the marquee is stopped. With
        /// PollInterval at 10 seconds, the grid caption is formatted with 10. Column field names
        /// are assigned here because the designer does not set them.
        /// </summary>
        protected override void SetResources()
        {
            lcGdMachines.Text = string.Format(CultureInfo.CurrentCulture, FormResources.ResultsRefreshEveryXSeconds, PollInterval.TotalSeconds);

            lblResolverStatus.Text = string.Empty;
            lblMachinesProgress.Text = string.Empty;
            lblDownloadNewData.SetDefaultImage();
            lblResolvingMachines.SetDefaultImage();
            lblScanForPatches.SetDefaultImage();
            lblDone.SetDefaultImage();
            miExportSelected.SetImage(SvgImages.Export);
            lblResolverStatus.SetImage(SvgImages.Empty);

            colEndOfLifeProductCount.SetImage(SvgImages.EndOfLife);
            colMissingPatchCount.SetImage(SvgImages.XRed);
            colMissingLevelCount.SetImage(SvgImages.ProductLevel);
            colMap.SetImage(SvgImages.PatchWindows);
            
            lcPbScan.SetVisibility(false);
            lcPbResolve.SetVisibility(false);
            pbResolve.Stop();

            SetColumnFieldNames();
        }

        #endregion

        #region Implementation of IDone

        public bool IsDone => _done;

        #endregion

        #region Implementation of IListener

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        #endregion

        #region Implementation of IListener<SummaryMessage>

        /// <summary>
        /// Clicks Cancel when a summary arrives for this view's own patch scan, so the view closes
        /// along the same path as a user cancel. Summaries for other operations or other scan ids
        /// are ignored, and so is any summary that arrives before _scan is loaded.
        /// </summary>
        public void Receive(SummaryMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            if (receivedEvent.Operation != Operation.Scan)
            {
                return;
            }

            if (_scan == null || receivedEvent.Id != _scan.Id)
            {
                return;
            }

            // A summary that is not an EventSummary, or is not for a patch scan, leaves the view
            // open.
            var eventSummary = receivedEvent.Summary as EventSummary;

            if (eventSummary != null && eventSummary.ScanType == ScanType.Patch)
            {
                btnCancel.PerformClick();
            }
        }

        #endregion

        #region Implementation of IProgress<ResolverProgress>

        /// <summary>
        /// Nothing happens after cancellation. A report is kept if it is the first, if it is
        /// completed, or if it has more resolutions than the last one kept. For example, after
        /// reports of 5 and 8 resolutions, a late report of 6 is dropped, so the machines-found
        /// count never goes down while resolving.
        /// </summary>
        public void Report(ResolverProgress value)
        {
            Argument.NotNull(value, nameof(value));

            if (Canceled)
            {
                return;
            }

            if (_lastResolverProgress == null || value.Completed || value.TotalResolutions > _lastResolverProgress.TotalResolutions)
            {
                _lastResolverProgress = value;
            }

            // Only the first report that gets here starts polling. Later reports find the field
            // set until StopPolling clears it.
            if (_resultPoller == null)
            {
                _resultPoller = ThreadingExtensions.CreatePollingTaskAsync(RefreshScanResultsInternalAsync, InitialPollWait, PollInterval, _cts.Token);
            }
        }        

        #endregion

        #region Implementation of IProgress<string>

        /// <summary>
        /// Controller status text goes to lblStatus, unless the view has been canceled.
        /// </summary>
        public void Report(string value)
        {
            SetStatus(value);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Lets the owner save the grid layout on demand.
        /// </summary>
        internal void SaveLayoutEarly()
        {
            SaveLayout();
        }

        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Null or empty messages are skipped, so callers can pass an optional secondary message
        /// without checking it. Each error is traced and stored, and the View Errors button is
        /// shown through Post.
        /// </summary>
        private void AddError(string error)
        {
            if (string.IsNullOrEmpty(error))
            {
                return;
            }

            Trace.Error("Scan id {0}: {1}", this.ScanId, error);
            _errors.Add(error);

            Post(() =>
            {
                lcBtnViewErrors.SetVisibility(true);
            });
        }

        private void AddNewMachines(IReadOnlyCollection<PatchScanMachineSummaryItem> machineSummaries)
        {
            // This ensures that the complete list of machines is kept in sync with the data coming back from the database.
           
           _machines.AddOrUpdate(machineSummaries);
        }

        /// <summary>
        /// If SetCanceled returns true, the handler does nothing more. Polling stops before the
        /// controller is cancelled, so no poll updates the view while it shuts down. The finally
        /// block marks the view done and raises CloseView even if CancelAsync throws.
        /// </summary>
        private async void BtnCancelClick(object sender, EventArgs e)
        {
            if (SetCanceled())
            {
                return;
            }

            try
            {
                SetStatus(FormResources.CancelingProcess);

                StopPolling();

                await _controller.CancelAsync().ConfigureAwait(true);

                circle.Stop();
            }
            finally
            {
                _done = true;

                OnCloseView(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
            }
        }

        /// <summary>
        /// Uses the caption of the hosting tab page as the dialog title. If the view is not inside
        /// a tab, it falls back to the generic error caption.
        /// </summary>
        private void BtnViewErrorsClicked(object sender, EventArgs e)
        {
            var xtraTabPage = this.FindParentOfType<XtraTabPage>();

            var caption = xtraTabPage != null ? xtraTabPage.Text : FormResources.Error;

            Errors.Display(FindForm(), _errors.FormatByNewLines(), caption);
        }

        /// <summary>
        /// Loads the scan on demand. If none can be found yet, the user gets a warning that no
        /// partial results exist and no event is raised.
        /// </summary>
        private async void BtnViewScanClicked(object sender, EventArgs e)
        {
            if (await GetScanIfNecessaryAsync(CancellationToken.None).ConfigureAwait(true) == null)
            {
                STMessageBox.ShowWarning(this, FormResources.ScanNoPartialResults, btnViewResults.Text);

                return;
            }

            if (_scan != null)
            {
                OnViewCompleteResults(this, new PatchScanTaskViewClosedEventArgs(_scan));
            }
        }

        /// <summary>
        /// Runs a final full refresh unless Dispose has already cleared _cts. It then stops polling
        /// and applies the completed state on the UI thread. Passing true asks for every status and
        /// turns on the check of completed against expected machines.
        /// </summary>
        private async Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            if (_cts != null)
            {
                await RefreshScanResultsInternalAsync(true, CancellationToken.None).ConfigureAwait(false);
            }

            StopPolling();

            await SendAsync(ControllerWorkItemsCompletedInternal).ConfigureAwait(true);
        }

        private void ControllerWorkItemCompleted(IWorkItemController sender, WorkItem e)
        {
            Send(ControllerWorkItemCompletedInternal, e);
        }

        /// <summary>
        /// Download items set the download step to done or error. The catalog import moves the view
        /// to the resolving step with the marquee running. Other items change nothing here.
        /// </summary>
        private void ControllerWorkItemCompletedInternal(WorkItem item)
        {
            if (item is WorkItemManifestDownload || item is WorkItemCatalogDataDownload)
            {
                if (item.Result == ActionResult.Error)
                {
                    lblDownloadNewData.SetErrorImage();
                }
                else
                {
                    lblDownloadNewData.SetDoneImage();
                }

                return;
            }

            if (item is WorkItemCatalogDataImport)
            {
                lcPbScan.SetVisibility(false);
                lcPbResolve.SetVisibility(true);
                pbResolve.Start();

                lblResolvingMachines.SetCurrentImage();
                lblResolverStatus.SetText(string.Empty);
                lblStatus.SetText(string.Empty);
            }
        }

        private void ControllerWorkItemError(WorkItem sender, Exception e)
        {
            Send(UpdateViewOnWorkItemError, sender, e);
        }

        /// <summary>
        /// With no errors, the scanning and done steps show done. Otherwise the marquee gives way
        /// to the scan bar and the resolving, scanning and done steps show errors. In both cases
        /// the bar is filled, the view is marked done, ScanComplete is raised and Cancel becomes a
        /// close button.
        /// </summary>
        private void ControllerWorkItemsCompletedInternal()
        {
            try
            {
                if (_errors.Count == 0)
                {
                    lblStatus.SetText(string.Empty);
                    lblScanForPatches.SetDoneImage();
                    lblDone.SetDoneImage();
                }
                else
                {
                    TransitionMarqueeToProgress();
                    lblResolvingMachines.SetErrorImage();
                    lblScanForPatches.SetErrorImage();
                    lblDone.SetErrorImage();
                }

                SetStatusesCompletedCountsInternal();
            }
            finally
            {
                _done = true;
                circle.Stop();

                ScanComplete?.Invoke(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));

                btnCancel.Text = FormResources.ScanCompleteAndClose;
            }
        }

        /// <summary>
        /// Picks the singular word when a count is 1. For example, 10 possible, 2 not scanned and 7
        /// scanned gives "9 of 10 machines" followed by "2 machines not scanned".
        /// </summary>
        private static string GetMachineProgressText(long possibleMachineCount, long notScannedCount, long scannedCount)
        {
            var machines = possibleMachineCount == 1 ? FormResources.MachineLower : FormResources.MachinesLower;
            var firstLine = string.Format(CultureInfo.CurrentCulture, FormResources.XofYItemVariableComplete_3, scannedCount + notScannedCount, possibleMachineCount, machines);
            machines = notScannedCount == 1 ? FormResources.MachineLower : FormResources.MachinesLower;
            var secondLine = string.Format(CultureInfo.CurrentCulture, FormResources.NotScanned_2, notScannedCount, machines);
            return $"{firstLine}, {secondLine}";
        }

        /// <summary>
        /// Stores a found detail in _scan. A null result leaves _scan null, so the next call
        /// queries again. Because of ConfigureAwait(false), the assignment can happen off the UI
        /// thread.
        /// </summary>
        private async Task<ScanDetail> GetScanIfNecessaryAsync(CancellationToken cancellationToken)
        {
            var scan = _scan;
            if (scan == null)
            {
                var detail = await ScanItemsController.FindScanDetailAsync(_controller.FindOperationId(), cancellationToken).ConfigureAwait(false);
                scan = _scan = detail;
            }

            return scan;
        }

        private IReadOnlyCollection<PatchScanMachineSummaryItem> GetSelectedMachines()
        {
            return gdMachines.GetSelectedEntities<int, PatchScanMachineSummaryItem>();
        }

        private void GvMachinesCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            gdMachines.CustomColumnSort(e);
        }

        private void GvMachinesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawCell(e);
        }

        private void GvMachinesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawGroupRow(e);
        }

        private void MiExportMachinesClick(object sender, ItemClickEventArgs e)
        {
            GridExportPresenter.ExportMachines(
                this, 
                gdMachines.MainGridView, 
                GridExportType.Csv);
        }

        private void OnCloseView(object sender, OperationsMonitorTaskClosedEventArgs e)
        {
            CloseView?.Invoke(sender, e);
        }

        private void OnViewCompleteResults(object sender, PatchScanTaskViewClosedEventArgs e)
        {
            ViewScanResults?.Invoke(sender, e);
        }

        /// <summary>
        /// Overload used as the polling delegate. Intermediate polls pass false, so they query only
        /// changes after _lastUpdated.
        /// </summary>
        private Task RefreshScanResultsInternalAsync(CancellationToken cancellationToken)
        {
            return RefreshScanResultsInternalAsync(false, cancellationToken);
        }

        /// <summary>
        /// One poll: load the scan, fetch statuses, update the view only when something changed,
        /// switch to scanning once the resolver has completed, and on the final call compare
        /// completed with expected machines. Command timeouts, cancellations and recoverable errors
        /// are traced and not rethrown. Any other exception is traced and rethrown.
        /// </summary>
        private async Task RefreshScanResultsInternalAsync(bool scanComplete, CancellationToken cancellationToken)
        {
            try
            {
                var scan = await GetScanIfNecessaryAsync(cancellationToken).ConfigureAwait(false);
                if (scan == null) // Can be null very early in polling
                {
                    await SendAsync(UpdateResolverStatusText).ConfigureAwait(true);

                    return;
                }

                var id = scan.Id;
                var status = await ScanItemsController.FindPatchScanStatusAsync(id, scanComplete ? (DateTime?)null : _lastUpdated, cancellationToken).ConfigureAwait(false);

                if (status.MachineStates.Count > 0)
                {
                    // The newest completion time becomes the bound for the next intermediate
                    // query.
                    _lastUpdated = status.MachineStates.Max(m => m.CompletedOn);

                    await SendAsync(UpdateView, status).ConfigureAwait(true);
                }
                else if (status.ContainerResolutionErrors.Count > _lastContainerErrorCount)
                {
                    // Reached only when no machine states came back. The view updates only if new
                    // container errors appeared.
                    _lastContainerErrorCount = status.ContainerResolutionErrors.Count;

                    await SendAsync(UpdateView, status).ConfigureAwait(true);
                }

                if (_lastResolverProgress != null && _lastResolverProgress.Completed && !_doneResolving)
                {
                    _doneResolving = true;
                    await SendAsync(TransitionResolvingToScanning).ConfigureAwait(true);
                }

                if (scanComplete)
                {
                    // A null ExpectedMachines becomes -1, so any completed count counts as a
                    // mismatch. For example, 18 completed against 20 expected shows the inactivity
                    // timeout warning.
                    if (status.CompletedMachines != (status.ExpectedMachines ?? -1))
                    {
                        await SendAsync(ReportTimeoutStatus).ConfigureAwait(true);
                    }
                }

                await SendAsync(UpdateResolverStatusText).ConfigureAwait(true);
            }
            catch (DbAccessLayer.CommandTimeoutException e)
            {
                Trace.Warning(e.Message);
            }
            catch (OperationCanceledException e)
            {
                Trace.Verbose(e.Message);
            } 
            catch (Exception e)
            {
                if (RecoverableExceptionChecker.Check(e).Recoverable)
                {
                    Trace.Warning(e.Message);
                }
                else
                {
                    Trace.Error(e);

                    throw;
                }
            }
        }

        private void ReportTimeoutStatus()
        {
            lcGdMachines.Text = FormResources.StatusRefreshInactivityTimeout;
            lcGdMachines.ApplyWarningStyle();
        }

        /// <summary>
        /// Binds each column to a PatchScanMachineSummaryItem property through nameof. The map
        /// column shows PatchPercent and is then set up as the patch breakdown column.
        /// </summary>
        private void SetColumnFieldNames()
        {
            colName.FieldName = nameof(PatchScanMachineSummaryItem.MachineName);
            colIPAddress.FieldName = nameof(PatchScanMachineSummaryItem.IPAddress);
            colMissingLevelCount.FieldName = nameof(PatchScanMachineSummaryItem.MissingServicePackCount);
            colMissingPatchCount.FieldName = nameof(PatchScanMachineSummaryItem.MissingPatchCount);
            colEndOfLifeProductCount.FieldName = nameof(PatchScanMachineSummaryItem.EndOfLifeProductCount);
            colErrorCode.FieldName = nameof(PatchScanMachineSummaryItem.ErrorNumber);
            colStatus.FieldName = nameof(PatchScanMachineSummaryItem.Status);
            colPath.FieldName = nameof(PatchScanMachineSummaryItem.Path);
            colVmName.FieldName = nameof(PatchScanMachineSummaryItem.VirtualMachineName);
            colServerName.FieldName = nameof(PatchScanMachineSummaryItem.VirtualServerName);
            colMap.FieldName = nameof(PatchScanMachineSummaryItem.PatchPercent);
            colMap.ConfigurePatchBreakdownColumn();
        }

        /// <summary>
        /// A failure in a download or import item marks all four steps as failed. A patch scan
        /// failure leaves the download step as it was.
        /// </summary>
        private void SetErrorImageInternal(WorkItem sender)
        {
            if (sender is WorkItemManifestDownload || sender is WorkItemCatalogDataDownload || sender is WorkItemCatalogDataImport)
            {
                lblDownloadNewData.SetErrorImage();
                lblResolvingMachines.SetErrorImage();
                lblScanForPatches.SetErrorImage();
                lblDone.SetErrorImage();
                return;
            }

            if (sender is WorkItemScanPatch)
            {
                lblResolvingMachines.SetErrorImage();
                lblScanForPatches.SetErrorImage();
                lblDone.SetErrorImage();
            }
        }

        /// <summary>
        /// Export is enabled only when at least one row is selected. The popup opens at the cursor.
        /// </summary>
        private void SetMachineMenuStateAndShow()
        {
            var selectedRows = GetSelectedMachines();

            miExportSelected.Enabled = selectedRows.Count > 0;

            cmMachines.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Ignored once the view is canceled; otherwise applied on the UI thread through Send.
        /// </summary>
        private void SetStatus(string status)
        {
            if (Canceled)
            {
                return;
            }

            Send(SetStatusInternal, status);
        }

        /// <summary>
        /// Fills the scan bar at the end. A Maximum of 0, when no machines were counted, is raised
        /// to 1 so the bar can show as full.
        /// </summary>
        private void SetStatusesCompletedCountsInternal()
        {
            if (pbScan.Maximum == 0)
            {
                pbScan.Maximum = 1;
            }

            pbScan.Value = pbScan.Maximum;
        }

        /// <summary>
        /// Null or empty text, or a disposed label, leaves the current status as it is.
        /// </summary>
        private void SetStatusInternal(string status)
        {
            if (ValidStatusToAdd(lblStatus, status))
            {
                lblStatus.SetText(status);
            }
        }

        private void StopPolling()
        {
            var poller = _resultPoller;

            if (poller != null)
            {
                // Cancel first so the polling loop can leave its wait, then, off the UI thread,
                // block until it has finished; this keeps a late poll from updating the view after
                // completion or cancel.
                _cts.Cancel();

                try
                {
                    // Wait blocks the calling thread until the poller task ends. The UI thread does
                    // not wait, because the poller marshals its updates to that thread.
                    if (InvokeRequired)
                    {
                        poller.Wait();
                    }
                }
                catch (OperationCanceledException)
                {
                    Trace.Verbose("Canceled");
                }
                catch (AggregateException ex) when (ex.InnerExceptions.All(i => i is OperationCanceledException))
                {
                    Trace.Verbose("Canceled");
                }

                // Cleared so a repeated call does nothing.
                _resultPoller = null;
            }
        }

        /// <summary>
        /// The context-menu key opens the same machine menu as a right click.
        /// </summary>
        private void TlMachinesKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                SetMachineMenuStateAndShow();
            }
        }

        private void TlMachinesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                SetMachineMenuStateAndShow();
            }
        }

        /// <summary>
        /// Hides and stops the indeterminate resolve marquee and shows the scan bar in its place.
        /// </summary>
        private void TransitionMarqueeToProgress()
        {
            lcPbResolve.SetVisibility(false);
            pbResolve.Stop();
            lcPbScan.SetVisibility(true);
        }

        private void TransitionResolvingToScanning()
        {
            lblResolvingMachines.SetDoneImage();

            TransitionMarqueeToProgress();

            lblScanForPatches.SetCurrentImage();
        }

        /// <summary>
        /// Shows the larger of the grid row count and the resolver total. For example, 12 rows and
        /// 15 resolutions shows 15 found.
        /// </summary>
        private void UpdateResolverStatusText()
        {
            if (_lastResolverProgress != null)
            {
                lblResolverStatus.SetText(string.Format(CultureInfo.CurrentCulture, FormResources.MachinesFound_1, Math.Max(_machines.Count, _lastResolverProgress.TotalResolutions)));
            }
        }

        /// <summary>
        /// Adds the changed machines, then sets the bar to rows seen out of the larger of rows and
        /// resolver total. For example, 6 rows with 4 scanned successfully and 10 resolutions gives
        /// a bar at 6 of 10 and the text "6 of 10, 2 not scanned". Container errors go into
        /// _errors, where repeats collapse.
        /// </summary>
        private void UpdateView(PatchScanOperationStatus status)
        {
            if (status.MachineStates.Count > 0)
            {
                AddNewMachines(status.MachineStates);
                lcBtnViewResults.SetVisibility(true);
            }

            var possibleMachines = Math.Max(_machines.Count, _lastResolverProgress.TotalResolutions);
            pbScan.Maximum = possibleMachines;
            pbScan.Value = _machines.Count;

            var scannedMachines = _machines.Count(m => m.SuccessfullyScanned);
            var notScannedMachines = _machines.Count - scannedMachines;
            lblMachinesProgress.Text = GetMachineProgressText(possibleMachines, notScannedMachines, scannedMachines);
            
            if (status.ContainerResolutionErrors.Count > 0)
            {
                foreach (var error in status.ContainerResolutionErrors)
                {
                    _errors.Add(error.ErrorMessage);
                }

                lcBtnViewErrors.SetVisibility(true);
            }
        }

        /// <summary>
        /// Marks the affected steps as failed, then records the message and any secondary message
        /// from a UserViewableException.
        /// </summary>
        private void UpdateViewOnWorkItemError(WorkItem sender, Exception e)
        {
            SetErrorImageInternal(sender);
            AddError(e.Message);
            AddError((e as UserViewableException)?.SecondaryMessage);
        }

        private static bool ValidStatusToAdd(Control box, string status)
        {
            return !string.IsNullOrEmpty(status) && box != null && !box.IsDisposed;
        }

        #endregion

        #region Overrides of Control

        /// <summary>
        /// Marks the view canceled, unsubscribes, then cancels and releases _cts before disposing
        /// components. Setting _cts to null makes a later ControllerRunCompletedAsync skip its
        /// final refresh.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.SetCanceled();
                this.StopListening();
                if (_cts != null)
                {
                    _cts.Cancel();
                    _cts.Dispose();
                    _cts = null;
                }
            }
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }

        #endregion
    }
}
