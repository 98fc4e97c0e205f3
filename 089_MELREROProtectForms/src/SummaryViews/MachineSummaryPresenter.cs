/*
 * Backs the managed-machines summary view. It loads every machine into a cache, runs the current
 * smart filter over that cache to choose the rows shown, and fills the detail panels for the
 * selected machines. Refresh, smart filter re-application and cache updates all run under one
 * async lock. The patch, software, hardware and deployment history loaders share a second lock, so
 * detail loads run one at a time. In these paths recoverable failures are traced and published,
 * and other failures are rethrown. A policy task presenter answers the policy and command calls;
 * it is loaded during refresh, on a management task refresh message, or on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData.AssetInventory;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Protect.Reports;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration.Assets;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.SmartFilters;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// Receives item refresh and machine view reload messages from the state event aggregator; the
    /// subscription is made in the constructor.
    /// </summary>
    internal sealed class MachineSummaryPresenter : SummaryPresenter, IListener<RefreshItemsMessage>, IListener<ReloadMachineViewMessage>
    {
        /// <summary>
        /// Cache of the machines from the last full load, keyed by the machine itself so an updated
        /// instance that compares equal overwrites its entry instead of adding one. Every write to
        /// it in this class happens under _allMachinesGuard.
        /// </summary>
        private readonly Dictionary<Machine, Machine> _allMachines = new Dictionary<Machine, Machine>();
        /// <summary>
        /// Rows the view shows. It is built over the cache values with a pass-all predicate, and
        /// its view items are replaced as a whole with each smart filter result.
        /// </summary>
        private readonly MachineFilterSet _machines;
        private readonly MachineSummaryView _view;
        /// <summary>
        /// Serializes refresh, smart filter re-application and cache edits, so a filter never runs
        /// over a cache that is halfway through being rebuilt.
        /// </summary>
        private AsyncLock _allMachinesGuard  = new AsyncLock(true, true);
        /// <summary>
        /// Serializes the detail panel loaders, so a load for a new selection waits for the current
        /// one instead of interleaving writes into the same panels.
        /// </summary>
        private AsyncLock _selectedMachineItemLoadGuard = new AsyncLock(true, true);
        /// <summary>
        /// Null until first loaded; FindPolicies and ParseAndSendCommandAsync read it without
        /// loading it.
        /// </summary>
        private PolicyTaskPresenter _taskPresenter;

        internal MachineSummaryPresenter(MachineSummaryView view, SmartFilterPresenter smartFilterPresenter)
            : base(view, smartFilterPresenter)
        {
            // Filtering is left to the smart filter query, whose results are pushed in through
            // ReplaceViewItems, so the predicate here accepts everything.
            _machines = new MachineFilterSet(_allMachines.Values, (m) => true);

            _view = view;

            // This subscription is what routes RefreshItemsMessage and ReloadMachineViewMessage to
            // the Receive methods below.
            StateEventAggregator.Subscribe(this);
        }

        internal MachineFilterSet ViewMachines
        {
            get { return _machines; }
        }

        protected override void Dispose(bool disposing)
        {
            // Listening stops before the locks are torn down, because the Receive handlers start
            // work that runs under those locks. The machine counts are sent from the current view
            // items before anything is released.
            StopListening();
            CountMachines();

            // Each lock is nulled after disposal, so a second Dispose call skips it.
            if (_selectedMachineItemLoadGuard != null)
            {
                _selectedMachineItemLoadGuard.Dispose();
                _selectedMachineItemLoadGuard = null;
            }

            if (_allMachinesGuard != null)
            {
                _allMachinesGuard.Dispose();
                _allMachinesGuard = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Only a management task refresh reloads the policy task presenter; other named items are
        /// ignored. Because the method is async void, a failure in the load is raised on the
        /// captured synchronization context, not returned to the sender.
        /// </summary>
        public async void Receive(RefreshItemsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, "receivedEvent");

            if (receivedEvent.NamedItem == NamedItem.ManagementTask)
            {
                _taskPresenter = await LoadPolicyTaskPresenterAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Runs a full reload; nothing in the message is read.
        /// </summary>
        public async void Receive(ReloadMachineViewMessage receivedEvent)
        {
            await RefreshAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Re-runs the current smart filter over the cached machines without fetching them again.
        /// It holds the cache lock so a concurrent refresh cannot clear the cache during the query.
        /// </summary>
        internal async Task ApplySmartFilterChangedAsync()
        {
            await _allMachinesGuard.RunAsync(
                       async () =>
                       {
                           IReadOnlyCollection<Machine> machines =
                               await SmartFilterQuery.ExecuteAsync(_allMachines.Values, CurrentSmartFilter,
                                                                   CancellationToken.None).ConfigureAwait(true);
                           _machines.ReplaceViewItems(machines);
                       },
                       CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Loads the policy task presenter on first use, then returns the map that presenter
        /// builds.
        /// </summary>
        internal async Task<IReadOnlyDictionary<string, bool>> BuildListeningAgentBasedOnPolicyMapAsync()
        {
            if (_taskPresenter == null)
                _taskPresenter = await LoadPolicyTaskPresenterAsync().ConfigureAwait(true);

            return _taskPresenter.BuildListeningAgentMap();
        }

        internal static SmartFilterGroup CreateNewSearchGroup()
        {
            return SmartFilterController.CreateEmptyMachineSearchGroup();
        }

        /// <summary>
        /// Asks the user first. Any answer other than deleting the machines and uninstalling their
        /// agents returns false and deletes nothing. On confirmation, the delete work item is shown
        /// under a long-running task, and that task is disposed once ShowStatus returns.
        /// </summary>
        internal bool Delete(IReadOnlyCollection<Machine> machines)
        {
            AgentDeleteAction uxAction = UserPrompt.DeleteMachinesWithAgents(_view);
            if (uxAction != AgentDeleteAction.DeleteMachineAndUninstallAgent)
            {
                return false;
            }

            using (LongRunningTask task = new LongRunningTask(FormResources.DeleteMachinesTitle, false))
            {
                var workItem = WorkItemFactory.CreateDeleteMachinesTask(machines, task, StateEventAggregator.Default);
                task.ShowStatus(_view, workItem);
            }
            return true;
        }

        /// <summary>
        /// Like the other grid exports, this passes only the viewable rows and uses the form that
        /// hosts the view as the owner.
        /// </summary>
        internal void ExportSelectedHardwareAssets(HardwareAssetGrid grid)
        {
            Form form = _view.FindForm();
            GridExportPresenter.ExportHardwareAssets(form, grid.MainGridView, GridExportType.ViewableRows);
        }

        /// <summary>
        /// Deployment history grids are exported through the same patch export used for the
        /// detected patches grids.
        /// </summary>
        internal void ExportSelectedLinuxDeploymentHistoryItems(NixDeploymentHistoryView uxLinuxDeploymentHistoryView)
        {
            Form form = _view.FindForm();
            GridExportPresenter.ExportPatches(form, uxLinuxDeploymentHistoryView.Grid, GridExportType.ViewableRows);

        }

        /// <summary>
        /// Unlike the other exports, this one passes the view control itself rather than its
        /// containing form.
        /// </summary>
        internal void ExportSelectedMachines(MachineGrid grid)
        {
            GridExportPresenter.ExportMachines(_view, grid.MainGridView, GridExportType.ViewableRows);
        }

        internal void ExportSelectedPatches(DetectedPatchesView uxPatches)
        {
            Form form = _view.FindForm();
            GridExportPresenter.ExportPatches(form, uxPatches.Grid, GridExportType.ViewableRows);
        }

        internal void ExportSelectedPatches(NixDetectedPatchesView uxPatches)
        {
            Form form = _view.FindForm();
            GridExportPresenter.ExportPatches(form, uxPatches.Grid, GridExportType.ViewableRows);
        }

        internal void ExportSelectedWindowsDeploymentHistoryItems(DeploymentHistoryView uxWindowsDeploymentHistoryView)
        {
            Form form = _view.FindForm();
            GridExportPresenter.ExportPatches(form, uxWindowsDeploymentHistoryView.Grid, GridExportType.ViewableRows);
        }

        internal void ExportSoftwareAssets(SoftwareAssetsView uxSoftwareAssets)
        {
            Form form = _view.FindForm();
            GridExportPresenter.ExportSoftwareAssets(form, uxSoftwareAssets.Grid, GridExportType.ViewableRows);
        }

        /// <summary>
        /// Reads the task presenter as it is; it does not load it on demand the way
        /// FindPolicyCountAsync does.
        /// </summary>
        internal IReadOnlyList<Policy> FindPolicies(HashSet<string> policyNames)
        {
            return _taskPresenter.FindPolicies(policyNames);
        }

        /// <summary>
        /// Uses the same lazy load as BuildListeningAgentBasedOnPolicyMapAsync before reading the
        /// count.
        /// </summary>
        internal async Task<int> FindPolicyCountAsync()
        {
            if (_taskPresenter == null)
                _taskPresenter = await LoadPolicyTaskPresenterAsync().ConfigureAwait(true);

            return _taskPresenter.PolicyCount;
        }

        /// <summary>
        /// Matches the name without regard to case and uses Single, so it throws when no query, or
        /// more than one query, has that name. The await does not resume on the captured context,
        /// so the lookup may run off the UI thread; nothing here touches the view.
        /// </summary>
        internal static async Task<AssetInventoryQueryData> FindQueryDataAsync(string queryName)
        {
            AssetInventoryData inventoryDataModel =
                await CatalogDataController.FindAssetInventoryDataModelAsync(StateEventAggregator.Default,
                                                                             CancellationToken.None)
                    .ConfigureAwait(false);
            return inventoryDataModel.QueryData.Single(s => string.Equals(s.Name, queryName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Navigates by putting the group's machine group name into the view's quick search.
        /// </summary>
        internal void NavigateToManagedGroupView(ManagedGroupDetails group)
        {
            _view.SetQuickSearch(group.ToMachineGroupName());
        }

        /// <summary>
        /// Like FindPolicies, this uses the task presenter without loading it first.
        /// </summary>
        internal Task ParseAndSendCommandAsync(PolicyTaskMessage selectedAction)
        {
            return _taskPresenter.ParseAndSendCommandAsync(selectedAction);
        }

        /// <summary>
        /// Performs a full reload under the cache lock. BeginReload and EndReload bracket the work,
        /// and the finally block tells the view the reload ended even when it fails or rethrows.
        /// </summary>
        internal Task RefreshAsync()
        {
            Trace.Out().Verbose("RefreshAsync");
            return _allMachinesGuard.RunAsync(
                async () =>
                {
                    _view.BeginReload();
                    try
                    {
                        try
                        {
                            using (OperationMetric task = TelemetryTracker.StartOperation("load.data.machineView.machines"))
                            {
                                // The machine fetch and the policy presenter load start before the
                                // smart filter reload is awaited, so all three overlap.
                                Task<IReadOnlyList<Machine>> findMachines =
                                    MachineController.FindMachinesAsync(StateEventAggregator.Default,
                                                                        CancellationToken.None);
                                Task<PolicyTaskPresenter> policies = SummaryPresenter.LoadPolicyTaskPresenterAsync();

                                await ReloadSmartFiltersAsync(_view.SearchBar).ConfigureAwait(true);

                                // The cache is cleared only once the smart filter reload and the
                                // machine fetch have finished. If awaiting findMachines throws,
                                // _allMachines keeps the machines it last had.
                                IReadOnlyList<Machine> found = await findMachines.ConfigureAwait(true);
                                _allMachines.Clear();
                                foreach (Machine m in found)
                                {
                                    _allMachines[m] = m;
                                }

                                // The filter runs over the freshly filled cache, so the shown rows
                                // reflect both the new machine list and the reloaded smart
                                // filters.
                                IReadOnlyCollection<Machine> filtered =
                                    await SmartFilterQuery.ExecuteAsync(_allMachines.Values, CurrentSmartFilter,
                                                                        CancellationToken.None).ConfigureAwait(true);
                                _machines.ReplaceViewItems(filtered);

                                // The policy load started earlier is collected last. The presenter
                                // is replaced only if every earlier step completed without
                                // throwing.
                                _taskPresenter = await policies.ConfigureAwait(true);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A recoverable failure is traced, published through the aggregator
                            // and swallowed, so the returned task completes normally. Anything
                            // else is rethrown out of the lock, after EndReload has run.
                            CheckedExceptionResult checkedException = RecoverableExceptionChecker.Check(ex);
                            if (!checkedException.Recoverable)
                            {
                                throw;
                            }
                            Trace.Out().Warning(ex.Message);
                            RecoverableExceptionChecker.PublishError(checkedException, StateEventAggregator.Default);
                        }
                    }
                    finally
                    {
                        _view.EndReload();
                    }
                }, CancellationToken.None);
        }

        /// <summary>
        /// Fetches fresh data for the selection, then edits the cache. Selected machines missing
        /// from the result are removed, and each returned machine overwrites the entry it equals.
        /// For example, selecting A and B and getting back only A′ (equal to A) removes B and
        /// stores A′ as the value under the existing A key. The filtered view items are not
        /// recomputed here.
        /// </summary>
        internal async Task<IReadOnlyCollection<Machine>> SelectLatestMachineInformationAsync(
            IReadOnlyCollection<Machine> selectedMachines)
        {
            IReadOnlyList<Machine> updated =
                await MachineController.SelectLatestMachineInformationAsync(selectedMachines, StateEventAggregator.Default,
                                                                            CancellationToken.None)
                    .ConfigureAwait(true);

            // Only the cache edit is guarded, using the synchronous Run; the fetch above runs
            // outside the lock.
            _allMachinesGuard.Run(() =>
                                    {
                                        foreach (Machine current in selectedMachines)
                                        {
                                            if (!updated.Contains(current))
                                            {
                                                _allMachines.Remove(current);
                                            }
                                        }
                                        foreach (Machine updatedMachine in updated)
                                        {
                                            _allMachines[updatedMachine] = updatedMachine;
                                        }
                                    }, CancellationToken.None);
            return updated;
        }

        /// <summary>
        /// Forwards the selection and product name together with the inherited DownloadPath to the
        /// Windows patch controller.
        /// </summary>
        internal static Task<IReadOnlyList<MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite>> SelectProductLevelInfoByNameAsync(
            IReadOnlyCollection<Machine> selectedMachines, string productInstanceName)
        {
            return
                MELRERO.UI.Controllers.Machines.DetectedPatchesController.SelectProductLevelInfoByNameAsync(selectedMachines, productInstanceName,
                                                                            DownloadPath, StateEventAggregator.Default,
                                                                            CancellationToken.None);
        }

        /// <summary>
        /// The caller's token goes only to the lock's RunAsync; the view's item builder is called
        /// without it.
        /// </summary>
        internal Task ShowDeploymentHistoryItemsForSelectedLinuxMachinesAsync(
            IReadOnlyCollection<Machine> selectedMachines, NixDeploymentHistoryView nixDeploymentHistoryView, CancellationToken token)
        {
            return
                _selectedMachineItemLoadGuard.RunAsync(
                    async () =>
                    {
                        try
                        {
                            IReadOnlyList<NixDeploymentHistoryViewItem> nixItems = await nixDeploymentHistoryView.CreateDeploymentHistoryViewItemsAsync(selectedMachines).ConfigureAwait(true);
                            SetLinuxDeploymentHistoryState(nixItems);
                        }
                        catch (Exception ex)
                        {
                            CheckedExceptionResult checkedException = RecoverableExceptionChecker.Check(ex);
                            if (!checkedException.Recoverable)
                            {
                                throw;
                            }
                            Trace.Out().Warning(ex.Message);
                            RecoverableExceptionChecker.PublishError(checkedException, StateEventAggregator.Default);
                            // Rebuilding with an empty list keeps the panel from showing the
                            // previous selection's history after a recoverable failure.
                            SetLinuxDeploymentHistoryState(Array.Empty<NixDeploymentHistoryViewItem>());
                        }
                    }, token);
        }


        /// <summary>
        /// Windows counterpart of the Linux history loader, with the same token handling and the
        /// same empty-list fallback.
        /// </summary>
        internal Task ShowDeploymentHistoryItemsForSelectedWindowsMachinesAsync(
            IReadOnlyCollection<Machine> selectedMachines, DeploymentHistoryView deploymentHistoryView, CancellationToken token)
        {
            return
                _selectedMachineItemLoadGuard.RunAsync(
                    async () =>
                    {
                        try
                        {
                            IReadOnlyList<DeploymentHistoryViewItem> items = await deploymentHistoryView.CreateDeploymentHistoryViewItemsAsync(selectedMachines).ConfigureAwait(true);

                            // The panel is built only after all items are created, so a failure
                            // while creating items never leaves it half filled.
                            SetWindowsDeploymentHistoryState(items);

                        }
                        catch (Exception ex)
                        {
                            CheckedExceptionResult checkedException = RecoverableExceptionChecker.Check(ex);
                            if (!checkedException.Recoverable)
                            {
                                throw;
                            }
                            Trace.Out().Warning(ex.Message);
                            RecoverableExceptionChecker.PublishError(checkedException, StateEventAggregator.Default);
                            SetWindowsDeploymentHistoryState(Array.Empty<DeploymentHistoryViewItem>());
                        }
                    }, token);

        }


        /// <summary>
        /// Loads hardware for the given category. On a recoverable failure the panel is rebuilt
        /// empty, and that rebuild is awaited just as on success.
        /// </summary>
        internal Task ShowHardwareForSelectedMachinesAsync(IReadOnlyCollection<Machine> selectedMachines, string hardwareCategory)
        {
            return _selectedMachineItemLoadGuard.RunAsync(async () =>
                        {
                            try
                            {
                                IReadOnlyList<DetectedHardware> hardware = await DeviceAssetController.FindAllHardwareAssetsAsync(selectedMachines, hardwareCategory).ConfigureAwait(true);

                                await SetHardwareStateAsync(hardware).ConfigureAwait(true);
                            }
                            catch (Exception ex)
                            {
                                var checkedException = RecoverableExceptionChecker.Check(ex);
                                if (!checkedException.Recoverable)
                                {
                                    throw;
                                }
                                Trace.Out().Warning(ex.Message);
                                RecoverableExceptionChecker.PublishError(checkedException, StateEventAggregator.Default);
                                await SetHardwareStateAsync(Array.Empty<DetectedHardware>()).ConfigureAwait(true);

                            }
                        }, CancellationToken.None);
        }

        internal static void ShowHelp()
        {
            HelpController.ShowHelp(HelpTopicIds.ViewingManagedMachines);
        }

        /// <summary>
        /// Linux patches come from the Nix patch controller, which takes no download path, unlike
        /// the Windows loader.
        /// </summary>
        internal Task ShowPatchesForSelectedLinuxMachinesAsync(IReadOnlyCollection<Machine> selectedMachines)
        {
            return
                _selectedMachineItemLoadGuard.RunAsync(
                    async () =>
                    {
                        try
                        {
                            IReadOnlyCollection<MELRERO.UI.Controllers.Nix.DetectedPatchDetailComposite> patches =
                                await MELRERO.UI.Controllers.Nix.DetectedPatchesController.FindAllDetectedPatchItemsAsync(selectedMachines, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
                            SetLinuxPatchesState(patches);
                        }
                        catch (Exception ex)
                        {
                            CheckedExceptionResult checkedException = RecoverableExceptionChecker.Check(ex);
                            if (!checkedException.Recoverable)
                            {
                                throw;
                            }
                            Trace.Out().Warning(ex.Message);
                            RecoverableExceptionChecker.PublishError(checkedException, StateEventAggregator.Default);
                            SetLinuxPatchesState(Array.Empty<MELRERO.UI.Controllers.Nix.DetectedPatchDetailComposite>());
                        }
                    }, CancellationToken.None);
        }

        /// <summary>
        /// The caller's download path is forwarded to the patch controller together with the
        /// selection.
        /// </summary>
        internal Task ShowPatchesForSelectedWindowsMachinesAsync(IReadOnlyCollection<Machine> selectedMachines, string downloadPath)
        {
            return
                _selectedMachineItemLoadGuard.RunAsync(
                    async () =>
                    {
                        try
                        {
                            IReadOnlyCollection<MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite> patches =
                                await MELRERO.UI.Controllers.Machines.DetectedPatchesController.FindAllDetectedPatchItemsAsync(selectedMachines, downloadPath, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
                            SetWindowsPatchesState(patches);
                        }
                        catch (Exception ex)
                        {
                            CheckedExceptionResult checkedException = RecoverableExceptionChecker.Check(ex);
                            if (!checkedException.Recoverable)
                            {
                                throw;
                            }
                            Trace.Out().Warning(ex.Message);
                            RecoverableExceptionChecker.PublishError(checkedException, StateEventAggregator.Default);
                            SetWindowsPatchesState(Array.Empty<MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite>());
                        }
                    }, CancellationToken.None);
        }

        /// <summary>
        /// Follows the same load-or-empty pattern as the other detail loaders, using the software
        /// asset controller.
        /// </summary>
        internal Task ShowSoftwareForSelectedMachinesAsync(IReadOnlyCollection<Machine> selectedMachines)
        {
            return
                _selectedMachineItemLoadGuard.RunAsync(
                    async () =>
                    {
                        try
                        {
                            IReadOnlyList<DetectedSoftwareItem> soft = await SoftwareAssetController.FindAllSoftwareAssetsAsync(selectedMachines, CancellationToken.None).ConfigureAwait(true);
                            SetSoftwareState(soft);
                        }
                        catch (Exception ex)
                        {
                            CheckedExceptionResult checkedException = RecoverableExceptionChecker.Check(ex);
                            if (!checkedException.Recoverable)
                            {
                                throw;
                            }
                            Trace.Out().Warning(ex.Message);
                            RecoverableExceptionChecker.PublishError(checkedException, StateEventAggregator.Default);
                            SetSoftwareState(Array.Empty<DetectedSoftwareItem>());
                        }
                    }, CancellationToken.None);
        }

        /// <summary>
        /// Counts come from the filtered view items, not the full cache, so an active smart filter
        /// changes the reported numbers. The agentless figure is derived: with 10 rows of which 7
        /// have an agent, agent is 7 and agentless is 3.
        /// </summary>
        private void CountMachines()
        {
            StateEventAggregator.Send(new BulkTelemetryMetricMessage(new[] {
                new TelemetryMetricMessage("machines.count", _machines.ViewItems.Count),
            }));

            int agentsCount = _machines.ViewItems.Count(m => m.HasAgent);
            int noAgentsCount = _machines.ViewItems.Count - agentsCount;
            // Counts are formatted with the invariant culture so the telemetry values do not vary
            // with the user's locale.
            StateEventAggregator.Send(new TelemetryMessage(TelemetryCategory.Usage, "machine.counts", new Dictionary<string, string>{
                { "agentless", noAgentsCount.ToString(CultureInfo.InvariantCulture) },
                { "agent", agentsCount.ToString(CultureInfo.InvariantCulture) },
                { "windowsMachines", _machines.ViewItems.Count(m => m.IsWindowsOrUnknownMachine()).ToString(CultureInfo.InvariantCulture) },
                { "linuxMachines", _machines.ViewItems.Count(m => m.IsLinuxMachine()).ToString(CultureInfo.InvariantCulture) },
                { "linuxMachinesWithScanResults", _machines.ViewItems.Count(m => m.HasLinuxPatchScan()).ToString(CultureInfo.InvariantCulture) },
            }));
        }

        /// <summary>
        /// Only the hardware builder is asynchronous, which is why the hardware loader awaits its
        /// state call.
        /// </summary>
        private Task SetHardwareStateAsync(IReadOnlyCollection<DetectedHardware> hardwareAssets)
        {
            return _view.BuildHardwareViewAsync(hardwareAssets);
        }

        /// <summary>
        /// This and the remaining setters pass the items straight to the matching view builder.
        /// </summary>
        private void SetLinuxDeploymentHistoryState(IReadOnlyCollection<NixDeploymentHistoryViewItem> nixDeploymentHistoryViewItems)
        {
            _view.BuildLinuxDeploymentHistoryView(nixDeploymentHistoryViewItems);
        }

        private void SetLinuxPatchesState(IReadOnlyCollection<MELRERO.UI.Controllers.Nix.DetectedPatchDetailComposite> patches)
        {
            _view.BuildLinuxPatchesView(patches);
        }

        private void SetSoftwareState(IReadOnlyCollection<DetectedSoftwareItem> softwareAssets)
        {
            _view.BuildSoftwareView(softwareAssets);
        }

        private void SetWindowsDeploymentHistoryState(IReadOnlyCollection<DeploymentHistoryViewItem> deploymentHistoryViewItems)
        {
            _view.BuildWindowsDeploymentHistoryView(deploymentHistoryViewItems);
        }

        private void SetWindowsPatchesState(IReadOnlyCollection<MELRERO.UI.Controllers.Patches.DetectedPatchDetailComposite> patches)
        {
            _view.BuildWindowsPatchesView(patches);
        }
    }
}
