/*
 * Shows five grids of stored records (patch scans, deployments, asset scans, power-status scans
 * and this console's script runs) and lets the user delete selected rows or every row in a grid.
 * LoadControlAsync wires the toolbar buttons and starts the first load. LoadItemsAsync fetches
 * events and script results together. CreateViewItemsAndBuildViewAsync sorts them into per-grid
 * lists and posts BuildView, which restores the tab pages the client's permissions allow and binds
 * each grid. Each delete goes through ManualDatabaseMaintenancePresenter; if it reports success,
 * the control publishes refresh messages and reloads everything through the same path. The _*Store
 * fields hold the lists last bound, and the delete-all buttons read them.
 */
#pragma warning disable SA1402
#pragma warning disable SA1636
#pragma warning disable SA1649

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Console user control for controlling (deleting) patch scans, asset scans and deployment events.
    /// </summary>
    public sealed partial class ManualDatabaseMaintenance : STUserControl
    {
        /// <summary>
        /// Row-count limit for best-fitting columns: a list of 499 rows is fitted, one of 500 or
        /// more is bound without fitting.
        /// </summary>
        private const int BestFitCountMax = 500;

        /// <summary>
        /// Tab positions handed to InsertPage when BuildView puts a page back; ScanPatch is 0,
        /// Deployment 1, ScanAsset 2, ScanPower 4 and ScriptRuns 5.
        /// </summary>
        private const int Deployment = 1;
        private const int ScanAsset = 2;

        private const int ScanPatch = 0;

        private const int ScanPower = 4;

        private const int ScriptRuns = 5;

        /// <summary>
        /// Asset-scan rows last bound by SetAssetScans. It starts as an empty array, so a
        /// delete-all before the first load gets an empty list rather than null.
        /// </summary>
        private IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> _assetScanStore = Array.Empty<ScanItem>();

        /// <summary>
        /// Deployment rows last bound by SetDeployments; the delete-all deployments handler reads
        /// this field when it is clicked.
        /// </summary>
        private IReadOnlyList<MELRERO.UI.Controllers.Deploy.DeploymentItem> _deploymentStore = Array.Empty<MELRERO.UI.Controllers.Deploy.DeploymentItem>();

        // Stores the full result set in case we need to delete all items.
        private IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> _patchScanStore = Array.Empty<MELRERO.UI.Controllers.Scans.ScanItem>();

        /// <summary>
        /// Power-status rows last bound by SetPowerStatusScans; starts empty for the same reason as
        /// the other stores.
        /// </summary>
        private IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> _powerStatusScanStore = Array.Empty<MELRERO.UI.Controllers.Scans.ScanItem>();

        /// <summary>
        /// Script runs last bound by SetScriptRuns, already filtered to this console's completed
        /// runs.
        /// </summary>
        private IReadOnlyList<MELRERO.UI.Controllers.CalmeRios.PowerShellResultItem> _scriptRunStore = Array.Empty<MELRERO.UI.Controllers.CalmeRios.PowerShellResultItem>();

        /// <summary>
        /// Creates the controls and wires mouse, key and selection handlers to each grid. It then
        /// removes all five tab pages, so a page is visible only after BuildView puts it back.
        /// </summary>
        public ManualDatabaseMaintenance() {
            InitializeComponent();
            // Subscribe the context menu to the right click mouse event.
            this.gdScanPatch.MouseUp += TlScanPatchMouseUp;
            // The Apps (context-menu) key opens the same popup as a right click.
            this.gdScanPatch.KeyUp += TlScanPatchKeyUp;
            this.gdScanAsset.MouseUp += TlScanAssetMouseUp;
            this.gdScanAsset.KeyUp += TlScanAssetKeyUp;
            this.gdScanPowerStatus.MouseUp += TlScanPowerStatusMouseUp;
            this.gdScanPowerStatus.KeyUp += TlScanPowerStatusKeyUp;
            this.gdDeployments.MouseUp += TlDeploymentMouseUp;
            this.gdDeployments.KeyUp += TlDeploymentKeyUp;
            this.gdScriptRuns.MouseUp += TlScriptRunsMouseUp;
            this.gdScriptRuns.KeyUp += TlScriptRunsKeyUp;

            // Selection handlers keep each delete-selected button enabled only while its grid has
            // at least one selected row.
            this.gvDeployments.SelectionChanged += GvDeploymentsSelectionChanged;
            this.gvScanPatch.SelectionChanged += TlScanPatchSelectionChanged;
            this.gvScanAsset.SelectionChanged += TlScanAssetSelectionChanged;
            this.gvScanPowerStatus.SelectionChanged += TlScanPowerStatusSelectionChanged;
            this.gvScriptRuns.SelectionChanged += TlScriptRunsSelectionChanged;

            // All pages start removed; the BuildXxxView methods put each one back, or keep it out,
            // according to ClientPermissions.
            this.navManageItems.RemovePages(new List<XtraTabPage> {
                tpScanPatch, tpDeployment, tpScanAsset, tpScanPowerStatus, tpScriptRuns
            });
        }

        /// <summary>
        /// Applies the default appearance and column values to each grid before loading its saved
        /// layout, so a stored layout overrides the defaults.
        /// </summary>
        protected override void LoadLayout() {
            this.gdScanPatch.SetDefaultAppearance();
            this.gdScanPatch.SetDefaultColumnValues();
            this.gdDeployments.SetDefaultAppearance();
            this.gdDeployments.SetDefaultColumnValues();
            this.gdScanAsset.SetDefaultAppearance();
            this.gdScanAsset.SetDefaultColumnValues();
            this.gdScanPowerStatus.SetDefaultAppearance();
            this.gdScanPowerStatus.SetDefaultColumnValues();
            this.gdScriptRuns.SetDefaultAppearance();
            this.gdScriptRuns.SetDefaultColumnValues();

            // Each grid loads its layout from its own LayoutConfigurationStore entry.
            this.gdScanPatch.LoadLayout(LayoutConfigurationStore.ManageItemsPatchScans);
            this.gdScanAsset.LoadLayout(LayoutConfigurationStore.ManageItemsAssetScans);
            this.gdDeployments.LoadLayout(LayoutConfigurationStore.ManageItemsDeployments);
            this.gdScanPowerStatus.LoadLayout(LayoutConfigurationStore.ManageItemsPowerStatusScans);
            this.gdScriptRuns.LoadLayout(LayoutConfigurationStore.ManageItemsScriptRuns);
        }

        /// <summary>
        /// Saves the current layout of each of the five grids.
        /// </summary>
        protected override void SaveLayout() {
            this.gdDeployments.SaveLayout();
            this.gdScanPatch.SaveLayout();
            this.gdScanAsset.SaveLayout();
            this.gdScanPowerStatus.SaveLayout();
            this.gdScriptRuns.SaveLayout();
        }

        /// <summary>
        /// Sets the tab icons and binds the grid columns to item properties.
        /// </summary>
        protected override void SetResources() {
            this.tpScanPatch.SetImage(SvgImages.PatchScan);
            this.tpDeployment.SetImage(SvgImages.PatchBandageGreen);
            this.tpScanAsset.SetImage(SvgImages.AssetScan);
            this.tpScanPowerStatus.SetImage(SvgImages.PowerGreenCheck);
            this.tpScriptRuns.SetImage(SvgImages.PowerShell);

            // Column FieldNames are set here, in code, rather than in the designer file.
            this.SetColumnFieldNames();
        }

        /// <summary>
        /// Called once to start the control. Each call subscribes another handler to every delete
        /// button, so a second call would run each delete twice per click. The delete-selected
        /// lambdas read the grid selection at click time.
        /// </summary>
        internal async Task LoadControlAsync() {
            this.btnDeploymentDeleteSelected.ItemClick += async (sender, args) =>
                                                          await
                                                              this.DeleteDeploymentsAsync(this.GetSelectedDeployments(), CancellationToken.None)
                                                                  .ConfigureAwait(true);

            // The delete-all lambdas read the store field when clicked, not when subscribed, so
            // after a reload they act on the latest bound list.
            this.btnDeploymentDeleteAll.ItemClick += async (sender, args)
                                                     => await this.DeleteAllDeploymentsAsync(this._deploymentStore, CancellationToken.None)
                                                            .ConfigureAwait(true);

            this.btnScanAssetDeleteSelected.ItemClick += async (sender, args) =>
                                                         await this.DeleteAssetScansAsync(this.GetSelectedAssetScans(), CancellationToken.None)
                                                             .ConfigureAwait(true);

            this.btnScanAssetDeleteAll.ItemClick += async (sender, args)
                                                    => await this.DeleteAllAssetScansAsync(this._assetScanStore, CancellationToken.None)
                                                           .ConfigureAwait(true);

            this.btnScanPatchDeleteSelected.ItemClick += async (sender, args) =>
                                                         await
                                                             this.DeletePatchScansAsync(this.GetSelectedPatchScans(), CancellationToken.None)
                                                                 .ConfigureAwait(true);

            this.btnScanPatchDeleteAll.ItemClick += async (sender, args)
                                                    => await this.DeleteAllPatchScansAsync(this._patchScanStore, CancellationToken.None)
                                                           .ConfigureAwait(true);

            this.btnScanPowerStatusDeleteSelected.ItemClick += async (sender, args) =>
                                                               await
                                                                   this.DeletePowerStatusScansAsync(this.GetSelectedPowerStatusScans(),
                                                                                          CancellationToken.None)
                                                                       .ConfigureAwait(true);

            this.btnScanPowerStatusDeleteAll.ItemClick += async (sender, args) =>
                                                          await this.DeleteAllPowerStatusScansAsync(this._powerStatusScanStore,
                                                                                                    CancellationToken.None)
                                                              .ConfigureAwait(true);

            this.btnScriptRunsDeleteSelected.ItemClick += async (sender, args) =>
                                                          await this.DeleteScriptRunsAsync(this.GetSelectedScriptRuns(), CancellationToken.None)
                                                              .ConfigureAwait(true);

            this.btnScriptRunsDeleteAll.ItemClick += async (sender, args)
                                                     => await this.DeleteAllScriptRunsAsync(this._scriptRunStore, CancellationToken.None)
                                                            .ConfigureAwait(true);

            // Default bar options are applied to bar1 through bar5 only.
            STBarManager.SetDefaultOptions(this.bar1);
            STBarManager.SetDefaultOptions(this.bar2);
            STBarManager.SetDefaultOptions(this.bar3);
            STBarManager.SetDefaultOptions(this.bar4);
            STBarManager.SetDefaultOptions(this.bar5);
            // The first load passes no completion callback; BuildView skips a null callback.
            await this.RefreshViewAsync(null, CancellationToken.None)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Stores the callback for BuildView to invoke after the grids are rebound, then starts a
        /// full reload. A later reload triggered by a delete reuses the stored callback.
        /// </summary>
        internal Task RefreshViewAsync(Action viewCompleteCallback, CancellationToken cancellationToken) {
            this._viewCompleteCallback = viewCompleteCallback;
            return this.LoadItemsAsync(cancellationToken);
        }

        /// <summary>
        /// The asset-scan page is put back at position ScanAsset with no permission check, unlike
        /// the other pages.
        /// </summary>
        private void BuildAssetScanView(IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> scans) {
            this.navManageItems.InsertPage(ScanAsset, this.tpScanAsset);
            this.SetAssetScans(scans);
        }

        /// <summary>
        /// The deployment page is shown only when ClientPermissions.CanDeploy; otherwise it is
        /// removed and its grid and store are left unchanged.
        /// </summary>
        private void BuildPatchDeploymentView(IReadOnlyList<MELRERO.UI.Controllers.Deploy.DeploymentItem> deployments) {
            if (ClientPermissions.CanDeploy) {
                this.navManageItems.InsertPage(Deployment, this.tpDeployment);
                this.SetDeployments(deployments);
            }
            else {
                this.navManageItems.RemovePage(this.tpDeployment);
            }
        }

        /// <summary>
        /// The patch-scan page needs CanScan; without it the page is removed and _patchScanStore
        /// keeps its previous value, which starts as empty.
        /// </summary>
        private void BuildPatchScanView(IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> scans) {
            if (ClientPermissions.CanScan) {
                this.navManageItems.InsertPage(ScanPatch, this.tpScanPatch);
                this.SetPatchScans(scans);
            }
            else {
                this.navManageItems.RemovePage(this.tpScanPatch);
            }
        }

        /// <summary>
        /// Power-status scans use the same CanScan check as patch scans.
        /// </summary>
        private void BuildPowerStatusScanView(IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> scans) {
            if (ClientPermissions.CanScan) {
                this.navManageItems.InsertPage(ScanPower, this.tpScanPowerStatus);
                this.SetPowerStatusScans(scans);
            }
            else {
                this.navManageItems.RemovePage(this.tpScanPowerStatus);
            }
        }

        /// <summary>
        /// Script runs are tied to CanDeploy rather than CanScan.
        /// </summary>
        private void BuildScriptRunsView(IReadOnlyList<PowerShellResultItem> runs) {
            if (ClientPermissions.CanDeploy) {
                this.navManageItems.InsertPage(ScriptRuns, this.tpScriptRuns);
                this.SetScriptRuns(runs);
            }
            else {
                this.navManageItems.RemovePage(this.tpScriptRuns);
            }
        }

        /// <summary>
        /// Runs through Post, so it touches the grids from the posting context. Pages are rebuilt
        /// in a fixed order, and the completion callback runs only after all five are bound.
        /// </summary>
        private void BuildView(ManageItemsViewState state) {
            this.BuildPatchScanView(state.PatchScanItems);
            this.BuildPatchDeploymentView(state.DeploymentItems);
            this.BuildAssetScanView(state.AssetScanItems);
            this.BuildPowerStatusScanView(state.PowerStatusItems);
            this.BuildScriptRunsView(state.ScriptRunItems);
            // The callback is whatever RefreshViewAsync last stored and may be null.
            this._viewCompleteCallback?.Invoke();
        }

        /// <summary>
        /// Splits the loaded events into per-grid lists and keeps only this console's completed
        /// script runs. The result is handed to BuildView as one ManageItemsViewState.
        /// </summary>
        private async Task CreateViewItemsAndBuildViewAsync(IReadOnlyList<EventSummary> scansAndDeployments,
                                                               IReadOnlyList<MELRERO.UI.Controllers.CalmeRios.PowerShellResultItem> scriptResults,
                                                               CancellationToken cancellationToken)
        {
            var assetScanItems = new List<MELRERO.UI.Controllers.Scans.ScanItem>();
            var powerStatusScanItems = new List<MELRERO.UI.Controllers.Scans.ScanItem>();
            var patchScanItems = new List<MELRERO.UI.Controllers.Scans.ScanItem>();
            var deploymentItems = new List<MELRERO.UI.Controllers.Deploy.DeploymentItem>();
            var scriptRunItems = new List<MELRERO.UI.Controllers.CalmeRios.PowerShellResultItem>();

            foreach (EventSummary item in scansAndDeployments) {
                // Every item gets its date converted to local time once, deployments included,
                // before the item is wrapped.
                DateTime localScanDate = item.ScanDate.ToLocalTime();
                if (item.ItemType == EventType.Scan) {
                    // Scan events go to a list by ScanType. Any ScanType not listed here is
                    // dropped, so it appears in no grid.
                    switch (item.ScanType) {
                        case ScanType.AssetScan:
                            assetScanItems.Add(new MELRERO.UI.Controllers.Scans.ScanItem(item, localScanDate));
                            break;

                        case ScanType.PowerStatus:
                            powerStatusScanItems.Add(new MELRERO.UI.Controllers.Scans.ScanItem(item, localScanDate));
                            break;

                        // Full and incremental patch scans share the patch-scan grid.
                        case ScanType.Patch:
                        case ScanType.PatchIncremental:
                            patchScanItems.Add(new MELRERO.UI.Controllers.Scans.ScanItem(item, localScanDate));
                            break;
                    }
                }
                else if (item.ItemType == EventType.EmergencyDeployment
                         || item.ItemType == EventType.RegularDeployment)
                {
                    // Emergency and regular deployments share one grid. Events of any other
                    // EventType are skipped.
                    deploymentItems.Add(new MELRERO.UI.Controllers.Deploy.DeploymentItem(item, localScanDate));
                }
            }
            // The console identity is looked up on every reload, to filter script runs by its Id.
            MELRERO.Data.Protect.Console.ConsoleIdentity localConsoleIdentity = await ConsoleController.SelectConsoleIdentityAsync(cancellationToken)
                                                               .ConfigureAwait(false);
            int localConsoleId = localConsoleIdentity.Id;

            // A script result is kept only if IsRun is true and its ConsoleId equals this
            // console's Id. For example, with local Id 3, a run from console 4 or a result with
            // IsRun false is left out.
            scriptRunItems.AddRange(scriptResults.Where(result => result.IsRun && result.ConsoleId == localConsoleId));

            var state = new ManageItemsViewState(patchScanItems, deploymentItems, assetScanItems,
                                                        powerStatusScanItems, scriptRunItems);
            // The awaits above use ConfigureAwait(false), so this may run off the UI thread; the
            // grids are only touched inside BuildView, which is handed to Post.
            this.Post(this.BuildView, state);
        }

        private async Task DeleteAllAssetScansAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> assetScans,
                                                       CancellationToken cancellationToken) {
            // The ids sent out after a "delete all" are every deleted row, not only the selected
            // rows.
            // The presenter returns false when nothing was deleted, for example when the user
            // declines. In that case the view is neither refreshed nor are other views notified.
            if (ManualDatabaseMaintenancePresenter.DeleteAllAssetScans(this, assetScans)) {
                await this.UpdateViewAfterDeleteAsync(SelectScanIds(assetScans), cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Same pattern as asset scans: the ids of every row in the passed store are sent out, and
        /// nothing happens when the presenter returns false.
        /// </summary>
        private async Task DeleteAllDeploymentsAsync(IReadOnlyList<MELRERO.UI.Controllers.Deploy.DeploymentItem> deployments,
                                                        CancellationToken cancellationToken) {
            if (ManualDatabaseMaintenancePresenter.DeleteAllDeployments(this, deployments)) {
                await this.UpdateViewAfterDeleteAsync(SelectScanIds(deployments), cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Deletes every patch scan in the given list. Only on success does it publish the deleted
        /// ids and reload.
        /// </summary>
        private async Task DeleteAllPatchScansAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> scans,
                                                       CancellationToken cancellationToken) {
            if (ManualDatabaseMaintenancePresenter.DeleteAllPatchScans(this, scans)) {
                await this.UpdateViewAfterDeleteAsync(SelectScanIds(scans), cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        private async Task DeleteAllPowerStatusScansAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> powerStatusScans,
                                                             CancellationToken cancellationToken) {
            if (ManualDatabaseMaintenancePresenter.DeleteAllPowerStatusScans(this, powerStatusScans)) {
                await this.UpdateViewAfterDeleteAsync(SelectScanIds(powerStatusScans), cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Script runs are keyed by PowerShellRunResultKey rather than an int id, so this uses the
        /// overload that publishes no MultipleSummaryMessage.
        /// </summary>
        private async Task DeleteAllScriptRunsAsync(IReadOnlyCollection<PowerShellResultItem> runs,
                                                       CancellationToken cancellationToken) {
            if (ManualDatabaseMaintenancePresenter.DeleteAllScriptRuns(this, runs)) {
                await this.UpdateViewAfterDeleteAsync(cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Deletes the given asset scans through the presenter. The ids it publishes come from a
        /// separate read of the grid selection, not from the argument.
        /// </summary>
        private async Task DeleteAssetScansAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> assetscans,
                                                    CancellationToken cancellationToken) {
            // The selection is read before the presenter call.
            IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> selected = this.GetSelectedAssetScans();
            // A false return, for example when nothing is deleted, skips both the messages and the
            // reload.
            if (ManualDatabaseMaintenancePresenter.DeleteAssetScans(this, assetscans)) {
                await this.UpdateViewAfterDeleteAsync(SelectScanIds(selected), cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Same flow as asset scans: the selection is read first, the presenter deletes, and the
        /// selected ids are published on success.
        /// </summary>
        private async Task DeleteDeploymentsAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Deploy.DeploymentItem> deployments,
                                                     CancellationToken cancellationToken) {
            IReadOnlyCollection<MELRERO.UI.Controllers.Deploy.DeploymentItem> selected = this.GetSelectedDeployments();
            if (ManualDatabaseMaintenancePresenter.DeleteDeployments(this, deployments)) {
                await this.UpdateViewAfterDeleteAsync(SelectScanIds(selected), cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Patch-scan version of the delete-selected flow; the ids published are those read from
        /// the grid before the presenter runs.
        /// </summary>
        private async Task DeletePatchScansAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> scans, CancellationToken cancellationToken) {
            IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> selected = this.GetSelectedPatchScans();
            if (ManualDatabaseMaintenancePresenter.DeletePatchScans(this, scans)) {
                await this.UpdateViewAfterDeleteAsync(SelectScanIds(selected), cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Power-status version of the delete-selected flow.
        /// </summary>
        private async Task DeletePowerStatusScansAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> powerStatusScans,
                                                          CancellationToken cancellationToken) {
            IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> selected = this.GetSelectedPowerStatusScans();
            if (ManualDatabaseMaintenancePresenter.DeletePowerStatusScans(this, powerStatusScans)) {
                await this.UpdateViewAfterDeleteAsync(SelectScanIds(selected), cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Deletes the given script runs. On success it refreshes without publishing any deleted
        /// ids.
        /// </summary>
        private async Task DeleteScriptRunsAsync(IReadOnlyCollection<PowerShellResultItem> runs,
                                                    CancellationToken cancellationToken) {
            if (ManualDatabaseMaintenancePresenter.DeleteScriptRuns(this, runs)) {
                await this.UpdateViewAfterDeleteAsync(cancellationToken)
                    .ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Selected rows of the asset grid, typed by their int key; the SelectionChanged and
        /// context-menu handlers also call this.
        /// </summary>
        private IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> GetSelectedAssetScans() {
            return
                this.gdScanAsset.GetSelectedEntities<int, MELRERO.UI.Controllers.Scans.ScanItem>();
        }

        private IReadOnlyCollection<MELRERO.UI.Controllers.Deploy.DeploymentItem> GetSelectedDeployments() {
            return
                this.gdDeployments.GetSelectedEntities<int, MELRERO.UI.Controllers.Deploy.DeploymentItem>();
        }

        private IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> GetSelectedPatchScans() {
            return
                this.gdScanPatch.GetSelectedEntities<int, MELRERO.UI.Controllers.Scans.ScanItem>();
        }

        private IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> GetSelectedPowerStatusScans() {
            return this.gdScanPowerStatus.GetSelectedEntities<int, MELRERO.UI.Controllers.Scans.ScanItem>();
        }

        /// <summary>
        /// Script-run rows use PowerShellRunResultKey as their key type, matching the ToBindingList
        /// call in SetScriptRuns.
        /// </summary>
        private IReadOnlyCollection<PowerShellResultItem> GetSelectedScriptRuns() {
            return
                this.gdScriptRuns
                    .GetSelectedEntities<PowerShellRunResultKey, PowerShellResultItem>();
        }

        /// <summary>
        /// Enables delete-selected only while at least one deployment row is selected; the other
        /// grids use matching handlers.
        /// </summary>
        private void GvDeploymentsSelectionChanged(object sender, SelectionChangedEventArgs e) {
            bool isAny = this.GetSelectedDeployments()
                             .Count > 0;
            this.btnDeploymentDeleteSelected.Enabled = isAny;
        }

        /// <summary>
        /// Starts both fetches before awaiting either, so they run at the same time. It then builds
        /// the view from both results.
        /// </summary>
        private async Task LoadItemsAsync(CancellationToken cancellationToken) {
            // The event query receives the cancellation token; the script-result query is called
            // without one.
            Task<IReadOnlyList<EventSummary>> scansAndDeployments = MELRERO.UI.Controllers.Scans
                                                           .EventSummaryController.FindAllScansAndDeploymentsAsync(cancellationToken);
            Task<IReadOnlyList<PowerShellResultItem>> scriptResults =
                ScriptResultController.FindAllScriptRunsAsync();

            // These lines run before the first await, on the caller's thread. Delete-selected
            // buttons stay disabled until a selection change re-enables them.
            this.btnScanPatchDeleteSelected.Enabled = false;
            this.btnDeploymentDeleteSelected.Enabled = false;
            this.btnScanPowerStatusDeleteSelected.Enabled = false;
            this.btnScanAssetDeleteSelected.Enabled = false;
            this.btnScriptRunsDeleteSelected.Enabled = false;

            // Waits for both fetches. If either fails, its exception surfaces here and the view is
            // not rebuilt.
            await Task.WhenAll(scansAndDeployments, scriptResults)
                    .ConfigureAwait(false);

            // Result does not block here because WhenAll has already completed both tasks.
            await this.CreateViewItemsAndBuildViewAsync(scansAndDeployments.Result, scriptResults.Result,
                                                      cancellationToken)
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// Maps each deployment to the Id of its Summary. For example, rows with summary ids 7 and
        /// 9 give [7, 9]; an empty selection gives an empty array.
        /// </summary>
        private static int[] SelectScanIds(IReadOnlyCollection<MELRERO.UI.Controllers.Deploy.DeploymentItem> selected) {
            return selected
                   .Select(s => s.Summary)
                   .Select(i => i.Id)
                   .ToArray();
        }

        /// <summary>
        /// Same mapping for scan items. These ids are what UpdateViewAfterDeleteAsync publishes in
        /// MultipleSummaryMessage.
        /// </summary>
        private static int[] SelectScanIds(IReadOnlyCollection<MELRERO.UI.Controllers.Scans.ScanItem> selected) {
            return selected
                   .Select(s => s.Summary)
                   .Select(i => i.Id)
                   .ToArray();
        }

        /// <summary>
        /// Stores the list for delete-all, enables delete-all only for a non-empty list, and
        /// rebinds the grid. No best-fit step runs for this grid.
        /// </summary>
        private void SetAssetScans(IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> scanItems) {
            this._assetScanStore = scanItems;
            // With zero rows the delete-all button is disabled, so it cannot be clicked on an
            // empty store.
            bool enabled = scanItems.Count != 0;
            this.btnScanAssetDeleteAll.Enabled = enabled;
            this.gdScanAsset.Bind(scanItems.ToBindingList<int, MELRERO.UI.Controllers.Scans.ScanItem>());
        }

        /// <summary>
        /// Binds each column to a property by nameof, so renaming a property in the item classes
        /// also updates the column binding.
        /// </summary>
        private void SetColumnFieldNames() {
            this.colPatchScanDate.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScanDate);
            this.colPatchScanBy.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScannedBy);
            this.colPatchMachinesScanned.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.MachinesScanned);
            this.colPatchScanName.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScanName);
            this.colPatchExportedOn.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ExportedOn);

            this.colDeploymentDate.FieldName = nameof(DeploymentItem.DeploymentDate);
            this.colDeployedBy.FieldName = nameof(DeploymentItem.DeployedBy);
            this.colMachinesDeployedTo.FieldName = nameof(DeploymentItem.MachinesDeployedTo);
            this.colDeploymentName.FieldName = nameof(DeploymentItem.Name);
            this.colExportedOnDeployment.FieldName = nameof(DeploymentItem.ExportedOn);

            this.colAssetScanDate.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScanDate);
            this.colAssetScanBy.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScannedBy);
            this.colAssetMachinesScanned.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.MachinesScanned);
            this.colAssetScanName.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScanName);
            this.colAssetExportedOn.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ExportedOn);

            this.colPowerStatusScanDate.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScanDate);
            this.colPowerStatusScanBy.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScannedBy);
            this.colPowerStatusMachinesScanned.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.MachinesScanned);
            this.colPowerStatusScanName.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ScanName);
            this.colPowerStatusExportedOn.FieldName = nameof(MELRERO.UI.Controllers.Scans.ScanItem.ExportedOn);

            // The script-run grid has four columns; it has no exported-on column.
            this.colScriptRunDate.FieldName = nameof(PowerShellResultItem.RunDate);
            this.colScriptRunBy.FieldName = nameof(PowerShellResultItem.RunBy);
            this.colScriptMachinesAffected.FieldName = nameof(PowerShellResultItem.MachineCount);
            this.colScriptRunName.FieldName = nameof(PowerShellResultItem.RunName);
        }

        /// <summary>
        /// Keeps the store, the delete-all state and the grid in step. Columns are best-fitted only
        /// below BestFitCountMax rows.
        /// </summary>
        private void SetDeployments(IReadOnlyList<MELRERO.UI.Controllers.Deploy.DeploymentItem> deploymentItems) {
            this._deploymentStore = deploymentItems;
            bool enabled = deploymentItems.Count != 0;
            this.btnDeploymentDeleteAll.Enabled = enabled;
            this.gdDeployments.Bind(deploymentItems.ToBindingList<int, MELRERO.UI.Controllers.Deploy.DeploymentItem>());
            // Strict less-than: 499 rows are fitted and 500 are not.
            if (deploymentItems.Count < BestFitCountMax) {
                this.gdDeployments.BestFitColumns();
            }
        }

        /// <summary>
        /// Opens the popup at the current mouse position only when the selection is non-empty. The
        /// menu is shown at the mouse position even when the Apps key opened it.
        /// </summary>
        private static void SetMenuStateAndShow<T>(IReadOnlyCollection<T> items, PopupMenuBase menu) {
            if (items.Count > 0) {
                menu.ShowPopup(Control.MousePosition);
            }
        }

        private void SetPatchScans(IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> scanItems) {
            this._patchScanStore = scanItems;
            bool enabled = scanItems.Count != 0;
            this.btnScanPatchDeleteAll.Enabled = enabled;
            this.gdScanPatch.Bind(scanItems.ToBindingList<int, MELRERO.UI.Controllers.Scans.ScanItem>());
            if (scanItems.Count < BestFitCountMax) {
                this.gdScanPatch.BestFitColumns();
            }
        }

        private void SetPowerStatusScans(IReadOnlyList<MELRERO.UI.Controllers.Scans.ScanItem> scanItems) {
            this._powerStatusScanStore = scanItems;
            bool enabled = scanItems.Count != 0;
            this.btnScanPowerStatusDeleteAll.Enabled = enabled;
            this.gdScanPowerStatus.Bind(scanItems.ToBindingList<int, MELRERO.UI.Controllers.Scans.ScanItem>());
            if (scanItems.Count < BestFitCountMax) {
                this.gdScanPowerStatus.BestFitColumns();
            }
        }

        private void SetScriptRuns(IReadOnlyList<PowerShellResultItem> scriptRunItems) {
            this._scriptRunStore = scriptRunItems;
            bool enabled = scriptRunItems.Count != 0;
            this.btnScriptRunsDeleteAll.Enabled = enabled;
            this.gdScriptRuns.Bind(scriptRunItems.ToBindingList<PowerShellRunResultKey, PowerShellResultItem>());
            if (scriptRunItems.Count < BestFitCountMax) {
                this.gdScriptRuns.BestFitColumns();
            }
        }

        /// <summary>
        /// Apps-key handler for the deployment grid. It opens cmDeployment only when rows are
        /// selected.
        /// </summary>
        private void TlDeploymentKeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Apps) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedDeployments(), this.cmDeployment);
            }
        }

        /// <summary>
        /// Right-button release on the deployment grid opens the same menu; other mouse buttons are
        /// ignored.
        /// </summary>
        private void TlDeploymentMouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedDeployments(), this.cmDeployment);
            }
        }

        private void TlScanAssetKeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Apps) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedAssetScans(), this.cmScanAsset);
            }
        }

        private void TlScanAssetMouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedAssetScans(), this.cmScanAsset);
            }
        }

        /// <summary>
        /// Keeps the asset delete-selected button enabled only while at least one row is selected.
        /// </summary>
        private void TlScanAssetSelectionChanged(object sender, EventArgs e) {
            bool isAny = this.GetSelectedAssetScans()
                             .Count > 0;
            this.btnScanAssetDeleteSelected.Enabled = isAny;
        }

        private void TlScanPatchKeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Apps) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedPatchScans(), this.cmScanPatch);
            }
        }

        private void TlScanPatchMouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedPatchScans(), this.cmScanPatch);
            }
        }

        private void TlScanPatchSelectionChanged(object sender, EventArgs e) {
            bool isAny = this.GetSelectedPatchScans()
                             .Count > 0;
            this.btnScanPatchDeleteSelected.Enabled = isAny;
        }

        private void TlScanPowerStatusKeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Apps) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedPowerStatusScans(), this.cmScanPowerStatus);
            }
        }

        private void TlScanPowerStatusMouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedPowerStatusScans(), this.cmScanPowerStatus);
            }
        }

        private void TlScanPowerStatusSelectionChanged(object sender, EventArgs e) {
            bool isAny = this.GetSelectedPowerStatusScans()
                             .Count > 0;
            this.btnScanPowerStatusDeleteSelected.Enabled = isAny;
        }

        private void TlScriptRunsKeyUp(object sender, KeyEventArgs e) {
            if (e.KeyData == Keys.Apps) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedScriptRuns(), this.cmScriptRuns);
            }
        }

        private void TlScriptRunsMouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                ManualDatabaseMaintenance.SetMenuStateAndShow(this.GetSelectedScriptRuns(), this.cmScriptRuns);
            }
        }

        private void TlScriptRunsSelectionChanged(object sender, EventArgs e) {
            bool isAny = this.GetSelectedScriptRuns()
                             .Count > 0;
            this.btnScriptRunsDeleteSelected.Enabled = isAny;
        }

        /// <summary>
        /// Runs after a successful delete of items with int ids. It notifies other listeners, marks
        /// the machine view for reload on close, then reloads this control with the stored
        /// callback.
        /// </summary>
        private Task UpdateViewAfterDeleteAsync(IReadOnlyList<int> deletedItemIds, CancellationToken cancellationToken) {
            // Publishes a machine refresh first, then the list of deleted summary ids with
            // Operation.Delete.
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Machines));
            StateEventAggregator.Publish(new MultipleSummaryMessage(deletedItemIds, Operation.Delete));
            // Once set, this stays true for the control's lifetime, so Dispose publishes
            // ReloadMachineViewMessage.
            this._updateMachineViewOnClose = true;
            return this.RefreshViewAsync(this._viewCompleteCallback, cancellationToken);
        }

        /// <summary>
        /// Used by script-run deletes. It sets the same flag and publishes the machine refresh, but
        /// sends no id message.
        /// </summary>
        private Task UpdateViewAfterDeleteAsync(CancellationToken cancellationToken) {
            this._updateMachineViewOnClose = true;
            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.Machines));
            return this.RefreshViewAsync(this._viewCompleteCallback, cancellationToken);
        }

        /// <summary>
        /// On disposing, it publishes the reload message if any delete succeeded, calls
        /// SetCanceled, then disposes the designer components.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Publishing here, before the control is torn down, lets listeners reload machines
                // after deletes made while it was open.
                if (this._updateMachineViewOnClose) {
                    // signal to machine control to update itself before we exit
                    StateEventAggregator.Publish(new ReloadMachineViewMessage());
                }
                // SetCanceled is called before components are disposed and before base.Dispose.
                this.SetCanceled();

                if (this.components != null) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
