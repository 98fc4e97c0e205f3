/*
 * Shows the results of one power status scan: SetScanAsync builds a view model from a scan id,
 * binds it to the presenter, fills the header labels and hands the result rows to the machine
 * grid. A right-click or the Apps key on the grid opens a context menu. Its Enabled states are set
 * from the current selection just before it shows, and its visibility is set from client
 * permissions in BeforePopup. Submenus fill their template, group and policy entries on demand
 * through GetItemData. Every menu action reads the grid selection through the presenter and passes
 * those machines on. _presenter exists only after OnLoadAsync, and nearly every handler uses it.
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
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Protect;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using MELRERO.Branding;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed partial class PowerStatusScanSummaryView : SummaryView, IRefreshView
    {        
        /// <summary>
        /// Null until OnLoadAsync runs; the designer's Dispose disposes it and sets it back to
        /// null.
        /// </summary>
        private PowerStatusScanPresenter _presenter;

        /// <summary>
        /// Builds only the designer controls; the presenter and the grid event hookups wait for
        /// OnLoadAsync.
        /// </summary>
        public PowerStatusScanSummaryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gives -1 while no presenter exists, before load or after dispose; RefreshViewAsync
        /// passes this id straight to SetScanAsync.
        /// </summary>
        internal int CurrentId => _presenter?.CurrentId ?? -1;

        /// <summary>
        /// License refresh messages change nothing here; permission-driven menu visibility is
        /// recomputed on every BeforePopup instead.
        /// </summary>
        public override void Receive(RefreshLicenseMessage receivedEvent)
        {
        }

        /// <summary>
        /// The presenter is created before the grid handlers are attached because every handler
        /// reaches _presenter. The work is synchronous, so an already completed task is returned.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            _presenter = new PowerStatusScanPresenter(this);
            uxMachines.MouseUp += MachinesMouseUp;
            uxMachines.KeyUp += MachinesKeyUp;
            uxMachines.MouseDoubleClick += MachinesMouseDoubleClick;

            return Task.CompletedTask;
        }
        
        /// <summary>
        /// Strings first, then images; both only touch controls that InitializeComponent has
        /// already created.
        /// </summary>
        protected override void SetResources()
        {
            SetResourcesStrings();
            SetResourcesImages();
        }

        /// <summary>
        /// Reloads whatever scan the presenter currently holds, with no way to cancel.
        /// </summary>
        public Task RefreshViewAsync()
        {
            return SetScanAsync(CurrentId, CancellationToken.None);
        }
        
        /// <summary>
        /// ConfigureAwait(true) keeps each continuation on the UI thread, which the label, grid and
        /// menu updates below need. Canceled is checked after each await, so a view that stopped
        /// while loading keeps its earlier contents.
        /// </summary>
        internal async Task SetScanAsync(int scanId, CancellationToken cancellationToken)
        {
            using (TelemetryTracker.StartOperation("build.view.powerStatusScanView"))
            {
                PowerStatusScanViewModel model = await PowerStatusScanViewModel.BuildAsync(scanId, cancellationToken).ConfigureAwait(true);

                if (Canceled)
                {
                    return;
                }

                await _presenter.BindAsync(model, cancellationToken).ConfigureAwait(true);

                if (Canceled)
                {
                    return;
                }

                // With a null model the title and header labels keep their previous values, but
                // the grid is still reset below.
                if (model is not null)
                {
                    StateEventAggregator.Send(new ChangeTitleTextMessage(_presenter.Title));
                    ToggleViewBasedOnTotalMachineCount(model);
                }

                // A null model or a null ViewItems becomes an empty array, so the grid is cleared
                // instead of receiving null.
                uxMachines.SetMachines(model?.ViewItems ?? Array.Empty<MachinePowerStatusResultItem>());
            }
        }
        #region BuildDynamicMenus

        /// <summary>
        /// Each BuildXxxDropDownAsync queries its items, then adds them as entries under a fixed
        /// submenu. The last argument matches the count of fixed links the designer puts in that
        /// submenu: one here (miAssetScan).
        /// </summary>
        private async Task BuildAssetScanWithDropDownAsync(CancellationToken cancellationToken)
        {
            IReadOnlyCollection<AssetScanTemplateItem> items = await SummaryPresenter.GetUserAssetScanTemplatesAsync(cancellationToken).ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(items, bm, miAssetScanWith, MiAssetScanWithTemplate, 1);
        }

        /// <summary>
        /// Passes 2, matching the two fixed links under miAddToMachineGroup (miNewMachineGroup,
        /// miTestMachines); clicked entries go to MiAddToMachineGroupClick.
        /// </summary>
        private async Task BuildMachineGroupDropDownAsync(CancellationToken cancellationToken)
        {
            IReadOnlyCollection<MachineGroupSummaryItem> items = await SummaryPresenter.FindUserCreatedMachineGroupsAsync(cancellationToken).ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(items, bm, miAddToMachineGroup, MiAddToMachineGroupClick, 2);
        }

        /// <summary>
        /// Passes 2, matching the two fixed patch scan links; clicked entries go to
        /// MiScanWithTemplate.
        /// </summary>
        private async Task BuildPatchScanWithDropDownAsync(CancellationToken cancellationToken)
        {
            IReadOnlyCollection<PatchScanTemplateItem> items = await SummaryPresenter.GetUserPatchScanTemplatesAsync(cancellationToken).ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(items, bm, miPatchScanWith, MiScanWithTemplate, 2);
        }

        /// <summary>
        /// Takes no token; miAgentInstall has no fixed links, hence 0.
        /// </summary>
        private async Task BuildPolicyDropDownAsync()
        {
            IReadOnlyCollection<PolicyItem> policyItems = await SummaryPresenter.FindPolicyItemsAsync().ConfigureAwait(true);
            MenuBuilder.BuildDynamicDropDown(policyItems, bm, miAgentInstall, MiAgentInstallClick, 0);
        }

        /// <summary>
        /// One permission flag gates both the standard power-state item and the template query.
        /// When it is false, no templates are fetched. When it is true, entries go under miPower
        /// after its five fixed links.
        /// </summary>
        private async Task BuildPowerStateDropDownAsync(CancellationToken cancellationToken)
        {
            bool isVisible = PermittedViews.IsPowerStateTemplatesSectionVisible;
            miPowerStateStandard.Enabled = isVisible;
            miPowerStateStandard.SetVisibility(isVisible);

            if (isVisible)
            {
                IReadOnlyCollection<PowerStateTemplateItem> items = await SummaryPresenter.GetUserPowerStateTemplatesAsync(cancellationToken).ConfigureAwait(true);
                MenuBuilder.BuildDynamicDropDown(items, bm, miPower, MiPowerStateWithTemplate, 5);
            }
        }
        #endregion

        /// <summary>
        /// Runs each time the menu is about to open, so permission changes show without a reload.
        /// </summary>
        private void CmMachinesBeforePopup(object sender, CancelEventArgs e)
        {
            ToggleMachineMenuLicenseStates();
        }

        /// <summary>
        /// Maps the grid's selected rows to Machine objects through the presenter; every action
        /// calls this at click time, so it acts on the current selection.
        /// </summary>
        private IReadOnlyCollection<Machine> GetSelectedMachines()
        {
            return _presenter.SelectMachines(uxMachines.GetSelectedMachines());
        }
        /// <summary>
        /// Shows the presenter's errors one per line, captioned with the scan title.
        /// </summary>
        private void LnkViewErrorsLinkClicked(object sender, EventArgs e)
        {
            UI.UserControls.Errors.Display(FindForm(), _presenter.Errors.FormatByNewLines(), _presenter.Title);
        }

        /// <summary>
        /// The Apps (context-menu) key opens the same menu as a right-click; it shows at the mouse
        /// position, not at the selected row.
        /// </summary>
        private async void MachinesKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                await SetMachineMenuStateAndShowAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Double-click reuses the Machine Properties menu item, so both paths share
        /// MiMachinePropertiesClick.
        /// </summary>
        private void MachinesMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!uxMachines.IsDoubleClickable(e))
            {
                return;
            }

            miMachineProperties.PerformClick();
        }

        /// <summary>
        /// Only a right-button release opens the menu; other buttons are ignored.
        /// </summary>
        private async void MachinesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            await SetMachineMenuStateAndShowAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Dynamic entries carry their source item in Tag; a click whose Tag is not a
        /// MachineGroupSummaryItem does nothing.
        /// </summary>
        private async void MiAddToMachineGroupClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is MachineGroupSummaryItem item)
            {
                await SummaryPresenter.AddToExistingMachineGroupAsync(GetSelectedMachines(), item, CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// GetItemData fires as the submenu opens, so the group list is re-queried on every
        /// opening. A wait cursor shows during the query.
        /// </summary>
        private async void MiAddToMachineGroupGetItemData(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                await BuildMachineGroupDropDownAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// The selection is captured before the await. The policy is then looked up by the Uid of
        /// the clicked entry and published with the machines as action data.
        /// </summary>
        private async void MiAgentInstallClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyCollection<Machine> machines = GetSelectedMachines();
            Policy policy = await PolicyController.FindPolicyAsync(SummaryPresenter.GetPolicyFromMenuClick(e.Item).Uid).ConfigureAwait(false);
            StateEventAggregator.Publish(new MachineActionMessage(machines, actionData: policy));
        }

        private async void MiAgentInstallGetItemData(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                await BuildPolicyDropDownAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Re-queries asset scan templates each time the submenu opens.
        /// </summary>
        private async void MiAssetScanWithGetItemData(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                await BuildAssetScanWithDropDownAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Template entries ignore clicks whose Tag is not an AssetScanTemplateItem.
        /// </summary>
        private async void MiAssetScanWithTemplate(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is AssetScanTemplateItem item)
            {
                await _presenter.ScanAssetsAsync(GetSelectedMachines(), item, CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// The fixed asset scan item first resolves the full asset scan template, then scans the
        /// selection with it.
        /// </summary>
        private async void MiFullAssetScan(object sender, ItemClickEventArgs e)
        {
            AssetScanTemplateItem item = await AssetScanTemplateController.FindFullAssetScanTemplateAsync(CancellationToken.None).ConfigureAwait(true);
            await _presenter.ScanAssetsAsync(GetSelectedMachines(), item, CancellationToken.None).ConfigureAwait(true);
        }

        private void MiCalmeRiosOpenPromptClick(object sender, ItemClickEventArgs e)
        {
            SummaryPresenter.OpenPowerShellPrompt(GetSelectedMachines());
        }

        private void MiCalmeRiosRunScriptClick(object sender, ItemClickEventArgs e)
        {
            SummaryPresenter.RunScript(GetSelectedMachines());
        }

        private async void MiMachineGroupAddToTestMachines(object sender, ItemClickEventArgs e)
        {
            await SummaryPresenter.AddToTestMachinesAsync(GetSelectedMachines(), CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// The grid is refreshed after the properties dialog so edited values appear.
        /// </summary>
        private async void MiMachinePropertiesClick(object sender, ItemClickEventArgs e)
        {
            await SummaryPresenter.EditMachinePropertiesAsync(ParentForm, GetSelectedMachines()).ConfigureAwait(true);
            uxMachines.Refresh();
        }

        private void MiMachineRdpClick(object sender, ItemClickEventArgs e)
        {
            SummaryPresenter.ConnectViaRemoteDesktop(GetSelectedMachines());
        }

        /// <summary>
        /// Export reads the grid's own selection rather than GetSelectedMachines.
        /// </summary>
        private void MiMachinesExportSelectedClick(object sender, ItemClickEventArgs e)
        {
            GridExportPresenter.ExportPowerStatusMachines(FindForm(), uxMachines.Grid, GridExportType.Selected);
        }

        private async void MiNewMachineGroupClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.CreateMachineGroupAsync(this, GetSelectedMachines(), CancellationToken.None).ConfigureAwait(true);
        }

        private async void MiPatchScanWithGetItemData(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                await BuildPatchScanWithDropDownAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Rebuilds the power-state template entries and their gating each time the Power submenu
        /// opens.
        /// </summary>
        private async void MiPowerGetItemData(object sender, EventArgs e)
        {
            using (new WaitCursor())
            {
                await BuildPowerStateDropDownAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        private void MiPowerRestartClick(object sender, ItemClickEventArgs e)
        {
            SummaryPresenter.RestartNow(GetSelectedMachines());
        }

        private void MiPowerShutdownClick(object sender, ItemClickEventArgs e)
        {
            SummaryPresenter.ShutdownNow(GetSelectedMachines());
        }

        /// <summary>
        /// Resolves the standard template, then applies it to the selection the same way as a
        /// chosen template.
        /// </summary>
        private async void MiPowerStateStandardClick(object sender, ItemClickEventArgs e)
        {
            PowerStateTemplateItem template = await PowerTemplateController.SelectStandardPowerStateTemplateAsync(CancellationToken.None).ConfigureAwait(true);
            await _presenter.ChangePowerStateAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
        }

        private async void MiPowerStateWithTemplate(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is PowerStateTemplateItem item)
            {
                await _presenter.ChangePowerStateAsync(GetSelectedMachines(), item, CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Same call as MiStandAlonePowerStatusScanClick; this one sits inside the Power submenu,
        /// which has different enable and visibility rules.
        /// </summary>
        private void MiPowerStatusScanClick(object sender, ItemClickEventArgs e)
        {
            SummaryPresenter.ScanPowerStatus(GetSelectedMachines());
        }

        private async void MiPowerWakeOnLanClick(object sender, ItemClickEventArgs e)
        {
            await _presenter.WakeUpNowAsync(GetSelectedMachines(), CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Resolves the all-patches template first, then scans the selection with it.
        /// </summary>
        private async void MiScanAllPatchesClick(object sender, ItemClickEventArgs e)
        {
            PatchScanTemplateItem template = await PatchScanTemplateController.FindAllPatchesTemplateAsync(CancellationToken.None).ConfigureAwait(true);
            await _presenter.ScanPatchAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
        }

        private async void MiScanSecurityPatchClick(object sender, ItemClickEventArgs e)
        {
            PatchScanTemplateItem template = await PatchScanTemplateController.FindSecurityPatchScanTemplateAsync(CancellationToken.None).ConfigureAwait(true);
            await _presenter.ScanPatchAsync(GetSelectedMachines(), template, CancellationToken.None).ConfigureAwait(true);
        }

        private async void MiScanWithTemplate(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is PatchScanTemplateItem item)
            {
                await _presenter.ScanPatchAsync(GetSelectedMachines(), item, CancellationToken.None).ConfigureAwait(true);
            }
        }

        private void MiStandAlonePowerStatusScanClick(object sender, ItemClickEventArgs e)
        {
            SummaryPresenter.ScanPowerStatus(GetSelectedMachines());
        }

        /// <summary>
        /// An empty selection shows no menu at all. Example: two machines, one Windows and one not:
        /// allMachinesOfWindowsTypeOrUnknown is false, so patch, asset, power and the CalmeRios
        /// submenu are disabled, and RDP and OpenPrompt stay off because isSingleMachine is false.
        /// </summary>
        private async Task SetMachineMenuStateAndShowAsync()
        {
            IReadOnlyList<Machine> machines = _presenter.SelectMachines(uxMachines.GetSelectedMachines());

            if (machines.Count == 0)
            {
                return;
            }

            bool isSingleMachine = machines.Count == 1;
            bool allMachinesOfWindowsTypeOrUnknown = machines.Count(m => m.IsWindowsOrUnknownMachine()) == machines.Count;
            miPatchScanWith.Enabled = allMachinesOfWindowsTypeOrUnknown;
            miAssetScanWith.Enabled = allMachinesOfWindowsTypeOrUnknown;
            
            miMachineRdp.SetVisibility(Features.Rdp);
            miMachineRdp.Enabled = Features.Rdp && isSingleMachine && allMachinesOfWindowsTypeOrUnknown;
            
            miPower.Enabled = allMachinesOfWindowsTypeOrUnknown;
            miCalmeRios.Enabled = allMachinesOfWindowsTypeOrUnknown;
            miCalmeRiosOpenPrompt.Enabled = allMachinesOfWindowsTypeOrUnknown && isSingleMachine;
            bool atLeastOneManaged = machines.AnyFast();
            // The policy count is queried on every menu opening; Agent is enabled only if the
            // selection check passes and at least one policy exists.
            bool policiesExist = await _presenter.FindPolicyCountAsync().ConfigureAwait(true) > 0;
            miAgent.Enabled = atLeastOneManaged && policiesExist;
            miAddToMachineGroup.Enabled = atLeastOneManaged;
            miMachineProperties.Enabled = atLeastOneManaged;
            miStandAlonePowerStatusScan.Enabled = atLeastOneManaged;            
            // Must come after the Enabled assignments: ShowPopup raises BeforePopup, which copies
            // miAgent.Enabled into miAgentInstall.
            cmMachines.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Sets the group caption icon and the menu item icons; dynamic entries get none here.
        /// </summary>
        private void SetResourcesImages()
        {
            root.CaptionImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
            root.CaptionImageOptions.SvgImage = SvgImages.PowerGreenCheck;
            miScanSecurityPatch.SetImage(SvgImages.PatchScan);
            miScanAllPatches.SetImage(SvgImages.PatchesAll);
            miAssetScan.SetImage(SvgImages.AssetScan);
            miPowerStateStandard.SetImage(SvgImages.PowerGreenCheck);
            miAddToMachineGroup.SetImage(SvgImages.MachineGroup);
            miNewMachineGroup.SetImage(SvgImages.PlusSquare);
            miTestMachines.SetImage(SvgImages.Test);
            miMachinesExportSelected.SetImage(SvgImages.Export);
            miMachineRdp.SetImage(SvgImages.Rdp);
            miPowerStatusScan.SetImage(SvgImages.PowerGreenCheck);
            miStandAlonePowerStatusScan.SetImage(SvgImages.PowerGreenCheck);
            miMachinesExportSelected.SetImage(SvgImages.Export);
        }

        /// <summary>
        /// The warning label is styled and given its text here; ToggleViewBasedOnTotalMachineCount
        /// later sets it bold when a scan has no machines.
        /// </summary>
        private void SetResourcesStrings()
        {
            lnkViewErrors.Text = FormResources.ViewErrors;
            miMachinesExportSelected.Caption = string.Format(CultureInfo.CurrentCulture, HotKeys.ExportSelectedXtoCsv_1, FormResources.MachinesLower);
            lblNoMachinesWarning.ApplyErrorStyle();
            lblNoMachinesWarning.SetText(FormResources.PrefixWarning, FormResources.NoMachinesFoundInScan);
        }

        /// <summary>
        /// Sets visibility only; Enabled states come from SetMachineMenuStateAndShowAsync.
        /// WakeOnLan and Power follow CanDeploy, and Properties shows if either CanDeploy or
        /// CanModifyConfiguration holds.
        /// </summary>
        private void ToggleMachineMenuLicenseStates()
        {
            bool canManageDevices = ClientPermissions.CanDeploy;
            miPowerWakeOnLan.SetVisibility(canManageDevices);
            miStandAlonePowerStatusScan.SetVisibility(ClientPermissions.CanScan);
            miPower.SetVisibility(canManageDevices);
            miAssetScanWith.SetVisibility(ClientPermissions.CanScan);
            miMachineProperties.SetVisibility(canManageDevices || ClientPermissions.CanModifyConfiguration);
            miPatchScanWith.SetVisibility(ClientPermissions.CanScan);
            miAgentInstall.Enabled = miAgent.Enabled;
            miAgent.SetVisibility(ClientPermissions.CanManageAgents);
            miCalmeRios.SetVisibility(ClientPermissions.CalmeRiosAllowed);
        }

        /// <summary>
        /// Example: TotalMachineCount 0 and ContainerResolutionErrorCount 3 show both the warning
        /// and the View Errors link, and disable the grid. The group caption falls back to the
        /// generic summary text when Name is blank, and the date is formatted in the current
        /// culture.
        /// </summary>
        private void ToggleViewBasedOnTotalMachineCount(PowerStatusScanViewModel model)
        {
            bool noMachines = model.TotalMachineCount == 0;
            bool visible = noMachines;
            bool errors = model.ContainerResolutionErrorCount > 0;
            lcLblNoMachinesWarning.SetVisibility(visible);
            lcLnkViewErrors.SetVisibility(errors);

            if (noMachines)
            {
                lblNoMachinesWarning.SetBoldText(FormResources.PrefixWarning, FormResources.NoMachinesFoundInScan);
            }

            uxMachines.Enabled = !noMachines;
            root.Text = string.IsNullOrWhiteSpace(model.Name) ? FormResources.ScanSummary : model.Name;
            lblConsole.SetText(FormResources.PrefixConsole, model.ConsoleName);
            lblDate.SetText(FormResources.PrefixDate, model.Date.ToString(CultureInfo.CurrentCulture));
            lblScannedBy.SetText(FormResources.PrefixScannedBy, model.User);
        }
    }
}
