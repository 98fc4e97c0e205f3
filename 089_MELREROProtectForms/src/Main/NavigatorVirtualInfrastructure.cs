/*
 * Shows a tree of virtual servers, with vCenter servers (and, optionally, their managed
 * hypervisors) under one root and unmanaged ESXi hypervisors under another, plus a right-click
 * menu to edit, remove or patch-scan an entry. CreateViewItem hands LoadVirtualInventoryAsync to
 * the view item as its loader; that method fetches the inventory and ShowVirtualInventory rebuilds
 * both groups, then restores the prior selection and asks the right-hand view to refresh.
 * ShowVirtualInventory relies on the two root nodes that SetResources creates through
 * BuildVirtualInventorySection. A right mouse-up stores the node's TreeViewItem in
 * _rightClickTreeViewItem, and each menu handler reselects that node and reads its data. Results
 * leave the control only as messages on StateEventAggregator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using MELRERO.Protect.Forms.MachineGroup;
using MELRERO.Protect.Forms.SummaryViews;

namespace MELRERO.Protect.Forms.Main
{
    // ReSharper disable once InconsistentNaming
    public sealed partial class NavigatorVirtualInfrastructure : STUserControl
    {
        public NavigatorVirtualInfrastructure()
        {
            InitializeComponent();
            // In design mode the credential controller is not created, so _credentialController
            // stays null there.
            if (!this.IsActuallyDesignMode())
            {
                _credentialController = CredentialController.Create();
            }
        }

        // ReSharper disable once InconsistentNaming
        private readonly ICredentialController _credentialController;
        // ReSharper restore InconsistentNaming
        private TreeNode _esx;
        /// <summary>
        /// Set on every right mouse-up: null when the click hit empty space or a node whose Tag is
        /// not a TreeViewItem. The menu handlers read it after the menu closes.
        /// </summary>
        private TreeViewItem _rightClickTreeViewItem;
        /// <summary>
        /// Root nodes for the two groups; their image indices 0 and 1 match the order in which
        /// TryToMatchDevExpressStyle fills treeImages.
        /// </summary>
        private TreeNode _vCenters;

        /// <summary>
        /// True only when a right-clicked item exists, the user may modify configuration or scan,
        /// and the item carries data.
        /// </summary>
        bool SelectedItemSupportsRightClick
        {
            get
            {
                if (_rightClickTreeViewItem == null)
                {
                    return false;
                }

                // Right-click support depends on configuration or scan permission, so users with
                // neither never see the item menu.
                if (!ClientPermissions.CanModifyConfiguration && !ClientPermissions.CanScan)
                {
                    return false;
                }

                return _rightClickTreeViewItem.Data != null;
            }
        }

        /// <summary>
        /// Hooks the look-and-feel event, which Dispose unhooks, and builds the tree icons at once
        /// so they match the current skin. No asynchronous work is done, so a completed task is
        /// returned.
        /// </summary>
        protected override Task OnLoadAsync()
        {
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
            TryToMatchDevExpressStyle();

            miVirtualEditRefreshCertificate.ItemClick += MiVirtualEditRefreshCertificateClick;
            miVirtualRemove.ItemClick += MiVirtualRemoveClick;
            miVirtualScan.ItemClick += MiVirtualPatchScanClick;
            cmVirtual.Popup += CmVirtualOpened;

            tvVirtual.NodeMouseDoubleClick += TvVirtualDoubleClick;
            tvVirtual.AfterSelect += TvVirtualAfterSelect;
            tvVirtual.MouseUp += TvVirtualMouseUp;

            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            miAddServer.SetImage(SvgImages.PlusSquare);
            BuildVirtualInventorySection();
        }

        /// <summary>
        /// The view item gets LoadVirtualInventoryAsync as its load delegate, so it decides when
        /// the inventory is fetched.
        /// </summary>
        internal ViewItem CreateViewItem() =>
            new ViewItem(SvgImages.VCenter, FormResources.TitleVirtualInventory, this, NamedItem.VirtualInventory, LoadVirtualInventoryAsync);

        /// <summary>
        /// The selected item is captured before the rebuild because both groups get new TreeNode
        /// objects; afterwards the old item is looked up again in the new tree.
        /// </summary>
        internal void ShowVirtualInventory(VirtualInfrastructure inventory, bool showOnlyUserEntered)
        {
            // selected node may change because a virtual server may be added/deleted causing tree nodes to change,
            // so initialize it null in case selected node is no longer present, this way we don't break contract
            TreeViewItem selectedItem = tvVirtual.SelectedNode?.Tag as TreeViewItem;

            TreeViewItem[] hypervisors = CreateHypervisorGroup(inventory);
            CreateVCenterGroup(inventory, tvVirtual, _vCenters, showOnlyUserEntered);
            FillTreeNode(tvVirtual, hypervisors, _esx);

            if (selectedItem != null)
            {
                // AfterSelect is detached while the selection is restored, so TvVirtualAfterSelect
                // cannot clear DidRightClick, which BuildVirtualNavigatorItemClickMessage reads
                // right after.
                tvVirtual.AfterSelect -= TvVirtualAfterSelect;
                tvVirtual.SelectedNode = tvVirtual.FindNodeByTag(selectedItem);
                tvVirtual.AfterSelect += TvVirtualAfterSelect;

                // we do a select here instead of publishing a nav item click because publishing does nothing to change
                // what is displayed on the right, we just want to refresh the stats for current node (it already resides
                // in the right so the same node would have to be selected again in order to refresh the right panel)
                if (tvVirtual.SelectedNode == null)
                {
                    return;
                }

                // The hypervisor lookup runs first; if a right click is pending, this first call
                // consumes the flag and returns null, so only the vCenter lookup reads the
                // selection.
                HypervisorFacade hypervisor = BuildVirtualNavigatorItemClickMessage<HypervisorFacade>(tvVirtual);

                if (hypervisor != null)
                {
                    StateEventAggregator.Publish(
                        new RefreshVirtualViewMessage(HypervisorViewPresenter.CreateAsync(hypervisor)));
                }
                else
                {
                    VCenterFacade vCenter = BuildVirtualNavigatorItemClickMessage<VCenterFacade>(tvVirtual);

                    if (vCenter != null)
                    {
                        StateEventAggregator.Publish(
                            new RefreshVirtualViewMessage(VCenterViewPresenter.CreateAsync(vCenter)));
                    }
                }
            }
        }

        /// <summary>
        /// Any change of selection consumes a pending right-click flag, so later navigation lookups
        /// treat the selection as a normal one.
        /// </summary>
        internal void TvVirtualAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (tvVirtual.DidRightClick)
            {
                tvVirtual.DidRightClick = false;
            }
        }


        /// <summary>
        /// Rebuilds the tree icons at the new default glyph size whenever the skin changes.
        /// </summary>
        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            TryToMatchDevExpressStyle();
        }

        private void BuildVirtualInventorySection()
        {
            tvVirtual.ImageList = treeImages;
            _vCenters = new TreeNode(FormResources.VCenterServers, 0, 0);
            _esx = new TreeNode(FormResources.EsxiHypervisors, 1, 1);
            tvVirtual.Nodes.AddRange(new[] { _vCenters, _esx });

            miVirtualScan.SetImage(SvgImages.PatchScan);
        }
        /// <summary>
        /// Returns null and clears the flag when the last click was a right click, so a selection
        /// made for the context menu does not count as navigation. It also returns null when the
        /// selected node has no TreeViewItem tag; otherwise it returns the item's data as TItem.
        /// </summary>
        private static TItem BuildVirtualNavigatorItemClickMessage<TItem>(STBaseTreeView treeView)
            where TItem : class
        {
            if (treeView.DidRightClick)
            {
                treeView.DidRightClick = false;
                return null;
            }

            TreeViewItem viewModel = treeView.SelectedNode?.Tag as TreeViewItem;
            if (viewModel == null)
            {
                return null;
            }

            return viewModel.SelectDataAs<TItem>();
        }

        /// <summary>
        /// Visibility is reset from the current permissions each time the popup opens.
        /// </summary>
        private void CmVirtualOpened(object sender, EventArgs e)
        {
            ToggleVirtualMenuLicenseStates();
        }

        /// <summary>
        /// Only unmanaged hypervisors go under the ESXi root, sorted by name with
        /// LogicalStringComparer.Default.
        /// </summary>
        private static TreeViewItem[] CreateHypervisorGroup(VirtualInfrastructure model)
        {
            return model.SelectUnmanagedHypervisors().OrderBy(h => h.Name, LogicalStringComparer.Default)
                .Select(CreateNavigatorGroupItem).ToArray();
        }

        private static TreeViewItem CreateNavigatorGroupItem(IVirtualServerFacade server)
        {
            // Image index 0 for the vCenter server type and 1 for anything else, matching the two
            // images in treeImages.
            return new TreeViewItem(server.ServerType == VirtualManagementServerType.VCenterServer ? 0 : 1, server.Name, server)
            {
                Text = server.Name
            };
        }

        /// <summary>
        /// Rebuilds the children of the vCenter root. With showOnlyUserEntered set, each vCenter
        /// node gets no managed-hypervisor children.
        /// </summary>
        private void CreateVCenterGroup(VirtualInfrastructure model, TreeView treeView, TreeNode parent, bool showOnlyUserEntered)
        {
            // If the user started Protect Manager while a deployment was in progress, we cancel the view items before removing
            // the login dialog since multiple futures can be started while the login dialog is pending. If we don't cancel them
            // at this point, they will be attempted once already attempted successfully after login completes.
            if (Canceled)
            {
                // Returning here, before BeginUpdate, means no EndUpdate is owed.
                return;
            }

            try
            {
                treeView.BeginUpdate();
                parent.Nodes.Clear();

                foreach (VCenterFacade vCenter in model.VCenterServers.OrderBy(vc => vc.Name, LogicalStringComparer.Default))
                {
                    TreeNode vCenterNode = CreateNavigatorGroupItem(vCenter).CreateTreeNode();

                    if (!showOnlyUserEntered)
                    {
                        TreeViewItem[] children = vCenter.ManagedHypervisors.OrderBy(h => h.Name, LogicalStringComparer.Default)
                            .Select(CreateNavigatorGroupItem).ToArray();
                        ReplaceNodes(vCenterNode, children);
                    }

                    parent.Nodes.Add(vCenterNode);
                }
            }
            finally
            {
                // The finally expands the tree and ends the update even if building a node throws.
                treeView.ExpandAll();
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Narrows the enabled states that TvVirtualMouseUp set to true. Example: a hypervisor with
        /// a VCenterServerId is managed, so Edit and Remove are disabled while Scan follows
        /// CanScan; for a vCenter, Edit and Remove follow only CanModifyConfiguration, and Scan
        /// also needs at least one managed hypervisor.
        /// </summary>
        private void DisplayVirtualItemMenu()
        {
            bool enableEditOrRemove = true;
            bool licenseAllowsModify = ClientPermissions.CanModifyConfiguration;
            bool scanEnabled;

            VCenterFacade vCenter = _rightClickTreeViewItem.SelectDataAs<VCenterFacade>();
            if (vCenter == null)
            {
                HypervisorFacade hypervisor = _rightClickTreeViewItem.SelectDataAs<HypervisorFacade>();
                enableEditOrRemove = hypervisor != null && !hypervisor.Hypervisor.VCenterServerId.HasValue;
                scanEnabled = ClientPermissions.CanScan && hypervisor != null;
            }
            else
            {
                scanEnabled = ClientPermissions.CanScan && vCenter.ManagedHypervisors.AnyFast();
            }

            miVirtualEditRefreshCertificate.Enabled = licenseAllowsModify && enableEditOrRemove;
            miVirtualRemove.Enabled = licenseAllowsModify && enableEditOrRemove;
            miVirtualScan.Enabled = scanEnabled;

            cmVirtual.ShowPopup(Cursor.Position);
        }

        /// <summary>
        /// When canceled, the method returns before BeginUpdate, and the finally skips ScrollToLeft
        /// and EndUpdate for that same case.
        /// </summary>
        private void FillTreeNode(TreeView view, IReadOnlyCollection<TreeViewItem> items, TreeNode node)
        {
            try
            {
                // If the user started Protect Manager while a deployment was in progress, we cancel the view items before removing
                // the login dialog since multiple futures can be started while the login dialog is pending. If we don't cancel them
                // at this point, they will be attempted once already attempted successfully after login completes.
                if (Canceled)
                {
                    return;
                }

                view.BeginUpdate();
                ReplaceNodes(node, items);
                node?.ExpandAll();
                if (view.Nodes.Count > 0)
                {
                    // Scrolls the tree back to its first root after the refill.
                    view.TopNode = view.Nodes[0];
                }
            }
            finally
            {
                if (!Canceled)
                {
                    view.ScrollToLeft();
                    view.EndUpdate();
                }
            }
        }

        private async Task LoadVirtualInventoryAsync()
        {
            if (PermittedViews.IsVirtualInventorySectionVisible)
            {
                // ConfigureAwait(true) resumes on the UI thread, which ShowVirtualInventory needs
                // because it changes controls. Nothing is loaded when the section is not
                // permitted.
                VirtualInfrastructure inventory = await VirtualServerController.FindVirtualInfrastructureAsync(CancellationToken.None).ConfigureAwait(true);

                ShowVirtualInventory(inventory, false);
            }
        }


        /// <summary>
        /// Publishes a create request for a virtual server; this control opens no editor itself.
        /// </summary>
        private void MiAddServerItemClick(object sender, ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.VirtualServer));
        }

        /// <summary>
        /// The tree holds a snapshot, so the server is fetched again by name. If it is gone, the
        /// user is told and an inventory refresh is requested; otherwise the fresh object goes out
        /// in EditItemMessage. Hypervisors managed by a vCenter are ignored.
        /// </summary>
        private async void MiVirtualEditRefreshCertificateClick(object sender, EventArgs e)
        {
            SelectLastRightClickedItem(tvVirtual);

            VCenterFacade vCenterFacade = _rightClickTreeViewItem.SelectDataAs<VCenterFacade>();
            if (vCenterFacade != null)
            {
                VCenterServer vCenter = await VirtualServerController.FindVCenterAsync(vCenterFacade.VCenter.Name, CancellationToken.None).ConfigureAwait(true);

                if (vCenter == null)
                {
                    STMessageBox.ShowInformation(this, FormResources.VirtualInventoryChanged, string.Format(CultureInfo.CurrentCulture,
                        FormResources.VCenterRemoved_1, vCenterFacade.VCenter.Name));
                    StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.VirtualInventory));
                }
                else
                {
                    StateEventAggregator.Publish(new EditItemMessage(vCenter));
                }
            }
            else
            {
                HypervisorFacade hypervisorFacade = _rightClickTreeViewItem.SelectDataAs<HypervisorFacade>();

                if (hypervisorFacade != null && !hypervisorFacade.Hypervisor.VCenterServerId.HasValue)
                {
                    Hypervisor hypervisor = await VirtualServerController.FindHypervisorAsync(hypervisorFacade.Hypervisor.Name, CancellationToken.None).ConfigureAwait(true);

                    if (hypervisor == null)
                    {
                        STMessageBox.ShowInformation(this, FormResources.VirtualInventoryChanged, string.Format(CultureInfo.CurrentCulture,
                            FormResources.HypervisorRemoved_1, hypervisorFacade.Hypervisor.Name));
                        StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.VirtualInventory));
                    }
                    else
                    {
                        StateEventAggregator.Publish(new EditItemMessage(hypervisor));
                    }
                }
            }
        }

        /// <summary>
        /// A scan goes ahead only when the server's credential exists in the credential store, or
        /// after the user adds one through the prompt. Cancelling the prompt or the editor (a null
        /// result) aborts the scan.
        /// </summary>
        private async void MiVirtualPatchScanClick(object sender, EventArgs e)
        {
            SelectLastRightClickedItem(tvVirtual);
            // The wait cursor stays up across every awaited lookup and prompt until the using
            // block ends.
            using (new WaitCursor())
            {
                VCenterFacade server = _rightClickTreeViewItem.SelectDataAs<VCenterFacade>();
                VirtualInventoryResolver model;

                if (server != null)
                {
                    List<Hypervisor> managedHypervisors = server.ManagedHypervisors.Select(hvModel => hvModel.Hypervisor).ToList();
                    model = VirtualInventoryResolver.Create(server);
                    // A credential reference alone is not enough; FindAsync must also find it by
                    // Uid.
                    bool userCredentialCreated = server.ServerCredential != null;
                    if (userCredentialCreated)
                    {
                        userCredentialCreated = null != await _credentialController.FindAsync(server.ServerCredential.Uid, CancellationToken.None).ConfigureAwait(true);
                    }

                    // only show if this server gives us the option to add a credential...
                    if (!userCredentialCreated && miVirtualEditRefreshCertificate.Enabled)
                    {
                        var virtualServer = await ShowNoVirtualCredentialErrorDialogAsync(server.Name, model).ConfigureAwait(true);

                        if (virtualServer == null)
                        {
                            return;
                        }
                    }

                    // A vCenter scan covers all of its managed hypervisors at once, labelled with
                    // the vCenter name.
                    StateEventAggregator.Publish(new RequestHypervisorPatchScanMessage(managedHypervisors, server.Name, model));
                    return;
                }

                HypervisorFacade hypervisorFacade = _rightClickTreeViewItem.SelectDataAs<HypervisorFacade>();
                // For a hypervisor the resolver is built asynchronously; the credential must be
                // non-null and found in the store.
                model = await VirtualInventoryResolver.CreateAsync(hypervisorFacade, CancellationToken.None).ConfigureAwait(true);
                bool modelUserCredentialCreated = model.UserCredential != null && await _credentialController.FindAsync(model.UserCredential.Uid, CancellationToken.None).ConfigureAwait(true) != null;
                    
                if (!modelUserCredentialCreated)
                {
                    // only show if this server gives us the option to add a credential...
                    if (miVirtualEditRefreshCertificate.Enabled || (hypervisorFacade.Hypervisor.IsManaged && ClientPermissions.CanModifyConfiguration))
                    {
                        var virtualServer = await ShowNoVirtualCredentialErrorDialogAsync(model.Name, model).ConfigureAwait(true);

                        if (virtualServer == null)
                        {
                            return;
                        }
                    }
                }

                // A single-hypervisor scan, labelled with its HostSystemName.
                StateEventAggregator.Publish(new RequestHypervisorPatchScanMessage(new[]{hypervisorFacade.Hypervisor}, hypervisorFacade.Hypervisor.HostSystemName, model));
            }
        }

        /// <summary>
        /// Only vCenter servers and standalone hypervisors are removed; a right-clicked managed
        /// hypervisor does nothing.
        /// </summary>
        private async void MiVirtualRemoveClick(object sender, EventArgs e)
        {
            SelectLastRightClickedItem(tvVirtual);

            VCenterFacade vCenter = _rightClickTreeViewItem.SelectDataAs<VCenterFacade>();
            HypervisorFacade hypervisor = _rightClickTreeViewItem.SelectDataAs<HypervisorFacade>();

            if (vCenter != null)
            {
                await RemoveVirtualServerAsync<VCenterServer>(VirtualServerController.DeleteAsync, vCenter.VCenter, FormResources.VCenterServer,
                    NamedItem.VCenter, vCenter.VCenter.Id).ConfigureAwait(true);
            }
            else if (hypervisor != null && !hypervisor.Hypervisor.VCenterServerId.HasValue)
            {
                await RemoveVirtualServerAsync<Hypervisor>(VirtualServerController.DeleteAsync, hypervisor.Hypervisor,
                    FormResources.ESXiHypervisor, NamedItem.Hypervisor, hypervisor.Hypervisor.Id).ConfigureAwait(true);
            }
        }


        /// <summary>
        /// If machine groups reference the server, the user is warned and may cancel, which ends
        /// the method with no message. Otherwise the delete runs through
        /// MultiUserPresenter.TrySaveAsync; ItemDeletedMessage goes out only when it reports
        /// success, and the inventory refresh is published either way.
        /// </summary>
        private async Task RemoveVirtualServerAsync<TVirtualServer>(
            Func<TVirtualServer, System.Threading.CancellationToken, Task> deleteVirtualServer,
            TVirtualServer virtualServer, string typeName, NamedItem namedItem, int id
        )
            where TVirtualServer : IVirtualServerDefinition
        {
            IReadOnlyList<string> relatedMachineGroups = await VirtualServerController.FindRelatedMachineGroupsAsync(virtualServer, CancellationToken.None).ConfigureAwait(true);
            if (relatedMachineGroups.AnyFast())
            {
                CancelEventArgs cancelArgs = new CancelEventArgs();
                UserPrompt.PromptToDeleteVirtualServer(this, relatedMachineGroups, cancelArgs);
                if (cancelArgs.Cancel)
                {
                    return;
                }
            }

            if (await MultiUserPresenter.TrySaveAsync(
                this,
                () => deleteVirtualServer(virtualServer, CancellationToken.None),
                typeName,
                virtualServer.Name
            ).ConfigureAwait(true))
            {
                StateEventAggregator.Publish(new ItemDeletedMessage(namedItem, id));
            }

            StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.VirtualInventory));
        }

        /// <summary>
        /// Children are cleared first, so a null or empty list leaves the node with no children.
        /// </summary>
        private static void ReplaceNodes(TreeNode node, IReadOnlyCollection<TreeViewItem> items)
        {
            node.Nodes.Clear();

            if (items == null || items.IsEmpty())
            {
                return;
            }

            node.Nodes.AddRange(items.Select(i => i.CreateTreeNode()).ToArray());
        }

        /// <summary>
        /// Menu actions select the node the menu was opened on before they act on it.
        /// </summary>
        private void SelectLastRightClickedItem(STTreeView treeView)
        {
            treeView.SelectedNode = treeView.FindNode(_rightClickTreeViewItem);
        }

        /// <summary>
        /// Returns null when the user cancels the question; otherwise it opens the server editor
        /// with all persisted servers and returns the editor's result, which callers treat as null
        /// for abort.
        /// </summary>
        private async Task<VirtualServer> ShowNoVirtualCredentialErrorDialogAsync(string serverName, VirtualInventoryResolver model)
        {
            var dialogAction = new TaskDialogButton(ButtonId.AddNewCredential, FormResources.AddNewCredential);

            if (STMessageBox.ShowActionCancelQuestion(this,
                    string.Format(CultureInfo.CurrentCulture, FormResources.NoCredentialIsAssociatedWithX, serverName),
                    Text, dialogAction) == DialogResult.Cancel)
            {
                return null;
            }
            
            IReadOnlyList<VirtualServer> virtualServers = await VirtualServerController.FindAllPersistedServersAsync(CancellationToken.None).ConfigureAwait(true);

            return await VirtualSystemsPresenter.EditServerAsync(this, model, virtualServers, CancellationToken.None).ConfigureAwait(true);
        }

        /// <summary>
        /// Sets visibility only; enabled states are set by the mouse-up handler and
        /// DisplayVirtualItemMenu.
        /// </summary>
        private void ToggleVirtualMenuLicenseStates()
        {
            miVirtualRemove.SetVisibility(ClientPermissions.CanModifyConfiguration);
            miVirtualEditRefreshCertificate.SetVisibility(ClientPermissions.CanModifyConfiguration);
            miVirtualScan.SetVisibility(ClientPermissions.CanScan);
        }

        private void TryToMatchDevExpressStyle()
        {
            Size size = STUserLookAndFeel.DefaultGlyphSize;
            treeImages.ImageSize = size;

            // Clearing first keeps exactly two images, index 0 for vCenter and 1 for hypervisor,
            // however often the skin changes.
            treeImages.Images.Clear();
            treeImages.Images.Add(SvgImages.VCenter.ConvertToImage(size));
            treeImages.Images.Add(SvgImages.Hypervisor.ConvertToImage(size));
        }

        /// <summary>
        /// Only a left double-click on a node tagged with a TreeViewItem navigates; it sends
        /// NavigatorItemClickMessage, hypervisor first and vCenter second.
        /// </summary>
        private void TvVirtualDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (!(tvVirtual.SelectedNode.Tag is TreeViewItem))
            {
                return;
            }

            HypervisorFacade hypervisor = BuildVirtualNavigatorItemClickMessage<HypervisorFacade>(tvVirtual);
            if (hypervisor != null)
            {
                StateEventAggregator.Send(new NavigatorItemClickMessage(
                    HypervisorViewPresenter.CreateAsync(hypervisor)));
            }
            else
            {
                VCenterFacade vCenter = BuildVirtualNavigatorItemClickMessage<VCenterFacade>(tvVirtual);
                if (vCenter != null)
                {
                    StateEventAggregator.Send(new NavigatorItemClickMessage(
                        VCenterViewPresenter.CreateAsync(vCenter)));
                }
            }
        }

        /// <summary>
        /// Right mouse-up records the item under the cursor rather than the selected node.
        /// </summary>
        private void TvVirtualMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            TreeNode node = tvVirtual.GetNodeAt(e.Location);
            _rightClickTreeViewItem = node?.Tag as TreeViewItem;

            if (_rightClickTreeViewItem == null)
            {
                // On empty space the menu still opens, but with every item disabled, so only Add
                // Server can be used.
                miVirtualEditRefreshCertificate.Enabled = miVirtualScan.Enabled = miVirtualRemove.Enabled = false;
                cmVirtual.ShowPopup(Cursor.Position);
                return;
            }

            // Without permission to modify configuration or to scan, or with an item that has no
            // data, a right click on a node shows no menu at all.
            if (SelectedItemSupportsRightClick)
            {
                // All items are enabled here, then DisplayVirtualItemMenu disables the ones that
                // do not apply to this item.
                miVirtualEditRefreshCertificate.Enabled = miVirtualScan.Enabled = miVirtualRemove.Enabled = true;

                DisplayVirtualItemMenu();
            }
        }
    }
}
