/*
 * A navigation panel with two trees: agent policies under one root node, and product-level
 * (service pack) groups under a root that is shown only when that section is permitted.
 * CreateViewItem hands LoadAgentPoliciesAndProductLevelGroupsAsync to a ViewItem; that method
 * fetches both lists at once, builds a NavigatorGroup for each and fills the trees on the UI
 * thread through SendAsync. The fill passes along the root nodes that RestrictByLicenseAndRole
 * creates, so that method is expected to have run first. A right-click stores the clicked item in
 * _rightClickTreeViewItem; the context-menu handlers reselect that node and then publish messages
 * or prompt through presenters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using MELRERO.BusinessObjects;
using MELRERO.Data.Protect.Policies;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.AgentPolicy;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
	/// <summary>
	/// Основной элемент на панели навигации. Отображает дерево групп ServicePack'ов и политик агента.
	/// </summary>
	public sealed class NavigatorAgentPolicies : STUserControl
	{
		#region Private members

		/// <summary>
		/// Root of tvPolicies; created and added on the first RestrictByLicenseAndRole call and
		/// never removed.
		/// </summary>
		private TreeNode _policies;
		/// <summary>
		/// Root of tvSpGroups; created together with _policies, but detached and re-added on every
		/// RestrictByLicenseAndRole call depending on the permitted views.
		/// </summary>
		private TreeNode _productLevelGroups;
		/// <summary>
		/// Set by each right-button MouseUp while the operator may modify configuration; the menu
		/// handlers read it later, after the popup has closed.
		/// </summary>
		private TreeViewItem _rightClickTreeViewItem;

		#endregion

		/// <summary>
		/// Создаёт контрол списка ServicePack'ов.
		/// </summary>
		public NavigatorAgentPolicies()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Прячет элементы панели навигации в зависимости от прав доступа у оператора и лицензии на функциональность.
		/// </summary>
		public void RestrictByLicenseAndRole()
		{
			// Only the first call creates the roots; later calls only toggle the group root. Image
			// 1 is the policy image and 0 the product-level image, in the order
			// TryToMatchDevExpressStyle adds them.
			if (_policies == null)
			{
				_policies = new TreeNode(FormResources.AgentPolicies) { ImageIndex = 1, SelectedImageIndex = 1 };
				tvPolicies.Nodes.Add(_policies);

				_productLevelGroups = new TreeNode(FormResources.ProductLevelGroups) { ImageIndex = 0, SelectedImageIndex = 0 };
			}

			tvSpGroups.BeginUpdate();
			// Removing before the conditional Add keeps the group root in the tree at most once,
			// however many times this is called.
			tvSpGroups.Nodes.Remove(_productLevelGroups);
			if (PermittedViews.IsProductLevelGroupsSectionVisible)
			{
				tvSpGroups.Nodes.Add(_productLevelGroups);
			}

			tvSpGroups.EndUpdate();
		}

		protected override void LoadLayout()
		{
			pnlPoliciesAndSpGroups.LoadLayout(LayoutConfigurationStore.NavigatorPoliciesAndSpGroups);
		}

		protected override Task OnLoadAsync()
		{
			// The default look-and-feel outlives this control, so Dispose detaches this handler
			// again.
			DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
			TryToMatchDevExpressStyle();

			tvPolicies.NodeMouseDoubleClick += TvPoliciesDoubleClick;
			tvPolicies.MouseUp += TvPoliciesMouseUp;
			// Both trees share the presenter's AfterSelect handler and the collapse/expand
			// handlers below.
			tvPolicies.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
			tvPolicies.AfterCollapse += TvAfterCollapse;
			tvPolicies.AfterExpand += TvAfterExpand;

			tvSpGroups.NodeMouseDoubleClick += TvSpGroupsDoubleClick;
			tvSpGroups.MouseUp += TvSpGroupsMouseUp;
			tvSpGroups.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
			tvSpGroups.AfterCollapse += TvAfterCollapse;
			tvSpGroups.AfterExpand += TvAfterExpand;

			cmPolicies.BeforePopup += CmBeforePopup;
			cmSpGroups.BeforePopup += CmBeforePopup;

			return Task.CompletedTask;
		}

		protected override void SaveLayout()
		{
			pnlPoliciesAndSpGroups.SaveLayout();
		}

		protected override void SetResources()
		{
			// One ImageList serves both trees, so node image indexes mean the same thing in each.
			tvSpGroups.ImageList = tvPolicies.ImageList = treeImages;
			miSPGroupsNew.SetImage(SvgImages.PlusSquare);
			miPoliciesNew.SetImage(SvgImages.PlusSquare);
		}

		internal ViewItem CreateViewItem()
		{
			return new ViewItem(SvgImages.Policy, FormResources.TitleAgentPolicies, this, NamedItem.AgentPolicies, LoadAgentPoliciesAndProductLevelGroupsAsync);
		}

		private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
		{
			TryToMatchDevExpressStyle();
		}

		private void CmBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Repeats the permission check that the MouseUp handlers make before calling
			// ShowPopup.
			e.Cancel = !ClientPermissions.CanModifyConfiguration;
		}

		/// <summary>
		/// Each item becomes a TreeViewItem that keeps the item as its data, with image 1 here and
		/// 0 in the group overload; empty input gives an empty group.
		/// </summary>
		private static NavigatorGroup CreateNavigatorGroup(IEnumerable<PolicyItem> items)
		{
			var navGroup = new NavigatorGroup();

			foreach (var apItem in items)
			{
				navGroup.UserItems.Add(new TreeViewItem(1, apItem.Name, apItem));
			}

			return navGroup;
		}

		private static NavigatorGroup CreateNavigatorGroup(IEnumerable<ServicePackGroupItem> summaries)
		{
			var navGroup = new NavigatorGroup();

			foreach (var spgItem in summaries)
			{
				navGroup.UserItems.Add(new TreeViewItem(0, spgItem.Name, spgItem));
			}

			return navGroup;
		}

		private void EditPolicies()
		{
			// Acts on the selected node, not the right-clicked one; nothing is published when no
			// node is selected or its item is not a policy.
			if (tvPolicies.SelectedNode?.Tag is TreeViewItem treeViewItem && treeViewItem.Data is PolicyItem apItem)
			{
				StateEventAggregator.Publish(new EditItemMessage(apItem));
			}
		}

		private void EditSPGroup()
		{
			// Checks Summary rather than Data and tags the message with the service pack groups
			// view.
			if (tvSpGroups.SelectedNode?.Tag is TreeViewItem treeViewItem && treeViewItem.Summary is ServicePackGroupItem)
			{
				StateEventAggregator.Publish(new EditItemMessage(treeViewItem.Summary, NamedItem.ServicePackGroups));
			}
		}

		private T GetRightClickItem<T>() where T : class
		{
			// The `as` cast gives null when the stored summary is of another type.
			return _rightClickTreeViewItem.Summary as T;
		}

		private async Task LoadAgentPoliciesAndProductLevelGroupsAsync()
		{
			// A hidden section gets an empty-list task instead of a query, so its tree is filled
			// with an empty group. Both tasks are started before the await and run concurrently,
			// and Result does not block because WhenAll has finished.
			var policies = PermittedViews.IsPoliciesSectionVisible ? PolicyController.FindPolicyItemsAsync() : ThreadingExtensions.EmptyList<PolicyItem>();
			var servicePackGroups = PermittedViews.IsProductLevelGroupsSectionVisible ? ServicePackGroupController.FindAllAsync() :
				ThreadingExtensions.EmptyList<ServicePackGroupItem>();
			await Task.WhenAll(policies, servicePackGroups).ConfigureAwait(false);
			// After ConfigureAwait(false) this may run off the UI thread; only the tree changes
			// inside ShowPoliciesAndServicePackGroupsAsync are marshalled through SendAsync.
			await ShowPoliciesAndServicePackGroupsAsync(policies.Result, servicePackGroups.Result).ConfigureAwait(true);
		}

		private async void MiPoliciesCopyClick(object sender, ItemClickEventArgs e)
		{
			// Reselects the node first so the tree shows the item being acted on; a null result
			// from TryLoadPolicyAsync means nothing is published.
			SelectLastRightClickedItem(tvPolicies);
			var policy = await MultiUserPresenter.TryLoadPolicyAsync(this, _rightClickTreeViewItem.SelectDataAs<PolicyItem>().Policy).ConfigureAwait(false);
			if (policy != null)
			{
				StateEventAggregator.Publish(new CopyItemMessage(policy));
			}
		}

		private async void MiPoliciesDeleteClick(object sender, ItemClickEventArgs e)
		{
			SelectLastRightClickedItem(tvPolicies);
			var policy = await MultiUserPresenter.TryLoadPolicyAsync(this, _rightClickTreeViewItem.SelectDataAs<PolicyItem>().Policy).ConfigureAwait(true);
			if (policy != null)
			{
				await PolicyPresenter.PromptAndDeletePolicyAsync(this, policy).ConfigureAwait(true);
			}
		}

		private void MiPoliciesEditClick(object sender, ItemClickEventArgs e)
		{
			EditPolicies();
		}

		private void MiPoliciesNewItemClick(object sender, ItemClickEventArgs e)
		{
			StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AgentPolicy));
		}

		private async void MiPoliciesRenameClick(object sender, ItemClickEventArgs e)
		{
			SelectLastRightClickedItem(tvPolicies);
			var policy = await MultiUserPresenter.TryLoadPolicyAsync(this, _rightClickTreeViewItem.SelectDataAs<PolicyItem>().Policy).ConfigureAwait(true);
			if (policy != null)
			{
				// Wraps the synchronous Rename in Task.Run so that the prompt receives a task.
				await UserPrompt.PromptAndRenameSummaryAsync(this, policy,
					c => Task.Run(() => policy.Rename(c)),
					256,
					FormResources.AgentPolicy, StateEventAggregator.Publish).ConfigureAwait(true);
			}
		}

		private void MiSPGroupsCopyClick(object sender, ItemClickEventArgs e)
		{
			SelectLastRightClickedItem(tvSpGroups);
			// The presenter reads the tree's selection, which is why the right-clicked node is
			// reselected first.
			NavigatorPresenter.PublishCopyItemMessageIfValid(tvSpGroups, NamedItem.ServicePackGroups);
		}

		private async void MiSPGroupsDeleteClick(object sender, ItemClickEventArgs e)
		{
			SelectLastRightClickedItem(tvSpGroups);
			var item = GetRightClickItem<ServicePackGroupItem>();

			// Deletion is keyed by item.Id for both the affected-entity lookup and the
			// related-policy lookup; the latter runs with CancellationToken.None.
			await UserPrompt.PromptAndDeleteSummaryAsync(this,
				item,
				item.DeleteAsync,
				c => ServicePackGroupController.FindEntitiesAffectedByDeleteAsync(item.Id, c),
				FormResources.ProductLevelGroup,
				string.Empty,
				StateEventAggregator.Publish,
				() => ServicePackGroupController.FindRelatedPoliciesAsync(item.Id, CancellationToken.None)
			).ConfigureAwait(true);
		}

		private void MiSPGroupsEditClick(object sender, ItemClickEventArgs e)
		{
			EditSPGroup();
		}

		private void MiSpGroupsNewItemClick(object sender, ItemClickEventArgs e)
		{
			StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.ServicePackGroup));
		}

		private async void MiSPGroupsRenameClick(object sender, ItemClickEventArgs e)
		{
			SelectLastRightClickedItem(tvSpGroups);
			var item = GetRightClickItem<ServicePackGroupItem>();

			await UserPrompt.PromptAndRenameSummaryAsync(this,
				item,
				c => item.RenameAsync(c),
				255,
				FormResources.ProductLevelGroup,
				StateEventAggregator.Publish).ConfigureAwait(true);
		}

		private void SelectLastRightClickedItem(STTreeView treeView)
		{
			// Assigning SelectedNode raises AfterSelect, so
			// NavigatorPresenter.TvConfigurationsAfterSelect also runs here.
			treeView.SelectedNode = treeView.FindNode(_rightClickTreeViewItem);
		}

		private void SetRightClickItem(MouseEventArgs e, STTreeView selectedTreeView)
		{
			_rightClickTreeViewItem = selectedTreeView.GetRightClickItem(e);
		}

		private Task ShowPoliciesAndServicePackGroupsAsync(
			IReadOnlyList<PolicyItem> policies, IReadOnlyList<ServicePackGroupItem> spGroups)
		{
			// Both groups are built on the calling thread; only the fill, with both trees inside
			// BeginUpdate/EndUpdate, is sent to the UI thread.
			var policyGroup = CreateNavigatorGroup(policies);
			var servicePackGroups = CreateNavigatorGroup(spGroups);

			return SendAsync(() =>
			{
				tvPolicies.BeginUpdate();
				tvSpGroups.BeginUpdate();
				NavigatorPresenter.FillTreeNode(tvPolicies, policyGroup, _policies);
				NavigatorPresenter.FillTreeNode(tvSpGroups, servicePackGroups, _productLevelGroups);
				tvPolicies.EndUpdate();
				tvSpGroups.EndUpdate();
			});
		}

		private void TryToMatchDevExpressStyle()
		{
			// The images are rebuilt in a fixed order, so index 0 is always the product-level
			// image and 1 the policy image, matching the ImageIndex values set elsewhere.
			var size = STUserLookAndFeel.DefaultGlyphSize;

			treeImages.ImageSize = size;
			treeImages.Images.Clear();
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.ProductLevel, size));
			treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.Policy, size));
		}

		private void TvAfterCollapse(object sender, TreeViewEventArgs e)
		{
			// Only nodes with a non-empty Name switch images; the roots built with TreeNode(text)
			// leave Name empty, so they keep their images.
			if (!string.IsNullOrEmpty(e.Node.Name))
			{
				e.Node.SelectedImageIndex = e.Node.ImageIndex = 0;
			}
		}

		private void TvAfterExpand(object sender, TreeViewEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.Node.Name))
			{
				e.Node.SelectedImageIndex = e.Node.ImageIndex = 1;
			}
		}

		private void TvPoliciesDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			EditPolicies();
		}

		private void TvPoliciesMouseUp(object sender, MouseEventArgs e)
		{
			// Only a right-button release by an operator who may modify configuration opens the
			// menu.
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			SetRightClickItem(e, tvPolicies);
			// The item commands are enabled only when the clicked item's data is a policy;
			// right-clicking the root disables Edit, Rename, Delete and Copy, while New is left as
			// it was.
			miPoliciesEdit.Enabled = miPoliciesRename.Enabled = miPoliciesDelete.Enabled = miPoliciesCopy.Enabled = _rightClickTreeViewItem?.Data is PolicyItem;
			cmPolicies.ShowPopup(Control.MousePosition);
		}

		private void TvSpGroupsDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			EditSPGroup();
		}

		private void TvSpGroupsMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
			{
				return;
			}

			if (!ClientPermissions.CanModifyConfiguration)
			{
				return;
			}

			SetRightClickItem(e, tvSpGroups);
			// Same as for policies, but the commands are enabled only when the data is a
			// ServicePackGroupItem.
			miSPGroupsEdit.Enabled = miSPGroupsRename.Enabled = miSPGroupsDelete.Enabled = miSPGroupsCopy.Enabled = _rightClickTreeViewItem?.Data is ServicePackGroupItem;
			cmSpGroups.ShowPopup(Control.MousePosition);
		}

		protected override void Dispose(bool disposing)
		{
			// SetCanceled and the style-event detach run on every Dispose call; only the component
			// disposal depends on disposing.
			SetCanceled();
			DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;

			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds both trees, both popup menus and the layout with a splitter, and wires the menu
		/// ItemClick handlers; the tree events are wired later in OnLoadAsync.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorAgentPolicies));
			treeImages = new System.Windows.Forms.ImageList();
			tvPolicies = new STTreeView();
			cmPolicies = new DevExpress.XtraBars.PopupMenu();
			miPoliciesCopy = new DevExpress.XtraBars.BarButtonItem();
			miPoliciesDelete = new DevExpress.XtraBars.BarButtonItem();
			miPoliciesEdit = new DevExpress.XtraBars.BarButtonItem();
			miPoliciesRename = new DevExpress.XtraBars.BarButtonItem();
			miPoliciesNew = new DevExpress.XtraBars.BarButtonItem();
			bm = new MELRERO.UI.UserControls.STBarManager();
			barDockControl1 = new global::DevExpress.XtraBars.BarDockControl();
			barDockControl2 = new global::DevExpress.XtraBars.BarDockControl();
			barDockControl3 = new global::DevExpress.XtraBars.BarDockControl();
			barDockControl4 = new global::DevExpress.XtraBars.BarDockControl();
			miSPGroupsCopy = new DevExpress.XtraBars.BarButtonItem();
			miSPGroupsDelete = new DevExpress.XtraBars.BarButtonItem();
			miSPGroupsRename = new DevExpress.XtraBars.BarButtonItem();
			miSPGroupsNew = new DevExpress.XtraBars.BarButtonItem();
			miSPGroupsEdit = new DevExpress.XtraBars.BarButtonItem();
			cmSpGroups = new DevExpress.XtraBars.PopupMenu();
			tvSpGroups = new STTreeView();
			pnlPoliciesAndSpGroups = new MELRERO.UI.UserControls.STLayoutControl();
			root = new MELRERO.UI.UserControls.STLayoutControlGroup();
			splitter = new global::DevExpress.XtraLayout.SplitterItem();
			grpPolicy = new MELRERO.UI.UserControls.STLayoutControlGroup();
			lcPolicies = new global::DevExpress.XtraLayout.LayoutControlItem();
			grpSp = new MELRERO.UI.UserControls.STLayoutControlGroup();
			lcSpGroups = new global::DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(cmPolicies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(bm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(cmSpGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pnlPoliciesAndSpGroups)).BeginInit();
			pnlPoliciesAndSpGroups.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(splitter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grpPolicy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lcPolicies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grpSp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lcSpGroups)).BeginInit();
			SuspendLayout();
			// 
			// treeImages
			// 
			treeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(treeImages, "treeImages");
			treeImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tvPolicies
			// 
			tvPolicies.BorderStyle = System.Windows.Forms.BorderStyle.None;
			tvPolicies.DidRightClick = false;
			tvPolicies.FullRowSelect = true;
			tvPolicies.HideSelection = false;
			resources.ApplyResources(tvPolicies, "tvPolicies");
			tvPolicies.Name = "tvPolicies";
			tvPolicies.ShowLines = false;
			// 
			// cmPolicies
			// 
			cmPolicies.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miPoliciesEdit), new DevExpress.XtraBars.LinkPersistInfo(miPoliciesCopy), new DevExpress.XtraBars.LinkPersistInfo(miPoliciesDelete), new DevExpress.XtraBars.LinkPersistInfo(miPoliciesRename), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, miPoliciesNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
			cmPolicies.Manager = bm;
			cmPolicies.Name = "cmPolicies";
			// 
			// miPoliciesCopy
			// 
			resources.ApplyResources(miPoliciesCopy, "miPoliciesCopy");
			miPoliciesCopy.Id = 26;
			miPoliciesCopy.Name = "miPoliciesCopy";
			miPoliciesCopy.ItemClick += MiPoliciesCopyClick;
			// 
			// miPoliciesDelete
			// 
			resources.ApplyResources(miPoliciesDelete, "miPoliciesDelete");
			miPoliciesDelete.Id = 27;
			miPoliciesDelete.Name = "miPoliciesDelete";
			miPoliciesDelete.ItemClick += MiPoliciesDeleteClick;
			// 
			// miPoliciesEdit
			// 
			resources.ApplyResources(miPoliciesEdit, "miPoliciesEdit");
			miPoliciesEdit.Id = 31;
			miPoliciesEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miPoliciesEdit.ItemAppearance.Normal.FontStyleDelta")));
			miPoliciesEdit.ItemAppearance.Normal.Options.UseFont = true;
			miPoliciesEdit.Name = "miPoliciesEdit";
			miPoliciesEdit.ItemClick += MiPoliciesEditClick;
			// 
			// miPoliciesRename
			// 
			resources.ApplyResources(miPoliciesRename, "miPoliciesRename");
			miPoliciesRename.Id = 28;
			miPoliciesRename.Name = "miPoliciesRename";
			miPoliciesRename.ItemClick += MiPoliciesRenameClick;
			// 
			// miPoliciesNew
			// 
			resources.ApplyResources(miPoliciesNew, "miPoliciesNew");
			miPoliciesNew.Id = 30;
			miPoliciesNew.Name = "miPoliciesNew";
			miPoliciesNew.ItemClick += MiPoliciesNewItemClick;
			// 
			// bm
			// 
			bm.DockControls.Add(barDockControl1);
			bm.DockControls.Add(barDockControl2);
			bm.DockControls.Add(barDockControl3);
			bm.DockControls.Add(barDockControl4);
			bm.Form = this;
			bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] { miSPGroupsCopy, miSPGroupsDelete, miSPGroupsRename, miPoliciesCopy, miPoliciesDelete, miPoliciesRename, miSPGroupsNew, miPoliciesNew, miPoliciesEdit, miSPGroupsEdit });
			bm.MaxItemId = 33;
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
			// miSPGroupsCopy
			// 
			resources.ApplyResources(miSPGroupsCopy, "miSPGroupsCopy");
			miSPGroupsCopy.Id = 9;
			miSPGroupsCopy.Name = "miSPGroupsCopy";
			miSPGroupsCopy.ItemClick += MiSPGroupsCopyClick;
			// 
			// miSPGroupsDelete
			// 
			resources.ApplyResources(miSPGroupsDelete, "miSPGroupsDelete");
			miSPGroupsDelete.Id = 10;
			miSPGroupsDelete.Name = "miSPGroupsDelete";
			miSPGroupsDelete.ItemClick += MiSPGroupsDeleteClick;
			// 
			// miSPGroupsRename
			// 
			resources.ApplyResources(miSPGroupsRename, "miSPGroupsRename");
			miSPGroupsRename.Id = 11;
			miSPGroupsRename.Name = "miSPGroupsRename";
			miSPGroupsRename.ItemClick += MiSPGroupsRenameClick;
			// 
			// miSPGroupsNew
			// 
			resources.ApplyResources(miSPGroupsNew, "miSPGroupsNew");
			miSPGroupsNew.Id = 29;
			miSPGroupsNew.Name = "miSPGroupsNew";
			miSPGroupsNew.ItemClick += MiSpGroupsNewItemClick;
			// 
			// miSPGroupsEdit
			// 
			resources.ApplyResources(miSPGroupsEdit, "miSPGroupsEdit");
			miSPGroupsEdit.Id = 32;
			miSPGroupsEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miSPGroupsEdit.ItemAppearance.Normal.FontStyleDelta")));
			miSPGroupsEdit.ItemAppearance.Normal.Options.UseFont = true;
			miSPGroupsEdit.Name = "miSPGroupsEdit";
			miSPGroupsEdit.ItemClick += MiSPGroupsEditClick;
			// 
			// cmSpGroups
			// 
			cmSpGroups.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miSPGroupsEdit), new DevExpress.XtraBars.LinkPersistInfo(miSPGroupsCopy), new DevExpress.XtraBars.LinkPersistInfo(miSPGroupsDelete), new DevExpress.XtraBars.LinkPersistInfo(miSPGroupsRename), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, miSPGroupsNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
			cmSpGroups.Manager = bm;
			cmSpGroups.Name = "cmSpGroups";
			// 
			// tvSpGroups
			// 
			tvSpGroups.BorderStyle = System.Windows.Forms.BorderStyle.None;
			tvSpGroups.DidRightClick = false;
			tvSpGroups.FullRowSelect = true;
			tvSpGroups.HideSelection = false;
			resources.ApplyResources(tvSpGroups, "tvSpGroups");
			tvSpGroups.Name = "tvSpGroups";
			tvSpGroups.ShowLines = false;
			// 
			// pnlPoliciesAndSpGroups
			// 
			pnlPoliciesAndSpGroups.AllowCustomization = false;
			pnlPoliciesAndSpGroups.Controls.Add(tvSpGroups);
			pnlPoliciesAndSpGroups.Controls.Add(tvPolicies);
			resources.ApplyResources(pnlPoliciesAndSpGroups, "pnlPoliciesAndSpGroups");
			pnlPoliciesAndSpGroups.Name = "pnlPoliciesAndSpGroups";
			pnlPoliciesAndSpGroups.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1340, 500, 625, 593);
			pnlPoliciesAndSpGroups.Root = root;
			// 
			// root
			// 
			resources.ApplyResources(root, "root");
			root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			root.GroupBordersVisible = false;
			root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { splitter, grpPolicy, grpSp });
			root.Name = "root";
			root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			root.Size = new System.Drawing.Size(352, 657);
			root.TextVisible = false;
			// 
			// splitter
			// 
			splitter.AllowHotTrack = true;
			splitter.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
			splitter.Location = new System.Drawing.Point(0, 383);
			splitter.Name = "splitter";
			splitter.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
			splitter.Size = new System.Drawing.Size(352, 5);
			// 
			// grpPolicy
			// 
			resources.ApplyResources(grpPolicy, "grpPolicy");
			grpPolicy.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcPolicies });
			grpPolicy.Location = new System.Drawing.Point(0, 0);
			grpPolicy.Name = "grpPolicy";
			grpPolicy.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			grpPolicy.Size = new System.Drawing.Size(352, 383);
			// 
			// lcPolicies
			// 
			lcPolicies.Control = tvPolicies;
			lcPolicies.Location = new System.Drawing.Point(0, 0);
			lcPolicies.Name = "lcPolicies";
			lcPolicies.Size = new System.Drawing.Size(348, 360);
			lcPolicies.TextSize = new System.Drawing.Size(0, 0);
			lcPolicies.TextVisible = false;
			// 
			// grpSp
			// 
			resources.ApplyResources(grpSp, "grpSp");
			grpSp.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcSpGroups });
			grpSp.Location = new System.Drawing.Point(0, 388);
			grpSp.Name = "grpSp";
			grpSp.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			grpSp.Size = new System.Drawing.Size(352, 269);
			// 
			// lcSpGroups
			// 
			lcSpGroups.Control = tvSpGroups;
			lcSpGroups.Location = new System.Drawing.Point(0, 0);
			lcSpGroups.Name = "lcSpGroups";
			lcSpGroups.Size = new System.Drawing.Size(348, 246);
			lcSpGroups.TextSize = new System.Drawing.Size(0, 0);
			lcSpGroups.TextVisible = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(pnlPoliciesAndSpGroups);
			Controls.Add(barDockControl3);
			Controls.Add(barDockControl4);
			Controls.Add(barDockControl2);
			Controls.Add(barDockControl1);
			Name = "NavigatorAgentPolicies";
			((System.ComponentModel.ISupportInitialize)(cmPolicies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(bm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(cmSpGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pnlPoliciesAndSpGroups)).EndInit();
			pnlPoliciesAndSpGroups.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(splitter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grpPolicy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lcPolicies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grpSp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lcSpGroups)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList treeImages;
		private STTreeView tvPolicies;
		private DevExpress.XtraBars.PopupMenu cmPolicies;
		private DevExpress.XtraBars.BarButtonItem miSPGroupsCopy;
		private DevExpress.XtraBars.BarButtonItem miSPGroupsDelete;
		private DevExpress.XtraBars.BarButtonItem miSPGroupsRename;
		/// <summary>
		/// Holds all ten menu items; both popup menus use it as their Manager.
		/// </summary>
		private MELRERO.UI.UserControls.STBarManager bm;
		private global::DevExpress.XtraBars.BarDockControl barDockControl1;
		private global::DevExpress.XtraBars.BarDockControl barDockControl2;
		private global::DevExpress.XtraBars.BarDockControl barDockControl3;
		private global::DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.PopupMenu cmSpGroups;
		private DevExpress.XtraBars.BarButtonItem miPoliciesCopy;
		private DevExpress.XtraBars.BarButtonItem miPoliciesDelete;
		private DevExpress.XtraBars.BarButtonItem miPoliciesRename;
		private STTreeView tvSpGroups;
		private MELRERO.UI.UserControls.STLayoutControl pnlPoliciesAndSpGroups;
		private MELRERO.UI.UserControls.STLayoutControlGroup root;
		private global::DevExpress.XtraLayout.LayoutControlItem lcSpGroups;
		private global::DevExpress.XtraLayout.LayoutControlItem lcPolicies;
		private global::DevExpress.XtraLayout.SplitterItem splitter;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpPolicy;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpSp;
		private DevExpress.XtraBars.BarButtonItem miSPGroupsNew;
		private DevExpress.XtraBars.BarButtonItem miPoliciesNew;
		private DevExpress.XtraBars.BarButtonItem miPoliciesEdit;
		private DevExpress.XtraBars.BarButtonItem miSPGroupsEdit;
	}
}
