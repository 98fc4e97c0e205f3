namespace AMConsole.Views
{
    partial class AMConfigIndividualGroupDataView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigIndividualGroupDataView));
            this.sharedRulesGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new AMConsole.Views.GridViewCustomized();
            this.colUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblUserAccountsDesc = new System.Windows.Forms.Label();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.panelRuleOptions = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControlRuleOptions = new DevExpress.XtraTab.XtraTabControl();
            this.tabControlRuleOptions = new DevExpress.XtraTab.XtraTabPage();
            this.amConfigPolicyChangeRequestView = new AMConfigPolicyChangeRequestView();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.linkUserPrivileges = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.pbUserPrivileges = new DevExpress.XtraEditors.PictureEdit();
            this.labelUserPrivileges = new DevExpress.XtraEditors.LabelControl();
            this.pbExecutableControltems = new DevExpress.XtraEditors.PictureEdit();
            this.linkExecutableControlItems = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.labelExecutableControltems = new DevExpress.XtraEditors.LabelControl();
            this.pbTrustedVendors = new DevExpress.XtraEditors.PictureEdit();
            this.linkTrustedVendors = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.labelTrustedVendors = new DevExpress.XtraEditors.LabelControl();
            this.pbBrowserControl = new DevExpress.XtraEditors.PictureEdit();
            this.linkBrowserControl = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.labelBrowserControl = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.sharedRulesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRuleOptions)).BeginInit();
            this.panelRuleOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlRuleOptions)).BeginInit();
            this.xtraTabControlRuleOptions.SuspendLayout();
            this.tabControlRuleOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUserPrivileges.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExecutableControltems.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTrustedVendors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBrowserControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGPanelOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGLinks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGExecutableControlItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGTrustedVendors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGUserPrivileges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGBrowserControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
            this.SuspendLayout();
            // 
            // sharedRulesGridControl
            // 
            resources.ApplyResources(this.sharedRulesGridControl, "sharedRulesGridControl");
            this.sharedRulesGridControl.MainView = this.mainGridView;
            this.sharedRulesGridControl.Name = "sharedRulesGridControl";
            this.sharedRulesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUser,
            this.colSID});
            this.mainGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainGridView.GridControl = this.sharedRulesGridControl;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.OptionsCustomization.AllowGroup = false;
            this.mainGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.mainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainGridView.OptionsSelection.MultiSelect = true;
            this.mainGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.mainGridView.OptionsView.ShowGroupPanel = false;
            this.mainGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.mainGridView.OptionsView.ShowIndicator = false;
            this.mainGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colUser
            // 
            resources.ApplyResources(this.colUser, "colUser");
            this.colUser.FieldName = "DisplayName";
            this.colUser.Name = "colUser";
            this.colUser.OptionsColumn.AllowEdit = false;
            this.colUser.OptionsColumn.AllowShowHide = false;
            this.colUser.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // colSID
            // 
            resources.ApplyResources(this.colSID, "colSID");
            this.colSID.FieldName = "SID";
            this.colSID.Name = "colSID";
            this.colSID.OptionsColumn.AllowEdit = false;
            this.colSID.OptionsColumn.AllowShowHide = false;
            this.colSID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            // 
            // lblUserAccountsDesc
            // 
            resources.ApplyResources(this.lblUserAccountsDesc, "lblUserAccountsDesc");
            this.lblUserAccountsDesc.Name = "lblUserAccountsDesc";
            // 
            // viewBanner
            // 
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // panelRuleOptions
            // 
            resources.ApplyResources(this.panelRuleOptions, "panelRuleOptions");
            this.panelRuleOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRuleOptions.Controls.Add(this.xtraTabControlRuleOptions);
            this.panelRuleOptions.Name = "panelRuleOptions";
            // 
            // xtraTabControlRuleOptions
            // 
            resources.ApplyResources(this.xtraTabControlRuleOptions, "xtraTabControlRuleOptions");
            this.xtraTabControlRuleOptions.Name = "xtraTabControlRuleOptions";
            this.xtraTabControlRuleOptions.SelectedTabPage = this.tabControlRuleOptions;
            this.xtraTabControlRuleOptions.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabControlRuleOptions});
            // 
            // tabControlRuleOptions
            // 
            this.tabControlRuleOptions.Controls.Add(this.amConfigPolicyChangeRequestView);
            this.tabControlRuleOptions.Name = "tabControlRuleOptions";
            resources.ApplyResources(this.tabControlRuleOptions, "tabControlRuleOptions");
            // 
            // amConfigPolicyChangeRequestView
            // 
            resources.ApplyResources(this.amConfigPolicyChangeRequestView, "amConfigPolicyChangeRequestView");
            this.amConfigPolicyChangeRequestView.Name = "amConfigPolicyChangeRequestView";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.layoutControl1.BackColor = System.Drawing.Color.Transparent;
            this.layoutControl1.Controls.Add(this.panelRuleOptions);
            this.layoutControl1.Controls.Add(this.viewBanner);
            this.layoutControl1.Controls.Add(this.linkUserPrivileges);
            this.layoutControl1.Controls.Add(this.pbUserPrivileges);
            this.layoutControl1.Controls.Add(this.labelUserPrivileges);
            this.layoutControl1.Controls.Add(this.pbExecutableControltems);
            this.layoutControl1.Controls.Add(this.linkExecutableControlItems);
            this.layoutControl1.Controls.Add(this.labelExecutableControltems);
            this.layoutControl1.Controls.Add(this.pbTrustedVendors);
            this.layoutControl1.Controls.Add(this.linkTrustedVendors);
            this.layoutControl1.Controls.Add(this.labelTrustedVendors);
            this.layoutControl1.Controls.Add(this.pbBrowserControl);
            this.layoutControl1.Controls.Add(this.linkBrowserControl);
            this.layoutControl1.Controls.Add(this.labelBrowserControl);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3716, 375, 650, 928);
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // linkUserPrivileges
            // 
            this.linkUserPrivileges.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("linkUserPrivileges.Appearance.Font")));
            this.linkUserPrivileges.Appearance.Options.UseFont = true;
            this.linkUserPrivileges.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.linkUserPrivileges, "linkUserPrivileges");
            this.linkUserPrivileges.Name = "linkUserPrivileges";
            this.linkUserPrivileges.StyleController = this.layoutControl1;
            this.linkUserPrivileges.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(linkUserPrivileges_HyperlinkClick);
            // 
            // pbUserPrivileges
            // 
            this.pbUserPrivileges.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbUserPrivileges.EditValue = global::AMConsole.Properties.Resources.Active_manage_user_privileges_32;
            resources.ApplyResources(this.pbUserPrivileges, "pbUserPrivileges");
            this.pbUserPrivileges.Name = "pbUserPrivileges";
            this.pbUserPrivileges.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pbUserPrivileges.Properties.Appearance.BackColor")));
            this.pbUserPrivileges.Properties.Appearance.Options.UseBackColor = true;
            this.pbUserPrivileges.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pbUserPrivileges.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pbUserPrivileges.StyleController = this.layoutControl1;
            // 
            // labelUserPrivileges
            // 
            this.labelUserPrivileges.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelUserPrivileges.Appearance.BackColor")));
            this.labelUserPrivileges.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelUserPrivileges.Appearance.Font")));
            this.labelUserPrivileges.Appearance.Options.UseBackColor = true;
            this.labelUserPrivileges.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelUserPrivileges, "labelUserPrivileges");
            this.labelUserPrivileges.Name = "labelUserPrivileges";
            this.labelUserPrivileges.StyleController = this.layoutControl1;
            // 
            // pbExecutableControltems
            // 
            this.pbExecutableControltems.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbExecutableControltems.EditValue = global::AMConsole.Properties.Resources.Active_ExecutableControl_32;
            resources.ApplyResources(this.pbExecutableControltems, "pbExecutableControltems");
            this.pbExecutableControltems.Name = "pbExecutableControltems";
            this.pbExecutableControltems.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pbExecutableControltems.Properties.Appearance.BackColor")));
            this.pbExecutableControltems.Properties.Appearance.Options.UseBackColor = true;
            this.pbExecutableControltems.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pbExecutableControltems.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pbExecutableControltems.StyleController = this.layoutControl1;
            // 
            // linkExecutableControlItems
            // 
            this.linkExecutableControlItems.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("linkExecutableControlItems.Appearance.Font")));
            this.linkExecutableControlItems.Appearance.Options.UseFont = true;
            this.linkExecutableControlItems.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.linkExecutableControlItems, "linkExecutableControlItems");
            this.linkExecutableControlItems.Name = "linkExecutableControlItems";
            this.linkExecutableControlItems.StyleController = this.layoutControl1;
            this.linkExecutableControlItems.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.linkExecutableControlItems_HyperlinkClick);
            // 
            // labelExecutableControltems
            // 
            this.labelExecutableControltems.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelExecutableControltems.Appearance.BackColor")));
            this.labelExecutableControltems.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelExecutableControltems.Appearance.Font")));
            this.labelExecutableControltems.Appearance.Options.UseBackColor = true;
            this.labelExecutableControltems.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelExecutableControltems, "labelExecutableControltems");
            this.labelExecutableControltems.Name = "labelExecutableControltems";
            this.labelExecutableControltems.StyleController = this.layoutControl1;
            // 
            // pbTrustedVendors
            // 
            this.pbTrustedVendors.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbTrustedVendors.EditValue = global::AMConsole.Properties.Resources.Active_manage_trusted_vendors_32;
            resources.ApplyResources(this.pbTrustedVendors, "pbTrustedVendors");
            this.pbTrustedVendors.Name = "pbTrustedVendors";
            this.pbTrustedVendors.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pbTrustedVendors.Properties.Appearance.BackColor")));
            this.pbTrustedVendors.Properties.Appearance.Options.UseBackColor = true;
            this.pbTrustedVendors.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pbTrustedVendors.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pbTrustedVendors.StyleController = this.layoutControl1;
            // 
            // linkTrustedVendors
            // 
            this.linkTrustedVendors.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("linkTrustedVendors.Appearance.Font")));
            this.linkTrustedVendors.Appearance.Options.UseFont = true;
            this.linkTrustedVendors.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.linkTrustedVendors, "linkTrustedVendors");
            this.linkTrustedVendors.Name = "linkTrustedVendors";
            this.linkTrustedVendors.StyleController = this.layoutControl1;
            this.linkTrustedVendors.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.linkTrustedVendors_HyperlinkClick);
            // 
            // labelTrustedVendors
            // 
            this.labelTrustedVendors.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelTrustedVendors.Appearance.BackColor")));
            this.labelTrustedVendors.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelTrustedVendors.Appearance.Font")));
            this.labelTrustedVendors.Appearance.Options.UseBackColor = true;
            this.labelTrustedVendors.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelTrustedVendors, "labelTrustedVendors");
            this.labelTrustedVendors.Name = "labelTrustedVendors";
            this.labelTrustedVendors.StyleController = this.layoutControl1;
            // 
            // pbBrowserControl
            // 
            this.pbBrowserControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.pbBrowserControl.EditValue = global::AMConsole.Properties.Resources.Active_manage_browser_control_32;
            resources.ApplyResources(this.pbBrowserControl, "pbBrowserControl");
            this.pbBrowserControl.Name = "pbBrowserControl";
            this.pbBrowserControl.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pbBrowserControl.Properties.Appearance.BackColor")));
            this.pbBrowserControl.Properties.Appearance.Options.UseBackColor = true;
            this.pbBrowserControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pbBrowserControl.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pbBrowserControl.StyleController = this.layoutControl1;
            // 
            // linkBrowserControl
            // 
            this.linkBrowserControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("linkBrowserControl.Appearance.Font")));
            this.linkBrowserControl.Appearance.Options.UseFont = true;
            this.linkBrowserControl.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.linkBrowserControl, "linkBrowserControl");
            this.linkBrowserControl.Name = "linkBrowserControl";
            this.linkBrowserControl.StyleController = this.layoutControl1;
            this.linkBrowserControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.linkBrowserControl_HyperlinkClick);
            // 
            // labelBrowserControl
            // 
            this.labelBrowserControl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelBrowserControl.Appearance.BackColor")));
            this.labelBrowserControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelBrowserControl.Appearance.Font")));
            this.labelBrowserControl.Appearance.Options.UseBackColor = true;
            this.labelBrowserControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelBrowserControl, "labelBrowserControl");
            this.labelBrowserControl.Name = "labelBrowserControl";
            this.labelBrowserControl.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutCGBanner,
            this.layoutCGPanelOptions,
            this.layoutCGLinks});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(586, 464);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutCGBanner
            // 
            this.layoutCGBanner.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutCGBanner.GroupBordersVisible = false;
            this.layoutCGBanner.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem17});
            this.layoutCGBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutCGBanner.Name = "layoutCGBanner";
            this.layoutCGBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutCGBanner.Size = new System.Drawing.Size(586, 83);
            this.layoutCGBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.layoutCGBanner, "layoutCGBanner");
            this.layoutCGBanner.TextVisible = false;
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.viewBanner;
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(586, 83);
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // layoutCGPanelOptions
            // 
            this.layoutCGPanelOptions.AllowCustomizeChildren = false;
            this.layoutCGPanelOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16});
            this.layoutCGPanelOptions.Location = new System.Drawing.Point(0, 83);
            this.layoutCGPanelOptions.Name = "layoutCGPanelOptions";
            this.layoutCGPanelOptions.ShowInCustomizationForm = false;
            this.layoutCGPanelOptions.Size = new System.Drawing.Size(586, 129);
            resources.ApplyResources(this.layoutCGPanelOptions, "layoutCGPanelOptions");
            this.layoutCGPanelOptions.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.panelRuleOptions;
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem16.MaxSize = new System.Drawing.Size(0, 171);
            this.layoutControlItem16.MinSize = new System.Drawing.Size(1, 1);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.ShowInCustomizationForm = false;
            this.layoutControlItem16.Size = new System.Drawing.Size(562, 105);
            this.layoutControlItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutCGLinks
            // 
            this.layoutCGLinks.AllowCustomizeChildren = false;
            this.layoutCGLinks.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutCGExecutableControlItems,
            this.layoutCGTrustedVendors,
            this.layoutCGUserPrivileges,
            this.layoutCGBrowserControl});
            this.layoutCGLinks.Location = new System.Drawing.Point(0, 212);
            this.layoutCGLinks.Name = "layoutCGLinks";
            this.layoutCGLinks.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutCGLinks.ShowInCustomizationForm = false;
            this.layoutCGLinks.Size = new System.Drawing.Size(586, 252);
            this.layoutCGLinks.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.layoutCGLinks, "layoutCGLinks");
            this.layoutCGLinks.TextVisible = false;
            // 
            // layoutCGExecutableControlItems
            // 
            this.layoutCGExecutableControlItems.AllowCustomizeChildren = false;
            resources.ApplyResources(this.layoutCGExecutableControlItems, "layoutCGExecutableControlItems");
            this.layoutCGExecutableControlItems.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutCGExecutableControlItems.GroupBordersVisible = false;
            this.layoutCGExecutableControlItems.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6});
            this.layoutCGExecutableControlItems.Location = new System.Drawing.Point(0, 0);
            this.layoutCGExecutableControlItems.Name = "layoutCGExecutableControlItems";
            this.layoutCGExecutableControlItems.Padding = new DevExpress.XtraLayout.Utils.Padding(9, 9, 9, 9);
            this.layoutCGExecutableControlItems.ShowInCustomizationForm = false;
            this.layoutCGExecutableControlItems.Size = new System.Drawing.Size(584, 61);
            this.layoutCGExecutableControlItems.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.pbExecutableControltems;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
            this.layoutControlItem4.Size = new System.Drawing.Size(50, 39);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.linkExecutableControlItems;
            resources.ApplyResources(this.layoutControlItem5, "layoutControlItem5");
            this.layoutControlItem5.Location = new System.Drawing.Point(50, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(512, 18);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.labelExecutableControltems;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(50, 18);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(512, 21);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutCGTrustedVendors
            // 
            this.layoutCGTrustedVendors.AllowCustomizeChildren = false;
            resources.ApplyResources(this.layoutCGTrustedVendors, "layoutCGTrustedVendors");
            this.layoutCGTrustedVendors.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutCGTrustedVendors.GroupBordersVisible = false;
            this.layoutCGTrustedVendors.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12});
            this.layoutCGTrustedVendors.Location = new System.Drawing.Point(0, 61);
            this.layoutCGTrustedVendors.Name = "layoutCGTrustedVendors";
            this.layoutCGTrustedVendors.ShowInCustomizationForm = false;
            this.layoutCGTrustedVendors.Size = new System.Drawing.Size(584, 63);
            this.layoutCGTrustedVendors.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.pbTrustedVendors;
            resources.ApplyResources(this.layoutControlItem10, "layoutControlItem10");
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
            this.layoutControlItem10.Size = new System.Drawing.Size(50, 39);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.linkTrustedVendors;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(50, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(510, 18);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.labelTrustedVendors;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(50, 18);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(510, 21);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutCGUserPrivileges
            // 
            this.layoutCGUserPrivileges.AllowCustomizeChildren = false;
            this.layoutCGUserPrivileges.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutCGUserPrivileges.GroupBordersVisible = false;
            this.layoutCGUserPrivileges.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem2});
            this.layoutCGUserPrivileges.Location = new System.Drawing.Point(0, 124);
            this.layoutCGUserPrivileges.Name = "layoutCGUserPrivileges";
            this.layoutCGUserPrivileges.ShowInCustomizationForm = false;
            this.layoutCGUserPrivileges.Size = new System.Drawing.Size(584, 63);
            resources.ApplyResources(this.layoutCGUserPrivileges, "layoutCGUserPrivileges");
            this.layoutCGUserPrivileges.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.pbUserPrivileges;
            this.layoutControlItem1.FillControlToClientArea = false;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(50, 39);
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.linkUserPrivileges;
            this.layoutControlItem3.Location = new System.Drawing.Point(50, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(510, 18);
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.labelUserPrivileges;
            this.layoutControlItem2.FillControlToClientArea = false;
            this.layoutControlItem2.Location = new System.Drawing.Point(50, 18);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(510, 21);
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutCGBrowserControl
            // 
            this.layoutCGBrowserControl.AllowCustomizeChildren = false;
            resources.ApplyResources(this.layoutCGBrowserControl, "layoutCGBrowserControl");
            this.layoutCGBrowserControl.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutCGBrowserControl.GroupBordersVisible = false;
            this.layoutCGBrowserControl.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13,
            this.layoutControlItem14,
            this.layoutControlItem15});
            this.layoutCGBrowserControl.Location = new System.Drawing.Point(0, 187);
            this.layoutCGBrowserControl.Name = "layoutCGBrowserControl";
            this.layoutCGBrowserControl.ShowInCustomizationForm = false;
            this.layoutCGBrowserControl.Size = new System.Drawing.Size(584, 63);
            this.layoutCGBrowserControl.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.pbBrowserControl;
            resources.ApplyResources(this.layoutControlItem13, "layoutControlItem13");
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
            this.layoutControlItem13.ShowInCustomizationForm = false;
            this.layoutControlItem13.Size = new System.Drawing.Size(50, 39);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.linkBrowserControl;
            resources.ApplyResources(this.layoutControlItem14, "layoutControlItem14");
            this.layoutControlItem14.Location = new System.Drawing.Point(50, 0);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(510, 18);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.labelBrowserControl;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(50, 18);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(510, 21);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // AMConfigIndividualGroupDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMConfigIndividualGroupDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigIndividualGroupDataView";
            ((System.ComponentModel.ISupportInitialize)(this.sharedRulesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRuleOptions)).EndInit();
            this.panelRuleOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlRuleOptions)).EndInit();
            this.xtraTabControlRuleOptions.ResumeLayout(false);
            this.tabControlRuleOptions.ResumeLayout(false);
            this.tabControlRuleOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.layoutControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbUserPrivileges.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExecutableControltems.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTrustedVendors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBrowserControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGPanelOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGLinks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGExecutableControlItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGTrustedVendors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGUserPrivileges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutCGBrowserControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl sharedRulesGridControl;
        private AMConsole.Views.GridViewCustomized mainGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colUser;
        private DevExpress.XtraGrid.Columns.GridColumn colSID;
        private System.Windows.Forms.Label lblUserAccountsDesc;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraEditors.PanelControl panelRuleOptions;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlRuleOptions;
        private DevExpress.XtraTab.XtraTabPage tabControlRuleOptions;
        private AMConfigPolicyChangeRequestView amConfigPolicyChangeRequestView;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.PictureEdit pbUserPrivileges;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.HyperlinkLabelControl linkUserPrivileges;
        private DevExpress.XtraEditors.LabelControl labelUserPrivileges;
        private DevExpress.XtraLayout.LayoutControlGroup layoutCGUserPrivileges;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.PictureEdit pbExecutableControltems;
        private DevExpress.XtraEditors.HyperlinkLabelControl linkExecutableControlItems;
        private DevExpress.XtraEditors.LabelControl labelExecutableControltems;
        private DevExpress.XtraLayout.LayoutControlGroup layoutCGExecutableControlItems;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.PictureEdit pbTrustedVendors;
        private DevExpress.XtraEditors.HyperlinkLabelControl linkTrustedVendors;
        private DevExpress.XtraEditors.LabelControl labelTrustedVendors;
        private DevExpress.XtraLayout.LayoutControlGroup layoutCGTrustedVendors;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraEditors.PictureEdit pbBrowserControl;
        private DevExpress.XtraEditors.HyperlinkLabelControl linkBrowserControl;
        private DevExpress.XtraEditors.LabelControl labelBrowserControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutCGBrowserControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
        private DevExpress.XtraLayout.LayoutControlGroup layoutCGBanner;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
        private DevExpress.XtraLayout.LayoutControlGroup layoutCGPanelOptions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.LayoutControlGroup layoutCGLinks;

    }
}
