/*
 * Shows the live progress of an asset scan driven by a WorkItemController: a step list with status
 * images, a resolver marquee that gives way to a scan progress bar, a grid of scanned machines,
 * and a collected error list. The constructor hooks the controller's work-item error, work-item
 * completed and run-completed callbacks, and OnLoadAsync binds this view as the progress sink
 * before starting the run. The first resolver progress report starts a background poller that
 * repeatedly loads machine states for the scan and pushes them into the grid through SendAsync.
 * When the run completes, one final refresh is made, the poller is stopped, and the completion
 * state is drawn; cancelling instead stops the poller, cancels the controller and raises
 * CloseView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using JetBrains.Annotations;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    /// <summary>
    /// Each string report containing "WMI" and each work-item failure goes into _errors, while
    /// other strings go to the status label; the run's steps are marked with done, current or error
    /// images as work items finish.
    /// </summary>
    public sealed class AssetScanTaskView :
        STUserControl,
        IDone, IProgress<string>, IProgress<ResolverProgress>
    {
        /// <summary>
        /// Error messages shown by View Errors; case-insensitive, so the same message reported
        /// twice in different casing is kept once.
        /// </summary>
        private readonly HashSet<string> _errors =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Machines shown in the grid, keyed by UniqueId so a machine returned by several polls
        /// updates its row instead of adding a second one.
        /// </summary>
        private readonly MELRERO.UI.UserControls.ConcurrentFastBindingList<int, AssetScanMachineSummaryItem>
            _machines = new ConcurrentFastBindingList<int, AssetScanMachineSummaryItem>(
                f => f.UniqueId);

        /// <summary>
        /// Delay before the first poll once resolving starts.
        /// </summary>
        private readonly TimeSpan InitialPollWait = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Delay between polls; also shown in the grid caption by SetResources.
        /// </summary>
        private readonly TimeSpan PollInterval = TimeSpan.FromSeconds(10);

        [NotNull] private readonly WorkItemController _controller;
        private bool _done;
        private bool _doneResolving;
        /// <summary>
        /// Container resolution error count at the last view update; a poll with no new machine
        /// states redraws only when this count grows.
        /// </summary>
        private int _lastContainerErrorCount;
        /// <summary>
        /// Resolver progress kept by Report: the first report, any completed one, or any with a
        /// larger TotalResolutions, so the machine count shown never drops on a smaller interim
        /// report.
        /// </summary>
        private ResolverProgress _lastResolverProgress;
        /// <summary>
        /// Newest CompletedOn among polled machine states, sent with the next poll.
        /// </summary>
        private DateTime? _lastUpdated;
        /// <summary>
        /// Polling task started lazily by Report(ResolverProgress); null before the first report
        /// and after StopPollingAsync.
        /// </summary>
        private Task _resultPoller;
        /// <summary>
        /// Scan detail, cached once found, whose Id is used for every status query.
        /// </summary>
        private ScanDetail _scan;
        /// <summary>
        /// Cancels the poller; Dispose cancels it and sets it to null, which
        /// ControllerRunCompletedAsync checks.
        /// </summary>
        private CancellationTokenSource _cts = new CancellationTokenSource();

        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STLabel lblMachinesProgress;
        private MELRERO.UI.UserControls.STLabel lblDownloadNewData;
        private MELRERO.UI.UserControls.STLabel lblSteps;
        private MELRERO.UI.UserControls.STLabel lblScanForAssets;
        private MELRERO.UI.UserControls.STLabel lblResolvingMachines;
        private MELRERO.UI.UserControls.CircleProgressIndicator circle;
        private MELRERO.UI.UserControls.STLabel lblDone;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STLabel lblStatus;
        private MELRERO.UI.UserControls.STLabel lblResolverStatus;
        private MELRERO.UI.UserControls.STProgressBar pbScan;
        private AssetScanMachineGrid gdMachines;
        private MELRERO.UI.UserControls.STGridView gvMachines;
        private MELRERO.UI.UserControls.STGridColumn colName;
        private MELRERO.UI.UserControls.STGridColumn colIPAddress;
        private MELRERO.UI.UserControls.STGridColumn colErrorCode;
        private MELRERO.UI.UserControls.STGridColumn colStatus;
        private MELRERO.UI.UserControls.STGridColumn colPath;
        private MELRERO.UI.UserControls.STGridColumn colServerName;
        private MELRERO.UI.UserControls.STGridColumn colVmName;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu cmMachines;
        private DevExpress.XtraBars.BarButtonItem miExportSelected;
        private MELRERO.UI.UserControls.STMarqueProgressBarControl pbResolve;
        private MELRERO.UI.UserControls.STLayoutControl pnlAssetScanStatus;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcLblSteps;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDownloadNewData;
        private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcLblResolvingMachines;
        private DevExpress.XtraLayout.LayoutControlItem lcLblScanForAssets;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDone;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcLblResolverStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcPbResolve;
        private DevExpress.XtraLayout.LayoutControlItem lcPbScan;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesProgress;
        private DevExpress.XtraLayout.LayoutControlItem lcCircle;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcGdMachines;
        private MELRERO.UI.UserControls.STSimpleButton btnViewErrors;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnViewErrors;

        /// <summary>
        /// Parameterless constructor used by the designer; it binds no controller.
        /// </summary>
        public AssetScanTaskView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The controller callbacks are registered before InitializeComponent; they are the only
        /// way work-item results and run completion reach this view.
        /// </summary>
        public AssetScanTaskView([NotNull] WorkItemController controller)
        {
            Argument.NotNull(controller, nameof(controller));
            TraceVerbose = true;

            _controller = controller;
            _controller.BindWorkItemError(ControllerWorkItemError);
            _controller.BindWorkItemCompleted(ControllerWorkItemCompleted);
            _controller.AddRunCompletedHandler(ControllerRunCompletedAsync);
            InitializeComponent();
        }

        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> CloseView;
        internal event EventHandler<OperationsMonitorTaskClosedEventArgs> ScanComplete;

        /// <summary>
        /// Scan id for trace messages, or -1 while the scan detail has not been loaded.
        /// </summary>
        private int ScanId => _scan?.Id ?? -1;

        protected override void LoadLayout()
        {
            gdMachines.SetDefaultAppearance();

            gdMachines.LoadLayout(LayoutConfigurationStore.AssetScanOpsMon);
        }

        /// <summary>
        /// Progress sinks are bound before RunAsync so reports raised early in the run reach this
        /// view. RunAsync is not awaited: faults go to the default StateEventAggregator, and this
        /// method returns at once.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            gdMachines.KeyUp += TlMachinesKeyUp;
            gdMachines.MouseUp += TlMachinesMouseUp;

            _controller.Bind((IProgress<string>)this);
            _controller.Bind((IProgress<ResolverProgress>)this);

            gdMachines.Bind(_machines);
            lcPbScan.SetVisibility(false);
            lcPbResolve.SetVisibility(true);

            _controller.RunAsync().AddOnFaulted(StateEventAggregator.Default);

            circle.Start();

            return Task.CompletedTask;
        }

        protected override void SaveLayout()
        {
            gdMachines.SaveLayout();
        }

        /// <summary>
        /// Grid caption is formatted with PollInterval.TotalSeconds, so with the 10-second interval
        /// it reports a 10-second refresh.
        /// </summary>
        protected override void SetResources()
        {
            lcGdMachines.Text = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.ResultsRefreshEveryXSeconds,
                PollInterval.TotalSeconds);
            lblResolverStatus.Text = string.Empty;
            lblMachinesProgress.Text = string.Empty;

            lblDownloadNewData.SetDefaultImage();
            lblResolvingMachines.SetDefaultImage();
            lblScanForAssets.SetDefaultImage();
            lblDone.SetDefaultImage();

            miExportSelected.SetImage(SvgImages.Export);
            lblResolverStatus.SetImage(SvgImages.Empty);

            lcPbScan.SetVisibility(false);
            lcPbResolve.SetVisibility(false);
            pbResolve.Stop();

            SetColumnFieldNames();
        }

        public bool IsDone => _done;

        /// <summary>
        /// Reports arriving after cancellation are dropped. Example: with a stored total of 40, a
        /// non-completed report of 35 is ignored, but a completed report of 35 replaces it.
        /// </summary>
        public void Report(ResolverProgress value)
        {
            Argument.NotNull(value, nameof(value));

            if (Canceled)
                return;

            if (_lastResolverProgress == null
                || value.Completed
                || value.TotalResolutions > _lastResolverProgress.TotalResolutions)
                _lastResolverProgress = value;

            // The poller is created only once; later reports just update _lastResolverProgress,
            // which the poll reads.
            if (_resultPoller == null)
                _resultPoller = ThreadingExtensions.CreatePollingTaskAsync(
                    RefreshScanResultsInternalAsync,
                    InitialPollWait,
                    PollInterval,
                    _cts.Token);
        }

        /// <summary>
        /// Strings that IsError flags become errors and never reach the status label.
        /// </summary>
        public void Report(string value)
        {
            Argument.NotNull(value, nameof(value));

            if (IsError(value))
            {
                AddError(value);
                return;
            }

            SetStatus(value);
        }

        /// <summary>
        /// The first error also adds a general incomplete-scan message ahead of it, so the error
        /// list always starts with that line. The View Errors button is made visible through Post.
        /// </summary>
        private void AddError([NotNull] string error)
        {
            Trace.Warning("Scan id {0}: {1}", ScanId, error);

            if (_errors.Count == 0)
                _errors.Add(FormResources.ErrorWmiHardwareAssetScanIncomplete);

            _errors.Add(error);

            Post(() => lcBtnViewErrors.SetVisibility(true));
        }

        /// <summary>
        /// The partial-result check runs before AddOrUpdate, so only machines not yet in the list
        /// add an error; a machine returned again by a later poll is not reported twice.
        /// </summary>
        private void AddNewMachines(IReadOnlyCollection<AssetScanMachineSummaryItem> machines)
        {
            foreach (AssetScanMachineSummaryItem m in machines.Where(
                m => 
                    m.HasPartialResultWarning &&
                    _machines.FastFind(m.UniqueId) == null))
                AddError($"{m.MachineName} - {m.ErrorDescription}");

            _machines.AddOrUpdate(machines);
        }

        /// <summary>
        /// If SetCanceled returns true the handler does nothing more. Polling is stopped before the
        /// controller is cancelled so no refresh runs during cancellation; the finally block marks
        /// the view done and raises CloseView even if cancelling throws.
        /// </summary>
        private async void BtnCancelClick(object sender, EventArgs e)
        {
            if (SetCanceled())
                return;

            try
            {
                SetStatus(FormResources.CancelingProcess);

                await StopPollingAsync().ConfigureAwait(true);

                await _controller.CancelAsync();
                circle.Stop();
            }
            finally
            {
                _done = true;
                CloseView?.Invoke(this, new OperationsMonitorTaskClosedEventArgs(this, _controller));
            }
        }

        /// <summary>
        /// Errors dialog is titled with the enclosing tab page's text, or the generic error title
        /// when the control is not on a tab page.
        /// </summary>
        private void BtnViewErrorsClicked(object sender, EventArgs e)
        {

            XtraTabPage parent = this.FindParentOfType<XtraTabPage>();

            string title = parent != null ? parent.Text : FormResources.Error;

            Errors.Display(FindForm(), _errors.FormatByNewLines(), title);
        }

        /// <summary>
        /// The last refresh is skipped once Dispose has cleared _cts, and uses
        /// CancellationToken.None so it is not cut short by the poller's token. Polling is stopped
        /// before the completion UI is drawn so no poll can overwrite it.
        /// </summary>
        private async Task ControllerRunCompletedAsync(IWorkItemController sender, WorkItemControllerResult e)
        {
            if (_cts != null)
                await RefreshScanResultsInternalAsync(scanComplete: true, cancellationToken: CancellationToken.None)
                    .ConfigureAwait(false);

            await StopPollingAsync().ConfigureAwait(false);
            await SendAsync(ControllerWorkItemsCompletedInternal).ConfigureAwait(true);
        }

        /// <summary>
        /// Work-item completion is handed through the base Send to the UI-updating method.
        /// </summary>
        private void ControllerWorkItemCompleted(IWorkItemController sender, WorkItem e)
        {
            base.Send<WorkItem>(ControllerWorkItemCompletedInternal, e);
        }

        /// <summary>
        /// A finished catalog download moves the view to the resolving step: marquee shown, scan
        /// bar hidden, status texts cleared. A finished asset scan only sets the scan step image,
        /// errored results also marking resolving as failed.
        /// </summary>
        private void ControllerWorkItemCompletedInternal(WorkItem e)
        {
            if (e is WorkItemCatalogDataDownload)
            {
                if (e.Result == ActionResult.Error)
                    lblDownloadNewData.SetErrorImage();
                else
                    lblDownloadNewData.SetDoneImage();

                lcPbScan.SetVisibility(false);
                lcPbResolve.SetVisibility(true);
                pbResolve.Start();
                lblResolvingMachines.SetCurrentImage();

                lblResolverStatus.SetText(string.Empty);
                lblStatus.SetText(string.Empty);
            }
            else if (e is WorkItemScanAssets)
            {
                if (e.Result == ActionResult.Error)
                {
                    lblResolvingMachines.SetErrorImage();
                    lblScanForAssets.SetErrorImage();
                }
                else
                {
                    lblScanForAssets.SetDoneImage();
                }

                lblStatus.SetText(string.Empty);
            }
        }

        /// <summary>
        /// Marks the failed steps, then records the exception message and, for a
        /// UserViewableException, its secondary message as well.
        /// </summary>
        private void ControllerWorkItemError(WorkItem sender, Exception e)
        {
            Post(() =>
             {
                 SetErrorImageInternal(sender);

                 AddError(e.Message);

                 if (e is UserViewableException ex)
                     AddError(ex.SecondaryMessage);
             });
        }

        /// <summary>
        /// With no errors every step ends marked done; with errors Done is marked failed and the
        /// scan bar replaces the marquee. The finally block always sets _done, stops the spinner,
        /// raises ScanComplete and relabels the cancel button.
        /// </summary>
        private void ControllerWorkItemsCompletedInternal()
        {
            try
            {
                if (_errors.Count == 0)
                {
                    SetStatus(string.Empty);
                    lblScanForAssets.SetDoneImage();
                    lblDone.SetDoneImage();
                }
                else
                {
                    lblDone.SetErrorImage();
                    TransitionMarqueeToProgress();
                }

                SetStatusesCompletedCountsInternal();
            }
            finally
            {
                _done = true;
                circle.Stop();
                ScanComplete?.Invoke(
                    this,
                    new OperationsMonitorTaskClosedEventArgs(this, _controller));

                btnCancel.Text = FormResources.ScanCompleteAndClose;
            }
        }

        /// <summary>
        /// Example: 20 possible, 3 not scanned, 9 scanned formats 12 of 20 with the plural label,
        /// then 3 not scanned with the plural label; a count of exactly 1 picks the singular label.
        /// </summary>
        private static string GetMachineProgressText(
            [InstantHandle] long possibleMachineCount,
            [InstantHandle] long notScannedCount,
            [InstantHandle] long scannedCount)
        {
            string mLabel = possibleMachineCount == 1
                                ? FormResources.MachineLower
                                : FormResources.MachinesLower;
            string s = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.XofYItemVariableComplete_3,
                scannedCount + notScannedCount,
                possibleMachineCount,
                mLabel);

            mLabel = notScannedCount == 1
                         ? FormResources.MachineLower
                         : FormResources.MachinesLower;
            string resultScan = string.Format(
                CultureInfo.CurrentCulture,
                FormResources.NotScanned_2,
                notScannedCount,
                mLabel);

            return s + ", " + resultScan;
        }

        [NotNull]
        private async Task<ScanDetail> GetScanIfNecessaryAsync(CancellationToken cancellationToken)
        {
            ScanDetail s = _scan;

            if (s == null)
            {
                s = _scan = await ScanItemsController.FindScanDetailAsync(
                    _controller.FindOperationId(),
                    cancellationToken).ConfigureAwait(false);
            }

            return s;
        }

        [NotNull]
        [ItemNotNull]
        private IReadOnlyCollection<AssetScanMachineSummaryItem> GetSelectedMachines()
        {
            return gdMachines.GetSelectedEntities<int, AssetScanMachineSummaryItem>();
        }

        private void GvMachinesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawCell(e);
        }

        private void GvMachinesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// Case-sensitive match: a message with lowercase "wmi" is treated as a status, not an
        /// error.
        /// </summary>
        private static bool IsError(string value)
        {
            return value.Contains("WMI");
        }

        private void MiExportMachinesClick(object sender, ItemClickEventArgs e)
        {
            GridExportPresenter.ExportMachines(
                this,
                gdMachines.MainGridView,
                GridExportType.Excel);
        }

        [NotNull]
        private Task RefreshScanResultsInternalAsync(CancellationToken cancellationToken)
        {
            return RefreshScanResultsInternalAsync(false, cancellationToken);
        }

        [NotNull]
        private async Task RefreshScanResultsInternalAsync(bool scanComplete, CancellationToken cancellationToken)
        {
            try
            {
                ScanDetail s = await GetScanIfNecessaryAsync(cancellationToken).ConfigureAwait(false);

                if (s == null)
                {
                    await SendAsync(UpdateResolverStatusText).ConfigureAwait(true);
                    return;
                }

                int scanId = s.Id;
                AssetScanOperationStatus stat = await ScanItemsController.FindAssetScanStatusAsync(
                    scanId,
                    scanComplete ? null : _lastUpdated,
                    cancellationToken).ConfigureAwait(false);

                // _lastUpdated is advanced only when machine states arrive, so an empty poll
                // resends the same timestamp.
                if (stat.MachineStates.Count > 0)
                {
                    _lastUpdated = stat.MachineStates.Max(m => m.CompletedOn);
                    await SendAsync(
                        () => UpdateView(stat)).ConfigureAwait(true);
                }
                else if (stat.ContainerResolutionErrors.Count > _lastContainerErrorCount)
                {
                    _lastContainerErrorCount = stat.ContainerResolutionErrors.Count;
                    await SendAsync(
                        () => UpdateView(stat)).ConfigureAwait(true);
                }

                // The switch from resolving to scanning happens once, on the first refresh after a
                // completed resolver report; _doneResolving stops it repeating.
                if (_lastResolverProgress != null
                    && _lastResolverProgress.Completed
                    && !_doneResolving)
                {
                    _doneResolving = true;
                    await SendAsync(
                        TransitionFromResolvingToScanning).ConfigureAwait(true);
                }

                await SendAsync(
                    UpdateResolverStatusText).ConfigureAwait(true);
            }
            catch (CommandTimeoutException ctex)
            {
                Trace.Warning(ctex.Message);
            }
            catch (OperationCanceledException oex)
            {
                Trace.Verbose(oex.Message);
            }
            catch (Exception ex)
            {
                var result = RecoverableExceptionChecker.Check(ex);
                if (!result.Recoverable)
                {
                    Trace.Error(ex);
                    throw;
                }

                Trace.Warning(ex.Message);
            }
        }

        /// <summary>
        /// Column bindings use nameof so renaming a summary property updates the grid binding with
        /// it.
        /// </summary>
        private void SetColumnFieldNames()
        {
            colName.FieldName = nameof(AssetScanMachineSummaryItem.MachineName);
            colIPAddress.FieldName = nameof(AssetScanMachineSummaryItem.IPAddress);
            colErrorCode.FieldName = nameof(AssetScanMachineSummaryItem.ErrorNumber);
            colStatus.FieldName = nameof(AssetScanMachineSummaryItem.Status);
            colPath.FieldName = nameof(AssetScanMachineSummaryItem.Path);
            colServerName.FieldName = nameof(AssetScanMachineSummaryItem.VirtualServerName);
            colVmName.FieldName = nameof(AssetScanMachineSummaryItem.VirtualMachineName);
        }

        /// <summary>
        /// A download failure marks all four steps as failed; a scan failure leaves the download
        /// step alone and marks the last three. Other work-item types change no image.
        /// </summary>
        private void SetErrorImageInternal(WorkItem sender)
        {
            if (sender is WorkItemManifestDownload ||
                sender is WorkItemCatalogDataDownload)
            {
                lblDownloadNewData.SetErrorImage();
                lblResolvingMachines.SetErrorImage();
                lblScanForAssets.SetErrorImage();
                lblDone.SetErrorImage();
            }
            else if (sender is WorkItemScanAssets)
            {
                lblResolvingMachines.SetErrorImage();
                lblScanForAssets.SetErrorImage();
                lblDone.SetErrorImage();
            }
        }

        /// <summary>
        /// Export is enabled only when at least one row is selected; the menu opens at the current
        /// mouse position.
        /// </summary>
        private void SetMachineMenuStateAndShow()
        {
            IReadOnlyCollection<AssetScanMachineSummaryItem> machines = GetSelectedMachines();

            miExportSelected.Enabled = machines.Count > 0;

            cmMachines.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Ignored after cancellation; otherwise passed through the base Send to SetStatusInternal.
        /// </summary>
        private void SetStatus(string status)
        {
            if (Canceled)
                return;

            Send(SetStatusInternal, status);
        }

        /// <summary>
        /// A maximum of 0 is raised to 1 first, so even a scan that found no machines ends with a
        /// full bar.
        /// </summary>
        private void SetStatusesCompletedCountsInternal()
        {
            if (pbScan.Maximum == 0)
                pbScan.Maximum = 1;

            pbScan.Value = pbScan.Maximum;
        }

        private void SetStatusInternal(string status)
        {
            if (ValidStatusToAdd(lblStatus, status))
                lblStatus.SetText(status);
        }

        /// <summary>
        /// Cancels the shared token, waits for the poller to finish, and treats its cancellation as
        /// normal. _cts is not replaced here.
        /// </summary>
        private async Task StopPollingAsync()
        {
            Task task = _resultPoller;

            if (task != null)
            {
                _cts.Cancel();
                try
                {
                    await task.ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    Trace.Verbose("Canceled");
                }

                _resultPoller = null;
            }
        }

        /// <summary>
        /// The Apps (context menu) key opens the same menu as a right-click.
        /// </summary>
        private void TlMachinesKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
                SetMachineMenuStateAndShow();
        }

        private void TlMachinesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                SetMachineMenuStateAndShow();
        }

        private void TransitionFromResolvingToScanning()
        {
            lblResolvingMachines.SetDoneImage();
            TransitionMarqueeToProgress();
            lblScanForAssets.SetCurrentImage();
        }

        /// <summary>
        /// Hides and stops the resolver marquee and shows the determinate scan bar in its place.
        /// </summary>
        private void TransitionMarqueeToProgress()
        {
            lcPbResolve.SetVisibility(false);
            pbResolve.Stop();
            lcPbScan.SetVisibility(true);
        }

        /// <summary>
        /// Shows the larger of the grid count and resolver total; does nothing until a resolver
        /// report has arrived.
        /// </summary>
        private void UpdateResolverStatusText()
        {
            if (_lastResolverProgress != null)
                lblResolverStatus.SetText(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        FormResources.MachinesFound_1,
                        Math.Max(_machines.Count, _lastResolverProgress.TotalResolutions)));
        }

        /// <summary>
        /// Reads _lastResolverProgress without a null check; the poller that calls this is started
        /// only by Report(ResolverProgress), after that field is set. Example: 12 rows, resolver
        /// total 20, 9 successfully scanned gives a bar of 12/20 and 3 not scanned.
        /// </summary>
        private void UpdateView(AssetScanOperationStatus status)
        {
            if (status.MachineStates.Count > 0)
                AddNewMachines(status.MachineStates);

            int possibleMachineCount = Math.Max(_machines.Count, _lastResolverProgress.TotalResolutions);
            pbScan.Maximum = possibleMachineCount;
            pbScan.Value = _machines.Count;

            int scannedCount =
                _machines.Count(m => m.SuccessfullyScanned);

            int notScannedCount = _machines.Count - scannedCount;

            lblMachinesProgress.Text = GetMachineProgressText(possibleMachineCount, notScannedCount, scannedCount);

            // Container errors go straight into _errors without the header that AddError adds; the
            // set drops repeats from later polls.
            if (status.ContainerResolutionErrors.Count > 0)
            {
                foreach (ContainerResolutionResultItem error in status.ContainerResolutionErrors)
                    _errors.Add(error.ErrorMessage);

                lcBtnViewErrors.SetVisibility(true);
            }
        }

        /// <summary>
        /// Null or empty status, or a missing or disposed label, leaves the label text unchanged.
        /// </summary>
        private static bool ValidStatusToAdd(Control box, string status)
        {
            if (string.IsNullOrEmpty(status) ||
                box == null ||
                box.IsDisposed)
                return false;

            return true;
        }

        /// <summary>
        /// Cancelling and disposing the token source stops any running poller; setting it to null
        /// keeps ControllerRunCompletedAsync from refreshing on a disposed view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();

                if (_cts != null)
                {
                    _cts.Cancel();
                    _cts.Dispose();
                    _cts = null;
                }
            }

            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout; the View Errors item starts hidden (Never) until an
        /// error is recorded, and the scan bar starts at 0 of 100 until UpdateView sets its range.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetScanTaskView));
            this.gdMachines = new MELRERO.Protect.Forms.OperationsMonitor.AssetScanMachineGrid();
            this.gvMachines = new MELRERO.UI.UserControls.STGridView();
            this.colName = new MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colErrorCode = new MELRERO.UI.UserControls.STGridColumn();
            this.colStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colPath = new MELRERO.UI.UserControls.STGridColumn();
            this.colServerName = new MELRERO.UI.UserControls.STGridColumn();
            this.colVmName = new MELRERO.UI.UserControls.STGridColumn();
            this.circle = new MELRERO.UI.UserControls.CircleProgressIndicator();
            this.pnlAssetScanStatus = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnViewErrors = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblScanForAssets = new MELRERO.UI.UserControls.STLabel();
            this.lblMachinesProgress = new MELRERO.UI.UserControls.STLabel();
            this.pbScan = new MELRERO.UI.UserControls.STProgressBar();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.pbResolve = new MELRERO.UI.UserControls.STMarqueProgressBarControl();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.lblDone = new MELRERO.UI.UserControls.STLabel();
            this.lblResolverStatus = new MELRERO.UI.UserControls.STLabel();
            this.lblDownloadNewData = new MELRERO.UI.UserControls.STLabel();
            this.lblSteps = new MELRERO.UI.UserControls.STLabel();
            this.lblResolvingMachines = new MELRERO.UI.UserControls.STLabel();
            this.lblStatus = new MELRERO.UI.UserControls.STLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblSteps = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDownloadNewData = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblResolvingMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblScanForAssets = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDone = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblResolverStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPbResolve = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPbScan = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesProgress = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCircle = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcGdMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.cmMachines = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAssetScanStatus)).BeginInit();
            this.pnlAssetScanStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResolve.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDownloadNewData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResolvingMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScanForAssets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResolverStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbResolve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).BeginInit();
            this.SuspendLayout();
            // 
            // gdMachines
            // 
            resources.ApplyResources(this.gdMachines, "gdMachines");
            this.gdMachines.MainView = this.gvMachines;
            this.gdMachines.Name = "gdMachines";
            this.gdMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMachines});
            // 
            // gvMachines
            // 
            this.gvMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colIPAddress,
            this.colErrorCode,
            this.colStatus,
            this.colPath,
            this.colServerName,
            this.colVmName});
            this.gvMachines.GridControl = this.gdMachines;
            this.gvMachines.Name = "gvMachines";
            this.gvMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvMachinesCustomDrawCell);
            this.gvMachines.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvMachinesCustomDrawGroupRow);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.OptionsColumn.AllowEdit = false;
            this.colIPAddress.OptionsColumn.AllowFocus = false;
            this.colIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colIPAddress.OptionsColumn.ReadOnly = true;
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colErrorCode
            // 
            resources.ApplyResources(this.colErrorCode, "colErrorCode");
            this.colErrorCode.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colErrorCode.Name = "colErrorCode";
            this.colErrorCode.OptionsColumn.AllowEdit = false;
            this.colErrorCode.OptionsColumn.AllowFocus = false;
            this.colErrorCode.OptionsColumn.ReadOnly = true;
            this.colErrorCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.AllowFocus = false;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPath
            // 
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPath.Name = "colPath";
            this.colPath.OptionsColumn.AllowEdit = false;
            this.colPath.OptionsColumn.AllowFocus = false;
            this.colPath.OptionsColumn.ReadOnly = true;
            this.colPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colServerName
            // 
            resources.ApplyResources(this.colServerName, "colServerName");
            this.colServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colServerName.Name = "colServerName";
            this.colServerName.OptionsColumn.AllowEdit = false;
            this.colServerName.OptionsColumn.AllowFocus = false;
            this.colServerName.OptionsColumn.ReadOnly = true;
            this.colServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVmName
            // 
            resources.ApplyResources(this.colVmName, "colVmName");
            this.colVmName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colVmName.Name = "colVmName";
            this.colVmName.OptionsColumn.AllowEdit = false;
            this.colVmName.OptionsColumn.AllowFocus = false;
            this.colVmName.OptionsColumn.ReadOnly = true;
            this.colVmName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // circle
            // 
            resources.ApplyResources(this.circle, "circle");
            this.circle.BarAnimationElementThickness = 2;
            this.circle.Name = "circle";
            this.circle.RingAnimationDiameter = 22;
            this.circle.ShowToolTips = false;
            this.circle.StyleController = this.pnlAssetScanStatus;
            this.circle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
            // 
            // pnlAssetScanStatus
            // 
            this.pnlAssetScanStatus.AllowCustomization = false;
            this.pnlAssetScanStatus.Controls.Add(this.btnViewErrors);
            this.pnlAssetScanStatus.Controls.Add(this.gdMachines);
            this.pnlAssetScanStatus.Controls.Add(this.circle);
            this.pnlAssetScanStatus.Controls.Add(this.lblScanForAssets);
            this.pnlAssetScanStatus.Controls.Add(this.lblMachinesProgress);
            this.pnlAssetScanStatus.Controls.Add(this.pbScan);
            this.pnlAssetScanStatus.Controls.Add(this.btnCancel);
            this.pnlAssetScanStatus.Controls.Add(this.pbResolve);
            this.pnlAssetScanStatus.Controls.Add(this.lblDone);
            this.pnlAssetScanStatus.Controls.Add(this.lblResolverStatus);
            this.pnlAssetScanStatus.Controls.Add(this.lblDownloadNewData);
            this.pnlAssetScanStatus.Controls.Add(this.lblSteps);
            this.pnlAssetScanStatus.Controls.Add(this.lblResolvingMachines);
            this.pnlAssetScanStatus.Controls.Add(this.lblStatus);
            resources.ApplyResources(this.pnlAssetScanStatus, "pnlAssetScanStatus");
            this.pnlAssetScanStatus.Name = "pnlAssetScanStatus";
            this.pnlAssetScanStatus.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2239, 482, 250, 350);
            this.pnlAssetScanStatus.Root = this.root;
            // 
            // btnViewErrors
            // 
            this.btnViewErrors.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewErrors, "btnViewErrors");
            this.btnViewErrors.Name = "btnViewErrors";
            this.btnViewErrors.StyleController = this.pnlAssetScanStatus;
            this.btnViewErrors.Click += new System.EventHandler(this.BtnViewErrorsClicked);
            // 
            // lblScanForAssets
            // 
            resources.ApplyResources(this.lblScanForAssets, "lblScanForAssets");
            this.lblScanForAssets.Name = "lblScanForAssets";
            this.lblScanForAssets.StyleController = this.pnlAssetScanStatus;
            // 
            // lblMachinesProgress
            // 
            resources.ApplyResources(this.lblMachinesProgress, "lblMachinesProgress");
            this.lblMachinesProgress.Name = "lblMachinesProgress";
            this.lblMachinesProgress.StyleController = this.pnlAssetScanStatus;
            // 
            // pbScan
            // 
            resources.ApplyResources(this.pbScan, "pbScan");
            this.pbScan.Maximum = 100;
            this.pbScan.Minimum = 0;
            this.pbScan.Name = "pbScan";
            this.pbScan.Step = 10;
            this.pbScan.StyleController = this.pnlAssetScanStatus;
            this.pbScan.Value = 0;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlAssetScanStatus;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // pbResolve
            // 
            resources.ApplyResources(this.pbResolve, "pbResolve");
            this.pbResolve.MenuManager = this.bm;
            this.pbResolve.Name = "pbResolve";
            this.pbResolve.StyleController = this.pnlAssetScanStatus;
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
            // lblDone
            // 
            resources.ApplyResources(this.lblDone, "lblDone");
            this.lblDone.Name = "lblDone";
            this.lblDone.StyleController = this.pnlAssetScanStatus;
            // 
            // lblResolverStatus
            // 
            resources.ApplyResources(this.lblResolverStatus, "lblResolverStatus");
            this.lblResolverStatus.Name = "lblResolverStatus";
            this.lblResolverStatus.StyleController = this.pnlAssetScanStatus;
            // 
            // lblDownloadNewData
            // 
            resources.ApplyResources(this.lblDownloadNewData, "lblDownloadNewData");
            this.lblDownloadNewData.Name = "lblDownloadNewData";
            this.lblDownloadNewData.StyleController = this.pnlAssetScanStatus;
            // 
            // lblSteps
            // 
            resources.ApplyResources(this.lblSteps, "lblSteps");
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.StyleController = this.pnlAssetScanStatus;
            // 
            // lblResolvingMachines
            // 
            resources.ApplyResources(this.lblResolvingMachines, "lblResolvingMachines");
            this.lblResolvingMachines.Name = "lblResolvingMachines";
            this.lblResolvingMachines.StyleController = this.pnlAssetScanStatus;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.StyleController = this.pnlAssetScanStatus;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblSteps,
            this.lcLblDownloadNewData,
            this.lcLblStatus,
            this.lcLblResolvingMachines,
            this.lcLblScanForAssets,
            this.lcLblDone,
            this.lcBtnCancel,
            this.lcLblResolverStatus,
            this.lcPbResolve,
            this.lcPbScan,
            this.lcLblMachinesProgress,
            this.lcCircle,
            this.emptySpaceItem1,
            this.lcGdMachines,
            this.lcBtnViewErrors});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(765, 320);
            this.root.TextVisible = false;
            // 
            // lcLblSteps
            // 
            this.lcLblSteps.Control = this.lblSteps;
            this.lcLblSteps.Location = new System.Drawing.Point(0, 0);
            this.lcLblSteps.Name = "lcLblSteps";
            this.lcLblSteps.Size = new System.Drawing.Size(35, 83);
            this.lcLblSteps.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSteps.TextVisible = false;
            // 
            // lcLblDownloadNewData
            // 
            this.lcLblDownloadNewData.Control = this.lblDownloadNewData;
            this.lcLblDownloadNewData.Location = new System.Drawing.Point(35, 0);
            this.lcLblDownloadNewData.Name = "lcLblDownloadNewData";
            this.lcLblDownloadNewData.Size = new System.Drawing.Size(139, 17);
            this.lcLblDownloadNewData.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDownloadNewData.TextVisible = false;
            // 
            // lcLblStatus
            // 
            this.lcLblStatus.Control = this.lblStatus;
            resources.ApplyResources(this.lcLblStatus, "lcLblStatus");
            this.lcLblStatus.Location = new System.Drawing.Point(174, 0);
            this.lcLblStatus.Name = "lcLblStatus";
            this.lcLblStatus.Size = new System.Drawing.Size(395, 17);
            this.lcLblStatus.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblStatus.TextVisible = false;
            // 
            // lcLblResolvingMachines
            // 
            this.lcLblResolvingMachines.Control = this.lblResolvingMachines;
            this.lcLblResolvingMachines.Location = new System.Drawing.Point(35, 17);
            this.lcLblResolvingMachines.Name = "lcLblResolvingMachines";
            this.lcLblResolvingMachines.Size = new System.Drawing.Size(140, 17);
            this.lcLblResolvingMachines.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblResolvingMachines.TextVisible = false;
            // 
            // lcLblScanForAssets
            // 
            this.lcLblScanForAssets.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblScanForAssets.Control = this.lblScanForAssets;
            resources.ApplyResources(this.lcLblScanForAssets, "lcLblScanForAssets");
            this.lcLblScanForAssets.Location = new System.Drawing.Point(35, 34);
            this.lcLblScanForAssets.Name = "lcLblScanForAssets";
            this.lcLblScanForAssets.Size = new System.Drawing.Size(91, 22);
            this.lcLblScanForAssets.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblScanForAssets.TextVisible = false;
            // 
            // lcLblDone
            // 
            this.lcLblDone.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lcLblDone.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblDone.Control = this.lblDone;
            resources.ApplyResources(this.lcLblDone, "lcLblDone");
            this.lcLblDone.Location = new System.Drawing.Point(35, 56);
            this.lcLblDone.Name = "lcLblDone";
            this.lcLblDone.Size = new System.Drawing.Size(86, 27);
            this.lcLblDone.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDone.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lcBtnCancel.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(121, 56);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnCancel.Size = new System.Drawing.Size(88, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcLblResolverStatus
            // 
            this.lcLblResolverStatus.Control = this.lblResolverStatus;
            resources.ApplyResources(this.lcLblResolverStatus, "lcLblResolverStatus");
            this.lcLblResolverStatus.Location = new System.Drawing.Point(175, 17);
            this.lcLblResolverStatus.Name = "lcLblResolverStatus";
            this.lcLblResolverStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLblResolverStatus.Size = new System.Drawing.Size(394, 17);
            this.lcLblResolverStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblResolverStatus.TextVisible = false;
            // 
            // lcPbResolve
            // 
            this.lcPbResolve.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcPbResolve.Control = this.pbResolve;
            this.lcPbResolve.Location = new System.Drawing.Point(126, 34);
            this.lcPbResolve.Name = "lcPbResolve";
            this.lcPbResolve.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcPbResolve.Size = new System.Drawing.Size(213, 22);
            this.lcPbResolve.TextSize = new System.Drawing.Size(0, 0);
            this.lcPbResolve.TextVisible = false;
            // 
            // lcPbScan
            // 
            this.lcPbScan.Control = this.pbScan;
            this.lcPbScan.Location = new System.Drawing.Point(339, 34);
            this.lcPbScan.Name = "lcPbScan";
            this.lcPbScan.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcPbScan.Size = new System.Drawing.Size(213, 22);
            this.lcPbScan.TextSize = new System.Drawing.Size(0, 0);
            this.lcPbScan.TextVisible = false;
            // 
            // lcLblMachinesProgress
            // 
            this.lcLblMachinesProgress.Control = this.lblMachinesProgress;
            resources.ApplyResources(this.lcLblMachinesProgress, "lcLblMachinesProgress");
            this.lcLblMachinesProgress.Location = new System.Drawing.Point(552, 34);
            this.lcLblMachinesProgress.Name = "lcLblMachinesProgress";
            this.lcLblMachinesProgress.Size = new System.Drawing.Size(17, 22);
            this.lcLblMachinesProgress.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLblMachinesProgress.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesProgress.TextVisible = false;
            // 
            // lcCircle
            // 
            this.lcCircle.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcCircle.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcCircle.Control = this.circle;
            resources.ApplyResources(this.lcCircle, "lcCircle");
            this.lcCircle.Location = new System.Drawing.Point(711, 0);
            this.lcCircle.Name = "lcCircle";
            this.lcCircle.Size = new System.Drawing.Size(54, 83);
            this.lcCircle.TextSize = new System.Drawing.Size(0, 0);
            this.lcCircle.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(569, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(142, 83);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcGdMachines
            // 
            this.lcGdMachines.Control = this.gdMachines;
            this.lcGdMachines.Location = new System.Drawing.Point(0, 83);
            this.lcGdMachines.Name = "lcGdMachines";
            this.lcGdMachines.Size = new System.Drawing.Size(765, 237);
            resources.ApplyResources(this.lcGdMachines, "lcGdMachines");
            this.lcGdMachines.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcGdMachines.TextSize = new System.Drawing.Size(169, 13);
            // 
            // lcBtnViewErrors
            // 
            this.lcBtnViewErrors.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lcBtnViewErrors.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnViewErrors.Control = this.btnViewErrors;
            this.lcBtnViewErrors.Location = new System.Drawing.Point(209, 56);
            this.lcBtnViewErrors.Name = "lcBtnViewErrors";
            this.lcBtnViewErrors.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnViewErrors.Size = new System.Drawing.Size(360, 27);
            this.lcBtnViewErrors.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewErrors.TextVisible = false;
            this.lcBtnViewErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // cmMachines
            // 
            this.cmMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelected)});
            this.cmMachines.Manager = this.bm;
            this.cmMachines.Name = "cmMachines";
            // 
            // AssetScanTaskView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAssetScanStatus);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AssetScanTaskView";
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAssetScanStatus)).EndInit();
            this.pnlAssetScanStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbScan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResolve.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDownloadNewData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResolvingMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScanForAssets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResolverStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbResolve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
