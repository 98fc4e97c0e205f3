/*
 * Shows three linked grids for one bound presenter: managed hosts, the virtual machines on the
 * selected hosts, and the hypervisor bulletins for those hosts. BindAsync swaps in a new presenter
 * and loads machines, the summary, hosts and bulletins in that order. Selecting every host at the
 * end of host loading fires HostsSelectionChanged, which reloads the machine grid and filters the
 * cached bulletins down to the selected hosts. chkShowLatest picks between two cached bulletin
 * lists, so toggling it filters locally without fetching again. Context menus and toolbar buttons
 * are enabled from license permissions and the current selection just before they are used.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;
using MELRERO.Licensing.Common;
using MELRERO.Protect.Forms.MachineGroup;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Virtual;
using MELRERO.UI.UserControls;
using MELRERO.Virtual.Vim;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// Displays summary of the connected vCenter
    /// </summary>
    public sealed partial class VCenterView : SummaryView, IRefreshView
    {
        /// <summary>
        /// Rows behind the host grid, keyed by UniqueId; ShowHosts replaces its contents through
        /// SetBindingValues, and the grid stays bound to this same instance.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, HostSystemItem> _hosts = new ConcurrentFastBindingList<Guid, HostSystemItem>(f => f.UniqueId);
        /// <summary>
        /// Bulletins currently shown: a subset of _allBulletins or _latestBulletins, limited to the
        /// hypervisors of the selected hosts.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, DetectedHypervisorBulletinItem> _viewBulletins = new ConcurrentFastBindingList<Guid, DetectedHypervisorBulletinItem>(f => f.UniqueId);
        /// <summary>
        /// Machines currently shown, keyed by CachedVirtualMachineUniqueKey so each row is
        /// identified across reloads.
        /// </summary>
        private readonly ConcurrentFastBindingList<CachedVirtualMachineUniqueKey, CachedVirtualMachine> _viewMachines = new ConcurrentFastBindingList<CachedVirtualMachineUniqueKey, CachedVirtualMachine>(f => f.UniqueId);
        /// <summary>
        /// Every bulletin last fetched from the presenter, cached so that host selection changes
        /// and the checkbox only filter in memory.
        /// </summary>
        private IReadOnlyList<DetectedHypervisorBulletinItem> _allBulletins;
        /// <summary>
        /// Id of the bound presenter; stays -1 until the first BindAsync has awaited its presenter.
        /// </summary>
        private int _id = -1; 
        /// <summary>
        /// The part of _allBulletins that passes HypervisorViewPresenter.IsLatestBulletin; it is
        /// recomputed every time _allBulletins is replaced.
        /// </summary>
        private IReadOnlyList<DetectedHypervisorBulletinItem> _latestBulletins;
        /// <summary>
        /// Makes sure HostsSelectionChanged is attached only once, on the first DoHostQuickSearch,
        /// so selection events are not handled twice.
        /// </summary>
        private bool _needHostChangeEvent = true;
        /// <summary>
        /// Null from the moment the old presenter is disposed until the new one has been awaited;
        /// handlers that use the ! operator assume a bind has finished.
        /// </summary>
        private VCenterViewPresenter? _presenter;
        /// <summary>
        /// Makes sure the CheckedChanged handler is attached only once, on the first bind, after
        /// OnLoadAsync has already restored the checkbox state.
        /// </summary>
        private bool _previouslyBound;
        /// <summary>
        /// Last machine list loaded: all distinct machines after a bind, or those of the selected
        /// hosts after a selection change; uxSummary.Bind receives it.
        /// </summary>
        private IReadOnlyCollection<CachedVirtualMachine> _virtualImages;

        /// <summary>
        /// Instantiates a new instance of VCenterView
        /// </summary>
        public VCenterView()
        {
            // Builds the designer controls; field names, images and event wiring that depend on
            // code are added later in SetResources and OnLoadAsync.
            InitializeComponent();
        }

        /// <summary>
        /// Lets callers tell which presenter the view currently shows; -1 means nothing has been
        /// bound yet.
        /// </summary>
        internal int CurrentId => _id;

        /// <inheritdoc />
        protected override void LoadLayout()
        {
            // Each grid and the splitter restore from a separate store key; SaveLayout writes the
            // same four back.
            gdHosts.LoadLayout(LayoutConfigurationStore.VCenterViewHosts);
            gdVirtualMachines.LoadLayout(LayoutConfigurationStore.VCenterViewMachines);
            gdBulletins.LoadLayout(LayoutConfigurationStore.VCenterViewBulletins);
            scVCenter.LoadLayout(LayoutConfigurationStore.VCenterView);
        }

        /// <inheritdoc />
        protected override Task OnLoadAsync()
        {
            // Every action button starts disabled; only the selection and menu handlers turn them
            // on, and only after checking license permissions.
            gvBulletins.CustomDrawCell += GvBulletinsCustomDrawCell;
            // Upgrade-tools is disabled and hidden here, and the machine menu-state code only ever
            // changes the two power buttons.
            btnUpgradeTools.Enabled = false;
            btnUpgradeTools.SetVisibility(false);
            uxSummary.RefreshClicked += UxSummaryRefreshClicked;
            btnPowerOff.Enabled = false;
            btnPowerOn.Enabled = false;
            btnDeploySelectedBulletins.Enabled = false;
            btnScan.Enabled = false;
            btnDeployLatestBulletins.Enabled = false;

            // Right-click and the Apps key open the machine menu; a selection change only
            // refreshes the button states.
            gdVirtualMachines.MouseUp += VirtualMachinesMouseUp;
            gvVirtualMachines.SelectionChanged += VirtualMachinesOnSelectionChanged;
            gdVirtualMachines.KeyUp += VirtualMachinesKeyUp;

            gdHosts.MouseUp += HostsMouseUp; 

            gvBulletins.SelectionChanged += BulletinsSelectionChanged;
            gdBulletins.MouseUp += BulletinsMouseUp;

            // Restores the saved setting before BindAsync attaches CheckedChanged, so this
            // assignment neither writes the setting back nor refilters.
            chkShowLatest.Checked = MELRERO.UI.Controllers.Configuration.Protect.ShowLatestHypervisorPatchBulletins;

            gdHosts.SetDefaultAppearance();
            gdHosts.SetDefaultColumnValues();
            // Each grid is bound once to its list here; later updates change the list's contents
            // instead of binding again.
            gdHosts.Bind(_hosts);

            gdVirtualMachines.SetDefaultAppearance();
            gdVirtualMachines.SetDefaultColumnValues();
            gdVirtualMachines.RemoveBorder();
            gdVirtualMachines.Bind(_viewMachines);

            gdBulletins.SetDefaultAppearance();
            gdBulletins.SetDefaultColumnValues();
            gdBulletins.RemoveBorder();
            gdBulletins.Bind(_viewBulletins);

            // Starts as empty arrays, not null, so filtering or the Any check in
            // RebuildHostedItemsAsync work before the first fetch and simply give no rows.
            _allBulletins = Array.Empty<DetectedHypervisorBulletinItem>();
            _latestBulletins = Array.Empty<DetectedHypervisorBulletinItem>();

            gvBulletins.CustomDrawGroupRow += GvBulletinsCustomDrawGroupRow;
            gvVirtualMachines.CustomDrawGroupRow += GvVirtualMachinesCustomDrawGroupRow;
            // Each search box filters only its own client grid.
            txtSearchBulletins.Client = gdBulletins;
            txtSearchHosts.Client = gdHosts;
            txtSearchMachines.Client = gdVirtualMachines;
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        protected override void SaveLayout()
        {
            // Writes back the layouts that LoadLayout restored, to the same stores.
            gdHosts.SaveLayout();
            gdVirtualMachines.SaveLayout();
            gdBulletins.SaveLayout();
            scVCenter.SaveLayout();
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            // Besides images, sets the no-connection text and assigns the column field names,
            // which the designer leaves unset.
            tpVMs.SetImage(SvgImages.VirtualMachine);
            tpBulletins.SetImage(SvgImages.HypervisorPatch);

            btnPowerOff.SetImage(SvgImages.PowerGray);
            btnPowerOn.SetImage(SvgImages.PowerGreen);
            btnScan.SetImage(SvgImages.PatchScan);
            btnBulletinRefresh.SetImage(SvgImages.Refresh);
            miAddToMachineGroup.SetImage(SvgImages.MachineGroup);
            miVmNewMachineGroup.SetImage(SvgImages.PlusSquare);
            miVmTestMachines.SetImage(SvgImages.Test);

            uxNothing.Text = FormResources.UnableToConnect;
            SetColumnFieldNames();
        }

        /// <inheritdoc />
        public async Task RefreshViewAsync()
        {
            // Works on a local copy, because a bind that runs during the await can replace
            // _presenter.
            VCenterViewPresenter? presenter = _presenter;
            // Rebinds to a duplicate only while the current presenter still exists; the duplicate
            // task is passed unawaited so BindAsync can dispose the old presenter and start the
            // spinner first.
            if (presenter != null && await presenter.ExistsAsync().ConfigureAwait(true))
            {
                await BindAsync(presenter.DuplicateAsync()).ConfigureAwait(true);
                return;
            }

            // With no presenter, or one that no longer exists, the app goes back to its default
            // main view.
            StateEventAggregator.Publish(new NavigateToDefaultMainViewMessage());
        }

        internal async Task BindAsync(Task<VCenterViewPresenter > presenter)
        {
            // The old presenter is disposed before the new one is awaited; while _presenter is
            // null, RebuildBulletins and RebuildHostedItemsAsync show empty results instead of
            // using it.
            _presenter?.Dispose();
            _presenter = null;

            // The spinner covers the view until BuildHostsInventory stops it, which happens before
            // the bulletins have loaded.
            spinnerHosts.Start(this.DetermineWhiteoutArea());
            VCenterViewPresenter bindingPresenter = await presenter.ConfigureAwait(true);
            _presenter = bindingPresenter;
            _id = bindingPresenter.Id;

            // Attaches CheckedChanged here rather than in OnLoadAsync, so toggling only takes
            // effect once there is data to filter.
            if (!_previouslyBound)
            {
                _previouslyBound = true;
                chkShowLatest.CheckedChanged += ChkShowLatestCheckedChanged;
            }
            
            // Order matters: machines come first because uxSummary.Bind uses _virtualImages. The
            // hosts step selects every host, which filters bulletins from the previous bind's
            // cache; BuildBulletinsAsync then refilters with fresh data. After a failed connection
            // _virtualImages is left as it was, and it is null on the first bind.
            await BuildMachineInventoryAsync().ConfigureAwait(true);
            uxSummary.Bind(bindingPresenter, _virtualImages);
            BuildHostsInventory();
            await BuildBulletinsAsync().ConfigureAwait(true);
        }

        /// <summary>
        /// A given presenter is bound directly; null falls back to refreshing the current
        /// presenter, or navigating away if it no longer exists.
        /// </summary>
        internal Task RefreshViewAsync(VCenterViewPresenter presenter)
        {
            if (presenter != null)
            {
                return BindAsync(Task.FromResult(presenter));
            }

            return RefreshViewAsync();
        }

        /// <summary>
        /// Fetches again, passing true where BuildBulletinsAsync uses the default, then refilters
        /// for the current host selection.
        /// </summary>
        private async void BtnBulletinRefreshClick(object sender, ItemClickEventArgs e)
        {
            IReadOnlyList<DetectedHypervisorBulletinItem> allBulletins = await _presenter!.FindBulletinsAsync(true).ConfigureAwait(true);
            _allBulletins = allBulletins;
            // Derives the latest subset from the new list so the two caches stay consistent.
            _latestBulletins = _allBulletins.Where(HypervisorViewPresenter.IsLatestBulletin).ToArray();
            DoBulletinQuickSearch();
        }

        private async void BtnDeployLatestBulletinsItemClick(object sender, ItemClickEventArgs e)
        {
            // First throws when nothing is selected; the button is enabled only when exactly one
            // host is selected.
            HostSystemItem host = GetSelectedHosts().First();
            // Fetches this hypervisor's bulletins instead of using the cache, keeps only the
            // latest ones, and opens the dialog with allMissingPatches set to true.
            IReadOnlyList<DetectedHypervisorBulletinItem> hypervisorBulletins = await VCenterViewPresenter.FindBulletinsAsync(host.Hypervisor.Id).ConfigureAwait(true);
            DetectedHypervisorBulletinItem[] bulletinsToDeploy = hypervisorBulletins.Where(HypervisorViewPresenter.IsLatestBulletin).ToArray();
            await ShowDeployDialogAsync(host, bulletinsToDeploy, true).ConfigureAwait(true);
        }

        private async void BtnDeploySelectedBulletinsItemClick(object sender, ItemClickEventArgs e)
        {
            // Installed bulletins are dropped. SetBulletinsMenuState enables this button only when
            // the remaining selection is non-empty and belongs to a single hypervisor, so
            // bulletins.First() picks that hypervisor. Shown bulletins always come from selected
            // hosts, so a selected host with that hypervisor id is found.
            var bulletins = GetSelectedBulletins().Where(bulletin => !bulletin.IsInstalled).ToList();
            HostSystemItem host = GetSelectedHosts().First(host1 => host1.Hypervisor.Id == bulletins.First().HypervisorId);
            await ShowDeployDialogAsync(host, bulletins, false).ConfigureAwait(true);
        }

        /// <summary>
        /// Passes the current machine selection to the presenter; the button needs
        /// CanModifyConfiguration and at least one non-template machine.
        /// </summary>
        private void BtnPowerOffItemClick(object sender, ItemClickEventArgs e)
        {
            _presenter!.PowerOff(GetSelectedVirtualMachines());
        }

        /// <summary>
        /// Same rule as power-off: it needs CanModifyConfiguration and at least one non-template
        /// machine selected.
        /// </summary>
        private void BtnPowerOnItemClick(object sender, ItemClickEventArgs e)
        {
            _presenter!.PowerOn(GetSelectedVirtualMachines());
        }

        private void BtnScanItemClick(object sender, ItemClickEventArgs e)
        {
            // Scans every selected host; the button is enabled only when CanScan holds and at
            // least one host is selected.
            _presenter!.Scan(GetSelectedHosts());
        }

        private void BtnUpgradeToolsClick(object sender, ItemClickEventArgs e)
        {
            // Runs only if the hidden upgrade-tools button is clicked; it acts on the selected
            // machines.
            _presenter!.UpgradeTools(GetSelectedVirtualMachines());
        }

        private async Task BuildBulletinsAsync()
        {
             // Replaces both caches, then filters them for the current host selection.
             IReadOnlyList<DetectedHypervisorBulletinItem> allBulletins = await _presenter!.FindBulletinsAsync().ConfigureAwait(true);
             _allBulletins = allBulletins;
             _latestBulletins = _allBulletins.Where(HypervisorViewPresenter.IsLatestBulletin).ToArray();

             DoBulletinQuickSearch();
        }

        /// <summary>
        /// DoHostQuickSearch selects every host, which in turn reloads the machines for those hosts
        /// and filters the bulletins.
        /// </summary>
        private void BuildHostsInventory()
        {
            DoHostQuickSearch(_presenter!.ManagedHosts);
            // Stops the spinner started by BindAsync or UxSummaryRefreshClicked.
            spinnerHosts.Stop();
        }

        private async Task BuildMachineGroupDropDownAsync()
        {
            // Machine groups are fetched each time the menu opens, so groups created elsewhere
            // show up; each built item carries its group in Tag for MiAddToMachineGroupClick.
            IReadOnlyCollection<MachineGroupSummaryItem> machineGroups = await SummaryPresenter.FindUserCreatedMachineGroupsAsync().ConfigureAwait(true);
           
            MenuBuilder.BuildDynamicDropDown(machineGroups, bm, miAddToMachineGroup, MiAddToMachineGroupClick);
        }

        private async Task BuildMachineInventoryAsync()
        {
            // If the connection failed, the summary is hidden and the panel showing
            // FormResources.UnableToConnect is brought to the front; the machine grid keeps
            // whatever rows it had.
            if (_presenter!.FailedToConnect)
            {
                uxSummary.Hide();
                pnlNothing.BringToFront();
            }
            else
            {
                uxSummary.Show();
                pnlNothing.SendToBack();
                // Loads distinct machines across the whole inventory; the host selection that
                // follows replaces them with the machines of the selected hosts.
                IReadOnlyList<CachedVirtualMachine> virtualMachines = await _presenter.SelectDistinctVirtualImagesAsync().ConfigureAwait(true);
                _virtualImages = virtualMachines;
                ShowVirtualMachines(_virtualImages);
            }
        }

        /// <summary>
        /// Right-click re-evaluates the deploy button, then shows the bulletin menu even when
        /// nothing is selected.
        /// </summary>
        private void BulletinsMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetBulletinsMenuStateAndShow();
            }
        }

        private void BulletinsSelectionChanged(object sender, EventArgs e)
        {
            SetBulletinsMenuState();
        }

        /// <summary>
        /// Saves the choice to configuration and refilters the cached lists without fetching again.
        /// </summary>
        private void ChkShowLatestCheckedChanged(object sender, ItemClickEventArgs e)
        {
            MELRERO.UI.Controllers.Configuration.Protect.ShowLatestHypervisorPatchBulletins = chkShowLatest.Checked;
            DoBulletinQuickSearch();
        }

        /// <summary>
        /// As an async void handler, this returns to the menu at the first await, so the popup is
        /// neither cancelled nor delayed while the group list is rebuilt under the wait cursor.
        /// </summary>
        private async void CmVirtualMachinesBeforePopup(object sender, CancelEventArgs e)
        {
            using (new WaitCursor())
            {
                await BuildMachineGroupDropDownAsync().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Shows or hides the machine-group submenu according to CanModifyConfiguration each time
        /// the menu opens.
        /// </summary>
        private void CmVirtualMachinesPopup(object sender, EventArgs e)
        {
            ToggleMachineMenuLicenseStates();
        }

        private void DoBulletinQuickSearch()
        {
            // Filters the cache for the hosts selected right now; with no host selected the grid
            // becomes empty.
            IReadOnlyList<DetectedHypervisorBulletinItem> bulletinQuery = SelectBulletinsToView(GetSelectedHosts());
            ShowBulletins(bulletinQuery);
        }

        private void DoHostQuickSearch(IReadOnlyCollection<HostSystemItem> hostSystems)
        {
            ShowHosts(hostSystems);

            // The handler is attached only after the first ShowHosts, so filling the grid does not
            // trigger a reload before every host is selected.
            if (_needHostChangeEvent)
            {
                gvHosts.SelectionChanged += HostsSelectionChanged;
                _needHostChangeEvent = false;
            }

            // Selecting all hosts fires HostsSelectionChanged, which rebuilds the machine and
            // bulletin grids for the whole host set.
            gvHosts.SelectAll();
        }

        private IReadOnlyCollection<DetectedHypervisorBulletinItem> GetSelectedBulletins()
        {
            // Reads the selected rows through the grid's generic helper, typed by the list's key
            // and item types.
            return gdBulletins.GetSelectedEntities<Guid, DetectedHypervisorBulletinItem>();
        }

        private IReadOnlyCollection<HostSystemItem> GetSelectedHosts()
        {
            return gdHosts.GetSelectedEntities<Guid, HostSystemItem>();
        }

        private IReadOnlyCollection<CachedVirtualMachine> GetSelectedVirtualMachines()
        {
            return gdVirtualMachines.GetSelectedEntities<CachedVirtualMachineUniqueKey, CachedVirtualMachine>();
        }

        /// <summary>
        /// Cell and group-row drawing is handed to the grid classes so that the look is defined in
        /// one place.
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
        /// The designer sets SortMode to Custom on these columns, so the grid raises this event and
        /// HostSystemItemGrid decides the order.
        /// </summary>
        private void GvHostsCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            HostSystemItemGrid.CustomColumnSort(e);
        }

        /// <summary>
        /// Same as the host grid: custom-sorted machine columns are ordered by VirtualImageGrid.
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
        /// Right-click sets the scan and deploy-latest states, then shows the host menu.
        /// </summary>
        private void HostsMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetHostsMenuStateAndShow();
            }
        }

        /// <summary>
        /// Scan needs CanScan and a non-empty selection. Machines are reloaded and awaited before
        /// bulletins are refiltered, and the deploy-latest state is set inside
        /// RebuildHostedItemsAsync.
        /// </summary>
        private async void HostsSelectionChanged(object sender, EventArgs e)
        {
            IReadOnlyCollection<HostSystemItem> selected = GetSelectedHosts();
            bool canScan = MELRERO.Licensing.Protect.ClientPermissions.CanScan;
            btnScan.Enabled = canScan && selected.Count > 0;
            await RebuildHostedItemsAsync(selected).ConfigureAwait(true);

            RebuildBulletins(selected);
        }

        private async void MiAddToMachineGroupClick(object sender, ItemClickEventArgs e)
        {
            // Only items built by BuildMachineGroupDropDownAsync carry a group in Tag; any other
            // item does nothing.
            if (e.Item.Tag is MachineGroupSummaryItem machineGroup)
            {
                using (new WaitCursor())
                {
                    // The owning-server lookup is passed as an unawaited task, together with the
                    // selected hosts and machines.
                    await SummaryPresenter.AddToExistingMachineGroupAsync(VCenterViewPresenter.FindOwningVirtualServersAsync(GetSelectedHosts()), GetSelectedVirtualMachines(), machineGroup).ConfigureAwait(true);
                }
            }
        }

        private async void MiNewMachineGroupClick(object sender, ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                // The server lookup starts before the dialog flow, and CreateMachineGroupAsync
                // receives the task.
                Task<IReadOnlyList<VirtualServer>> servers = VCenterViewPresenter.FindOwningVirtualServersAsync(GetSelectedHosts());
                await SummaryPresenter.CreateMachineGroupAsync(this, servers, GetSelectedVirtualMachines()).ConfigureAwait(true);
            }
        }

        private async void MiTestMachinesClick(object sender, ItemClickEventArgs e)
        {
            using (new WaitCursor())
            {
                // Adds the selected machines, with the servers that own the selected hosts, to
                // test machines.
                await SummaryPresenter.AddToTestMachinesAsync(VCenterViewPresenter.FindOwningVirtualServersAsync(GetSelectedHosts()), GetSelectedVirtualMachines()).ConfigureAwait(true);
            }
        }

        private void RebuildBulletins(IReadOnlyCollection<HostSystemItem> selectedServers)
        {
            // With no presenter or no selected host, the grid is emptied instead of filtered.
            if (_presenter == null || selectedServers.Count == 0)
            {
                ShowBulletins(Array.Empty<DetectedHypervisorBulletinItem>());
                return;
            }

            IReadOnlyList<DetectedHypervisorBulletinItem> bulletins = SelectBulletinsToView(selectedServers);
            ShowBulletins(bulletins);
        }

        private async Task RebuildHostedItemsAsync(IReadOnlyCollection<HostSystemItem> selectedServers)
        {
            bool canDeploy = MELRERO.Licensing.Protect.ClientPermissions.CanDeploy;

            // Deploy-latest is enabled only for exactly one host, with CanDeploy, when the full
            // cache holds at least one uninstalled bulletin for that host's hypervisor; selecting
            // two hosts disables it. The checkbox does not affect this check.
            if (selectedServers.Count == 1)
            {
                HostSystemItem singleSelectedServer = selectedServers.First();
                btnDeployLatestBulletins.Enabled = canDeploy && _allBulletins.Any(
                    bulletin => !bulletin.IsInstalled && bulletin.HypervisorId == singleSelectedServer.Hypervisor.Id);
            }
            else
            {
              btnDeployLatestBulletins.Enabled = false;
            }

            // An empty selection or no presenter clears the machines; the button state above has
            // already been set.
            if (_presenter == null || selectedServers.Count == 0)
            {
                _viewMachines.Clear();
                return;
            }

            // Machines for the selected hosts replace _virtualImages, so the summary receives this
            // list on its next bind.
            IReadOnlyList<CachedVirtualMachine> virtualMachines = await _presenter.SelectVirtualImagesAsync(selectedServers).ConfigureAwait(true);
            _virtualImages = virtualMachines;
            ShowVirtualMachines(_virtualImages);
        }

        private IReadOnlyList<DetectedHypervisorBulletinItem> SelectBulletinsToView(IEnumerable<HostSystemItem> selectedServers)
        {
            // The checkbox picks the source list. For example, with hosts on hypervisors A and B
            // selected, only bulletins whose HypervisorId is A or B are kept, in their original
            // order.
            IReadOnlyList<DetectedHypervisorBulletinItem> allBulletins = chkShowLatest.Checked ? _latestBulletins : _allBulletins;
            var ids = selectedServers.Select(s => s.Hypervisor.Id).ToHashSet();
            return allBulletins.Where(b => ids.Contains(b.HypervisorId)).ToArray();
        }

        private void SetBulletinFieldNames()
        {
            // nameof ties each column to its property, so renaming a property breaks the build
            // instead of leaving a column blank.
            colBulletinHypervisor.FieldName = nameof(DetectedHypervisorBulletinItem.HypervisorName);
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
        }

        private void SetBulletinsMenuState()
        {
            // Installed bulletins are ignored. For example, three uninstalled bulletins of one
            // hypervisor enable the button, adding one from another hypervisor disables it, and
            // selecting only installed bulletins disables it too.
            bool canDeploy = MELRERO.Licensing.Protect.ClientPermissions.CanDeploy;
            var selection = GetSelectedBulletins().Where(bulletin => !bulletin.IsInstalled).ToArray();
            btnDeploySelectedBulletins.Enabled = canDeploy && selection.Length != 0 && selection.All(bulletin => bulletin.HypervisorId == selection.First().HypervisorId);
        }

        private void SetBulletinsMenuStateAndShow()
        {
            SetBulletinsMenuState();
            
            // Opens at the cursor after the state has been refreshed, so the menu reflects the
            // current selection.
            cmBulletins.ShowPopup(Control.MousePosition);
        }

        private void SetColumnFieldNames()
        {
            SetHostFieldNames();
            SetMachineFieldNames();
            SetBulletinFieldNames();
        }

        private void SetHostFieldNames()
        {
            colHostsName.FieldName = nameof(HostSystemItem.EsxHostName);
            colHostsLastScanned.FieldName = nameof(HostSystemItem.LastScan);
            colHostsInMaintenanceMode.FieldName = nameof(HostSystemItem.MaintenanceModeStatus);
            colHostsIPAddress.FieldName = nameof(HostSystemItem.IPAddress);
            colHostsCpus.FieldName = nameof(HostSystemItem.NumberOfCpus);
            colHostsMemory.FieldName = nameof(HostSystemItem.Memory);
            colHostsDiskSize.FieldName = nameof(HostSystemItem.TotalDiskSpace);
            colHostsVersion.FieldName = nameof(HostSystemItem.Version);
            // Memory and disk columns are tagged with STGrid.UseChildCustomColumnSort and
            // right-aligned, the same as the machine grid's memory and disk columns.
            colHostsMemory.Tag = colHostsDiskSize.Tag = STGrid.UseChildCustomColumnSort;
            colHostsMemory.RightAlign();
            colHostsDiskSize.RightAlign();
        }

        private void SetHostsMenuStateAndShow()
        {
            bool canDeploy = MELRERO.Licensing.Protect.ClientPermissions.CanDeploy;
            bool canScan = MELRERO.Licensing.Protect.ClientPermissions.CanScan;
            IReadOnlyCollection<HostSystemItem> selectedServers = GetSelectedHosts();
            // Here deploy-latest needs only CanDeploy and exactly one host, without the
            // pending-bulletin check used in RebuildHostedItemsAsync.
            btnScan.Enabled = canScan && selectedServers.AnyFast();
            btnDeployLatestBulletins.Enabled = canDeploy && selectedServers.Count == 1;

            cmHosts.ShowPopup(Control.MousePosition);
        }

        private void SetMachineFieldNames()
        {
            colParentEsx.FieldName = nameof(CachedVirtualMachine.EsxServerName);
            colImageName.FieldName = nameof(CachedVirtualMachine.Name);
            colHostedType.FieldName = nameof(CachedVirtualMachine.HostedType);
            colNumberOfCpus.FieldName = nameof(CachedVirtualMachine.NumberOfCpus);
            colMemory.FieldName = nameof(CachedVirtualMachine.Memory);
            colDiskSize.FieldName = nameof(CachedVirtualMachine.TotalDiskSpace);
            colOperatingSystem.FieldName = nameof(CachedVirtualMachine.OSName);
            colLastKnownPowerState.FieldName = nameof(CachedVirtualMachine.LastKnownPowerStateText);
            colIPAddress.FieldName = nameof(CachedVirtualMachine.IPAddress);
            colHostname.FieldName = nameof(CachedVirtualMachine.HostName);
            colToolsRunning.FieldName = nameof(CachedVirtualMachine.ToolsRunningStatusText);
            colToolsVersion.FieldName = nameof(CachedVirtualMachine.ToolsVersionStatusText);
            colInventoryPath.FieldName = nameof(CachedVirtualMachine.InventoryPath);
            colDiskSize.Tag = colMemory.Tag = STGrid.UseChildCustomColumnSort;
            colDiskSize.RightAlign();
            colMemory.RightAlign();
        }

        private void SetMachineMenuState()
        {
            // Both power buttons need CanModifyConfiguration and at least one non-template
            // machine; a selection made up only of templates disables both.
            bool canModify = MELRERO.Licensing.Protect.ClientPermissions.CanModifyConfiguration;
            bool containsNonTemplateSelection = GetSelectedVirtualMachines().Any(vm => !vm.IsTemplate);

            btnPowerOff.Enabled = canModify & containsNonTemplateSelection;
            btnPowerOn.Enabled = canModify & containsNonTemplateSelection;
        }

        private void SetMachineMenuStateAndShow()
        {
            // Right-click opens the menu even with no selection; the Apps-key path checks for a
            // selection first.
            SetMachineMenuState();

            cmVirtualMachines.ShowPopup(Control.MousePosition);
        }

        private void ShowBulletins(IReadOnlyCollection<DetectedHypervisorBulletinItem> bulletins)
        {
            // Replaces the contents of the bound list; the grid keeps its binding.
            SetBindingValues(gdBulletins, _viewBulletins, bulletins);
        }

        private async Task ShowDeployDialogAsync(HostSystemItem host, IReadOnlyCollection<DetectedHypervisorBulletinItem> bulletins, bool allMissingPatches)
        {
            // An empty list, for example when the host has no latest bulletins, is reported
            // through HypervisorViewPresenter's error dialog.
            if (bulletins.Count == 0)
            {
                HypervisorViewPresenter.ShowErrorDialog(this, host, bulletins);
                return;
            }

            // Without a resolver the dialog cannot be built, so the host is reported as not
            // online.
            if (_presenter!.Resolver == null)
            {
                STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, FormResources.HypervisorNotOnline_1, host.EsxHostName), FormResources.TaskHypervisorPatchDeploy);
                return;
            }

            try
            {
                // Loading the host's machines happens inside the try, so a VimClientException
                // while retrieving them is logged and reported instead of escaping the handler.
                HypervisorBulletinDeploymentReviewSummary dialog = HypervisorBulletinDeploymentReviewSummary.Create(
                    host,
                    await _presenter!.SelectVirtualImagesAsync(new[] {host}).ConfigureAwait(true),
                    bulletins,
                    allMissingPatches,
                    _presenter!.Resolver!);
                // The dialog is modal and is disposed once it closes.
                using (dialog)
                {
                    dialog.ShowDialog(this);
                }
            }
            catch (VimClientException e)
            {
                Trace.Out().Error(e);
                STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, FormResources.UnableToRetrieveHypervisorConfigurationFromTheServer_1, host.EsxHostName), FormResources.TaskHypervisorPatchDeploy);
            }
        }

        private void ShowHosts(IReadOnlyCollection<HostSystemItem> hosts)
        {
            SetBindingValues(gdHosts, _hosts, hosts);
            // Column widths are fitted again after each replacement, so they follow the new
            // contents.
            gdHosts.BestFitColumns();
        }

        private void ShowVirtualMachines(IReadOnlyCollection<CachedVirtualMachine> virtualImages)
        {
            SetBindingValues(gdVirtualMachines, _viewMachines, virtualImages);
            // Refits the machine columns to the new rows.
            gdVirtualMachines.BestFitColumns();
        }

        private void ToggleMachineMenuLicenseStates()
        {
            // Hides the machine-group submenu entirely, not just disables it, for users without
            // modify permission.
            miAddToMachineGroup.SetVisibility(MELRERO.Licensing.Protect.ClientPermissions.CanModifyConfiguration);
        }

        private void UxSummaryRefreshClicked(object sender, GenericEventArgs<VirtualInventoryResolver> e)
        {
            // Only shows the spinner; a later bind stops it in BuildHostsInventory.
            spinnerHosts.Start(this.DetermineWhiteoutArea());
        }

        private void VirtualMachinesKeyUp(object sender, KeyEventArgs e)
        {
            // The Apps (context-menu) key opens the menu only when at least one machine is
            // selected.
            if (e.KeyData == Keys.Apps)
            {
                IReadOnlyCollection<CachedVirtualMachine> selection = GetSelectedVirtualMachines();

                if (selection.Count > 0)
                {
                    SetMachineMenuStateAndShow();
                }
            }
        }

        private void VirtualMachinesMouseUp(object sender, MouseEventArgs e)
        {
            // Right-click refreshes the power-button states and opens the menu at the cursor.
            if (e.Button == MouseButtons.Right)
            {
                SetMachineMenuStateAndShow();
            }
        }

        private void VirtualMachinesOnSelectionChanged(object sender, EventArgs eventArgs)
        {
            // Keeps the toolbar power buttons in step with the selection even when no menu is
            // opened.
            SetMachineMenuState();
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal, SetCanceled and StopListening run before the base class
            // releases the controls.
            if (disposing)
            {
                SetCanceled();
                StopListening();
            }

            base.Dispose(disposing);
        }
    }
}
