/*
 * Drives the patch scan summary screen's context menus, grid column setup and first display of a
 * scan. Each menu path first works out Enabled states from the current selection and presenter
 * queries, then pops the menu up at the mouse position. The permission toggles set Visible
 * separately, and some of them read Enabled values written by the selection logic, so the order of
 * those calls decides the result. On load, controls are disabled for an empty scan, the scanned
 * grid is refreshed through the presenter's smart filter, and the unscanned list is filled. The
 * view switches to that list when nothing was scanned, and the summary control is bound last.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Patch;
using MELRERO.Console.Client.Messaging;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Patches;
using MELRERO.Deployment;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using Icon = System.Drawing.Icon;
using MessageBox = DevExpress.XtraEditors.XtraMessageBox;

namespace MELRERO.Protect.Forms.SummaryViews;

/// <summary>
/// View for displaying and creating a selected Patch Scan.
/// </summary>
public sealed partial class PatchScanSummaryView : SummaryView, IRefreshView
{
    private void SetCustomSummaries()
    {
        // Builds a fresh group summary set holding a row count plus sums of the four per-machine
        // count columns. Assign then replaces whatever group summaries the grid held before. Those
        // columns must be bound to numeric fields (see SetScannedFieldNames) for the sums to work.
        var summaries = new GridGroupSummaryItemCollection(gvMachines);
        summaries.AddDefaultSummaryCount();
        summaries.AddSummarySum(colNumInstalledPatches);
        summaries.AddSummarySum(colNumMissingPatches);
        summaries.AddSummarySum(colNumMissingLevels);
        summaries.AddSummarySum(colEndOfLifeProducts);
        gvMachines.GroupSummary.Assign(summaries);
    }

    private async Task SetMachineMenuStateAndShowAsync()
    {
        var selectedMachines = GetSelectedMachines();
        // With nothing selected the method returns before any state change and no popup appears.
        if (selectedMachines.Count == 0)
        {
            return;
        }

        var oneSelected = selectedMachines.Count == 1;

        // RDP is hidden outright when the branding feature is off, and otherwise enabled only for
        // a single machine.
        miMachinesConnectViaRdp.SetVisibility(Branding.Features.Rdp);
        miMachinesConnectViaRdp.Enabled = Branding.Features.Rdp && oneSelected;

        miMachinesDeployAllMissing.Enabled = selectedMachines.Any(machine => machine.HasMissingPatchesOrServicePacks);

        // ConfigureAwait(true) on each await resumes on the UI thread, which the menu item
        // assignments that follow require.
        var policyNameToListeningAbilityMap = await _presenter.BuildListeningAgentBasedOnPolicyMapAsync()
            .ConfigureAwait(true);
        var mainMenuItems = GetMachineMenuItemsState(selectedMachines, policyNameToListeningAbilityMap);
        var policyCommandCount = await _presenter.FindPolicyCountAsync()
            .ConfigureAwait(true);
        var policyCommandsAvailable = policyCommandCount > 0;
        // Despite its name, this is true when at least one selected machine has an agent, and it
        // is what enables the agent install, uninstall and policy items.
        var onlyAgentlessMachinesSelected = selectedMachines.Any(machine => machine.HasAgent);

        // The singular caption is used only for exactly one agent. Any other count, including
        // zero, goes through the plural format, e.g. 3 gives the multiple-agents text filled with
        // 3.
        bsAllAgents.Caption = mainMenuItems.AllAgentCount == 1
            ? FormResources.OptionsAffectingSelectedSingularAgent
            : string.Format(CultureInfo.CurrentCulture, FormResources.OptionsAffectingSelectedMultipleAgents_1,
                mainMenuItems.AllAgentCount);
        bsAllAgents.Enabled = onlyAgentlessMachinesSelected;
        // The agent menu as a whole depends only on whether any policy exists, not on the
        // selection. ToggleMachineMenuLicenseStatesAsync later copies this value into
        // miAgentInstall.
        miAgents.Enabled = policyCommandsAvailable;
        miAgentInstall.Enabled = onlyAgentlessMachinesSelected;
        miAgentUninstall.Enabled = onlyAgentlessMachinesSelected;
        miAssignPolicy.Enabled = onlyAgentlessMachinesSelected;
        miAssignPolicy.ToggleChildren();
        bsListeningAgents.Caption = mainMenuItems.ListeningCount == 1
            ? FormResources.OptionsAffectedSelectedSingularListeningAgent
            : string.Format(CultureInfo.CurrentCulture, FormResources.OptionsAffectedSelectedMultipleListeningAgents_1,
                mainMenuItems.ListeningCount);
        bsListeningAgents.Enabled = mainMenuItems.HasAtLeastOneListening;
        miCheckin.Enabled = mainMenuItems.HasAtLeastOneListening;
        miUpdateAgentBinaries.Enabled = mainMenuItems.HasAtLeastOneListening;
        miUpdatePatchData.Enabled = mainMenuItems.HasAtLeastOneListening;
        miClearRetryCount.Enabled = mainMenuItems.HasAtLeastOneListening;

        // The email check runs through ThreadingExtensions.RunOnDefaultAsync, and the result is
        // awaited back on the UI thread.
        var isEmailEnabled = await ThreadingExtensions.RunOnDefaultAsync<bool>(EmailManager.IsEmailEnabledAsync)
            .ConfigureAwait(true);
        miMachineSetAutomatedEmail.Enabled = isEmailEnabled && oneSelected;

        miCalmeRios.Enabled = true;
        miCalmeRiosOpenPrompt.Enabled = oneSelected;
        miViewScheduledTasks.Enabled = oneSelected;

        // Tasks
        var allowConfigChanges = ClientPermissions.CanModifyConfiguration;
        var allowDeployments = ClientPermissions.CanDeploy;
        // Requires both deploy and configuration permission. ToggleMachineMenuLicenseStatesAsync
        // sets the same item from deploy permission alone, so whichever of the two runs last wins.
        miViewScheduledTasks.SetVisibility(allowDeployments && allowConfigChanges);

        // Shown only after every item's state is set, at the cursor position rather than at a grid
        // row.
        cmMachines.ShowPopup(Control.MousePosition);
    }

    private void SetMachinesPageText(IReadOnlyCollection<Machine> machines)
    {
        // Tab caption shows how many machines are in the given collection, which the caller passes
        // as the filtered view items.
        tpScanned.Text = string.Format(CultureInfo.CurrentCulture, FormResources.MachinesScannedX,
            machines.Count);
    }

    private async Task SetPatchMenuStateAndShowAsync(
        IReadOnlyCollection<DetectedPatchDetailComposite> selectedPatches)
    {
        // Must be a selection
        var count = selectedPatches.Count;
        if (count == 0)
        {
            return;
        }

        // Only the first patch is inspected for the service pack case, and that case applies only
        // to a single selection.
        var onePatch = selectedPatches.First();
        var multiselected = count > 1;
        var atLeastOnePubliclyAvailable =
            selectedPatches.Any(patch => patch.IsAvailableForPublicDownload);
        var canDeployServicePack = !multiselected &&
                                   onePatch.ScanState == ItemType.ServicePack;
        var totalMissingServicePacks = selectedPatches.Count(DetectedPatchDetailComposite.IsMissingServicePack);
        // A patch counts here only if it is both not installed and deployable.
        var containsMissingPatchesThatCanBeDeployed = selectedPatches.Any(patch =>
            DetectedPatchDetailComposite.IsPatchNotInstalled(patch) && patch.IsDeployable);
        // True only when every selected item is a missing service pack, e.g. 3 selected with 3
        // missing service packs; 2 selected with 1 missing service pack leaves it false and patch
        // groups stay available.
        var onlyServicePacks = totalMissingServicePacks == count;
        var atLeastOneDownloaded = selectedPatches.Any(PatchBase.IsFileOnDisk);

        miPatchesDownload.Enabled = atLeastOnePubliclyAvailable;

        // Deploy Selected is turned off in the single service pack case, which has its own submenu
        // instead.
        miPatchesDeploySelected.Enabled = containsMissingPatchesThatCanBeDeployed && !canDeployServicePack;
        miPatchesAddToPatchGroup.Enabled = !onlyServicePacks;
        miPatchesAddToPatchGroup.ToggleChildren();
        miPatchesCreateDownloadPackage.Enabled = atLeastOnePubliclyAvailable;

        miPatchesDeployServicePack.Enabled = canDeployServicePack;
        // The service pack submenu is rebuilt for the chosen patch under a wait cursor, with no
        // cancellation. In every other case it is cleared, so entries built for an earlier
        // selection do not linger.
        if (canDeployServicePack)
        {
            using (new WaitCursor())
            {
                await BuildServicePackDeployMenuAsync(onePatch, CancellationToken.None).ConfigureAwait(true);
            }
        }
        else
        {
            ClearServicePackDeployMenu();
        }

        miPatchesUninstallSelected.Enabled = selectedPatches.Any(DetectedPatchDetailComposite.IsPatchUninstallable);
        miPatchesDelete.Enabled = atLeastOneDownloaded;

        // Like the machine menu, the popup appears at the mouse position, including when opened
        // from the keyboard.
        cmPatches.ShowPopup(Control.MousePosition);
    }

    private void SetResourcesImages()
    {
        // Tabs
        tpScanned.SetImage(SvgImages.GlobeComputerBlue);
        // Scanned and unscanned menus reuse the same images for their matching actions.
        tpNotScanned.SetImage(SvgImages.Info);

        // Menus
        miStandAlonePowerStatusScan.SetImage(SvgImages.MachineOnline);
        miMachinesSecurityPatchScan.SetImage(SvgImages.PatchScan);
        miUnscannedSecurityPatchScan.SetImage(SvgImages.PatchScan);
        miMachinesAllPatchesScan.SetImage(SvgImages.PatchesAll);
        miUnscannedAllPatchesScan.SetImage(SvgImages.PatchesAll);
        miMachinesDeployAllMissing.SetImage(SvgImages.PatchBandageGreen);
        miPowerStateStandard.SetImage(SvgImages.PowerGray);
        miMachinesConnectViaRdp.SetImage(SvgImages.Rdp);
        miAddToMachineGroup.SetImage(SvgImages.MachineGroup);
        miUnscannedAddToMachineGroup.SetImage(SvgImages.MachineGroup);
        miCalmeRios.SetImage(SvgImages.PowerShell);
        miPowerStatusScan.SetImage(SvgImages.MachineOnline);
        miNewMachineGroup.SetImage(SvgImages.PlusSquare);
        miUnscannedNewMachineGroup.SetImage(SvgImages.PlusSquare);
        miTestMachines.SetImage(SvgImages.Test);
        miUnscannedMyTestMachines.SetImage(SvgImages.Test);
        miCheckin.SetImage(SvgImages.SyncGreen);
        miMachinesExportSelected.SetImage(SvgImages.Export);
        miPatchesDeploySelected.SetImage(SvgImages.PatchBandageGreen);
        miPatchesDeployAllMissing.SetImage(SvgImages.PatchBandageGreen);
        miPatchesUninstallSelected.SetImage(SvgImages.UndoRed);
        miPatchesAddToPatchGroup.SetImage(SvgImages.PatchWindows);
        miPatchesNewPatchGroup.SetImage(SvgImages.PlusSquare);
        miPatchesAddComment.SetImage(SvgImages.Edit);
        miPatchesDelete.SetImage(SvgImages.Delete);
        miPatchesExportSelected.SetImage(SvgImages.Export);
        miPatchesDownload.SetImage(SvgImages.DownloadGreen);
        miUnscannedExportSelected.SetImage(SvgImages.Export);
        miViewScheduledTasks.SetImage(SvgImages.Calendar);
    }

    private void SetScannedFieldNames()
    {
        // Each FieldName binds a column to a property of the row objects by string, so renaming a
        // property without updating the matching string leaves that column unbound.
        colLastScannedGroup.FieldName = "MachineGroup";
        colDomainName.FieldName = "Domain";
        colMachineName.FieldName = "MachineName";
        colIPAddress.FieldName = "IPAddress";
        colNumInstalledPatches.FieldName = "InstalledPatchCount";
        colNumMissingPatches.FieldName = "MissingPatchCount";
        colNumMissingLevels.FieldName = "MissingServicePackCount";
        colEndOfLifeProducts.FieldName = "EndOfLifeProductCount";
        colMachineOS.FieldName = "OperatingSystemWithServicePack";
        colMachineAssignedCredentialName.FieldName = "AssignedCredentialName";
        colLanguage.FieldName = "OperatingSystemLanguage";
        colLastScanTemplate.FieldName = "LastScanTemplate";
        colCustom1.FieldName = "Custom1";
        colCustom2.FieldName = "Custom2";
        colCustom3.FieldName = "Custom3";
        colMachineCriticality.FieldName = "MachineCriticality";
        colPath.FieldName = "Path";
        colVmName.FieldName = "VirtualMachineName";
        colServerName.FieldName = "VirtualServerName";
        colOSEolDate.FieldName = "OperatingSystemEndOfLife";
        colAssignedGroup.FieldName = "AssignedGroup";

        // Breakdown Column
        colMap.FieldName = "PatchPercent";
        // The breakdown column is bound to the percent value first and then gets its special
        // display setup.
        colMap.ConfigurePatchBreakdownColumn();
    }

    private void SetUnscannedFieldNames()
    {
        // Setup the custom fields
        colNotScannedReason.FieldName = "ReasonNotScanned";
        // These two columns only exist for unscanned rows and carry the reason and error number.
        colNotScannedCode.FieldName = "ReasonNotFoundErrorNumber";

        // set field names normal (needed for smart filter to work)
        colNotScannedName.FieldName = "MachineName";
        colNotScannedDomain.FieldName = "DomainName";
        colNotScannedIPAddress.FieldName = "IPAddress";
        colNotScannedPath.FieldName = "Path";
        colNotScannedVmName.FieldName = "VirtualMachineName";
        colNotScannedServerName.FieldName = "VirtualServerName";
    }

    private void SetUnscannedMachineMenuStateAndShow()
    {
        var unscannedMachinesSelected = GetSelectedUnscannedMachines();
        // An empty selection leaves the unscanned menu closed, and no per-item state is computed
        // for it.
        if (unscannedMachinesSelected.Count == 0)
        {
            return;
        }

        cmUnscanned.ShowPopup(Control.MousePosition);
    }

    private void SetupLicensedColumns()
    {
        pnlDetectedPatches.SetupLicensedColumns();
    }

    private async Task ShowInitialViewForAScanAsync(PatchScanViewModel model)
    {
        // Order matters. Controls are enabled or disabled first, and the scanned grid is then
        // loaded and selected. The unscanned list may then switch the tab away when nothing was
        // scanned, and the summary control is bound last.
        ToggleViewBasedOnTotalMachineCount(model);
        await ViewScannedMachinesAsync().ConfigureAwait(true);
        ViewMachinesNotScanned(model);
        uxScanSummary.Bind(model, _presenter);
    }

    private void ShowTopTabPage(XtraTabPage page)
    {
        // Tab selection is skipped once the base view reports cancellation.
        if (base.Canceled)
        {
            return;
        }

        // The page is located by its index in the tab collection and selected through
        // SelectedTabPageIndex.
        navScanResults.SelectedTabPageIndex = navScanResults.TabPages.IndexOf(page);
    }

    private void StartLoadingIndicator()
    {
        spinner.Start();
    }

    private void StopLoadingIndicator()
    {
        spinner.Stop();
    }

    private async void TlPatchesKeyUp(object sender, KeyEventArgs e)
    {
        // Only the keyboard context menu key opens the patch menu here. The menu still opens at
        // the mouse position, not at the focused row.
        if (e.KeyData == Keys.Apps)
        {
            await SetPatchMenuStateAndShowAsync(GetSelectedPatches()).ConfigureAwait(true);
        }
    }

    private async Task ToggleMachineMenuLicenseStatesAsync()
    {
        // Cache the value as the user cannot have changed it since the menu has been opened.
        var isEmailEnabled = ThreadingExtensions.RunOnDefaultAsync<bool>(EmailManager.IsEmailEnabledAsync);

        // Deployment
        var allowDeployments = ClientPermissions.CanDeploy;
        miPowerWakeOnLan.SetVisibility(allowDeployments);
        miStandAlonePowerStatusScan.SetVisibility(ClientPermissions.CanScan);
        miPowerStateStandard.SetVisibility(allowDeployments);
        miMachinesDeployAllMissing.SetVisibility(allowDeployments);
        miMachinesTestPatchDeployment.SetVisibility(allowDeployments);

        // Configuration
        var allowConfigChanges = ClientPermissions.CanModifyConfiguration;
        miPower.SetVisibility(allowDeployments);
        miAddToMachineGroup.SetVisibility(allowConfigChanges);
        miMachineProperties.SetVisibility(allowDeployments || allowConfigChanges);

        // Scans
        var canScan = ClientPermissions.CanScan;
        miMachinesScanWith.SetVisibility(canScan);

        // Checkin
        var canManageAgents = ClientPermissions.CanManageAgents;
        // Copies whatever Enabled state miAgents already holds, so this depends on
        // SetMachineMenuStateAndShowAsync having set it from the policy count first.
        miAgentInstall.Enabled = miAgents.Enabled;
        miAgents.SetVisibility(canManageAgents);

        //Email
        var emailEnabled = await isEmailEnabled.ConfigureAwait(true);
        // An email item is shown only if it is already enabled and email is on, so its Enabled
        // state must be set before this runs.
        miMachineSetAutomatedEmail.SetVisibility(miMachineSetAutomatedEmail.Enabled && emailEnabled);
        miMachineSelectRecipients.SetVisibility(miMachineSelectRecipients.Enabled && emailEnabled);

        // Scripts
        miCalmeRios.SetVisibility(ClientPermissions.CalmeRiosAllowed);

        // Tasks
        miViewScheduledTasks.SetVisibility(allowDeployments);
    }

    private void TogglePatchMenuLicenseStates()
    {
        // Only visibility is decided here from permissions. Enabled states come from the selection
        // in SetPatchMenuStateAndShowAsync.
        var allowDeployments = ClientPermissions.CanDeploy;
        miPatchesDeploy.SetVisibility(allowDeployments);
        miPatchesUninstallSelected.SetVisibility(allowDeployments);
        miPatchesDownload.SetVisibility(allowDeployments);

        var allowConfigChanges = ClientPermissions.CanModifyConfiguration;
        miPatchesDelete.SetVisibility(allowConfigChanges);
        miPatchesAddComment.SetVisibility(allowConfigChanges);

        miPatchesAddToPatchGroup.SetVisibility(allowConfigChanges);
    }

    private void ToggleViewBasedOnTotalMachineCount(PatchScanViewModel? model)
    {
        // A null model, an empty model or a zero machine count all count as empty. The
        // null-forgiving access is reached only when model is non-null, because the left side
        // short-circuits to true on null.
        var totalMachineCountZero = (model?.IsEmpty ?? true) || model!.TotalMachineCount == 0;
        uxScanSummary.ToggleViewBasedOnTotalMachineCount(model);

        if (totalMachineCountZero)
        {
            // For an empty scan only the refresh button stays usable, and the machine grid and
            // patch panels below are disabled as well.
            searchBar.AllowOnlyRefreshButton();
        }
        else
        {
            searchBar.EnableEveryButton();
        }

        gdMachines.Enabled = !totalMachineCountZero;
        pnlDetectedPatches.Enabled = !totalMachineCountZero;
        patchInformation.Enabled = !totalMachineCountZero;
    }

    private void ViewMachinesNotScanned(PatchScanViewModel model)
    {
        // Make sure we do not have an empty scan
        var notScannedCount = ViewNotScanned(model);

        // The case here: user had no scanned machines and had at least one unscanned machine
        // In this case, we will swap over for them so that they can see the problem.
        if (model.ScannedMachineCount == 0 && notScannedCount > 0)
        {
            SelectMachinesNotScannedView();
        }
    }

    private int ViewNotScanned(PatchScanViewModel model)
    {
        // The unscanned rows are turned into a binding list, and the count returned by
        // BuildUnscannedMachinesView decides whether the view switches to the unscanned tab.
        return BuildUnscannedMachinesView(model.SelectUnscannedMachinesWithDetail().ToBindingList<int, UnscannedMachine>());
    }

    private async Task ViewScannedMachinesAsync()
    {
        // The presenter's smart filter is applied before the grid refresh, so the refresh and the
        // tab caption reflect the filtered items.
        await _presenter.ApplySmartFilterChangedAsync().ConfigureAwait(true);

        try
        {
            // The selection handler is detached so that the refresh and ClearSelection do not each
            // fire it. BeginSelection and EndSelection batch the selection changes.
            gvMachines.SelectionChanged -= GvMachinesSelectionChanged;

            gvMachines.RefreshData();
            gvMachines.BeginSelection();
            gvMachines.ClearSelection();
            gvMachines.MakeColumnVisible(colLastScannedGroup);

            SetMachinesPageText(_presenter.ViewMachines.ViewItems);
        }
        finally
        {
            // Runs even if the refresh throws. The grid scrolls back to the top, selection
            // batching ends, and the handler is reattached before any new selection is made.
            gvMachines.TopRowIndex = 0;
            gvMachines.EndSelection();
            gvMachines.SelectionChanged += GvMachinesSelectionChanged;

            if (_presenter.ViewMachines.ViewItems.IsEmpty())
            {
                // With no rows there is nothing to select, so patches are looked up for an empty
                // machine list directly.
                await FindAndViewPatchesForMachinesAsync(Array.Empty<Machine>()).ConfigureAwait(true);
            }
            else
            {
                // The handler is attached again at this point, so selecting all rows goes through
                // GvMachinesSelectionChanged.
                gvMachines.SelectAll();
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // Managed members are released only when disposing is true. The null-conditional calls
        // tolerate the presenter or components never having been created.
        if (disposing)
        {
            _presenter?.Dispose();
            components?.Dispose();
        }

        base.Dispose(disposing);
    }
}
