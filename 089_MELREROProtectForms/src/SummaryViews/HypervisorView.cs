/*
 * Shows one hypervisor host in two tabs: its virtual machines and its patch bulletins, each in a
 * grid fed from a keyed binding list. BindAsync is the entry point. It disposes the previous
 * presenter, starts both spinners and awaits the new presenter. It then fills the machine grid
 * from the host inventory and awaits the bulletin lookup. Bulletins are kept as a full list and a
 * "latest" subset, and the show-latest checkbox picks which one is copied into the grid. Grid
 * selection decides which toolbar and context-menu commands are enabled. Deployment opens a review
 * dialog built from the presenter's resolver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Virtual;
using MELRERO.UI.UserControls;
using MELRERO.Virtual.Vim;
using MELRERO.Protect.Forms.MachineGroup;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed class HypervisorView : SummaryView, IRefreshView
    {
        /// <summary>
        /// Bulletin rows bound to gdBulletins once in OnLoadAsync, keyed by UniqueId. ShowBulletins
        /// replaces the contents of this list rather than rebinding the grid.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, DetectedHypervisorBulletinItem> _viewBulletins =
            new ConcurrentFastBindingList<Guid, DetectedHypervisorBulletinItem>(f => f.UniqueId);

        /// <summary>
        /// Machine rows bound to gdVirtualMachines once in OnLoadAsync, keyed by UniqueId.
        /// ShowMachines replaces the contents.
        /// </summary>
        private readonly ConcurrentFastBindingList<CachedVirtualMachineUniqueKey, CachedVirtualMachine> _viewMachines =
            new ConcurrentFastBindingList<CachedVirtualMachineUniqueKey, CachedVirtualMachine>(f =>
                f.UniqueId);

        /// <summary>
        /// Every bulletin from the last FindBulletinsAsync call. It is null until
        /// BuildBulletinsAsync or the refresh button assigns it, and it is searched for replacement
        /// bulletins and for the deploy-latest rule.
        /// </summary>
        private IReadOnlyList<DetectedHypervisorBulletinItem> _allBulletins;
        /// <summary>
        /// Id of the bound presenter, or -1 before the first BindAsync.
        /// </summary>
        private int _id = -1;
        /// <summary>
        /// Subset of _allBulletins that passes HypervisorViewPresenter.IsLatestBulletin. It is
        /// recomputed every time _allBulletins is replaced, so the two lists stay in step.
        /// </summary>
        private IReadOnlyList<DetectedHypervisorBulletinItem> _latestBulletins;
        /// <summary>
        /// Owned by this view: BindAsync disposes the old instance before storing the new one.
        /// </summary>
        private HypervisorViewPresenter _presenter;
        /// <summary>
        /// Set on the first BindAsync so the checkbox handler is attached there only once per view
        /// instance.
        /// </summary>
        private bool _previouslyBound;
        /// <summary>
        /// Machines from SelectVirtualImages, cached by BuildInventory. When no host system is
        /// found it keeps its earlier value, or null before any inventory has been built.
        /// </summary>
        private IReadOnlyList<CachedVirtualMachine> _virtualImages;

        public HypervisorView()
            => InitializeComponent();

        /// <summary>
        /// Id of the presenter now bound, or -1 when none has been bound.
        /// </summary>
        internal int CurrentId => _id;

        /// <summary>
        /// License refresh messages cause no change in this view.
        /// </summary>
        public override void Receive(RefreshLicenseMessage receivedEvent)
        {
        }

        /// <summary>
        /// Restores the saved layouts of both grids and the bulletin splitter; SaveLayout writes
        /// the same three back.
        /// </summary>
        protected override void LoadLayout()
        {
            gdVirtualMachines.LoadLayout(LayoutConfigurationStore.HypervisorViewMachines);
            gdBulletins.LoadLayout(LayoutConfigurationStore.HypervisorViewBulletins);
            scBulletins.LoadLayout(LayoutConfigurationStore.HypervisorView);
        }

        /// <summary>
        /// Wires handlers, applies grid styling and binds the empty lists before any data arrives,
        /// so later loads only change list contents. Power buttons start disabled until
        /// SetMachineMenuState enables them for a selection.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            btnUpgradeTools.Enabled = false;
            btnUpgradeTools.SetVisibility(false);
            btnPowerOff.Enabled = false;
            btnPowerOn.Enabled = false;
            gdVirtualMachines.KeyUp += TlVirtualMachinesKeyUp;
            gdVirtualMachines.MouseUp += TlVirtualMachinesMouseUp;
            gvVirtualMachines.SelectionChanged += TlVirtualMachinesOnSelectionChanged;
            gdVirtualMachines.Bind(_viewMachines);
            gdBulletins.MouseUp += TlBulletinsMouseUp;
            gvBulletins.SelectionChanged += GvBulletinsSelectionChanged;
            gdBulletins.SetDefaultAppearance();
            gdBulletins.SetDefaultColumnValues();
            gdBulletins.RemoveBorder();
            gdBulletins.Bind(_viewBulletins);
            // The saved setting is applied before CheckedChanged is attached, so this assignment
            // does not run the handler and write the setting straight back.
            chkShowLatest.Checked = MELRERO.UI.Controllers.Configuration.Protect.ShowLatestHypervisorPatchBulletins;
            chkShowLatest.CheckedChanged += ChkShowLatestCheckedChanged;
            gdVirtualMachines.SetDefaultAppearance();
            gdVirtualMachines.SetDefaultColumnValues();
            gdVirtualMachines.RemoveBorder();
            uxBulletinDetail.LinkClicked += UxBulletinDetailLinkClicked;
            gvBulletins.CustomDrawGroupRow += GvBulletinsCustomDrawGroupRow;
            gvVirtualMachines.CustomDrawGroupRow += GvVirtualMachinesCustomDrawGroupRow;
            // Connects each search box to the grid it filters.
            txtSearchBulletins.Client = gdBulletins;
            txtSearchMachines.Client = gdVirtualMachines;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Persists the same three layouts that LoadLayout restores.
        /// </summary>
        protected override void SaveLayout()
        {
            gdVirtualMachines.SaveLayout();
            gdBulletins.SaveLayout();
            scBulletins.SaveLayout();
        }

        /// <summary>
        /// Sets images and the no-connection text, then maps grid columns to entity properties
        /// through SetColumnFieldNames.
        /// </summary>
        protected override void SetResources()
        {
            tpVMs.SetImage(SvgImages.VirtualMachine);
            tpBulletins.SetImage(SvgImages.HypervisorPatch);
            btnPowerOff.SetImage(SvgImages.PowerRed);
            btnPowerOn.SetImage(SvgImages.PowerGreen);
            btnBulletinRefresh.SetImage(SvgImages.Refresh);
            miAddToMachineGroup.SetImage(SvgImages.MachineGroup);
            miAddToNewMachineGroup.SetImage(SvgImages.PlusSquare);
            miAddToTestMachines.SetImage(SvgImages.Test);
            uxNothing.Text = FormResources.UnableToConnect;
            SetColumnFieldNames();
        }

        /// <summary>
        /// Rebinds a duplicate of the current presenter rather than the instance itself, because
        /// BindAsync disposes whatever presenter is current. If there is no presenter, or
        /// ExistsAsync reports false, the app navigates to the default main view instead.
        /// </summary>
        public async Task RefreshViewAsync()
        {
            var presenter = _presenter;
            if (presenter != null && await presenter.ExistsAsync().ConfigureAwait(true))
                await BindAsync(presenter.DuplicateAsync()).ConfigureAwait(true);
            else
                StateEventAggregator.Publish(new NavigateToDefaultMainViewMessage());
        }

        /// <summary>
        /// A non-null presenter is bound directly, wrapped in a completed task. A null one falls
        /// back to refreshing from the current presenter.
        /// </summary>
        internal Task RefreshViewAsync(HypervisorViewPresenter presenter)
            => presenter != null ? BindAsync(Task.FromResult(presenter)) : RefreshViewAsync();

        /// <summary>
        /// The old presenter is disposed and the field cleared before the new task is awaited, so
        /// _presenter is null while that await is pending. Both spinners start before the await:
        /// BuildInventory stops the machine spinner and BuildBulletinsAsync stops the bulletin
        /// spinner. The inventory is filled synchronously before the bulletin lookup begins.
        /// </summary>
        internal async Task BindAsync(Task<HypervisorViewPresenter> presenter)
        {
            presenter.NotNull(nameof(presenter));
            _presenter?.Dispose();
            _presenter = null;
            spinnerMachines.Start(this.DetermineWhiteoutArea());
            spinnerBulletins.Start(this.DetermineWhiteoutArea());
            // ConfigureAwait(true) resumes on the UI thread, which the control updates that follow
            // need.
            var currentPresenter = await presenter.ConfigureAwait(true);
            _presenter = currentPresenter;
            _id = currentPresenter.Id;
            uxServerInfo.Bind(currentPresenter);

            if (!_previouslyBound)
            {
                _previouslyBound = true;
                chkShowLatest.CheckedChanged += ChkShowLatestCheckedChanged;
            }

            BuildInventory();
            await BuildBulletinsAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// Reloads the host's scan result first, then fetches bulletins with true rather than the
        /// false that BuildBulletinsAsync passes. Unlike BuildBulletinsAsync, it leaves the detail
        /// pane, menu state and selected tab unchanged.
        /// </summary>
        private async void BtnBulletinRefreshClick(object sender, ItemClickEventArgs e)
        {
            await uxServerInfo.ReloadScanResultAsync(CancellationToken.None).ConfigureAwait(true);
            var bulletins = await _presenter.FindBulletinsAsync(true).ConfigureAwait(true);
            _allBulletins = bulletins;
            _latestBulletins = _allBulletins.Where(HypervisorViewPresenter.IsLatestBulletin).ToArray();
            ShowBulletins(SelectBulletinsToView());
        }

        /// <summary>
        /// Passes the latest bulletins and the machines cached by BuildInventory to the presenter's
        /// static dialog helper, with true as the final argument.
        /// </summary>
        private void BtnDeployLatestBulletinsItemClick(object sender, ItemClickEventArgs e)
        {
            var host = new HostSystemItem(_presenter.Hypervisor);
            HypervisorViewPresenter.ShowDeployDialog(this, _latestBulletins, host, _latestBulletins, _virtualImages,
                _presenter.Resolver, true);
        }

        /// <summary>
        /// Only uninstalled bulletins in the selection are deployed, through the instance
        /// ShowDeployDialog with allMissingPatches false.
        /// </summary>
        private void BtnPatchSelectedItemClick(object sender, ItemClickEventArgs e)
        {
            var host = new HostSystemItem(_presenter.Hypervisor);
            var bulletins = GetSelectedBulletins().Where(bulletin => !bulletin.IsInstalled).ToList();
            ShowDeployDialog(host, bulletins, false);
        }

        /// <summary>
        /// Powers off the machines selected in the grid at click time; the power-on and
        /// upgrade-tools handlers below work the same way.
        /// </summary>
        private void BtnPowerOffItemClick(object sender, ItemClickEventArgs e)
        {
            _presenter.PowerOff(GetSelectedVirtualMachines());
        }

        private void BtnPowerOnItemClick(object sender, ItemClickEventArgs e)
        {
            _presenter.PowerOn(GetSelectedVirtualMachines());
        }

        private void BtnUpgradeToolsClick(object sender, ItemClickEventArgs e)
        {
            _presenter.UpgradeTools(GetSelectedVirtualMachines());
        }

        /// <summary>
        /// Clears the detail pane first so a bulletin from the previous presenter is not left on
        /// screen. After loading, it opens the bulletin tab if any bulletins exist, otherwise the
        /// machine tab. For example, zero bulletins selects tpVMs.
        /// </summary>
        private async Task BuildBulletinsAsync()
        {
            uxBulletinDetail.SetState(null, null);
            var bulletins = await _presenter.FindBulletinsAsync(false).ConfigureAwait(true);
            _allBulletins = bulletins;
            _latestBulletins = _allBulletins.Where(HypervisorViewPresenter.IsLatestBulletin).AsReadOnlyList();
            ShowBulletins(SelectBulletinsToView());
            SetBulletinsMenuState();
            nav.SelectPage(_allBulletins.Count > 0 ? tpBulletins : tpVMs);
            spinnerBulletins.Stop();
        }

        /// <summary>
        /// With no host system, hides the summary and raises the "unable to connect" panel, leaving
        /// the machine grid and _virtualImages as they were. The machine spinner stops in both
        /// branches.
        /// </summary>
        private void BuildInventory()
        {
            if (_presenter.FindHostSystem() is null)
            {
                uxServerInfo.Hide();
                pnlNothing.BringToFront();
            }
            else
            {
                uxServerInfo.Show();
                pnlNothing.SendToBack();
                _virtualImages = _presenter.SelectVirtualImages();
                ShowMachines(_virtualImages);
            }

            spinnerMachines.Stop();
        }

        /// <summary>
        /// Saves the choice and swaps which list is shown; nothing is fetched again.
        /// </summary>
        private void ChkShowLatestCheckedChanged(object sender, ItemClickEventArgs e)
        {
            MELRERO.UI.Controllers.Configuration.Protect.ShowLatestHypervisorPatchBulletins = chkShowLatest.Checked;
            ShowBulletins(SelectBulletinsToView());
        }

        /// <summary>
        /// Fetches the user-created machine groups and builds them into a dropdown under
        /// miAddToMachineGroup. MiAddToMachineGroupClick is set as the click handler for those
        /// entries.
        /// </summary>
        private async void CmVirtualMachinesBeforePopup(object sender, CancelEventArgs e)
        {
            using (new WaitCursor())
            {
                var groups = await
                    SummaryPresenter.FindUserCreatedMachineGroupsAsync(CancellationToken.None).ConfigureAwait(true);
                groups.BuildDynamicDropDown(bm, miAddToMachineGroup, MiAddToMachineGroupClick, 2);
            }
        }

        /// <summary>
        /// Runs each time the machine menu opens, so the group submenu's visibility follows the
        /// current CanModifyConfiguration permission.
        /// </summary>
        private void CmVirtualMachinesPopup(object sender, EventArgs e)
        {
            ToggleMachineMenuLicenseStates();
        }

        /// <summary>
        /// Selected bulletin rows, read from the grid through the same key type as _viewBulletins.
        /// </summary>
        private IReadOnlyCollection<DetectedHypervisorBulletinItem> GetSelectedBulletins()
        {
            return gdBulletins.GetSelectedEntities<Guid, DetectedHypervisorBulletinItem>();
        }

        /// <summary>
        /// Selected machine rows, keyed like _viewMachines.
        /// </summary>
        private IReadOnlyCollection<CachedVirtualMachine> GetSelectedVirtualMachines()
        {
            return gdVirtualMachines.GetSelectedEntities<CachedVirtualMachineUniqueKey, CachedVirtualMachine>();
        }

        /// <summary>
        /// Cell drawing for both grids is delegated to the grid controls themselves.
        /// </summary>
        private void GvBulletinsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdBulletins.CustomDrawCell(e);
        }

        private void GvBulletinsCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdBulletins.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// The detail pane shows a bulletin only when exactly one row is selected; zero or two
        /// selected rows give SetState(null, null). The replacement is looked up by a
        /// case-insensitive match of ReplacedBy against BulletinName in the full list. It can
        /// therefore be found even while the latest filter hides it from the grid, and it is null
        /// when no bulletin matches.
        /// </summary>
        private void GvBulletinsSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            SetBulletinsMenuState();
            var selections = GetSelectedBulletins();
            var bulletin = selections.Count == 1 ? selections.First() : null;

            if (bulletin != null)
            {
                var replacementBulletin =
                    _allBulletins.FirstOrDefault(b =>
                        string.Equals(b.BulletinName, bulletin.ReplacedBy, StringComparison.OrdinalIgnoreCase));

                uxBulletinDetail.SetState(bulletin, replacementBulletin);
            }
            else
            {
                uxBulletinDetail.SetState(null, null);
            }

            uxBulletinDetail.Show();
        }

        /// <summary>
        /// Runs for the columns the designer sets to custom sort mode (memory, disk size and IP
        /// address); VirtualImageGrid supplies the comparison.
        /// </summary>
        private void GvVirtualMachinesCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            VirtualImageGrid.CustomColumnSort(e);
        }

        private void GvVirtualMachinesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            gdVirtualMachines.CustomDrawCell(e);
        }

        private void GvVirtualMachinesCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            gdVirtualMachines.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// Only entries whose Tag is a MachineGroupSummaryItem, as built by the dropdown, do
        /// anything. The owning-server lookup is started here and passed on as a pending task.
        /// </summary>
        private async void MiAddToMachineGroupClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item.Tag is MachineGroupSummaryItem group)
            {
                var owners = _presenter.FindOwningVirtualServersAsync(CancellationToken.None);
                using (new WaitCursor())
                {
                    await SummaryPresenter.AddToExistingMachineGroupAsync(owners, GetSelectedVirtualMachines(), group,
                        CancellationToken.None).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Creates a group from the selected machines; the owning-server lookup is handed over
        /// still pending, as in the existing-group handler.
        /// </summary>
        private async void MiNewMachineGroupClick(object sender, ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                var server = _presenter.FindOwningVirtualServersAsync(CancellationToken.None);
                await SummaryPresenter.CreateMachineGroupAsync(this, server, GetSelectedVirtualMachines(),
                    CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Adds the selected machines to the test machines, passing the owner lookup as a task in
        /// the same way.
        /// </summary>
        private async void MiTestMachinesClick(object sender, ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                await SummaryPresenter.AddToTestMachinesAsync(_presenter.FindOwningVirtualServersAsync(CancellationToken.None),
                    GetSelectedVirtualMachines(), CancellationToken.None).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Checkbox checked shows _latestBulletins, unchecked shows _allBulletins.
        /// </summary>
        private IReadOnlyList<DetectedHypervisorBulletinItem> SelectBulletinsToView()
        {
            return chkShowLatest.Checked ? _latestBulletins : _allBulletins;
        }

        /// <summary>
        /// Patch-selected needs deploy permission, at least one uninstalled selected bulletin, and
        /// every such bulletin sharing the first one's HypervisorId. For example, uninstalled
        /// bulletins from hypervisors 3 and 3 enable it, 3 and 5 disable it, and an all-installed
        /// selection disables it. Deploy-latest needs deploy permission and any uninstalled
        /// bulletin in the full list whose HypervisorId equals the presenter's Id.
        /// </summary>
        private void SetBulletinsMenuState()
        {
            var selection = GetSelectedBulletins().Where(bulletin => !bulletin.IsInstalled).ToList();
            var hasPermission = ClientPermissions.CanDeploy;
            btnPatchSelected.Enabled = hasPermission && selection.Count > 0 &&
                                       selection.All(bulletin => bulletin.HypervisorId == selection.First().HypervisorId);
            btnDeployLatestBulletins.Enabled = hasPermission &&
                                               _allBulletins.Any(bulletin =>
                                                   !bulletin.IsInstalled && bulletin.HypervisorId == _presenter.Id);
        }

        /// <summary>
        /// Recomputes the enabled states before the menu opens at the cursor, so it matches the
        /// current selection.
        /// </summary>
        private void SetBulletinsMenuStateAndShow()
        {
            SetBulletinsMenuState();
            cmBulletins.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Binds each column to its entity property by name. Disk size and memory are tagged to use
        /// the child grid's custom sort and are right-aligned.
        /// </summary>
        private void SetColumnFieldNames()
        {
            colBulletinName.FieldName = nameof(DetectedHypervisorBulletinItem.BulletinName);
            colBulletinVendor.FieldName = nameof(DetectedHypervisorBulletinItem.Vendor);
            colBulletinReleaseDate.FieldName = nameof(DetectedHypervisorBulletinItem.ReleaseDate);
            colBulletinCompliance.FieldName = nameof(DetectedHypervisorBulletinItem.ComplianceStatus);
            colBulletinInstalledOn.FieldName = nameof(DetectedHypervisorBulletinItem.InstalledOn);
            colBulletinSeverity.FieldName = nameof(DetectedHypervisorBulletinItem.Severity);
            colBulletinCategory.FieldName = nameof(DetectedHypervisorBulletinItem.Category);
            colBulletinImpact.FieldName = nameof(DetectedHypervisorBulletinItem.Impact);
            colBulletinReplacedBy.FieldName = nameof(DetectedHypervisorBulletinItem.ReplacedBy);
            colBulletinSummary.FieldName = nameof(DetectedHypervisorBulletinItem.Summary);
            colBulletinInstalledBy.FieldName = nameof(DetectedHypervisorBulletinItem.InstalledBy);

            colImageName.FieldName = nameof(CachedVirtualMachine.Name);
            colToolsVersion.FieldName = nameof(CachedVirtualMachine.ToolsVersionStatusText);
            colToolsRunning.FieldName = nameof(CachedVirtualMachine.ToolsRunningStatusText);
            colLastKnownPowerState.FieldName = nameof(CachedVirtualMachine.LastKnownPowerStateText);
            colHostedType.FieldName = nameof(CachedVirtualMachine.HostedType);
            colNumberOfCpus.FieldName = nameof(CachedVirtualMachine.NumberOfCpus);
            colMemory.FieldName = nameof(CachedVirtualMachine.Memory);
            colDiskSize.FieldName = nameof(CachedVirtualMachine.TotalDiskSpace);
            colOperatingSystem.FieldName = nameof(CachedVirtualMachine.OSName);
            colIPAddress.FieldName = nameof(CachedVirtualMachine.IPAddress);
            colHostname.FieldName = nameof(CachedVirtualMachine.HostName);
            colInventoryPath.FieldName = nameof(CachedVirtualMachine.InventoryPath);

            colDiskSize.Tag = STGrid.UseChildCustomColumnSort;
            colMemory.Tag = STGrid.UseChildCustomColumnSort;
            colDiskSize.RightAlign();
            colMemory.RightAlign();
        }

        /// <summary>
        /// Power buttons are enabled when the user may deploy and any selected machine is not a
        /// template. A selection of only templates, or an empty one, disables both buttons.
        /// </summary>
        private void SetMachineMenuState()
        {
            var hasNonTemplate = GetSelectedVirtualMachines().Any(vm => !vm.IsTemplate);
            var hasPermission = ClientPermissions.CanDeploy;
            btnPowerOff.Enabled = hasNonTemplate & hasPermission;
            btnPowerOn.Enabled = hasNonTemplate & hasPermission;
        }

        /// <summary>
        /// Updates the power buttons before showing the machine menu at the cursor.
        /// </summary>
        private void SetMachineMenuStateAndShow()
        {
            SetMachineMenuState();
            cmVirtualMachines.ShowPopup(MousePosition);
        }

        /// <summary>
        /// Replaces the bound list contents, then sizes the columns to the new rows.
        /// </summary>
        private void ShowBulletins(IReadOnlyCollection<DetectedHypervisorBulletinItem> bulletins)
        {
            gdBulletins.SetBindingValues(_viewBulletins, bulletins);
            gdBulletins.BestFitColumns();
        }

        /// <summary>
        /// Without a resolver, reports the host as not online and returns before building anything.
        /// Otherwise the review summary is built from freshly selected virtual images, shown
        /// modally and disposed. A VimClientException raised while building or showing it is traced
        /// and reported with the host name; other exceptions propagate.
        /// </summary>
        private void ShowDeployDialog(HostSystemItem host, IReadOnlyCollection<DetectedHypervisorBulletinItem> bulletins,
            bool allMissingPatches)
        {
            if (_presenter.Resolver is null)
            {
                STMessageBox.ShowError(this,
                    string.Format(CultureInfo.CurrentCulture,
                        FormResources.HypervisorNotOnline_1,
                        host.EsxHostName),
                    FormResources.TaskHypervisorPatchDeploy);
                return;
            }

            try
            {
                using (var review = HypervisorBulletinDeploymentReviewSummary.Create(host, _presenter.SelectVirtualImages(), bulletins,
                           allMissingPatches, _presenter.Resolver))
                {
                    review.ShowDialog(this);
                }
            }
            catch (VimClientException ex)
            {
                Trace.Out().Error(ex);
                STMessageBox.ShowError(this,
                    string.Format(CultureInfo.CurrentCulture,
                        FormResources.UnableToRetrieveHypervisorConfigurationFromTheServer_1,
                        host.EsxHostName),
                    FormResources.TaskHypervisorPatchDeploy);
            }
        }

        /// <summary>
        /// Same pattern as ShowBulletins, for the machine grid.
        /// </summary>
        private void ShowMachines(IReadOnlyCollection<CachedVirtualMachine> virtualImages)
        {
            gdVirtualMachines.SetBindingValues(_viewMachines, virtualImages);
            gdVirtualMachines.BestFitColumns();
        }

        /// <summary>
        /// A right-click opens the bulletin menu whatever is selected.
        /// </summary>
        private void TlBulletinsMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                SetBulletinsMenuStateAndShow();
        }

        /// <summary>
        /// The Apps key opens the machine menu only when at least one machine is selected, whereas
        /// a right-click opens it even with no selection.
        /// </summary>
        private void TlVirtualMachinesKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps && GetSelectedVirtualMachines().AnyFast())
                SetMachineMenuStateAndShow();
        }

        private void TlVirtualMachinesMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                SetMachineMenuStateAndShow();
        }

        /// <summary>
        /// Keeps the power buttons in step with the selection even when no menu is open.
        /// </summary>
        private void TlVirtualMachinesOnSelectionChanged(object sender, EventArgs eventArgs)
        {
            SetMachineMenuState();
        }

        /// <summary>
        /// The group submenu is hidden rather than disabled when the user lacks permission to
        /// modify configuration.
        /// </summary>
        private void ToggleMachineMenuLicenseStates()
        {
            miAddToMachineGroup.SetVisibility(ClientPermissions.CanModifyConfiguration);
        }

        /// <summary>
        /// Opens the link the detail pane reports in the event item.
        /// </summary>
        private async void UxBulletinDetailLinkClicked(object sender, GenericEventArgs<Uri> e)
        {
            await ProcessUtilities.OpenUrlAsync(e.Item).ConfigureAwait(true);
        }

        /// <summary>
        /// SetCanceled runs before the designer components are disposed, and the base disposal runs
        /// last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HypervisorView));
            this.scBulletins = new MELRERO.UI.UserControls.STSplitContainer();
            this.gdBulletins = new MELRERO.Protect.Forms.SummaryViews.DetectedHypervisorBulletinItemGrid();
            this.gvBulletins = new MELRERO.UI.UserControls.STGridView();
            this.colBulletinName = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinVendor = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinReleaseDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinCompliance = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinInstalledOn = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinSeverity = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinCategory = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinImpact = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinReplacedBy = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinSummary = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinInstalledBy = new MELRERO.UI.UserControls.STGridColumn();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnPowerOn = new DevExpress.XtraBars.BarButtonItem();
            this.btnPowerOff = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpgradeTools = new DevExpress.XtraBars.BarButtonItem();
            this.txtSearchMachines0 = new DevExpress.XtraBars.BarEditItem();
            this.txtSearchMachines = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.tsVirtualMachines = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.btnDeployLatestBulletins = new DevExpress.XtraBars.BarButtonItem();
            this.btnPatchSelected = new DevExpress.XtraBars.BarButtonItem();
            this.txtSearchBulletins0 = new DevExpress.XtraBars.BarEditItem();
            this.txtSearchBulletins = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.chkShowLatest = new DevExpress.XtraBars.BarCheckItem();
            this.btnBulletinRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.tsBulletins = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barEditItem2 = new DevExpress.XtraBars.BarEditItem();
            this.chkShowLatestEditor = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.miAddToMachineGroup = new DevExpress.XtraBars.BarSubItem();
            this.miAddToNewMachineGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miAddToTestMachines = new DevExpress.XtraBars.BarButtonItem();
            this.uxBulletinDetail = new MELRERO.Protect.Forms.SummaryViews.HypervisorBulletinDetailView();
            this.uxServerInfo = new MELRERO.Protect.Forms.SummaryViews.HostSummary();
            this.spinnerMachines = new MELRERO.UI.UserControls.WhiteoutSpinner();
            this.spinnerBulletins = new MELRERO.UI.UserControls.WhiteoutSpinner();
            this.pnlNothing = new MELRERO.UI.UserControls.STPanel();
            this.uxNothing = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.nav = new MELRERO.UI.UserControls.STTabControl();
            this.tpVMs = new DevExpress.XtraTab.XtraTabPage();
            this.gdVirtualMachines = new MELRERO.Protect.Forms.MachineGroup.VirtualImageGrid();
            this.gvVirtualMachines = new MELRERO.UI.UserControls.STGridView();
            this.colImageName = new MELRERO.UI.UserControls.STGridColumn();
            this.colToolsVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colToolsRunning = new MELRERO.UI.UserControls.STGridColumn();
            this.colLastKnownPowerState = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostedType = new MELRERO.UI.UserControls.STGridColumn();
            this.colNumberOfCpus = new MELRERO.UI.UserControls.STGridColumn();
            this.colMemory = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiskSize = new MELRERO.UI.UserControls.STGridColumn();
            this.colOperatingSystem = new MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostname = new MELRERO.UI.UserControls.STGridColumn();
            this.colInventoryPath = new MELRERO.UI.UserControls.STGridColumn();
            this.tpBulletins = new DevExpress.XtraTab.XtraTabPage();
            this.cmBulletins = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmVirtualMachines = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.scBulletins)).BeginInit();
            this.scBulletins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLatestEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNothing)).BeginInit();
            this.pnlNothing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nav)).BeginInit();
            this.nav.SuspendLayout();
            this.tpVMs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdVirtualMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVirtualMachines)).BeginInit();
            this.tpBulletins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmVirtualMachines)).BeginInit();
            this.SuspendLayout();
            // 
            // scBulletins
            // 
            resources.ApplyResources(this.scBulletins, "scBulletins");
            this.scBulletins.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.scBulletins.Horizontal = false;
            this.scBulletins.Name = "scBulletins";
            // 
            // scBulletins.Panel1
            // 
            this.scBulletins.Panel1.Controls.Add(this.gdBulletins);
            this.scBulletins.Panel1.Controls.Add(this.tsBulletins);
            this.scBulletins.Panel1.MinSize = 100;
            resources.ApplyResources(this.scBulletins.Panel1, "scBulletins.Panel1");
            // 
            // scBulletins.Panel2
            // 
            this.scBulletins.Panel2.Controls.Add(this.uxBulletinDetail);
            this.scBulletins.Panel2.MinSize = 100;
            resources.ApplyResources(this.scBulletins.Panel2, "scBulletins.Panel2");
            this.scBulletins.SplitterPosition = 231;
            // 
            // gdBulletins
            // 
            resources.ApplyResources(this.gdBulletins, "gdBulletins");
            this.gdBulletins.MainView = this.gvBulletins;
            this.gdBulletins.MenuManager = this.bm;
            this.gdBulletins.Name = "gdBulletins";
            this.gdBulletins.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBulletins});
            // 
            // gvBulletins
            // 
            this.gvBulletins.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBulletinName,
            this.colBulletinVendor,
            this.colBulletinReleaseDate,
            this.colBulletinCompliance,
            this.colBulletinInstalledOn,
            this.colBulletinSeverity,
            this.colBulletinCategory,
            this.colBulletinImpact,
            this.colBulletinReplacedBy,
            this.colBulletinSummary,
            this.colBulletinInstalledBy});
            this.gvBulletins.GridControl = this.gdBulletins;
            this.gvBulletins.Name = "gvBulletins";
            this.gvBulletins.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBulletinReleaseDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvBulletins.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvBulletinsCustomDrawCell);
            // 
            // colBulletinName
            // 
            resources.ApplyResources(this.colBulletinName, "colBulletinName");
            this.colBulletinName.Name = "colBulletinName";
            // 
            // colBulletinVendor
            // 
            resources.ApplyResources(this.colBulletinVendor, "colBulletinVendor");
            this.colBulletinVendor.Name = "colBulletinVendor";
            // 
            // colBulletinReleaseDate
            // 
            resources.ApplyResources(this.colBulletinReleaseDate, "colBulletinReleaseDate");
            this.colBulletinReleaseDate.Name = "colBulletinReleaseDate";
            // 
            // colBulletinCompliance
            // 
            resources.ApplyResources(this.colBulletinCompliance, "colBulletinCompliance");
            this.colBulletinCompliance.Name = "colBulletinCompliance";
            // 
            // colBulletinInstalledOn
            // 
            resources.ApplyResources(this.colBulletinInstalledOn, "colBulletinInstalledOn");
            this.colBulletinInstalledOn.Name = "colBulletinInstalledOn";
            // 
            // colBulletinSeverity
            // 
            resources.ApplyResources(this.colBulletinSeverity, "colBulletinSeverity");
            this.colBulletinSeverity.Name = "colBulletinSeverity";
            // 
            // colBulletinCategory
            // 
            resources.ApplyResources(this.colBulletinCategory, "colBulletinCategory");
            this.colBulletinCategory.Name = "colBulletinCategory";
            // 
            // colBulletinImpact
            // 
            resources.ApplyResources(this.colBulletinImpact, "colBulletinImpact");
            this.colBulletinImpact.Name = "colBulletinImpact";
            // 
            // colBulletinReplacedBy
            // 
            resources.ApplyResources(this.colBulletinReplacedBy, "colBulletinReplacedBy");
            this.colBulletinReplacedBy.Name = "colBulletinReplacedBy";
            // 
            // colBulletinSummary
            // 
            resources.ApplyResources(this.colBulletinSummary, "colBulletinSummary");
            this.colBulletinSummary.Name = "colBulletinSummary";
            // 
            // colBulletinInstalledBy
            // 
            resources.ApplyResources(this.colBulletinInstalledBy, "colBulletinInstalledBy");
            this.colBulletinInstalledBy.Name = "colBulletinInstalledBy";
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsVirtualMachines);
            this.bm.DockControls.Add(this.tsBulletins);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnPowerOn,
            this.btnPowerOff,
            this.btnUpgradeTools,
            this.btnDeployLatestBulletins,
            this.btnPatchSelected,
            this.btnBulletinRefresh,
            this.barEditItem2,
            this.chkShowLatest,
            this.txtSearchMachines0,
            this.txtSearchBulletins0,
            this.miAddToMachineGroup,
            this.miAddToNewMachineGroup,
            this.miAddToTestMachines});
            this.bm.MaxItemId = 17;
            this.bm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.chkShowLatestEditor,
            this.txtSearchMachines,
            this.txtSearchBulletins});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(570, 417);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnPowerOn, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnPowerOff, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnUpgradeTools, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtSearchMachines0)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.tsVirtualMachines;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // btnPowerOn
            // 
            resources.ApplyResources(this.btnPowerOn, "btnPowerOn");
            this.btnPowerOn.Id = 0;
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnPowerOnItemClick);
            // 
            // btnPowerOff
            // 
            resources.ApplyResources(this.btnPowerOff, "btnPowerOff");
            this.btnPowerOff.Id = 1;
            this.btnPowerOff.Name = "btnPowerOff";
            this.btnPowerOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnPowerOffItemClick);
            // 
            // btnUpgradeTools
            // 
            resources.ApplyResources(this.btnUpgradeTools, "btnUpgradeTools");
            this.btnUpgradeTools.Id = 2;
            this.btnUpgradeTools.Name = "btnUpgradeTools";
            this.btnUpgradeTools.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnUpgradeToolsClick);
            // 
            // txtSearchMachines0
            // 
            resources.ApplyResources(this.txtSearchMachines0, "txtSearchMachines0");
            this.txtSearchMachines0.Edit = this.txtSearchMachines;
            this.txtSearchMachines0.Id = 12;
            this.txtSearchMachines0.Name = "txtSearchMachines0";
            // 
            // txtSearchMachines
            // 
            resources.ApplyResources(this.txtSearchMachines, "txtSearchMachines");
            this.txtSearchMachines.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.txtSearchMachines.Name = "txtSearchMachines";
            // 
            // tsVirtualMachines
            // 
            resources.ApplyResources(this.tsVirtualMachines, "tsVirtualMachines");
            this.tsVirtualMachines.CausesValidation = false;
            this.tsVirtualMachines.Manager = this.bm;
            this.tsVirtualMachines.Name = "tsVirtualMachines";
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeployLatestBulletins),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPatchSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtSearchBulletins0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.chkShowLatest, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBulletinRefresh)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.StandaloneBarDockControl = this.tsBulletins;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // btnDeployLatestBulletins
            // 
            resources.ApplyResources(this.btnDeployLatestBulletins, "btnDeployLatestBulletins");
            this.btnDeployLatestBulletins.Id = 5;
            this.btnDeployLatestBulletins.Name = "btnDeployLatestBulletins";
            this.btnDeployLatestBulletins.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDeployLatestBulletinsItemClick);
            // 
            // btnPatchSelected
            // 
            resources.ApplyResources(this.btnPatchSelected, "btnPatchSelected");
            this.btnPatchSelected.Id = 6;
            this.btnPatchSelected.Name = "btnPatchSelected";
            this.btnPatchSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnPatchSelectedItemClick);
            // 
            // txtSearchBulletins0
            // 
            resources.ApplyResources(this.txtSearchBulletins0, "txtSearchBulletins0");
            this.txtSearchBulletins0.Edit = this.txtSearchBulletins;
            this.txtSearchBulletins0.Id = 13;
            this.txtSearchBulletins0.Name = "txtSearchBulletins0";
            // 
            // txtSearchBulletins
            // 
            resources.ApplyResources(this.txtSearchBulletins, "txtSearchBulletins");
            this.txtSearchBulletins.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.txtSearchBulletins.Name = "txtSearchBulletins";
            // 
            // chkShowLatest
            // 
            this.chkShowLatest.BindableChecked = true;
            resources.ApplyResources(this.chkShowLatest, "chkShowLatest");
            this.chkShowLatest.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.chkShowLatest.Checked = true;
            this.chkShowLatest.Id = 11;
            this.chkShowLatest.Name = "chkShowLatest";
            // 
            // btnBulletinRefresh
            // 
            resources.ApplyResources(this.btnBulletinRefresh, "btnBulletinRefresh");
            this.btnBulletinRefresh.Id = 9;
            this.btnBulletinRefresh.Name = "btnBulletinRefresh";
            this.btnBulletinRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnBulletinRefreshClick);
            // 
            // tsBulletins
            // 
            resources.ApplyResources(this.tsBulletins, "tsBulletins");
            this.tsBulletins.CausesValidation = false;
            this.tsBulletins.Manager = this.bm;
            this.tsBulletins.Name = "tsBulletins";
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
            // barEditItem2
            // 
            resources.ApplyResources(this.barEditItem2, "barEditItem2");
            this.barEditItem2.Edit = this.chkShowLatestEditor;
            this.barEditItem2.Id = 10;
            this.barEditItem2.Name = "barEditItem2";
            // 
            // chkShowLatestEditor
            // 
            resources.ApplyResources(this.chkShowLatestEditor, "chkShowLatestEditor");
            this.chkShowLatestEditor.Name = "chkShowLatestEditor";
            // 
            // miAddToMachineGroup
            // 
            resources.ApplyResources(this.miAddToMachineGroup, "miAddToMachineGroup");
            this.miAddToMachineGroup.Id = 14;
            this.miAddToMachineGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAddToNewMachineGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAddToTestMachines)});
            this.miAddToMachineGroup.Name = "miAddToMachineGroup";
            // 
            // miAddToNewMachineGroup
            // 
            resources.ApplyResources(this.miAddToNewMachineGroup, "miAddToNewMachineGroup");
            this.miAddToNewMachineGroup.Id = 15;
            this.miAddToNewMachineGroup.Name = "miAddToNewMachineGroup";
            this.miAddToNewMachineGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiNewMachineGroupClick);
            // 
            // miAddToTestMachines
            // 
            resources.ApplyResources(this.miAddToTestMachines, "miAddToTestMachines");
            this.miAddToTestMachines.Id = 16;
            this.miAddToTestMachines.Name = "miAddToTestMachines";
            this.miAddToTestMachines.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiTestMachinesClick);
            // 
            // uxBulletinDetail
            // 
            resources.ApplyResources(this.uxBulletinDetail, "uxBulletinDetail");
            this.uxBulletinDetail.Name = "uxBulletinDetail";
            // 
            // uxServerInfo
            // 
            resources.ApplyResources(this.uxServerInfo, "uxServerInfo");
            this.uxServerInfo.Name = "uxServerInfo";
            // 
            // spinnerMachines
            // 
            resources.ApplyResources(this.spinnerMachines, "spinnerMachines");
            this.spinnerMachines.Name = "spinnerMachines";
            // 
            // spinnerBulletins
            // 
            resources.ApplyResources(this.spinnerBulletins, "spinnerBulletins");
            this.spinnerBulletins.Name = "spinnerBulletins";
            // 
            // pnlNothing
            // 
            this.pnlNothing.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNothing.Controls.Add(this.uxNothing);
            resources.ApplyResources(this.pnlNothing, "pnlNothing");
            this.pnlNothing.Name = "pnlNothing";
            // 
            // uxNothing
            // 
            resources.ApplyResources(this.uxNothing, "uxNothing");
            this.uxNothing.Name = "uxNothing";
            // 
            // nav
            // 
            resources.ApplyResources(this.nav, "nav");
            this.nav.Name = "nav";
            this.nav.SelectedTabPage = this.tpVMs;
            this.nav.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpVMs,
            this.tpBulletins});
            // 
            // tpVMs
            // 
            this.tpVMs.Controls.Add(this.gdVirtualMachines);
            this.tpVMs.Controls.Add(this.tsVirtualMachines);
            this.tpVMs.Name = "tpVMs";
            resources.ApplyResources(this.tpVMs, "tpVMs");
            // 
            // gdVirtualMachines
            // 
            resources.ApplyResources(this.gdVirtualMachines, "gdVirtualMachines");
            this.gdVirtualMachines.MainView = this.gvVirtualMachines;
            this.gdVirtualMachines.MenuManager = this.bm;
            this.gdVirtualMachines.Name = "gdVirtualMachines";
            this.gdVirtualMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvVirtualMachines});
            // 
            // gvVirtualMachines
            // 
            this.gvVirtualMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImageName,
            this.colToolsVersion,
            this.colToolsRunning,
            this.colLastKnownPowerState,
            this.colHostedType,
            this.colNumberOfCpus,
            this.colMemory,
            this.colDiskSize,
            this.colOperatingSystem,
            this.colIPAddress,
            this.colHostname,
            this.colInventoryPath});
            this.gvVirtualMachines.GridControl = this.gdVirtualMachines;
            this.gvVirtualMachines.Name = "gvVirtualMachines";
            this.gvVirtualMachines.OptionsView.ColumnAutoWidth = false;
            this.gvVirtualMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvVirtualMachinesCustomDrawCell);
            this.gvVirtualMachines.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GvVirtualMachinesCustomColumnSort);
            // 
            // colImageName
            // 
            resources.ApplyResources(this.colImageName, "colImageName");
            this.colImageName.Name = "colImageName";
            // 
            // colToolsVersion
            // 
            resources.ApplyResources(this.colToolsVersion, "colToolsVersion");
            this.colToolsVersion.Name = "colToolsVersion";
            // 
            // colToolsRunning
            // 
            resources.ApplyResources(this.colToolsRunning, "colToolsRunning");
            this.colToolsRunning.Name = "colToolsRunning";
            // 
            // colLastKnownPowerState
            // 
            resources.ApplyResources(this.colLastKnownPowerState, "colLastKnownPowerState");
            this.colLastKnownPowerState.Name = "colLastKnownPowerState";
            // 
            // colHostedType
            // 
            resources.ApplyResources(this.colHostedType, "colHostedType");
            this.colHostedType.Name = "colHostedType";
            // 
            // colNumberOfCpus
            // 
            resources.ApplyResources(this.colNumberOfCpus, "colNumberOfCpus");
            this.colNumberOfCpus.Name = "colNumberOfCpus";
            // 
            // colMemory
            // 
            resources.ApplyResources(this.colMemory, "colMemory");
            this.colMemory.Name = "colMemory";
            this.colMemory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDiskSize
            // 
            resources.ApplyResources(this.colDiskSize, "colDiskSize");
            this.colDiskSize.Name = "colDiskSize";
            this.colDiskSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colOperatingSystem
            // 
            resources.ApplyResources(this.colOperatingSystem, "colOperatingSystem");
            this.colOperatingSystem.Name = "colOperatingSystem";
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.OptionsColumn.AllowEdit = false;
            this.colIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostname
            // 
            resources.ApplyResources(this.colHostname, "colHostname");
            this.colHostname.Name = "colHostname";
            // 
            // colInventoryPath
            // 
            resources.ApplyResources(this.colInventoryPath, "colInventoryPath");
            this.colInventoryPath.Name = "colInventoryPath";
            // 
            // tpBulletins
            // 
            this.tpBulletins.Controls.Add(this.scBulletins);
            this.tpBulletins.Name = "tpBulletins";
            resources.ApplyResources(this.tpBulletins, "tpBulletins");
            // 
            // cmBulletins
            // 
            this.cmBulletins.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPatchSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeployLatestBulletins)});
            this.cmBulletins.Manager = this.bm;
            this.cmBulletins.Name = "cmBulletins";
            // 
            // cmVirtualMachines
            // 
            this.cmVirtualMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPowerOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPowerOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpgradeTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAddToMachineGroup, true)});
            this.cmVirtualMachines.Manager = this.bm;
            this.cmVirtualMachines.Name = "cmVirtualMachines";
            this.cmVirtualMachines.Popup += new System.EventHandler(this.CmVirtualMachinesPopup);
            this.cmVirtualMachines.BeforePopup += new System.ComponentModel.CancelEventHandler(this.CmVirtualMachinesBeforePopup);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nav);
            this.Controls.Add(this.uxServerInfo);
            this.Controls.Add(this.pnlNothing);
            this.Controls.Add(this.spinnerBulletins);
            this.Controls.Add(this.spinnerMachines);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "HypervisorView";
            ((System.ComponentModel.ISupportInitialize)(this.scBulletins)).EndInit();
            this.scBulletins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowLatestEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNothing)).EndInit();
            this.pnlNothing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nav)).EndInit();
            this.nav.ResumeLayout(false);
            this.tpVMs.ResumeLayout(false);
            this.tpVMs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdVirtualMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVirtualMachines)).EndInit();
            this.tpBulletins.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmVirtualMachines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Container for the bar manager and both popup menus; Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MELRERO.Protect.Forms.SummaryViews.HostSummary uxServerInfo;
        private MELRERO.UI.UserControls.WhiteoutSpinner spinnerMachines;
        private MELRERO.UI.UserControls.WhiteoutSpinner spinnerBulletins;
        private MELRERO.UI.UserControls.STSplitContainer scBulletins;
        private MELRERO.Protect.Forms.SummaryViews.HypervisorBulletinDetailView uxBulletinDetail;
        private MELRERO.UI.UserControls.STPanel pnlNothing;
        private MELRERO.UI.UserControls.NoItemsMessageContainer uxNothing;
        private MELRERO.UI.UserControls.STTabControl nav;
        private DevExpress.XtraTab.XtraTabPage tpVMs;
        private DevExpress.XtraTab.XtraTabPage tpBulletins;
        /// <summary>
        /// Holds both toolbars, every bar item and both popup menus. The group dropdown built
        /// before each machine-menu popup is added through it.
        /// </summary>
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Standalone dock holding the bulletin toolbar inside the bulletin split panel;
        /// tsVirtualMachines holds the machine toolbar on the machine tab.
        /// </summary>
        private DevExpress.XtraBars.StandaloneBarDockControl tsBulletins;
        private DevExpress.XtraBars.StandaloneBarDockControl tsVirtualMachines;
        private DevExpress.XtraBars.BarButtonItem btnPowerOn;
        private DevExpress.XtraBars.BarButtonItem btnPowerOff;
        private DevExpress.XtraBars.BarButtonItem btnUpgradeTools;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem btnDeployLatestBulletins;
        private DevExpress.XtraBars.BarButtonItem btnPatchSelected;
        /// <summary>
        /// Show-latest toggle. Its state is saved to configuration on each change and decides which
        /// bulletin list SelectBulletinsToView returns.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem chkShowLatest;
        private DevExpress.XtraBars.BarButtonItem btnBulletinRefresh;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkShowLatestEditor;
        private MELRERO.Protect.Forms.MachineGroup.VirtualImageGrid gdVirtualMachines;
        private MELRERO.UI.UserControls.STGridView gvVirtualMachines;
        private MELRERO.UI.UserControls.STGridColumn colImageName;
        private MELRERO.UI.UserControls.STGridColumn colToolsVersion;
        private MELRERO.UI.UserControls.STGridColumn colToolsRunning;
        private MELRERO.UI.UserControls.STGridColumn colLastKnownPowerState;
        private MELRERO.UI.UserControls.STGridColumn colHostedType;
        private MELRERO.UI.UserControls.STGridColumn colNumberOfCpus;
        private MELRERO.UI.UserControls.STGridColumn colMemory;
        private MELRERO.UI.UserControls.STGridColumn colDiskSize;
        private MELRERO.UI.UserControls.STGridColumn colOperatingSystem;
        private MELRERO.UI.UserControls.STGridColumn colIPAddress;
        private MELRERO.UI.UserControls.STGridColumn colHostname;
        private MELRERO.Protect.Forms.SummaryViews.DetectedHypervisorBulletinItemGrid gdBulletins;
        private MELRERO.UI.UserControls.STGridView gvBulletins;
        private MELRERO.UI.UserControls.STGridColumn colBulletinName;
        private MELRERO.UI.UserControls.STGridColumn colBulletinVendor;
        private MELRERO.UI.UserControls.STGridColumn colBulletinReleaseDate;
        private MELRERO.UI.UserControls.STGridColumn colBulletinCompliance;
        private MELRERO.UI.UserControls.STGridColumn colBulletinInstalledOn;
        private MELRERO.UI.UserControls.STGridColumn colBulletinSeverity;
        private MELRERO.UI.UserControls.STGridColumn colBulletinCategory;
        private MELRERO.UI.UserControls.STGridColumn colBulletinImpact;
        private MELRERO.UI.UserControls.STGridColumn colBulletinReplacedBy;
        private MELRERO.UI.UserControls.STGridColumn colBulletinSummary;
        private MELRERO.UI.UserControls.STGridColumn colBulletinInstalledBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl txtSearchMachines;
        private DevExpress.XtraBars.BarEditItem txtSearchMachines0;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl txtSearchBulletins;
        private DevExpress.XtraBars.BarEditItem txtSearchBulletins0;
        /// <summary>
        /// Bulletin context menu listing patch-selected and deploy-latest, which share their
        /// enabled state with the toolbar buttons.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu cmBulletins;
        private DevExpress.XtraBars.PopupMenu cmVirtualMachines;
        /// <summary>
        /// Submenu that lists the new-group and test-machines items. User-created groups are added
        /// to it before each machine-menu popup.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem miAddToMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miAddToNewMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miAddToTestMachines;
        private MELRERO.UI.UserControls.STGridColumn colInventoryPath;
    }
}
