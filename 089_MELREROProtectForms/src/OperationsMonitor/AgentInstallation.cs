/*
 * Shows a grid of per-machine agent installations for a policy and keeps the active, completed and
 * failed counters in step with it. AddAgentInstallationsAsync creates an AgentController,
 * subscribes to its events and passes this control as the progress sink. The controller then adds
 * rows through Report(AgentInstallRequestState) and updates them through
 * Report(MonitoredAgentInstallStatus) and its error and subscription events. Every read or change
 * of _installations happens under a lock on that list. Grid and label updates are marshalled with
 * Send or Post. Once a controller signals completion, its handlers are detached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.Deployment.Protect;
using MELRERO.Deployment.Protect.Agent;
using MELRERO.Engines.MachineResolver;
using MELRERO.Protect.Forms.Properties;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using StateEventAggregator = MELRERO.UI.UserControls.StateEventAggregator;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed class AgentInstallation : STUserControl, IProgress<MonitoredAgentInstallStatus>, IProgress<AgentInstallRequestState>
    {
        /// <summary>
        /// Rows are keyed by UniqueId. For deployment rows the key is the install package id, which
        /// lets FastFind match a status report by its InstallPackageCookie in one lookup.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, AgentInstallationItem> _installations = new ConcurrentFastBindingList<Guid, AgentInstallationItem>(ai => ai.UniqueId);
        private RepositoryItemHyperLinkEdit errors;
        private STLabel lblMachinesActive;
        private STLabel lblMachinesDone;
        private STLabel lblMachinesError;
        private CircleProgressIndicator buildingPackagesProgressIndicator;
        private STLabel lblPackageStatus;
        private STLabel lblOverallProgress;
        private STLayoutControl pnlAgentInstallation;
        private STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcLblOverallProgress;
        private LayoutControlItem lcLblMachinesActive;
        private LayoutControlItem lcLblMachinesError;
        private LayoutControlItem lcLblMachinesDone;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcLblPackageStatus;
        private LayoutControlItem lcBuildingPackagesProgressIndicator;
        private AgentInstallationGrid gdInstallations;
        private STGridView gv;
        private STGridColumn colMachine;
        private STGridColumn colPolicy;
        private STGridColumn colStatus;
        private STGridColumn colInstallationStatus;
        private RepositoryItemProgressBar progress;
        private STGridColumn colStarted;
        private STGridColumn colCompleted;
        private STGridColumn colErrors;
        private LayoutControlItem lcGdInstallations;
        private PopupMenu cmCommands;
        private BarButtonItem miStopWaiting;
        private STBarManager bm;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private RepositoryItemHyperLinkEdit linkEdit;
        private IContainer components;
        private NoItemsMessageContainer uxNoItems;

        /// <summary>
        /// CustomDrawCell is hooked here, while the other grid handlers are wired in
        /// InitializeComponent. It colours the progress cell of rows that have errors.
        /// </summary>
        public AgentInstallation()
        {
            InitializeComponent();
            gv.CustomDrawCell += GvCustomDrawCell;
        }

        public bool IsEmpty
        {
            // The count is read under the same lock that writers use, so it is never taken in the
            // middle of a batch add or removal.
            get
            {
                lock (_installations)
                    return _installations.Count == 0;
            }
        }

        public void ClearCompleted()
        {
            // The clearing and the redraw that follows it are run through Send rather than called
            // directly.
            Send(ClearCompletedInternal);
        }

        protected override void LoadLayout()
        {
            // Defaults are applied first and the saved layout second, so saved settings override
            // defaults. The list is bound only after both are in place.
            gdInstallations.SetDefaultAppearance();
            gdInstallations.LoadLayout(LayoutConfigurationStore.AgentInstallation);
            gdInstallations.Bind(_installations);
        }

        protected override Task OnLoadAsync()
        {
            // With no rows yet, this shows zero counters and the no-installations message.
            RefreshView();
            return base.OnLoadAsync();
        }

        protected override void SaveLayout()
        {
            gdInstallations.SaveLayout();
        }

        protected override void SetResources()
        {
            // Field names come from nameof, so renaming an AgentInstallationItem property keeps
            // its column bound.
            SetColumnFieldNames();
        }

        /// <summary>
        /// Adds the rows for one request batch. It adds one row per deployment request, then one
        /// already-failed row per resolution failure and one per VMware Workstation machine. The
        /// grid is redrawn only once, at the end.
        /// </summary>
        public void Report(AgentInstallRequestState value)
        {
            Argument.NotNull(value, nameof(value));

            // Step is set to 100 in InitializeComponent, against a Maximum of 600. New deployment
            // rows get that value, while failure rows below get 1.
            int progressStep = progress.Step;
            AgentController controller = value.OriginatingController;
            string policyName = controller.PolicyName;
            var id = controller.Id;
            lock (_installations)
            {
                // Change notifications are off while the batch goes in, so the grid is not
                // refreshed once per added row. They are switched back on before the lock is
                // released.
                _installations.RaiseListChangedEvents = false;

                // Add the new items to the bindable collection
                _installations.AddOrUpdate(value.DeploymentData.Select(
                                               request => new AgentInstallationItem(
                                                   request.InstallPackageId,
                                                   CALCPackageDownloadDeployStage.DeployIncludingPackages,
                                                   progressStep,
                                                   policyName,
                                                   request.ResolvableName,
                                                   id)));

                // Add resolution failures
                foreach (MachineResolutionResult resolutionFailure in controller.ResolutionFailures)
                {
                    // Failure rows get a fresh Guid because there is no install package behind
                    // them. No status report can ever match them through FindInstallation.
                    var installation = new AgentInstallationItem(Guid.NewGuid(), CALCPackageDownloadDeployStage.Completing, 1, controller.PolicyName, resolutionFailure.Machine.MachineName, controller.Id);
                    string error;
                    // Picks the error text. With no exception, the text is the formatted
                    // cannot-be-resolved message with the machine name. A ResolutionException
                    // gives its localized message. Any other exception, or a null localized
                    // message, falls back to Exception.Message.
                    if (resolutionFailure.Error == null)
                        error = String.Format(CultureInfo.CurrentCulture, FormResources.TheMachineCannotBeResolved_1, resolutionFailure.Machine.MachineName);
                    else
                        error = (resolutionFailure.Error as ResolutionException)?.ToLocalizedMessage() ?? resolutionFailure.Error.Message;
                    installation.SetResolutionError(error);
                    _installations.AddOrUpdate(installation);
                }

                // Reports any VMware Workstation machines
                foreach (Machine vmwareWorkstationMachine in controller.VMwareWorkstationMachines)
                {
                    // These rows are built like resolution failures: a new Guid, the Completing
                    // stage and a fixed not-supported message.
                    var installation = new AgentInstallationItem(Guid.NewGuid(), CALCPackageDownloadDeployStage.Completing, 1, controller.PolicyName, vmwareWorkstationMachine.MachineName, controller.Id);
                    installation.SetResolutionError(FormResources.VMwareWorkstationNotSupported);
                    _installations.AddOrUpdate(installation);
                }


                _installations.RaiseListChangedEvents = true;
            }
            // Send is used here, so the counters are redrawn after the whole batch is in.
            Send(RefreshView);
        }

        public void Report(MonitoredAgentInstallStatus value)
        {
            // Status reports are matched by package cookie. Rows removed by Stop waiting or Clear
            // completed can no longer be found, so their later reports are traced and dropped.
            Argument.NotNull(value, nameof(value));
            AgentInstallationItem agentInstallationItem = FindInstallation(value);
            if (agentInstallationItem == null)
            {
                Trace.Out().Error("Couldn't find task for {0}", value.ResolvableMachineName);
                return;
            }

            agentInstallationItem.SetStatus(value);
            // The row is marked complete only when the report says so. HasFailed decides whether
            // RefreshView counts it as done or failed.
            if (value.IsComplete)
            {
                agentInstallationItem.SetComplete(value.HasFailed);
            }
            Post(RefreshView);
        }

        internal async Task AddAgentInstallationsAsync(IReadOnlyCollection<Machine> machines, Policy policy)
        {
            // A null machine collection returns quietly. This overload publishes no telemetry,
            // unlike the one below.
            if (machines == null)
                return;

            // ConfigureAwait(true) keeps the continuation on the UI context, where
            // BindEventsAndStartAsync starts by touching the progress indicator and the no-items
            // panel.
            AgentController controller = await AgentController.CreateAsync(machines, policy).ConfigureAwait(true);
            await BindEventsAndStartAsync(controller).ConfigureAwait(true);
        }

        internal async Task AddAgentInstallationsAsync(IReadOnlyCollection<MachineResolutionResultItem> machines, Policy policy)
        {
            if (machines == null)
                return;

            // Publishes the policy identifier as a hash of its Uid, not the Uid itself. Alongside
            // it go the machine count and three feature flags, all formatted with the invariant
            // culture.
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.User, "policy.install", new Dictionary<string, string>
                                                                                                         {
                                                                                                             { "policy", StringComparer.OrdinalIgnoreCase.GetHashCode(policy.Uid).ToString(CultureInfo.InvariantCulture) },
                                                                                                             { "machines", machines.Count.ToString(CultureInfo.InvariantCulture) },
                                                                                                             { "isACEnabled", policy.AppControlConfigurationId.HasValue.ToString(CultureInfo.InvariantCulture) },
                                                                                                             { "isWindowsPatchEnabled", policy.HasWindowsPatchTasks.ToString(CultureInfo.InvariantCulture) },
                                                                                                             { "isLinuxPatchEnabled", policy.HasLinuxPatchTasks.ToString(CultureInfo.InvariantCulture) }
                                                                                                         }));

            AgentController controller = await AgentController.CreateAsync(machines, policy).ConfigureAwait(true);
            await BindEventsAndStartAsync(controller).ConfigureAwait(true);
        }

        private void AgentInstallationSizeChanged(object sender, EventArgs e)
        {
            RefreshView();
        }

        /// <summary>
        /// Handlers are attached before InstallOrReinstallAgentsAsync runs, so no early error or
        /// completion event is missed. That await uses ConfigureAwait(false) and may resume on
        /// another thread. This is why the indicator stop and the refresh after it are marshalled
        /// with Post and Send, not called directly.
        /// </summary>
        private async Task BindEventsAndStartAsync(AgentController controller)
        {
            StartPackageProgressIndicator();
            uxNoItems.Hide();
            SubscribeToControllerEvents(controller);
            await controller.InstallOrReinstallAgentsAsync(this).ConfigureAwait(false);
            Post(StopPackageProgressIndicator);
            Send(RefreshView);
        }

        /// <summary>
        /// Walks the list from the end so that RemoveAt never shifts an index not yet visited. For
        /// example, with three rows where rows 0 and 2 are clearable, index 2 goes first, then
        /// index 0, and row 1 stays.
        /// </summary>
        private void ClearCompletedInternal()
        {
            try
            {
                lock (_installations)
                {
                    // Don't fire off item modified events for each one
                    _installations.RaiseListChangedEvents = false;
                    for (int i = _installations.Count - 1; i > -1; i--)
                    {
                        if (_installations[i].CanBeCleared)
                        {
                            _installations.RemoveAt(i);
                        }
                    }
                }

                // RefreshView takes the lock itself, so it runs after the lock here is released.
                // Notifications are still off at this point. The finally block turns them back on
                // even if the removal or refresh throws.
                RefreshView();
            }
            finally
            {
                _installations.RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Handles a batch of failures. Each status is matched by cookie, and unmatched ones are
        /// traced and skipped so that one missing row does not stop the rest.
        /// </summary>
        private void ControllerAgentInstallError(object sender, GenericEventArgs<IReadOnlyList<MonitoredAgentInstallStatus>> e)
        {
            foreach (MonitoredAgentInstallStatus agentInstallStatus in e.Item)
            {
                AgentInstallationItem agentInstallationItem = FindInstallation(agentInstallStatus);
                if (agentInstallationItem == null)
                {
                    Trace.Out().Error("Couldn't find task for {0}", agentInstallStatus.ResolvableMachineName);
                    continue;
                }

                agentInstallationItem.SetError(agentInstallStatus);
            }

            Post(RefreshView);
        }

        /// <summary>
        /// Completion is the point where the handlers are detached, so this controller stops
        /// calling into the control. The counters are refreshed first.
        /// </summary>
        private void ControllerInstallationComplete(object sender, GenericEventArgs<Guid> e)
        {
            Post(RefreshView);
            Trace.Out().Verbose(nameof(ControllerInstallationComplete));
            if (sender is AgentController controller)
                UnsubscribeFromControllerEvents(controller);
            else
                UnsubscribeFromControllerEvents((AgentController)sender);
        }

        /// <summary>
        /// Marks every row belonging to the failing controller, matched by controller Id, as failed
        /// with the service-not-running message. It then prompts the user through SendTaskAsync.
        /// </summary>
        private async void ControllerSubscriptionFailed(object sender, SubscriptionFailedEventArgs e)
        {
            if (sender is AgentController agentController)
            {
                foreach (AgentInstallationItem agentInstallationItem in FindInstallations(agentController.Id))
                {
                    agentInstallationItem.SetError(FormResources.AgentInstallServiceNotRunning);
                }
            }
            else
            {
                foreach (AgentInstallationItem agentInstallationItem in FindInstallations(((AgentController)sender).Id))
                {
                    agentInstallationItem.SetError(FormResources.AgentInstallServiceNotRunning);
                }
            }

            Post(RefreshView);
            await SendTaskAsync(() => ServiceFailedPrompts.PromptUserAsync(ParentForm, e)).ConfigureAwait(true);
        }

        /// <summary>
        /// Only data rows get the hyperlink editor, and only when their item has ErrorDetails.
        /// Negative row handles are skipped. Every other cell keeps the column's default editor.
        /// </summary>
        private void CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column != colErrors)
                return;
            if (e.RowHandle < 0)
                return;
            AgentInstallationItem agentInstallationItem = gdInstallations.GetItem<AgentInstallationItem>(e.RowHandle);
            if (agentInstallationItem?.ErrorDetails == null)
                return;

            e.RepositoryItem = linkEdit;
        }

        private AgentInstallationItem FindInstallation(MonitoredAgentInstallStatus agentInstallStatus)
        {
            lock (_installations)
            {
                return _installations.FastFind(agentInstallStatus.InstallPackageCookie);
            }
        }

        private AgentInstallationItem[] FindInstallations(Guid controllerId)
        {
            lock (_installations)
            {
                return _installations.Where(task => task.ControllerId == controllerId).ToArray();
            }
        }

        private IReadOnlyCollection<AgentInstallationItem> GetSelectedEntities()
        {
            return gdInstallations.GetSelectedEntities<Guid, AgentInstallationItem>();
        }

        /// <summary>
        /// Only the progress cell of a data row is recoloured. Any non-empty text in the errors
        /// column turns its background, gradient and border to the error colour.
        /// </summary>
        private void GvCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != colInstallationStatus)
                return;

            if (e.RowHandle < 0)
                return;

            string statusErr = gv.GetRowCellValue(e.RowHandle, colErrors)?.ToString();
            if (!string.IsNullOrEmpty(statusErr))
            {
                e.Appearance.BackColor = e.Appearance.BackColor2 = e.Appearance.BorderColor = STUserLookAndFeel.ErrorBackColor;
            }
        }

        private void GvKeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Apps is the keyboard's context-menu key. It opens the same menu as a
            // right-click.
            if (e.KeyData == Keys.Apps)
            {
                SetMenuStateAndShow();
            }
        }

        private void GvMouseUp(object sender, MouseEventArgs e)
        {
            // A right-click opens the command menu. Any other button passes the click location to
            // DisplayHyperLinkDetails for the errors column, with ErrorDetails line breaks
            // converted to Environment.NewLine.
            if (e.Button == MouseButtons.Right)
            {
                SetMenuStateAndShow();
            }
            else
            {
                gdInstallations.DisplayHyperLinkDetails<AgentInstallationItem>(this, colErrors, e.Location, item => item.ErrorDetails?.Replace("\n", Environment.NewLine), FormResources.AgentDeploymentErrorDetailsTitle);
            }
        }

        private void MiStopWaitingClick(object sender, ItemClickEventArgs e)
        {
            // Removes the selected rows in one batch. Reports that arrive later for those rows are
            // traced as not found.
            lock (_installations)
            {
                _installations.RemoveItemsBatch(GetSelectedEntities());
            }
            Post(RefreshView);
        }

        /// <summary>
        /// Each row falls in exactly one bucket: success is tested first, then error, and anything
        /// else is active. For example, 5 rows with 2 successes and 1 error show active 2,
        /// completed 2 and failed 1. The labels are set while the lock is held, so the three
        /// numbers come from one consistent pass.
        /// </summary>
        private void RefreshView()
        {
            int active = 0;
            int success = 0;
            int error = 0;
            lock (_installations)
            {
                foreach (AgentInstallationItem agentInstallationItem in _installations)
                {
                    if (agentInstallationItem.CompletedSuccessfully)
                        success++;
                    else if (agentInstallationItem.CompletedWithError)
                        error++;
                    else
                        active++;
                }

                lblMachinesActive.SetBoldText(FormResources.PrefixActive, active);
                lblMachinesDone.SetBoldText(FormResources.PrefixCompleted, success);
                lblMachinesError.SetBoldText(FormResources.PrefixFailed, error);
            }
            gdInstallations.RefreshDataSource();

            SetNoneMessageVisibility();
        }

        private void SetColumnFieldNames()
        {

            colMachine.FieldName = nameof(AgentInstallationItem.MachineName);
            colPolicy.FieldName = nameof(AgentInstallationItem.PolicyName);
            colStatus.FieldName = nameof(AgentInstallationItem.Message);
            colInstallationStatus.FieldName = nameof(AgentInstallationItem.InstallationProgress);
            colStarted.FieldName = nameof(AgentInstallationItem.Started);
            colCompleted.FieldName = nameof(AgentInstallationItem.Completed);
            colErrors.FieldName = nameof(AgentInstallationItem.Errors);
        }

        private void SetMenuStateAndShow()
        {
            // The menu is shown only when at least one row is selected, because its single command
            // acts on the selection.
            if (GetSelectedEntities().Count > 0)
                cmCommands.ShowPopup(MousePosition);
        }

        private void SetNoneMessageVisibility()
        {
            // IsEmpty takes the lock itself. This is why RefreshView calls this method after
            // releasing its own lock.
            if (IsEmpty)
            {
                uxNoItems.Show(FormResources.NoAgentInstallations, gdInstallations);
            }
            else
            {
                uxNoItems.Hide();
            }
        }

        private void StartPackageProgressIndicator()
        {
            // Both layout items start with Visibility set to Never. This method and
            // StopPackageProgressIndicator switch them on and off around a controller run.
            lcLblPackageStatus.SetVisibility(true);
            buildingPackagesProgressIndicator.Start();
            lcBuildingPackagesProgressIndicator.SetVisibility(true);
        }

        private void StopPackageProgressIndicator()
        {
            lcLblPackageStatus.SetVisibility(false);
            buildingPackagesProgressIndicator.Stop();
            lcBuildingPackagesProgressIndicator.SetVisibility(false);
        }

        private void SubscribeToControllerEvents(AgentController controller)
        {
            // The control is bound to the controller before the three events are attached. Only
            // those three events are undone in UnsubscribeFromControllerEvents.
            controller.Bind(this);
            controller.SubscriptionFailed += ControllerSubscriptionFailed;
            controller.InstallationComplete += ControllerInstallationComplete;
            controller.AgentInstallError += ControllerAgentInstallError;
        }

        private void UnsubscribeFromControllerEvents(AgentController controller)
        {
            controller.SubscriptionFailed -= ControllerSubscriptionFailed;
            controller.InstallationComplete -= ControllerInstallationComplete;
            controller.AgentInstallError -= ControllerAgentInstallError;
        }

        /// <summary>
        /// Builds the grid, labels, layout and context menu. The progress editor runs from 0 to 600
        /// in steps of 100. The empty space item pushes the package status and indicator to the
        /// right. SizeChanged is wired to refresh the counters and no-items message.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(AgentInstallation));
            buildingPackagesProgressIndicator = new CircleProgressIndicator();
            pnlAgentInstallation = new STLayoutControl();
            gdInstallations = new AgentInstallationGrid();
            gv = new STGridView();
            colMachine = new STGridColumn();
            colPolicy = new STGridColumn();
            colStatus = new STGridColumn();
            colInstallationStatus = new STGridColumn();
            progress = new RepositoryItemProgressBar();
            colStarted = new STGridColumn();
            colCompleted = new STGridColumn();
            colErrors = new STGridColumn();
            linkEdit = new RepositoryItemHyperLinkEdit();
            lblMachinesActive = new STLabel();
            lblPackageStatus = new STLabel();
            lblMachinesDone = new STLabel();
            lblMachinesError = new STLabel();
            lblOverallProgress = new STLabel();
            layoutControlGroup1 = new STLayoutControlGroup();
            lcLblOverallProgress = new LayoutControlItem();
            lcLblMachinesActive = new LayoutControlItem();
            lcLblMachinesError = new LayoutControlItem();
            lcLblMachinesDone = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lcLblPackageStatus = new LayoutControlItem();
            lcBuildingPackagesProgressIndicator = new LayoutControlItem();
            lcGdInstallations = new LayoutControlItem();
            errors = new RepositoryItemHyperLinkEdit();
            cmCommands = new PopupMenu(components);
            miStopWaiting = new BarButtonItem();
            bm = new STBarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            uxNoItems = new NoItemsMessageContainer();
            ((ISupportInitialize)pnlAgentInstallation).BeginInit();
            pnlAgentInstallation.SuspendLayout();
            ((ISupportInitialize)gdInstallations).BeginInit();
            ((ISupportInitialize)gv).BeginInit();
            ((ISupportInitialize)progress).BeginInit();
            ((ISupportInitialize)linkEdit).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)lcLblOverallProgress).BeginInit();
            ((ISupportInitialize)lcLblMachinesActive).BeginInit();
            ((ISupportInitialize)lcLblMachinesError).BeginInit();
            ((ISupportInitialize)lcLblMachinesDone).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcLblPackageStatus).BeginInit();
            ((ISupportInitialize)lcBuildingPackagesProgressIndicator).BeginInit();
            ((ISupportInitialize)lcGdInstallations).BeginInit();
            ((ISupportInitialize)errors).BeginInit();
            ((ISupportInitialize)cmCommands).BeginInit();
            ((ISupportInitialize)bm).BeginInit();
            SuspendLayout();
            //
            // buildingPackagesProgressIndicator
            //
            buildingPackagesProgressIndicator.AutoHeight = true;
            buildingPackagesProgressIndicator.AutoWidth = true;
            resources.ApplyResources(buildingPackagesProgressIndicator, "buildingPackagesProgressIndicator");
            buildingPackagesProgressIndicator.Name = "buildingPackagesProgressIndicator";
            buildingPackagesProgressIndicator.RingAnimationDiameter = 22;
            buildingPackagesProgressIndicator.ShowCaption = false;
            buildingPackagesProgressIndicator.ShowDescription = false;
            buildingPackagesProgressIndicator.ShowToolTips = false;
            buildingPackagesProgressIndicator.StyleController = pnlAgentInstallation;
            buildingPackagesProgressIndicator.WaitAnimationType = WaitingAnimatorType.Ring;
            //
            // pnlAgentInstallation
            //
            pnlAgentInstallation.AllowCustomization = false;
            pnlAgentInstallation.Controls.Add(gdInstallations);
            pnlAgentInstallation.Controls.Add(buildingPackagesProgressIndicator);
            pnlAgentInstallation.Controls.Add(lblMachinesActive);
            pnlAgentInstallation.Controls.Add(lblPackageStatus);
            pnlAgentInstallation.Controls.Add(lblMachinesDone);
            pnlAgentInstallation.Controls.Add(lblMachinesError);
            pnlAgentInstallation.Controls.Add(lblOverallProgress);
            resources.ApplyResources(pnlAgentInstallation, "pnlAgentInstallation");
            pnlAgentInstallation.Name = "pnlAgentInstallation";
            pnlAgentInstallation.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1293, 168, 250, 350);
            pnlAgentInstallation.Root = layoutControlGroup1;
            //
            // gdInstallations
            //
            resources.ApplyResources(gdInstallations, "gdInstallations");
            gdInstallations.MainView = gv;
            gdInstallations.Name = "gdInstallations";
            gdInstallations.RepositoryItems.AddRange(new RepositoryItem[] { progress, linkEdit });
            gdInstallations.ViewCollection.AddRange(new BaseView[] { gv });
            //
            // gv
            //
            gv.Columns.AddRange(new GridColumn[] { colMachine, colPolicy, colStatus, colInstallationStatus, colStarted, colCompleted, colErrors });
            gv.GridControl = gdInstallations;
            gv.Name = "gv";
            gv.OptionsView.ColumnAutoWidth = false;
            gv.CustomRowCellEdit += CustomRowCellEdit;
            gv.KeyUp += GvKeyUp;
            gv.MouseUp += GvMouseUp;
            //
            // colMachine
            //
            resources.ApplyResources(colMachine, "colMachine");
            colMachine.GroupInterval = ColumnGroupInterval.DisplayText;
            colMachine.Name = "colMachine";
            colMachine.OptionsColumn.AllowEdit = false;
            colMachine.OptionsColumn.AllowFocus = false;
            colMachine.OptionsColumn.ReadOnly = true;
            colMachine.SortMode = ColumnSortMode.Custom;
            //
            // colPolicy
            //
            resources.ApplyResources(colPolicy, "colPolicy");
            colPolicy.GroupInterval = ColumnGroupInterval.DisplayText;
            colPolicy.Name = "colPolicy";
            colPolicy.OptionsColumn.AllowEdit = false;
            colPolicy.OptionsColumn.AllowFocus = false;
            colPolicy.OptionsColumn.ReadOnly = true;
            colPolicy.SortMode = ColumnSortMode.Custom;
            //
            // colStatus
            //
            resources.ApplyResources(colStatus, "colStatus");
            colStatus.GroupInterval = ColumnGroupInterval.DisplayText;
            colStatus.Name = "colStatus";
            colStatus.OptionsColumn.AllowEdit = false;
            colStatus.OptionsColumn.AllowFocus = false;
            colStatus.OptionsColumn.ReadOnly = true;
            colStatus.SortMode = ColumnSortMode.Custom;
            //
            // colInstallationStatus
            //
            resources.ApplyResources(colInstallationStatus, "colInstallationStatus");
            colInstallationStatus.ColumnEdit = progress;
            colInstallationStatus.GroupInterval = ColumnGroupInterval.DisplayText;
            colInstallationStatus.Name = "colInstallationStatus";
            colInstallationStatus.OptionsColumn.AllowEdit = false;
            colInstallationStatus.OptionsColumn.AllowFocus = false;
            colInstallationStatus.OptionsColumn.ReadOnly = true;
            colInstallationStatus.SortMode = ColumnSortMode.Custom;
            //
            // progress
            //
            progress.Maximum = 600;
            progress.Name = "progress";
            progress.ReadOnly = true;
            progress.ShowTitle = true;
            progress.Step = 100;
            //
            // colStarted
            //
            resources.ApplyResources(colStarted, "colStarted");
            colStarted.DisplayFormat.FormatString = "G";
            colStarted.DisplayFormat.FormatType = FormatType.DateTime;
            colStarted.GroupInterval = ColumnGroupInterval.DisplayText;
            colStarted.Name = "colStarted";
            colStarted.OptionsColumn.AllowEdit = false;
            colStarted.OptionsColumn.AllowFocus = false;
            colStarted.OptionsColumn.ReadOnly = true;
            colStarted.SortMode = ColumnSortMode.Custom;
            //
            // colCompleted
            //
            resources.ApplyResources(colCompleted, "colCompleted");
            colCompleted.DisplayFormat.FormatString = "G";
            colCompleted.DisplayFormat.FormatType = FormatType.DateTime;
            colCompleted.GroupInterval = ColumnGroupInterval.DisplayText;
            colCompleted.Name = "colCompleted";
            colCompleted.OptionsColumn.AllowEdit = false;
            colCompleted.OptionsColumn.AllowFocus = false;
            colCompleted.OptionsColumn.ReadOnly = true;
            colCompleted.SortMode = ColumnSortMode.Custom;
            //
            // colErrors
            //
            resources.ApplyResources(colErrors, "colErrors");
            colErrors.GroupInterval = ColumnGroupInterval.DisplayText;
            colErrors.Name = "colErrors";
            colErrors.OptionsColumn.AllowEdit = false;
            colErrors.OptionsColumn.AllowFocus = false;
            colErrors.OptionsColumn.ReadOnly = true;
            colErrors.SortMode = ColumnSortMode.Custom;
            //
            // linkEdit
            //
            resources.ApplyResources(linkEdit, "linkEdit");
            linkEdit.Name = "linkEdit";
            linkEdit.ReadOnly = true;
            linkEdit.SingleClick = true;
            //
            // lblMachinesActive
            //
            resources.ApplyResources(lblMachinesActive, "lblMachinesActive");
            lblMachinesActive.Name = "lblMachinesActive";
            lblMachinesActive.StyleController = pnlAgentInstallation;
            //
            // lblPackageStatus
            //
            resources.ApplyResources(lblPackageStatus, "lblPackageStatus");
            lblPackageStatus.Name = "lblPackageStatus";
            lblPackageStatus.StyleController = pnlAgentInstallation;
            //
            // lblMachinesDone
            //
            resources.ApplyResources(lblMachinesDone, "lblMachinesDone");
            lblMachinesDone.Name = "lblMachinesDone";
            lblMachinesDone.StyleController = pnlAgentInstallation;
            //
            // lblMachinesError
            //
            resources.ApplyResources(lblMachinesError, "lblMachinesError");
            lblMachinesError.Name = "lblMachinesError";
            lblMachinesError.StyleController = pnlAgentInstallation;
            //
            // lblOverallProgress
            //
            resources.ApplyResources(lblOverallProgress, "lblOverallProgress");
            lblOverallProgress.Name = "lblOverallProgress";
            lblOverallProgress.StyleController = pnlAgentInstallation;
            //
            // layoutControlGroup1
            //
            resources.ApplyResources(layoutControlGroup1, "layoutControlGroup1");
            layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { lcLblOverallProgress, lcLblMachinesActive, lcLblMachinesError, lcLblMachinesDone, emptySpaceItem1, lcLblPackageStatus, lcBuildingPackagesProgressIndicator, lcGdInstallations });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(1097, 382);
            layoutControlGroup1.TextVisible = false;
            //
            // lcLblOverallProgress
            //
            lcLblOverallProgress.ContentVertAlignment = VertAlignment.Center;
            lcLblOverallProgress.Control = lblOverallProgress;
            resources.ApplyResources(lcLblOverallProgress, "lcLblOverallProgress");
            lcLblOverallProgress.Location = new Point(0, 0);
            lcLblOverallProgress.Name = "lcLblOverallProgress";
            lcLblOverallProgress.Size = new Size(87, 28);
            lcLblOverallProgress.TextSize = new Size(0, 0);
            lcLblOverallProgress.TextVisible = false;
            //
            // lcLblMachinesActive
            //
            lcLblMachinesActive.ContentVertAlignment = VertAlignment.Center;
            lcLblMachinesActive.Control = lblMachinesActive;
            resources.ApplyResources(lcLblMachinesActive, "lcLblMachinesActive");
            lcLblMachinesActive.Location = new Point(87, 0);
            lcLblMachinesActive.Name = "lcLblMachinesActive";
            lcLblMachinesActive.Size = new Size(61, 28);
            lcLblMachinesActive.TextSize = new Size(0, 0);
            lcLblMachinesActive.TextVisible = false;
            //
            // lcLblMachinesError
            //
            lcLblMachinesError.ContentVertAlignment = VertAlignment.Center;
            lcLblMachinesError.Control = lblMachinesError;
            resources.ApplyResources(lcLblMachinesError, "lcLblMachinesError");
            lcLblMachinesError.Location = new Point(148, 0);
            lcLblMachinesError.Name = "lcLblMachinesError";
            lcLblMachinesError.Size = new Size(62, 28);
            lcLblMachinesError.TextSize = new Size(0, 0);
            lcLblMachinesError.TextVisible = false;
            //
            // lcLblMachinesDone
            //
            lcLblMachinesDone.ContentVertAlignment = VertAlignment.Center;
            lcLblMachinesDone.Control = lblMachinesDone;
            resources.ApplyResources(lcLblMachinesDone, "lcLblMachinesDone");
            lcLblMachinesDone.Location = new Point(210, 0);
            lcLblMachinesDone.Name = "lcLblMachinesDone";
            lcLblMachinesDone.Size = new Size(99, 28);
            lcLblMachinesDone.TextSize = new Size(0, 0);
            lcLblMachinesDone.TextVisible = false;
            //
            // emptySpaceItem1
            //
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.ContentVertAlignment = VertAlignment.Center;
            emptySpaceItem1.Location = new Point(309, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(570, 28);
            emptySpaceItem1.TextSize = new Size(0, 0);
            //
            // lcLblPackageStatus
            //
            lcLblPackageStatus.ContentVertAlignment = VertAlignment.Center;
            lcLblPackageStatus.Control = lblPackageStatus;
            resources.ApplyResources(lcLblPackageStatus, "lcLblPackageStatus");
            lcLblPackageStatus.Location = new Point(879, 0);
            lcLblPackageStatus.Name = "lcLblPackageStatus";
            lcLblPackageStatus.Size = new Size(164, 28);
            lcLblPackageStatus.TextSize = new Size(0, 0);
            lcLblPackageStatus.TextVisible = false;
            lcLblPackageStatus.Visibility = LayoutVisibility.Never;
            //
            // lcBuildingPackagesProgressIndicator
            //
            lcBuildingPackagesProgressIndicator.ContentHorzAlignment = HorzAlignment.Center;
            lcBuildingPackagesProgressIndicator.ContentVertAlignment = VertAlignment.Center;
            lcBuildingPackagesProgressIndicator.Control = buildingPackagesProgressIndicator;
            resources.ApplyResources(lcBuildingPackagesProgressIndicator, "lcBuildingPackagesProgressIndicator");
            lcBuildingPackagesProgressIndicator.Location = new Point(1043, 0);
            lcBuildingPackagesProgressIndicator.Name = "lcBuildingPackagesProgressIndicator";
            lcBuildingPackagesProgressIndicator.Size = new Size(54, 28);
            lcBuildingPackagesProgressIndicator.TextSize = new Size(0, 0);
            lcBuildingPackagesProgressIndicator.TextVisible = false;
            lcBuildingPackagesProgressIndicator.Visibility = LayoutVisibility.Never;
            //
            // lcGdInstallations
            //
            lcGdInstallations.Control = gdInstallations;
            lcGdInstallations.Location = new Point(0, 28);
            lcGdInstallations.Name = "lcGdInstallations";
            lcGdInstallations.Size = new Size(1097, 354);
            lcGdInstallations.TextSize = new Size(0, 0);
            lcGdInstallations.TextVisible = false;
            //
            // errors
            //
            errors.Name = "errors";
            //
            // cmCommands
            //
            cmCommands.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(miStopWaiting) });
            cmCommands.Manager = bm;
            cmCommands.Name = "cmCommands";
            //
            // miStopWaiting
            //
            resources.ApplyResources(miStopWaiting, "miStopWaiting");
            miStopWaiting.Id = 0;
            miStopWaiting.Name = "miStopWaiting";
            miStopWaiting.ItemClick += MiStopWaitingClick;
            //
            // bm
            //
            bm.DockControls.Add(barDockControlTop);
            bm.DockControls.Add(barDockControlBottom);
            bm.DockControls.Add(barDockControlLeft);
            bm.DockControls.Add(barDockControlRight);
            bm.Form = this;
            bm.Items.AddRange(new BarItem[] { miStopWaiting });
            bm.MaxItemId = 1;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = bm;
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = bm;
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = bm;
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = bm;
            //
            // uxNoItems
            //
            resources.ApplyResources(uxNoItems, "uxNoItems");
            uxNoItems.Name = "uxNoItems";
            //
            // AgentInstallation
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(uxNoItems);
            Controls.Add(pnlAgentInstallation);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "AgentInstallation";
            SizeChanged += AgentInstallationSizeChanged;
            ((ISupportInitialize)pnlAgentInstallation).EndInit();
            pnlAgentInstallation.ResumeLayout(false);
            ((ISupportInitialize)gdInstallations).EndInit();
            ((ISupportInitialize)gv).EndInit();
            ((ISupportInitialize)progress).EndInit();
            ((ISupportInitialize)linkEdit).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)lcLblOverallProgress).EndInit();
            ((ISupportInitialize)lcLblMachinesActive).EndInit();
            ((ISupportInitialize)lcLblMachinesError).EndInit();
            ((ISupportInitialize)lcLblMachinesDone).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcLblPackageStatus).EndInit();
            ((ISupportInitialize)lcBuildingPackagesProgressIndicator).EndInit();
            ((ISupportInitialize)lcGdInstallations).EndInit();
            ((ISupportInitialize)errors).EndInit();
            ((ISupportInitialize)cmCommands).EndInit();
            ((ISupportInitialize)bm).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
