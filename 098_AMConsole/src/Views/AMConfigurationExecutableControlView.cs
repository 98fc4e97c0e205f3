/*
 * Hosts a banner, a security level selector and a two-page tab control, with one page showing
 * accessible items and one showing prohibited items, each in its own data view. Tab pages map to
 * and from ExecutableControlViewType through ViewTypeFromTabPage and ActivateSubView, and tab
 * selection changes are relayed as ActiveSubViewChanged. Dragging a RuleItem drag object over the
 * unselected tab records that tab in _dropTargetTabPage during DragOver. DragDrop then reads the
 * field to raise ItemDroppedOnTab, so it depends on DragOver having run for the same pointer
 * position. Security level reads and change subscriptions pass straight through to the embedded
 * selector.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AM;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using AMConsole.Properties;
using AM.Utilities;

namespace AMConsole.Views
{
	public class AMConfigurationExecutableControlView : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Cleared at the start of each DragOver and set only when a valid drop target is under the
		/// pointer; DragDrop reads it to name the target view.
		/// </summary>
		private DevExpress.XtraTab.XtraTabPage _dropTargetTabPage;
		private System.ComponentModel.IContainer components;
		private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
		private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupView;
		private DevExpress.XtraLayout.LayoutControlItem lcV10ViewBanner;
		private DevExpress.XtraTab.XtraTabControl tabControlSubViews;
		private DevExpress.XtraTab.XtraTabPage tabPageAccessibleItems;
		private DevExpress.XtraLayout.LayoutControl layoutControlAccessibleItems;
		private AMConfigAccessibleItemsDataView amConfigAccessibleItemsDataView;
		private DevExpress.XtraLayout.LayoutControlGroup lcLayoutControlGroupAccessible;
		private DevExpress.XtraLayout.LayoutControlItem lcAccessibleItemsView;
		private DevExpress.XtraTab.XtraTabPage tabPageProhibitedItems;
		private DevExpress.XtraLayout.LayoutControl layoutControlProhibitedItems;
		private AMConfigProhibitedItemsDataView amConfigProhibitedItemsDataView;
		private DevExpress.XtraLayout.LayoutControlGroup lcLayoutControlGroupProhibited;
		private DevExpress.XtraLayout.LayoutControlItem lcProhibitedItemsView;
		private DevExpress.XtraLayout.LayoutControlItem lcTabControlSubViews;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private AM.Controls.SecurityLevelSelector securityLevelSelector;
		private DevExpress.XtraLayout.LayoutControlItem lcSecurityLevelSelector;
		private DevExpress.XtraLayout.LayoutControlGroup lcSecurityLevelSelectorGroup;

		public event EventHandler ActiveSubViewChanged;
		internal event EventHandler<RuleItemDroppedEventArgs> ItemDroppedOnTab;
		/// <summary>
		/// Subscriptions are attached directly to the selector's own event rather than stored on
		/// this control.
		/// </summary>
		public event EventHandler SecurityLevelChanged
		{
			add
			{
				securityLevelSelector.SecurityLevelChanged += value;
			}
			remove
			{
				securityLevelSelector.SecurityLevelChanged -= value;
			}
		}

		public AMConfigurationExecutableControlView()
		{
			InitializeComponent();
			viewBanner.LeftImage = Resources.Active_ExecutableControl_48;
			viewBanner.Title = Resources.ExecutableControlViewDefaultTitle;
			tabControlSubViews.SelectedPageChanged += SubViewTabControlSelectedPageChanged;
			// Only the layout item is hidden when the flag is off; the selector control still
			// exists, so SecurityLevel keeps reading from it.
			lcSecurityLevelSelector.Visibility = FeatureVisibility.SecurityLevelEnabled
				? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
				: DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
		}

		public AMConfigAccessibleItemsDataView AccessibleItemsView
		{
			get { return amConfigAccessibleItemsDataView; }
		}

		public ExecutableControlViewType ActiveSubView
		{
			// ViewTypeFromTabPage throws InvalidOperationException if the selected page is neither
			// known page, including null.
			get { return ViewTypeFromTabPage(tabControlSubViews.SelectedTabPage); }
		}

		public string BannerCaption
		{
			get { return viewBanner.Title; }
			set { viewBanner.Title = value; }
		}

		public AMConfigProhibitedItemsDataView ProhibitedItemsView
		{
			get { return amConfigProhibitedItemsDataView; }
		}

		public SecurityLevel SecurityLevel
		{
			get { return securityLevelSelector.SecurityLevel; }
		}

		/// <summary>
		/// Any other enum value leaves the selection unchanged.
		/// </summary>
		public void ActivateSubView(ExecutableControlViewType viewType)
		{
			if (viewType == ExecutableControlViewType.AccessibleItems)
			{
				tabControlSubViews.SelectedTabPage = tabPageAccessibleItems;
			}
			else if (viewType == ExecutableControlViewType.ProhibitedItems)
			{
				tabControlSubViews.SelectedTabPage = tabPageProhibitedItems;
			}
		}

		public void UpdateSecurityLevelControl(SecurityLevel securityLevel, bool isProcessRule)
		{
			securityLevelSelector.UpdateControl(securityLevel, isProcessRule);
		}

		protected virtual void OnActiveSubViewChanged()
		{
			ActiveSubViewChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnItemDroppedOnTab(RuleItemDroppedEventArgs e)
		{
			ItemDroppedOnTab?.Invoke(this, e);
		}

		private void SubViewTabControlDragDrop(object sender, DragEventArgs e)
		{
			// Data of another type becomes null through the as cast and is ignored, as is a drop
			// where the last DragOver found no valid tab.
			AMDragObject<RuleItem> dragObj = e.Data.GetData(typeof(AMDragObject<RuleItem>)) as AMDragObject<RuleItem>;
			if (dragObj != null && _dropTargetTabPage != null)
			{
				// Fire an event to let any listeners know that a rule item has been
				// dropped onto a new target view:
				OnItemDroppedOnTab(new RuleItemDroppedEventArgs()
				{
					DragObject = dragObj,
					TargetViewType = ViewTypeFromTabPage(_dropTargetTabPage)
				});
			}
		}

		private void SubViewTabControlDragOver(object sender, DragEventArgs e)
		{
			XtraTabControl tabControl = sender as XtraTabControl;
			if (tabControl == null)
			{
				return;
			}
			// Resetting before the hit test keeps a target from an earlier pointer position from
			// carrying over to this one.
			_dropTargetTabPage = null;
			e.Effect = DragDropEffects.None;

			// See if we're hovering over a tab:
			DevExpress.XtraTab.ViewInfo.XtraTabHitInfo hitInfo = tabControl.CalcHitInfo(
				tabControl.PointToClient(new Point(e.X, e.Y)));
			// Only an unselected tab counts as a target; hovering the current tab or the page body
			// leaves the effect at None, which refuses the drop.
			if ((hitInfo.Page != null) && (hitInfo.Page != tabControl.SelectedTabPage))
			{
				// Get the drag/drop data object and store the target page:
				AMDragObject<RuleItem> dragObj = e.Data.GetData(typeof(AMDragObject<RuleItem>)) as AMDragObject<RuleItem>;
				if (dragObj != null)
				{
					_dropTargetTabPage = hitInfo.Page;
					// The effect is Move when the source will delete the item and Copy otherwise.
					e.Effect = dragObj.DeleteFromSource ? DragDropEffects.Move : DragDropEffects.Copy;
				}
			}
		}

		private void SubViewTabControlSelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			OnActiveSubViewChanged();
		}

		private ExecutableControlViewType ViewTypeFromTabPage(XtraTabPage tabPage)
		{
			if (tabPage == tabPageAccessibleItems)
			{
				return ExecutableControlViewType.AccessibleItems;
			}
			else if (tabPage == tabPageProhibitedItems)
			{
				return ExecutableControlViewType.ProhibitedItems;
			}
			throw new System.InvalidOperationException();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Nests each data view in its own layout control on a tab page, then stacks the banner at
		/// y 0, the selector group at y 79, a 13-pixel spacer at y 113 and the tab control at y
		/// 126. It also enables dropping on the tab control and hooks its drag handlers; texts and
		/// many sizes come from the resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigurationExecutableControlView));
			viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
			pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
			securityLevelSelector = new AM.Controls.SecurityLevelSelector();
			tabControlSubViews = new DevExpress.XtraTab.XtraTabControl();
			tabPageAccessibleItems = new DevExpress.XtraTab.XtraTabPage();
			layoutControlAccessibleItems = new DevExpress.XtraLayout.LayoutControl();
			amConfigAccessibleItemsDataView = new AMConfigAccessibleItemsDataView();
			lcLayoutControlGroupAccessible = new DevExpress.XtraLayout.LayoutControlGroup();
			lcAccessibleItemsView = new DevExpress.XtraLayout.LayoutControlItem();
			tabPageProhibitedItems = new DevExpress.XtraTab.XtraTabPage();
			layoutControlProhibitedItems = new DevExpress.XtraLayout.LayoutControl();
			amConfigProhibitedItemsDataView = new AMConfigProhibitedItemsDataView();
			lcLayoutControlGroupProhibited = new DevExpress.XtraLayout.LayoutControlGroup();
			lcProhibitedItemsView = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
			lcV10ViewBanner = new DevExpress.XtraLayout.LayoutControlItem();
			lcTabControlSubViews = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			lcSecurityLevelSelectorGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			lcSecurityLevelSelector = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(pnlRootLayout)).BeginInit();
			pnlRootLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(tabControlSubViews)).BeginInit();
			tabControlSubViews.SuspendLayout();
			tabPageAccessibleItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(layoutControlAccessibleItems)).BeginInit();
			layoutControlAccessibleItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(lcLayoutControlGroupAccessible)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lcAccessibleItemsView)).BeginInit();
			tabPageProhibitedItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(layoutControlProhibitedItems)).BeginInit();
			layoutControlProhibitedItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(lcLayoutControlGroupProhibited)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lcProhibitedItemsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlGroupView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lcV10ViewBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lcTabControlSubViews)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lcSecurityLevelSelectorGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(lcSecurityLevelSelector)).BeginInit();
			SuspendLayout();
			//
			// viewBanner
			//
			resources.ApplyResources(viewBanner, "viewBanner");
			viewBanner.Name = "viewBanner";
			//
			// pnlRootLayout
			//
			pnlRootLayout.AllowCustomization = false;
			resources.ApplyResources(pnlRootLayout, "pnlRootLayout");
			pnlRootLayout.AutoSizeMode = AutoSizeMode.GrowOnly;
			pnlRootLayout.Controls.Add(securityLevelSelector);
			pnlRootLayout.Controls.Add(tabControlSubViews);
			pnlRootLayout.Controls.Add(viewBanner);
			pnlRootLayout.Name = "pnlRootLayout";
			pnlRootLayout.OptionsView.AutoSizeInLayoutControl = DevExpress.XtraLayout.AutoSizeModes.UseMinSizeAndGrow;
			pnlRootLayout.Root = layoutControlGroupView;
			//
			// securityLevelSelector
			//
			resources.ApplyResources(securityLevelSelector, "securityLevelSelector");
			securityLevelSelector.Name = "securityLevelSelector";
			//
			// tabControlSubViews
			//
			tabControlSubViews.AllowDrop = true;
			resources.ApplyResources(tabControlSubViews, "tabControlSubViews");
			tabControlSubViews.Name = "tabControlSubViews";
			tabControlSubViews.SelectedTabPage = tabPageAccessibleItems;
			tabControlSubViews.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				tabPageAccessibleItems,
				tabPageProhibitedItems});
			tabControlSubViews.DragDrop += SubViewTabControlDragDrop;
			tabControlSubViews.DragOver += SubViewTabControlDragOver;
			//
			// tabPageAccessibleItems
			//
			tabPageAccessibleItems.Controls.Add(layoutControlAccessibleItems);
			tabPageAccessibleItems.Name = "tabPageAccessibleItems";
			resources.ApplyResources(tabPageAccessibleItems, "tabPageAccessibleItems");
			//
			// layoutControlAccessibleItems
			//
			layoutControlAccessibleItems.AllowCustomization = false;
			resources.ApplyResources(layoutControlAccessibleItems, "layoutControlAccessibleItems");
			layoutControlAccessibleItems.AutoSizeMode = AutoSizeMode.GrowOnly;
			layoutControlAccessibleItems.Controls.Add(amConfigAccessibleItemsDataView);
			layoutControlAccessibleItems.Name = "layoutControlAccessibleItems";
			layoutControlAccessibleItems.Root = lcLayoutControlGroupAccessible;
			//
			// amConfigAccessibleItemsDataView
			//
			resources.ApplyResources(amConfigAccessibleItemsDataView, "amConfigAccessibleItemsDataView");
			amConfigAccessibleItemsDataView.Name = "amConfigAccessibleItemsDataView";
			//
			// lcLayoutControlGroupAccessible
			//
			lcLayoutControlGroupAccessible.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			lcLayoutControlGroupAccessible.GroupBordersVisible = false;
			lcLayoutControlGroupAccessible.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				lcAccessibleItemsView});
			lcLayoutControlGroupAccessible.Name = "lcLayoutControlGroupAccessible";
			lcLayoutControlGroupAccessible.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 8, 0);
			lcLayoutControlGroupAccessible.Size = new Size(413, 251);
			resources.ApplyResources(lcLayoutControlGroupAccessible, "lcLayoutControlGroupAccessible");
			lcLayoutControlGroupAccessible.TextVisible = false;
			//
			// lcAccessibleItemsView
			//
			lcAccessibleItemsView.Control = amConfigAccessibleItemsDataView;
			lcAccessibleItemsView.Location = new Point(0, 0);
			lcAccessibleItemsView.MinSize = new Size(100, 20);
			lcAccessibleItemsView.Name = "lcAccessibleItemsView";
			lcAccessibleItemsView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			lcAccessibleItemsView.Size = new Size(413, 243);
			lcAccessibleItemsView.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			resources.ApplyResources(lcAccessibleItemsView, "lcAccessibleItemsView");
			lcAccessibleItemsView.TextSize = new Size(0, 0);
			lcAccessibleItemsView.TextVisible = false;
			//
			// tabPageProhibitedItems
			//
			tabPageProhibitedItems.Controls.Add(layoutControlProhibitedItems);
			tabPageProhibitedItems.Name = "tabPageProhibitedItems";
			resources.ApplyResources(tabPageProhibitedItems, "tabPageProhibitedItems");
			//
			// layoutControlProhibitedItems
			//
			layoutControlProhibitedItems.AllowCustomization = false;
			resources.ApplyResources(layoutControlProhibitedItems, "layoutControlProhibitedItems");
			layoutControlProhibitedItems.AutoSizeMode = AutoSizeMode.GrowOnly;
			layoutControlProhibitedItems.Controls.Add(amConfigProhibitedItemsDataView);
			layoutControlProhibitedItems.Name = "layoutControlProhibitedItems";
			layoutControlProhibitedItems.Root = lcLayoutControlGroupProhibited;
			//
			// amConfigProhibitedItemsDataView
			//
			resources.ApplyResources(amConfigProhibitedItemsDataView, "amConfigProhibitedItemsDataView");
			amConfigProhibitedItemsDataView.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			amConfigProhibitedItemsDataView.Name = "amConfigProhibitedItemsDataView";
			//
			// lcLayoutControlGroupProhibited
			//
			lcLayoutControlGroupProhibited.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			lcLayoutControlGroupProhibited.GroupBordersVisible = false;
			lcLayoutControlGroupProhibited.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				lcProhibitedItemsView});
			lcLayoutControlGroupProhibited.Name = "lcLayoutControlGroupProhibited";
			lcLayoutControlGroupProhibited.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 8, 0);
			lcLayoutControlGroupProhibited.Size = new Size(413, 226);
			resources.ApplyResources(lcLayoutControlGroupProhibited, "lcLayoutControlGroupProhibited");
			lcLayoutControlGroupProhibited.TextVisible = false;
			//
			// lcProhibitedItemsView
			//
			lcProhibitedItemsView.Control = amConfigProhibitedItemsDataView;
			lcProhibitedItemsView.Location = new Point(0, 0);
			lcProhibitedItemsView.Name = "lcProhibitedItemsView";
			lcProhibitedItemsView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			lcProhibitedItemsView.Size = new Size(413, 218);
			resources.ApplyResources(lcProhibitedItemsView, "lcProhibitedItemsView");
			lcProhibitedItemsView.TextSize = new Size(0, 0);
			lcProhibitedItemsView.TextVisible = false;
			//
			// layoutControlGroupView
			//
			layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroupView.GroupBordersVisible = false;
			layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				lcV10ViewBanner,
				lcTabControlSubViews,
				emptySpaceItem1,
				lcSecurityLevelSelectorGroup});
			layoutControlGroupView.Name = "layoutControlGroupView";
			layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroupView.Size = new Size(419, 405);
			resources.ApplyResources(layoutControlGroupView, "layoutControlGroupView");
			layoutControlGroupView.TextVisible = false;
			//
			// lcV10ViewBanner
			//
			lcV10ViewBanner.Control = viewBanner;
			lcV10ViewBanner.Location = new Point(0, 0);
			lcV10ViewBanner.Name = "lcV10ViewBanner";
			lcV10ViewBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			lcV10ViewBanner.Size = new Size(419, 79);
			resources.ApplyResources(lcV10ViewBanner, "lcV10ViewBanner");
			lcV10ViewBanner.TextSize = new Size(0, 0);
			lcV10ViewBanner.TextVisible = false;
			//
			// lcTabControlSubViews
			//
			lcTabControlSubViews.Control = tabControlSubViews;
			lcTabControlSubViews.Location = new Point(0, 126);
			lcTabControlSubViews.MinSize = new Size(100, 20);
			lcTabControlSubViews.Name = "lcTabControlSubViews";
			lcTabControlSubViews.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			lcTabControlSubViews.Size = new Size(419, 279);
			lcTabControlSubViews.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			resources.ApplyResources(lcTabControlSubViews, "lcTabControlSubViews");
			lcTabControlSubViews.TextSize = new Size(0, 0);
			lcTabControlSubViews.TextVisible = false;
			//
			// emptySpaceItem1
			//
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new Point(0, 113);
			emptySpaceItem1.MaxSize = new Size(0, 13);
			emptySpaceItem1.MinSize = new Size(10, 13);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(419, 13);
			emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			emptySpaceItem1.TextSize = new Size(0, 0);
			//
			// lcSecurityLevelSelectorGroup
			//
			lcSecurityLevelSelectorGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				lcSecurityLevelSelector});
			lcSecurityLevelSelectorGroup.Location = new Point(0, 79);
			lcSecurityLevelSelectorGroup.Name = "lcSecurityLevelSelectorGroup";
			lcSecurityLevelSelectorGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
			lcSecurityLevelSelectorGroup.Size = new Size(419, 34);
			lcSecurityLevelSelectorGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			resources.ApplyResources(lcSecurityLevelSelectorGroup, "lcSecurityLevelSelectorGroup");
			lcSecurityLevelSelectorGroup.TextVisible = false;
			//
			// lcSecurityLevelSelector
			//
			lcSecurityLevelSelector.Control = securityLevelSelector;
			lcSecurityLevelSelector.Location = new Point(0, 0);
			lcSecurityLevelSelector.Name = "lcSecurityLevelSelector";
			lcSecurityLevelSelector.Size = new Size(407, 22);
			resources.ApplyResources(lcSecurityLevelSelector, "lcSecurityLevelSelector");
			lcSecurityLevelSelector.TextSize = new Size(0, 0);
			lcSecurityLevelSelector.TextVisible = false;
			//
			// AMConfigurationExecutableControlView
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pnlRootLayout);
			Name = "AMConfigurationExecutableControlView";
			((System.ComponentModel.ISupportInitialize)(pnlRootLayout)).EndInit();
			pnlRootLayout.ResumeLayout(false);
			pnlRootLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(tabControlSubViews)).EndInit();
			tabControlSubViews.ResumeLayout(false);
			tabPageAccessibleItems.ResumeLayout(false);
			tabPageAccessibleItems.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(layoutControlAccessibleItems)).EndInit();
			layoutControlAccessibleItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(lcLayoutControlGroupAccessible)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lcAccessibleItemsView)).EndInit();
			tabPageProhibitedItems.ResumeLayout(false);
			tabPageProhibitedItems.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(layoutControlProhibitedItems)).EndInit();
			layoutControlProhibitedItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(lcLayoutControlGroupProhibited)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lcProhibitedItemsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(layoutControlGroupView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lcV10ViewBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lcTabControlSubViews)).EndInit();
			((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lcSecurityLevelSelectorGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lcSecurityLevelSelector)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Carries the dropped drag object and the view type of the tab it landed on.
		/// </summary>
		internal class RuleItemDroppedEventArgs : EventArgs
		{
			public AMDragObject<RuleItem> DragObject { get; set; }
			public ExecutableControlViewType TargetViewType { get; set; }
		}

		public enum ExecutableControlViewType
		{
			AccessibleItems,
			ProhibitedItems
		}
	}
}
