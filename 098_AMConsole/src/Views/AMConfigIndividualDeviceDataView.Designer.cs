namespace AMConsole.Views
{
    partial class AMConfigIndividualDeviceDataView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigIndividualDeviceDataView));
            this.devicesGridControl = new DevExpress.XtraGrid.GridControl();
            this.devicesMainView = new AMConsole.Views.GridViewCustomized();
            this.colHostNameIPAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnDeviceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryDeviceTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colRuleItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DeviceTypeRadioGroup = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.toolTipController = new DevExpress.Utils.ToolTipController();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.panelRuleOptions = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControlRuleOptions = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPagePolicyChangeRequest = new DevExpress.XtraTab.XtraTabPage();
            this.amConfigPolicyChangeRequestView = new AMConsole.Views.AMConfigPolicyChangeRequestView();
            this.AMConfigIndividualDeviceDataViewLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupBanner = new DevExpress.XtraLayout.LayoutControlGroup();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupPanel = new DevExpress.XtraLayout.LayoutControlGroup();
            this.panelRuleOptionsitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupGrid = new DevExpress.XtraLayout.LayoutControlGroup();
            this.devicesGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.devicesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicesMainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDeviceTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceTypeRadioGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRuleOptions)).BeginInit();
            this.panelRuleOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlRuleOptions)).BeginInit();
            this.xtraTabControlRuleOptions.SuspendLayout();
            this.xtraTabPagePolicyChangeRequest.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigIndividualDeviceDataViewLayoutControl)).BeginInit();
            this.AMConfigIndividualDeviceDataViewLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRuleOptionsitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicesGridControlitem)).BeginInit();
            this.SuspendLayout();
            // 
            // devicesGridControl
            // 
            resources.ApplyResources(this.devicesGridControl, "devicesGridControl");
            this.devicesGridControl.MainView = this.devicesMainView;
            this.devicesGridControl.Name = "devicesGridControl";
            this.devicesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.DeviceTypeRadioGroup,
            this.repositoryDeviceTypeComboBox});
            this.devicesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.devicesMainView});
            // 
            // devicesMainView
            // 
            this.devicesMainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colHostNameIPAddress,
            this.columnDeviceType,
            this.colRuleItemType});
            this.devicesMainView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.devicesMainView.GridControl = this.devicesGridControl;
            this.devicesMainView.GroupCount = 1;
            this.devicesMainView.Name = "devicesMainView";
            this.devicesMainView.OptionsBehavior.AutoExpandAllGroups = true;
            this.devicesMainView.OptionsCustomization.AllowFilter = false;
            this.devicesMainView.OptionsCustomization.AllowGroup = false;
            this.devicesMainView.OptionsFind.AllowFindPanel = false;
            this.devicesMainView.OptionsNavigation.AutoFocusNewRow = true;
            this.devicesMainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.devicesMainView.OptionsSelection.MultiSelect = true;
            this.devicesMainView.OptionsView.ShowGroupPanel = false;
            this.devicesMainView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.devicesMainView.OptionsView.ShowIndicator = false;
            this.devicesMainView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.devicesMainView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colRuleItemType, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colHostNameIPAddress
            // 
            resources.ApplyResources(this.colHostNameIPAddress, "colHostNameIPAddress");
            this.colHostNameIPAddress.FieldName = "temp8";
            this.colHostNameIPAddress.Name = "colHostNameIPAddress";
            this.colHostNameIPAddress.OptionsColumn.AllowEdit = false;
            this.colHostNameIPAddress.OptionsColumn.ReadOnly = true;
            this.colHostNameIPAddress.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // columnDeviceType
            // 
            resources.ApplyResources(this.columnDeviceType, "columnDeviceType");
            this.columnDeviceType.ColumnEdit = this.repositoryDeviceTypeComboBox;
            this.columnDeviceType.FieldName = "temp6";
            this.columnDeviceType.Name = "columnDeviceType";
            this.columnDeviceType.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.columnDeviceType.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // repositoryDeviceTypeComboBox
            // 
            resources.ApplyResources(this.repositoryDeviceTypeComboBox, "repositoryDeviceTypeComboBox");
            this.repositoryDeviceTypeComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryDeviceTypeComboBox.Buttons"))))});
            this.repositoryDeviceTypeComboBox.Name = "repositoryDeviceTypeComboBox";
            // 
            // colRuleItemType
            // 
            resources.ApplyResources(this.colRuleItemType, "colRuleItemType");
            this.colRuleItemType.FieldName = "RuleItemType";
            this.colRuleItemType.Name = "colRuleItemType";
            this.colRuleItemType.OptionsColumn.AllowEdit = false;
            this.colRuleItemType.OptionsColumn.ReadOnly = true;
            this.colRuleItemType.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // DeviceTypeRadioGroup
            // 
            this.DeviceTypeRadioGroup.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("DeviceTypeRadioGroup.Items"), resources.GetString("DeviceTypeRadioGroup.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("DeviceTypeRadioGroup.Items2"), resources.GetString("DeviceTypeRadioGroup.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("DeviceTypeRadioGroup.Items4"), resources.GetString("DeviceTypeRadioGroup.Items5"))});
            this.DeviceTypeRadioGroup.Name = "DeviceTypeRadioGroup";
            this.DeviceTypeRadioGroup.EditValueChanged += new System.EventHandler(this.DeviceTypeRadioGroup_EditValueChanged);
            // 
            // viewBanner
            // 
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // panelRuleOptions
            // 
            this.panelRuleOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelRuleOptions.Controls.Add(this.xtraTabControlRuleOptions);
            resources.ApplyResources(this.panelRuleOptions, "panelRuleOptions");
            this.panelRuleOptions.Name = "panelRuleOptions";
            // 
            // xtraTabControlRuleOptions
            // 
            resources.ApplyResources(this.xtraTabControlRuleOptions, "xtraTabControlRuleOptions");
            this.xtraTabControlRuleOptions.Name = "xtraTabControlRuleOptions";
            this.xtraTabControlRuleOptions.SelectedTabPage = this.xtraTabPagePolicyChangeRequest;
            this.xtraTabControlRuleOptions.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPagePolicyChangeRequest});
            // 
            // xtraTabPagePolicyChangeRequest
            // 
            this.xtraTabPagePolicyChangeRequest.Controls.Add(this.amConfigPolicyChangeRequestView);
            this.xtraTabPagePolicyChangeRequest.Name = "xtraTabPagePolicyChangeRequest";
            resources.ApplyResources(this.xtraTabPagePolicyChangeRequest, "xtraTabPagePolicyChangeRequest");
            // 
            // amConfigPolicyChangeRequestView
            // 
            resources.ApplyResources(this.amConfigPolicyChangeRequestView, "amConfigPolicyChangeRequestView");
            this.amConfigPolicyChangeRequestView.Name = "amConfigPolicyChangeRequestView";
            // 
            // AMConfigIndividualDeviceDataViewLayoutControl
            // 
            resources.ApplyResources(this.AMConfigIndividualDeviceDataViewLayoutControl, "AMConfigIndividualDeviceDataViewLayoutControl");
            this.AMConfigIndividualDeviceDataViewLayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AMConfigIndividualDeviceDataViewLayoutControl.Controls.Add(this.devicesGridControl);
            this.AMConfigIndividualDeviceDataViewLayoutControl.Controls.Add(this.panelRuleOptions);
            this.AMConfigIndividualDeviceDataViewLayoutControl.Controls.Add(this.viewBanner);
            this.AMConfigIndividualDeviceDataViewLayoutControl.Name = "AMConfigIndividualDeviceDataViewLayoutControl";
            this.AMConfigIndividualDeviceDataViewLayoutControl.Root = this.layoutControlGroupView;
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.AllowCustomizeChildren = false;
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupBanner,
            this.layoutControlGroupPanel,
            this.layoutControlGroupGrid});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.ShowInCustomizationForm = false;
            this.layoutControlGroupView.Size = new System.Drawing.Size(513, 498);
            this.layoutControlGroupView.TextVisible = false;
            // 
            // layoutControlGroupBanner
            // 
            this.layoutControlGroupBanner.AllowCustomizeChildren = false;
            this.layoutControlGroupBanner.GroupBordersVisible = false;
            this.layoutControlGroupBanner.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.V10ViewBanneritem});
            this.layoutControlGroupBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBanner.Name = "layoutControlGroupBanner";
            this.layoutControlGroupBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupBanner.ShowInCustomizationForm = false;
            this.layoutControlGroupBanner.Size = new System.Drawing.Size(513, 79);
            this.layoutControlGroupBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.layoutControlGroupBanner, "layoutControlGroupBanner");
            this.layoutControlGroupBanner.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            this.V10ViewBanneritem.Control = this.viewBanner;
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.V10ViewBanneritem.ShowInCustomizationForm = false;
            this.V10ViewBanneritem.Size = new System.Drawing.Size(513, 79);
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            // 
            // layoutControlGroupPanel
            // 
            this.layoutControlGroupPanel.AllowCustomizeChildren = false;
            this.layoutControlGroupPanel.GroupBordersVisible = false;
            this.layoutControlGroupPanel.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.panelRuleOptionsitem});
            this.layoutControlGroupPanel.Location = new System.Drawing.Point(0, 79);
            this.layoutControlGroupPanel.Name = "layoutControlGroupPanel";
            this.layoutControlGroupPanel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupPanel.ShowInCustomizationForm = false;
            this.layoutControlGroupPanel.Size = new System.Drawing.Size(513, 179);
            this.layoutControlGroupPanel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.layoutControlGroupPanel, "layoutControlGroupPanel");
            this.layoutControlGroupPanel.TextVisible = false;
            // 
            // panelRuleOptionsitem
            // 
            this.panelRuleOptionsitem.Control = this.panelRuleOptions;
            this.panelRuleOptionsitem.Location = new System.Drawing.Point(0, 0);
            this.panelRuleOptionsitem.Name = "panelRuleOptionsitem";
            this.panelRuleOptionsitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.panelRuleOptionsitem.ShowInCustomizationForm = false;
            this.panelRuleOptionsitem.Size = new System.Drawing.Size(513, 179);
            this.panelRuleOptionsitem.TextSize = new System.Drawing.Size(0, 0);
            this.panelRuleOptionsitem.TextVisible = false;
            // 
            // layoutControlGroupGrid
            // 
            this.layoutControlGroupGrid.AllowCustomizeChildren = false;
            this.layoutControlGroupGrid.GroupBordersVisible = false;
            this.layoutControlGroupGrid.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.devicesGridControlitem});
            this.layoutControlGroupGrid.Location = new System.Drawing.Point(0, 258);
            this.layoutControlGroupGrid.Name = "layoutControlGroupGrid";
            this.layoutControlGroupGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupGrid.Size = new System.Drawing.Size(513, 240);
            this.layoutControlGroupGrid.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.layoutControlGroupGrid, "layoutControlGroupGrid");
            this.layoutControlGroupGrid.TextVisible = false;
            // 
            // devicesGridControlitem
            // 
            this.devicesGridControlitem.Control = this.devicesGridControl;
            this.devicesGridControlitem.Location = new System.Drawing.Point(0, 0);
            this.devicesGridControlitem.Name = "devicesGridControlitem";
            this.devicesGridControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.devicesGridControlitem.ShowInCustomizationForm = false;
            this.devicesGridControlitem.Size = new System.Drawing.Size(513, 240);
            this.devicesGridControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.devicesGridControlitem.TextVisible = false;
            // 
            // AMConfigIndividualDeviceDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMConfigIndividualDeviceDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMConfigIndividualDeviceDataViewLayoutControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigIndividualDeviceDataView";
            ((System.ComponentModel.ISupportInitialize)(this.devicesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicesMainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDeviceTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DeviceTypeRadioGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRuleOptions)).EndInit();
            this.panelRuleOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlRuleOptions)).EndInit();
            this.xtraTabControlRuleOptions.ResumeLayout(false);
            this.xtraTabPagePolicyChangeRequest.ResumeLayout(false);
            this.xtraTabPagePolicyChangeRequest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigIndividualDeviceDataViewLayoutControl)).EndInit();
            this.AMConfigIndividualDeviceDataViewLayoutControl.ResumeLayout(false);
            this.AMConfigIndividualDeviceDataViewLayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelRuleOptionsitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicesGridControlitem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl devicesGridControl;
        private DevExpress.XtraGrid.Columns.GridColumn colHostNameIPAddress;
        private DevExpress.XtraGrid.Columns.GridColumn columnDeviceType;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup DeviceTypeRadioGroup;
        private GridViewCustomized devicesMainView;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn colRuleItemType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryDeviceTypeComboBox;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraEditors.PanelControl panelRuleOptions;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlRuleOptions;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePolicyChangeRequest;
        private AMConfigPolicyChangeRequestView amConfigPolicyChangeRequestView;
        private DevExpress.XtraLayout.LayoutControl AMConfigIndividualDeviceDataViewLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupView;
        private DevExpress.XtraLayout.LayoutControlItem devicesGridControlitem;
        private DevExpress.XtraLayout.LayoutControlItem panelRuleOptionsitem;
        private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBanner;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPanel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupGrid;
    }
}
