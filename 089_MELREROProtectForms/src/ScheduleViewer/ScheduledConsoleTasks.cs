/*
 * Shows the console's scheduled scans, patch deployments and reports on three tabs, each with its
 * own grid, and lets the user refresh, edit, pause, enable, run, delete, export and take ownership
 * of the selected tasks. On load, and after every action, RefreshInternalAsync runs the three task
 * queries and the scheduler-credential lookup at once and binds each result to its grid. Every
 * action works on GetSelected, which reads only the grid on the active tab. The toolbar buttons
 * hold the real handlers; the context-menu items forward to them through PerformClick. Permission
 * checks run from SetResources, remove tabs and hide buttons before the first tab is chosen in
 * OnShown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Protect;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Credentials;
using MELRERO.Protect.Forms.Deploy;
using MELRERO.Protect.Forms.Reports;
using MELRERO.Protect.Forms.Workflow;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.ScheduleViewer
{
    public sealed class ScheduledConsoleTasks : STForm
    {
        /// <summary>
        /// Built over _credentialController by the view constructor. Used for the set-credential
        /// and take-ownership flows.
        /// </summary>
        private readonly ICredentialPresenter _credentialPresenter;
        /// <summary>
        /// Used by OnLoadAsync to look up the scheduler credential. RefreshInternalAsync creates
        /// its own controller instead of using this one.
        /// </summary>
        private readonly ICredentialController _credentialController;
        /// <summary>
        /// Which tab SetDefaultView opens first. Any value other than Deployments or Reports opens
        /// the scans tab.
        /// </summary>
        private readonly ConsoleScheduledTasksView _view;

        private IContainer components;
        private STBarManager bm;
        private Bar barScheduledTasks;
        private StandaloneBarDockControl tsScheduledTasks;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ScheduledTaskItemGridView tlScheduledTasks;
        private BarButtonItem btnRunNow;
        private BarButtonItem btnEdit;
        private BarButtonItem btnPause;
        private BarButtonItem btnDelete;
        private STTabControl navTypes;
        private XtraTabPage tpScans;
        private XtraTabPage tpPatchDeployments;
        private ScheduledTaskItemGridView tlScheduledDeployments;
        private BarButtonItem btnRefresh;
        private XtraTabPage tpReports;
        private ScheduledTaskItemGridView tlScheduledReports;
        private BarButtonItem btnEnable;
        private BarButtonItem btnHelp;
        private BarButtonItem btnSetCredential;
        private BarStaticItem lblCurrentCredential;
        private BarButtonItem btnTakeOwnership;
        private DefaultToolTipController ttc;
        private BarButtonItem miRefresh;
        private BarButtonItem miEdit;
        private BarButtonItem miPause;
        private BarButtonItem miEnable;
        private BarButtonItem miDelete;
        private BarButtonItem miRunNow;
        private BarButtonItem miExport;
        private PopupMenu cmTasks;

        public ScheduledConsoleTasks()
        {
            InitializeComponent();
            AllowBuiltInCloseOnEscapeKey = true;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the controls exist before the controllers are
        /// created. The presenter is built from the controller created on the line before it, so
        /// these two lines must stay in this order.
        /// </summary>
        public ScheduledConsoleTasks(ConsoleScheduledTasksView view)
            : this()
        {
            _view = view;
            _credentialController = CredentialController.Create();
            _credentialPresenter = CredentialPresenter.Create(_credentialController);
        }

        /// <summary>
        /// Each grid gets a display mode and its own saved-layout key, so column layouts stay
        /// separate per tab. The report grid uses the basic mode rather than a console-specific
        /// one.
        /// </summary>
        protected override void LoadLayout()
        {
            tlScheduledTasks.SetDefaultAppearance();
            tlScheduledTasks.SetScheduledConsoleTasksMode();
            tlScheduledTasks.RemoveBorder();
            tlScheduledTasks.LoadLayout(LayoutConfigurationStore.ScheduledConsoleTasks);

            tlScheduledDeployments.SetDefaultAppearance();
            tlScheduledDeployments.SetScheduledConsolePatchDeployMode();
            tlScheduledDeployments.RemoveBorder();
            tlScheduledDeployments.LoadLayout(LayoutConfigurationStore.ScheduledConsoleDeployments);

            tlScheduledReports.SetDefaultAppearance();
            tlScheduledReports.SetBasicMode();
            tlScheduledReports.RemoveBorder();
            tlScheduledReports.LoadLayout(LayoutConfigurationStore.ScheduledReports);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Outside design mode, the scans tab is made current before the base load runs.
            // SetDefaultView later switches to the requested tab.
            if (!IsActuallyDesignMode())
            {
                navTypes.SelectedTabPage = tpScans;
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Starts all four lookups before awaiting any of them, so they run at the same time. The
        /// load waits for the slowest one.
        /// </summary>
        protected override async Task OnLoadAsync()
        {
            var findScans = SchedulerController.FindScheduledScansAsync(StateEventAggregator.Default, CancellationToken.None);
            var findDeployments = SchedulerController.FindScheduledDeploymentsAsync(StateEventAggregator.Default, CancellationToken.None);
            var findReports = SchedulerController.FindScheduledReportsAsync(StateEventAggregator.Default, CancellationToken.None);
            var findSchedulerCred = _credentialController.FindConsoleSchedulerCredentialAsync(CancellationToken.None);

            // Reading .Result below cannot block, because WhenAll has already completed every
            // task. If any lookup fails, the await throws and nothing is bound.
            // ConfigureAwait(true) brings the code back to the UI thread, which the grid and label
            // updates need.
            await Task.WhenAll(findScans, findDeployments, findReports, findSchedulerCred).ConfigureAwait(true);

            // A missing credential gives a null name, which ShowCredential turns into the "none"
            // caption.
            ShowCredential(findSchedulerCred.Result?.Name);
            ShowScheduledScans(findScans.Result);
            ShowScheduledDeployments(findDeployments.Result);
            ShowScheduledReports(findReports.Result);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Runs after the base OnShown, so tabs removed for missing permissions are already
            // gone before a default tab is chosen.
            if (!IsActuallyDesignMode())
            {
                SetDefaultView();
            }
        }

        protected override void SetResources()
        {
            btnSetCredential.SetImage(SvgImages.Key);
            btnHelp.SetImage(SvgImages.Help);

            // Uses the same help id as the help button's handler, so F1 and the button open the
            // same page.
            SetHelpId(386);

            btnRefresh.SetImage(SvgImages.Refresh);
            btnEdit.SetImage(SvgImages.Edit);
            btnTakeOwnership.SetImage(SvgImages.TakeOwnership);
            btnPause.SetImage(SvgImages.Stop);
            btnRunNow.SetImage(SvgImages.Play);

            miRefresh.SetImage(SvgImages.Refresh);
            miEdit.SetImage(SvgImages.Edit);
            miPause.SetImage(SvgImages.Stop);
            miRunNow.SetImage(SvgImages.Play);
            miExport.SetImage(SvgImages.Export);

            // Runs as part of resource setup, so hidden buttons and removed tabs never flash into
            // view.
            RestrictViewByLicense();
        }

        protected override void SetWindowSizeAndLocation()
        {
            // Relies on Owner being set, since its bounds and location are read with no null
            // check.
            SetWindowSizeAndLocation(Owner.Bounds, Owner.Location, 90);
        }

        /// <summary>
        /// Called with false at the start of a refresh and with true at its end and after each grid
        /// is bound. Each call also recomputes which toolbar buttons are enabled for the current
        /// selection.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator();
            }

            tsScheduledTasks.Enabled = enabled;
            tlScheduledDeployments.Enabled = enabled;
            tlScheduledReports.Enabled = enabled;

            DetermineEnabledMenuItems();
        }

        /// <summary>
        /// Delete, like take ownership, needs only a non-empty selection and works on any tab.
        /// </summary>
        private static bool AllowDelete(IReadOnlyCollection<ScheduledTaskItem> selected)
        {
            return selected.Count > 0;
        }

        /// <summary>
        /// Editing is allowed for the listed command types and for any report task, whatever its
        /// command. An Import task is not in the list, so it can never be edited from here.
        /// </summary>
        private static bool AllowEdit(ScheduledTaskItem task)
        {
            if (task.TaskTypeValue == Command.ExportDataToCatalog
                || task.TaskTypeValue == Command.VulnerabilityScanNetwork
                || task.TaskTypeValue == Command.ZtlsOnlyScanNetwork
                || task.TaskTypeValue == Command.CreateEscRemediationTask
                || task.TaskTypeValue == Command.CreateDeploymentSchedule
                || task.TaskTypeValue == Command.RevertEscRemediationTask)
            {
                return true;
            }

            return task.Operation == ScheduledOperationDto.ReportTask;
        }

        /// <summary>
        /// Editing opens a single task, so exactly one row must be selected. Two selected rows
        /// disable edit even when both are editable.
        /// </summary>
        private static bool AllowEdit(IReadOnlyCollection<ScheduledTaskItem> selected)
        {
            return selected.Count == 1 && AllowEdit(selected.First());
        }

        /// <summary>
        /// Never allowed on the deployments tab. Otherwise it is enabled when at least one selected
        /// task is disabled. For example, with three rows selected and one of them paused, both
        /// Enable and Pause are available.
        /// </summary>
        private bool AllowEnable(IReadOnlyCollection<ScheduledTaskItem> selected)
        {
            if (navTypes.SelectedTabPage == tpPatchDeployments)
            {
                return false;
            }

            if (selected.Count > 0)
            {
                return selected.Any(t => !t.EnabledValue);
            }

            return false;
        }

        /// <summary>
        /// Mirrors AllowEnable: it needs at least one selected task that is still enabled, and
        /// never applies on the deployments tab.
        /// </summary>
        private bool AllowPause(IReadOnlyCollection<ScheduledTaskItem> selected)
        {
            if (navTypes.SelectedTabPage == tpPatchDeployments)
            {
                return false;
            }

            if (selected.Count > 0)
            {
                return selected.Any(t => t.EnabledValue);
            }

            return false;
        }

        /// <summary>
        /// Run-now is blocked on the deployments tab. On the other tabs any non-empty selection
        /// qualifies.
        /// </summary>
        private bool AllowRunNow(IReadOnlyCollection<ScheduledTaskItem> selected)
        {
            if (navTypes.SelectedTabPage == tpPatchDeployments)
            {
                return false;
            }

            return selected.Count > 0;
        }

        private static bool AllowTakeOwnership(IReadOnlyCollection<ScheduledTaskItem> selected)
        {
            return selected.Count > 0;
        }

        private async void BtnDeleteItemClick(object sender, ItemClickEventArgs e)
        {
            // Only an explicit Yes goes on. Closing the box counts as a refusal.
            if (STMessageBox.ShowDeleteQuestion(this, FormResources.PromptToDeleteTasks, FormResources.Delete) != DialogResult.Yes)
            {
                return;
            }

            using (new WaitCursor())
            {
                // The whole selection goes to a single remove call. Errors for each task come back
                // as result items rather than exceptions, and the grids are reloaded even when
                // some removals failed.
                var result = await SchedulerController.RemoveAsync(GetSelected(), StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
                ShowErrors(result);
                await RefreshInternalAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        private async void BtnEditItemClick(object sender, ItemClickEventArgs e)
        {
            // First() assumes a non-empty selection. The edit button is only enabled for exactly
            // one selected row, which meets that need.
            ScheduledTaskItem selected = GetSelected().First();
            await EditTaskAsync(selected, CancellationToken.None).ConfigureAwait(true);
        }

        private async void BtnEnableItemClick(object sender, ItemClickEventArgs e)
        {
            await SetTaskEnableStateAsync(true, CancellationToken.None).ConfigureAwait(true);
        }

        private void BtnHelpItemClick(object sender, ItemClickEventArgs e)
        {
            HelpController.ShowHelp(386);
        }

        private async void BtnPauseItemClick(object sender, ItemClickEventArgs e)
        {
            await SetTaskEnableStateAsync(false, CancellationToken.None).ConfigureAwait(true);
        }

        private async void BtnRefreshItemClick(object sender, ItemClickEventArgs e)
        {
            await RefreshInternalAsync(CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// The prompt shows the number of selected tasks. With 4 rows selected, the count 4 is
        /// formatted into the message before asking.
        /// </summary>
        private async void BtnRunNowItemClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<ScheduledTaskItem> selected = GetSelected();

            string message = string.Format(CultureInfo.CurrentCulture, FormResources.PromptToRunXTasks_1, selected.Count);

            if (STMessageBox.ShowContinueQuestion(this, message, FormResources.RunNow) != DialogResult.Yes)
            {
                return;
            }

            using (new WaitCursor())
            {
                var result = await SchedulerController.RunNowAsync(selected, CancellationToken.None).ConfigureAwait(true);
                ShowErrors(result);
                await RefreshInternalAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        private async void BtnSetCredentialItemClick(object sender, ItemClickEventArgs e)
        {
            // Escape-to-close is turned off while the credential flow runs and turned back on in
            // the finally block, even if the flow throws.
            AllowBuiltInCloseOnEscapeKey = false;
            StartBusyIndicator();
            try
            {
                await _credentialPresenter.CheckConsoleSchedulerCredentialAndScheduleAsync(this, true, true, CancellationToken.None).ConfigureAwait(true);
            }
            finally
            {
                AllowBuiltInCloseOnEscapeKey = true;
                StopBusyIndicator();
            }

            // Reloads through the refresh button so the credential caption and the grids show the
            // new credential.
            btnRefresh.PerformClick();
        }

        private async void BtnTakeOwnershipItemClick(object sender, ItemClickEventArgs e)
        {
            // Passing false, false (where the set-credential button passes true, true) still
            // returns the current scheduler credential. A null result means there is none, and
            // ownership cannot be taken without one.
            var consoleSchedulerCredential = await _credentialPresenter
                .CheckConsoleSchedulerCredentialAndScheduleAsync(this, false, false, CancellationToken.None)
                .ConfigureAwait(true);

            if (consoleSchedulerCredential == null)
            {
                return;
            }

            // Replaces the dialog's Yes caption with a take-ownership label. The answer still
            // comes back as DialogResult.Yes.
            var yesTakeOwnership = new TaskDialogButton(ButtonId.Yes, FormResources.TakeOwnership);

            DialogResult result = STMessageBox.ShowActionCancelQuestion(
                this,
                FormResources.TakeScheduledTaskOwnershipPrompt,
                FormResources.TakeOwnershipTitle,
                yesTakeOwnership);

            if (result != DialogResult.Yes)
            {
                return;
            }

            using (new WaitCursor())
            {
                // The selection is read again after the dialogs close. An empty selection here is
                // only logged, and the refresh still runs.
                IReadOnlyCollection<ScheduledTaskItem> selected = GetSelected();

                if (selected.Count == 0)
                {
                    Trace.Out().Warning("No items are selected, but they should have been.");
                }
                else
                {
                    // The server receives only the DTOs taken from the selected items, not the
                    // grid items themselves.
                    UpdateResultItem[] response = await SchedulerController.TakeOwnershipAsync(
                        selected.Select(t => t.ScheduledTaskDto).ToArray(),
                        StateEventAggregator.Default,
                        CancellationToken.None)
                        .ConfigureAwait(true);

                    ShowErrors(response);
                }
                await RefreshInternalAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Recomputes toolbar buttons only. The context-menu items get their own state in
        /// SetMenuStateAndShow when the menu opens.
        /// </summary>
        private void DetermineEnabledMenuItems()
        {
            IReadOnlyCollection<ScheduledTaskItem> selected = GetSelected();

            btnEdit.Enabled = AllowEdit(selected);
            btnTakeOwnership.Enabled = AllowTakeOwnership(selected);
            btnPause.Enabled = AllowPause(selected);
            btnEnable.Enabled = AllowEnable(selected);
            btnRunNow.Enabled = AllowRunNow(selected);
            btnDelete.Enabled = AllowDelete(selected);
        }

        /// <summary>
        /// Returns false when the stage editor is cancelled, meaning nothing changed. It returns
        /// true once an update has been sent, even if the server reported errors, so the caller
        /// knows to reload.
        /// </summary>
        private async Task<bool> EditScheduleStageAsync(ScheduledTaskItem selected, CancellationToken cancellationToken)
        {
            AssignScheduleState selectedState = EditStageAndDeploySchedule.Edit(
                this,
                selected.ScheduledStagedDeploymentDto,
                isNewStage: false);
            if (selectedState == null)
            {
                return false;
            }

            UpdateResultDto[] response = await StagedDeploymentScheduler.UpdateScheduleAsync(
                selected.ScheduledTaskDto,
                selected.ScheduledStagedDeploymentDto,
                selectedState.StageSpecification,
                selectedState.ExecutionSpecification,
                StateEventAggregator.Default,
                cancellationToken)
                .ConfigureAwait(true);

            // The raw update results are turned into UpdateResultItem objects so they can share
            // the same error dialog as every other action.
            ShowErrors(UpdateResultItem.Bind(response));

            return true;
        }

        /// <summary>
        /// Picks an editor by task kind, checking in this order: staged deployment schedules, then
        /// report tasks, then any other command except Import. The grids reload only when an editor
        /// reports a change, except for reports, which always reload.
        /// </summary>
        private async Task EditTaskAsync(ScheduledTaskItem selected, CancellationToken cancellationToken)
        {
            if (selected.TaskTypeValue == Command.CreateDeploymentSchedule)
            {
                bool task = await EditScheduleStageAsync(selected, cancellationToken).ConfigureAwait(true);

                if (task)
                {
                    await RefreshInternalAsync(cancellationToken).ConfigureAwait(true);
                }

                return;
            }

            if (selected.Operation == ScheduledOperationDto.ReportTask)
            {
                // The report editor returns no result, so a refresh follows whether or not
                // anything changed.
                ScheduleReportViewPresenter.Edit(this, selected);
                await RefreshInternalAsync(cancellationToken).ConfigureAwait(true);
                return;
            }

            if (selected.TaskTypeValue != Command.Import)
            {
                var oWizard = new OperationWizard(this);

                if (await oWizard.EditScheduledTaskAsync(selected, cancellationToken).ConfigureAwait(true))
                {
                    await RefreshInternalAsync(cancellationToken).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Returns an empty collection when no known tab is active, for example after every tab was
        /// removed for missing permissions. Callers then see a count of zero.
        /// </summary>
        private IReadOnlyCollection<ScheduledTaskItem> GetSelected()
        {
            if (navTypes.SelectedTabPage == tpScans)
            {
                return tlScheduledTasks.GetSelected();
            }

            if (navTypes.SelectedTabPage == tpPatchDeployments)
            {
                return tlScheduledDeployments.GetSelected();
            }

            if (navTypes.SelectedTabPage == tpReports)
            {
                return tlScheduledReports.GetSelected();
            }

            return Array.Empty<ScheduledTaskItem>();
        }

        /// <summary>
        /// The context-menu handlers forward to the toolbar buttons, so each action's logic lives
        /// in one handler only.
        /// </summary>
        private void MiDeleteClick(object sender, ItemClickEventArgs e)
        {
            btnDelete.PerformClick();
        }

        private void MiEditClick(object sender, ItemClickEventArgs e)
        {
            btnEdit.PerformClick();
        }

        private void MiEnableClick(object sender, ItemClickEventArgs e)
        {
            btnEnable.PerformClick();
        }

        /// <summary>
        /// Exports only the selected rows of the active tab's grid. If no known tab is active,
        /// nothing is exported.
        /// </summary>
        private void MiExportSelectedClick(object sender, ItemClickEventArgs e)
        {
            if (navTypes.SelectedTabPage == tpScans)
            {
                GridExportPresenter.ExportScheduledConsoleTasks(this, tlScheduledTasks.Grid, GridExportType.SelectedRows);
            }
            else if (navTypes.SelectedTabPage == tpPatchDeployments)
            {
                GridExportPresenter.ExportScheduledConsoleTasks(this, tlScheduledDeployments.Grid, GridExportType.SelectedRows);
            }
            else if (navTypes.SelectedTabPage == tpReports)
            {
                GridExportPresenter.ExportScheduledConsoleTasks(this, tlScheduledReports.Grid, GridExportType.SelectedRows);
            }
        }

        private void MiPauseClick(object sender, ItemClickEventArgs e)
        {
            btnPause.PerformClick();
        }

        private void MiRefreshClick(object sender, ItemClickEventArgs e)
        {
            btnRefresh.PerformClick();
        }

        private void MiRunNowClick(object sender, ItemClickEventArgs e)
        {
            btnRunNow.PerformClick();
        }

        /// <summary>
        /// Changing tabs changes which grid GetSelected reads, so the button states must be worked
        /// out again.
        /// </summary>
        private void NavTypesSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            DetermineEnabledMenuItems();
        }

        /// <summary>
        /// The finally block turns the UI back on and stops the busy indicator, even when a lookup
        /// throws or is cancelled.
        /// </summary>
        private async Task RefreshInternalAsync(CancellationToken cancellationToken)
        {
            try
            {
                ToggleUIWhileLoading(enabled: false);
                var findScans = SchedulerController.FindScheduledScansAsync(StateEventAggregator.Default, cancellationToken);
                var findDeployments = SchedulerController.FindScheduledDeploymentsAsync(StateEventAggregator.Default, cancellationToken);
                var findReports = SchedulerController.FindScheduledReportsAsync(StateEventAggregator.Default, cancellationToken);
                // A new credential controller is created for each refresh rather than reusing the
                // field set in the constructor.
                ICredentialController credentialController = CredentialController.Create();
                var findSchedulerCred = credentialController.FindConsoleSchedulerCredentialAsync(cancellationToken);

                await Task.WhenAll(findScans, findDeployments, findReports, findSchedulerCred).ConfigureAwait(true);

                ShowCredential(findSchedulerCred.Result?.Name);
                ShowScheduledScans(findScans.Result);
                ShowScheduledDeployments(findDeployments.Result);
                ShowScheduledReports(findReports.Result);
            }
            finally
            {
                ToggleUIWhileLoading(enabled: true);
            }
        }

        private void RestrictViewByLicense()
        {
            // Each permission is read once here. Tabs are removed and buttons hidden or shown
            // before the window is shown.
            bool userCanScan = ClientPermissions.CanScan;
            bool userCanDeploy = ClientPermissions.CanDeploy;
            // The report-only role is combined with scan and deploy permission below to decide
            // whether the reports tab is kept.
            bool userIsReportOnly = SecurityRoles.IsPatchReportOnly;
            bool userCanConfig = ClientPermissions.CanModifyConfiguration;

            // Reports stay visible to anyone who can scan or deploy, or who has the report-only
            // role. For example, a deploy-only user loses the scans tab but keeps deployments and
            // reports.
            bool userCanSeeReports = userCanScan || userCanDeploy || userIsReportOnly;

            if (!userCanScan)
            {
                navTypes.RemovePage(tpScans);
            }

            if (!userCanDeploy)
            {
                navTypes.RemovePage(tpPatchDeployments);
            }

            if (!userCanSeeReports)
            {
                navTypes.RemovePage(tpReports);
            }

            // Editing is shown to users who can change configuration or deploy. Pause, delete and
            // take ownership need configuration rights alone.
            btnEdit.SetVisibility(userCanConfig || userCanDeploy);
            miEdit.SetVisibility(userCanConfig || userCanDeploy);

            btnTakeOwnership.SetVisibility(userCanConfig);

            btnPause.SetVisibility(userCanConfig);
            miPause.SetVisibility(userCanConfig);

            btnDelete.SetVisibility(userCanConfig);
            miDelete.SetVisibility(userCanConfig);

            // The set-credential button needs configuration rights or scan permission. A
            // deploy-only user does not see it.
            btnSetCredential.SetVisibility(userCanConfig || userCanScan);
        }

        private void SetDefaultView()
        {
            // Picks the tab from the view passed to the constructor. Any unlisted view value falls
            // back to scans.
            switch (_view)
            {
                case ConsoleScheduledTasksView.Deployments:
                    navTypes.SelectedTabPage = tpPatchDeployments;
                    break;
                case ConsoleScheduledTasksView.Reports:
                    navTypes.SelectedTabPage = tpReports;
                    break;
                default:
                    navTypes.SelectedTabPage = tpScans;
                    break;
            }

            // If the chosen tab was removed for missing permissions and no page ends up selected,
            // the first remaining tab is used instead.
            if (navTypes.SelectedTabPageIndex < 0)
            {
                navTypes.SelectedTabPageIndex = 0;
            }
        }

        /// <summary>
        /// Uses the same Allow rules as the toolbar, but sets them on the menu items. Export needs
        /// any selection, and refresh is always left enabled.
        /// </summary>
        private void SetMenuStateAndShow()
        {
            IReadOnlyCollection<ScheduledTaskItem> selected = GetSelected();

            bool anyItemsSelected = selected.Count > 0;

            miEdit.Enabled = AllowEdit(selected);
            miPause.Enabled = AllowPause(selected);
            miEnable.Enabled = AllowEnable(selected);
            miRunNow.Enabled = AllowRunNow(selected);
            miDelete.Enabled = AllowDelete(selected);
            miExport.Enabled = anyItemsSelected;

            // The menu opens at the current cursor position, including when it is opened from the
            // keyboard.
            cmTasks.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Every selected item is set to the requested state, even those already in it. Pausing
        /// three rows where one is already paused sends all three.
        /// </summary>
        private async Task SetTaskEnableStateAsync(bool taskEnabled, CancellationToken cancellationToken)
        {
            using (new WaitCursor())
            {
                IReadOnlyCollection<ScheduledTaskItem> selected = GetSelected();

                foreach (ScheduledTaskItem t in selected)
                {
                    t.EnabledValue = taskEnabled;
                }

                // The changed items are sent as one add-or-update batch of their DTOs, then the
                // grids are reloaded so the shown state comes from the server.
                var result = await SchedulerController.AddOrUpdateAsync(selected.Select(t => t.ScheduledTaskDto).ToArray(), StateEventAggregator.Default, cancellationToken).ConfigureAwait(true);
                ShowErrors(result);
                await RefreshInternalAsync(cancellationToken).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// A null name shows the "none" caption. Any other name, including an empty one, is
        /// formatted into the current-credential text.
        /// </summary>
        private void ShowCredential(string userCredentialName)
        {
            if (userCredentialName != null)
            {
                lblCurrentCredential.Caption = string.Format(CultureInfo.CurrentCulture, FormResources.CurrentCredential_1, userCredentialName);
            }
            else
            {
                lblCurrentCredential.Caption = FormResources.CurrentCredentialNone;
            }
        }

        /// <summary>
        /// No dialog appears when nothing failed. Each failure becomes a line of the form
        /// "description: error". One failure uses the singular title and message, and two or more
        /// use the plural ones.
        /// </summary>
        private void ShowErrors(ICollection<UpdateResultItem> results)
        {
            if (results.Count == 0)
            {
                return;
            }

            var sb = new System.Text.StringBuilder();

            foreach (UpdateResultItem item in results)
            {
                sb.AppendFormat(CultureInfo.CurrentCulture, "{0}: {1}", item.Description, item.Error).AppendLine();
            }

            if (results.Count == 1)
            {
                STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, FormResources.ProblemWithTask_2, Environment.NewLine, sb), FormResources.SchedulingError);
            }
            else
            {
                STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, FormResources.ProblemWithTasks_2, Environment.NewLine, sb), FormResources.SchedulingErrors);
            }
        }

        /// <summary>
        /// Binds the rows, then calls ToggleUIWhileLoading(true), which also updates the button
        /// states for the new rows. The other two Show methods do the same.
        /// </summary>
        private void ShowScheduledDeployments(IReadOnlyCollection<ScheduledTaskItem> scheduledDeployments)
        {
            tlScheduledDeployments.Bind(scheduledDeployments);
            ToggleUIWhileLoading(true);
        }

        private void ShowScheduledReports(IReadOnlyCollection<ScheduledTaskItem> scheduledReports)
        {
            tlScheduledReports.Bind(scheduledReports);
            ToggleUIWhileLoading(true);
        }

        private void ShowScheduledScans(IReadOnlyCollection<ScheduledTaskItem> scheduledScans)
        {
            tlScheduledTasks.Bind(scheduledScans);
            ToggleUIWhileLoading(true);
        }

        /// <summary>
        /// The Apps (context-menu) key opens the same menu as a right-click.
        /// </summary>
        private void TlScheduledTasksKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                SetMenuStateAndShow();
            }
        }

        /// <summary>
        /// All three grids share this handler, so the grid is taken from sender. The edit only
        /// starts when the click lands on a double-clickable area and exactly one row is selected.
        /// </summary>
        private void TlScheduledTasksMouseDoubleClick(object sender, MouseEventArgs e)
        {
            var grid = sender as ScheduledTaskItemGrid;

            if (grid != null && grid.IsDoubleClickable(e))
            {
                if (GetSelected().Count == 1)
                {
                    btnEdit.PerformClick();
                }
            }
        }

        /// <summary>
        /// Opens the context menu on a right-button release over any of the three grids.
        /// </summary>
        private void TlScheduledTasksMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetMenuStateAndShow();
            }
        }

        /// <summary>
        /// Shared by all three grids. Any change in selection updates the toolbar.
        /// </summary>
        private void TlScheduledTasksSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DetermineEnabledMenuItems();
        }

        protected override void Dispose(bool disposing)
        {
            // Cancellation is signalled before the components are disposed.
            SetCanceled();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, context menu, tabs and grids. Refresh gets the F5 shortcut. The
        /// edit, ownership, pause, enable, delete and run-now buttons start disabled until
        /// DetermineEnabledMenuItems enables them. All three grids are wired to the same key, mouse
        /// and selection handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduledConsoleTasks));
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barScheduledTasks = new DevExpress.XtraBars.Bar();
            this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnTakeOwnership = new DevExpress.XtraBars.BarButtonItem();
            this.btnPause = new DevExpress.XtraBars.BarButtonItem();
            this.btnEnable = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnRunNow = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetCredential = new DevExpress.XtraBars.BarButtonItem();
            this.lblCurrentCredential = new DevExpress.XtraBars.BarStaticItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.tsScheduledTasks = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.miEdit = new DevExpress.XtraBars.BarButtonItem();
            this.miPause = new DevExpress.XtraBars.BarButtonItem();
            this.miEnable = new DevExpress.XtraBars.BarButtonItem();
            this.miDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miRunNow = new DevExpress.XtraBars.BarButtonItem();
            this.miExport = new DevExpress.XtraBars.BarButtonItem();
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.tlScheduledTasks = new MELRERO.Protect.Forms.Workflow.ScheduledTaskItemGridView();
            this.tlScheduledDeployments = new MELRERO.Protect.Forms.Workflow.ScheduledTaskItemGridView();
            this.tlScheduledReports = new MELRERO.Protect.Forms.Workflow.ScheduledTaskItemGridView();
            this.navTypes = new MELRERO.UI.UserControls.STTabControl();
            this.tpScans = new DevExpress.XtraTab.XtraTabPage();
            this.tpPatchDeployments = new DevExpress.XtraTab.XtraTabPage();
            this.tpReports = new DevExpress.XtraTab.XtraTabPage();
            this.cmTasks = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navTypes)).BeginInit();
            this.navTypes.SuspendLayout();
            this.tpScans.SuspendLayout();
            this.tpPatchDeployments.SuspendLayout();
            this.tpReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barScheduledTasks});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsScheduledTasks);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnRunNow,
            this.btnEdit,
            this.btnPause,
            this.btnDelete,
            this.btnRefresh,
            this.btnEnable,
            this.btnHelp,
            this.btnSetCredential,
            this.lblCurrentCredential,
            this.btnTakeOwnership,
            this.miRefresh,
            this.miEdit,
            this.miPause,
            this.miEnable,
            this.miDelete,
            this.miRunNow,
            this.miExport});
            this.bm.MaxItemId = 27;
            this.bm.ToolTipController = this.ttc.DefaultController;
            // 
            // barScheduledTasks
            // 
            this.barScheduledTasks.BarName = "Tools";
            this.barScheduledTasks.DockCol = 0;
            this.barScheduledTasks.DockRow = 0;
            this.barScheduledTasks.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barScheduledTasks.FloatLocation = new System.Drawing.Point(475, 459);
            this.barScheduledTasks.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnRefresh, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnEdit, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTakeOwnership),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnPause, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEnable),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRunNow, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSetCredential, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.lblCurrentCredential),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnHelp, DevExpress.XtraBars.BarItemPaintStyle.Standard)});
            this.barScheduledTasks.OptionsBar.AllowQuickCustomization = false;
            this.barScheduledTasks.OptionsBar.DisableClose = true;
            this.barScheduledTasks.OptionsBar.DisableCustomization = true;
            this.barScheduledTasks.OptionsBar.DrawDragBorder = false;
            this.barScheduledTasks.OptionsBar.UseWholeRow = true;
            this.barScheduledTasks.StandaloneBarDockControl = this.tsScheduledTasks;
            resources.ApplyResources(this.barScheduledTasks, "barScheduledTasks");
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Id = 6;
            this.btnRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRefreshItemClick);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Enabled = false;
            this.btnEdit.Id = 2;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnEditItemClick);
            // 
            // btnTakeOwnership
            // 
            resources.ApplyResources(this.btnTakeOwnership, "btnTakeOwnership");
            this.btnTakeOwnership.Enabled = false;
            this.btnTakeOwnership.Id = 17;
            this.btnTakeOwnership.Name = "btnTakeOwnership";
            this.btnTakeOwnership.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnTakeOwnershipItemClick);
            // 
            // btnPause
            // 
            resources.ApplyResources(this.btnPause, "btnPause");
            this.btnPause.Enabled = false;
            this.btnPause.Id = 3;
            this.btnPause.Name = "btnPause";
            this.btnPause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnPauseItemClick);
            // 
            // btnEnable
            // 
            resources.ApplyResources(this.btnEnable, "btnEnable");
            this.btnEnable.Enabled = false;
            this.btnEnable.Id = 7;
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnEnableItemClick);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Enabled = false;
            this.btnDelete.Id = 5;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDeleteItemClick);
            // 
            // btnRunNow
            // 
            resources.ApplyResources(this.btnRunNow, "btnRunNow");
            this.btnRunNow.Enabled = false;
            this.btnRunNow.Id = 0;
            this.btnRunNow.Name = "btnRunNow";
            this.btnRunNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRunNowItemClick);
            // 
            // btnSetCredential
            // 
            this.btnSetCredential.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            resources.ApplyResources(this.btnSetCredential, "btnSetCredential");
            this.btnSetCredential.Id = 11;
            this.btnSetCredential.Name = "btnSetCredential";
            this.btnSetCredential.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnSetCredentialItemClick);
            // 
            // lblCurrentCredential
            // 
            this.lblCurrentCredential.Id = 16;
            this.lblCurrentCredential.Name = "lblCurrentCredential";
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnHelp.Id = 8;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnHelpItemClick);
            // 
            // tsScheduledTasks
            // 
            this.tsScheduledTasks.CausesValidation = false;
            resources.ApplyResources(this.tsScheduledTasks, "tsScheduledTasks");
            this.tsScheduledTasks.Manager = this.bm;
            this.tsScheduledTasks.Name = "tsScheduledTasks";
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
            // miRefresh
            // 
            resources.ApplyResources(this.miRefresh, "miRefresh");
            this.miRefresh.Id = 18;
            this.miRefresh.Name = "miRefresh";
            this.miRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiRefreshClick);
            // 
            // miEdit
            // 
            resources.ApplyResources(this.miEdit, "miEdit");
            this.miEdit.Id = 19;
            this.miEdit.Name = "miEdit";
            this.miEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiEditClick);
            // 
            // miPause
            // 
            resources.ApplyResources(this.miPause, "miPause");
            this.miPause.Id = 20;
            this.miPause.Name = "miPause";
            this.miPause.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPauseClick);
            // 
            // miEnable
            // 
            resources.ApplyResources(this.miEnable, "miEnable");
            this.miEnable.Id = 21;
            this.miEnable.Name = "miEnable";
            this.miEnable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiEnableClick);
            // 
            // miDelete
            // 
            resources.ApplyResources(this.miDelete, "miDelete");
            this.miDelete.Id = 22;
            this.miDelete.Name = "miDelete";
            this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeleteClick);
            // 
            // miRunNow
            // 
            resources.ApplyResources(this.miRunNow, "miRunNow");
            this.miRunNow.Id = 23;
            this.miRunNow.Name = "miRunNow";
            this.miRunNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiRunNowClick);
            // 
            // miExport
            // 
            resources.ApplyResources(this.miExport, "miExport");
            this.miExport.Id = 26;
            this.miExport.Name = "miExport";
            this.miExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiExportSelectedClick);
            // 
            // tlScheduledTasks
            // 
            this.ttc.SetAllowHtmlText(this.tlScheduledTasks, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tlScheduledTasks.AllowHtmlText"))));
            resources.ApplyResources(this.tlScheduledTasks, "tlScheduledTasks");
            this.tlScheduledTasks.Name = "tlScheduledTasks";
            this.tlScheduledTasks.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TlScheduledTasksKeyUp);
            this.tlScheduledTasks.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TlScheduledTasksMouseDoubleClick);
            this.tlScheduledTasks.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TlScheduledTasksMouseUp);
            this.tlScheduledTasks.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.TlScheduledTasksSelectionChanged);
            // 
            // tlScheduledDeployments
            // 
            this.ttc.SetAllowHtmlText(this.tlScheduledDeployments, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tlScheduledDeployments.AllowHtmlText"))));
            resources.ApplyResources(this.tlScheduledDeployments, "tlScheduledDeployments");
            this.tlScheduledDeployments.Name = "tlScheduledDeployments";
            this.tlScheduledDeployments.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TlScheduledTasksKeyUp);
            this.tlScheduledDeployments.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TlScheduledTasksMouseDoubleClick);
            this.tlScheduledDeployments.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TlScheduledTasksMouseUp);
            this.tlScheduledDeployments.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.TlScheduledTasksSelectionChanged);
            // 
            // tlScheduledReports
            // 
            this.ttc.SetAllowHtmlText(this.tlScheduledReports, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("tlScheduledReports.AllowHtmlText"))));
            resources.ApplyResources(this.tlScheduledReports, "tlScheduledReports");
            this.tlScheduledReports.Name = "tlScheduledReports";
            this.tlScheduledReports.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TlScheduledTasksKeyUp);
            this.tlScheduledReports.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TlScheduledTasksMouseDoubleClick);
            this.tlScheduledReports.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TlScheduledTasksMouseUp);
            this.tlScheduledReports.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.TlScheduledTasksSelectionChanged);
            // 
            // navTypes
            // 
            resources.ApplyResources(this.navTypes, "navTypes");
            this.navTypes.Name = "navTypes";
            this.navTypes.SelectedTabPage = this.tpScans;
            this.navTypes.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpScans,
            this.tpPatchDeployments,
            this.tpReports});
            this.navTypes.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.NavTypesSelectedPageChanged);
            // 
            // tpScans
            // 
            resources.ApplyResources(this.tpScans, "tpScans");
            this.tpScans.Controls.Add(this.tlScheduledTasks);
            this.tpScans.Name = "tpScans";
            // 
            // tpPatchDeployments
            // 
            this.tpPatchDeployments.Controls.Add(this.tlScheduledDeployments);
            this.tpPatchDeployments.Name = "tpPatchDeployments";
            resources.ApplyResources(this.tpPatchDeployments, "tpPatchDeployments");
            // 
            // tpReports
            // 
            this.tpReports.Controls.Add(this.tlScheduledReports);
            this.tpReports.Name = "tpReports";
            resources.ApplyResources(this.tpReports, "tpReports");
            // 
            // cmTasks
            // 
            this.cmTasks.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.miEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPause),
            new DevExpress.XtraBars.LinkPersistInfo(this.miEnable),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miRunNow),
            new DevExpress.XtraBars.LinkPersistInfo(this.miExport)});
            this.cmTasks.Manager = this.bm;
            this.cmTasks.Name = "cmTasks";
            // 
            // ScheduledConsoleTasks
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navTypes);
            this.Controls.Add(this.tsScheduledTasks);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "ScheduledConsoleTasks";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navTypes)).EndInit();
            this.navTypes.ResumeLayout(false);
            this.tpScans.ResumeLayout(false);
            this.tpPatchDeployments.ResumeLayout(false);
            this.tpReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmTasks)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
