/*
 * Shows Linux patch scan configurations, deployment configurations and patch groups as three tree
 * views. Each tree is grouped into folders taken from the item's backslash-separated Path.
 * RestrictByLicenseAndRole must run before any load, because it creates the root nodes that the
 * Show methods fill. Loading fetches the items through the controllers, builds NavigatorGroups,
 * refreshes the known-path sets and then rebuilds each tree through SendAsync. A right-click
 * stores the clicked item in a _rightClick field, which the context-menu handlers read afterwards.
 * Drag-and-drop, path edits and folder renames save new paths and then reload the affected tree.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Nix;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static MELRERO.UI.Controllers.Configuration.Protect;

namespace MELRERO.Protect.Forms.Main
{
	/// <summary>
	/// Holds three independent trees that share one image list, one bar manager and the same
	/// folder-icon and drag-start handlers. Only their drop, menu and load handlers differ by
	/// entity type.
	/// </summary>
	public sealed class NavigatorNixPatchConfigurationsAndGroups : STUserControl
	{
		/// <summary>
		/// AllowDrop has to be on for each tree, or the DragEnter and DragDrop handlers wired in
		/// OnLoadAsync would never be raised.
		/// </summary>
		public NavigatorNixPatchConfigurationsAndGroups()
		{
			InitializeComponent();
			// Allow drag and drop
			tvNixPatchScanConfigurations.AllowDrop = true;
			tvNixPatchDeploymentConfigurations.AllowDrop = true;
			tvNixPatchGroups.AllowDrop = true;
		}

		/// <summary>
		/// Restores the layout panel (group sizes and splitter positions) from the entry stored for
		/// this navigator. SaveLayout writes it back.
		/// </summary>
		protected override void LoadLayout()
		{
			pnlNixPatchConfigurationsAndGroups.LoadLayout(LayoutConfigurationStore.NavigatorNixPatchConfigurationsAndGroups);
		}

		/// <summary>
		/// Only wires events; no data is fetched here. Items are loaded later through the callback
		/// handed out by CreateViewItem. The StyleChanged subscription is on the shared default
		/// look-and-feel, so Dispose removes it again.
		/// </summary>
		protected override Task OnLoadAsync()
		{
			UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;

			// The image list is built once here, because StyleChanged is raised only on later skin
			// changes, not for the current one.
			TryToMatchDevExpressStyle();

			// View
			tvNixPatchScanConfigurations.NodeMouseDoubleClick += TvPatchScanConfigurationsDoubleClick;
			tvNixPatchScanConfigurations.MouseUp += TvPatchScanConfigurationsMouseUp;
			// All three trees share the presenter's AfterSelect handler. The drop handlers detach
			// it while they move nodes and attach it again in a finally block.
			tvNixPatchScanConfigurations.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
			// The collapse and expand handlers only swap folder icons between the closed and open
			// indices.
			tvNixPatchScanConfigurations.AfterCollapse += TvAfterCollapse;
			tvNixPatchScanConfigurations.AfterExpand += TvAfterExpand;
			tvNixPatchDeploymentConfigurations.NodeMouseDoubleClick += TvDeploymentConfigurationsDoubleClick;
			tvNixPatchDeploymentConfigurations.MouseUp += TvDeploymentConfigurationsMouseUp;
			tvNixPatchDeploymentConfigurations.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
			tvNixPatchDeploymentConfigurations.AfterCollapse += TvAfterCollapse;
			tvNixPatchDeploymentConfigurations.AfterExpand += TvAfterExpand;

			// Patch groups
			tvNixPatchGroups.NodeMouseDoubleClick += TvPatchGroupsDoubleClick;
			tvNixPatchGroups.MouseUp += TvPatchGroupsMouseUp;
			tvNixPatchGroups.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
			tvNixPatchGroups.AfterCollapse += TvAfterCollapse;
			tvNixPatchGroups.AfterExpand += TvAfterExpand;

			// Drag and Drop
			tvNixPatchScanConfigurations.ItemDrag += TvItemDrag;
			tvNixPatchScanConfigurations.DragEnter += TvDragEnter;
			tvNixPatchScanConfigurations.DragDrop += TvPatchScanConfigurationsDragDrop;
			tvNixPatchDeploymentConfigurations.ItemDrag += TvItemDrag;
			tvNixPatchDeploymentConfigurations.DragEnter += TvDragEnter;
			tvNixPatchDeploymentConfigurations.DragDrop += TvDeploymentConfigurationsDragDrop;
			tvNixPatchGroups.ItemDrag += TvItemDrag;
			tvNixPatchGroups.DragEnter += TvDragEnter;
			tvNixPatchGroups.DragDrop += TvPatchGroupsDragDrop;

			// Patch Groups
			miNixPatchGroupDuplicate.ItemClick += MiPatchGroupsDuplicateClick;
			miNixPatchGroupDelete.ItemClick += MiPatchGroupsDeleteClick;
			miNixPatchGroupRename.ItemClick += MiPatchGroupsRenameClick;
			// Only the patch-group item menu is guarded before it pops up. The MouseUp handlers of
			// all three trees already return early when the user cannot modify configuration.
			cmNixPatchGroups.BeforePopup += CmBeforePopup;

			return Task.CompletedTask;
		}

		protected override void SaveLayout()
		{
			pnlNixPatchConfigurationsAndGroups.SaveLayout();
		}

		protected override void SetResources()
		{
			// One ImageList serves all three trees, so the image index constants mean the same
			// picture in each of them.
			tvNixPatchGroups.ImageList = tvNixPatchScanConfigurations.ImageList = tvNixPatchDeploymentConfigurations.ImageList = treeImages;

			miNixPatchGroupNew.SetImage(SvgImages.PlusSquare);
			miNixPatchDeploymentConfigurationNew.SetImage(SvgImages.PlusSquare);
			miNixPatchScanConfigurationNew.SetImage(SvgImages.PlusSquare);
		}

		internal ViewItem CreateViewItem()
		{
			// Passes LoadPatchConfigurationsAndGroupsAsync as the view's loader, which is the
			// entry point for filling all three trees.
			return new ViewItem(SvgImages.Tux, FormResources.TitleNixPatchConfigurationsAndGroups, this, NamedItem.ViewNixPatchConfigurationsAndGroups, LoadPatchConfigurationsAndGroupsAsync);
		}

		/// <summary>
		/// Creates the five root nodes on the first call only and reuses them afterwards, so the
		/// Show methods keep filling the same node objects. Each call clears each tree and re-adds
		/// its roots, then shows or hides each section according to PermittedViews. This must have
		/// run before a load, or the Show methods would receive null roots.
		/// </summary>
		internal void RestrictByLicenseAndRole()
		{
			// 1. Scan Configurations
			if (_systemPatchScanConfigurations == null)
			{
				// The system roots carry DragAction.Cancel and the user roots carry a NamedItem.
				// The MouseUp handlers use these Tag types to recognise a root and avoid treating
				// it as a folder or an item.
				_systemPatchScanConfigurations = new TreeNode(FormResources.DefaultNixPatchScanConfigurations, ScanConfigurationImageIndex, ScanConfigurationImageIndex) { Tag = DragAction.Cancel };
				_userPatchScanConfigurations = new TreeNode(FormResources.MyNixPatchScanConfigurations, ScanConfigurationImageIndex, ScanConfigurationImageIndex) { Tag = NamedItem.NixPatchScanConfigurations };
				_systemDeployConfigurations = new TreeNode(FormResources.DefaultNixPatchDeploymentConfigurations, DeploymentConfigurationImageIndex, DeploymentConfigurationImageIndex) { Tag = DragAction.Cancel };
				_userDeployConfigurations = new TreeNode(FormResources.MyNixPatchDeploymentConfigurations, DeploymentConfigurationImageIndex, DeploymentConfigurationImageIndex) { Tag = NamedItem.NixPatchDeploymentConfigurations };
				_patchGroups = new TreeNode(FormResources.NixPatchGroups, PatchGroupImageIndex, PatchGroupImageIndex) { Tag = NamedItem.NixPatchGroups };
			}

			// Set it up
			tvNixPatchScanConfigurations.BeginUpdate();
			// Clearing first keeps repeated calls from adding the same root node twice.
			tvNixPatchScanConfigurations.Nodes.Clear();
			tvNixPatchScanConfigurations.Nodes.Add(_systemPatchScanConfigurations);
			tvNixPatchScanConfigurations.Nodes.Add(_userPatchScanConfigurations);
			tvNixPatchScanConfigurations.EndUpdate();
			grpNixPatchScanConfigurations.SetVisibility(PermittedViews.IsNixPatchScanConfigurationsSectionVisible);

			// 1. Deploy Configurations
			tvNixPatchDeploymentConfigurations.BeginUpdate();
			tvNixPatchDeploymentConfigurations.Nodes.Clear();
			tvNixPatchDeploymentConfigurations.Nodes.Add(_systemDeployConfigurations);
			tvNixPatchDeploymentConfigurations.Nodes.Add(_userDeployConfigurations);
			tvNixPatchDeploymentConfigurations.EndUpdate();
			grpNixPatchDeploymentConfigurations.SetVisibility(PermittedViews.IsNixPatchDeploymentConfigurationsSectionVisible);
			// The splitter between the deployment and patch-group sections follows the deployment
			// section's visibility, so a hidden section leaves no stray splitter.
			splitterDeployAndPatch.SetVisibility(PermittedViews.IsNixPatchDeploymentConfigurationsSectionVisible);

			// 2. Patch Groups
			tvNixPatchGroups.BeginUpdate();
			tvNixPatchGroups.Nodes.Clear();
			tvNixPatchGroups.Nodes.Add(_patchGroups);
			tvNixPatchGroups.EndUpdate();
			grpNixPatchGroups.SetVisibility(PermittedViews.IsNixPatchGroupsSectionVisible);
		}

		/// <summary>
		/// Captures which nodes are collapsed right now into the settings properties. The first
		/// rebuild after the next start reads these back through the _initialRestore flags.
		/// </summary>
		internal void SaveUserSettings()
		{
			NixPatchGroupCollapsedNodes = tvNixPatchGroups.SelectCollapsedNodes();
			NixPatchScanConfigurationCollapsedNodes = tvNixPatchScanConfigurations.SelectCollapsedNodes();
			NixPatchDeployConfigurationCollapsedNodes = tvNixPatchDeploymentConfigurations.SelectCollapsedNodes();
		}

		/// <summary>
		/// Walks the subtree depth-first and in node order. A node with an empty Name counts as an
		/// item and is not descended into. Folder nodes built by the Replace methods carry their
		/// path segment as Name and are searched recursively. Example: Root &gt; Prod &gt; {Web
		/// &gt; a, b} collects [a, b].
		/// </summary>
		private static void AccumulateConfigurations(TreeNode currentRoot, ICollection<PatchDeploymentConfiguration> groups)
		{
			foreach (TreeNode node in currentRoot.Nodes)
			{
				if (string.IsNullOrEmpty(node.Name))
				{
					groups.Add(GetItem<PatchDeploymentConfiguration>(node));
					continue;
				}

				// Recursion
				AccumulateConfigurations(node, groups);
			}
		}

		/// <summary>
		/// Same depth-first walk as the deployment overload, but for scan configurations:
		/// empty-Name nodes are taken as items, named folders are searched recursively.
		/// </summary>
		private static void AccumulateConfigurations(TreeNode currentRoot, ICollection<PatchScanConfiguration> groups)
		{
			foreach (TreeNode node in currentRoot.Nodes)
			{
				if (string.IsNullOrEmpty(node.Name))
				{
					groups.Add(GetItem<PatchScanConfiguration>(node));
					continue;
				}

				// Recursion
				AccumulateConfigurations(node, groups);
			}
		}

		/// <summary>
		/// Same walk for patch groups. This is what lets a folder drag or path rename reach groups
		/// nested at any depth.
		/// </summary>
		private static void AccumulateGroups(TreeNode currentRoot, ICollection<PatchGroup> groups)
		{
			foreach (TreeNode node in currentRoot.Nodes)
			{
				if (string.IsNullOrEmpty(node.Name))
				{
					groups.Add(GetItem<PatchGroup>(node));
					continue;
				}

				// Recursion
				AccumulateGroups(node, groups);
			}
		}

		/// <summary>
		/// Rebuilds the tree images at the glyph size of the new skin. Nodes keep their index
		/// numbers, so only the pictures change.
		/// </summary>
		private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
		{
			TryToMatchDevExpressStyle();
		}

		/// <summary>
		/// Cancelling here stops the patch-group item menu from opening for users who may not
		/// modify configuration.
		/// </summary>
		private void CmBeforePopup(object sender, CancelEventArgs e)
		{
			e.Cancel = !ClientPermissions.CanModifyConfiguration;
		}

		/// <summary>
		/// Every patch group goes into UserItems and none into SystemItems. ShowPatchGroups reads
		/// only UserItems.
		/// </summary>
		private static NavigatorGroup CreateNavigatorGroup(IEnumerable<MELRERO.UI.Controllers.Nix.PatchGroupItem> items)
		{
			var patchGroups = new NavigatorGroup();
			foreach (MELRERO.UI.Controllers.Nix.PatchGroupItem item in items)
			{
				patchGroups.UserItems.Add(new TreeViewItem(PatchGroupImageIndex, item.Name, item));
			}

			return patchGroups;
		}

		/// <summary>
		/// Splits items by IsSystem, so system items end up under the default root and user items
		/// under the user root.
		/// </summary>
		private static NavigatorGroup CreateNavigatorGroup(IEnumerable<MELRERO.UI.Controllers.Nix.PatchDeploymentConfigurationItem> items)
		{
			var patchGroups = new NavigatorGroup();
			foreach (MELRERO.UI.Controllers.Nix.PatchDeploymentConfigurationItem item in items)
			{
				var newItem = new TreeViewItem(DeploymentConfigurationImageIndex, item.Name, item);
				if (item.IsSystem)
				{
					patchGroups.SystemItems.Add(newItem);
				}
				else
				{
					patchGroups.UserItems.Add(newItem);
				}
			}

			return patchGroups;
		}

		/// <summary>
		/// Same split as for deployments, but each node's icon is chosen per item by
		/// DetermineImageIndex instead of one fixed index.
		/// </summary>
		private static NavigatorGroup CreateNavigatorGroup(IEnumerable<MELRERO.UI.Controllers.Nix.PatchScanConfigurationItem> items)
		{
			var patchGroups = new NavigatorGroup();
			foreach (MELRERO.UI.Controllers.Nix.PatchScanConfigurationItem item in items)
			{
				var newItem = new TreeViewItem(DetermineImageIndex(item), item.Name, item);
				if (item.IsSystem)
				{
					patchGroups.SystemItems.Add(newItem);
				}
				else
				{
					patchGroups.UserItems.Add(newItem);
				}
			}

			return patchGroups;
		}

		/// <summary>
		/// Picks the icon per item. A system item named LinuxScanForAllConfig, compared without
		/// regard to case, gets 9. Any other system item gets 8, and a user item gets 6.
		/// </summary>
		private static int DetermineImageIndex(MELRERO.UI.Controllers.Nix.PatchScanConfigurationItem item)
		{
			return item.IsSystem
				? string.Equals(item.Name, DataLocalizedResources.LinuxScanForAllConfig, StringComparison.OrdinalIgnoreCase)
					? ScanForAllConfigurationImageIndex
					: SystemScanConfigurationImageIndex
				: ScanConfigurationImageIndex;
		}

		/// <summary>
		/// Acts on the tree's selected node, not on the right-clicked item. A root or folder node,
		/// or an item whose Summary is not a PatchDeploymentConfiguration, publishes nothing. The
		/// sorted known paths go with the message.
		/// </summary>
		private void EditNixPatchDeploymentConfiguration()
		{
			TreeViewItem treeViewItem = tvNixPatchDeploymentConfigurations.SelectedNode?.Tag as TreeViewItem;
			if (treeViewItem?.Summary is PatchDeploymentConfiguration summary)
			{
				StateEventAggregator.Publish(new EditItemMessage(summary, NamedItem.NixPatchDeploymentConfigurations)
				{
					Paths = _deployPaths.ToSortedArray()
				});
			}
		}

		/// <summary>
		/// Unlike the two configuration edits, this message carries no Paths list.
		/// </summary>
		private void EditNixPatchGroup()
		{
			if (tvNixPatchGroups.SelectedNode?.Tag is TreeViewItem { Summary: PatchGroup summary })
			{
				StateEventAggregator.Publish(new EditItemMessage(summary, NamedItem.NixPatchGroups));
			}
		}

		private void EditNixPatchScanConfiguration()
		{
			TreeViewItem treeViewItem = tvNixPatchScanConfigurations.SelectedNode?.Tag as TreeViewItem;
			if (treeViewItem?.Summary is PatchScanConfiguration summary)
			{
				StateEventAggregator.Publish(new EditItemMessage(summary, NamedItem.NixPatchScanConfigurations)
				{
					Paths = _scanPaths.ToSortedArray()
				});
			}
		}

		/// <summary>
		/// Returns a new list filled by the recursive walk. It is empty when the node has no item
		/// descendants, which the callers check before prompting or saving.
		/// </summary>
		private static List<PatchDeploymentConfiguration> FindDeployConfigurationsUnder(TreeNode selectedNode)
		{
			var groups = new List<PatchDeploymentConfiguration>();
			AccumulateConfigurations(selectedNode, groups);
			return groups;
		}

		/// <summary>
		/// Collects every patch group below the node at any depth, for folder renames and folder
		/// drags.
		/// </summary>
		private static List<PatchGroup> FindPatchGroupsUnder(TreeNode selectedNode)
		{
			var groups = new List<PatchGroup>();
			AccumulateGroups(selectedNode, groups);
			return groups;
		}

		/// <summary>
		/// Collects every scan configuration below the node at any depth.
		/// </summary>
		private static List<PatchScanConfiguration> FindScanConfigurationsUnder(TreeNode selectedNode)
		{
			var groups = new List<PatchScanConfiguration>();
			AccumulateConfigurations(selectedNode, groups);
			return groups;
		}

		/// <summary>
		/// Returns null when the node's Tag is not a TreeViewItem or its Data is not a TItem, for
		/// example for root and folder nodes.
		/// </summary>
		private static TItem GetItem<TItem>(TreeNode node) where TItem : class
		{
			return (node.Tag as TreeViewItem)?.Data as TItem;
		}

		/// <summary>
		/// Each index is a position in treeImages and matches the order of the Add calls in
		/// TryToMatchDevExpressStyle. Index 0 is Folder and 1 is FolderBlue.
		/// </summary>
		private const int FolderClosedImageIndex = 0;
		private const int FolderOpenImageIndex = 1;
		/// <summary>
		/// Positions 2 to 4 are filled in the image list but have no constant here.
		/// </summary>
		private const int PatchGroupImageIndex = 5;
		private const int ScanConfigurationImageIndex = 6;
		private const int DeploymentConfigurationImageIndex = 7;
		private const int SystemScanConfigurationImageIndex = 8;
		private const int ScanForAllConfigurationImageIndex = 9;

		/// <summary>
		/// Known folder paths per tree, compared without regard to case, so "Prod\Web" and
		/// "prod\web" count once. They are refilled on each Show call and offered in the path
		/// dialogs and edit messages.
		/// </summary>
		private readonly HashSet<string> _deployPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		private readonly HashSet<string> _groupPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		private readonly HashSet<string> _scanPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>
		/// Each flag is true until that tree's first rebuild, which then restores the collapsed
		/// nodes saved in the settings. Later rebuilds keep whatever the current tree has
		/// collapsed.
		/// </summary>
		private bool _initialRestoreDeploy = true;
		private bool _initialRestorePatchGroups = true;
		private bool _initialRestoreScanConfigurations = true;

		/// <summary>
		/// Reloads only the deployment tree. A hidden section loads an empty list, which clears its
		/// roots. ConfigureAwait(true) resumes on the UI context that raised the triggering event.
		/// </summary>
		private async Task LoadDeploymentConfigurationsAsync()
		{
			IReadOnlyList<PatchDeploymentConfigurationItem> deploymentConfigurations = await (PermittedViews.IsNixPatchDeploymentConfigurationsSectionVisible
				? PatchDeploymentConfigurationController.FindAllAsync(CancellationToken.None)
				: ThreadingExtensions.EmptyList<PatchDeploymentConfigurationItem>()).ConfigureAwait(true);
			await ShowDeploymentConfigurationsAsync(deploymentConfigurations).ConfigureAwait(true);
		}

		/// <summary>
		/// All three queries start before any await, so they run at the same time. WhenAll resumes
		/// without the UI context, which is why the Show methods hand the tree work to SendAsync.
		/// Reading Result afterwards does not block. If any query fails, WhenAll throws and none of
		/// the trees is rebuilt.
		/// </summary>
		private async Task LoadPatchConfigurationsAndGroupsAsync()
		{
			Task<IReadOnlyList<PatchGroupItem>> patchGroups = PermittedViews.IsNixPatchGroupsSectionVisible
				? PatchGroupController.FindAllAsync()
				: ThreadingExtensions.EmptyList<PatchGroupItem>();
			Task<IReadOnlyList<PatchScanConfigurationItem>> patchScanConfigurations = PermittedViews.IsNixPatchScanConfigurationsSectionVisible
				? NixPatchScanConfigurationController.FindAllAsync(CancellationToken.None)
				: ThreadingExtensions.EmptyList<PatchScanConfigurationItem>();
			Task<IReadOnlyList<PatchDeploymentConfigurationItem>> deploymentConfigurations = PermittedViews.IsNixPatchDeploymentConfigurationsSectionVisible
				? PatchDeploymentConfigurationController.FindAllAsync(CancellationToken.None)
				: ThreadingExtensions.EmptyList<PatchDeploymentConfigurationItem>();
			await Task.WhenAll(patchGroups, patchScanConfigurations, deploymentConfigurations).ConfigureAwait(false);
			await ShowPatchConfigurationsAndGroupsAsync(patchGroups.Result, patchScanConfigurations.Result, deploymentConfigurations.Result).ConfigureAwait(true);
		}

		/// <summary>
		/// Refreshes only the patch-group tree after a change to groups. A hidden section gets an
		/// empty list.
		/// </summary>
		private async Task LoadPatchGroupsAsync()
		{
			IReadOnlyList<PatchGroupItem> patchGroups = await (PermittedViews.IsNixPatchGroupsSectionVisible
				? PatchGroupController.FindAllAsync()
				: ThreadingExtensions.EmptyList<PatchGroupItem>()).ConfigureAwait(true);
			await ShowPatchGroupsAsync(patchGroups).ConfigureAwait(true);
		}

		/// <summary>
		/// Refreshes only the scan-configuration tree after a change to scan configurations.
		/// </summary>
		private async Task LoadScanConfigurationsAsync()
		{
			IReadOnlyList<PatchScanConfigurationItem> scanConfigurations = await (PermittedViews.IsNixPatchScanConfigurationsSectionVisible
				? NixPatchScanConfigurationController.FindAllAsync(CancellationToken.None)
				: ThreadingExtensions.EmptyList<PatchScanConfigurationItem>()).ConfigureAwait(true);
			await ShowScanConfigurationsAsync(scanConfigurations).ConfigureAwait(true);
		}

		/// <summary>
		/// The Edit menu item acts on the current selection, the same as a double click.
		/// </summary>
		private void MiNixPatchDeploymentConfigurationEditClick(object sender, ItemClickEventArgs e)
		{
			EditNixPatchDeploymentConfiguration();
		}

		private void MiNixPatchGroupEditClick(object sender, ItemClickEventArgs e)
		{
			EditNixPatchGroup();
		}

		private void MiNixPatchScanConfigurationEditClick(object sender, ItemClickEventArgs e)
		{
			EditNixPatchScanConfiguration();
		}

		/// <summary>
		/// Delete is enabled only for a right-clicked user item, so the field is set when this
		/// runs. The node is selected first so the tree shows the target. The prompt gets the
		/// delete call, run through Task.Run, and two lookups of the policies that use this
		/// configuration, one with a token and one without.
		/// </summary>
		private async void MiPatchDeploymentConfigurationsDeleteClick(object sender, ItemClickEventArgs e)
		{
			var deployConfiguration = (PatchDeploymentConfiguration)_rightClickDeploymentConfiguration.Summary;
			tvNixPatchDeploymentConfigurations.SelectedNode = tvNixPatchDeploymentConfigurations.FindNode(_rightClickDeploymentConfiguration);
			await UserPrompt.PromptAndDeleteSummaryAsync(
				this,
				deployConfiguration,
				() => Task.Run(() => deployConfiguration.DeleteAsync(CancellationToken.None)),
				c => PatchDeploymentConfigurationController.FindRelatedPoliciesAsync(deployConfiguration.UniqueId, c),
				FormResources.NixPatchDeploymentConfigurationTitle,
				FormResources.NixPatchScanConfigurations,
				StateEventAggregator.Publish,
				() => PatchDeploymentConfigurationController.FindRelatedPoliciesAsync(deployConfiguration.UniqueId, CancellationToken.None)
			).ConfigureAwait(true);
		}

		/// <summary>
		/// Selecting the right-clicked node matters because the presenter builds the copy from the
		/// tree's current selection.
		/// </summary>
		private void MiPatchDeploymentConfigurationsDuplicateClick(object sender, ItemClickEventArgs e)
		{
			tvNixPatchDeploymentConfigurations.SelectedNode = tvNixPatchDeploymentConfigurations.FindNode(_rightClickDeploymentConfiguration);
			NavigatorPresenter.PublishCopyItemMessageIfValid(tvNixPatchDeploymentConfigurations, NamedItem.NixPatchDeploymentConfigurations);
		}

		/// <summary>
		/// The dialog starts at the item's current path and offers the known paths. Cancelling, or
		/// entering the same path in another case ("Web" to "web"), changes nothing. Otherwise a
		/// fresh copy is loaded, given the trimmed path cut to 500 characters, and saved. Only a
		/// successful save reloads the tree.
		/// </summary>
		private async void MiPatchDeploymentConfigurationsEditPathItemClick(object sender, ItemClickEventArgs e)
		{
			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			tvNixPatchDeploymentConfigurations.SelectedNode = tvNixPatchDeploymentConfigurations.FindNode(_rightClickDeploymentConfiguration);
			var pg = (PatchDeploymentConfiguration)_rightClickDeploymentConfiguration.Summary;
			string message = string.Format(CultureInfo.CurrentCulture, FormResources.EditThePathFor_1, pg.Name);
			InputBoxResult result = LookupInputBox.ShowDialog(
				this,
				message,
				FormResources.EditNixPatchDeploymentConfigurationPath,
				pg.Path,
				_deployPaths.ToArray());
			if (!result.Canceled && !string.Equals(pg.Path, result.UserText, StringComparison.OrdinalIgnoreCase))
			{
				PatchDeploymentConfiguration pg2 = await MultiUserPresenter.TryLoadNixPatchDeploymentConfigurationAsync(this, pg).ConfigureAwait(true);
				if (pg2 != null)
				{
					pg2.SetPath(ViewExtensions.TrimDirectories(result.UserText).Chop(500));
					bool saved = MultiUserPresenter.TrySave(this, pg2.Save, FormResources.NixPatchScanConfiguration, pg2.Name);
					if (saved)
					{
						await LoadDeploymentConfigurationsAsync().ConfigureAwait(true);
					}
				}
			}
		}

		private void MiPatchDeploymentConfigurationsNewItemClick(object sender, ItemClickEventArgs e)
		{
			// The new item starts with an empty name. A right-clicked item supplies its own folder
			// path, so the new one becomes its sibling. With no right-clicked item, for example on
			// a root, the path of the selected node is used.
			var item = new PatchDeploymentConfiguration(string.Empty);
			item.SetPath(_rightClickDeploymentConfiguration == null
				? STTreeView.GetPath(tvNixPatchDeploymentConfigurations.SelectedNode)
				: ((PatchDeploymentConfiguration)_rightClickDeploymentConfiguration.Data).Path);
			StateEventAggregator.Publish(new EditItemMessage(item, NamedItem.NixPatchDeploymentConfigurations)
			{
				Paths = _deployPaths.ToSortedArray()
			});
		}

		/// <summary>
		/// Renames a whole folder: every configuration under the selected node gets a new path from
		/// BuildNewPath. Each one is saved in turn, and the tree is reloaded once at the end. A
		/// folder with no items returns before any dialog is shown.
		/// </summary>
		private async void MiPatchDeploymentConfigurationsPathRenameItemClick(object sender, ItemClickEventArgs e)
		{
			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			List<PatchDeploymentConfiguration> groups = FindDeployConfigurationsUnder(tvNixPatchDeploymentConfigurations.SelectedNode);
			if (groups.Count == 0)
			{
				return;
			}

			string originalPath = STTreeView.GetPath(tvNixPatchDeploymentConfigurations.SelectedNode);
			InputBoxResult loop = LookupInputBox.ShowDialog(
				this,
				FormResources.ChangeGroupPaths,
				FormResources.EditNixPatchDeploymentConfigurationPath,
				originalPath,
				_deployPaths.ToArray());
			// The comparison uses the untrimmed input, while the new root used for the paths is
			// trimmed.
			if (!loop.Canceled && !string.Equals(originalPath, loop.UserText, StringComparison.OrdinalIgnoreCase))
			{
				string newPathRoot = loop.UserText.Trim();
				foreach (PatchDeploymentConfiguration group in groups)
				{
					string newPath = NavigatorPresenter.BuildNewPath(group.Path, originalPath, newPathRoot);
					await Deploy.NixPatchDeploymentConfigurationPresenter.UpdatePathAsync(this, group, newPath).ConfigureAwait(true);
				}

				await LoadDeploymentConfigurationsAsync().ConfigureAwait(true);
			}
		}

		/// <summary>
		/// The rename prompt rejects blank names, allows at most 100 characters and refuses the
		/// names listed in ForbiddenItemNames. Saving goes through Task.Run.
		/// </summary>
		private async void MiPatchDeploymentConfigurationsRenameClick(object sender, ItemClickEventArgs e)
		{
			tvNixPatchDeploymentConfigurations.SelectedNode = tvNixPatchDeploymentConfigurations.FindNode(_rightClickDeploymentConfiguration);

			// Allow a friendly editing experience.
			var deployConfiguration = (PatchDeploymentConfiguration)_rightClickDeploymentConfiguration.Summary;
			await UserPrompt.PromptAndRenameSummaryAsync(
				this,
				deployConfiguration,
				c => Task.Run(() => deployConfiguration.RenameAndSave(c)),
				s => !string.IsNullOrWhiteSpace(s),
				100,
				ForbiddenItemNames.NixPatchDeploymentConfigurations,
				FormResources.NixPatchDeploymentConfigurationTitle,
				StateEventAggregator.Publish
			).ConfigureAwait(true);
		}

		/// <summary>
		/// Same flow as the deployment path edit, but the fresh copy is fetched by Id from
		/// PatchGroupController. Saving goes through the patch-group presenter, which also receives
		/// the event aggregator.
		/// </summary>
		private async void MiPatchGroupEditPathItemClick(object sender, ItemClickEventArgs e)
		{
			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			tvNixPatchGroups.SelectedNode = tvNixPatchGroups.FindNode(_rightClickPatchGroup);
			var pg = (PatchGroup)_rightClickPatchGroup.Summary;
			string message = string.Format(CultureInfo.CurrentCulture, FormResources.EditThePathFor_1, pg.Name);
			InputBoxResult result = LookupInputBox.ShowDialog(
				this,
				message,
				FormResources.EditNixPatchGroupPath,
				pg.Path,
				_groupPaths.ToArray());
			if (!result.Canceled && !string.Equals(pg.Path, result.UserText, StringComparison.OrdinalIgnoreCase))
			{
				PatchGroup pg2 = await PatchGroupController.FindPatchGroupAsync(pg.Id).ConfigureAwait(true);
				if (pg2 != null)
				{
					pg2.SetPath(ViewExtensions.TrimDirectories(result.UserText).Chop(500));
					bool saved = await PatchGroups.NixPatchGroupPresenter.SavePatchGroupAsync(this, pg2, pg2.Name, pg.Id, true, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
					if (saved)
					{
						await LoadPatchGroupsAsync().ConfigureAwait(true);
					}
				}
			}
		}

		private void MiPatchGroupNewItemClick(object sender, ItemClickEventArgs e)
		{
			// A new group inherits the right-clicked group's path, or the selected node's path
			// when nothing was right-clicked.
			var item = new PatchGroup(string.Empty);
			item.SetPath(_rightClickPatchGroup == null
				? STTreeView.GetPath(tvNixPatchGroups.SelectedNode)
				: ((PatchGroup)_rightClickPatchGroup.Data).Path);
			StateEventAggregator.Publish(new EditItemMessage(item, NamedItem.NixPatchGroups)
			{
				Paths = _groupPaths.ToSortedArray()
			});
		}

		/// <summary>
		/// Moves every group under the selected folder from the old root path to the new one. Each
		/// update is awaited in turn, and the tree is reloaded once after the loop.
		/// </summary>
		private async void MiPatchGroupPathRenameItemClick(object sender, ItemClickEventArgs e)
		{
			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			List<PatchGroup> groups = FindPatchGroupsUnder(tvNixPatchGroups.SelectedNode);
			if (groups.Count == 0)
			{
				return;
			}

			string originalPath = STTreeView.GetPath(tvNixPatchGroups.SelectedNode);
			InputBoxResult loop = LookupInputBox.ShowDialog(this, FormResources.ChangeGroupPaths, FormResources.EditNixPatchGroupPath, originalPath,
				_groupPaths.ToArray());
			if (!loop.Canceled && !string.Equals(originalPath, loop.UserText, StringComparison.OrdinalIgnoreCase))
			{
				string newPathRoot = loop.UserText.Trim();
				foreach (PatchGroup group in groups)
				{
					string newPath = NavigatorPresenter.BuildNewPath(group.Path, originalPath, newPathRoot);
					await PatchGroups.NixPatchGroupPresenter.UpdatePathAsync(this, group, newPath, StateEventAggregator.Default).ConfigureAwait(true);
				}

				await LoadPatchGroupsAsync().ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Asks which scan and deployment configurations reference the group. If any do, an error
		/// lists them and nothing is deleted. Example: scans ["A","B"] and no deployments picks the
		/// scan-only message with "A, B". The delete prompt is reached only when both lists are
		/// empty.
		/// </summary>
		private async void MiPatchGroupsDeleteClick(object sender, ItemClickEventArgs e)
		{
			var item = (PatchGroup)_rightClickPatchGroup.Summary;
			tvNixPatchGroups.SelectedNode = tvNixPatchGroups.FindNode(_rightClickPatchGroup);

			(IReadOnlyList<string> scanCollection, IReadOnlyList<string> deploymentCollection) = await PatchGroupController.FindEntitiesAffectedByDeleteAsync(item.Id, CancellationToken.None).ConfigureAwait(true);
			bool anyScanCollection = scanCollection.AnyFast();
			bool anyDeployCollection = deploymentCollection.AnyFast();

			if (anyScanCollection || anyDeployCollection)
			{
				string message;
				if (anyScanCollection && anyDeployCollection)
				{
					message = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteNixPatchGroupComponentScanAndDeploymentConfigurationsMessage_3,
						scanCollection.JoinNonNull(", "), deploymentCollection.JoinNonNull(", "), Environment.NewLine);
				}
				else if (anyScanCollection)
				{
					message = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteNixPatchGroupComponentScanConfigurationMessage_2,
						scanCollection.JoinNonNull(", "), Environment.NewLine);
				}
				else
				{
					message = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteNixPatchGroupComponentDeploymentConfigurationMessage_2,
						deploymentCollection.JoinNonNull(", "), Environment.NewLine);
				}

				string title = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteAgentComponentErrorTitle_1, FormResources.NixPatchGroupTitle);
				STMessageBox.ShowError(this, message, title);
			}
			else
			{
				await UserPrompt.PromptAndDeleteSummaryAsync<INamedEntity>(
					this,
					item,
					() =>
					{
						_rightClickPatchGroup = null; // The update will recreate the selected node.
						return PatchGroupController.DeleteAsync(item, CancellationToken.None);
					},
					null,
					FormResources.NixPatchGroupTitle,
					FormResources.NixPatchGroup,
					StateEventAggregator.Publish,
					null).ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Selects the right-clicked group so the presenter copies the right item.
		/// </summary>
		private void MiPatchGroupsDuplicateClick(object sender, ItemClickEventArgs e)
		{
			tvNixPatchGroups.SelectedNode = tvNixPatchGroups.FindNode(_rightClickPatchGroup);
			NavigatorPresenter.PublishCopyItemMessageIfValid(tvNixPatchGroups, NamedItem.NixPatchGroups);
		}

		/// <summary>
		/// Renaming uses RenameAsync directly, with no blank-name validator and no forbidden-name
		/// list, unlike the configuration renames.
		/// </summary>
		private async void MiPatchGroupsRenameClick(object sender, ItemClickEventArgs e)
		{
			tvNixPatchGroups.SelectedNode = tvNixPatchGroups.FindNode(_rightClickPatchGroup);

			// Allow a friendly editing experience.
			var item = (PatchGroup)_rightClickPatchGroup.Summary;
			await UserPrompt.PromptAndRenameSummaryAsync(
				this,
				item,
				c => item.RenameAsync(c, CancellationToken.None),
				255, // This column is 255 in database. Do not set to zero, that would be "No limit"
				FormResources.NixPatchGroupTitle,
				StateEventAggregator.Publish
			).ConfigureAwait(true);
		}

		/// <summary>
		/// Same flow as the deployment path edit: an unchanged path or a cancel does nothing, a
		/// fresh copy is loaded, the path is trimmed and cut to 500 characters, and a successful
		/// save reloads the scan tree.
		/// </summary>
		private async void MiPatchScanConfigurationEditPathItemClick(object sender, ItemClickEventArgs e)
		{
			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			tvNixPatchScanConfigurations.SelectedNode = tvNixPatchScanConfigurations.FindNode(_rightClickScanConfiguration);
			var pg = (PatchScanConfiguration)_rightClickScanConfiguration.Summary;
			string message = string.Format(CultureInfo.CurrentCulture, FormResources.EditThePathFor_1, pg.Name);
			InputBoxResult result = LookupInputBox.ShowDialog(
				this,
				message,
				FormResources.EditNixPatchScanConfigurationPath,
				pg.Path,
				_scanPaths.ToArray());
			if (!result.Canceled && !string.Equals(pg.Path, result.UserText, StringComparison.OrdinalIgnoreCase))
			{
				PatchScanConfiguration pg2 = await MultiUserPresenter.TryLoadNixPatchScanConfigurationAsync(this, pg).ConfigureAwait(true);
				if (pg2 != null)
				{
					pg2.SetPath(ViewExtensions.TrimDirectories(result.UserText).Chop(500));
					bool saved = MultiUserPresenter.TrySave(this, pg2.Save, FormResources.NixPatchScanConfiguration, pg2.Name);
					if (saved)
					{
						await LoadScanConfigurationsAsync().ConfigureAwait(true);
					}
				}
			}
		}

		private void MiPatchScanConfigurationNewItemClick(object sender, ItemClickEventArgs e)
		{
			// The path comes from the right-clicked scan configuration when there is one,
			// otherwise from the selected node.
			var item = new PatchScanConfiguration(string.Empty);
			item.SetPath(_rightClickScanConfiguration == null
				? STTreeView.GetPath(tvNixPatchScanConfigurations.SelectedNode)
				: ((PatchScanConfiguration)_rightClickScanConfiguration.Data).Path);
			StateEventAggregator.Publish(new EditItemMessage(item, NamedItem.NixPatchScanConfigurations)
			{
				Paths = _scanPaths.ToSortedArray()
			});
		}

		private async void MiPatchScanConfigurationsDeleteClick(object sender, ItemClickEventArgs e)
		{
			// Selects the node before the prompt. The prompt gets the delete call and the lookups
			// of related policies, so it can warn about configurations that policies still use.
			tvNixPatchScanConfigurations.SelectedNode = tvNixPatchScanConfigurations.FindNode(_rightClickScanConfiguration);
			var scanConfiguration = (PatchScanConfiguration)_rightClickScanConfiguration.Summary;
			await UserPrompt.PromptAndDeleteSummaryAsync(
				this,
				scanConfiguration,
				() => Task.Run(() => scanConfiguration.DeleteAsync(CancellationToken.None)),
				c => NixPatchScanConfigurationController.FindRelatedPoliciesAsync(scanConfiguration.UniqueId, c),
				FormResources.NixPatchScanConfigurationTitle,
				FormResources.NixPatchScanConfiguration,
				StateEventAggregator.Publish,
				() => NixPatchScanConfigurationController.FindRelatedPoliciesAsync(scanConfiguration.UniqueId, CancellationToken.None)
			).ConfigureAwait(true);
		}

		/// <summary>
		/// Duplicating copies whatever node is selected, so the right-clicked node is selected
		/// first.
		/// </summary>
		private void MiPatchScanConfigurationsDuplicateClick(object sender, ItemClickEventArgs e)
		{
			tvNixPatchScanConfigurations.SelectedNode = tvNixPatchScanConfigurations.FindNode(_rightClickScanConfiguration);
			NavigatorPresenter.PublishCopyItemMessageIfValid(tvNixPatchScanConfigurations, NamedItem.NixPatchScanConfigurations);
		}

		/// <summary>
		/// Folder rename for scan configurations. It rewrites the path of every item below the
		/// selected folder, then reloads the scan tree once.
		/// </summary>
		private async void MiPatchScanConfigurationsPathRenameItemClick(object sender, ItemClickEventArgs e)
		{
			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			List<PatchScanConfiguration> groups = FindScanConfigurationsUnder(tvNixPatchScanConfigurations.SelectedNode);
			if (groups.Count == 0)
			{
				return;
			}

			string originalPath = STTreeView.GetPath(tvNixPatchScanConfigurations.SelectedNode);
			InputBoxResult loop = LookupInputBox.ShowDialog(this, FormResources.ChangeGroupPaths, FormResources.EditNixPatchScanConfigurationPath, originalPath,
				_scanPaths.ToArray());
			if (!loop.Canceled && !string.Equals(originalPath, loop.UserText, StringComparison.OrdinalIgnoreCase))
			{
				string newPathRoot = loop.UserText.Trim();
				foreach (PatchScanConfiguration group in groups)
				{
					string newPath = NavigatorPresenter.BuildNewPath(group.Path, originalPath, newPathRoot);
					await NixPatchScanConfigurationPresenter.UpdatePathAsync(this, group, newPath).ConfigureAwait(true);
				}

				await LoadScanConfigurationsAsync().ConfigureAwait(true);
			}
		}

		/// <summary>
		/// Same validator, 100-character limit and forbidden-name list as the deployment rename.
		/// </summary>
		private async void MiPatchScanConfigurationsRenameClick(object sender, ItemClickEventArgs e)
		{
			tvNixPatchScanConfigurations.SelectedNode = tvNixPatchScanConfigurations.FindNode(_rightClickScanConfiguration);
			var scanConfiguration = (PatchScanConfiguration)_rightClickScanConfiguration.Summary;

			// Allow a friendly editing experience.
			await UserPrompt.PromptAndRenameSummaryAsync(
				this,
				scanConfiguration,
				c => Task.Run(() => scanConfiguration.RenameAndSave(c)),
				s => !string.IsNullOrWhiteSpace(s),
				100,
				ForbiddenItemNames.NixPatchScanConfigurations,
				FormResources.NixPatchScanConfigurationTitle,
				StateEventAggregator.Publish
			).ConfigureAwait(true);
		}

		/// <summary>
		/// Rebuilds one root's children. Items are sorted by path, then by name with logical
		/// comparison, and the path is split on backslashes with empty parts dropped. Each part is
		/// found among the direct children by key, or added as a folder. Example: "\Prod\\Web"
		/// gives Prod &gt; Web. A null or empty path puts the item directly under the root.
		/// </summary>
		private static void ReplaceDeployConfigurationNodesWithPaths(TreeNode node, IReadOnlyCollection<TreeViewItem> items)
		{
			node.Nodes.Clear();
			if (items == null || items.IsEmpty())
			{
				return;
			}

			// Set up deployment configurations with no paths, they will share the root with lots of children
			foreach (TreeViewItem dt in items.OrderBy(mg => ((PatchDeploymentConfiguration)mg.Data).Path, LogicalStringComparer.Default).ThenBy(mg => ((PatchDeploymentConfiguration)mg.Data).Name, LogicalStringComparer.Default).ToArray())
			{
				string path = ((PatchDeploymentConfiguration)dt.Data).Path ?? string.Empty;
				TreeNode nextNode = node;
				string[] paths = path.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
				if (paths.Length == 0)
				{
					nextNode.Nodes.Add(dt.CreateTreeNode());
					continue;
				}

				foreach (string p in paths)
				{
					TreeNode[] existingNodes = nextNode.Nodes.Find(p, false);
					// A new folder node gets its segment as both key and text. The non-empty Name
					// is what marks it as a folder for the collapse, expand and accumulate code.
					nextNode = existingNodes.Length == 0 ? nextNode.Nodes.Add(p, p, FolderOpenImageIndex, FolderOpenImageIndex) : existingNodes[0];
				}

				nextNode.Nodes.Add(dt.CreateTreeNode());
			}
		}

		/// <summary>
		/// Same folder-building as for deployment configurations, applied to patch groups. Groups
		/// with no path sit directly under the root, next to the folders.
		/// </summary>
		private static void ReplacePatchGroupNodesWithPaths(TreeNode node, IReadOnlyCollection<TreeViewItem> items)
		{
			node.Nodes.Clear();
			if (items == null || items.IsEmpty())
			{
				return;
			}

			// Set up nodes with no paths, they will share the root with lots of children
			foreach (TreeViewItem mg in items.OrderBy(mg => ((PatchGroup)mg.Data).Path, LogicalStringComparer.Default).ThenBy(mg => ((PatchGroup)mg.Data).Name, LogicalStringComparer.Default).ToArray())
			{
				string path = ((PatchGroup)mg.Data).Path ?? string.Empty;
				TreeNode nextNode = node;
				string[] paths = path.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
				if (paths.Length == 0)
				{
					nextNode.Nodes.Add(mg.CreateTreeNode());
					continue;
				}

				foreach (string p in paths)
				{
					TreeNode[] existingNodes = nextNode.Nodes.Find(p, false);
					nextNode = existingNodes.Length == 0 ? nextNode.Nodes.Add(p, p, FolderOpenImageIndex, FolderOpenImageIndex) : existingNodes[0];
				}

				nextNode.Nodes.Add(mg.CreateTreeNode());
			}
		}

		/// <summary>
		/// Same folder-building again, for system or user scan configurations, depending on which
		/// root is passed in.
		/// </summary>
		private static void ReplaceScanConfigurationNodesWithPaths(TreeNode node, IReadOnlyCollection<TreeViewItem> items)
		{
			node.Nodes.Clear();
			if (items == null || items.IsEmpty())
			{
				return;
			}

			// Set up scan configurations with no paths, they will share the root with lots of children
			foreach (TreeViewItem sc in items.OrderBy(mg => ((PatchScanConfiguration)mg.Data).Path, LogicalStringComparer.Default).ThenBy(mg => ((PatchScanConfiguration)mg.Data).Name, LogicalStringComparer.Default).ToArray())
			{
				string path = ((PatchScanConfiguration)sc.Data).Path ?? string.Empty;
				TreeNode nextNode = node;
				string[] paths = path.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
				if (paths.Length == 0)
				{
					nextNode.Nodes.Add(sc.CreateTreeNode());
					continue;
				}

				foreach (string p in paths)
				{
					TreeNode[] existingNodes = nextNode.Nodes.Find(p, false);
					nextNode = existingNodes.Length == 0 ? nextNode.Nodes.Add(p, p, FolderOpenImageIndex, FolderOpenImageIndex) : existingNodes[0];
				}

				nextNode.Nodes.Add(sc.CreateTreeNode());
			}
		}

		/// <summary>
		/// A dragged folder (no Tag) moves every deployment configuration below it, each with a
		/// path from BuildNewFolderPath, and the tree is then reloaded. A dragged item gets
		/// newPathRoot as its path, and the tree is reloaded only if that update reports success.
		/// </summary>
		private async Task SaveNewDeploymentConfigurationPathAsync(string draggedOriginalPath, string newPathRoot, TreeNode draggedNode, bool folderToFolder)
		{
			// The selected node has no tag whenever the update the entire folder structure
			if (draggedNode.Tag == null)
			{
				List<PatchDeploymentConfiguration> groups = FindDeployConfigurationsUnder(draggedNode);
				if (groups.Count == 0)
				{
					return;
				}

				foreach (PatchDeploymentConfiguration group in groups)
				{
					string newPath = NavigatorPresenter.BuildNewFolderPath(draggedOriginalPath, newPathRoot, folderToFolder, group.Path);
					await Deploy.NixPatchDeploymentConfigurationPresenter.UpdatePathAsync(this, group, newPath).ConfigureAwait(true);
				}

				await LoadDeploymentConfigurationsAsync().ConfigureAwait(true);
			}

			// Save one piece to the path
			else
			{
				var group = (PatchDeploymentConfiguration)((TreeViewItem)draggedNode.Tag).Data;
				if (await Deploy.NixPatchDeploymentConfigurationPresenter.UpdatePathAsync(this, group, newPathRoot).ConfigureAwait(true))
				{
					await LoadDeploymentConfigurationsAsync().ConfigureAwait(true);
				}
			}
		}

		/// <summary>
		/// Same two cases for patch groups: a folder drag rewrites every group below it, and a
		/// single group drag reloads only when the update returns true.
		/// </summary>
		private async Task SaveNewPatchGroupPathAsync(string draggedOriginalPath, string newPathRoot, TreeNode draggedNode, bool folderToFolder)
		{
			// The selected node has no tag whenever the update the entire folder structure
			if (draggedNode.Tag == null)
			{
				List<PatchGroup> groups = FindPatchGroupsUnder(draggedNode);
				if (groups.Count == 0)
				{
					return;
				}

				foreach (PatchGroup group in groups)
				{
					string newPath = NavigatorPresenter.BuildNewFolderPath(draggedOriginalPath, newPathRoot, folderToFolder, group.Path);
					await PatchGroups.NixPatchGroupPresenter.UpdatePathAsync(this, group, newPath, StateEventAggregator.Default).ConfigureAwait(true);
				}

				await LoadPatchGroupsAsync().ConfigureAwait(true);
			}

			// Save one piece to the path
			else
			{
				var group = (PatchGroup)((TreeViewItem)draggedNode.Tag).Data;
				if (await PatchGroups.NixPatchGroupPresenter.UpdatePathAsync(this, group, newPathRoot, StateEventAggregator.Default).ConfigureAwait(true))
				{
					await LoadPatchGroupsAsync().ConfigureAwait(true);
				}
			}
		}

		/// <summary>
		/// Same two cases for scan configurations. A folder that holds no items returns without
		/// saving or reloading.
		/// </summary>
		private async Task SaveNewScanConfigurationPathAsync(string draggedOriginalPath, string newPathRoot, TreeNode draggedNode, bool folderToFolder)
		{
			// The selected node has no tag whenever the update the entire folder structure
			if (draggedNode.Tag == null)
			{
				List<PatchScanConfiguration> groups = FindScanConfigurationsUnder(draggedNode);
				if (groups.Count == 0)
				{
					return;
				}

				foreach (PatchScanConfiguration group in groups)
				{
					string newPath = NavigatorPresenter.BuildNewFolderPath(draggedOriginalPath, newPathRoot, folderToFolder, group.Path);
					await NixPatchScanConfigurationPresenter.UpdatePathAsync(this, group, newPath).ConfigureAwait(true);
				}

				await LoadScanConfigurationsAsync().ConfigureAwait(true);
			}

			// Save one piece to the path
			else
			{
				var group = (PatchScanConfiguration)((TreeViewItem)draggedNode.Tag).Data;
				if (await NixPatchScanConfigurationPresenter.UpdatePathAsync(this, group, newPathRoot).ConfigureAwait(true))
				{
					await LoadScanConfigurationsAsync().ConfigureAwait(true);
				}
			}
		}

		/// <summary>
		/// Takes the set of nodes to collapse before any nodes are replaced: the saved set the
		/// first time, the live tree's set afterwards. The selection is cleared and both roots are
		/// rebuilt, then the set is applied again. The finally block scrolls to the top-left and
		/// ends the update even if the rebuild throws.
		/// </summary>
		private void ShowDeploymentConfigurations(NavigatorGroup deployConfigurations)
		{
			try
			{
				ISet<string> nodesToCollapse = _initialRestoreDeploy ? NixPatchDeployConfigurationCollapsedNodes : tvNixPatchDeploymentConfigurations.SelectCollapsedNodes();
				_initialRestoreDeploy = false;
				tvNixPatchDeploymentConfigurations.BeginUpdate();
				tvNixPatchDeploymentConfigurations.SelectedNode = null;
				ReplaceDeployConfigurationNodesWithPaths(_systemDeployConfigurations, deployConfigurations.SystemItems);
				ReplaceDeployConfigurationNodesWithPaths(_userDeployConfigurations, deployConfigurations.UserItems);
				tvNixPatchDeploymentConfigurations.CollapseNodes(_systemDeployConfigurations, nodesToCollapse);
				tvNixPatchDeploymentConfigurations.CollapseNodes(_userDeployConfigurations, nodesToCollapse);
			}
			finally
			{
				tvNixPatchDeploymentConfigurations.ScrollToTop();
				tvNixPatchDeploymentConfigurations.ScrollToLeft();
				tvNixPatchDeploymentConfigurations.EndUpdate();
			}
		}

		/// <summary>
		/// Builds the node data and refreshes the path set on the calling thread, then hands the
		/// tree work to SendAsync. Only non-system deployment paths go into the path set.
		/// </summary>
		private Task ShowDeploymentConfigurationsAsync(IReadOnlyCollection<PatchDeploymentConfigurationItem> deploymentConfigurations)
		{
			NavigatorGroup dts = CreateNavigatorGroup(deploymentConfigurations);
			_deployPaths.Clear();
			_deployPaths.UnionWith(deploymentConfigurations.Where(dt => !dt.IsSystem).Select(dt => dt.Path).Where(item => item != null));
			return SendAsync(() => ShowDeploymentConfigurations(dts));
		}

		/// <summary>
		/// The trees are filled one after another: scan configurations, then deployments, then
		/// patch groups.
		/// </summary>
		private async Task ShowPatchConfigurationsAndGroupsAsync(
			IReadOnlyCollection<MELRERO.UI.Controllers.Nix.PatchGroupItem> patchGroups,
			IReadOnlyCollection<PatchScanConfigurationItem> patchScanConfigurations,
			IReadOnlyCollection<PatchDeploymentConfigurationItem> deploymentConfigurations)
		{
			await ShowScanConfigurationsAsync(patchScanConfigurations).ConfigureAwait(true);
			await ShowDeploymentConfigurationsAsync(deploymentConfigurations).ConfigureAwait(true);
			await ShowPatchGroupsAsync(patchGroups).ConfigureAwait(true);
		}

		/// <summary>
		/// Patch groups have a single root, so only UserItems are placed and the collapsed state is
		/// restored under that one root.
		/// </summary>
		private void ShowPatchGroups(NavigatorGroup patchGroups)
		{
			try
			{
				ISet<string> nodesToCollapse = _initialRestorePatchGroups ? NixPatchGroupCollapsedNodes : tvNixPatchGroups.SelectCollapsedNodes();
				_initialRestorePatchGroups = false;
				tvNixPatchGroups.BeginUpdate();
				tvNixPatchGroups.SelectedNode = null;
				ReplacePatchGroupNodesWithPaths(_patchGroups, patchGroups.UserItems);
				if (_patchGroups != null)
				{
					tvNixPatchGroups.CollapseNodes(_patchGroups, nodesToCollapse);
				}
			}
			finally
			{
				tvNixPatchGroups.ScrollToTop();
				tvNixPatchGroups.ScrollToLeft();
				tvNixPatchGroups.EndUpdate();
			}
		}

		/// <summary>
		/// Refreshes the group path set from every group with a non-null path, then rebuilds the
		/// tree through SendAsync.
		/// </summary>
		private Task ShowPatchGroupsAsync(IReadOnlyCollection<MELRERO.UI.Controllers.Nix.PatchGroupItem> patchGroups)
		{
			NavigatorGroup groups = CreateNavigatorGroup(patchGroups);
			_groupPaths.Clear();
			_groupPaths.UnionWith(patchGroups.Select(g => g.Path).Where(item => item != null));
			return SendAsync(() => ShowPatchGroups(groups));
		}

		/// <summary>
		/// Both scan roots are rebuilt inside one BeginUpdate and EndUpdate pair, so the tree
		/// redraws once after both are filled.
		/// </summary>
		private void ShowPatchScanConfigurations(NavigatorGroup scanConfigurations)
		{
			try
			{
				ISet<string> nodesToCollapse = _initialRestoreScanConfigurations ? NixPatchScanConfigurationCollapsedNodes : tvNixPatchScanConfigurations.SelectCollapsedNodes();
				_initialRestoreScanConfigurations = false;
				tvNixPatchScanConfigurations.BeginUpdate();
				tvNixPatchScanConfigurations.SelectedNode = null;
				ReplaceScanConfigurationNodesWithPaths(_systemPatchScanConfigurations, scanConfigurations.SystemItems);
				ReplaceScanConfigurationNodesWithPaths(_userPatchScanConfigurations, scanConfigurations.UserItems);
				if (_systemPatchScanConfigurations != null)
				{
					tvNixPatchScanConfigurations.CollapseNodes(_systemPatchScanConfigurations, nodesToCollapse);
				}

				if (_userPatchScanConfigurations != null)
				{
					tvNixPatchScanConfigurations.CollapseNodes(_userPatchScanConfigurations, nodesToCollapse);
				}
			}
			finally
			{
				tvNixPatchScanConfigurations.ScrollToTop();
				tvNixPatchScanConfigurations.ScrollToLeft();
				tvNixPatchScanConfigurations.EndUpdate();
			}
		}

		/// <summary>
		/// Here system items' paths are included in the path set too, unlike the deployment set.
		/// </summary>
		private Task ShowScanConfigurationsAsync(IReadOnlyCollection<PatchScanConfigurationItem> scanConfigurations)
		{
			NavigatorGroup group = CreateNavigatorGroup(scanConfigurations);
			_scanPaths.Clear();
			_scanPaths.UnionWith(scanConfigurations.Select(g => g.Path).Where(item => item != null));
			return SendAsync(() => ShowPatchScanConfigurations(group));
		}

		/// <summary>
		/// Clears and re-adds ten images at the skin's glyph size. The order of the Add calls fixes
		/// the indices the constants use, so reordering them shows wrong icons. Positions 2 and 5
		/// both hold the PatchLinux image.
		/// </summary>
		private void TryToMatchDevExpressStyle()
		{
			Size imageSize = STUserLookAndFeel.DefaultGlyphSize;
			treeImages.ImageSize = imageSize;
			treeImages.Images.Clear();
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.Folder, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.FolderBlue, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchLinux, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchBandageGreen, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.Blank, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchLinux, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchScanTemplate, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchDeployTemplate, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.SecurityGreen, imageSize));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchesAll, imageSize));
		}

		/// <summary>
		/// Only folder nodes (non-empty Name) switch to the closed icon. Roots and item nodes keep
		/// their own images.
		/// </summary>
		private void TvAfterCollapse(object sender, TreeViewEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.Node.Name))
			{
				e.Node.SelectedImageIndex = e.Node.ImageIndex = FolderClosedImageIndex;
			}
		}

		/// <summary>
		/// Folder nodes switch back to the open icon, the same index the Replace methods give new
		/// folders.
		/// </summary>
		private void TvAfterExpand(object sender, TreeViewEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.Node.Name))
			{
				e.Node.SelectedImageIndex = e.Node.ImageIndex = FolderOpenImageIndex;
			}
		}

		/// <summary>
		/// A double click opens the editor for the selected deployment configuration, the same as
		/// the Edit menu item.
		/// </summary>
		private void TvDeploymentConfigurationsDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			EditNixPatchDeploymentConfiguration();
		}

		/// <summary>
		/// After IsDragDropReady passes, a drop onto a system configuration is ignored. The node is
		/// moved in the tree right away, then the new path is saved. The shared AfterSelect handler
		/// stays detached until the awaited save and reload finish.
		/// </summary>
		private async void TvDeploymentConfigurationsDragDrop(object sender, DragEventArgs e)
		{
			if (!tvNixPatchDeploymentConfigurations.IsDragDropReady(e, out TreeNode dragNode, out TreeNode targetNode))
			{
				return;
			}

			var configuration = GetItem<PatchDeploymentConfiguration>(targetNode);
			// A folder or root target gives a null configuration, which does not match the
			// pattern, so those drops go ahead.
			if (configuration is { IsSystem: true })
			{
				return;
			}

			string newPathRoot = NavigatorPresenter.DeterminePaths(targetNode, dragNode, out string originalPath, out bool folderToFolder);
			try
			{
				tvNixPatchDeploymentConfigurations.AfterSelect -= NavigatorPresenter.TvConfigurationsAfterSelect;
				dragNode.Remove();
				targetNode.Nodes.Add(dragNode);
				targetNode.Expand();
				await SaveNewDeploymentConfigurationPathAsync(originalPath, newPathRoot, dragNode, folderToFolder).ConfigureAwait(true);
			}
			finally
			{
				tvNixPatchDeploymentConfigurations.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
			}
		}

		/// <summary>
		/// Reacts only to a right click by users who may modify configuration. A click on a root
		/// shows the item menu with every item action disabled, so only New is usable. A click on a
		/// folder shows the path menu, and a click on an item shows the item menu. System items
		/// keep only Edit and Duplicate.
		/// </summary>
		private void TvDeploymentConfigurationsMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			TreeNode node = tvNixPatchDeploymentConfigurations.GetRightClickNode(e);
			// A null node also takes this branch. It matches neither root, so it only clears the
			// stored item and shows no menu.
			if (node == null || node.Tag is DragAction || node.Tag is NamedItem && (NamedItem)node.Tag == NamedItem.NixPatchDeploymentConfigurations)
			{
				if (node == _systemDeployConfigurations || node == _userDeployConfigurations)
				{
					miNixPatchDeploymentConfigurationsEdit.Enabled =
						miNixPatchDeploymentConfigurationsDuplicate.Enabled =
							miNixPatchDeploymentConfigurationsDelete.Enabled =
								miNixPatchDeploymentConfigurationsRename.Enabled =
									miNixPatchDeploymentConfigurationsEditPath.Enabled = false;
					cmNixPatchDeploymentConfigurations.ShowPopup(Control.MousePosition);
				}

				// Clearing the stored item makes the New handler fall back to the selected node's
				// path.
				_rightClickDeploymentConfiguration = null;
				return;
			}

			_rightClickDeploymentConfiguration = node.Tag as TreeViewItem;
			if (_rightClickDeploymentConfiguration == null)
			{
				// A folder leaves the stored item null. Its path rename is enabled only when the
				// node has a parent.
				miNixPatchDeploymentConfigurationsPathRename.Enabled = node.Parent != null;
				cmNixPatchDeploymentConfigurationsPath.ShowPopup(Control.MousePosition);
				return;
			}

			var item = _rightClickDeploymentConfiguration?.Data as PatchDeploymentConfiguration;
			miNixPatchDeploymentConfigurationsEdit.Enabled = miNixPatchDeploymentConfigurationsDuplicate.Enabled = true;
			miNixPatchDeploymentConfigurationsDelete.Enabled =
				miNixPatchDeploymentConfigurationsRename.Enabled =
					miNixPatchDeploymentConfigurationsEditPath.Enabled = item != null && !item.IsSystem;
			cmNixPatchDeploymentConfigurations.ShowPopup(Control.MousePosition);
		}

		/// <summary>
		/// Every drag is accepted as a move here. Validity is checked only when the node is
		/// dropped.
		/// </summary>
		private void TvDragEnter(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Starts the drag from this control with the dragged tree node as data, allowing only a
		/// move.
		/// </summary>
		private void TvItemDrag(object sender, ItemDragEventArgs e)
		{
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		/// <summary>
		/// This handler is typed with EventArgs, unlike the two configuration double-click
		/// handlers.
		/// </summary>
		private void TvPatchGroupsDoubleClick(object sender, EventArgs e)
		{
			EditNixPatchGroup();
		}

		/// <summary>
		/// Unlike the deployment drop, there is no check against system items, since patch groups
		/// have no system root.
		/// </summary>
		private async void TvPatchGroupsDragDrop(object sender, DragEventArgs e)
		{
			if (!tvNixPatchGroups.IsDragDropReady(e, out TreeNode dragNode, out TreeNode targetNode))
			{
				return;
			}

			string newPathRoot = NavigatorPresenter.DeterminePaths(targetNode, dragNode, out string originalPath, out bool folderToFolder);
			try
			{
				tvNixPatchGroups.AfterSelect -= NavigatorPresenter.TvConfigurationsAfterSelect;
				dragNode.Remove();
				targetNode.Nodes.Add(dragNode);
				targetNode.Expand();
				await SaveNewPatchGroupPathAsync(originalPath, newPathRoot, dragNode, folderToFolder).ConfigureAwait(true);
			}
			finally
			{
				tvNixPatchGroups.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
			}
		}

		/// <summary>
		/// Same root, folder and item branches as the configuration trees, but every item action is
		/// enabled for any patch group.
		/// </summary>
		private void TvPatchGroupsMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			TreeNode node = tvNixPatchGroups.GetRightClickNode(e);
			if (node == null || node.Tag is DragAction || node.Tag is NamedItem && (NamedItem)node.Tag == NamedItem.NixPatchGroups)
			{
				if (node == _patchGroups)
				{
					miNixPatchGroupEdit.Enabled = 
						miNixPatchGroupDuplicate.Enabled = 
						miNixPatchGroupDelete.Enabled = 
						miNixPatchGroupRename.Enabled = 
						miNixPatchGroupEditPath.Enabled = false;
					cmNixPatchGroups.ShowPopup(Control.MousePosition);
				}

				_rightClickPatchGroup = null;
				return;
			}

			_rightClickPatchGroup = node.Tag as TreeViewItem;
			if (_rightClickPatchGroup == null)
			{
				miNixPatchGroupPathRename.Enabled = node.Parent != null;
				cmNixPatchGroupsPath.ShowPopup(Control.MousePosition);
				return;
			}

			miNixPatchGroupEdit.Enabled = miNixPatchGroupDuplicate.Enabled = miNixPatchGroupDelete.Enabled = miNixPatchGroupRename.Enabled = miNixPatchGroupEditPath.Enabled = true;
			cmNixPatchGroups.ShowPopup(Control.MousePosition);
		}

		/// <summary>
		/// A double click opens the editor for the selected scan configuration.
		/// </summary>
		private void TvPatchScanConfigurationsDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			EditNixPatchScanConfiguration();
		}

		/// <summary>
		/// After IsDragDropReady passes, the dragged node is moved under the target and the new
		/// path is saved. The shared selection handler is detached until the save finishes and is
		/// always reattached.
		/// </summary>
		private async void TvPatchScanConfigurationsDragDrop(object sender, DragEventArgs e)
		{
			if (!tvNixPatchScanConfigurations.IsDragDropReady(e, out TreeNode dragNode, out TreeNode targetNode))
			{
				return;
			}

			string newPathRoot = NavigatorPresenter.DeterminePaths(targetNode, dragNode, out string originalPath, out bool folderToFolder);
			try
			{
				tvNixPatchScanConfigurations.AfterSelect -= NavigatorPresenter.TvConfigurationsAfterSelect;
				dragNode.Remove();
				targetNode.Nodes.Add(dragNode);
				targetNode.Expand();
				await SaveNewScanConfigurationPathAsync(originalPath, newPathRoot, dragNode, folderToFolder).ConfigureAwait(true);
			}
			finally
			{
				tvNixPatchScanConfigurations.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
			}
		}

		/// <summary>
		/// Same handling as the deployment tree. Both scan roots offer only New, folders get the
		/// path menu, and system scan configurations cannot be deleted, renamed or moved by path
		/// edit.
		/// </summary>
		private void TvPatchScanConfigurationsMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			TreeNode node = tvNixPatchScanConfigurations.GetRightClickNode(e);
			if (node == null || node.Tag is DragAction || node.Tag is NamedItem && (NamedItem)node.Tag == NamedItem.NixPatchScanConfigurations)
			{
				if (node == _systemPatchScanConfigurations || node == _userPatchScanConfigurations)
				{
					miNixPatchScanConfigurationEdit.Enabled =
						miNixPatchScanConfigurationDuplicate.Enabled =
							miNixPatchScanConfigurationDelete.Enabled =
								miNixPatchScanConfigurationRename.Enabled =
									miNixPatchScanConfigurationEditPath.Enabled = false;
					cmNixPatchScanConfigurations.ShowPopup(Control.MousePosition);
				}

				_rightClickScanConfiguration = null;
				return;
			}

			_rightClickScanConfiguration = node.Tag as TreeViewItem;
			if (_rightClickScanConfiguration == null)
			{
				miNixPatchScanConfigurationsPathRename.Enabled = node.Parent != null;
				cmNixPatchScanConfigurationsPath.ShowPopup(Control.MousePosition);
				return;
			}

			var item = _rightClickScanConfiguration?.Data as PatchScanConfiguration;
			miNixPatchScanConfigurationEdit.Enabled = miNixPatchScanConfigurationDuplicate.Enabled = true;
			miNixPatchScanConfigurationDelete.Enabled =
				miNixPatchScanConfigurationRename.Enabled =
					miNixPatchScanConfigurationEditPath.Enabled = item != null && !item.IsSystem;
			cmNixPatchScanConfigurations.ShowPopup(Control.MousePosition);
		}

		protected override void Dispose(bool disposing)
		{
			// SetCanceled runs first, before the owned components are disposed.
			SetCanceled();
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// The handler is removed from the shared default look-and-feel. Otherwise a later skin
			// change would still call into this disposed control and keep it reachable.
			UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			var resources = new ComponentResourceManager(typeof(NavigatorNixPatchConfigurationsAndGroups));
			treeImages = new ImageList(components);
			tvNixPatchScanConfigurations = new STTreeView();
			cmNixPatchGroups = new PopupMenu(components);
			miNixPatchGroupEdit = new BarButtonItem();
			miNixPatchGroupDuplicate = new BarButtonItem();
			miNixPatchGroupDelete = new BarButtonItem();
			miNixPatchGroupRename = new BarButtonItem();
			miNixPatchGroupEditPath = new BarButtonItem();
			miNixPatchGroupNew = new BarButtonItem();
			bm = new STBarManager(components);
			barDockControl1 = new BarDockControl();
			barDockControl2 = new BarDockControl();
			barDockControl3 = new BarDockControl();
			barDockControl4 = new BarDockControl();
			miNixPatchScanConfigurationDuplicate = new BarButtonItem();
			miNixPatchScanConfigurationDelete = new BarButtonItem();
			miNixPatchScanConfigurationRename = new BarButtonItem();
			miNixPatchDeploymentConfigurationsDuplicate = new BarButtonItem();
			miNixPatchDeploymentConfigurationsDelete = new BarButtonItem();
			miNixPatchDeploymentConfigurationsRename = new BarButtonItem();
			miNixPatchScanConfigurationEditPath = new BarButtonItem();
			miNixPatchDeploymentConfigurationsEditPath = new BarButtonItem();
			miNixPatchGroupPathRename = new BarButtonItem();
			miNixPatchScanConfigurationsPathRename = new BarButtonItem();
			miNixPatchDeploymentConfigurationsPathRename = new BarButtonItem();
			miNixPatchDeploymentConfigurationNew = new BarButtonItem();
			miNixPatchScanConfigurationNew = new BarButtonItem();
			miNixPatchDeploymentConfigurationsEdit = new BarButtonItem();
			miNixPatchScanConfigurationEdit = new BarButtonItem();
			cmNixPatchScanConfigurations = new PopupMenu(components);
			cmNixPatchDeploymentConfigurations = new PopupMenu(components);
			tvNixPatchGroups = new STTreeView();
			tvNixPatchDeploymentConfigurations = new STTreeView();
			pnlNixPatchConfigurationsAndGroups = new STLayoutControl();
			root = new STLayoutControlGroup();
			splitterScanAndDeploy = new SplitterItem();
			grpNixPatchScanConfigurations = new STLayoutControlGroup();
			lcNixPatchScanConfigurations = new LayoutControlItem();
			grpNixPatchDeploymentConfigurations = new STLayoutControlGroup();
			lcNixPatchDeploymentConfigurations = new LayoutControlItem();
			grpNixPatchGroups = new STLayoutControlGroup();
			lcNixPatchGroups = new LayoutControlItem();
			cmNixPatchGroupsPath = new PopupMenu(components);
			cmNixPatchScanConfigurationsPath = new PopupMenu(components);
			cmNixPatchDeploymentConfigurationsPath = new PopupMenu(components);
			splitterDeployAndPatch = new SplitterItem();
			((ISupportInitialize)cmNixPatchGroups).BeginInit();
			((ISupportInitialize)bm).BeginInit();
			((ISupportInitialize)cmNixPatchScanConfigurations).BeginInit();
			((ISupportInitialize)cmNixPatchDeploymentConfigurations).BeginInit();
			((ISupportInitialize)pnlNixPatchConfigurationsAndGroups).BeginInit();
			pnlNixPatchConfigurationsAndGroups.SuspendLayout();
			((ISupportInitialize)root).BeginInit();
			((ISupportInitialize)splitterScanAndDeploy).BeginInit();
			((ISupportInitialize)grpNixPatchScanConfigurations).BeginInit();
			((ISupportInitialize)lcNixPatchScanConfigurations).BeginInit();
			((ISupportInitialize)grpNixPatchDeploymentConfigurations).BeginInit();
			((ISupportInitialize)lcNixPatchDeploymentConfigurations).BeginInit();
			((ISupportInitialize)grpNixPatchGroups).BeginInit();
			((ISupportInitialize)lcNixPatchGroups).BeginInit();
			((ISupportInitialize)cmNixPatchGroupsPath).BeginInit();
			((ISupportInitialize)cmNixPatchScanConfigurationsPath).BeginInit();
			((ISupportInitialize)cmNixPatchDeploymentConfigurationsPath).BeginInit();
			((ISupportInitialize)splitterDeployAndPatch).BeginInit();
			SuspendLayout();
			// 
			// treeImages
			// 
			treeImages.ColorDepth = ColorDepth.Depth32Bit;
			resources.ApplyResources(treeImages, "treeImages");
			treeImages.TransparentColor = Color.Transparent;
			// 
			// tvNixPatchScanConfigurations
			// 
			tvNixPatchScanConfigurations.BorderStyle = BorderStyle.None;
			tvNixPatchScanConfigurations.DidRightClick = false;
			tvNixPatchScanConfigurations.FullRowSelect = true;
			tvNixPatchScanConfigurations.HideSelection = false;
			resources.ApplyResources(tvNixPatchScanConfigurations, "tvNixPatchScanConfigurations");
			tvNixPatchScanConfigurations.Name = "tvNixPatchScanConfigurations";
			tvNixPatchScanConfigurations.ShowLines = false;
			// 
			// cmNixPatchGroups
			// 
			cmNixPatchGroups.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(miNixPatchGroupEdit),
			new LinkPersistInfo(miNixPatchGroupDuplicate),
			new LinkPersistInfo(miNixPatchGroupDelete),
			new LinkPersistInfo(miNixPatchGroupRename),
			new LinkPersistInfo(miNixPatchGroupEditPath, true),
			new LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, miNixPatchGroupNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			cmNixPatchGroups.Manager = bm;
			cmNixPatchGroups.Name = "cmNixPatchGroups";
			// 
			// miNixPatchGroupEdit
			// 
			resources.ApplyResources(miNixPatchGroupEdit, "miNixPatchGroupEdit");
			miNixPatchGroupEdit.Id = 40;
			miNixPatchGroupEdit.ItemAppearance.Normal.FontStyleDelta = (FontStyle)resources.GetObject("miNixPatchGroupEdit.ItemAppearance.Normal.FontStyleDelta");
			miNixPatchGroupEdit.ItemAppearance.Normal.Options.UseFont = true;
			miNixPatchGroupEdit.Name = "miNixPatchGroupEdit";
			miNixPatchGroupEdit.ItemClick += MiNixPatchGroupEditClick;
			// 
			// miNixPatchGroupDuplicate
			// 
			resources.ApplyResources(miNixPatchGroupDuplicate, "miNixPatchGroupDuplicate");
			miNixPatchGroupDuplicate.Id = 9;
			miNixPatchGroupDuplicate.Name = "miNixPatchGroupDuplicate";
			// 
			// miNixPatchGroupDelete
			// 
			resources.ApplyResources(miNixPatchGroupDelete, "miNixPatchGroupDelete");
			miNixPatchGroupDelete.Id = 10;
			miNixPatchGroupDelete.Name = "miNixPatchGroupDelete";
			// 
			// miNixPatchGroupRename
			// 
			resources.ApplyResources(miNixPatchGroupRename, "miNixPatchGroupRename");
			miNixPatchGroupRename.Id = 11;
			miNixPatchGroupRename.Name = "miNixPatchGroupRename";
			// 
			// miNixPatchGroupEditPath
			// 
			resources.ApplyResources(miNixPatchGroupEditPath, "miNixPatchGroupEditPath");
			miNixPatchGroupEditPath.Id = 26;
			miNixPatchGroupEditPath.Name = "miNixPatchGroupEditPath";
			miNixPatchGroupEditPath.ItemClick += MiPatchGroupEditPathItemClick;
			// 
			// miNixPatchGroupNew
			// 
			resources.ApplyResources(miNixPatchGroupNew, "miNixPatchGroupNew");
			miNixPatchGroupNew.Id = 32;
			miNixPatchGroupNew.Name = "miNixPatchGroupNew";
			miNixPatchGroupNew.ItemClick += MiPatchGroupNewItemClick;
			// 
			// bm
			// 
			bm.DockControls.Add(barDockControl1);
			bm.DockControls.Add(barDockControl2);
			bm.DockControls.Add(barDockControl3);
			bm.DockControls.Add(barDockControl4);
			bm.Form = this;
			bm.Items.AddRange(new BarItem[] {
			miNixPatchGroupDuplicate,
			miNixPatchGroupDelete,
			miNixPatchGroupRename,
			miNixPatchScanConfigurationDuplicate,
			miNixPatchScanConfigurationDelete,
			miNixPatchScanConfigurationRename,
			miNixPatchDeploymentConfigurationsDuplicate,
			miNixPatchDeploymentConfigurationsDelete,
			miNixPatchDeploymentConfigurationsRename,
			miNixPatchGroupEditPath,
			miNixPatchScanConfigurationEditPath,
			miNixPatchDeploymentConfigurationsEditPath,
			miNixPatchGroupPathRename,
			miNixPatchScanConfigurationsPathRename,
			miNixPatchDeploymentConfigurationsPathRename,
			miNixPatchGroupNew,
			miNixPatchDeploymentConfigurationNew,
			miNixPatchScanConfigurationNew,
			miNixPatchDeploymentConfigurationsEdit,
			miNixPatchScanConfigurationEdit,
			miNixPatchGroupEdit});
			bm.MaxItemId = 41;
			// 
			// barDockControl1
			// 
			barDockControl1.CausesValidation = false;
			resources.ApplyResources(barDockControl1, "barDockControl1");
			barDockControl1.Manager = bm;
			// 
			// barDockControl2
			// 
			barDockControl2.CausesValidation = false;
			resources.ApplyResources(barDockControl2, "barDockControl2");
			barDockControl2.Manager = bm;
			// 
			// barDockControl3
			// 
			barDockControl3.CausesValidation = false;
			resources.ApplyResources(barDockControl3, "barDockControl3");
			barDockControl3.Manager = bm;
			// 
			// barDockControl4
			// 
			barDockControl4.CausesValidation = false;
			resources.ApplyResources(barDockControl4, "barDockControl4");
			barDockControl4.Manager = bm;
			// 
			// miNixPatchScanConfigurationDuplicate
			// 
			resources.ApplyResources(miNixPatchScanConfigurationDuplicate, "miNixPatchScanConfigurationDuplicate");
			miNixPatchScanConfigurationDuplicate.Id = 16;
			miNixPatchScanConfigurationDuplicate.Name = "miNixPatchScanConfigurationDuplicate";
			miNixPatchScanConfigurationDuplicate.ItemClick += MiPatchScanConfigurationsDuplicateClick;
			// 
			// miNixPatchScanConfigurationDelete
			// 
			resources.ApplyResources(miNixPatchScanConfigurationDelete, "miNixPatchScanConfigurationDelete");
			miNixPatchScanConfigurationDelete.Id = 17;
			miNixPatchScanConfigurationDelete.Name = "miNixPatchScanConfigurationDelete";
			miNixPatchScanConfigurationDelete.ItemClick += MiPatchScanConfigurationsDeleteClick;
			// 
			// miNixPatchScanConfigurationRename
			// 
			resources.ApplyResources(miNixPatchScanConfigurationRename, "miNixPatchScanConfigurationRename");
			miNixPatchScanConfigurationRename.Id = 20;
			miNixPatchScanConfigurationRename.Name = "miNixPatchScanConfigurationRename";
			miNixPatchScanConfigurationRename.ItemClick += MiPatchScanConfigurationsRenameClick;
			// 
			// miNixPatchDeploymentConfigurationsDuplicate
			// 
			resources.ApplyResources(miNixPatchDeploymentConfigurationsDuplicate, "miNixPatchDeploymentConfigurationsDuplicate");
			miNixPatchDeploymentConfigurationsDuplicate.Id = 21;
			miNixPatchDeploymentConfigurationsDuplicate.Name = "miNixPatchDeploymentConfigurationsDuplicate";
			miNixPatchDeploymentConfigurationsDuplicate.ItemClick += MiPatchDeploymentConfigurationsDuplicateClick;
			// 
			// miNixPatchDeploymentConfigurationsDelete
			// 
			resources.ApplyResources(miNixPatchDeploymentConfigurationsDelete, "miNixPatchDeploymentConfigurationsDelete");
			miNixPatchDeploymentConfigurationsDelete.Id = 22;
			miNixPatchDeploymentConfigurationsDelete.Name = "miNixPatchDeploymentConfigurationsDelete";
			miNixPatchDeploymentConfigurationsDelete.ItemClick += MiPatchDeploymentConfigurationsDeleteClick;
			// 
			// miNixPatchDeploymentConfigurationsRename
			// 
			resources.ApplyResources(miNixPatchDeploymentConfigurationsRename, "miNixPatchDeploymentConfigurationsRename");
			miNixPatchDeploymentConfigurationsRename.Id = 25;
			miNixPatchDeploymentConfigurationsRename.Name = "miNixPatchDeploymentConfigurationsRename";
			miNixPatchDeploymentConfigurationsRename.ItemClick += MiPatchDeploymentConfigurationsRenameClick;
			// 
			// miNixPatchScanConfigurationEditPath
			// 
			resources.ApplyResources(miNixPatchScanConfigurationEditPath, "miNixPatchScanConfigurationEditPath");
			miNixPatchScanConfigurationEditPath.Id = 27;
			miNixPatchScanConfigurationEditPath.Name = "miNixPatchScanConfigurationEditPath";
			miNixPatchScanConfigurationEditPath.ItemClick += MiPatchScanConfigurationEditPathItemClick;
			// 
			// miNixPatchDeploymentConfigurationsEditPath
			// 
			resources.ApplyResources(miNixPatchDeploymentConfigurationsEditPath, "miNixPatchDeploymentConfigurationsEditPath");
			miNixPatchDeploymentConfigurationsEditPath.Id = 28;
			miNixPatchDeploymentConfigurationsEditPath.Name = "miNixPatchDeploymentConfigurationsEditPath";
			miNixPatchDeploymentConfigurationsEditPath.ItemClick += MiPatchDeploymentConfigurationsEditPathItemClick;
			// 
			// miNixPatchGroupPathRename
			// 
			resources.ApplyResources(miNixPatchGroupPathRename, "miNixPatchGroupPathRename");
			miNixPatchGroupPathRename.Id = 29;
			miNixPatchGroupPathRename.Name = "miNixPatchGroupPathRename";
			miNixPatchGroupPathRename.ItemClick += MiPatchGroupPathRenameItemClick;
			// 
			// miNixPatchScanConfigurationsPathRename
			// 
			resources.ApplyResources(miNixPatchScanConfigurationsPathRename, "miNixPatchScanConfigurationsPathRename");
			miNixPatchScanConfigurationsPathRename.Id = 30;
			miNixPatchScanConfigurationsPathRename.Name = "miNixPatchScanConfigurationsPathRename";
			miNixPatchScanConfigurationsPathRename.ItemClick += MiPatchScanConfigurationsPathRenameItemClick;
			// 
			// miNixPatchDeploymentConfigurationsPathRename
			// 
			resources.ApplyResources(miNixPatchDeploymentConfigurationsPathRename, "miNixPatchDeploymentConfigurationsPathRename");
			miNixPatchDeploymentConfigurationsPathRename.Id = 31;
			miNixPatchDeploymentConfigurationsPathRename.Name = "miNixPatchDeploymentConfigurationsPathRename";
			miNixPatchDeploymentConfigurationsPathRename.ItemClick += MiPatchDeploymentConfigurationsPathRenameItemClick;
			// 
			// miNixPatchDeploymentConfigurationNew
			// 
			resources.ApplyResources(miNixPatchDeploymentConfigurationNew, "miNixPatchDeploymentConfigurationNew");
			miNixPatchDeploymentConfigurationNew.Id = 34;
			miNixPatchDeploymentConfigurationNew.Name = "miNixPatchDeploymentConfigurationNew";
			miNixPatchDeploymentConfigurationNew.ItemClick += MiPatchDeploymentConfigurationsNewItemClick;
			// 
			// miNixPatchScanConfigurationNew
			// 
			resources.ApplyResources(miNixPatchScanConfigurationNew, "miNixPatchScanConfigurationNew");
			miNixPatchScanConfigurationNew.Id = 37;
			miNixPatchScanConfigurationNew.Name = "miNixPatchScanConfigurationNew";
			miNixPatchScanConfigurationNew.ItemClick += MiPatchScanConfigurationNewItemClick;
			// 
			// miNixPatchDeploymentConfigurationsEdit
			// 
			resources.ApplyResources(miNixPatchDeploymentConfigurationsEdit, "miNixPatchDeploymentConfigurationsEdit");
			miNixPatchDeploymentConfigurationsEdit.Id = 38;
			miNixPatchDeploymentConfigurationsEdit.ItemAppearance.Normal.FontStyleDelta = (FontStyle)resources.GetObject("miNixPatchDeploymentConfigurationsEdit.ItemAppearance.Normal.FontStyleDelta");
			miNixPatchDeploymentConfigurationsEdit.ItemAppearance.Normal.Options.UseFont = true;
			miNixPatchDeploymentConfigurationsEdit.Name = "miNixPatchDeploymentConfigurationsEdit";
			miNixPatchDeploymentConfigurationsEdit.ItemClick += MiNixPatchDeploymentConfigurationEditClick;
			// 
			// miNixPatchScanConfigurationEdit
			// 
			resources.ApplyResources(miNixPatchScanConfigurationEdit, "miNixPatchScanConfigurationEdit");
			miNixPatchScanConfigurationEdit.Id = 39;
			miNixPatchScanConfigurationEdit.ItemAppearance.Normal.FontStyleDelta = (FontStyle)resources.GetObject("miNixPatchScanConfigurationEdit.ItemAppearance.Normal.FontStyleDelta");
			miNixPatchScanConfigurationEdit.ItemAppearance.Normal.Options.UseFont = true;
			miNixPatchScanConfigurationEdit.Name = "miNixPatchScanConfigurationEdit";
			miNixPatchScanConfigurationEdit.ItemClick += MiNixPatchScanConfigurationEditClick;
			// 
			// cmNixPatchScanConfigurations
			// 
			cmNixPatchScanConfigurations.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(miNixPatchScanConfigurationEdit),
			new LinkPersistInfo(miNixPatchScanConfigurationDuplicate),
			new LinkPersistInfo(miNixPatchScanConfigurationDelete),
			new LinkPersistInfo(miNixPatchScanConfigurationRename),
			new LinkPersistInfo(miNixPatchScanConfigurationEditPath, true),
			new LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, miNixPatchScanConfigurationNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			cmNixPatchScanConfigurations.Manager = bm;
			cmNixPatchScanConfigurations.Name = "cmNixPatchScanConfigurations";
			// 
			// cmNixPatchDeploymentConfigurations
			// 
			cmNixPatchDeploymentConfigurations.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(miNixPatchDeploymentConfigurationsEdit),
			new LinkPersistInfo(miNixPatchDeploymentConfigurationsDuplicate),
			new LinkPersistInfo(miNixPatchDeploymentConfigurationsDelete),
			new LinkPersistInfo(miNixPatchDeploymentConfigurationsRename),
			new LinkPersistInfo(miNixPatchDeploymentConfigurationsEditPath, true),
			new LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, miNixPatchDeploymentConfigurationNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
			cmNixPatchDeploymentConfigurations.Manager = bm;
			cmNixPatchDeploymentConfigurations.Name = "cmNixPatchDeploymentConfigurations";
			// 
			// tvNixPatchGroups
			// 
			tvNixPatchGroups.BorderStyle = BorderStyle.None;
			tvNixPatchGroups.DidRightClick = false;
			tvNixPatchGroups.FullRowSelect = true;
			tvNixPatchGroups.HideSelection = false;
			resources.ApplyResources(tvNixPatchGroups, "tvNixPatchGroups");
			tvNixPatchGroups.Name = "tvNixPatchGroups";
			tvNixPatchGroups.ShowLines = false;
			// 
			// tvNixPatchDeploymentConfigurations
			// 
			tvNixPatchDeploymentConfigurations.BorderStyle = BorderStyle.None;
			tvNixPatchDeploymentConfigurations.DidRightClick = false;
			tvNixPatchDeploymentConfigurations.FullRowSelect = true;
			tvNixPatchDeploymentConfigurations.HideSelection = false;
			resources.ApplyResources(tvNixPatchDeploymentConfigurations, "tvNixPatchDeploymentConfigurations");
			tvNixPatchDeploymentConfigurations.Name = "tvNixPatchDeploymentConfigurations";
			tvNixPatchDeploymentConfigurations.ShowLines = false;
			// 
			// pnlNixPatchConfigurationsAndGroups
			// 
			pnlNixPatchConfigurationsAndGroups.AllowCustomization = false;
			pnlNixPatchConfigurationsAndGroups.Controls.Add(tvNixPatchDeploymentConfigurations);
			pnlNixPatchConfigurationsAndGroups.Controls.Add(tvNixPatchGroups);
			pnlNixPatchConfigurationsAndGroups.Controls.Add(tvNixPatchScanConfigurations);
			resources.ApplyResources(pnlNixPatchConfigurationsAndGroups, "pnlNixPatchConfigurationsAndGroups");
			pnlNixPatchConfigurationsAndGroups.Name = "pnlNixPatchConfigurationsAndGroups";
			pnlNixPatchConfigurationsAndGroups.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(444, 257, 250, 350);
			pnlNixPatchConfigurationsAndGroups.Root = root;
			// 
			// root
			// 
			resources.ApplyResources(root, "root");
			root.EnableIndentsWithoutBorders = DefaultBoolean.True;
			root.GroupBordersVisible = false;
			root.Items.AddRange(new BaseLayoutItem[] {
			splitterScanAndDeploy,
			grpNixPatchScanConfigurations,
			grpNixPatchDeploymentConfigurations,
			grpNixPatchGroups,
			splitterDeployAndPatch});
			root.Name = "Root";
			root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			root.Size = new Size(315, 545);
			root.TextVisible = false;
			// 
			// splitterScanAndDeploy
			// 
			splitterScanAndDeploy.AllowHotTrack = true;
			splitterScanAndDeploy.IsCollapsible = DefaultBoolean.True;
			splitterScanAndDeploy.Location = new Point(0, 277);
			splitterScanAndDeploy.Name = "splitterScanAndDeploy";
			splitterScanAndDeploy.ShowSplitGlyph = DefaultBoolean.True;
			splitterScanAndDeploy.Size = new Size(315, 5);
			// 
			// grpNixPatchScanConfigurations
			// 
			resources.ApplyResources(grpNixPatchScanConfigurations, "grpNixPatchScanConfigurations");
			grpNixPatchScanConfigurations.Items.AddRange(new BaseLayoutItem[] {
			lcNixPatchScanConfigurations});
			grpNixPatchScanConfigurations.Location = new Point(0, 139);
			grpNixPatchScanConfigurations.Name = "grpNixPatchScanConfigurations";
			grpNixPatchScanConfigurations.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			grpNixPatchScanConfigurations.Size = new Size(315, 138);
			// 
			// lcNixPatchScanConfigurations
			// 
			lcNixPatchScanConfigurations.Control = tvNixPatchScanConfigurations;
			lcNixPatchScanConfigurations.Location = new Point(0, 0);
			lcNixPatchScanConfigurations.Name = "lcNixPatchScanConfigurations";
			lcNixPatchScanConfigurations.Size = new Size(311, 115);
			lcNixPatchScanConfigurations.TextSize = new Size(0, 0);
			lcNixPatchScanConfigurations.TextVisible = false;
			// 
			// grpNixPatchDeploymentConfigurations
			// 
			resources.ApplyResources(grpNixPatchDeploymentConfigurations, "grpNixPatchDeploymentConfigurations");
			grpNixPatchDeploymentConfigurations.Items.AddRange(new BaseLayoutItem[] {
			lcNixPatchDeploymentConfigurations});
			grpNixPatchDeploymentConfigurations.Location = new Point(0, 282);
			grpNixPatchDeploymentConfigurations.Name = "grpNixPatchDeploymentConfigurations";
			grpNixPatchDeploymentConfigurations.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			grpNixPatchDeploymentConfigurations.Size = new Size(315, 263);
			// 
			// lcNixPatchDeploymentConfigurations
			// 
			lcNixPatchDeploymentConfigurations.Control = tvNixPatchDeploymentConfigurations;
			lcNixPatchDeploymentConfigurations.Location = new Point(0, 0);
			lcNixPatchDeploymentConfigurations.Name = "lcNixPatchDeploymentConfigurations";
			lcNixPatchDeploymentConfigurations.Size = new Size(311, 240);
			lcNixPatchDeploymentConfigurations.TextSize = new Size(0, 0);
			lcNixPatchDeploymentConfigurations.TextVisible = false;
			// 
			// grpNixPatchGroups
			// 
			resources.ApplyResources(grpNixPatchGroups, "grpNixPatchGroups");
			grpNixPatchGroups.Items.AddRange(new BaseLayoutItem[] {
			lcNixPatchGroups});
			grpNixPatchGroups.Location = new Point(0, 0);
			grpNixPatchGroups.Name = "grpNixPatchGroups";
			grpNixPatchGroups.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			grpNixPatchGroups.Size = new Size(315, 134);
			// 
			// lcNixPatchGroups
			// 
			lcNixPatchGroups.Control = tvNixPatchGroups;
			lcNixPatchGroups.Location = new Point(0, 0);
			lcNixPatchGroups.Name = "lcNixPatchGroups";
			lcNixPatchGroups.Size = new Size(311, 111);
			lcNixPatchGroups.TextSize = new Size(0, 0);
			lcNixPatchGroups.TextVisible = false;
			// 
			// cmNixPatchGroupsPath
			// 
			cmNixPatchGroupsPath.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(miNixPatchGroupPathRename)});
			cmNixPatchGroupsPath.Manager = bm;
			cmNixPatchGroupsPath.Name = "cmNixPatchGroupsPath";
			// 
			// cmNixPatchScanConfigurationsPath
			// 
			cmNixPatchScanConfigurationsPath.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(miNixPatchScanConfigurationsPathRename)});
			cmNixPatchScanConfigurationsPath.Manager = bm;
			cmNixPatchScanConfigurationsPath.Name = "cmNixPatchScanConfigurationsPath";
			// 
			// cmNixPatchDeploymentConfigurationsPath
			// 
			cmNixPatchDeploymentConfigurationsPath.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(miNixPatchDeploymentConfigurationsPathRename)});
			cmNixPatchDeploymentConfigurationsPath.Manager = bm;
			cmNixPatchDeploymentConfigurationsPath.Name = "cmNixPatchDeploymentConfigurationsPath";
			// 
			// splitterDeployAndPatch
			// 
			splitterDeployAndPatch.AllowHotTrack = true;
			splitterDeployAndPatch.IsCollapsible = DefaultBoolean.True;
			splitterDeployAndPatch.Location = new Point(0, 134);
			splitterDeployAndPatch.ShowSplitGlyph = DefaultBoolean.True;
			splitterDeployAndPatch.Name = "splitterDeployAndPatch";
			splitterDeployAndPatch.Size = new Size(315, 5);
			// 
			// NavigatorNixPatchConfigurationsAndGroups
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlNixPatchConfigurationsAndGroups);
			Controls.Add(barDockControl3);
			Controls.Add(barDockControl4);
			Controls.Add(barDockControl2);
			Controls.Add(barDockControl1);
			Name = "NavigatorNixPatchConfigurationsAndGroups";
			((ISupportInitialize)cmNixPatchGroups).EndInit();
			((ISupportInitialize)bm).EndInit();
			((ISupportInitialize)cmNixPatchScanConfigurations).EndInit();
			((ISupportInitialize)cmNixPatchDeploymentConfigurations).EndInit();
			((ISupportInitialize)pnlNixPatchConfigurationsAndGroups).EndInit();
			pnlNixPatchConfigurationsAndGroups.ResumeLayout(false);
			((ISupportInitialize)root).EndInit();
			((ISupportInitialize)splitterScanAndDeploy).EndInit();
			((ISupportInitialize)grpNixPatchScanConfigurations).EndInit();
			((ISupportInitialize)lcNixPatchScanConfigurations).EndInit();
			((ISupportInitialize)grpNixPatchDeploymentConfigurations).EndInit();
			((ISupportInitialize)lcNixPatchDeploymentConfigurations).EndInit();
			((ISupportInitialize)grpNixPatchGroups).EndInit();
			((ISupportInitialize)lcNixPatchGroups).EndInit();
			((ISupportInitialize)cmNixPatchGroupsPath).EndInit();
			((ISupportInitialize)cmNixPatchScanConfigurationsPath).EndInit();
			((ISupportInitialize)cmNixPatchDeploymentConfigurationsPath).EndInit();
			((ISupportInitialize)splitterDeployAndPatch).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion

		/// <summary>
		/// The single patch-group root. It is created once in RestrictByLicenseAndRole and refilled
		/// by ShowPatchGroups.
		/// </summary>
		private TreeNode _patchGroups;
		/// <summary>
		/// Set by the MouseUp handler of the deployment tree and read by its menu handlers. It is
		/// null after a click on a root, a folder or empty space.
		/// </summary>
		private TreeViewItem _rightClickDeploymentConfiguration;
		/// <summary>
		/// The right-clicked patch group, or null. The delete callback also clears it because the
		/// reload replaces the nodes.
		/// </summary>
		private TreeViewItem _rightClickPatchGroup;
		/// <summary>
		/// The right-clicked scan configuration, or null. New falls back to the selected node when
		/// it is null.
		/// </summary>
		private TreeViewItem _rightClickScanConfiguration;
		/// <summary>
		/// Root for system deployment configurations. Its DragAction tag lets MouseUp recognise it
		/// as a root.
		/// </summary>
		private TreeNode _systemDeployConfigurations;
		/// <summary>
		/// Root for system scan configurations. ShowPatchScanConfigurations fills it with
		/// SystemItems.
		/// </summary>
		private TreeNode _systemPatchScanConfigurations;
		/// <summary>
		/// Root for user deployment configurations, tagged with its NamedItem.
		/// </summary>
		private TreeNode _userDeployConfigurations;
		/// <summary>
		/// Root for user scan configurations. MouseUp offers only New on it.
		/// </summary>
		private TreeNode _userPatchScanConfigurations;

		#region Auto-generated Fields

		/// <summary>
		/// Owns the image list and the popup menus, and is disposed in Dispose when disposing is
		/// true.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Shared by all three trees. TryToMatchDevExpressStyle refills it whenever the skin
		/// changes.
		/// </summary>
		private ImageList treeImages;
		private STTreeView tvNixPatchScanConfigurations;
		private PopupMenu cmNixPatchGroups;
		private BarButtonItem miNixPatchGroupDuplicate;
		private BarButtonItem miNixPatchGroupDelete;
		private BarButtonItem miNixPatchGroupRename;
		/// <summary>
		/// Owns every menu item shown by the six popup menus. Each PopupMenu has its Manager set to
		/// it.
		/// </summary>
		private STBarManager bm;
		private BarDockControl barDockControl1;
		private BarDockControl barDockControl2;
		private BarDockControl barDockControl3;
		private BarDockControl barDockControl4;
		private BarButtonItem miNixPatchScanConfigurationDuplicate;
		private BarButtonItem miNixPatchScanConfigurationDelete;
		private BarButtonItem miNixPatchScanConfigurationRename;
		private PopupMenu cmNixPatchScanConfigurations;
		private PopupMenu cmNixPatchDeploymentConfigurations;
		private BarButtonItem miNixPatchDeploymentConfigurationsDuplicate;
		private BarButtonItem miNixPatchDeploymentConfigurationsDelete;
		private BarButtonItem miNixPatchDeploymentConfigurationsRename;
		private BarButtonItem miNixPatchGroupEditPath;
		private BarButtonItem miNixPatchScanConfigurationEditPath;
		private BarButtonItem miNixPatchDeploymentConfigurationsEditPath;
		private STTreeView tvNixPatchGroups;
		private STTreeView tvNixPatchDeploymentConfigurations;
		private STLayoutControl pnlNixPatchConfigurationsAndGroups;
		private STLayoutControlGroup root;
		private STLayoutControlGroup grpNixPatchScanConfigurations;
		private LayoutControlItem lcNixPatchScanConfigurations;
		private STLayoutControlGroup grpNixPatchDeploymentConfigurations;
		private LayoutControlItem lcNixPatchDeploymentConfigurations;
		private STLayoutControlGroup grpNixPatchGroups;
		private LayoutControlItem lcNixPatchGroups;
		private SplitterItem splitterScanAndDeploy;
		private PopupMenu cmNixPatchGroupsPath;
		private BarButtonItem miNixPatchGroupPathRename;
		private PopupMenu cmNixPatchScanConfigurationsPath;
		private BarButtonItem miNixPatchScanConfigurationsPathRename;
		private BarButtonItem miNixPatchDeploymentConfigurationsPathRename;
		private PopupMenu cmNixPatchDeploymentConfigurationsPath;
		private BarButtonItem miNixPatchGroupNew;
		private BarButtonItem miNixPatchDeploymentConfigurationNew;
		private BarButtonItem miNixPatchScanConfigurationNew;
		private BarButtonItem miNixPatchDeploymentConfigurationsEdit;
		private BarButtonItem miNixPatchScanConfigurationEdit;
		private BarButtonItem miNixPatchGroupEdit;
		private SplitterItem splitterDeployAndPatch;
		#endregion
	}
}
