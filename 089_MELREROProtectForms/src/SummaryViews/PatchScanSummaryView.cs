/*
 * Shows the results of a single patch scan: a machines grid and a not-scanned grid on two tabs,
 * and a detected-patches panel beside a patch-details pane, each with its own context menu. A
 * refresh asks the presenter for the current scan id, and SetScanAsync then reloads the smart
 * filters, binds that scan into a model, selects the default filter and either builds the view or
 * clears it. After that, each change in the machine selection reloads the detected patches for the
 * selected machines. Context menus open on a right click or the Apps key, and their dynamic
 * drop-downs are filled from SummaryPresenter lookups. The loading indicator started in
 * SetScanAsync is stopped in BuildViewAsync, and the patches spinner started in
 * FindAndViewPatchesForMachinesAsync is stopped in BuildPatchesView.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using Trace = MELRERO.Protect.Forms.Trace;
    using MELRERO.BusinessObjects.Scans;
    using MELRERO.CatalogData;
    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.Patches;
    using MELRERO.Data.Protect.SmartFilters;
    using MELRERO.Protect.Forms.SmartFilter;
    using MELRERO.ReportEngine;
    using MELRERO.Telemetry.Protect;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Patches;
    using MELRERO.UI.Controllers.Power;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.Controllers.SmartFilters;
    using MELRERO.UI.UserControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public sealed partial class PatchScanSummaryView : SummaryView, IRefreshView
    {
        /// <summary>
        /// Can be null. RefreshInternalAsync and FindCurrentScanIdAsync check for that, but most
        /// other members dereference it directly.
        /// </summary>
        private PatchScanSummaryPresenter _presenter;
        private IContainer components;
        private STSplitContainer topSC;
        private ScanResultPatchInformationDetails patchInformation;
        private SearchBar searchBar;
        private DetectedPatchesView pnlDetectedPatches;
        private STTabControl navScanResults;
        private DevExpress.XtraTab.XtraTabPage tpScanned;
        private DevExpress.XtraTab.XtraTabPage tpNotScanned;
        private WhiteoutSpinner spinner;
        private STSplitContainer pnlMachines;
        private STLayoutControl pnlBottom;
        private STLayoutControlGroup grpPatches;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchInformation;
        private DevExpress.XtraLayout.LayoutControlItem lcDetectedPatches;
        private DevExpress.XtraLayout.SplitterItem splitterBottom;
        /// <summary>
        /// Covers only the detected-patches panel. It is started before the patch lookup for the
        /// selected machines and stopped once BuildPatchesView has bound the result, or an empty
        /// list when the screen is cleared.
        /// </summary>
        private WhiteoutSpinner patchesSpinner;
        private DevExpress.Utils.DefaultToolTipController ttc;
        private STGrid gdNotScanned;
        private STGridView gvNotScanned;
        private STGridColumn colNotScannedReason;
        private STGridColumn colNotScannedCode;
        private STGridColumn colNotScannedName;
        private STGridColumn colNotScannedDomain;
        private STGridColumn colNotScannedIPAddress;
        private STGridColumn colNotScannedPath;
        private STGridColumn colNotScannedVmName;
        private STGridColumn colNotScannedServerName;
        /// <summary>
        /// Its selection drives the patches panel, the scan machine ids used for reports, and the
        /// machine lists passed to the menu builders.
        /// </summary>
        private MachineGrid gdMachines;
        private STGridView gvMachines;
        private STGridColumn colLastScannedGroup;
        private STGridColumn colDomainName;
        private STGridColumn colMachineName;
        private STGridColumn colMap;
        private STGridColumn colIPAddress;
        private STGridColumn colNumInstalledPatches;
        private STGridColumn colNumMissingPatches;
        private STGridColumn colNumMissingLevels;
        private STGridColumn colEndOfLifeProducts;
        private STGridColumn colMachineOS;
        private STGridColumn colLastScanTemplate;
        private STGridColumn colLanguage;
        private STGridColumn colMachineCriticality;
        private STGridColumn colCustom1;
        private STGridColumn colCustom2;
        private STGridColumn colCustom3;
        private STGridColumn colMachineAssignedCredentialName;
        private STGridColumn colServerName;
        private STGridColumn colVmName;
        private STGridColumn colPath;
        private DevExpress.XtraBars.PopupMenu cmUnscanned;
        private DevExpress.XtraBars.BarSubItem miUnscannedScanWith;
        private DevExpress.XtraBars.BarButtonItem miUnscannedSecurityPatchScan;
        private DevExpress.XtraBars.BarButtonItem miUnscannedAllPatchesScan;
        private DevExpress.XtraBars.BarSubItem miUnscannedAddToMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miUnscannedExportSelected;
        private STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem miUnscannedNewMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miUnscannedMyTestMachines;
        private DevExpress.XtraBars.BarSubItem miPatchesDeploy;
        private DevExpress.XtraBars.BarButtonItem miPatchesDeploySelected;
        private DevExpress.XtraBars.BarButtonItem miPatchesDeployAllMissing;
        private DevExpress.XtraBars.BarButtonItem miPatchesUninstallSelected;
        private DevExpress.XtraBars.BarButtonItem miPatchesDownload;
        private DevExpress.XtraBars.BarButtonItem miPatchesDelete;
        private DevExpress.XtraBars.BarButtonItem miPatchesOpenBulletin;
        private DevExpress.XtraBars.BarSubItem miPatchesAddToPatchGroup;
        private DevExpress.XtraBars.BarButtonItem miPatchesNewPatchGroup;
        private DevExpress.XtraBars.BarButtonItem miPatchesAddComment;
        private DevExpress.XtraBars.BarButtonItem miPatchesExportSelected;
        private DevExpress.XtraBars.PopupMenu cmPatches;
        private DevExpress.XtraBars.BarSubItem miPatchesDeployServicePack;
        private DevExpress.XtraBars.BarSubItem miMachinesScanWith;
        private DevExpress.XtraBars.BarButtonItem miMachinesSecurityPatchScan;
        private DevExpress.XtraBars.PopupMenu cmMachines;
        private DevExpress.XtraBars.BarButtonItem miMachinesAllPatchesScan;
        private DevExpress.XtraBars.BarButtonItem miMachinesDeployAllMissing;
        private DevExpress.XtraBars.BarButtonItem miMachinesTestPatchDeployment;
        private DevExpress.XtraBars.BarButtonItem miMachinesConnectViaRdp;
        private DevExpress.XtraBars.BarSubItem miPower;
        private DevExpress.XtraBars.BarButtonItem miPowerRestart;
        private DevExpress.XtraBars.BarButtonItem miPowerShutdown;
        private DevExpress.XtraBars.BarButtonItem miPowerWakeOnLan;
        private DevExpress.XtraBars.BarButtonItem miPowerStatusScan;
        private DevExpress.XtraBars.BarButtonItem miPowerStateStandard;
        private DevExpress.XtraBars.BarSubItem miCalmeRios;
        private DevExpress.XtraBars.BarButtonItem miCalmeRiosOpenPrompt;
        private DevExpress.XtraBars.BarButtonItem miCalmeRiosRunScript;
        private DevExpress.XtraBars.BarSubItem miAddToMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miNewMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miTestMachines;
        private DevExpress.XtraBars.BarButtonItem miMachineProperties;
        private DevExpress.XtraBars.BarSubItem miAgents;
        private DevExpress.XtraBars.BarButtonItem miMachinesExportSelected;
        private DevExpress.XtraBars.BarButtonItem miMachineSetAutomatedEmail;
        private DevExpress.XtraBars.BarButtonItem miMachineSelectRecipients;
        private DevExpress.XtraBars.BarSubItem miAgentInstall;
        private DevExpress.XtraBars.BarButtonItem miAgentUninstall;
        private DevExpress.XtraBars.BarSubItem miAssignPolicy;
        private DevExpress.XtraBars.BarButtonItem miCheckin;
        private DevExpress.XtraBars.BarButtonItem miUpdatePatchData;
        private DevExpress.XtraBars.BarButtonItem miUpdateAgentBinaries;
        private DevExpress.XtraBars.BarButtonItem miClearRetryCount;
        private DevExpress.XtraBars.BarSubItem miRunTask;
        private DevExpress.XtraBars.BarButtonItem miViewScheduledTasks;
        private DevExpress.XtraBars.BarButtonItem miPatchesCreateDownloadPackage;
        private DevExpress.XtraBars.BarButtonItem miStandAlonePowerStatusScan;
        private STGridColumn colOSEolDate;
        private ScanSummaryControl uxScanSummary;
        private DevExpress.XtraBars.BarStaticItem bsAllAgents;
        private DevExpress.XtraBars.BarStaticItem bsListeningAgents;
        private STGridColumn colAssignedGroup;

        public PatchScanSummaryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Declared async void because it is a message handler. ConfigureAwait(true) makes the
        /// continuation resume on the captured context, which here is the UI thread.
        /// </summary>
        public override async void Receive(RefreshLicenseMessage receivedEvent)
        {
            await ReceiveRefreshLicenseMessageInternalAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Passes the options refresh straight to the scan summary control and does not rebuild the
        /// rest of the view.
        /// </summary>
        public override async void Receive(RefreshOptionsMessage receivedEvent)
        {
            await uxScanSummary.RefreshOptionsInternalAsync().ConfigureAwait(true); 
        }

        /// <summary>
        /// Only rebinds the search bar's filter list and selection. The presenter's current filter
        /// is updated in SetScanAsync.
        /// </summary>
        internal override void RefreshSmartFilters(IReadOnlyCollection<SmartFilterGroup> savedFilters, SmartFilterGroup groupToSelect)
        {
           searchBar.BindSmartFilters(savedFilters, groupToSelect);
        }

        /// <summary>
        /// Each panel and grid loads from its own LayoutConfigurationStore entry, so the two split
        /// containers, the bottom layout and both grids keep separate saved layouts.
        /// </summary>
        protected override void LoadLayout()
        {
            pnlMachines.LoadLayout(LayoutConfigurationStore.ScanViewMachinesPanel);
            gdMachines.LoadLayout(LayoutConfigurationStore.ScanViewMachines);
            gdNotScanned.LoadLayout(LayoutConfigurationStore.ScanViewNotScanned);
            pnlBottom.LoadLayout(LayoutConfigurationStore.ScanViewBottom);
            topSC.LoadLayout(LayoutConfigurationStore.ScanViewTop);
        }

        /// <summary>
        /// Saves the same five controls that LoadLayout restores, so SaveLayout and LoadLayout
        /// cover the same set of controls.
        /// </summary>
        protected override void SaveLayout()
        {
            pnlMachines.SaveLayout();
            pnlBottom.SaveLayout();
            gdMachines.SaveLayout();
            gdNotScanned.SaveLayout();
            topSC.SaveLayout();
        }

        /// <summary>
        /// Binds the CurrentScan help topic to this view, then sets the grid column field names and
        /// the images.
        /// </summary>
        protected override void SetResources()
        {
            HelpProviderExtensions.Bind(GetHelpProvider(), this, HelpTopicIds.CurrentScan);
            SetColumnFieldNames();
            SetResourcesImages();
            SetColumnImages();
        }

        /// <summary>
        /// Returns quietly with only a warning when no presenter is set, so a refresh before the
        /// presenter exists does nothing.
        /// </summary>
        protected override async Task RefreshInternalAsync()
        {
            if (_presenter == null)
            {
                Trace.Out().Warning("null presenter");
                return;
            }

            // The id comes from the presenter. FindCurrentScanIdAsync returns -1 if the presenter
            // is missing, but that case has already returned above.
            var scanId = await FindCurrentScanIdAsync().ConfigureAwait(true);
            await SetScanAsync(scanId).ConfigureAwait(true);
        }

        /// <summary>
        /// Public IRefreshView entry point. It runs the same path as the base class refresh.
        /// </summary>
        public Task RefreshViewAsync()
        {
            return RefreshInternalAsync();
        }

        /// <summary>
        /// Falls back to a completed task holding -1 so callers get an id without a null check.
        /// </summary>
        internal Task<int> FindCurrentScanIdAsync()
        {
            return _presenter != null ? _presenter.FindCurrentScanIdAsync() : Task.FromResult(-1);
        }

        /// <summary>
        /// The order matters. The filters are reloaded before the scan is bound, and the default
        /// filter is chosen only after binding, so the presenter holds the filter that matches the
        /// bound model before the view is built.
        /// </summary>
        internal async Task SetScanAsync(int scanId)
        {
            // The indicator started here is stopped in BuildViewAsync's finally block, which runs
            // on both the empty and the non-empty path.
            StartLoadingIndicator();
            // Switches to the scanned tab first, so a new scan always opens on the machines grid
            // even if the not-scanned tab was showing.
            ShowTopTabPage(tpScanned);

            using (TelemetryTracker.StartOperation("build.view.patchScanView"))
            {
                // Wraps the whole build in one telemetry operation, so the time recorded covers
                // filter reload, binding and view construction.
                await _presenter.ReloadSmartFiltersAsync(searchBar).ConfigureAwait(true);

                // CancellationToken.None means this binding cannot be cancelled from here.
                var model = await _presenter.BindScanAsync(scanId, CancellationToken.None).ConfigureAwait(true);
                // Selects the default filter without raising the search bar's events, so the
                // selection does not start a second filtering pass. The returned filter is stored
                // in the presenter.
                _presenter.SetCurrentSmartFilter(searchBar.SelectDefaultSmartFilterWithoutRaisingEvents());
                await BuildViewAsync(model).ConfigureAwait(true);
            }
        }
        
        /// <summary>
        /// Fills the machines menu's add-to-machine-group drop-down with the groups
        /// SummaryPresenter returns as user-created.
        /// </summary>
        private async Task BuildMachineGroupDropDownAsync(CancellationToken cancellationToken)
        {
            var machineGroups = await SummaryPresenter.FindUserCreatedMachineGroupsAsync(cancellationToken).ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(machineGroups, bm, miAddToMachineGroup, MiAddToMachineGroupClick, 2);
        }

        /// <summary>
        /// Replaces the patch list and clears the details pane, so no details stay on screen from a
        /// patch that may no longer be listed.
        /// </summary>
        private void BuildPatchesView(IReadOnlyCollection<DetectedPatchDetailComposite> patchSummaries)
        {
            pnlDetectedPatches.SetPatches(patchSummaries);
            patchInformation.Clear();
            // Stops the spinner that FindAndViewPatchesForMachinesAsync started. ClearScreen calls
            // this with an empty array, which stops it as well.
            Send(patchesSpinner.Stop);
        }

        /// <summary>
        /// Fills the add-to-patch-group drop-down from the Windows patch groups.
        /// </summary>
        private async Task BuildPatchMenuDynamicDropDownsAsync()
        {
            var results = await SummaryPresenter.FindWindowsPatchGroupsAsync().ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(results, bm, miPatchesAddToPatchGroup, MiAddToPatchGroupClick, 1);
        }

        /// <summary>
        /// Fills the machines menu's scan-with drop-down from the user's patch scan templates.
        /// </summary>
        private async Task BuildPatchScanWithDropDownAsync(CancellationToken cancellationToken)
        {
            var templates = await SummaryPresenter.GetUserPatchScanTemplatesAsync(cancellationToken).ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(templates, bm, miMachinesScanWith, MiMachinesScanWithTemplate, 2);
        }

        /// <summary>
        /// BeginUpdate is paired with EndUpdate in finally, so the install drop-down leaves update
        /// mode even if the policy lookup throws.
        /// </summary>
        private async Task BuildPolicyDropDownAsync()
        {
            try
            {
                miAgentInstall.BeginUpdate();

                var policyItems = await SummaryPresenter.FindPolicyItemsAsync().ConfigureAwait(true);
                // Both items start out enabled only when at least one policy exists.
                miAssignPolicy.Enabled = miAgentInstall.Enabled = policyItems.Any();
                
                MenuBuilder.BuildDynamicDropDown(policyItems, bm, miAssignPolicy, MiAssignPolicyClick);
                MenuBuilder.BuildDynamicDropDown(policyItems, bm, miAgentInstall, MiAgentInstallClick);

                bool hasAgentMachines = GetSelectedMachines().Any(machine => machine.HasAgent);

                // This replaces the assignment above for assign-policy only. Its final state
                // depends on whether any selected machine has an agent, while agent-install keeps
                // the policy check.
                miAssignPolicy.Enabled = hasAgentMachines;

                // Runs ToggleChildren on the assign-policy drop-down after its Enabled state has
                // been set.
                miAssignPolicy.ToggleChildren();
            }
            finally
            {
                miAgentInstall.EndUpdate();
            }
        }

        /// <summary>
        /// Builds the run-task menu for the given policy names and machines. RunTask handles the
        /// clicks.
        /// </summary>
        private void BuildPolicyTaskMenu(HashSet<string> policyNames, IReadOnlyCollection<MELRERO.UI.Controllers.Machines.Machine> selectedMachines)
        {
            // Keeps only policies that have a ListeningPort value.
            var policyTaskModel = new PolicyTaskModel(_presenter.FindPolicies(policyNames).Where(policy => policy.ListeningPort.HasValue).ToArray(), selectedMachines);
            policyTaskModel.BuildMenu(miRunTask, bm, RunTask);
        }

        /// <summary>
        /// PermittedViews decides both visibility and enabled state of the standard power-state
        /// item. When the section is hidden, no templates are fetched and the power menu gets no
        /// template entries.
        /// </summary>
        private async Task BuildPowerStateDropDownAsync(CancellationToken cancellationToken)
        {
            var displayPowerStateSection = PermittedViews.IsPowerStateTemplatesSectionVisible;
            miPowerStateStandard.Enabled = displayPowerStateSection;
            miPowerStateStandard.SetVisibility(displayPowerStateSection);
            if (displayPowerStateSection)
            {
                var templates = await SummaryPresenter.GetUserPowerStateTemplatesAsync(cancellationToken).ConfigureAwait(true);
                MenuBuilder.BuildDynamicDropDown(templates, bm, miPower, MiPowerStateWithTemplate, 5);
            }
        }

        /// <summary>
        /// Lists service packs detected for the selected machines that belong to the same product
        /// as the given patch.
        /// </summary>
        private async Task BuildServicePackDeployMenuAsync(BusinessObjects.Patch.PatchBase composite, CancellationToken cancellationToken)
        {
            var patches = await _presenter.SelectDetectedPatchesByProductAsync(GetSelectedMachines(), composite.ProductName).ConfigureAwait(true);
            await SummaryPresenter.BuildDynamicServicePackMenuAsync(patches, bm, miPatchesDeployServicePack, MiDeploySpecificServicePackClick, cancellationToken).ConfigureAwait(true);
            // Enabled only when at least one service-pack link was added. With zero matches the
            // submenu is disabled.
            miPatchesDeployServicePack.Enabled = miPatchesDeployServicePack.ItemLinks.Count > 0;

            miPatchesDeployServicePack.ToggleChildren();
        }

        /// <summary>
        /// Same group lookup as the machines menu, bound to the not-scanned menu and its own click
        /// handler.
        /// </summary>
        private async Task BuildUnscannedMachineDynamicDropDownsAsync(CancellationToken cancellationToken)
        {
            var machineGroups = await SummaryPresenter.FindUserCreatedMachineGroupsAsync(cancellationToken).ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(machineGroups, bm, miUnscannedAddToMachineGroup, MiUnscannedAddToMachineGroupClick, 2);
        }

        /// <summary>
        /// Same template lookup as the machines scan-with drop-down, bound to the not-scanned
        /// menu's handler.
        /// </summary>
        private async Task BuildUnscannedMachineScanDropDownAsync(CancellationToken cancellationToken)
        {
            var templates = await SummaryPresenter.GetUserPatchScanTemplatesAsync(cancellationToken).ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(templates, bm, miUnscannedScanWith, MiNotScannedScanWithTemplate, 2);
        }

        /// <summary>
        /// Binds the grid, expands its groups and writes the count into the tab caption, for
        /// example "5" when five machines were not scanned. The same count is returned to the
        /// caller.
        /// </summary>
        private int BuildUnscannedMachinesView(IBindingList machines)
        {
            gdNotScanned.BindWithBestFit(machines);
            gvNotScanned.ExpandAllGroups();
            tpNotScanned.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.MachinesNotScanned_1, machines.Count);
            return machines.Count;
        }
        
        /// <summary>
        /// The finally block stops the loading indicator from SetScanAsync, including after the
        /// early return for an empty model or an exception.
        /// </summary>
        private async Task BuildViewAsync(PatchScanViewModel model)
        {
            try
            {
                // An empty model clears the presenter model and all panels instead of building a
                // view, and the title is not changed.
                if (model.IsEmpty)
                {
                    ClearScreen();
                    return;
                }

                await ShowInitialViewForAScanAsync(model).ConfigureAwait(true);

                // The window title is updated only after the initial view for the scan has been
                // shown.
                StateEventAggregator.Publish(new ChangeTitleTextMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.XPrefixResults_1, model.Name)));
            }
            finally
            {
                StopLoadingIndicator();
            }
        }

        /// <summary>
        /// Clears the presenter first, then empties the patches panel, then passes null to
        /// ToggleViewBasedOnTotalMachineCount.
        /// </summary>
        private void ClearScreen()
        {
            _presenter.ClearModel();
            BuildPatchesView(Array.Empty<DetectedPatchDetailComposite>());
            ToggleViewBasedOnTotalMachineCount(null);
        }

        /// <summary>
        /// Walks backwards so that RemoveAt never shifts a link not yet visited. With three links
        /// it removes indexes 2, 1 and 0.
        /// </summary>
        private void ClearServicePackDeployMenu()
        {
            for (var index = miPatchesDeployServicePack.ItemLinks.Count - 1; index >= 0; index--)
            {
                var link = miPatchesDeployServicePack.ItemLinks[index];
                // Detaches the click handler before the link is removed and disposed.
                link.Item.ItemClick -= MiDeploySpecificServicePackClick;
                miPatchesDeployServicePack.ItemLinks.RemoveAt(index);
                link.Dispose();
            }
        }

        /// <summary>
        /// A wait cursor is shown during the lookup and the display, and the cursor is reset when
        /// the using block ends.
        /// </summary>
        private async Task DisplayPatchDetailsAsync(DetectedPatchDetailComposite patch, IReadOnlyCollection<MELRERO.UI.Controllers.Machines.Machine> machines)
        {
            using (new WaitCursor())
            {
                var (composite, installed, missing) = await _presenter.FindPatchCompositeAsync(patch, machines).ConfigureAwait(true);

                await DisplayPatchDetailsInternalAsync(patch, composite, installed, missing).ConfigureAwait(true);
            }
        }

        private async Task DisplayPatchDetailsInternalAsync(DetectedPatchDetailComposite patchState, PatchComposite composite, IReadOnlyCollection<MELRERO.UI.Controllers.Machines.Machine> machinesInstalled, IReadOnlyCollection<MELRERO.UI.Controllers.Machines.Machine> machinesMissing)
        {
            // With exactly one affected machine, the full composite with evidence is shown. For
            // zero or several machines only the patch itself is shown, with the installed and
            // missing lists.
            if (patchState.AffectedMachineCount == 1)
            {
                await patchInformation.SetActivePatchWithEvidenceAsync(composite, machinesInstalled, machinesMissing).ConfigureAwait(true);
            }
            else
            {
                await patchInformation.SetActivePatchAsync(patchState.Patch, machinesInstalled, machinesMissing).ConfigureAwait(true);
            }
            // Brings the details pane to the front after either branch.
            patchInformation.BringToFront();
        }

        /// <summary>
        /// Each call starts the spinner, and BuildPatchesView stops it when the result is bound. An
        /// empty selection binds whatever the presenter returns for no machines.
        /// </summary>
        private async Task FindAndViewPatchesForMachinesAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Machines.Machine> selectedMachines)
        {
            patchesSpinner.Start();
            var patches = await _presenter.SelectDetectedPatchesForMachinesAsync(selectedMachines).ConfigureAwait(true);
            BuildPatchesView(patches);
        }

        /// <summary>
        /// The Apps (context menu) key opens the same machine menu as a right click.
        /// </summary>
        private async void GdMachinesKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                await SetMachineMenuStateAndShowAsync().ConfigureAwait(true);
            }
        }

        private void GdMachinesMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Ignores double-clicks the grid does not accept as clickable, such as those outside a
            // row.
            if (!gdMachines.IsDoubleClickable(e))
            {
                return;
            }

            // Reuses the properties menu item's click handler, so a double-click does the same
            // thing as choosing Properties.
            miMachineProperties.PerformClick();
        }

        /// <summary>
        /// Only a right-button release opens the menu. Other buttons are ignored.
        /// </summary>
        private async void GdMachinesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                await SetMachineMenuStateAndShowAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Keyboard path to the not-scanned menu, matching the right-click handler below.
        /// </summary>
        private void GdNotScannedKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                SetUnscannedMachineMenuStateAndShow();
            }
        }

        private void GdNotScannedMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            SetUnscannedMachineMenuStateAndShow();
        }

        /// <summary>
        /// A non-null item always gives the executive summary for the selected scan machines.
        /// Otherwise the tab decides: the not-scanned tab gives the machines-not-scanned report
        /// with unscanned ids, and any other tab gives the installed-patches compliance report.
        /// </summary>
        private async Task<(ReportId ReportId, int[] MachineIds)> GetReportInputAsync(DevExpress.XtraBars.BarItem item)
        {
            int[] ids;
            if (item != null)
            {
                ids = await GetSelectedScanMachineIdsAsync().ConfigureAwait(true);
                return (ReportId.ExecutiveSummaryReport, ids);
            }

            if (tpNotScanned == navScanResults.SelectedTabPage)
            {
                return (ReportId.MachinesNotScannedReport, GetSelectedUnscannedMachineIds());
            }

            if (tpScanned == navScanResults.SelectedTabPage)
            {
                ids = await GetSelectedScanMachineIdsAsync().ConfigureAwait(true);
                return (ReportId.InstalledPatchesComplianceReport, ids);
            }
            // Reached when neither tab is selected. It returns the same result as the scanned-tab
            // branch.
            ids = await GetSelectedScanMachineIdsAsync().ConfigureAwait(true);
            return (ReportId.InstalledPatchesComplianceReport, ids);
        }

        private IReadOnlyCollection<MELRERO.UI.Controllers.Machines.Machine> GetSelectedMachines()
        {
            return gdMachines.GetSelectedMachines();
        }

        /// <summary>
        /// Builds a map from policy name to listening ability and keeps only the selected machines
        /// whose agent is listening according to that map.
        /// </summary>
        private async Task<MELRERO.UI.Controllers.Machines.Machine[]> GetSelectedMachinesWithListeningAgentsAsync()
        {
            var policyNameToListeningAbilityMap = await _presenter.BuildListeningAgentBasedOnPolicyMapAsync().ConfigureAwait(true);
            return GetSelectedMachines().Where(machine => machine.HasListeningAgentInstalled(policyNameToListeningAbilityMap)).ToArray();
        }

        private IReadOnlyCollection<DetectedPatchDetailComposite> GetSelectedPatches()
        {
            return pnlDetectedPatches.GetSelectedPatches();
        }

        /// <summary>
        /// When the machines grid has focus, the grid selection is used and machines without a scan
        /// machine id are dropped; for example, ids 5, none and 9 give [5, 9]. Otherwise the
        /// presenter supplies the scanned machine ids.
        /// </summary>
        private async Task<int[]> GetSelectedScanMachineIdsAsync()
        {
            int[] ids;
            if (gdMachines.Focused)
            {
                ids = GetSelectedMachines().Where(m => m.ScanMachineId.HasValue).Select(m => m.ScanMachineId.Value).ToArray();
            }
            else
            {
                ids = await _presenter.SelectScannedMachineIdsAsync().ConfigureAwait(true);
            }
            return ids;
        }

        /// <summary>
        /// Unscanned machines carry a scan machine id directly, so here no machine is filtered out.
        /// </summary>
        private int[] GetSelectedUnscannedMachineIds()
        {
            return GetSelectedUnscannedMachines().Select(m => m.ScanMachineId).ToArray();
        }

        /// <summary>
        /// Reads the selected rows of the not-scanned grid as UnscannedMachine entities keyed by
        /// int.
        /// </summary>
        private IReadOnlyCollection<MELRERO.UI.Controllers.Machines.UnscannedMachine> GetSelectedUnscannedMachines()
        {
            return gdNotScanned.GetSelectedEntities<int, MELRERO.UI.Controllers.Machines.UnscannedMachine>();
        }
        
        /// <summary>
        /// Sorting is handled by the machine grid's own custom comparison.
        /// </summary>
        private void GvMachinesCustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            gdMachines.CustomColumnSort(e);
        }

        /// <summary>
        /// Cell drawing is handled by the machine grid itself.
        /// </summary>
        private void GvMachinesCustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            gdMachines.CustomDrawCell(e);
        }

        /// <summary>
        /// Runs on every selection change, so quick changes can start several patch lookups one
        /// after another.
        /// </summary>
        private async void GvMachinesSelectionChanged(object sender, EventArgs e)
        {
            var selectedMachines = GetSelectedMachines();
            await FindAndViewPatchesForMachinesAsync(selectedMachines).ConfigureAwait(true);
        }
    }
}
