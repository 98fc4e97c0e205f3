/*
 * A WinForms user control that shows a banner, an optional tab holding a policy-change-request
 * options view, and up to four link rows, each made of an icon, a hyperlink and a description
 * label. The constructor builds the layout and then hides any row group whose feature flag is off.
 * Callers enable or disable individual rows through the Set…EnabledState methods. Clicking a
 * hyperlink maps it to a LinkItemType, which is passed to an ILinkClickService looked up through
 * the control's Site. The CheckEdit properties return the embedded options view's checkboxes, so
 * callers read and change their state directly.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using AM.Utilities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UIFramework.ViewBanner.Views;

namespace AMConsole.Views
{
	public class AMConfigIndividualUserDataView : XtraUserControl
	{
		private IContainer components;

		/// <summary>
		/// Configured in InitializeComponent with read-only, sortable columns bound to the
		/// DisplayName and SID fields, multi-row selection, and no grouping, indicator or grid
		/// lines.
		/// </summary>
		private DevExpress.XtraGrid.GridControl sharedRulesGridControl;

		private GridViewCustomized mainGridView;

		private GridColumn colUser;

		private GridColumn colSID;

		private Label lblUserAccountsDesc;

		private V10ViewBanner viewBanner;

		private PanelControl panelRuleOptions;

		private DevExpress.XtraTab.XtraTabControl xtraTabControlRuleOptions;

		private DevExpress.XtraTab.XtraTabPage tabControlRuleOptions;

		private AMConfigPolicyChangeRequestView amConfigPolicyChangeRequestView;

		private DevExpress.XtraLayout.LayoutControl layoutControl1;

		private PictureEdit pbUserPrivileges;

		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

		private HyperlinkLabelControl linkUserPrivileges;

		private LabelControl labelUserPrivileges;

		private DevExpress.XtraLayout.LayoutControlGroup layoutCGUserPrivileges;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

		private PictureEdit pbAllowedItems;

		private HyperlinkLabelControl linkExecutableControlItems;

		private LabelControl labelExecutableControlItems;

		private DevExpress.XtraLayout.LayoutControlGroup layoutCGExecutableControlItems;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;

		private PictureEdit pbTrustedVendors;

		private HyperlinkLabelControl linkTrustedVendors;

		private LabelControl labelTrustedVendors;

		private DevExpress.XtraLayout.LayoutControlGroup layoutCGTrustedVendors;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;

		private PictureEdit pbBrowserControl;

		private HyperlinkLabelControl linkBrowserControl;

		private LabelControl labelBrowserControl;

		private DevExpress.XtraLayout.LayoutControlGroup layoutCGBrowserControl;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;

		private DevExpress.XtraLayout.LayoutControlGroup layoutCGBanner;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;

		private DevExpress.XtraLayout.LayoutControlGroup layoutCGPanelOptions;

		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;

		private DevExpress.XtraLayout.LayoutControlGroup layoutCGLinks;

		/// <summary>
		/// Stays empty until BannerCaption is set. The constructor writes the banner title straight
		/// from resources, so the getter returns an empty string even though a title is showing.
		/// </summary>
		private string bannerCaption = string.Empty;

		/// <summary>
		/// Pass-through accessor: the returned control belongs to amConfigPolicyChangeRequestView,
		/// so changes callers make to it are made on that view's checkbox.
		/// </summary>
		public CheckEdit AllowEmailRequests
		{
			get
			{
				return this.amConfigPolicyChangeRequestView.AllowEmailRequests;
			}
		}

		public CheckEdit AllowImmediateRequests
		{
			get
			{
				return this.amConfigPolicyChangeRequestView.AllowImmediateRequests;
			}
		}

		public string BannerCaption
		{
			get
			{
				return this.bannerCaption;
			}
			set
			{
				this.bannerCaption = value;
				// Pushes the new caption to the banner at once, replacing the resource title the
				// constructor set.
				this.viewBanner.Title = this.bannerCaption;
			}
		}

		public DevExpress.XtraGrid.Views.Grid.GridView GridView
		{
			get
			{
				return this.mainGridView;
			}
		}

		public DevExpress.XtraGrid.GridControl SharedRulesGridViewControl
		{
			get
			{
				return this.sharedRulesGridControl;
			}
		}

		public CheckEdit ShowContextMenu
		{
			get
			{
				return this.amConfigPolicyChangeRequestView.ShowContextMenu;
			}
		}

		public CheckEdit ShowDesktopIcon
		{
			get
			{
				return this.amConfigPolicyChangeRequestView.ShowDesktopIcon;
			}
		}

		public CheckEdit ShowMessageBoxLink
		{
			get
			{
				return this.amConfigPolicyChangeRequestView.ShowMessageBoxLink;
			}
		}

		public AMConfigIndividualUserDataView()
		{
			this.InitializeComponent();
			// Must run after InitializeComponent, which creates these groups. Never takes a group
			// out of the layout, and the remaining items reflow into the freed space; Always keeps
			// it shown.
			this.layoutCGPanelOptions.Visibility = (!FeatureVisibility.PolicyChangeRequestEnabled ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
			this.layoutCGExecutableControlItems.Visibility = (!FeatureVisibility.ExecutableControlRulesNodeEnabled ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
			this.layoutCGTrustedVendors.Visibility = (!FeatureVisibility.TrustedVendorsRulesNodeEnabled ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
			this.layoutCGUserPrivileges.Visibility = (!FeatureVisibility.UserPrivilegesRulesNodeEnabled ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
			this.layoutCGBrowserControl.Visibility = (!FeatureVisibility.BrowserControlRulesNodeEnabled ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never : DevExpress.XtraLayout.Utils.LayoutVisibility.Always);
			// Set after InitializeComponent, so these values override whatever ApplyResources put
			// on the banner.
			this.viewBanner.LeftImage = AMConsole.Properties.Resources.Active_User_48;
			this.viewBanner.Title = AMConsole.Properties.Resources.IndividualUserRuleTitle;
		}

		/// <summary>
		/// Enabled on the group enables or disables the icon, link and label of that row together.
		/// It does not touch Visibility, so a row hidden by its feature flag stays hidden.
		/// </summary>
		public void SetApplicationAccessControlEnabledState(bool enabled)
		{
			this.layoutCGExecutableControlItems.Enabled = enabled;
		}

		public void SetBrowserControlEnabledState(bool enabled)
		{
			this.layoutCGBrowserControl.Enabled = enabled;
		}

		public void SetUserPrivilegesEnabledState(bool enabled)
		{
			this.layoutCGUserPrivileges.Enabled = enabled;
		}

		/// <summary>
		/// When the service lookup returns null, the click is dropped without notice.
		/// </summary>
		private void FireLinkClicked(LinkItemType li)
		{
			ILinkClickService service = (ILinkClickService)this.Site.GetService(typeof(ILinkClickService));
			if (service != null)
			{
				service.FireLinkClicked(li);
			}
		}

		private void linkBrowserControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			this.FireLinkClicked(LinkItemType.RuleBrowserControl);
		}

		private void linkExecutableControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			this.FireLinkClicked(LinkItemType.RuleManageExecutableControl);
		}

		private void linkTrustedVendors_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			this.FireLinkClicked(LinkItemType.RuleManageTrustedVendors);
		}

		private void linkUserPrivileges_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
		{
			// The user-privileges link reports RuleManageURMItems, not a name matching the link.
			this.FireLinkClicked(LinkItemType.RuleManageURMItems);
		}

		/// <summary>
		/// Disposes the designer container only when called from Dispose(), not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every component is put into BeginInit/SuspendLayout before being configured and then
		/// released with EndInit/ResumeLayout, so layout runs once at the end. Root coordinates
		/// stack vertically: banner 0–83, options group 83–190 (height 107), links group from 190
		/// with height 252, and 190 + 252 = 442 matches the root height. Inside the links group,
		/// rows sit at y 0, 61, 124 and 187.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AMConfigIndividualUserDataView));
			this.sharedRulesGridControl = new DevExpress.XtraGrid.GridControl();
			this.mainGridView = new GridViewCustomized();
			this.colUser = new GridColumn();
			this.colSID = new GridColumn();
			this.lblUserAccountsDesc = new Label();
			this.viewBanner = new V10ViewBanner();
			this.panelRuleOptions = new PanelControl();
			this.xtraTabControlRuleOptions = new DevExpress.XtraTab.XtraTabControl();
			this.tabControlRuleOptions = new DevExpress.XtraTab.XtraTabPage();
			this.amConfigPolicyChangeRequestView = new AMConfigPolicyChangeRequestView();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.linkUserPrivileges = new HyperlinkLabelControl();
			this.pbUserPrivileges = new PictureEdit();
			this.labelUserPrivileges = new LabelControl();
			this.pbAllowedItems = new PictureEdit();
			this.linkExecutableControlItems = new HyperlinkLabelControl();
			this.labelExecutableControlItems = new LabelControl();
			this.pbTrustedVendors = new PictureEdit();
			this.linkTrustedVendors = new HyperlinkLabelControl();
			this.labelTrustedVendors = new LabelControl();
			this.pbBrowserControl = new PictureEdit();
			this.linkBrowserControl = new HyperlinkLabelControl();
			this.labelBrowserControl = new LabelControl();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutCGBanner = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutCGPanelOptions = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutCGLinks = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutCGExecutableControlItems = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutCGTrustedVendors = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutCGUserPrivileges = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutCGBrowserControl = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			((ISupportInitialize)this.sharedRulesGridControl).BeginInit();
			((ISupportInitialize)this.mainGridView).BeginInit();
			((ISupportInitialize)this.panelRuleOptions).BeginInit();
			this.panelRuleOptions.SuspendLayout();
			((ISupportInitialize)this.xtraTabControlRuleOptions).BeginInit();
			this.xtraTabControlRuleOptions.SuspendLayout();
			this.tabControlRuleOptions.SuspendLayout();
			((ISupportInitialize)this.layoutControl1).BeginInit();
			this.layoutControl1.SuspendLayout();
			((ISupportInitialize)this.pbUserPrivileges.Properties).BeginInit();
			((ISupportInitialize)this.pbAllowedItems.Properties).BeginInit();
			((ISupportInitialize)this.pbTrustedVendors.Properties).BeginInit();
			((ISupportInitialize)this.pbBrowserControl.Properties).BeginInit();
			((ISupportInitialize)this.layoutControlGroup1).BeginInit();
			((ISupportInitialize)this.layoutCGBanner).BeginInit();
			((ISupportInitialize)this.layoutControlItem17).BeginInit();
			((ISupportInitialize)this.layoutCGPanelOptions).BeginInit();
			((ISupportInitialize)this.layoutControlItem16).BeginInit();
			((ISupportInitialize)this.layoutCGLinks).BeginInit();
			((ISupportInitialize)this.layoutCGExecutableControlItems).BeginInit();
			((ISupportInitialize)this.layoutControlItem4).BeginInit();
			((ISupportInitialize)this.layoutControlItem5).BeginInit();
			((ISupportInitialize)this.layoutControlItem6).BeginInit();
			((ISupportInitialize)this.layoutCGTrustedVendors).BeginInit();
			((ISupportInitialize)this.layoutControlItem10).BeginInit();
			((ISupportInitialize)this.layoutControlItem11).BeginInit();
			((ISupportInitialize)this.layoutControlItem12).BeginInit();
			((ISupportInitialize)this.layoutCGUserPrivileges).BeginInit();
			((ISupportInitialize)this.layoutControlItem1).BeginInit();
			((ISupportInitialize)this.layoutControlItem3).BeginInit();
			((ISupportInitialize)this.layoutControlItem2).BeginInit();
			((ISupportInitialize)this.layoutCGBrowserControl).BeginInit();
			((ISupportInitialize)this.layoutControlItem13).BeginInit();
			((ISupportInitialize)this.layoutControlItem14).BeginInit();
			((ISupportInitialize)this.layoutControlItem15).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.sharedRulesGridControl, "sharedRulesGridControl");
			this.sharedRulesGridControl.MainView = this.mainGridView;
			this.sharedRulesGridControl.Name = "sharedRulesGridControl";
			DevExpress.XtraGrid.Views.Base.BaseView[] views = new DevExpress.XtraGrid.Views.Base.BaseView[] { this.mainGridView };
			this.sharedRulesGridControl.ViewCollection.AddRange(views);
			GridColumn[] columns = new GridColumn[] { this.colUser, this.colSID };
			this.mainGridView.Columns.AddRange(columns);
			this.mainGridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
			this.mainGridView.GridControl = this.sharedRulesGridControl;
			this.mainGridView.Name = "mainGridView";
			this.mainGridView.OptionsCustomization.AllowGroup = false;
			this.mainGridView.OptionsNavigation.AutoFocusNewRow = true;
			this.mainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.mainGridView.OptionsSelection.MultiSelect = true;
			this.mainGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.mainGridView.OptionsView.ShowGroupPanel = false;
			this.mainGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
			this.mainGridView.OptionsView.ShowIndicator = false;
			this.mainGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
			resources.ApplyResources(this.colUser, "colUser");
			this.colUser.FieldName = "DisplayName";
			this.colUser.Name = "colUser";
			this.colUser.OptionsColumn.AllowEdit = false;
			this.colUser.OptionsColumn.AllowShowHide = false;
			this.colUser.OptionsColumn.AllowSort = DefaultBoolean.True;
			resources.ApplyResources(this.colSID, "colSID");
			this.colSID.FieldName = "SID";
			this.colSID.Name = "colSID";
			this.colSID.OptionsColumn.AllowEdit = false;
			this.colSID.OptionsColumn.AllowShowHide = false;
			this.colSID.OptionsColumn.AllowSort = DefaultBoolean.True;
			resources.ApplyResources(this.lblUserAccountsDesc, "lblUserAccountsDesc");
			this.lblUserAccountsDesc.Name = "lblUserAccountsDesc";
			resources.ApplyResources(this.viewBanner, "viewBanner");
			this.viewBanner.Name = "viewBanner";
			resources.ApplyResources(this.panelRuleOptions, "panelRuleOptions");
			this.panelRuleOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelRuleOptions.Controls.Add(this.xtraTabControlRuleOptions);
			this.panelRuleOptions.Name = "panelRuleOptions";
			resources.ApplyResources(this.xtraTabControlRuleOptions, "xtraTabControlRuleOptions");
			this.xtraTabControlRuleOptions.Name = "xtraTabControlRuleOptions";
			this.xtraTabControlRuleOptions.SelectedTabPage = this.tabControlRuleOptions;
			DevExpress.XtraTab.XtraTabPage[] tabPages = new DevExpress.XtraTab.XtraTabPage[] { this.tabControlRuleOptions };
			this.xtraTabControlRuleOptions.TabPages.AddRange(tabPages);
			this.tabControlRuleOptions.Controls.Add(this.amConfigPolicyChangeRequestView);
			this.tabControlRuleOptions.Name = "tabControlRuleOptions";
			resources.ApplyResources(this.tabControlRuleOptions, "tabControlRuleOptions");
			resources.ApplyResources(this.amConfigPolicyChangeRequestView, "amConfigPolicyChangeRequestView");
			this.amConfigPolicyChangeRequestView.Name = "amConfigPolicyChangeRequestView";
			this.layoutControl1.AllowCustomization = false;
			resources.ApplyResources(this.layoutControl1, "layoutControl1");
			this.layoutControl1.AutoSizeMode = AutoSizeMode.GrowOnly;
			this.layoutControl1.BackColor = Color.Transparent;
			this.layoutControl1.Controls.Add(this.panelRuleOptions);
			this.layoutControl1.Controls.Add(this.viewBanner);
			this.layoutControl1.Controls.Add(this.linkUserPrivileges);
			this.layoutControl1.Controls.Add(this.pbUserPrivileges);
			this.layoutControl1.Controls.Add(this.labelUserPrivileges);
			this.layoutControl1.Controls.Add(this.pbAllowedItems);
			this.layoutControl1.Controls.Add(this.linkExecutableControlItems);
			this.layoutControl1.Controls.Add(this.labelExecutableControlItems);
			this.layoutControl1.Controls.Add(this.pbTrustedVendors);
			this.layoutControl1.Controls.Add(this.linkTrustedVendors);
			this.layoutControl1.Controls.Add(this.labelTrustedVendors);
			this.layoutControl1.Controls.Add(this.pbBrowserControl);
			this.layoutControl1.Controls.Add(this.linkBrowserControl);
			this.layoutControl1.Controls.Add(this.labelBrowserControl);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle?(new Rectangle(3716, 375, 650, 928));
			this.layoutControl1.Root = this.layoutControlGroup1;
			this.linkUserPrivileges.Appearance.Font = (System.Drawing.Font)resources.GetObject("linkUserPrivileges.Appearance.Font");
			this.linkUserPrivileges.Appearance.Options.UseFont = true;
			this.linkUserPrivileges.Cursor = Cursors.Hand;
			resources.ApplyResources(this.linkUserPrivileges, "linkUserPrivileges");
			this.linkUserPrivileges.Name = "linkUserPrivileges";
			this.linkUserPrivileges.StyleController = this.layoutControl1;
			this.linkUserPrivileges.HyperlinkClick += new HyperlinkClickEventHandler(this.linkUserPrivileges_HyperlinkClick);
			this.pbUserPrivileges.Cursor = Cursors.Default;
			this.pbUserPrivileges.EditValue = AMConsole.Properties.Resources.Active_manage_user_privileges_32;
			resources.ApplyResources(this.pbUserPrivileges, "pbUserPrivileges");
			this.pbUserPrivileges.Name = "pbUserPrivileges";
			this.pbUserPrivileges.Properties.Appearance.BackColor = (Color)resources.GetObject("pbUserPrivileges.Properties.Appearance.BackColor");
			this.pbUserPrivileges.Properties.Appearance.Options.UseBackColor = true;
			this.pbUserPrivileges.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pbUserPrivileges.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pbUserPrivileges.StyleController = this.layoutControl1;
			this.labelUserPrivileges.Appearance.BackColor = (Color)resources.GetObject("labelUserPrivileges.Appearance.BackColor");
			this.labelUserPrivileges.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelUserPrivileges.Appearance.Font");
			this.labelUserPrivileges.Appearance.Options.UseBackColor = true;
			this.labelUserPrivileges.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.labelUserPrivileges, "labelUserPrivileges");
			this.labelUserPrivileges.Name = "labelUserPrivileges";
			this.labelUserPrivileges.StyleController = this.layoutControl1;
			this.pbAllowedItems.Cursor = Cursors.Default;
			this.pbAllowedItems.EditValue = AMConsole.Properties.Resources.Active_ExecutableControl_32;
			resources.ApplyResources(this.pbAllowedItems, "pbAllowedItems");
			this.pbAllowedItems.Name = "pbAllowedItems";
			this.pbAllowedItems.Properties.Appearance.BackColor = (Color)resources.GetObject("pbAllowedItems.Properties.Appearance.BackColor");
			this.pbAllowedItems.Properties.Appearance.Options.UseBackColor = true;
			this.pbAllowedItems.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pbAllowedItems.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pbAllowedItems.StyleController = this.layoutControl1;
			this.linkExecutableControlItems.Appearance.Font = (System.Drawing.Font)resources.GetObject("linkExecutableControlItems.Appearance.Font");
			this.linkExecutableControlItems.Appearance.Options.UseFont = true;
			this.linkExecutableControlItems.Cursor = Cursors.Hand;
			resources.ApplyResources(this.linkExecutableControlItems, "linkExecutableControlItems");
			this.linkExecutableControlItems.Name = "linkExecutableControlItems";
			this.linkExecutableControlItems.StyleController = this.layoutControl1;
			this.linkExecutableControlItems.HyperlinkClick += new HyperlinkClickEventHandler(this.linkExecutableControl_HyperlinkClick);
			this.labelExecutableControlItems.Appearance.BackColor = (Color)resources.GetObject("labelExecutableControlItems.Appearance.BackColor");
			this.labelExecutableControlItems.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelExecutableControlItems.Appearance.Font");
			this.labelExecutableControlItems.Appearance.Options.UseBackColor = true;
			this.labelExecutableControlItems.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.labelExecutableControlItems, "labelExecutableControlItems");
			this.labelExecutableControlItems.Name = "labelExecutableControlItems";
			this.labelExecutableControlItems.StyleController = this.layoutControl1;
			this.pbTrustedVendors.Cursor = Cursors.Default;
			this.pbTrustedVendors.EditValue = AMConsole.Properties.Resources.Active_manage_trusted_vendors_32;
			resources.ApplyResources(this.pbTrustedVendors, "pbTrustedVendors");
			this.pbTrustedVendors.Name = "pbTrustedVendors";
			this.pbTrustedVendors.Properties.Appearance.BackColor = (Color)resources.GetObject("pbTrustedVendors.Properties.Appearance.BackColor");
			this.pbTrustedVendors.Properties.Appearance.Options.UseBackColor = true;
			this.pbTrustedVendors.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pbTrustedVendors.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pbTrustedVendors.StyleController = this.layoutControl1;
			this.linkTrustedVendors.Appearance.Font = (System.Drawing.Font)resources.GetObject("linkTrustedVendors.Appearance.Font");
			this.linkTrustedVendors.Appearance.Options.UseFont = true;
			this.linkTrustedVendors.Cursor = Cursors.Hand;
			resources.ApplyResources(this.linkTrustedVendors, "linkTrustedVendors");
			this.linkTrustedVendors.Name = "linkTrustedVendors";
			this.linkTrustedVendors.StyleController = this.layoutControl1;
			this.linkTrustedVendors.HyperlinkClick += new HyperlinkClickEventHandler(this.linkTrustedVendors_HyperlinkClick);
			this.labelTrustedVendors.Appearance.BackColor = (Color)resources.GetObject("labelTrustedVendors.Appearance.BackColor");
			this.labelTrustedVendors.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelTrustedVendors.Appearance.Font");
			this.labelTrustedVendors.Appearance.Options.UseBackColor = true;
			this.labelTrustedVendors.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.labelTrustedVendors, "labelTrustedVendors");
			this.labelTrustedVendors.Name = "labelTrustedVendors";
			this.labelTrustedVendors.StyleController = this.layoutControl1;
			this.pbBrowserControl.Cursor = Cursors.Default;
			this.pbBrowserControl.EditValue = AMConsole.Properties.Resources.Active_manage_browser_control_32;
			resources.ApplyResources(this.pbBrowserControl, "pbBrowserControl");
			this.pbBrowserControl.Name = "pbBrowserControl";
			this.pbBrowserControl.Properties.Appearance.BackColor = (Color)resources.GetObject("pbBrowserControl.Properties.Appearance.BackColor");
			this.pbBrowserControl.Properties.Appearance.Options.UseBackColor = true;
			this.pbBrowserControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pbBrowserControl.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.pbBrowserControl.StyleController = this.layoutControl1;
			this.linkBrowserControl.Appearance.Font = (System.Drawing.Font)resources.GetObject("linkBrowserControl.Appearance.Font");
			this.linkBrowserControl.Appearance.Options.UseFont = true;
			this.linkBrowserControl.Cursor = Cursors.Hand;
			resources.ApplyResources(this.linkBrowserControl, "linkBrowserControl");
			this.linkBrowserControl.Name = "linkBrowserControl";
			this.linkBrowserControl.StyleController = this.layoutControl1;
			this.linkBrowserControl.HyperlinkClick += new HyperlinkClickEventHandler(this.linkBrowserControl_HyperlinkClick);
			this.labelBrowserControl.Appearance.BackColor = (Color)resources.GetObject("labelBrowserControl.Appearance.BackColor");
			this.labelBrowserControl.Appearance.Font = (System.Drawing.Font)resources.GetObject("labelBrowserControl.Appearance.Font");
			this.labelBrowserControl.Appearance.Options.UseBackColor = true;
			this.labelBrowserControl.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.labelBrowserControl, "labelBrowserControl");
			this.labelBrowserControl.Name = "labelBrowserControl";
			this.labelBrowserControl.StyleController = this.layoutControl1;
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			DevExpress.XtraLayout.BaseLayoutItem[] items = new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutCGBanner, this.layoutCGPanelOptions, this.layoutCGLinks };
			this.layoutControlGroup1.Items.AddRange(items);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new Size(586, 442);
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.TextVisible = false;
			this.layoutCGBanner.GroupBordersVisible = false;
			DevExpress.XtraLayout.BaseLayoutItem[] itemArray = new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem17 };
			this.layoutCGBanner.Items.AddRange(itemArray);
			this.layoutCGBanner.Location = new Point(0, 0);
			this.layoutCGBanner.Name = "layoutCGBanner";
			this.layoutCGBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutCGBanner.Size = new Size(586, 83);
			this.layoutCGBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			resources.ApplyResources(this.layoutCGBanner, "layoutCGBanner");
			this.layoutCGBanner.TextVisible = false;
			this.layoutControlItem17.Control = this.viewBanner;
			this.layoutControlItem17.Location = new Point(0, 0);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new Size(586, 83);
			resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
			this.layoutControlItem17.TextSize = new Size(0, 0);
			this.layoutControlItem17.TextVisible = false;
			DevExpress.XtraLayout.BaseLayoutItem[] baseLayoutItemArray = new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem16 };
			this.layoutCGPanelOptions.Items.AddRange(baseLayoutItemArray);
			this.layoutCGPanelOptions.Location = new Point(0, 83);
			this.layoutCGPanelOptions.Name = "layoutCGPanelOptions";
			this.layoutCGPanelOptions.Size = new Size(586, 107);
			resources.ApplyResources(this.layoutCGPanelOptions, "layoutCGPanelOptions");
			this.layoutCGPanelOptions.TextVisible = false;
			this.layoutControlItem16.Control = this.panelRuleOptions;
			this.layoutControlItem16.Location = new Point(0, 0);
			this.layoutControlItem16.Name = "layoutControlItem16";
			this.layoutControlItem16.Size = new Size(562, 83);
			resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
			this.layoutControlItem16.TextSize = new Size(0, 0);
			this.layoutControlItem16.TextVisible = false;
			DevExpress.XtraLayout.BaseLayoutItem[] itemArray1 = new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutCGExecutableControlItems, this.layoutCGTrustedVendors, this.layoutCGUserPrivileges, this.layoutCGBrowserControl };
			this.layoutCGLinks.Items.AddRange(itemArray1);
			this.layoutCGLinks.Location = new Point(0, 190);
			this.layoutCGLinks.Name = "layoutCGLinks";
			this.layoutCGLinks.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutCGLinks.Size = new Size(586, 252);
			this.layoutCGLinks.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			resources.ApplyResources(this.layoutCGLinks, "layoutCGLinks");
			this.layoutCGLinks.TextVisible = false;
			resources.ApplyResources(this.layoutCGExecutableControlItems, "layoutCGExecutableControlItems");
			this.layoutCGExecutableControlItems.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutCGExecutableControlItems.GroupBordersVisible = false;
			DevExpress.XtraLayout.BaseLayoutItem[] baseLayoutItemArray1 = new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem4, this.layoutControlItem5, this.layoutControlItem6 };
			this.layoutCGExecutableControlItems.Items.AddRange(baseLayoutItemArray1);
			this.layoutCGExecutableControlItems.Location = new Point(0, 0);
			this.layoutCGExecutableControlItems.Name = "layoutCGExecutableControlItems";
			this.layoutCGExecutableControlItems.Padding = new DevExpress.XtraLayout.Utils.Padding(9, 9, 9, 9);
			this.layoutCGExecutableControlItems.Size = new Size(584, 61);
			this.layoutCGExecutableControlItems.TextVisible = false;
			this.layoutControlItem4.Control = this.pbAllowedItems;
			resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
			this.layoutControlItem4.Location = new Point(0, 0);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
			this.layoutControlItem4.Size = new Size(50, 39);
			this.layoutControlItem4.TextSize = new Size(0, 0);
			this.layoutControlItem4.TextVisible = false;
			this.layoutControlItem5.Control = this.linkExecutableControlItems;
			resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
			this.layoutControlItem5.Location = new Point(50, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Size = new Size(512, 18);
			this.layoutControlItem5.TextSize = new Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			this.layoutControlItem6.Control = this.labelExecutableControlItems;
			resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
			this.layoutControlItem6.Location = new Point(50, 18);
			this.layoutControlItem6.Name = "layoutControlItem6";
			this.layoutControlItem6.Size = new Size(512, 21);
			this.layoutControlItem6.TextSize = new Size(0, 0);
			this.layoutControlItem6.TextVisible = false;
			resources.ApplyResources(this.layoutCGTrustedVendors, "layoutCGTrustedVendors");
			this.layoutCGTrustedVendors.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutCGTrustedVendors.GroupBordersVisible = false;
			DevExpress.XtraLayout.BaseLayoutItem[] itemArray2 = new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem10, this.layoutControlItem11, this.layoutControlItem12 };
			this.layoutCGTrustedVendors.Items.AddRange(itemArray2);
			this.layoutCGTrustedVendors.Location = new Point(0, 61);
			this.layoutCGTrustedVendors.Name = "layoutCGTrustedVendors";
			this.layoutCGTrustedVendors.Size = new Size(584, 63);
			this.layoutCGTrustedVendors.TextVisible = false;
			this.layoutControlItem10.Control = this.pbTrustedVendors;
			resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
			this.layoutControlItem10.Location = new Point(0, 0);
			this.layoutControlItem10.Name = "layoutControlItem10";
			this.layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
			this.layoutControlItem10.Size = new Size(50, 39);
			this.layoutControlItem10.TextSize = new Size(0, 0);
			this.layoutControlItem10.TextVisible = false;
			this.layoutControlItem11.Control = this.linkTrustedVendors;
			resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
			this.layoutControlItem11.Location = new Point(50, 0);
			this.layoutControlItem11.Name = "layoutControlItem11";
			this.layoutControlItem11.Size = new Size(510, 18);
			this.layoutControlItem11.TextSize = new Size(0, 0);
			this.layoutControlItem11.TextVisible = false;
			this.layoutControlItem12.Control = this.labelTrustedVendors;
			resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
			this.layoutControlItem12.Location = new Point(50, 18);
			this.layoutControlItem12.Name = "layoutControlItem12";
			this.layoutControlItem12.Size = new Size(510, 21);
			this.layoutControlItem12.TextSize = new Size(0, 0);
			this.layoutControlItem12.TextVisible = false;
			this.layoutCGUserPrivileges.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutCGUserPrivileges.GroupBordersVisible = false;
			DevExpress.XtraLayout.BaseLayoutItem[] items1 = new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem3, this.layoutControlItem2 };
			this.layoutCGUserPrivileges.Items.AddRange(items1);
			this.layoutCGUserPrivileges.Location = new Point(0, 124);
			this.layoutCGUserPrivileges.Name = "layoutCGUserPrivileges";
			this.layoutCGUserPrivileges.Size = new Size(584, 63);
			resources.ApplyResources(this.layoutCGUserPrivileges, "layoutCGUserPrivileges");
			this.layoutCGUserPrivileges.TextVisible = false;
			this.layoutControlItem1.Control = this.pbUserPrivileges;
			this.layoutControlItem1.FillControlToClientArea = false;
			this.layoutControlItem1.Location = new Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
			this.layoutControlItem1.Size = new Size(50, 39);
			resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
			this.layoutControlItem1.TextSize = new Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			this.layoutControlItem3.Control = this.linkUserPrivileges;
			this.layoutControlItem3.Location = new Point(50, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new Size(510, 18);
			resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
			this.layoutControlItem3.TextSize = new Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			this.layoutControlItem2.Control = this.labelUserPrivileges;
			this.layoutControlItem2.FillControlToClientArea = false;
			this.layoutControlItem2.Location = new Point(50, 18);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new Size(510, 21);
			resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
			this.layoutControlItem2.TextSize = new Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			resources.ApplyResources(this.layoutCGBrowserControl, "layoutCGBrowserControl");
			this.layoutCGBrowserControl.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutCGBrowserControl.GroupBordersVisible = false;
			DevExpress.XtraLayout.BaseLayoutItem[] itemArray3 = new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem13, this.layoutControlItem14, this.layoutControlItem15 };
			this.layoutCGBrowserControl.Items.AddRange(itemArray3);
			this.layoutCGBrowserControl.Location = new Point(0, 187);
			this.layoutCGBrowserControl.Name = "layoutCGBrowserControl";
			this.layoutCGBrowserControl.Size = new Size(584, 63);
			this.layoutCGBrowserControl.TextVisible = false;
			this.layoutControlItem13.Control = this.pbBrowserControl;
			resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
			this.layoutControlItem13.Location = new Point(0, 0);
			this.layoutControlItem13.Name = "layoutControlItem13";
			this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
			this.layoutControlItem13.Size = new Size(50, 39);
			this.layoutControlItem13.TextSize = new Size(0, 0);
			this.layoutControlItem13.TextVisible = false;
			this.layoutControlItem14.Control = this.linkBrowserControl;
			resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
			this.layoutControlItem14.Location = new Point(50, 0);
			this.layoutControlItem14.Name = "layoutControlItem14";
			this.layoutControlItem14.Size = new Size(510, 18);
			this.layoutControlItem14.TextSize = new Size(0, 0);
			this.layoutControlItem14.TextVisible = false;
			this.layoutControlItem15.Control = this.labelBrowserControl;
			resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
			this.layoutControlItem15.Location = new Point(50, 18);
			this.layoutControlItem15.Name = "layoutControlItem15";
			this.layoutControlItem15.Size = new Size(510, 21);
			this.layoutControlItem15.TextSize = new Size(0, 0);
			this.layoutControlItem15.TextVisible = false;
			base.Appearance.BackColor = (Color)resources.GetObject("AMConfigIndividualUserDataView.Appearance.BackColor");
			base.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.layoutControl1);
			base.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			base.Name = "AMConfigIndividualUserDataView";
			((ISupportInitialize)this.sharedRulesGridControl).EndInit();
			((ISupportInitialize)this.mainGridView).EndInit();
			((ISupportInitialize)this.panelRuleOptions).EndInit();
			this.panelRuleOptions.ResumeLayout(false);
			((ISupportInitialize)this.xtraTabControlRuleOptions).EndInit();
			this.xtraTabControlRuleOptions.ResumeLayout(false);
			this.tabControlRuleOptions.ResumeLayout(false);
			this.tabControlRuleOptions.PerformLayout();
			((ISupportInitialize)this.layoutControl1).EndInit();
			this.layoutControl1.ResumeLayout(false);
			this.layoutControl1.PerformLayout();
			((ISupportInitialize)this.pbUserPrivileges.Properties).EndInit();
			((ISupportInitialize)this.pbAllowedItems.Properties).EndInit();
			((ISupportInitialize)this.pbTrustedVendors.Properties).EndInit();
			((ISupportInitialize)this.pbBrowserControl.Properties).EndInit();
			((ISupportInitialize)this.layoutControlGroup1).EndInit();
			((ISupportInitialize)this.layoutCGBanner).EndInit();
			((ISupportInitialize)this.layoutControlItem17).EndInit();
			((ISupportInitialize)this.layoutCGPanelOptions).EndInit();
			((ISupportInitialize)this.layoutControlItem16).EndInit();
			((ISupportInitialize)this.layoutCGLinks).EndInit();
			((ISupportInitialize)this.layoutCGExecutableControlItems).EndInit();
			((ISupportInitialize)this.layoutControlItem4).EndInit();
			((ISupportInitialize)this.layoutControlItem5).EndInit();
			((ISupportInitialize)this.layoutControlItem6).EndInit();
			((ISupportInitialize)this.layoutCGTrustedVendors).EndInit();
			((ISupportInitialize)this.layoutControlItem10).EndInit();
			((ISupportInitialize)this.layoutControlItem11).EndInit();
			((ISupportInitialize)this.layoutControlItem12).EndInit();
			((ISupportInitialize)this.layoutCGUserPrivileges).EndInit();
			((ISupportInitialize)this.layoutControlItem1).EndInit();
			((ISupportInitialize)this.layoutControlItem3).EndInit();
			((ISupportInitialize)this.layoutControlItem2).EndInit();
			((ISupportInitialize)this.layoutCGBrowserControl).EndInit();
			((ISupportInitialize)this.layoutControlItem13).EndInit();
			((ISupportInitialize)this.layoutControlItem14).EndInit();
			((ISupportInitialize)this.layoutControlItem15).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
