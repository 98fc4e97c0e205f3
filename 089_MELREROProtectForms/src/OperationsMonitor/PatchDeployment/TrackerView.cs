/*
 * Hosts the patch deployment tracker: a grid of recent deployments on the left and a tracking view
 * of patches and machines on the right. A TrackerPresenter loads the data and calls back into the
 * three Bind overloads, which filter the items by the Done, In Progress and Failed check boxes and
 * push them into the controls. The view has two states: Individual, where the grid picks one
 * deployment, and Days, where the grid is disabled and a day count drives the query. A PollingTask
 * re-runs the refresh at the chosen interval and re-arms itself after each tick. Check boxes,
 * interval, day count and last viewed deployment are read from and written back to the Protect
 * settings.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using BusinessObjects;
    using Core;
    using Core.Diagnostics;
    using Core.Messaging;
    using DevExpress.Utils.Frames;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using Main;
    using Data.DbAccessLayer;
    using SummaryViews;
    using UI.Controllers;
    using UI.Controllers.Configuration;
    using UI.Controllers.Deploy;
    using UI.UserControls;
    using Trace = MELRERO.Protect.Forms.Trace;
    /// <summary>
    /// Displays a list of launched deployment job(s).
    /// </summary>
    internal sealed class TrackerView : EmbeddedUserControl, IBind<TrackerItem>, IBind<PatchDeployDisplayItem>, IBind<MachineDeploymentStatusItem>, IListener<RefreshOptionsMessage>
    {
        /// <summary>
        /// Rows shown in the deployments grid, keyed by UniqueId; LoadSettings binds it to the grid
        /// and RefreshViewInternal replaces its contents on each deployments Bind.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, PatchDeployDisplayItem> _deployments = new(f => f.UniqueId);

        /// <summary>
        /// Guards _poller, because SetTimerPeriod can run from a timer tick off the UI thread while
        /// Dispose runs on it.
        /// </summary>
        private readonly object _pollerLock = new();

        /// <summary>
        /// Interval the user last picked, kept so ResumeUpdates can restore it after PauseUpdates
        /// forced the interval to zero.
        /// </summary>
        private TimeSpan _lastUpdateSelection;

        private PollingTask _poller;

        private TrackerPresenter _presenter;

        /// <summary>
        /// Interval in effect now; TimerTickAsync re-arms the poller with it after every tick, and
        /// zero means paused.
        /// </summary>
        private TimeSpan _refreshInterval;

        private DeploymentTrackingView uxTracker;
        private STCheckBox chkShowInProgress;
        private STCheckBox chkShowDone;
        private STCheckBox chkShowFailed;
        private HelpProvider helpProvider;
        private STBarManager bm;
        private Bar bar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnRefresh;
        private BarEditItem cmbUpdateSpeed0;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cmbUpdateSpeed;
        private BarButtonItem btnHelp;
        private STLayoutControl pnlTracker;
        private STLayoutControlGroup root;
        private LayoutControlItem lcTracker;
        private StandaloneBarDockControl ts2;
        private IContainer components;
        private STSplitContainer scTrackerView;
        private STLayoutControl pnlFiltering;
        private STLayoutControlGroup grpRoot;
        private LayoutControlItem lcShowFailures;
        private LayoutControlItem lcShowProgress;
        private LayoutControlItem lcShowCompleted;
        private STComboBox cmbDays;
        private LayoutControlItem lcDaysToShow;
        private EventDisplayItemGrid gdDeployments;
        private STGridView gvDeployments;
        private STGridColumn colResultsName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repoResultsImage;
        private STGridColumn colResultsDate;
        private STGridColumn colResultsCreator;
        private STGridColumn colResultsSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repoResultsSource;
        private LayoutControlItem lcDeploymentsGrid;
        private STCheckBox chkByDays;
        private LayoutControlItem lcViewByDays;
        private WhiteoutSpinner spinner;
        private BarButtonItem btnViewDeployRules;
        private STLayoutControlGroup grpViewBy;
        private STLayoutControlGroup grpFilters;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrackerView"/> class.
        /// </summary>
        public TrackerView()
        {
            InitializeComponent();
            // The rules button stays hidden until a deployment is selected in Individual view;
            // ChkByDaysCheckedChanged and UpdateViewAfterDeploymentChangedAsync show it again.
            btnViewDeployRules.SetVisibility(false);
            btnHelp.ItemClick += BtnHelpClick;

            // SetResources adds days 1 to 30, plus 365 in debug mode, so 32 rows lists all 31
            // possible entries without scrolling.
            cmbDays.Properties.DropDownRows = 32;

            btnRefresh.ItemClick += BtnRefreshClick;
        }

        /// <summary>
        /// Current view state, derived from the By Days check box; timer ticks and the public
        /// refresh use it.
        /// </summary>
        private TrackerPresenter.ViewState View =>
            !chkByDays.Checked
                ? TrackerPresenter.ViewState.Individual
                : TrackerPresenter.ViewState.Days;

        /// <inheritdoc />
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            helpProvider.ConfigureSource();
            helpProvider.Bind(this.FindNearestForm(), 380);
        }

        /// <inheritdoc />
        protected override void LoadLayout()
        {
            gdDeployments.SetDefaultAppearance();
            gdDeployments.SetDefaultColumnValues();
            gvDeployments.OptionsSelection.MultiSelect = false;

            // Field names are assigned after the stored layout loads, so whatever that layout
            // holds, each column stays bound to its PatchDeployDisplayItem property.
            gdDeployments.LoadLayout(LayoutConfigurationStore.TrackerDeployments);
            colResultsName.FieldName = nameof(PatchDeployDisplayItem.Text);
            colResultsDate.FieldName = nameof(PatchDeployDisplayItem.Date);
            colResultsCreator.FieldName = nameof(PatchDeployDisplayItem.Creator);
            colResultsSource.FieldName = nameof(PatchDeployDisplayItem.OperationSource);

            pnlTracker.LoadLayout(LayoutConfigurationStore.Tracker);
        }

        /// <inheritdoc />
        protected override Task OnLoadAsync()
        {
            // The presenter must exist before LoadSettings, because LoadVisibleDaysSetting calls
            // SetDaysInThePast on it; this view serves as the target for all three item kinds.
            _presenter = new TrackerPresenter(this, this, this, Guid.Empty, Protect.TrackerLastViewedDeploymentId);
            LoadSettings();
            // Handlers are attached only after LoadSettings has set the check boxes and day combo,
            // so restoring those values does not fire a filter pass or a view switch.
            BindEvents();

            // Applies the restored view state directly, because chkByDays was set before its
            // CheckedChanged handler was attached.
            RestoreViewState(chkByDays.Checked ? TrackerPresenter.ViewState.Days : TrackerPresenter.ViewState.Individual);
            StateEventAggregator.Subscribe<RefreshOptionsMessage>(this);
            return RefreshDataAsync(true, View, CancellationToken.None);
        }

        /// <inheritdoc />
        protected override void SaveLayout()
        {
            gdDeployments.SaveLayout();
            pnlTracker.SaveLayout();
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.TrackerApplicationName_1, Branding.Branded.ProductNameBase);
            btnHelp.SetImage(SvgImages.Help);
            chkShowFailed.SetImage(SvgImages.WarningRed);
            chkShowDone.SetImage(SvgImages.CheckGreenCircle);
            chkShowInProgress.SetImage(SvgImages.InProgress);
            btnRefresh.SetImage(SvgImages.Refresh);

            cmbUpdateSpeed.BeginUpdate();
            // Zero marks the Paused entry; SetTimerPeriod turns it into an infinite period, so no
            // tick is scheduled.
            cmbUpdateSpeed.Items.Add(new ComboBoxItem<TimeSpan>(FormResources.UpdateIntervalHigh, TimeSpan.FromSeconds(10)));
            cmbUpdateSpeed.Items.Add(new ComboBoxItem<TimeSpan>(FormResources.UpdateIntervalMedium, TimeSpan.FromSeconds(20)));
            cmbUpdateSpeed.Items.Add(new ComboBoxItem<TimeSpan>(FormResources.UpdateIntervalLow, TimeSpan.FromSeconds(30)));
            cmbUpdateSpeed.Items.Add(new ComboBoxItem<TimeSpan>(FormResources.Paused, TimeSpan.Zero));
            if (ViewExtensions.IsDebugMode)
            {
                cmbUpdateSpeed.Items.Add(new ComboBoxItem<TimeSpan>(FormResources.UpdateIntervalSuperFast, TimeSpan.FromSeconds(1)));
            }

            cmbUpdateSpeed.EndUpdate();

            cmbDays.BeginUpdate();

            // Adds day counts 1 through 30; the bound is exclusive.
            for (var day = 1; day < 31; day++)
            {
                cmbDays.Add(new ComboBoxItem<int>(day.ToString(System.Globalization.NumberFormatInfo.CurrentInfo), day));
            }

            if (ViewExtensions.IsDebugMode)
            {
                cmbDays.Add(new ComboBoxItem<int>(365.ToString(System.Globalization.NumberFormatInfo.CurrentInfo), 365));
            }

            cmbDays.EndUpdate();
        }

        /// <inheritdoc />
        public void Bind(IReadOnlyCollection<MachineDeploymentStatusItem> items)
        {
            Argument.NotNull(items, nameof(items));
            uxTracker.SetMachines(Filter(items));
        }

        /// <inheritdoc />
        public void Bind(IReadOnlyCollection<PatchDeployDisplayItem> items)
        {
            Argument.NotNull(items, nameof(items));
            // The presenter's current deployment id is captured here so RefreshViewInternal can
            // refocus that row once the grid is rebound.
            var previousSelection = _presenter.DeploymentId;
            Send(RefreshViewInternal, items, previousSelection);
        }

        /// <inheritdoc />
        public void Bind(IReadOnlyCollection<TrackerItem> items)
        {
            Argument.NotNull(items, nameof(items));
            uxTracker.SetPatches(Filter(items));
        }

        /// <inheritdoc />
        public void StopListening()
        {
            StateEventAggregator.Unsubscribe<RefreshOptionsMessage>(this);
        }

        /// <inheritdoc />
        public void Receive(RefreshOptionsMessage receivedEvent)
        {
            SetDeploymentsHeader();
        }

        /// <summary>
        /// The handler is detached while the combo is set to Paused; otherwise
        /// UpdateSpeedEditValueChanged would overwrite _lastUpdateSelection and store zero in the
        /// settings.
        /// </summary>
        internal void PauseUpdates()
        {
            cmbUpdateSpeed.EditValueChanged -= UpdateSpeedEditValueChanged;
            cmbUpdateSpeed0.SelectIndexWithValue(cmbUpdateSpeed, TimeSpan.Zero);
            _refreshInterval = TimeSpan.Zero;
            SetTimerPeriod(_refreshInterval);
            cmbUpdateSpeed.EditValueChanged += UpdateSpeedEditValueChanged;
        }

        internal Task RefreshDataAsync()
        {
            return RefreshDataAsync(reloadDeployments: true, View, CancellationToken.None);
        }

        /// <summary>
        /// Rebinds from the presenter's caches without loading again, so a change to a filter check
        /// box only re-filters data already held.
        /// </summary>
        internal void RefreshView()
        {
            Bind(_presenter.MachineCache);
            Bind(_presenter.PatchCache);
        }

        internal void ResumeUpdates()
        {
            cmbUpdateSpeed.EditValueChanged -= UpdateSpeedEditValueChanged;
            cmbUpdateSpeed0.SelectIndexWithValue(cmbUpdateSpeed, _lastUpdateSelection);
            _refreshInterval = _lastUpdateSelection;
            SetTimerPeriod(_refreshInterval);
            cmbUpdateSpeed.EditValueChanged += UpdateSpeedEditValueChanged;
        }

        internal void SaveSettings()
        {
            // A canceled view is being disposed, so its control values are not written to the
            // settings.
            if (Canceled)
            {
                Trace.Out().Verbose("Not saving settings; canceled.");
                return;
            }

            Protect.TrackerShowDone = chkShowDone.Checked;
            Protect.TrackerShowInProgress = chkShowInProgress.Checked;
            Protect.TrackerShowFailed = chkShowFailed.Checked;

            // The update interval is saved only while the view is visible; the other values are
            // saved regardless.
            if (Visible)
            {
                Protect.TrackerUpdateInterval = GetSelectedUpdateInterval(null);
            }

            Protect.TrackerVisibleDays = GetSelectedVisibleDays(null);
            Protect.TrackerViewByDaysChecked = chkByDays.Checked;

            if (_presenter != null)
            {
                Protect.TrackerLastViewedDeploymentId = _presenter.DeploymentId;
            }
        }

        /// <summary>
        /// Sets the id before the refresh so the presenter loads tracking data for it, then
        /// restores the Individual view only when the second SetDeploymentId call returns true.
        /// </summary>
        internal async Task SetDeploymentAsync(int deploymentId)
        {
            _presenter.SetDeploymentId(deploymentId);

            await RefreshDataAsync(true, TrackerPresenter.ViewState.Individual, CancellationToken.None).ConfigureAwait(true);

            if (!_presenter.SetDeploymentId(deploymentId))
            {
                return;
            }

            await RestoreIndividualDeploymentViewAsync(_presenter.DeploymentId).ConfigureAwait(true);
        }

        private void BindEvents()
        {
            cmbDays.SelectedIndexChanged += DaysSelectedIndexChanged;
            chkShowFailed.CheckedChanged += FilterItemsByState;
            chkShowInProgress.CheckedChanged += FilterItemsByState;
            chkShowDone.CheckedChanged += FilterItemsByState;
            chkByDays.CheckedChanged += ChkByDaysCheckedChanged;
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(380);
        }

        private async void BtnRefreshClick(object sender, EventArgs e)
        {
            await RefreshDataAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// GetSelectedDeploymentId returns 0 when no row is focused, so the dialog opens only for a
        /// real positive id.
        /// </summary>
        private void BtnViewDeployRulesItemClick(object sender, ItemClickEventArgs e)
        {
            var deploymentId = GetSelectedDeploymentId();

            if (deploymentId < 1)
            {
                return;
            }

            using var frm = new DeploymentSummaryView(deploymentId);
            frm.ShowDialog(FindForm());
        }

        private async void ChkByDaysCheckedChanged(object sender, EventArgs e)
        {
            // The rules button makes sense only in Individual view with a deployment chosen; for
            // example Days checked, or id 0, hides it.
            btnViewDeployRules.SetVisibility(!chkByDays.Checked && _presenter.DeploymentId > 0);

            if (chkByDays.Checked)
            {
                // Days view refreshes tracking data only; Individual view reselects the focused
                // grid row, or the first row when none is focused.
                await RestoreDaysDeploymentViewAsync().ConfigureAwait(true);
            }
            else
            {
                await RestoreIndividualDeploymentViewAsync(GetSelectedDeploymentId()).ConfigureAwait(true);
            }
        }

        private async void DaysSelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the day count from the combo itself, then refreshes tracking data for Days
            // without reloading the deployments list.
            _presenter.SetDaysInThePast(GetSelectedVisibleDays(cmbDays));
            await RefreshDataAsync(false, TrackerPresenter.ViewState.Days, CancellationToken.None).ConfigureAwait(true);
        }

        private IReadOnlyCollection<TrackerItem> Filter(IEnumerable<TrackerItem> items)
        {
            return TrackerPresenter.Filter(items, chkShowDone.Checked, chkShowFailed.Checked, chkShowInProgress.Checked);
        }

        private IReadOnlyList<MachineDeploymentStatusItem> Filter(IEnumerable<MachineDeploymentStatusItem> items)
        {
            return TrackerPresenter.Filter(items, chkShowDone.Checked, chkShowFailed.Checked, chkShowInProgress.Checked);
        }

        private void FilterItemsByState(object sender, EventArgs e)
        {
            RefreshView();
        }

        private int GetSelectedDeploymentId()
        {
            // With no focused row the nullable id collapses to 0, which every caller treats as no
            // selection.
            return gdDeployments.GetFocusedId() ?? default;
        }

        /// <summary>
        /// Prefers the value held by the given editor and falls back to the bar item's value;
        /// SaveSettings passes null to read the bar item directly.
        /// </summary>
        private TimeSpan GetSelectedUpdateInterval(IProcessInplaceEditValueChanged control)
        {
            return (control?.EditValue as ComboBoxItem<TimeSpan>)?.Value
                ?? ((ComboBoxItem<TimeSpan>)cmbUpdateSpeed0.EditValue).Value;
        }

        /// <summary>
        /// Falls back to the stored TrackerVisibleDays when the combo holds no item, so the result
        /// is never null.
        /// </summary>
        private int GetSelectedVisibleDays(IProcessInplaceEditValueChanged control)
        {
            return control is null
                ? ((ComboBoxItem<int>)cmbDays.EditValue)?.Value ?? Protect.TrackerVisibleDays
                : (control.EditValue as ComboBoxItem<int>)?.Value ?? Protect.TrackerVisibleDays;
        }

        private void gvDeployments_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdDeployments.CustomDrawGroupRow(e);
        }

        private void GvDeploymentsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdDeployments.CustomDrawCell(e);
        }

        /// <summary>
        /// Rows without an id are ignored; the view refreshes only when SetDeploymentId returns
        /// true for the newly focused row.
        /// </summary>
        private async void GvDeploymentsFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var selectedDeploymentId = gdDeployments.GetFocusedId();
            if (!selectedDeploymentId.HasValue)
            {
                return;
            }

            if (_presenter.SetDeploymentId(selectedDeploymentId.Value))
            {
                await UpdateViewAfterDeploymentChangedAsync(false).ConfigureAwait(true);
            }
        }

        private async void GvDeploymentsKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            var selectedDeploymentId = gdDeployments.GetFocusedId();
            if (!selectedDeploymentId.HasValue)
            {
                return;
            }

            // Only a plain Enter key with a focused row and an accepted id is consumed; other keys
            // keep their default grid handling.
            if (e.KeyData != Keys.Return)
            {
                return;
            }

            if (!_presenter.SetDeploymentId(selectedDeploymentId.Value))
            {
                return;
            }

            e.Handled = true;
            await UpdateViewAfterDeploymentChangedAsync(false).ConfigureAwait(true);
        }

        /// <summary>
        /// Settings load in this order: grid binding and blank placeholder images first, then check
        /// boxes, interval and days, then the header text.
        /// </summary>
        private void LoadSettings()
        {
            gdDeployments.Bind(_deployments);
            repoResultsSource.ContextImageOptions.SvgImageSize = repoResultsImage.ContextImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
            repoResultsSource.ContextImageOptions.SvgImage = repoResultsImage.ContextImageOptions.SvgImage = SvgImages.Blank;
            chkShowDone.Checked = Protect.TrackerShowDone;
            chkShowInProgress.Checked = Protect.TrackerShowInProgress;
            chkShowFailed.Checked = Protect.TrackerShowFailed;
            LoadUpdateSpeedSetting();
            LoadVisibleDaysSetting();
            SetDeploymentsHeader();
        }

        private void LoadUpdateSpeedSetting()
        {
            _lastUpdateSelection = Protect.TrackerUpdateInterval;
            // The handler is attached before the stored interval is selected, so that selection
            // reaches UpdateSpeedEditValueChanged, which sets both interval fields and creates the
            // first poller.
            cmbUpdateSpeed.EditValueChanged += UpdateSpeedEditValueChanged;
            cmbUpdateSpeed0.SelectIndexWithValue(cmbUpdateSpeed, Protect.TrackerUpdateInterval);
        }

        private void LoadVisibleDaysSetting()
        {
            cmbDays.SelectIndexWithValue(Protect.TrackerVisibleDays);
            _presenter.SetDaysInThePast(GetSelectedVisibleDays(null));
            // Set before BindEvents, so no view switch fires here; OnLoadAsync applies the
            // matching view state afterwards.
            chkByDays.Checked = Protect.TrackerViewByDaysChecked;
        }

        /// <summary>
        /// Loads tracking data for the given view, reloading the deployments list first when asked.
        /// The presenter awaits use ConfigureAwait(false), so the continuation is not tied to the
        /// UI thread; the spinner calls therefore go through Send. The finally block stops the
        /// spinner even when a load throws, and only when it was started.
        /// </summary>
        private async Task RefreshDataAsync(bool reloadDeployments, TrackerPresenter.ViewState view, CancellationToken cancellationToken)
        {
            using var timer = Trace.Out().Operation();
            try
            {
                if (reloadDeployments)
                {
                    Send(spinner.Start);
                    await _presenter.LoadDeploymentsAsync(cancellationToken).ConfigureAwait(false);
                }

                await _presenter.FindDeploymentTrackingInfoAsync(view, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                if (reloadDeployments)
                {
                    Send(spinner.Stop);
                }
            }
        }

        private void RefreshViewInternal(IReadOnlyCollection<PatchDeployDisplayItem> deployments, int previousSelection)
        {
            // Resolved before rebinding so the row object matching the old id comes from the
            // incoming list; if the id is no longer present, no row is reselected.
            var restoredSelection = deployments.FirstOrDefault(deployment => deployment.Id == previousSelection);
            // Focus and key handlers are detached while the grid is rebound, so focus moves caused
            // by the rebind do not change the presenter's deployment and start another refresh.
            gvDeployments.KeyDown -= GvDeploymentsKeyDown;
            gvDeployments.FocusedRowChanged -= GvDeploymentsFocusedRowChanged;
            SetBindingValues(gdDeployments, _deployments, deployments, true);
            gvDeployments.KeyDown += GvDeploymentsKeyDown;
            gvDeployments.FocusedRowChanged += GvDeploymentsFocusedRowChanged;

            if (restoredSelection != null)
            {
                gvDeployments.ClearSelection();
                gdDeployments.Select(restoredSelection, true);
            }
        }

        private Task RestoreDaysDeploymentViewAsync()
        {
            RestoreViewState(TrackerPresenter.ViewState.Days);
            _presenter.SetDaysInThePast(GetSelectedVisibleDays(cmbDays));
            return RefreshDataAsync(false, TrackerPresenter.ViewState.Days, CancellationToken.None);
        }

        /// <summary>
        /// Selects the given deployment in the grid before loading its tracking data. For id 0 the
        /// first row is used; for example, a first row with Id 7 makes 7 the deployment. An empty
        /// list leaves 0. A nonzero id absent from the list is still passed to the presenter, but
        /// no row is selected.
        /// </summary>
        private Task RestoreIndividualDeploymentViewAsync(int deploymentId)
        {
            RestoreViewState(TrackerPresenter.ViewState.Individual);
            if (deploymentId == 0)
            {
                var first = _deployments.FirstOrDefault();
                if (first != null)
                {
                    gvDeployments.ClearSelection();
                    gdDeployments.Select(first, true);
                    deploymentId = first.Id;
                }
            }
            else
            {
                var selected = _deployments.FirstOrDefault(s => s.Id == deploymentId);
                if (selected != null)
                {
                    gvDeployments.ClearSelection();
                    gdDeployments.Select(selected, true);
                }
            }

            _presenter.SetDeploymentId(deploymentId);
            return UpdateViewAfterDeploymentChangedAsync(false);
        }

        /// <summary>
        /// Individual clears chkByDays, and once handlers are attached that raises
        /// ChkByDaysCheckedChanged when the box was checked; Days leaves the check box unchanged.
        /// </summary>
        private void RestoreViewState(TrackerPresenter.ViewState view)
        {
            if (view == TrackerPresenter.ViewState.Individual)
            {
                gdDeployments.Enabled = true;
                cmbDays.Enabled = false;
                chkByDays.Checked = false;
            }
            else if (view == TrackerPresenter.ViewState.Days)
            {
                gdDeployments.Enabled = false;
                cmbDays.Enabled = true;
            }
        }

        private void SetDeploymentsHeader()
        {
            var daysInRecentEvents = Protect.DaysInRecentEvents;
            // One day gets the singular text; any other count, for example 7, is formatted into
            // the plural text.
            lcDeploymentsGrid.Text = daysInRecentEvents == 1
                ? FormResources.PrefixRecentDeploymentsOneDay
                : string.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.PrefixRecentDeploymentsXDays_1, daysInRecentEvents);
        }

        private void SetTimerPeriod(TimeSpan interval)
        {
            // Each call disposes the previous poller and creates a new one with the same due time
            // and period. With zero, both are infinite, so nothing fires until the interval
            // changes again.
            var span = interval == TimeSpan.Zero ? Timeout.InfiniteTimeSpan : interval;
            lock (_pollerLock)
            {
                // Dispose marks the view canceled before taking this lock, so no poller is
                // created once the view is being disposed.
                if (Canceled)
                {
                    return;
                }

                _poller?.Dispose();
                _poller = new PollingTask(TimerTickAsync, span, span);
            }
        }

        /// <summary>
        /// One poll: refreshes tracking data for the current view without reloading the deployments
        /// list. Database access errors are logged and swallowed; other exceptions propagate. The
        /// finally block always re-arms with _refreshInterval, so a pause or speed change made in
        /// the meantime applies from the next tick.
        /// </summary>
        private async Task TimerTickAsync(CancellationToken cancellationToken)
        {
            try
            {
                await RefreshDataAsync(false, View, cancellationToken).ConfigureAwait(false);
            }
            catch (DbAccessLayerException dbException)
            {
                Trace.Out().Error(dbException);
            }
            finally
            {
                SetTimerPeriod(_refreshInterval);
            }
        }

        private void UpdateSpeedEditValueChanged(object sender, EventArgs e)
        {
            // User-chosen interval: updates both the remembered and the active interval, restarts
            // the timer, and saves the setting at once.
            var span = GetSelectedUpdateInterval(sender as ComboBoxEdit);
            _lastUpdateSelection = span;
            _refreshInterval = span;
            SetTimerPeriod(span);
            Protect.TrackerUpdateInterval = span;
        }

        private async Task UpdateViewAfterDeploymentChangedAsync(bool reloadDeployments)
        {
            // Always refreshes in Individual mode, then syncs the day combo and rules button with
            // the By Days box and resets the tracker's scroll positions.
            await RefreshDataAsync(reloadDeployments, TrackerPresenter.ViewState.Individual, CancellationToken.None).ConfigureAwait(true);
            cmbDays.Enabled = chkByDays.Checked;
            btnViewDeployRules.SetVisibility(!chkByDays.Checked && _presenter.DeploymentId > 0);
            uxTracker.ResetScrollPositions();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> if managed resources should be disposed; otherwise, <see langword="false" />.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Canceled is set before the poller lock is taken, so a tick that re-arms
                // concurrently finds the view canceled and creates no new poller.
                SetCanceled();
                StopListening();
                lock (_pollerLock)
                {
                    if (_poller != null)
                    {
                        _poller.Dispose();
                        _poller = null;
                    }
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: a split container with the filter check boxes, day combo and
        /// deployments grid sorted by date descending on the left, and the tracking view on the
        /// right. Only the draw handlers and the rules button click are wired here; grid focus and
        /// key handlers are attached in RefreshViewInternal, so the grid does not react to
        /// selection until deployments have been bound once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(TrackerView));
            scTrackerView = new STSplitContainer();
            pnlFiltering = new STLayoutControl();
            chkByDays = new STCheckBox();
            bm = new STBarManager(components);
            bar = new Bar();
            btnRefresh = new BarButtonItem();
            cmbUpdateSpeed0 = new BarEditItem();
            cmbUpdateSpeed = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            btnHelp = new BarButtonItem();
            btnViewDeployRules = new BarButtonItem();
            ts2 = new StandaloneBarDockControl();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            gdDeployments = new EventDisplayItemGrid();
            gvDeployments = new STGridView();
            colResultsName = new STGridColumn();
            repoResultsImage = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            colResultsDate = new STGridColumn();
            colResultsCreator = new STGridColumn();
            colResultsSource = new STGridColumn();
            repoResultsSource = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            cmbDays = new STComboBox();
            chkShowFailed = new STCheckBox();
            chkShowInProgress = new STCheckBox();
            chkShowDone = new STCheckBox();
            grpRoot = new STLayoutControlGroup();
            grpFilters = new STLayoutControlGroup();
            lcShowCompleted = new LayoutControlItem();
            lcShowProgress = new LayoutControlItem();
            lcShowFailures = new LayoutControlItem();
            grpViewBy = new STLayoutControlGroup();
            lcDeploymentsGrid = new LayoutControlItem();
            lcViewByDays = new LayoutControlItem();
            lcDaysToShow = new LayoutControlItem();
            spinner = new WhiteoutSpinner();
            pnlTracker = new STLayoutControl();
            uxTracker = new DeploymentTrackingView();
            root = new STLayoutControlGroup();
            lcTracker = new LayoutControlItem();
            helpProvider = new HelpProvider();
            ((ISupportInitialize)scTrackerView).BeginInit();
            scTrackerView.SuspendLayout();
            ((ISupportInitialize)pnlFiltering).BeginInit();
            pnlFiltering.SuspendLayout();
            ((ISupportInitialize)chkByDays.Properties).BeginInit();
            ((ISupportInitialize)bm).BeginInit();
            ((ISupportInitialize)cmbUpdateSpeed).BeginInit();
            ((ISupportInitialize)gdDeployments).BeginInit();
            ((ISupportInitialize)gvDeployments).BeginInit();
            ((ISupportInitialize)repoResultsImage).BeginInit();
            ((ISupportInitialize)repoResultsSource).BeginInit();
            ((ISupportInitialize)cmbDays.Properties).BeginInit();
            ((ISupportInitialize)chkShowFailed.Properties).BeginInit();
            ((ISupportInitialize)chkShowInProgress.Properties).BeginInit();
            ((ISupportInitialize)chkShowDone.Properties).BeginInit();
            ((ISupportInitialize)grpRoot).BeginInit();
            ((ISupportInitialize)grpFilters).BeginInit();
            ((ISupportInitialize)lcShowCompleted).BeginInit();
            ((ISupportInitialize)lcShowProgress).BeginInit();
            ((ISupportInitialize)lcShowFailures).BeginInit();
            ((ISupportInitialize)grpViewBy).BeginInit();
            ((ISupportInitialize)lcDeploymentsGrid).BeginInit();
            ((ISupportInitialize)lcViewByDays).BeginInit();
            ((ISupportInitialize)lcDaysToShow).BeginInit();
            ((ISupportInitialize)pnlTracker).BeginInit();
            pnlTracker.SuspendLayout();
            ((ISupportInitialize)root).BeginInit();
            ((ISupportInitialize)lcTracker).BeginInit();
            SuspendLayout();

            // scTrackerView
            scTrackerView.CollapsePanel = SplitCollapsePanel.Panel1;
            resources.ApplyResources(scTrackerView, "scTrackerView");
            scTrackerView.Name = "scTrackerView";
            scTrackerView.Panel1.Controls.Add(pnlFiltering);
            scTrackerView.Panel1.Controls.Add(spinner);
            scTrackerView.Panel1.MinSize = 180;
            resources.ApplyResources(scTrackerView.Panel1, "scTrackerView.Panel1");
            scTrackerView.Panel2.Controls.Add(pnlTracker);
            scTrackerView.Panel2.MinSize = 50;
            resources.ApplyResources(scTrackerView.Panel2, "scTrackerView.Panel2");
            scTrackerView.SplitterPosition = 296;

            // pnlFiltering
            pnlFiltering.AllowCustomization = false;
            pnlFiltering.Controls.Add(chkByDays);
            pnlFiltering.Controls.Add(gdDeployments);
            pnlFiltering.Controls.Add(cmbDays);
            pnlFiltering.Controls.Add(chkShowFailed);
            pnlFiltering.Controls.Add(chkShowInProgress);
            pnlFiltering.Controls.Add(chkShowDone);
            resources.ApplyResources(pnlFiltering, "pnlFiltering");
            pnlFiltering.Name = "pnlFiltering";
            pnlFiltering.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1489, 666, 450, 400);
            pnlFiltering.Root = grpRoot;

            // chkByDays
            chkByDays.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkByDays, "chkByDays");
            chkByDays.MenuManager = bm;
            chkByDays.Name = "chkByDays";
            chkByDays.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkByDays.Properties.AutoWidth = true;
            chkByDays.Properties.Caption = resources.GetString("chkByDays.Properties.Caption");
            chkByDays.StyleController = pnlFiltering;

            // bm
            bm.AllowCustomization = false;
            bm.AllowMoveBarOnToolbar = false;
            bm.AllowQuickCustomization = false;
            bm.Bars.AddRange(new Bar[] { bar });
            bm.DockControls.Add(barDockControlTop);
            bm.DockControls.Add(barDockControlBottom);
            bm.DockControls.Add(barDockControlLeft);
            bm.DockControls.Add(barDockControlRight);
            bm.DockControls.Add(ts2);
            bm.Form = this;
            bm.Items.AddRange(new BarItem[] { btnRefresh, cmbUpdateSpeed0, btnHelp, btnViewDeployRules });
            bm.MaxItemId = 21;
            bm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { cmbUpdateSpeed });

            // bar
            bar.BarName = "Main menu";
            bar.DockCol = 0;
            bar.DockRow = 0;
            bar.DockStyle = BarDockStyle.Standalone;
            bar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnRefresh, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle | BarLinkUserDefines.Width, cmbUpdateSpeed0, "", true, true, true, 271, null, BarItemPaintStyle.CaptionGlyph),
                new LinkPersistInfo(btnHelp),
                new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnViewDeployRules, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
            });
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.DisableClose = true;
            bar.OptionsBar.DisableCustomization = true;
            bar.OptionsBar.DrawDragBorder = false;
            bar.OptionsBar.MultiLine = true;
            bar.OptionsBar.UseWholeRow = true;
            bar.StandaloneBarDockControl = ts2;
            resources.ApplyResources(bar, "bar");

            // btnRefresh
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.Id = 15;
            btnRefresh.Name = "btnRefresh";

            // cmbUpdateSpeed0
            resources.ApplyResources(cmbUpdateSpeed0, "cmbUpdateSpeed0");
            cmbUpdateSpeed0.Edit = cmbUpdateSpeed;
            cmbUpdateSpeed0.Id = 16;
            cmbUpdateSpeed0.Name = "cmbUpdateSpeed0";

            // cmbUpdateSpeed
            cmbUpdateSpeed.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(cmbUpdateSpeed, "cmbUpdateSpeed");
            cmbUpdateSpeed.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbUpdateSpeed.Buttons")),
            });
            cmbUpdateSpeed.Name = "cmbUpdateSpeed";
            cmbUpdateSpeed.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            // btnHelp
            btnHelp.Alignment = BarItemLinkAlignment.Right;
            btnHelp.Id = 19;
            btnHelp.Name = "btnHelp";

            // btnViewDeployRules
            resources.ApplyResources(btnViewDeployRules, "btnViewDeployRules");
            btnViewDeployRules.Id = 20;
            btnViewDeployRules.Name = "btnViewDeployRules";
            btnViewDeployRules.ItemClick += BtnViewDeployRulesItemClick;

            // ts2
            resources.ApplyResources(ts2, "ts2");
            ts2.AutoSizeInLayoutControl = false;
            ts2.CausesValidation = false;
            ts2.Manager = bm;
            ts2.Name = "ts2";

            // barDockControlTop
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = bm;

            // barDockControlBottom
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = bm;

            // barDockControlLeft
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = bm;

            // barDockControlRight
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = bm;

            // gdDeployments
            resources.ApplyResources(gdDeployments, "gdDeployments");
            gdDeployments.MainView = gvDeployments;
            gdDeployments.Name = "gdDeployments";
            gdDeployments.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repoResultsImage, repoResultsSource });
            gdDeployments.ViewCollection.AddRange(new BaseView[] { gvDeployments });

            // gvDeployments
            gvDeployments.Columns.AddRange(new GridColumn[] { colResultsName, colResultsDate, colResultsCreator, colResultsSource });
            gvDeployments.GridControl = gdDeployments;
            gvDeployments.Name = "gvDeployments";
            gvDeployments.SortInfo.AddRange(new GridColumnSortInfo[]
            {
                new GridColumnSortInfo(colResultsDate, DevExpress.Data.ColumnSortOrder.Descending),
            });
            gvDeployments.CustomDrawCell += GvDeploymentsCustomDrawCell;
            gvDeployments.CustomDrawGroupRow += gvDeployments_CustomDrawGroupRow;

            // colResultsName
            resources.ApplyResources(colResultsName, "colResultsName");
            colResultsName.ColumnEdit = repoResultsImage;
            colResultsName.GroupInterval = ColumnGroupInterval.DisplayText;
            colResultsName.Name = "colResultsName";
            colResultsName.OptionsColumn.AllowEdit = false;
            colResultsName.OptionsColumn.ReadOnly = true;
            colResultsName.SortMode = ColumnSortMode.Custom;

            // repoResultsImage
            resources.ApplyResources(repoResultsImage, "repoResultsImage");
            repoResultsImage.Name = "repoResultsImage";

            // colResultsDate
            resources.ApplyResources(colResultsDate, "colResultsDate");
            colResultsDate.DisplayFormat.FormatString = "G";
            colResultsDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colResultsDate.GroupInterval = ColumnGroupInterval.DisplayText;
            colResultsDate.Name = "colResultsDate";
            colResultsDate.SortMode = ColumnSortMode.Custom;

            // colResultsCreator
            resources.ApplyResources(colResultsCreator, "colResultsCreator");
            colResultsCreator.GroupInterval = ColumnGroupInterval.DisplayText;
            colResultsCreator.Name = "colResultsCreator";
            colResultsCreator.SortMode = ColumnSortMode.Custom;

            // colResultsSource
            resources.ApplyResources(colResultsSource, "colResultsSource");
            colResultsSource.ColumnEdit = repoResultsSource;
            colResultsSource.GroupInterval = ColumnGroupInterval.DisplayText;
            colResultsSource.Name = "colResultsSource";
            colResultsSource.OptionsColumn.AllowEdit = false;
            colResultsSource.OptionsColumn.ReadOnly = true;
            colResultsSource.SortMode = ColumnSortMode.Custom;

            // repoResultsSource
            resources.ApplyResources(repoResultsSource, "repoResultsSource");
            repoResultsSource.Name = "repoResultsSource";

            // cmbDays
            resources.ApplyResources(cmbDays, "cmbDays");
            cmbDays.MenuManager = bm;
            cmbDays.Name = "cmbDays";
            cmbDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cmbDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cmbDays.Properties.Buttons")),
            });
            cmbDays.Properties.PopupSizeable = true;
            cmbDays.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            helpProvider.SetShowHelp(cmbDays, (bool)resources.GetObject("cmbDays.ShowHelp"));
            cmbDays.StyleController = pnlFiltering;

            // chkShowFailed
            chkShowFailed.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkShowFailed, "chkShowFailed");
            chkShowFailed.Name = "chkShowFailed";
            chkShowFailed.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkShowFailed.Properties.Caption = resources.GetString("chkShowFailed.Properties.Caption");
            chkShowFailed.StyleController = pnlFiltering;

            // chkShowInProgress
            chkShowInProgress.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkShowInProgress, "chkShowInProgress");
            chkShowInProgress.Name = "chkShowInProgress";
            chkShowInProgress.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkShowInProgress.Properties.Caption = resources.GetString("chkShowInProgress.Properties.Caption");
            chkShowInProgress.StyleController = pnlFiltering;

            // chkShowDone
            chkShowDone.AutoSizeInLayoutControl = true;
            resources.ApplyResources(chkShowDone, "chkShowDone");
            chkShowDone.Name = "chkShowDone";
            chkShowDone.Properties.AccessibleRole = AccessibleRole.CheckButton;
            chkShowDone.Properties.Caption = resources.GetString("chkShowDone.Properties.Caption");
            chkShowDone.StyleController = pnlFiltering;

            // grpRoot
            resources.ApplyResources(grpRoot, "grpRoot");
            grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpRoot.Items.AddRange(new BaseLayoutItem[] { grpFilters, grpViewBy });
            grpRoot.Name = "Root";
            grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpRoot.Size = new Size(296, 602);
            grpRoot.TextVisible = false;

            // grpFilters
            grpFilters.BestFitWeight = 10;
            resources.ApplyResources(grpFilters, "grpFilters");
            grpFilters.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            grpFilters.Items.AddRange(new BaseLayoutItem[] { lcShowCompleted, lcShowProgress, lcShowFailures });
            grpFilters.Location = new Point(0, 0);
            grpFilters.Name = "grpFilters";
            grpFilters.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpFilters.Size = new Size(294, 92);

            // lcShowCompleted
            lcShowCompleted.Control = chkShowDone;
            lcShowCompleted.Location = new Point(0, 46);
            lcShowCompleted.Name = "lcShowCompleted";
            lcShowCompleted.Size = new Size(290, 23);
            lcShowCompleted.TextSize = new Size(0, 0);
            lcShowCompleted.TextVisible = false;

            // lcShowProgress
            lcShowProgress.Control = chkShowInProgress;
            lcShowProgress.Location = new Point(0, 0);
            lcShowProgress.Name = "lcShowProgress";
            lcShowProgress.OptionsTableLayoutItem.RowIndex = 1;
            lcShowProgress.Size = new Size(290, 23);
            lcShowProgress.TextSize = new Size(0, 0);
            lcShowProgress.TextVisible = false;

            // lcShowFailures
            lcShowFailures.Control = chkShowFailed;
            lcShowFailures.Location = new Point(0, 23);
            lcShowFailures.Name = "lcShowFailures";
            lcShowFailures.OptionsTableLayoutItem.ColumnIndex = 1;
            lcShowFailures.Size = new Size(290, 23);
            lcShowFailures.TextSize = new Size(0, 0);
            lcShowFailures.TextVisible = false;

            // grpViewBy
            grpViewBy.BestFitWeight = 1000000;
            resources.ApplyResources(grpViewBy, "grpViewBy");
            grpViewBy.Items.AddRange(new BaseLayoutItem[] { lcDeploymentsGrid, lcViewByDays, lcDaysToShow });
            grpViewBy.Location = new Point(0, 92);
            grpViewBy.Name = "grpViewBy";
            grpViewBy.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpViewBy.Size = new Size(294, 508);

            // lcDeploymentsGrid
            lcDeploymentsGrid.Control = gdDeployments;
            lcDeploymentsGrid.Location = new Point(0, 24);
            lcDeploymentsGrid.Name = "lcDeploymentsGrid";
            lcDeploymentsGrid.Size = new Size(290, 461);
            resources.ApplyResources(lcDeploymentsGrid, "lcDeploymentsGrid");
            lcDeploymentsGrid.TextLocation = DevExpress.Utils.Locations.Top;
            lcDeploymentsGrid.TextSize = new Size(103, 13);

            // lcViewByDays
            lcViewByDays.Control = chkByDays;
            lcViewByDays.Location = new Point(0, 0);
            lcViewByDays.Name = "lcViewByDays";
            lcViewByDays.Size = new Size(93, 24);
            lcViewByDays.TextSize = new Size(0, 0);
            lcViewByDays.TextVisible = false;

            // lcDaysToShow
            lcDaysToShow.Control = cmbDays;
            lcDaysToShow.Location = new Point(93, 0);
            lcDaysToShow.Name = "lcDaysToShow";
            lcDaysToShow.Size = new Size(197, 24);
            resources.ApplyResources(lcDaysToShow, "lcDaysToShow");
            lcDaysToShow.TextSize = new Size(0, 0);
            lcDaysToShow.TextVisible = false;

            // spinner
            resources.ApplyResources(spinner, "spinner");
            spinner.Name = "spinner";

            // pnlTracker
            pnlTracker.AllowCustomization = false;
            pnlTracker.Controls.Add(uxTracker);
            resources.ApplyResources(pnlTracker, "pnlTracker");
            pnlTracker.Name = "pnlTracker";
            pnlTracker.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(928, 255, 250, 350);
            pnlTracker.Root = root;

            // uxTracker
            resources.ApplyResources(uxTracker, "uxTracker");
            uxTracker.Name = "uxTracker";

            // root
            resources.ApplyResources(root, "root");
            root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            root.GroupBordersVisible = false;
            root.Items.AddRange(new BaseLayoutItem[] { lcTracker });
            root.Name = "root";
            root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            root.Size = new Size(809, 602);
            root.TextVisible = false;

            // lcTracker
            lcTracker.Control = uxTracker;
            lcTracker.Location = new Point(0, 0);
            lcTracker.Name = "lcTracker";
            lcTracker.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcTracker.Size = new Size(809, 602);
            lcTracker.TextSize = new Size(0, 0);
            lcTracker.TextVisible = false;

            // TrackerView
            resources.ApplyResources(this, "$this");
            Controls.Add(scTrackerView);
            Controls.Add(ts2);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "TrackerView";
            ((ISupportInitialize)scTrackerView).EndInit();
            scTrackerView.ResumeLayout(false);
            ((ISupportInitialize)pnlFiltering).EndInit();
            pnlFiltering.ResumeLayout(false);
            ((ISupportInitialize)chkByDays.Properties).EndInit();
            ((ISupportInitialize)bm).EndInit();
            ((ISupportInitialize)cmbUpdateSpeed).EndInit();
            ((ISupportInitialize)gdDeployments).EndInit();
            ((ISupportInitialize)gvDeployments).EndInit();
            ((ISupportInitialize)repoResultsImage).EndInit();
            ((ISupportInitialize)repoResultsSource).EndInit();
            ((ISupportInitialize)cmbDays.Properties).EndInit();
            ((ISupportInitialize)chkShowFailed.Properties).EndInit();
            ((ISupportInitialize)chkShowInProgress.Properties).EndInit();
            ((ISupportInitialize)chkShowDone.Properties).EndInit();
            ((ISupportInitialize)grpRoot).EndInit();
            ((ISupportInitialize)grpFilters).EndInit();
            ((ISupportInitialize)lcShowCompleted).EndInit();
            ((ISupportInitialize)lcShowProgress).EndInit();
            ((ISupportInitialize)lcShowFailures).EndInit();
            ((ISupportInitialize)grpViewBy).EndInit();
            ((ISupportInitialize)lcDeploymentsGrid).EndInit();
            ((ISupportInitialize)lcViewByDays).EndInit();
            ((ISupportInitialize)lcDaysToShow).EndInit();
            ((ISupportInitialize)pnlTracker).EndInit();
            pnlTracker.ResumeLayout(false);
            ((ISupportInitialize)root).EndInit();
            ((ISupportInitialize)lcTracker).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
