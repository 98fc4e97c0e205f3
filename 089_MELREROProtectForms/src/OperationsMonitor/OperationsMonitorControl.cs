/*
 * Hosts a tabbed monitor of running work: fixed pages for the deployment tracker, downloads, agent
 * command results, agent installations and power-state tasks, plus one page added for each scan,
 * deployment, cancellation, script run or hypervisor run. Callers pass in messages or
 * WorkItemController instances, and each Add method selects or inserts the matching page and hands
 * the work to that page's view. Per-task pages keep their controller in Tag and are stored in one
 * list per kind. When a view reports completion, its page's icon is swapped; when it reports
 * close, its page is removed and disposed. The lists and the tab changes share _pageLock, and the
 * lists exist only after OnLoadAsync has run.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor {

    using DevExpress.XtraBars;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.CustomPatch;
    using MELRERO.Data.Protect;
    using MELRERO.Deployment.Protect;
    using MELRERO.Licensing.Protect;
    using MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment;
    using MELRERO.Protect.Reports;
    using MELRERO.Telemetry.Protect;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Scheduling;
    using MELRERO.UI.Controllers.Tasks;
    using MELRERO.UI.UserControls;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Trace = MELRERO.Protect.Forms.Trace;


    public sealed partial class OperationsMonitorControl : STUserControl {
        /// <summary>
        /// Raised whenever the selected tab changes. It carries one help index when the tracker
        /// page is selected and another for every other page.
        /// </summary>
        internal event EventHandler<GenericEventArgs<int>> HelpIndexChanged;

        /// <summary>
        /// Raised by the hide button after its telemetry message is published. The control does not
        /// hide itself; a subscriber has to do it.
        /// </summary>
        internal event EventHandler HideControl;

        /// <summary>
        /// Pages created by AddAssetScan, in the order they were added. Each page's Tag holds its
        /// controller, which is how the completion, close and clear paths find the page again.
        /// </summary>
        private List<XtraTabPage> _assetScanPages;

        private List<XtraTabPage> _hypervisorPatchDeployRunPages;

        private List<XtraTabPage> _hypervisorPatchScanRunPages;

        private List<XtraTabPage> _calmeRioRunPages;

        /// <summary>
        /// Patch deployment pages, filled by AddPatchDeployment and searched by controller in the
        /// same way as the other lists.
        /// </summary>
        private List<XtraTabPage> _patchDeploymentPages;

        private List<XtraTabPage> _cancelPatchDeploymentPages;

        /// <summary>
        /// Patch scan pages, newest last. SavePatchScanSettings relies on this order to reach the
        /// most recent view first.
        /// </summary>
        private List<XtraTabPage> _patchScanPages;

        private List<XtraTabPage> _powerStatusScanPages;

        /// <summary>
        /// Held while a per-task page is inserted, selected, re-imaged or removed, and while the
        /// lists are changed or searched. RemoveAndDisposeView does not take it, so its callers do.
        /// </summary>
        private readonly object _pageLock = new object();

        public OperationsMonitorControl() {
            // Builds the fixed tabs and the toolbar. The per-kind page lists stay null until
            // OnLoadAsync creates them.
            InitializeComponent();
        }

        public void PauseUpdates() {
            // Only the tracker view is paused; the other pages are not touched.
            uxTrackerView.PauseUpdates();
        }

        public void ResumeUpdates() {
            uxTrackerView.ResumeUpdates();
        }

        /// <summary>
        /// Saves the tracker settings first, then the layout of the newest patch scan view. This
        /// also works before load, because SavePatchScanSettings returns while its list is still
        /// null.
        /// </summary>
        public void SaveSettings() {
            uxTrackerView.SaveSettings();
            SavePatchScanSettings();
        }

        /// <summary>
        /// On load, creates the page lists, wires the clear button and removes any fixed pages the
        /// client's permissions do not allow.
        /// </summary>
        protected override Task OnLoadAsync() {
            // BeginUpdate and EndUpdate wrap the page removals so the tab control applies them as
            // one batch.
            navTasks.BeginUpdate();
            _patchScanPages = new List<XtraTabPage>();
            _assetScanPages = new List<XtraTabPage>();
            _patchDeploymentPages = new List<XtraTabPage>();
            _cancelPatchDeploymentPages = new List<XtraTabPage>();
            _powerStatusScanPages = new List<XtraTabPage>();
            _calmeRioRunPages = new List<XtraTabPage>();
            _hypervisorPatchScanRunPages = new List<XtraTabPage>();
            _hypervisorPatchDeployRunPages = new List<XtraTabPage>();

            // Wired here and not in the designer, so the clear button reaches
            // ClearCompletedIndividualOperations only after the lists it walks exist.
            btnClearCompleted.ItemClick += BtnClearCompletedClick;

            // Without deploy permission, both the tracker page and the downloads page are removed.
            if (!ClientPermissions.CanDeploy) {
                navTasks.RemovePage(tpTracker);
                navTasks.RemovePage(tpDownloads);
            }

            // Without agent management permission, both agent pages are removed.
            if (!ClientPermissions.CanManageAgents) {
                navTasks.RemovePage(tpAgentCommandResults);
                navTasks.RemovePage(tpAgentInstallations);
            }

            // The power-state page depends on configuration permission.
            if (!ClientPermissions.CanModifyConfiguration) {
                navTasks.RemovePage(tpPowerStateTasks);
            }

            navTasks.EndUpdate();
            // Subscribed only after the removals and EndUpdate, so selection changes caused while
            // loading raise no HelpIndexChanged.
            navTasks.SelectedPageChanged += NavTasksSelectedPageChanged;
            // All of this work is synchronous, so an already completed task is returned.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sets the SVG icons of the five fixed pages. Per-task pages get their icons when they are
        /// created.
        /// </summary>
        protected override void SetResources() {
            tpTracker.SetImage(SvgImages.PatchBandageGreen);
            tpAgentInstallations.SetImage(SvgImages.Deploy);
            tpPowerStateTasks.SetImage(SvgImages.PowerGray);
            tpAgentCommandResults.SetImage(SvgImages.AgentDefault);
            tpDownloads.SetImage(SvgImages.DownloadGreen);
        }

        /// <summary>
        /// Brings the agent command results page forward and then passes the completed message to
        /// its view. The two overloads below do the same for new commands and machine actions, and
        /// return the view's task without awaiting it.
        /// </summary>
        internal void AddAgentCommand(AgentCommandCompletedMessage e) {
            navTasks.SelectedTabPage = tpAgentCommandResults;
            agentCommandResults.AddAgentCommand(e);
        }

        internal Task AddAgentCommandAsync(AgentCommandMessage e) {
            navTasks.SelectedTabPage = tpAgentCommandResults;
            return agentCommandResults.AddAgentCommandAsync(e);
        }

        internal Task AddAgentCommandAsync(MachineActionMessage e) {
            navTasks.SelectedTabPage = tpAgentCommandResults;
            return agentCommandResults.RunAgentCommandAsync(e);
        }

        /// <summary>
        /// Both overloads take the machines and the policy to assign from their message, and
        /// forward them to the installation view after selecting its page.
        /// </summary>
        internal Task AddAgentInstallationAsync(MachineActionMessage e) {
            navTasks.SelectedTabPage = tpAgentInstallations;
            return agentInstallation.AddAgentInstallationsAsync(e.Machines, e.PolicyToAssign);
        }

        internal Task AddAgentInstallationAsync(UnmanagedMachinesActionMessage e) {
            navTasks.SelectedTabPage = tpAgentInstallations;
            return agentInstallation.AddAgentInstallationsAsync(e.Machines, e.PolicyToAssign);
        }

        /// <summary>
        /// The page is built outside the lock. It is then inserted at index 0, so the newest task
        /// comes first, and selected. Every Add method for per-task pages follows this same
        /// pattern.
        /// </summary>
        internal void AddAssetScan(WorkItemController controller) {
            var page = CreateAssetScanPage(controller);
            lock (_pageLock) {
                _assetScanPages.Add(page);
                navTasks.InsertPage(0, page);
                navTasks.SelectedTabPage = page;
            }
        }

        /// <summary>
        /// Cancel deployment pages go into their own list, which CancelPatchDeploymentViewCloseView
        /// and ClearCompletedCancelPatchDeployments search.
        /// </summary>
        internal void AddCancelDeploymentTask(WorkItemController controller) {
            var page = CreateCancelDeploymentPage(controller);
            lock (_pageLock) {
                _cancelPatchDeploymentPages.Add(page);
                navTasks.InsertPage(0, page);
                navTasks.SelectedTabPage = page;
            }
        }

        /// <summary>
        /// Hypervisor deploy run pages are kept apart from ordinary patch deployment pages.
        /// </summary>
        internal void AddHypervisorPatchDeployRun(WorkItemController controller) {
            var page = CreateHypervisorPatchDeployRunPage(controller);
            lock (_pageLock) {
                _hypervisorPatchDeployRunPages.Add(page);
                navTasks.InsertPage(0, page);
                navTasks.SelectedTabPage = page;
            }
        }

        internal void AddHypervisorPatchScanRun(WorkItemController controller) {
            var page = CreateHypervisorPatchScanRunPage(controller);
            lock (_pageLock) {
                _hypervisorPatchScanRunPages.Add(page);
                navTasks.InsertPage(0, page);
                navTasks.SelectedTabPage = page;
            }
        }

        /// <summary>
        /// Script run pages are created through CreateCalmeRioRunPage and go into their own list.
        /// </summary>
        internal void AddCalmeRioRun(WorkItemController controller) {
            var page = CreateCalmeRioRunPage(controller);
            lock (_pageLock) {
                _calmeRioRunPages.Add(page);
                navTasks.InsertPage(0, page);
                navTasks.SelectedTabPage = page;
            }
        }

        internal void AddPatchDeployment(WorkItemController controller) {
            var page = CreatePatchDeploymentPage(controller);
            lock (_pageLock) {
                _patchDeploymentPages.Add(page);
                navTasks.InsertPage(0, page);
                navTasks.SelectedTabPage = page;
            }
        }

        /// <summary>
        /// Selects the downloads page and forwards the message. The returned task is the download
        /// manager's.
        /// </summary>
        internal Task AddPatchDownloadsAsync(DownloadPatchesMessage e) {
            navTasks.SelectedTabPage = tpDownloads;
            return downloadManager.AddPatchesAsync(e);
        }

        /// <summary>
        /// The layout of the newest existing patch scan view is saved before the new view is built,
        /// so the latest layout is stored before another PatchScanTaskView exists.
        /// </summary>
        internal void AddPatchScan(WorkItemController controller) {
            SavePatchScanSettings();
            var page = CreatePatchScanPage(controller);
            lock (_pageLock) {
                _patchScanPages.Add(page);
                navTasks.InsertPage(0, page);
                navTasks.SelectedTabPage = page;
            }
        }

        /// <summary>
        /// Wraps each VirtualMachine in a VirtualMachineItem before handing the collection to the
        /// power-state view. The Machine overloads below pass their collection through unchanged.
        /// </summary>
        internal Task AddPowerOnTasksAsync(IReadOnlyCollection<MELRERO.Virtual.Vim.VirtualMachine> virtualMachines) {
            navTasks.SelectedTabPage = tpPowerStateTasks;
            return powerStateTasks.AddPowerOnTasksAsync(virtualMachines.Select(vm => new MELRERO.BusinessObjects.Power.VirtualMachineItem(vm)).AsReadOnlyCollection());
        }

        internal Task AddPowerStateTasksAsync(PowerStateTask powerStateTask) {
            navTasks.SelectedTabPage = tpPowerStateTasks;
            return powerStateTasks.AddPowerStateTasksAsync(powerStateTask);
        }

        /// <summary>
        /// The operation is passed only to the view. The page text still comes from the
        /// controller's State.
        /// </summary>
        internal void AddPowerStatusScan(WorkItemController controller, AgentlessOperation operation) {
            var page = CreatePowerStatusScanPage(controller, operation);
            lock (_pageLock) {
                _powerStatusScanPages.Add(page);
                navTasks.InsertPage(0, page);
                navTasks.SelectedTabPage = page;
            }
        }

        internal Task AddRestartTasksAsync(IReadOnlyCollection<Machine> machines) {
            navTasks.SelectedTabPage = tpPowerStateTasks;
            return powerStateTasks.AddRestartTasksAsync(machines);
        }

        /// <summary>
        /// The virtual machine overload converts each item the same way AddPowerOnTasksAsync does.
        /// </summary>
        internal Task AddShutdownTasksAsync(IReadOnlyCollection<MELRERO.Virtual.Vim.VirtualMachine> virtualMachines) {
            navTasks.SelectedTabPage = tpPowerStateTasks;
            return powerStateTasks.AddShutdownTasksAsync(
                virtualMachines.Select(vm => new MELRERO.BusinessObjects.Power.VirtualMachineItem(vm)).AsReadOnlyCollection());
        }

        internal Task AddShutdownTasksAsync(IReadOnlyCollection<Machine> machines) {
            navTasks.SelectedTabPage = tpPowerStateTasks;
            return powerStateTasks.AddShutdownTasksAsync(machines);
        }

        internal Task AddWakeOnLanTasksAsync(IReadOnlyCollection<Machine> machines) {
            navTasks.SelectedTabPage = tpPowerStateTasks;
            return powerStateTasks.AddWakeOnLanTasksAsync(machines);
        }

        /// <summary>
        /// Saves the layout of only one patch scan view. The list is walked backwards from its
        /// newest entry, and the first page that still holds a PatchScanTaskView is saved before
        /// the loop stops. Example: with pages [A, B, C], where C's view has been taken out by
        /// RemoveAndDisposeView, C is skipped and B's layout is saved.
        /// </summary>
        internal void SavePatchScanSettings() {
            // The list is null until OnLoadAsync creates it, which is the case when SaveSettings
            // runs first.
            if (_patchScanPages == null) {
                return;
            }

            for (int i = _patchScanPages.Count - 1; i > -1; i--) {
                var l = _patchScanPages[i];
                var control = l.Controls.OfType<PatchScanTaskView>().FirstOrDefault();
                if (control == null) {
                    continue;
                }

                control.SaveLayoutEarly();
                break;
            }
        }

        /// <summary>
        /// Unlike the Add methods, error updates leave the selected page as it is.
        /// </summary>
        internal Task SetAgentCommandErrorAsync(AgentCommandErrorMessages e) {
            return agentCommandResults.SetAgentCommandErrorAsync(e);
        }

        internal Task SetAgentCommandErrorAsync(AgentCommandErrorMessage e) {
            return agentCommandResults.SetAgentCommandErrorAsync(e);
        }

        /// <summary>
        /// Only the page switch happens under the lock. The tracker's SetDeploymentAsync runs
        /// outside it, and its task is returned.
        /// </summary>
        internal Task ShowDeploymentAsync(int deploymentId) {
            lock (_pageLock) {
                navTasks.SelectedTabPage = tpTracker;
            }

            return uxTrackerView.SetDeploymentAsync(deploymentId);
        }

        /// <summary>
        /// Close handlers take the lock themselves because RemoveAndDisposeView does not.
        /// </summary>
        private void AssetScanViewCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) {
            lock (_pageLock) {
                RemoveAssetScan(e.View, e.Controller);
            }
        }

        /// <summary>
        /// Completion handlers only swap the tab icon. ChangeImageToDone takes the lock on its own.
        /// </summary>
        private void AssetScanViewScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e) {
            ChangeImageToDone(_assetScanPages, e.Controller, SvgImages.CheckBlue);
        }

        /// <summary>
        /// Clears the fixed views first and then the per-task pages. The telemetry message is
        /// published only when every clear has returned without throwing. Only
        /// TargetInvocationException is caught and traced; any other exception leaves the handler.
        /// </summary>
        private void BtnClearCompletedClick(object sender, ItemClickEventArgs e) {
            try {
                downloadManager.ClearCompleted();
                agentCommandResults.ClearCompleted();
                powerStateTasks.ClearCompleted();
                agentInstallation.ClearCompleted();
                ClearCompletedIndividualOperations();
                StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UserInterface, "opsMon.click.Clear"));
            } catch (System.Reflection.TargetInvocationException ex) {
                Trace.Out().Error(ex);
            }
        }

        /// <summary>
        /// Telemetry is published first, then HideControl is raised. With no subscriber, nothing
        /// else happens.
        /// </summary>
        private void BtnHideItemClick(object sender, ItemClickEventArgs e) {
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.UserInterface, "opsMon.click.Hide"));
            HideControl?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The view and controller come from the event args, so the close path needs no lookup of
        /// its own beyond RemoveAndDisposeView.
        /// </summary>
        private void CancelPatchDeploymentViewCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) {
            lock (_pageLock) {
                RemoveCancelPatchDeployment(e.View, e.Controller);
            }
        }

        /// <summary>
        /// Wired to the cancel view's Complete event, and switches the page icon to the delete
        /// image.
        /// </summary>
        private void CancelPatchDeploymentViewScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e) {
            ChangeImageToDone(_cancelPatchDeploymentPages, e.Controller, SvgImages.Delete);
        }

        /// <summary>
        /// ClearCompleted is a list extension that receives the matching remove method as its
        /// callback. The callback has the same (view, controller) shape that the close handlers
        /// use.
        /// </summary>
        private void ClearCompletedAssetScans() {
            _assetScanPages.ClearCompleted<AssetScanTaskView>(RemoveAssetScan);
        }

        private void ClearCompletedCancelPatchDeployments() {
            _cancelPatchDeploymentPages.ClearCompleted<CancelPatchDeploymentTaskView>(RemoveCancelPatchDeployment);
        }

        private void ClearCompletedHypervisorPatchDeploys() {
            _hypervisorPatchDeployRunPages.ClearCompleted<HypervisorPatchDeployRunTaskView>(RemoveHypervisorPatchDeploy);
        }

        private void ClearCompletedHypervisorPatchScans() {
            _hypervisorPatchScanRunPages.ClearCompleted<HypervisorPatchScanRunTaskView>(RemoveHypervisorPatchScan);
        }

        /// <summary>
        /// Runs all eight clear steps under one lock, so no per-task page can be added or closed
        /// through the locked paths partway through.
        /// </summary>
        private void ClearCompletedIndividualOperations() {
            lock (_pageLock) {
                ClearCompletedPatchScans();
                ClearCompletedAssetScans();
                ClearCompletedPowerScans();
                ClearCompletedPatchDeployments();
                ClearCompletedCancelPatchDeployments();
                ClearCalmeRioRuns();
                ClearCompletedHypervisorPatchScans();
                ClearCompletedHypervisorPatchDeploys();
            }
        }

        private void ClearCompletedPatchDeployments() {
            _patchDeploymentPages.ClearCompleted<PatchDeploymentTaskView>(RemovePatchDeployment);
        }

        private void ClearCompletedPatchScans() {
            _patchScanPages.ClearCompleted<PatchScanTaskView>(RemovePatchScan);
        }

        private void ClearCompletedPowerScans() {
            _powerStatusScanPages.ClearCompleted<PowerScanTaskView>(RemovePowerScan);
        }

        private void ClearCalmeRioRuns() {
            _calmeRioRunPages.ClearCompleted<ScriptRunTaskView>(RemoveCalmeRioRun);
        }

        /// <summary>
        /// Builds an asset scan page: text from SetPageText, an icon, the controller in Tag for
        /// later lookup, and a view docked to fill the page.
        /// </summary>
        private XtraTabPage CreateAssetScanPage(WorkItemController controller) {
            var page = new XtraTabPage();
            SetPageText(controller, page);
            page.SetImage(SvgImages.AssetScan);
            page.Tag = controller;

            var view = new AssetScanTaskView(controller);
            // Wrap receives the instance handler and a lambda that removes a given handler from
            // the sending view's event. The same wiring is used for every event of every task view
            // below.
            view.CloseView += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                AssetScanViewCloseView,
                (sender, eh) => { ((AssetScanTaskView)sender).CloseView -= eh; });
            view.ScanComplete += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                AssetScanViewScanComplete,
                (sender, eh) => { ((AssetScanTaskView)sender).ScanComplete -= eh; });

            page.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            return page;
        }

        /// <summary>
        /// The cancel deployment view exposes Complete instead of ScanComplete; apart from that its
        /// wiring matches the scan pages.
        /// </summary>
        private XtraTabPage CreateCancelDeploymentPage(WorkItemController controller) {
            var page = new XtraTabPage();
            SetPageText(controller, page);
            page.SetImage(SvgImages.MinusSquare);
            page.Tag = controller;

            var view = new CancelPatchDeploymentTaskView(controller);
            view.CloseView += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                CancelPatchDeploymentViewCloseView,
                (sender, eh) => { ((CancelPatchDeploymentTaskView)sender).CloseView -= eh; });
            view.Complete += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                CancelPatchDeploymentViewScanComplete,
                (sender, eh) => { ((CancelPatchDeploymentTaskView)sender).Complete -= eh; });

            page.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            return page;
        }

        /// <summary>
        /// Besides close and completion, deploy run views raise ViewDeploymentResults, which is
        /// answered by publishing a HypervisorDeployResultMessage.
        /// </summary>
        private XtraTabPage CreateHypervisorPatchDeployRunPage(WorkItemController controller) {
            var page = new XtraTabPage();
            SetPageText(controller, page);
            page.SetImage(SvgImages.HypervisorPatch);
            page.Tag = controller;

            var view = new HypervisorPatchDeployRunTaskView(controller);
            view.CloseView += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                HypervisorPatchDeployRunCloseView,
                (sender, eh) => { ((HypervisorPatchDeployRunTaskView)sender).CloseView -= eh; });
            view.ScanComplete += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                HypervisorPatchDeployRunComplete,
                (sender, eh) => { ((HypervisorPatchDeployRunTaskView)sender).ScanComplete -= eh; });
            view.ViewDeploymentResults += WeakEventHandler.Wrap<OperationsMonitorControl, HypervisorPatchDeployRunTaskViewClosedEventArgs>(
                HypervisorPatchDeployRunResults,
                (sender, eh) => { ((HypervisorPatchDeployRunTaskView)sender).ViewDeploymentResults -= eh; });

            page.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            return page;
        }

        private XtraTabPage CreateHypervisorPatchScanRunPage(WorkItemController controller) {
            var page = new XtraTabPage();
            SetPageText(controller, page);
            page.SetImage(SvgImages.Hypervisor);
            page.Tag = controller;

            var view = new HypervisorPatchScanRunTaskView(controller);
            view.CloseView += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                HypervisorPatchScanRunCloseView,
                (sender, eh) => { ((HypervisorPatchScanRunTaskView)sender).CloseView -= eh; });
            view.ScanComplete += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                HypervisorPatchScanRunComplete,
                (sender, eh) => { ((HypervisorPatchScanRunTaskView)sender).ScanComplete -= eh; });

            page.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            return page;
        }

        /// <summary>
        /// Takes IWorkItemController, which SetPageText and the Tag lookups accept as well.
        /// </summary>
        private XtraTabPage CreateCalmeRioRunPage(IWorkItemController controller) {
            var page = new XtraTabPage();
            SetPageText(controller, page);
            page.SetImage(SvgImages.ScriptRun);
            page.Tag = controller;

            var view = new ScriptRunTaskView(controller);
            view.CloseView += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                CalmeRioRunCloseView,
                (sender, eh) => { ((ScriptRunTaskView)sender).CloseView -= eh; });
            view.ScanComplete += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                CalmeRioRunScanComplete,
                (sender, eh) => { ((ScriptRunTaskView)sender).ScanComplete -= eh; });

            page.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            return page;
        }

        /// <summary>
        /// The deployment view's completion event is DeployComplete.
        /// </summary>
        private XtraTabPage CreatePatchDeploymentPage(WorkItemController controller) {
            var page = new XtraTabPage();
            SetPageText(controller, page);
            page.SetImage(SvgImages.PatchBandageGreen);
            page.Tag = controller;

            var view = new PatchDeploymentTaskView(controller);
            view.CloseView += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                PatchDeploymentViewCloseView,
                (sender, eh) => { ((PatchDeploymentTaskView)sender).CloseView -= eh; });
            view.DeployComplete += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                PatchDeploymentViewScanComplete,
                (sender, eh) => { ((PatchDeploymentTaskView)sender).DeployComplete -= eh; });

            page.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            return page;
        }

        private XtraTabPage CreatePatchScanPage(WorkItemController controller) {
            var page = new XtraTabPage();
            SetPageText(controller, page);
            page.SetImage(SvgImages.PatchScan);
            page.Tag = controller;

            // Patch scan views also raise ViewScanResults, which publishes the scan carried in the
            // event args.
            var view = new PatchScanTaskView(controller);
            view.CloseView += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                PatchScanViewCloseView,
                (sender, eh) => { ((PatchScanTaskView)sender).CloseView -= eh; });
            view.ScanComplete += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                PatchScanViewScanComplete,
                (sender, eh) => { ((PatchScanTaskView)sender).ScanComplete -= eh; });
            view.ViewScanResults += WeakEventHandler.Wrap<OperationsMonitorControl, PatchScanTaskViewClosedEventArgs>(
                PatchScanViewViewScanResults,
                (sender, eh) => { ((PatchScanTaskView)sender).ViewScanResults -= eh; });

            page.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            return page;
        }

        /// <summary>
        /// The operation goes to the view's constructor. Only the controller is used for the page
        /// text and the Tag.
        /// </summary>
        private XtraTabPage CreatePowerStatusScanPage(WorkItemController controller, AgentlessOperation operation) {
            var page = new XtraTabPage();
            SetPageText(controller, page);
            page.SetImage(SvgImages.PowerGreenCheck);
            page.Tag = controller;

            var view = new PowerScanTaskView(controller, operation);
            view.CloseView += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                PowerScanViewCloseView,
                (sender, eh) => { ((PowerScanTaskView)sender).CloseView -= eh; });
            view.ScanComplete += WeakEventHandler.Wrap<OperationsMonitorControl, OperationsMonitorTaskClosedEventArgs>(
                PowerScanViewScanComplete,
                (sender, eh) => { ((PowerScanTaskView)sender).ScanComplete -= eh; });
            view.ViewScanResults += WeakEventHandler.Wrap<OperationsMonitorControl, PowerScanTaskViewClosedEventArgs>(
                PowerScanViewViewScanResults,
                (sender, eh) => { ((PowerScanTaskView)sender).ViewScanResults -= eh; });

            page.Controls.Add(view);
            view.Dock = DockStyle.Fill;
            return page;
        }

        /// <summary>
        /// Goes through RemoveHypervisorPatchDeployRun. The clear path uses
        /// RemoveHypervisorPatchDeploy, which does the same thing.
        /// </summary>
        private void HypervisorPatchDeployRunCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) {
            lock (_pageLock) {
                RemoveHypervisorPatchDeployRun(e.View, e.Controller);
            }
        }

        private void HypervisorPatchDeployRunComplete(object sender, OperationsMonitorTaskClosedEventArgs e) {
            ChangeImageToDone(_hypervisorPatchDeployRunPages, e.Controller, SvgImages.CheckGreenCircle);
        }

        /// <summary>
        /// The event args are not read, so the published message carries no data from them.
        /// </summary>
        private void HypervisorPatchDeployRunResults(object sender, HypervisorPatchDeployRunTaskViewClosedEventArgs e) {
            StateEventAggregator.Publish(new HypervisorDeployResultMessage());
        }

        private void HypervisorPatchScanRunCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) {
            lock (_pageLock) {
                RemoveHypervisorPatchScanRun(e.View, e.Controller);
            }
        }

        private void HypervisorPatchScanRunComplete(object sender, OperationsMonitorTaskClosedEventArgs e) {
            ChangeImageToDone(_hypervisorPatchScanRunPages, e.Controller, SvgImages.CheckGreenCircle);
        }

        private void CalmeRioRunCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) {
            lock (_pageLock) {
                RemoveCalmeRioRun(e.View, e.Controller);
            }
        }

        private void CalmeRioRunScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e) {
            ChangeImageToDone(_calmeRioRunPages, e.Controller, SvgImages.Check);
        }

        /// <summary>
        /// A null selection also falls into the non-tracker branch, so it raises the general help
        /// index.
        /// </summary>
        private void NavTasksSelectedPageChanged(object sender, EventArgs e) {
            if (navTasks.SelectedTabPage == tpTracker) {
                HelpIndexChanged?.Invoke(this, GenericEventArgs.Create(380));
            } else {
                HelpIndexChanged?.Invoke(this, GenericEventArgs.Create(395));
            }
        }

        private void PatchDeploymentViewCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) {
            lock (_pageLock) {
                RemovePatchDeployment(e.View, e.Controller);
            }
        }

        private void PatchDeploymentViewScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e) {
            // Re-applies the same image the deployment page was created with.
            ChangeImageToDone(_patchDeploymentPages, e.Controller, SvgImages.PatchBandageGreen);
        }

        private void PatchScanViewCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) {
            lock (_pageLock) {
                RemovePatchScan(e.View, e.Controller);
            }
        }

        private void PatchScanViewScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e) {
            ChangeImageToDone(_patchScanPages, e.Controller, SvgImages.FlagGreen);
        }

        private void PatchScanViewViewScanResults(object sender, PatchScanTaskViewClosedEventArgs e) {
            StateEventAggregator.Publish(new PatchScanResultMessage(e.Scan));
        }

        private void PowerScanViewCloseView(object sender, OperationsMonitorTaskClosedEventArgs e) {
            lock (_pageLock) {
                RemovePowerScan(e.View, e.Controller);
            }
        }

        private void PowerScanViewScanComplete(object sender, OperationsMonitorTaskClosedEventArgs e) {
            ChangeImageToDone(_powerStatusScanPages, e.Controller, SvgImages.CheckGreen);
        }

        private void PowerScanViewViewScanResults(object sender, PowerScanTaskViewClosedEventArgs e) {
            // Power scan results are taken from the view in the args, while patch scan results
            // come straight from e.Scan.
            StateEventAggregator.Publish(new PowerStatusScanResultMessage(e.View.Scan));
        }

        private void ChangeImageToDone(IEnumerable<XtraTabPage> pages, IWorkItemController controller, DevExpress.Utils.Svg.SvgImage image) {
            // The finished task's page is found by its controller in Tag, as RemoveAndDisposeView
            // does; a page already removed is left alone.
            lock (_pageLock) {
                var page = pages.FirstOrDefault(p => p.Tag == controller);
                page?.SetImage(image);
            }
        }

        /// <summary>
        /// Finds the page tagged with the controller. SingleOrDefault throws if two pages in the
        /// list share that controller, and returns null, so nothing is done, when none does. The
        /// view is detached and the page removed from the tab control before both are disposed, so
        /// the tab control never holds a disposed page. The page object itself stays in its list.
        /// </summary>
        private void RemoveAndDisposeView(IEnumerable<XtraTabPage> pages, IWorkItemController controller, Control view) {
            var page = pages.SingleOrDefault(p => p.Tag == controller);
            if (page == null) {
                return;
            }

            page.Controls.Remove(view);
            navTasks.RemovePage(page);
            view.Dispose();
            page.Dispose();
        }

        private void RemoveAssetScan(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_assetScanPages, controller, view);
        }

        private void RemoveCancelPatchDeployment(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_cancelPatchDeploymentPages, controller, view);
        }

        /// <summary>
        /// Identical to RemoveHypervisorPatchDeployRun. This one serves as the clear-completed
        /// callback, and the other serves the close handler.
        /// </summary>
        private void RemoveHypervisorPatchDeploy(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_hypervisorPatchDeployRunPages, controller, view);
        }

        private void RemoveHypervisorPatchDeployRun(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_hypervisorPatchDeployRunPages, controller, view);
        }

        /// <summary>
        /// Identical to RemoveHypervisorPatchScanRun, and split the same way between the clear path
        /// and the close path.
        /// </summary>
        private void RemoveHypervisorPatchScan(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_hypervisorPatchScanRunPages, controller, view);
        }

        private void RemoveHypervisorPatchScanRun(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_hypervisorPatchScanRunPages, controller, view);
        }

        private void RemoveCalmeRioRun(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_calmeRioRunPages, controller, view);
        }

        private void RemovePatchDeployment(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_patchDeploymentPages, controller, view);
        }

        private void RemovePatchScan(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_patchScanPages, controller, view);
        }

        private void RemovePowerScan(Control view, IWorkItemController controller) {
            RemoveAndDisposeView(_powerStatusScanPages, controller, view);
        }

        /// <summary>
        /// The default text is DateTime.Now formatted by ToShortDatePattern and passed through
        /// EscapeAmpersand. An AgentlessOperation state with a non-empty Name takes priority;
        /// otherwise a DeploymentInput state with a non-blank Name is used. Example: an operation
        /// named "Nightly" gives "Nightly", while a DeploymentInput named "   " keeps the date. The
        /// operation name is checked with IsNullOrEmpty, so a whitespace-only operation name is
        /// shown as it is.
        /// </summary>
        private static void SetPageText(IWorkItemController controller, Control page) {
            string name = DateTime.Now.ToShortDatePattern().EscapeAmpersand();
            var status = controller.State as AgentlessOperation;
            if (String.IsNullOrEmpty(status?.Name)) {
                var policy = controller.State as DeploymentInput;
                if (!String.IsNullOrWhiteSpace(policy?.Name)) {
                    name = policy.Name;
                }
            }
            else {
                name = status.Name;
            }

            page.Text = name;
        }
    }
}
