/*
 * Shows two linked grids: virtual servers on the left and, on the right, the virtual machines
 * hosted by whichever servers are selected, with a toolbar and context menus for both. The server
 * list lives in a VirtualSystemsPresenter, which SetVirtualServers replaces wholesale.
 * BuildServersView then copies the presenter's servers into the bound server list and, through
 * RebuildHostedItems, fills the machine list from each server's RelatedImages. The new, edit,
 * refresh and delete actions call the presenter or controllers, then reload the list and raise
 * events for the host. The add-to-group actions change nothing here and only raise events carrying
 * the current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using JetBrains.Annotations;
using MELRERO.Core;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.MachineGroup
{
    [SuppressMessage("Minor Code Smell", "S1643:Strings should not be concatenated using '+' in a loop", Justification = "Appropriate in this context.")]
    internal sealed class VirtualSystemsEditor : STUserControl
    {
        /// <summary>
        /// Rows of the server grid, keyed by UniqueId so SetBindingValues can match incoming
        /// servers to existing rows.
        /// </summary>
        [NotNull] private readonly ConcurrentFastBindingList<string, VirtualServer> _servers = new ConcurrentFastBindingList<string, VirtualServer>(f => f.UniqueId);
        /// <summary>
        /// Rows of the machine grid, keyed by CachedVirtualMachineUniqueKey; rebuilt on every
        /// server selection change.
        /// </summary>
        [NotNull] private readonly ConcurrentFastBindingList<CachedVirtualMachineUniqueKey, CachedVirtualMachine> _virtualMachines = new ConcurrentFastBindingList<CachedVirtualMachineUniqueKey, CachedVirtualMachine>(static f => f.UniqueId);
        /// <summary>
        /// Host-supplied callback invoked with false before a server dialog opens and with true in
        /// a finally block afterwards; null is allowed and skipped.
        /// </summary>
        private Action<bool> _canNavigate;
        /// <summary>
        /// Host-supplied progress callback, passed through untouched to the presenter's add and
        /// edit dialogs.
        /// </summary>
        private Action<bool> _showServerConnectingProgress;
        /// <summary>
        /// Null until SetVirtualServers first runs, so ServerCount reports 0 and
        /// RefreshAllServersAsync returns early; delete and edit dereference it directly and rely
        /// on rows, and therefore a presenter, already existing.
        /// </summary>
        private VirtualSystemsPresenter _presenter;

        public VirtualSystemsEditor()
        {
            InitializeComponent();
            gvVirtualServers.SelectionChanged += TlVirtualServersSelectionChanged!;
            gdVirtualServers.KeyUp += ServersKeyUp!;
            gdVirtualServers.MouseUp += ServersMouseUp!;
            gvVirtualMachines.SelectionChanged += TlVirtualMachinesSelectionChanged!;
            gdVirtualMachines.KeyUp += TlVirtualMachinesKeyUp!;
            gdVirtualMachines.MouseUp += TlVirtualMachinesMouseUp!;

            // These stay disabled until a server selection reaches RebuildHostedItems (or machines
            // are selected, for btnAddImage); btnNewServer is left enabled so a first server can
            // be added to an empty list.
            btnEditServer.Enabled = false;
            btnRefreshServer.Enabled = false;
            btnAddServer.Enabled = false;
            btnAddImage.Enabled = false;
            btnDeleteServer.Enabled = false;
        }

        internal Action<bool> CanNavigate
        {
            get => _canNavigate;
            set => _canNavigate = value;
        }

        internal Action<bool> ShowServerConnectingProgress
        {
            get => _showServerConnectingProgress;
            set => _showServerConnectingProgress = value;
        }
        
        /// <summary>
        /// Reads the presenter's list rather than the grid rows, so a search filter on the grid
        /// does not change the count.
        /// </summary>
        internal int ServerCount => _presenter?.Servers.Count ?? 0;

        /// <summary>
        /// Raised by the machine add-to-group action with the selected servers and the selected
        /// machines, in that order.
        /// </summary>
        internal event EventHandler<MELRERO.Core.GenericEventArgs<IReadOnlyCollection<VirtualServer>, IReadOnlyCollection<CachedVirtualMachine>>> VirtualEntitiesAdded;
        internal event EventHandler<VirtualServerCollectionEventArgs> ServersAdded;
        internal event EventHandler<VirtualServerCollectionEventArgs> ServersRemoved;
        internal event EventHandler<MELRERO.Core.GenericEventArgs<VirtualServer>> VirtualServerCredentialsChanged;
        /// <summary>
        /// Awaited before any deletion; a handler sets Cancel to abort. Invoking a multicast Func
        /// returns only the last handler's task, so with several subscribers only that one is
        /// awaited.
        /// </summary>
        internal event Func<object, CancelEventArgs, Task> BeforeServersRemoved;

        /// <summary>
        /// Restores each grid and the split panel from its own layout store key; SaveLayout writes
        /// the same three back.
        /// </summary>
        protected override void LoadLayout()
        {
            gdVirtualServers.LoadLayout(LayoutConfigurationStore.ManagedGroupsVirtualServers);
            gdVirtualMachines.LoadLayout(LayoutConfigurationStore.ManagedGroupsVirtualMachines);
            pnlSystems.LoadLayout(LayoutConfigurationStore.VirtualSystemsEditor);
        }

        /// <summary>
        /// Binding happens here, not in the constructor, so designer-hosted instances never bind;
        /// the server grid uses best-fit column widths and the machine grid does not.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (IsActuallyDesignMode())
            {
                return;
            }

            STBarManager.SetDefaultOptions(bar);
            gdVirtualServers.SetDefaultAppearance();
            gdVirtualServers.SetDefaultColumnValues();
            gdVirtualServers.BindWithBestFit(_servers);
            gdVirtualMachines.SetDefaultAppearance();
            gdVirtualMachines.SetDefaultColumnValues();
            gdVirtualMachines.Bind(_virtualMachines);
        }

        protected override void SaveLayout()
        {
            gdVirtualServers.SaveLayout();
            gdVirtualMachines.SaveLayout();
            pnlSystems.SaveLayout();
        }

        /// <summary>
        /// Besides icons, this assigns the column field names, so grid columns stay unbound until
        /// the base class calls it.
        /// </summary>
        protected override void SetResources()
        {
            btnNewServer.SetImage(SvgImages.PlusSquare);
            miServerAddToGroup.SetImage(SvgImages.Hypervisor);
            btnAddServer.SetImage(SvgImages.Hypervisor);
            btnAddImage.SetImage(SvgImages.VirtualMachine);
            btnDeleteServer.SetImage(SvgImages.Delete);
            miMachineAddToGroup.SetImage(SvgImages.VirtualMachine);

            SetColumnFieldNames();
        }

        /// <summary>
        /// Sets the base class's Canceled flag, which BuildServersView reads to skip its final
        /// SelectAll.
        /// </summary>
        internal void CancelPendingActions()
        {
            SetCanceled();
        }

        /// <summary>
        /// Selects every row even when no presenter exists yet; with a presenter, the whole
        /// inventory is reloaded and the returned list replaces the current one.
        /// </summary>
        internal async Task RefreshAllServersAsync()
        {
            gvVirtualServers.SelectAll();
            if (_presenter is null)
            {
                return;
            }

            IReadOnlyList<VirtualServer> servers = await _presenter.RefreshVirtualInventoryAsync(this).ConfigureAwait(true);
            SetVirtualServers(servers);
        }

        /// <summary>
        /// Each call builds a fresh presenter, so any server not in servers disappears from the
        /// view.
        /// </summary>
        internal void SetVirtualServers([NotNull] IEnumerable<VirtualServer> servers)
        {
            _presenter = new VirtualSystemsPresenter(servers);
            BuildServersView(_presenter.Servers);
        }

        /// <summary>
        /// The toolbar button forwards to the context menu item so both run
        /// BtnAddImageToGroupClick.
        /// </summary>
        private void BtnAddImageItemClick([CanBeNull] object sender, [NotNull] ItemClickEventArgs e)
        {
            miMachineAddToGroup.PerformClick();
        }

        /// <summary>
        /// Only publishes the selection; grids and presenter are not changed here.
        /// </summary>
        private void BtnAddImageToGroupClick([CanBeNull] object sender, [NotNull] ItemClickEventArgs e)
        {
            IReadOnlyCollection<VirtualServer> servers = GetSelectedServers();
            IReadOnlyCollection<CachedVirtualMachine> systems = GetSelectedSystems();
            VirtualEntitiesAdded?.Invoke(this, GenericEventArgs.Create(servers, systems));
        }

        private void BtnAddServerItemClick([CanBeNull] object sender, [NotNull] ItemClickEventArgs e)
        {
            miServerAddToGroup.PerformClick();
        }

        private void BtnAddServerToGroupClick([CanBeNull] object sender, [NotNull] ItemClickEventArgs e)
        {
            IReadOnlyCollection<VirtualServer> servers = GetSelectedServers();
            ServersAdded?.Invoke(this, new VirtualServerCollectionEventArgs(servers));
        }

        /// <summary>
        /// Order matters: the host can veto first, then servers are deleted one at a time through
        /// MultiUserPresenter.TrySaveAsync. The first failure stops the loop and leaves later
        /// servers in place. The finally block always rebuilds the view and raises ServersRemoved
        /// with the whole original selection, including servers that were not deleted.
        /// </summary>
        private async void BtnDeleteServerClick(object sender, [NotNull] ItemClickEventArgs e)
        {
            var args = new CancelEventArgs();
            await (BeforeServersRemoved?.Invoke(this, args) ?? Task.CompletedTask).ConfigureAwait(true);
            if (args.Cancel)
            {
                return;
            }

            IReadOnlyCollection<VirtualServer> selection = GetSelectedServers();
            try
            {
                foreach (VirtualServer server in selection)
                {
                    // Per-iteration copy that the delete lambda captures.
                    VirtualServer serverToDelete = server;
                    if (await MultiUserPresenter.TrySaveAsync(this, () => VirtualServerController.DeleteAsync(serverToDelete)
                            , FormResources.VirtualServer, serverToDelete.Name).ConfigureAwait(true))
                    {
                        _presenter.RemoveServer(server);
                        continue;
                    }

                    return;
                }
            }
            finally
            {
                // Runs even after a veto-free early return or an exception, so the grid always
                // reflects what the presenter still holds.
                BuildServersView(_presenter.Servers);
                ServersRemoved?.Invoke(this, new VirtualServerCollectionEventArgs(selection));
            }
        }

        /// <summary>
        /// Shared by the toolbar button and the context menu; does nothing unless exactly one
        /// server is selected.
        /// </summary>
        private async void BtnEditServerItemClick([CanBeNull] object sender, [NotNull] ItemClickEventArgs e)
        {
            IReadOnlyCollection<VirtualServer> servers = GetSelectedServers();
            if (servers.Count != 1)
            {
                return;
            }

            await EditServerAsync(servers.First()).ConfigureAwait(true);
        }

        /// <summary>
        /// Navigation is blocked while the add dialog runs and re-enabled in finally even if the
        /// dialog or refresh throws. With no presenter yet, an empty one supplies the current
        /// server list. A null result ends without changes. Otherwise the new server's inventory is
        /// loaded, the returned list replaces the presenter, and the host is told about the
        /// server's credentials.
        /// </summary>
        private async void BtnNewServerClick([CanBeNull] object sender, [NotNull] ItemClickEventArgs e)
        {
            Form parent = FindForm();
            _canNavigate?.Invoke(false);

            try
            {
                VirtualSystemsPresenter presenter = _presenter ?? new VirtualSystemsPresenter(Array.Empty<VirtualServer>());
                VirtualServer server = await VirtualSystemsPresenter.AddServerAsync(parent, presenter.Servers, _showServerConnectingProgress).ConfigureAwait(true);
                if (server is null)
                {
                    return;
                }

                IReadOnlyList<VirtualServer> servers = await VirtualSystemsPresenter.RefreshVirtualInventoryAsync(FindForm(), new[] { server }).ConfigureAwait(true);
                SetVirtualServers(servers);

                VirtualServerCredentialsChanged?.Invoke(this, GenericEventArgs.Create(server));
            }
            finally
            {
                _canNavigate?.Invoke(true);
            }
        }

        /// <summary>
        /// With exactly one server selected and no credential, the user is offered to assign one;
        /// Yes opens the edit dialog, and either way this returns without refreshing. Any other
        /// selection, including several servers some of which lack credentials, is refreshed in one
        /// call. Afterwards a credential event is raised for each originally selected server
        /// object.
        /// </summary>
        private async void BtnRefreshServerClick(object sender, [NotNull] ItemClickEventArgs e)
        {
            IReadOnlyCollection<VirtualServer> selection = GetSelectedServers();
            if (selection.Count == 1)
            {
                VirtualServer server = selection.First();
                if (server.UserCredential is null)
                {
                    if (STMessageBox.ShowActionCancelQuestion(this, FormResources.CredentialsMustBeSupplied, FormResources.CredentialsRequired, TaskDialogButtons.AssignCredential) == DialogResult.Yes)
                    {
                        await EditServerAsync(server).ConfigureAwait(true);
                    }

                    return;
                }
            }

            IReadOnlyList<VirtualServer> servers = await VirtualSystemsPresenter.RefreshVirtualInventoryAsync(FindForm(), selection).ConfigureAwait(true);
            SetVirtualServers(servers);
            foreach (VirtualServer server in selection)
            {
                VirtualServerCredentialsChanged?.Invoke(this, GenericEventArgs.Create(server));
            }
        }

        /// <summary>
        /// Toolbar refresh forwards to the menu item so both run BtnRefreshServerClick.
        /// </summary>
        private void BtnRefreshServerItemClick([CanBeNull] object sender, [NotNull] ItemClickEventArgs e)
        {
            miServerRefresh.PerformClick();
        }

        /// <summary>
        /// Rebinds the server rows and then recomputes the machine rows and button states as if
        /// every server were selected, which matches the SelectAll that follows. The IsNull check
        /// lets a null list through as a no-op. SelectAll is skipped once Canceled is set, for
        /// example during Dispose.
        /// </summary>
        private void BuildServersView(IReadOnlyCollection<VirtualServer> virtualServers)
        {
            if (virtualServers.IsNull())
            {
                return;
            }

            try
            {
                Send(() =>
                {
                    SetBindingValues(gdVirtualServers, _servers, virtualServers);
                    RebuildHostedItems(virtualServers);
                });
            }
            finally
            {
                if (!Canceled)
                {
                    gvVirtualServers.SelectAll();
                }
            }
        }
        
        /// <summary>
        /// Same pattern as adding: block navigation, run the edit dialog with the current server
        /// list, and on a non-null result reload that server's inventory, replace the presenter and
        /// publish the credential change; finally always restores navigation.
        /// </summary>
        private async Task EditServerAsync(VirtualServer server)
        {
            Form parent = FindForm();
            try
            {
                _canNavigate?.Invoke(false);
                VirtualServer edited = await VirtualSystemsPresenter.EditServerAsync(parent, _presenter.Servers, server, _showServerConnectingProgress).ConfigureAwait(true);
                if (edited is not null)
                {
                    IReadOnlyList<VirtualServer> servers = await VirtualSystemsPresenter.RefreshVirtualInventoryAsync(parent, new[] { edited }).ConfigureAwait(true);
                    SetVirtualServers(servers);

                    VirtualServerCredentialsChanged?.Invoke(this, GenericEventArgs.Create(edited));
                }
            }
            finally
            {
                _canNavigate?.Invoke(true);
            }
        }

        /// <summary>
        /// Returns the bound entities behind the selected rows, typed by the same key and value as
        /// _servers.
        /// </summary>
        private IReadOnlyCollection<VirtualServer> GetSelectedServers()
        {
            return gdVirtualServers.GetSelectedEntities<string, VirtualServer>();
        }

        private IReadOnlyCollection<CachedVirtualMachine> GetSelectedSystems()
        {
            return gdVirtualMachines.GetSelectedEntities<CachedVirtualMachineUniqueKey, CachedVirtualMachine>();
        }

        /// <summary>
        /// Every machine-grid column uses custom sort mode, so all sort requests are routed to
        /// VirtualImageGrid's shared comparer.
        /// </summary>
        private void GvVirtualMachinesCustomColumnSort([CanBeNull] object sender, [NotNull] CustomColumnSortEventArgs e)
        {
            VirtualImageGrid.CustomColumnSort(e);
        }

        private void GvVirtualMachinesCustomDrawCell([CanBeNull] object sender, [NotNull] RowCellCustomDrawEventArgs e)
        {
            gdVirtualMachines.CustomDrawCell(e);
        }

        private void GvVirtualMachinesCustomDrawGroupRow([CanBeNull] object sender, [NotNull] RowObjectCustomDrawEventArgs e)
        {
            gdVirtualMachines.CustomDrawGroupRow(e);
        }

        private void GvVirtualServersCustomDrawCell([CanBeNull] object sender, [NotNull] RowCellCustomDrawEventArgs e)
        {
            gdVirtualServers.CustomDrawCell(e);
        }

        private void GvVirtualServersCustomDrawGroupRow([CanBeNull] object sender, [NotNull] RowObjectCustomDrawEventArgs e)
        {
            gdVirtualServers.CustomDrawGroupRow(e);
        }

        /// <summary>
        /// Button states follow the selection count: refresh, delete and add need at least one
        /// server, edit exactly one. For two selected servers with three images each, one of them
        /// shared and equal under the image's equality, Distinct leaves five machine rows. An empty
        /// selection disables all four buttons and empties the machine grid. btnAddImage is not
        /// touched here; only machine selection drives it.
        /// </summary>
        private void RebuildHostedItems([NotNull] IReadOnlyCollection<VirtualServer> selectedServers)
        {
            bool anySelected = selectedServers.Count > 0;
            bool singleSelected = selectedServers.Count == 1;
            btnRefreshServer.Enabled = anySelected;
            btnEditServer.Enabled = singleSelected;
            btnDeleteServer.Enabled = anySelected;
            btnAddServer.Enabled = anySelected;

            var systems = selectedServers.SelectMany(server => server.RelatedImages)
                .Distinct().ToArray();

            SetBindingValues(gdVirtualMachines, _virtualMachines, systems);
        }

        /// <summary>
        /// The context-menu key opens the server menu at the mouse position, the same as a right
        /// click.
        /// </summary>
        private void ServersKeyUp([CanBeNull] object sender, [NotNull] KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps)
            {
                SetServersMenuStateAndShow();
            }
        }
        
        private void ServersMouseUp([CanBeNull] object sender, [NotNull] MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetServersMenuStateAndShow();
            }
        }

        /// <summary>
        /// Field names bind columns to entity properties; literal names are not checked at compile
        /// time. The memory and disk columns are tagged so the grid applies its child custom sort
        /// to them, and both are right-aligned.
        /// </summary>
        private void SetColumnFieldNames()
        {
            colParentEsx2.FieldName = "EsxServerName";
            colImageName2.FieldName = "Name";
            colHostedType2.FieldName = nameof(CachedVirtualMachine.HostedType);
            colNumberOfCpus2.FieldName = "NumberOfCpus";
            colMemory2.FieldName = "Memory";
            colDiskSize2.FieldName = "TotalDiskSpace";
            colMemory2.Tag = colDiskSize2.Tag = STGrid.UseChildCustomColumnSort;
            colMemory2.RightAlign();
            colDiskSize2.RightAlign();
            colOperatingSystem2.FieldName = nameof(CachedVirtualMachine.OSName);
            colLastKnownPowerState2.FieldName = "LastKnownPowerStateText";
            colIPAddress2.FieldName = nameof(CachedVirtualMachine.IPAddress);
            colHostname2.FieldName = nameof(CachedVirtualMachine.HostName);
            colToolsRunning2.FieldName = "ToolsRunningStatusText";
            colToolsVersion2.FieldName = "ToolsVersionStatusText";
            colInventoryPath.FieldName = nameof(CachedVirtualMachine.InventoryPath);
            colServerName.FieldName = nameof(VirtualServer.Name);
            colHostCredentials.FieldName = nameof(VirtualServer.UserCredentialText);
        }

        /// <summary>
        /// Has no item state to set; the menu is shown at the current mouse position.
        /// </summary>
        private void SetMachineMenuStateAndShow()
        {
            cmMachines.ShowPopup(MousePosition);
        }

        /// <summary>
        /// An empty selection shows no menu, so the refresh item is always enabled here; edit is
        /// enabled only for exactly one server.
        /// </summary>
        private void SetServersMenuStateAndShow()
        {
            IReadOnlyCollection<VirtualServer> selection = GetSelectedServers();
            if (selection.Count == 0)
            {
                return;
            }

            miServerRefresh.Enabled = selection.Count > 0;
            miServerEdit.Enabled = selection.Count == 1;

            cmServers.ShowPopup(MousePosition);
        }

        /// <summary>
        /// The keyboard path requires at least one selected machine, while the right-click path in
        /// TlVirtualMachinesMouseUp shows the menu regardless.
        /// </summary>
        private void TlVirtualMachinesKeyUp([CanBeNull] object sender, [NotNull] KeyEventArgs e)
        {
            if (e.KeyData == Keys.Apps && GetSelectedSystems().Count > 0)
            {
                SetMachineMenuStateAndShow();
            }
        }

        private void TlVirtualMachinesMouseUp([CanBeNull] object sender, [NotNull] MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                SetMachineMenuStateAndShow();
            }
        }

        /// <summary>
        /// Only machine selection enables adding machines to a group; server selection changes
        /// reset the rows but not this button.
        /// </summary>
        private void TlVirtualMachinesSelectionChanged([CanBeNull] object sender, [NotNull] EventArgs e)
        {
            btnAddImage.Enabled = GetSelectedSystems().Count > 0;
        }

        /// <summary>
        /// Every server selection change rebuilds the machine rows from the newly selected servers.
        /// </summary>
        private void TlVirtualServersSelectionChanged([CanBeNull] object sender, [NotNull] EventArgs e)
        {
            RebuildHostedItems(GetSelectedServers());
        }

        /// <summary>
        /// Canceled is set before the designer components are disposed, so a BuildServersView still
        /// finishing skips its SelectAll.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();
            CancelPendingActions();
            if (disposing && (components is not null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Code Generated by Windows Forms Designer

        /// <summary>
        /// Owns the bar manager and both popup menus, and is disposed with them in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private global::MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarStaticItem lblServers;
        private DevExpress.XtraBars.BarButtonItem btnNewServer;
        private DevExpress.XtraBars.BarButtonItem btnRefreshServer;
        private DevExpress.XtraBars.BarButtonItem btnEditServer;
        private DevExpress.XtraBars.BarButtonItem btnDeleteServer;
        private DevExpress.XtraBars.StandaloneBarDockControl sb;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnAddServer;
        private DevExpress.XtraBars.BarStaticItem lblMachines;
        private DevExpress.XtraBars.BarButtonItem btnAddImage;
        private global::MELRERO.UI.UserControls.STLayoutControl pnlSystems;
        private global::MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private VirtualServerGrid gdVirtualServers;
        private global::MELRERO.UI.UserControls.STGridView gvVirtualServers;
        private global::MELRERO.UI.UserControls.STGridColumn colServerName;
        private global::MELRERO.UI.UserControls.STGridColumn colHostCredentials;
        private DevExpress.XtraLayout.LayoutControlItem lcVirtualServers;
        private VirtualImageGrid gdVirtualMachines;
        private global::MELRERO.UI.UserControls.STGridView gvVirtualMachines;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private global::MELRERO.UI.UserControls.STGridColumn colParentEsx2;
        private global::MELRERO.UI.UserControls.STGridColumn colImageName2;
        private global::MELRERO.UI.UserControls.STGridColumn colHostedType2;
        private global::MELRERO.UI.UserControls.STGridColumn colNumberOfCpus2;
        private global::MELRERO.UI.UserControls.STGridColumn colMemory2;
        private global::MELRERO.UI.UserControls.STGridColumn colDiskSize2;
        private global::MELRERO.UI.UserControls.STGridColumn colOperatingSystem2;
        private global::MELRERO.UI.UserControls.STGridColumn colLastKnownPowerState2;
        private global::MELRERO.UI.UserControls.STGridColumn colIPAddress2;
        private global::MELRERO.UI.UserControls.STGridColumn colHostname2;
        private global::MELRERO.UI.UserControls.STGridColumn colToolsRunning2;
        private global::MELRERO.UI.UserControls.STGridColumn colToolsVersion2;
        private DevExpress.XtraBars.BarButtonItem miMachineAddToGroup;
        private DevExpress.XtraBars.PopupMenu cmMachines;
        private DevExpress.XtraBars.BarButtonItem miServerRefresh;
        private DevExpress.XtraBars.BarButtonItem miServerEdit;
        private DevExpress.XtraBars.BarButtonItem miServerAddToGroup;
        private DevExpress.XtraBars.PopupMenu cmServers;
        private global::MELRERO.UI.UserControls.STSearchControl uxSearchHosts;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private global::MELRERO.UI.UserControls.STSearchControl uxSearchMachines;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private global::MELRERO.UI.UserControls.STGridColumn colInventoryPath;

        /// <summary>
        /// Designer wiring: the refresh, add-server and add-image toolbar buttons forward to menu
        /// items, while edit and the edit menu item share one handler. Each search box filters its
        /// grid after a 120 ms input delay. The server grid sits left of a collapsible splitter and
        /// the machine grid to its right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::MELRERO.Protect.Forms.MachineGroup.VirtualSystemsEditor));
            this.bm = new global::MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.lblServers = new DevExpress.XtraBars.BarStaticItem();
            this.btnNewServer = new DevExpress.XtraBars.BarButtonItem();
            this.btnRefreshServer = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditServer = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeleteServer = new DevExpress.XtraBars.BarButtonItem();
            this.btnAddServer = new DevExpress.XtraBars.BarButtonItem();
            this.lblMachines = new DevExpress.XtraBars.BarStaticItem();
            this.btnAddImage = new DevExpress.XtraBars.BarButtonItem();
            this.sb = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miMachineAddToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miServerRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.miServerEdit = new DevExpress.XtraBars.BarButtonItem();
            this.miServerAddToGroup = new DevExpress.XtraBars.BarButtonItem();
            this.pnlSystems = new global::MELRERO.UI.UserControls.STLayoutControl();
            this.uxSearchMachines = new global::MELRERO.UI.UserControls.STSearchControl();
            this.gdVirtualMachines = new global::MELRERO.Protect.Forms.MachineGroup.VirtualImageGrid();
            this.gvVirtualMachines = new global::MELRERO.UI.UserControls.STGridView();
            this.colParentEsx2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colImageName2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colHostedType2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colNumberOfCpus2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colMemory2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colDiskSize2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colOperatingSystem2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colLastKnownPowerState2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colHostname2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colToolsRunning2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colToolsVersion2 = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colInventoryPath = new global::MELRERO.UI.UserControls.STGridColumn();
            this.uxSearchHosts = new global::MELRERO.UI.UserControls.STSearchControl();
            this.gdVirtualServers = new global::MELRERO.Protect.Forms.MachineGroup.VirtualServerGrid();
            this.gvVirtualServers = new global::MELRERO.UI.UserControls.STGridView();
            this.colServerName = new global::MELRERO.UI.UserControls.STGridColumn();
            this.colHostCredentials = new global::MELRERO.UI.UserControls.STGridColumn();
            this.layoutControlGroup1 = new global::MELRERO.UI.UserControls.STLayoutControlGroup();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.lcVirtualServers = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.cmMachines = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmServers = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSystems)).BeginInit();
            this.pnlSystems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearchMachines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdVirtualMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVirtualMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearchHosts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdVirtualServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVirtualServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVirtualServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmServers)).BeginInit();
            this.SuspendLayout();
            // 
            // bm
            // 
            this.bm.AllowCustomization = false;
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.sb);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lblServers,
            this.btnNewServer,
            this.btnRefreshServer,
            this.btnEditServer,
            this.btnDeleteServer,
            this.btnAddServer,
            this.lblMachines,
            this.btnAddImage,
            this.miMachineAddToGroup,
            this.miServerRefresh,
            this.miServerEdit,
            this.miServerAddToGroup});
            this.bm.MaxItemId = 16;
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.lblServers, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnNewServer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnRefreshServer, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnEditServer, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnDeleteServer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAddServer, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.lblMachines, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAddImage, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar.OptionsBar.AllowQuickCustomization = false;
            this.bar.OptionsBar.DisableClose = true;
            this.bar.OptionsBar.DisableCustomization = true;
            this.bar.OptionsBar.DrawDragBorder = false;
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            this.bar.StandaloneBarDockControl = this.sb;
            resources.ApplyResources(this.bar, "bar");
            // 
            // lblServers
            // 
            resources.ApplyResources(this.lblServers, "lblServers");
            this.lblServers.Id = 0;
            this.lblServers.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblServers.ItemAppearance.Normal.FontStyleDelta")));
            this.lblServers.ItemAppearance.Normal.Options.UseFont = true;
            this.lblServers.Name = "lblServers";
            // 
            // btnNewServer
            // 
            resources.ApplyResources(this.btnNewServer, "btnNewServer");
            this.btnNewServer.Id = 2;
            this.btnNewServer.Name = "btnNewServer";
            this.btnNewServer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnNewServerClick);
            // 
            // btnRefreshServer
            // 
            resources.ApplyResources(this.btnRefreshServer, "btnRefreshServer");
            this.btnRefreshServer.Id = 3;
            this.btnRefreshServer.Name = "btnRefreshServer";
            this.btnRefreshServer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRefreshServerItemClick);
            // 
            // btnEditServer
            // 
            resources.ApplyResources(this.btnEditServer, "btnEditServer");
            this.btnEditServer.Id = 4;
            this.btnEditServer.Name = "btnEditServer";
            this.btnEditServer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnEditServerItemClick);
            // 
            // btnDeleteServer
            // 
            resources.ApplyResources(this.btnDeleteServer, "btnDeleteServer");
            this.btnDeleteServer.Id = 5;
            this.btnDeleteServer.Name = "btnDeleteServer";
            this.btnDeleteServer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDeleteServerClick);
            // 
            // btnAddServer
            // 
            resources.ApplyResources(this.btnAddServer, "btnAddServer");
            this.btnAddServer.Id = 8;
            this.btnAddServer.Name = "btnAddServer";
            this.btnAddServer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnAddServerItemClick);
            // 
            // lblMachines
            // 
            resources.ApplyResources(this.lblMachines, "lblMachines");
            this.lblMachines.Id = 9;
            this.lblMachines.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblMachines.ItemAppearance.Normal.FontStyleDelta")));
            this.lblMachines.ItemAppearance.Normal.Options.UseFont = true;
            this.lblMachines.Name = "lblMachines";
            // 
            // btnAddImage
            // 
            resources.ApplyResources(this.btnAddImage, "btnAddImage");
            this.btnAddImage.Id = 11;
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnAddImageItemClick);
            // 
            // sb
            // 
            resources.ApplyResources(this.sb, "sb");
            this.sb.CausesValidation = false;
            this.sb.Manager = this.bm;
            this.sb.Name = "sb";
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
            // miMachineAddToGroup
            // 
            resources.ApplyResources(this.miMachineAddToGroup, "miMachineAddToGroup");
            this.miMachineAddToGroup.Id = 12;
            this.miMachineAddToGroup.Name = "miMachineAddToGroup";
            this.miMachineAddToGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnAddImageToGroupClick);
            // 
            // miServerRefresh
            // 
            resources.ApplyResources(this.miServerRefresh, "miServerRefresh");
            this.miServerRefresh.Id = 13;
            this.miServerRefresh.Name = "miServerRefresh";
            this.miServerRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRefreshServerClick);
            // 
            // miServerEdit
            // 
            resources.ApplyResources(this.miServerEdit, "miServerEdit");
            this.miServerEdit.Id = 14;
            this.miServerEdit.Name = "miServerEdit";
            this.miServerEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnEditServerItemClick);
            // 
            // miServerAddToGroup
            // 
            resources.ApplyResources(this.miServerAddToGroup, "miServerAddToGroup");
            this.miServerAddToGroup.Id = 15;
            this.miServerAddToGroup.Name = "miServerAddToGroup";
            this.miServerAddToGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnAddServerToGroupClick);
            // 
            // pnlSystems
            // 
            this.pnlSystems.AllowCustomization = false;
            this.pnlSystems.Controls.Add(this.uxSearchMachines);
            this.pnlSystems.Controls.Add(this.uxSearchHosts);
            this.pnlSystems.Controls.Add(this.gdVirtualMachines);
            this.pnlSystems.Controls.Add(this.gdVirtualServers);
            resources.ApplyResources(this.pnlSystems, "pnlSystems");
            this.pnlSystems.Name = "pnlSystems";
            this.pnlSystems.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1518, 275, 250, 350);
            this.pnlSystems.Root = this.layoutControlGroup1;
            // 
            // uxSearchMachines
            // 
            this.uxSearchMachines.Client = this.gdVirtualMachines;
            resources.ApplyResources(this.uxSearchMachines, "uxSearchMachines");
            this.uxSearchMachines.Name = "uxSearchMachines";
            this.uxSearchMachines.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Repository.ClearButton(),
            new global::DevExpress.XtraEditors.Repository.SearchButton()});
            this.uxSearchMachines.Properties.Client = this.gdVirtualMachines;
            this.uxSearchMachines.Properties.EditValueChangedDelay = 120;
            this.uxSearchMachines.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.uxSearchMachines.StyleController = this.pnlSystems;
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
            this.colParentEsx2,
            this.colImageName2,
            this.colHostedType2,
            this.colNumberOfCpus2,
            this.colMemory2,
            this.colDiskSize2,
            this.colOperatingSystem2,
            this.colLastKnownPowerState2,
            this.colIPAddress2,
            this.colHostname2,
            this.colToolsRunning2,
            this.colToolsVersion2,
            this.colInventoryPath});
            this.gvVirtualMachines.GridControl = this.gdVirtualMachines;
            this.gvVirtualMachines.Name = "gvVirtualMachines";
            this.gvVirtualMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvVirtualMachinesCustomDrawCell);
            this.gvVirtualMachines.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvVirtualMachinesCustomDrawGroupRow);
            this.gvVirtualMachines.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GvVirtualMachinesCustomColumnSort);
            // 
            // colParentEsx2
            // 
            resources.ApplyResources(this.colParentEsx2, "colParentEsx2");
            this.colParentEsx2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colParentEsx2.ImagePadding = 3;
            this.colParentEsx2.Name = "colParentEsx2";
            this.colParentEsx2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colImageName2
            // 
            resources.ApplyResources(this.colImageName2, "colImageName2");
            this.colImageName2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colImageName2.ImagePadding = 3;
            this.colImageName2.Name = "colImageName2";
            this.colImageName2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostedType2
            // 
            resources.ApplyResources(this.colHostedType2, "colHostedType2");
            this.colHostedType2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostedType2.ImagePadding = 3;
            this.colHostedType2.Name = "colHostedType2";
            this.colHostedType2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNumberOfCpus2
            // 
            resources.ApplyResources(this.colNumberOfCpus2, "colNumberOfCpus2");
            this.colNumberOfCpus2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colNumberOfCpus2.ImagePadding = 3;
            this.colNumberOfCpus2.Name = "colNumberOfCpus2";
            this.colNumberOfCpus2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMemory2
            // 
            resources.ApplyResources(this.colMemory2, "colMemory2");
            this.colMemory2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMemory2.ImagePadding = 3;
            this.colMemory2.Name = "colMemory2";
            this.colMemory2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDiskSize2
            // 
            resources.ApplyResources(this.colDiskSize2, "colDiskSize2");
            this.colDiskSize2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiskSize2.ImagePadding = 3;
            this.colDiskSize2.Name = "colDiskSize2";
            this.colDiskSize2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colOperatingSystem2
            // 
            resources.ApplyResources(this.colOperatingSystem2, "colOperatingSystem2");
            this.colOperatingSystem2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colOperatingSystem2.ImagePadding = 3;
            this.colOperatingSystem2.Name = "colOperatingSystem2";
            this.colOperatingSystem2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLastKnownPowerState2
            // 
            resources.ApplyResources(this.colLastKnownPowerState2, "colLastKnownPowerState2");
            this.colLastKnownPowerState2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLastKnownPowerState2.ImagePadding = 3;
            this.colLastKnownPowerState2.Name = "colLastKnownPowerState2";
            this.colLastKnownPowerState2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress2
            // 
            resources.ApplyResources(this.colIPAddress2, "colIPAddress2");
            this.colIPAddress2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress2.ImagePadding = 3;
            this.colIPAddress2.Name = "colIPAddress2";
            this.colIPAddress2.OptionsColumn.AllowEdit = false;
            this.colIPAddress2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colIPAddress2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostname2
            // 
            resources.ApplyResources(this.colHostname2, "colHostname2");
            this.colHostname2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostname2.ImagePadding = 3;
            this.colHostname2.Name = "colHostname2";
            this.colHostname2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colToolsRunning2
            // 
            resources.ApplyResources(this.colToolsRunning2, "colToolsRunning2");
            this.colToolsRunning2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colToolsRunning2.ImagePadding = 3;
            this.colToolsRunning2.Name = "colToolsRunning2";
            this.colToolsRunning2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colToolsVersion2
            // 
            resources.ApplyResources(this.colToolsVersion2, "colToolsVersion2");
            this.colToolsVersion2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colToolsVersion2.ImagePadding = 3;
            this.colToolsVersion2.Name = "colToolsVersion2";
            this.colToolsVersion2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colInventoryPath
            // 
            resources.ApplyResources(this.colInventoryPath, "colInventoryPath");
            this.colInventoryPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colInventoryPath.ImagePadding = 3;
            this.colInventoryPath.Name = "colInventoryPath";
            this.colInventoryPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // uxSearchHosts
            // 
            this.uxSearchHosts.Client = this.gdVirtualServers;
            resources.ApplyResources(this.uxSearchHosts, "uxSearchHosts");
            this.uxSearchHosts.Name = "uxSearchHosts";
            this.uxSearchHosts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Repository.ClearButton(),
            new global::DevExpress.XtraEditors.Repository.SearchButton()});
            this.uxSearchHosts.Properties.Client = this.gdVirtualServers;
            this.uxSearchHosts.Properties.EditValueChangedDelay = 120;
            this.uxSearchHosts.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.uxSearchHosts.StyleController = this.pnlSystems;
            // 
            // gdVirtualServers
            // 
            resources.ApplyResources(this.gdVirtualServers, "gdVirtualServers");
            this.gdVirtualServers.MainView = this.gvVirtualServers;
            this.gdVirtualServers.MenuManager = this.bm;
            this.gdVirtualServers.Name = "gdVirtualServers";
            this.gdVirtualServers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvVirtualServers});
            // 
            // gvVirtualServers
            // 
            this.gvVirtualServers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colServerName,
            this.colHostCredentials});
            this.gvVirtualServers.GridControl = this.gdVirtualServers;
            this.gvVirtualServers.Name = "gvVirtualServers";
            this.gvVirtualServers.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvVirtualServersCustomDrawCell);
            this.gvVirtualServers.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvVirtualServersCustomDrawGroupRow);
            // 
            // colServerName
            // 
            resources.ApplyResources(this.colServerName, "colServerName");
            this.colServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colServerName.ImagePadding = 3;
            this.colServerName.Name = "colServerName";
            this.colServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostCredentials
            // 
            resources.ApplyResources(this.colHostCredentials, "colHostCredentials");
            this.colHostCredentials.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostCredentials.ImagePadding = 3;
            this.colHostCredentials.Name = "colHostCredentials";
            this.colHostCredentials.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterItem1,
            this.lcVirtualServers,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem4});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(1405, 444);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
            this.splitterItem1.Location = new System.Drawing.Point(304, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            this.splitterItem1.Size = new System.Drawing.Size(10, 444);
            // 
            // lcVirtualServers
            // 
            this.lcVirtualServers.Control = this.gdVirtualServers;
            this.lcVirtualServers.Location = new System.Drawing.Point(0, 24);
            this.lcVirtualServers.Name = "lcVirtualServers";
            this.lcVirtualServers.Size = new System.Drawing.Size(304, 420);
            this.lcVirtualServers.TextSize = new System.Drawing.Size(0, 0);
            this.lcVirtualServers.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gdVirtualMachines;
            this.layoutControlItem1.Location = new System.Drawing.Point(314, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(1091, 420);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.uxSearchHosts;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(304, 24);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.uxSearchMachines;
            this.layoutControlItem4.Location = new System.Drawing.Point(314, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(1091, 24);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // cmMachines
            // 
            this.cmMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miMachineAddToGroup)});
            this.cmMachines.Manager = this.bm;
            this.cmMachines.Name = "cmMachines";
            // 
            // cmServers
            // 
            this.cmServers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miServerRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.miServerEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miServerAddToGroup)});
            this.cmServers.Manager = this.bm;
            this.cmServers.Name = "cmServers";
            // 
            // VirtualSystemsEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSystems);
            this.Controls.Add(this.sb);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "VirtualSystemsEditor";
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSystems)).EndInit();
            this.pnlSystems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxSearchMachines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdVirtualMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVirtualMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearchHosts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdVirtualServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVirtualServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVirtualServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmServers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
