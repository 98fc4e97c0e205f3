namespace AMConsole.Views
{
    partial class AMConfigProcessRuleDataView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigProcessRuleDataView));
            this.processRulesGridControl = new DevExpress.XtraGrid.GridControl();
            this.mainGridView = new GridViewCustomized();
            this.columnDeviceRuleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnSecurityLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SecurityLevelImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.AMConfigProcessRuleDataViewlayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            this.processRulesGridControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.processRulesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigProcessRuleDataViewlayoutControl)).BeginInit();
            this.AMConfigProcessRuleDataViewlayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.processRulesGridControlitem)).BeginInit();
            this.SuspendLayout();
            // 
            // processRulesGridControl
            // 
            resources.ApplyResources(this.processRulesGridControl, "processRulesGridControl");
            this.processRulesGridControl.MainView = this.mainGridView;
            this.processRulesGridControl.Name = "processRulesGridControl";
            this.processRulesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SecurityLevelImageComboBox,
            this.repositoryItemCheckEdit1});
            this.processRulesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainGridView});
            // 
            // mainGridView
            // 
            this.mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnDeviceRuleName,
            this.columnSecurityLevel});
            this.mainGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.mainGridView.GridControl = this.processRulesGridControl;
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
            // columnDeviceRuleName
            // 
            resources.ApplyResources(this.columnDeviceRuleName, "columnDeviceRuleName");
            this.columnDeviceRuleName.FieldName = "Name";
            this.columnDeviceRuleName.Name = "columnDeviceRuleName";
            // 
            // columnSecurityLevel
            // 
            resources.ApplyResources(this.columnSecurityLevel, "columnSecurityLevel");
            this.columnSecurityLevel.ColumnEdit = this.SecurityLevelImageComboBox;
            this.columnSecurityLevel.FieldName = "Temp3";
            this.columnSecurityLevel.Name = "columnSecurityLevel";
            this.columnSecurityLevel.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // SecurityLevelImageComboBox
            // 
            resources.ApplyResources(this.SecurityLevelImageComboBox, "SecurityLevelImageComboBox");
            this.SecurityLevelImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SecurityLevelImageComboBox.Buttons"))))});
            this.SecurityLevelImageComboBox.Name = "SecurityLevelImageComboBox";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // viewBanner
            // 
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // AMConfigProcessRuleDataViewlayoutControl
            // 
            resources.ApplyResources(this.AMConfigProcessRuleDataViewlayoutControl, "AMConfigProcessRuleDataViewlayoutControl");
            this.AMConfigProcessRuleDataViewlayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AMConfigProcessRuleDataViewlayoutControl.Controls.Add(this.viewBanner);
            this.AMConfigProcessRuleDataViewlayoutControl.Controls.Add(this.processRulesGridControl);
            this.AMConfigProcessRuleDataViewlayoutControl.Name = "AMConfigProcessRuleDataViewlayoutControl";
            this.AMConfigProcessRuleDataViewlayoutControl.Root = this.layoutControlGroupView;
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.AllowCustomizeChildren = false;
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.V10ViewBanneritem,
            this.processRulesGridControlitem});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.ShowInCustomizationForm = false;
            this.layoutControlGroupView.Size = new System.Drawing.Size(407, 371);
            resources.ApplyResources(this.layoutControlGroupView, "layoutControlGroupView");
            this.layoutControlGroupView.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            this.V10ViewBanneritem.Control = this.viewBanner;
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.V10ViewBanneritem.ShowInCustomizationForm = false;
            this.V10ViewBanneritem.Size = new System.Drawing.Size(407, 79);
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            // 
            // processRulesGridControlitem
            // 
            this.processRulesGridControlitem.Control = this.processRulesGridControl;
            this.processRulesGridControlitem.Location = new System.Drawing.Point(0, 79);
            this.processRulesGridControlitem.Name = "processRulesGridControlitem";
            this.processRulesGridControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.processRulesGridControlitem.ShowInCustomizationForm = false;
            this.processRulesGridControlitem.Size = new System.Drawing.Size(407, 292);
            this.processRulesGridControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.processRulesGridControlitem.TextVisible = false;
            // 
            // AMConfigProcessRuleDataView
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AMConfigProcessRuleDataView.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMConfigProcessRuleDataViewlayoutControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.Name = "AMConfigProcessRuleDataView";
            ((System.ComponentModel.ISupportInitialize)(this.processRulesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityLevelImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigProcessRuleDataViewlayoutControl)).EndInit();
            this.AMConfigProcessRuleDataViewlayoutControl.ResumeLayout(false);
            this.AMConfigProcessRuleDataViewlayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.processRulesGridControlitem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl processRulesGridControl;
        private DevExpress.XtraGrid.Columns.GridColumn columnDeviceRuleName;
        private DevExpress.XtraGrid.Columns.GridColumn columnSecurityLevel;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox SecurityLevelImageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraLayout.LayoutControl AMConfigProcessRuleDataViewlayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupView;
        private DevExpress.XtraLayout.LayoutControlItem V10ViewBanneritem;
        private DevExpress.XtraLayout.LayoutControlItem processRulesGridControlitem;
    }
}
