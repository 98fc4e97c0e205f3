/*
 * Presents a loaded patch scan. BindScanAsync builds a PatchScanViewModel and fills the full
 * machine set, ApplySmartFilterChangedAsync narrows that set into the filtered view, and the query
 * methods read the model to select patches and machines for the UI. Every read and write of _model
 * and _allMachines passes through one static AsyncLock, so these steps are serialized across all
 * presenter instances. Policy actions go through a PolicyTaskPresenter that is loaded on first use
 * or reloaded when policy definitions are refreshed. Several queries log a warning and return an
 * empty result when no model is loaded.
 */
using MELRERO.BusinessObjects.Patch;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.SmartFilters;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Log = MELRERO.Core.Diagnostics.Trace;
using Res = MELRERO.Protect.Forms.FormResources;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// Listens for RefreshItemsMessage so policy definitions can be reloaded while the view is
    /// open.
    /// </summary>
    internal sealed class PatchScanSummaryPresenter : SummaryPresenter, IListener<RefreshItemsMessage>
    {
        /// <summary>
        /// Because this field is static, every presenter of this type shares one guard, which
        /// orders model swaps, machine-set changes and model reads.
        /// </summary>
        private static readonly AsyncLock _loadGuard = new AsyncLock(true, true);

        /// <summary>
        /// Holds the full machine set of the bound scan and is the source the smart filter runs
        /// against. BindScanAsync replaces it whole and ClearModel empties it.
        /// </summary>
        private readonly HashSet<Machine> _allMachines = new HashSet<Machine>();
        private readonly MachineFilterSet _machines;
        private readonly PatchScanSummaryView _view;
        private PatchScanViewModel _model;
        private PolicyTaskPresenter _taskPresenter;

        internal PatchScanSummaryPresenter(PatchScanSummaryView view, SmartFilterPresenter smartFilterPresenter)
            : base(view, smartFilterPresenter)
        {
            _view = view;

            // The filter set wraps _allMachines and admits only machines that
            // IsWindowsOrUnknownMachine accepts.
            _machines = new MachineFilterSet(_allMachines, MachineExtensions.IsWindowsOrUnknownMachine);
            // This subscription is paired with StopListening in Dispose, so the aggregator stops
            // delivering messages once the presenter is disposed.
            StateEventAggregator.Subscribe(this);
        }

        internal MachineFilterSet ViewMachines => _machines;

        protected override void Dispose(bool disposing)
        {
            StopListening();
            base.Dispose(disposing);
        }

        public async void Receive(RefreshItemsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Only policy-definition refreshes are handled. The new task presenter is assigned
            // only after loading completes, so callers keep using the old one until then.
            if (receivedEvent.NamedItem == NamedItem.PolicyDefinitions)
            {
                var taskPresenter = await LoadPolicyTaskPresenterAsync().ConfigureAwait(false);

                _taskPresenter = taskPresenter;
            }
        }

        internal Task ApplySmartFilterChangedAsync()
        {
            return _loadGuard.RunAsync(
                async () =>
                {
                    var filterGroup = CurrentSmartFilter;
                    // A missing filter is only logged, and the query still runs with the null
                    // group.
                    if (filterGroup == null)
                        Log.Out().Error("this shouldn't be null");

                    // ConfigureAwait(true) keeps the continuation on the captured context for
                    // ReplaceViewItems.
                    var machines = await SmartFilterQuery.ExecuteAsync(_allMachines, filterGroup).ConfigureAwait(true);

                    _machines.ReplaceViewItems(machines);
                });
        }

        internal async Task<PatchScanViewModel> BindScanAsync(int scanId, CancellationToken cancellationToken)
        {
            using (TelemetryTracker.StartOperation("load.data.patchScanView.model"))
            {
                // The model is built before the guard is taken, so a slow build does not hold the
                // lock. Only the swap below is serialized with readers.
                var model = await PatchScanViewModel
                    .BuildAsync(scanId, true, StateEventAggregator.Default, cancellationToken)
                    .ConfigureAwait(false);

                // _model and _allMachines are replaced together under the guard, so FindModelAsync
                // or a filter pass never sees the new model paired with the old machines.
                _loadGuard.Run(
                    () =>
                    {
                        _model = model;

                        _allMachines.Clear();
                        _allMachines.UnionWith(model.ScannedMachinesWithDetail);
                    }, cancellationToken);

                return model;
            }
        }

        internal async Task<IReadOnlyDictionary<string, bool>> BuildListeningAgentBasedOnPolicyMapAsync()
        {
            // Loads the task presenter on first use. Later calls reuse it until a policy refresh
            // replaces it.
            if (_taskPresenter is null)
            {
                _taskPresenter = await LoadPolicyTaskPresenterAsync().ConfigureAwait(true);
            }

            return _taskPresenter.BuildListeningAgentMap();
        }

        internal void ClearModel()
        {
            // Clears both fields under the guard, matching the paired update in BindScanAsync.
            _loadGuard.Run(() =>
            {
                _model = null;

                _allMachines.Clear();
            });
        }

        internal async Task DisplayErrorsAsync(IWin32Window owner)
        {
            var model = await FindModelAsync(CancellationToken.None).ConfigureAwait(true);
            // With no scan loaded there is nothing to show, so the method returns without a
            // dialog.
            if (model is null)
                return;

            // Errors are joined one per line, and the title is built from the XPrefixResults_1
            // format with the scan name.
            Errors.Display(owner, model.Errors.FormatByNewLines(),
                string.Format(CultureInfo.CurrentCulture, Res.XPrefixResults_1, model.Name));
        }

        internal void ExportSelectedPatches(DetectedPatchesView uxPatches)
        {
            // Exports the given control's grid in Excel format and does not need a loaded model.
            GridExportPresenter.ExportPatches(_view, uxPatches.Grid, GridExportType.Excel);
        }

        internal async Task<IReadOnlyList<Machine>> FilterMachinesByTargetServicePackAsync(
            IReadOnlyCollection<Machine> candidateMachines,
            InstallableServicePack targetServicePack)
        {
            var model = await FindModelAsync(CancellationToken.None).ConfigureAwait(true);
            if (model is null)
            {
                Log.Out().Warning("No model loaded.");
                return Array.Empty<Machine>();
            }

            // The model filters the candidates for the target service pack, using DownloadPath and
            // the default aggregator.
            return await model.FilterMachinesByTargetServicePackAsync(targetServicePack,
                candidateMachines, DownloadPath, StateEventAggregator.Default).ConfigureAwait(true);
        }

        internal async Task<int> FindCurrentScanIdAsync()
        {
            // Returns the loaded model's scan id, or -1 when none is loaded.
            return (await FindModelAsync(CancellationToken.None).ConfigureAwait(true))?.Id ?? -1;
        }

        internal async Task<(PatchComposite Patch, IReadOnlyList<Machine> Installed, IReadOnlyList<Machine> Missing)>
            FindPatchCompositeAsync(DetectedPatchDetailComposite patch, IReadOnlyCollection<Machine> machines)
        {
            // The model is not null-checked here; with no scan loaded the installed and missing
            // lookups return empty lists.
            var model = await FindModelAsync(CancellationToken.None).ConfigureAwait(true);

            // All three lookups start before any is awaited, so they run concurrently. Reading
            // Result after WhenAll does not block.
            var findPatchComposite = FindPatchCompositeAsync(patch.Patch);
            var findInstalled = SelectInstalledMachinesAsync(model, machines, patch);
            var findMissing = SelectMissingMachinesAsync(model, machines, patch);

            await Task.WhenAll(findPatchComposite, findInstalled, findMissing).ConfigureAwait(false);

            return (findPatchComposite.Result, findInstalled.Result, findMissing.Result);
        }

        /// <summary>
        /// Uses _taskPresenter as it stands. It must already have been loaded by
        /// FindPolicyCountAsync, BuildListeningAgentBasedOnPolicyMapAsync or a policy refresh.
        /// </summary>
        internal IReadOnlyList<Policy> FindPolicies(HashSet<string> policyNames)
            => _taskPresenter.FindPolicies(policyNames);

        internal async Task<int> FindPolicyCountAsync()
        {
            if (_taskPresenter is null)
            {
                _taskPresenter = await LoadPolicyTaskPresenterAsync().ConfigureAwait(false);
            }

            return _taskPresenter.PolicyCount;
        }

        /// <summary>
        /// Has the same precondition as FindPolicies: _taskPresenter must already be loaded.
        /// </summary>
        internal Task ParseAndSendCommandAsync(PolicyTaskMessage selectedAction)
            => _taskPresenter.ParseAndSendCommandAsync(selectedAction);

        internal async Task<IReadOnlyList<DetectedPatchDetailComposite>> SelectDetectedPatchesByProductAsync(
            IReadOnlyCollection<Machine> selectedMachines, string productName)
        {
            var model = await FindModelAsync(CancellationToken.None).ConfigureAwait(true);
            if (model is null)
            {
                Log.Out().Warning("No model loaded.");
                return Array.Empty<DetectedPatchDetailComposite>();
            }

            return await model.SelectProductLevelInfoByNameAsync(selectedMachines, productName, DownloadPath,
                StateEventAggregator.Default).ConfigureAwait(true);
        }

        internal async Task<IReadOnlyCollection<DetectedPatchDetailComposite>> SelectDetectedPatchesForMachinesAsync(
            IReadOnlyCollection<Machine> selectedMachines)
        {
            var model = await FindModelAsync(CancellationToken.None).ConfigureAwait(true);
            if (model is null)
            {
                Log.Out().Warning("No model loaded.");
                return Array.Empty<DetectedPatchDetailComposite>();
            }

            // An empty selection returns early without querying the model.
            if (selectedMachines.Count is 0)
            {
                Log.Out().Verbose("No machines selected.");
                return Array.Empty<DetectedPatchDetailComposite>();
            }

            return await model.SelectDetectedPatchesForMachinesAsync(selectedMachines, DownloadPath,
                StateEventAggregator.Default).ConfigureAwait(true);
        }

        internal async Task<int[]> SelectScannedMachineIdsAsync()
        {
            var model = await FindModelAsync(CancellationToken.None).ConfigureAwait(true);
            if (model is null)
            {
                Log.Out().Warning("No model loaded.");
                return Array.Empty<int>();
            }

            // A machine without a ScanMachineId contributes 0. For example, ids 12 and null give
            // [12, 0].
            return model.ScannedMachinesWithDetail.Select(m => m.ScanMachineId.GetValueOrDefault()).ToArray();
        }

        private Task<PatchScanViewModel> FindModelAsync(CancellationToken cancellationToken)
        {
            // Reading _model through the guard waits out any swap in progress in BindScanAsync or
            // ClearModel.
            return _loadGuard.RunAsync(() => Task.FromResult(_model), cancellationToken);
        }

        private static async Task<IReadOnlyList<Machine>> SelectInstalledMachinesAsync(PatchScanViewModel model,
            IReadOnlyCollection<Machine> machines, DetectedPatchDetailComposite patch)
        {
            // Each returned machine gets the Installed label. These are the same Machine instances
            // passed in by the caller, so the label is set on the caller's objects.
            var installedMachines = await SelectMachinesAsync(model, machines, patch,
                DetectedPatchDetailComposite.IsFoundPatchOrInformationalItem).ConfigureAwait(false);
            foreach (var installedMachine in installedMachines)
            {
                installedMachine.SourceQuery = Res.Installed;
            }
            return installedMachines;
        }

        private static async Task<IReadOnlyList<Machine>> SelectMachinesAsync(PatchScanViewModel model,
            IReadOnlyCollection<Machine> machines, IKeyedType<DetectedPatchKey> patch, Func<DetectedPatchDetail, bool> selector)
        {
            // A null model yields an empty list, which covers FindPatchCompositeAsync calling this
            // with no scan loaded.
            if (model is null)
            {
                Log.Out().Warning("No model loaded.");
                return Array.Empty<Machine>();
            }

            // The selector decides which detail counts as a match, either found items or missing
            // items.
            var matchingPatch = await model.FindPatchAsync(machines,
                DownloadPath, patch, selector, StateEventAggregator.Default).ConfigureAwait(false);

            // Input machines keep their order and are kept only if the matching detail contains
            // their ManagedMachineId. No matching detail gives an empty list.
            return matchingPatch is null
                ? Array.Empty<Machine>()
                : machines.Where(machine => matchingPatch.ContainsManagedMachine(machine.ManagedMachineId))
                    .AsReadOnlyList();
        }

        private static async Task<IReadOnlyList<Machine>> SelectMissingMachinesAsync(PatchScanViewModel model,
            IReadOnlyCollection<Machine> machines, DetectedPatchDetailComposite patch)
        {
            var missingMachines = await SelectMachinesAsync(model, machines, patch,
                DetectedPatchDetailComposite.IsMissingPatchOrServicePack).ConfigureAwait(false);
            foreach (var missingMachine in missingMachines)
            {
                // Service packs are labelled as product-level missing, and other patches as
                // plainly missing.
                missingMachine.SourceQuery = patch.IsServicePack ? Res.ProductLevelMissing : Res.Missing;
            }

            return missingMachines;
        }
    }
}
