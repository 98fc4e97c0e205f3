using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using UIFramework.Ribbons.Command;

namespace AMConsole.Views
{
    partial class AMConfigurationSettingsEventFilteringView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigurationSettingsEventFilteringView));
            this.lcAMConfigurationSettingsEventFilteringView = new DevExpress.XtraLayout.LayoutControl();
            this.gridEventFiltering = new DevExpress.XtraGrid.GridControl();
            this.gridViewEventFiltering = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column9000 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9000 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.column9001 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9001 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.column9002 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9002 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.column9003 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9003 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.column9004 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9004 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.column9005 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9005 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.column9006 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9006 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.column9007 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9007 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.column9015 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit9015 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController();
            this.checkEnableFiltering = new DevExpress.XtraEditors.CheckEdit();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.lcGroupMainView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcItemViewBanner = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckEnableFiltering = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGridEventFiltering = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcAMConfigurationSettingsEventFilteringView)).BeginInit();
            this.lcAMConfigurationSettingsEventFilteringView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEventFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEventFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9000)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9001)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9002)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9003)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9004)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9005)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9006)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9007)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9015)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableFiltering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemViewBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckEnableFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridEventFiltering)).BeginInit();
            this.SuspendLayout();
            // 
            // lcAMConfigurationSettingsEventFilteringView
            // 
            this.lcAMConfigurationSettingsEventFilteringView.AllowCustomization = false;
            this.lcAMConfigurationSettingsEventFilteringView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.lcAMConfigurationSettingsEventFilteringView.Controls.Add(this.gridEventFiltering);
            this.lcAMConfigurationSettingsEventFilteringView.Controls.Add(this.checkEnableFiltering);
            this.lcAMConfigurationSettingsEventFilteringView.Controls.Add(this.viewBanner);
            resources.ApplyResources(this.lcAMConfigurationSettingsEventFilteringView, "lcAMConfigurationSettingsEventFilteringView");
            this.lcAMConfigurationSettingsEventFilteringView.Name = "lcAMConfigurationSettingsEventFilteringView";
            this.lcAMConfigurationSettingsEventFilteringView.Root = this.lcGroupMainView;
            // 
            // gridEventFiltering
            // 
            resources.ApplyResources(this.gridEventFiltering, "gridEventFiltering");
            this.gridEventFiltering.MainView = this.gridViewEventFiltering;
            this.gridEventFiltering.Name = "gridEventFiltering";
            this.gridEventFiltering.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit9000,
            this.repositoryItemCheckEdit9001,
            this.repositoryItemCheckEdit9002,
            this.repositoryItemCheckEdit9003,
            this.repositoryItemCheckEdit9004,
            this.repositoryItemCheckEdit9005,
            this.repositoryItemCheckEdit9006,
            this.repositoryItemCheckEdit9007,
            this.repositoryItemCheckEdit9015});
            this.gridEventFiltering.ToolTipController = this.toolTipController;
            this.gridEventFiltering.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewEventFiltering});
            // 
            // gridViewEventFiltering
            // 
            this.gridViewEventFiltering.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.fileName,
            this.column9000,
            this.column9001,
            this.column9002,
            this.column9003,
            this.column9004,
            this.column9005,
            this.column9006,
            this.column9007,
            this.column9015});
            this.gridViewEventFiltering.GridControl = this.gridEventFiltering;
            this.gridViewEventFiltering.Name = "gridViewEventFiltering";
            this.gridViewEventFiltering.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewEventFiltering.OptionsView.ShowGroupPanel = false;
            this.gridViewEventFiltering.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewEventFiltering.OptionsView.ShowIndicator = false;
            this.gridViewEventFiltering.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewEventFiltering.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewEventSelection_CustomUnboundColumnData);
            this.gridViewEventFiltering.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewEventFiltering_KeyDown);
            this.gridViewEventFiltering.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewEventFiltering_KeyUp);
            this.gridViewEventFiltering.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewEventFiltering_MouseUp);
            // 
            // fileName
            // 
            resources.ApplyResources(this.fileName, "fileName");
            this.fileName.FieldName = "File";
            this.fileName.Name = "fileName";
            this.fileName.OptionsColumn.AllowEdit = false;
            this.fileName.OptionsColumn.AllowMove = false;
            this.fileName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.fileName.OptionsFilter.AllowAutoFilter = false;
            this.fileName.OptionsFilter.AllowFilter = false;
            // 
            // column9000
            // 
            resources.ApplyResources(this.column9000, "column9000");
            this.column9000.ColumnEdit = this.repositoryItemCheckEdit9000;
            this.column9000.FieldName = "column9000";
            this.column9000.Name = "column9000";
            this.column9000.OptionsColumn.AllowMove = false;
            this.column9000.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9000
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9000, "repositoryItemCheckEdit9000");
            this.repositoryItemCheckEdit9000.Name = "repositoryItemCheckEdit9000";
            this.repositoryItemCheckEdit9000.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // column9001
            // 
            resources.ApplyResources(this.column9001, "column9001");
            this.column9001.ColumnEdit = this.repositoryItemCheckEdit9001;
            this.column9001.FieldName = "column9001";
            this.column9001.Name = "column9001";
            this.column9001.OptionsColumn.AllowMove = false;
            this.column9001.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9001
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9001, "repositoryItemCheckEdit9001");
            this.repositoryItemCheckEdit9001.Name = "repositoryItemCheckEdit9001";
            this.repositoryItemCheckEdit9001.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // column9002
            // 
            resources.ApplyResources(this.column9002, "column9002");
            this.column9002.ColumnEdit = this.repositoryItemCheckEdit9002;
            this.column9002.FieldName = "column9002";
            this.column9002.Name = "column9002";
            this.column9002.OptionsColumn.AllowMove = false;
            this.column9002.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9002
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9002, "repositoryItemCheckEdit9002");
            this.repositoryItemCheckEdit9002.Name = "repositoryItemCheckEdit9002";
            this.repositoryItemCheckEdit9002.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // column9003
            // 
            resources.ApplyResources(this.column9003, "column9003");
            this.column9003.ColumnEdit = this.repositoryItemCheckEdit9003;
            this.column9003.FieldName = "column9003";
            this.column9003.Name = "column9003";
            this.column9003.OptionsColumn.AllowMove = false;
            this.column9003.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9003
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9003, "repositoryItemCheckEdit9003");
            this.repositoryItemCheckEdit9003.Name = "repositoryItemCheckEdit9003";
            this.repositoryItemCheckEdit9003.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // column9004
            // 
            resources.ApplyResources(this.column9004, "column9004");
            this.column9004.ColumnEdit = this.repositoryItemCheckEdit9004;
            this.column9004.FieldName = "column9004";
            this.column9004.Name = "column9004";
            this.column9004.OptionsColumn.AllowMove = false;
            this.column9004.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9004
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9004, "repositoryItemCheckEdit9004");
            this.repositoryItemCheckEdit9004.Name = "repositoryItemCheckEdit9004";
            this.repositoryItemCheckEdit9004.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // column9005
            // 
            resources.ApplyResources(this.column9005, "column9005");
            this.column9005.ColumnEdit = this.repositoryItemCheckEdit9005;
            this.column9005.FieldName = "column9005";
            this.column9005.Name = "column9005";
            this.column9005.OptionsColumn.AllowMove = false;
            this.column9005.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9005
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9005, "repositoryItemCheckEdit9005");
            this.repositoryItemCheckEdit9005.Name = "repositoryItemCheckEdit9005";
            this.repositoryItemCheckEdit9005.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // column9006
            // 
            resources.ApplyResources(this.column9006, "column9006");
            this.column9006.ColumnEdit = this.repositoryItemCheckEdit9006;
            this.column9006.FieldName = "column9006";
            this.column9006.Name = "column9006";
            this.column9006.OptionsColumn.AllowMove = false;
            this.column9006.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9006
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9006, "repositoryItemCheckEdit9006");
            this.repositoryItemCheckEdit9006.Name = "repositoryItemCheckEdit9006";
            this.repositoryItemCheckEdit9006.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // column9007
            // 
            resources.ApplyResources(this.column9007, "column9007");
            this.column9007.ColumnEdit = this.repositoryItemCheckEdit9007;
            this.column9007.FieldName = "column9007";
            this.column9007.Name = "column9007";
            this.column9007.OptionsColumn.AllowMove = false;
            this.column9007.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9007
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9007, "repositoryItemCheckEdit9007");
            this.repositoryItemCheckEdit9007.Name = "repositoryItemCheckEdit9007";
            this.repositoryItemCheckEdit9007.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // column9015
            // 
            resources.ApplyResources(this.column9015, "column9015");
            this.column9015.ColumnEdit = this.repositoryItemCheckEdit9015;
            this.column9015.FieldName = "column9015";
            this.column9015.Name = "column9015";
            this.column9015.OptionsColumn.AllowMove = false;
            this.column9015.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit9015
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit9015, "repositoryItemCheckEdit9015");
            this.repositoryItemCheckEdit9015.Name = "repositoryItemCheckEdit9015";
            this.repositoryItemCheckEdit9015.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheck_KeyDown);
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 30000;
            this.toolTipController.InitialDelay = 1000;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // checkEnableFiltering
            // 
            resources.ApplyResources(this.checkEnableFiltering, "checkEnableFiltering");
            this.checkEnableFiltering.Name = "checkEnableFiltering";
            this.checkEnableFiltering.Properties.Caption = resources.GetString("checkEnableFiltering.Properties.Caption");
            this.checkEnableFiltering.StyleController = this.lcAMConfigurationSettingsEventFilteringView;
            this.checkEnableFiltering.CheckedChanged += new System.EventHandler(this.checkEnabled_CheckedChanged);
            // 
            // viewBanner
            // 
            this.viewBanner.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.viewBanner.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // lcGroupMainView
            // 
            this.lcGroupMainView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.lcGroupMainView.GroupBordersVisible = false;
            this.lcGroupMainView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcItemViewBanner,
            this.lcCheckEnableFiltering,
            this.lcGridEventFiltering});
            this.lcGroupMainView.Name = "lcGroupMainView";
            this.lcGroupMainView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcGroupMainView.Size = new System.Drawing.Size(631, 580);
            this.lcGroupMainView.TextVisible = false;
            // 
            // lcItemViewBanner
            // 
            this.lcItemViewBanner.Control = this.viewBanner;
            this.lcItemViewBanner.Location = new System.Drawing.Point(0, 0);
            this.lcItemViewBanner.Name = "lcItemViewBanner";
            this.lcItemViewBanner.Size = new System.Drawing.Size(631, 83);
            this.lcItemViewBanner.TextSize = new System.Drawing.Size(0, 0);
            this.lcItemViewBanner.TextVisible = false;
            // 
            // lcCheckEnableFiltering
            // 
            this.lcCheckEnableFiltering.Control = this.checkEnableFiltering;
            this.lcCheckEnableFiltering.Location = new System.Drawing.Point(0, 83);
            this.lcCheckEnableFiltering.Name = "lcCheckEnableFiltering";
            this.lcCheckEnableFiltering.Size = new System.Drawing.Size(631, 23);
            this.lcCheckEnableFiltering.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckEnableFiltering.TextVisible = false;
            // 
            // lcGridEventFiltering
            // 
            this.lcGridEventFiltering.Control = this.gridEventFiltering;
            this.lcGridEventFiltering.Location = new System.Drawing.Point(0, 106);
            this.lcGridEventFiltering.Name = "lcGridEventFiltering";
            this.lcGridEventFiltering.Size = new System.Drawing.Size(631, 474);
            this.lcGridEventFiltering.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.lcGridEventFiltering.TextSize = new System.Drawing.Size(0, 0);
            this.lcGridEventFiltering.TextVisible = false;
            // 
            // AMConfigurationSettingsEventFilteringView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcAMConfigurationSettingsEventFilteringView);
            this.Name = "AMConfigurationSettingsEventFilteringView";
            this.Load += new System.EventHandler(this.AMConfigurationSettingsEventFilteringView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lcAMConfigurationSettingsEventFilteringView)).EndInit();
            this.lcAMConfigurationSettingsEventFilteringView.ResumeLayout(false);
            this.lcAMConfigurationSettingsEventFilteringView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEventFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewEventFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9000)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9001)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9002)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9003)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9004)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9005)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9006)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9007)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit9015)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableFiltering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemViewBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckEnableFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridEventFiltering)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private SimpleCommand commandEdit;
        private DevExpress.XtraLayout.LayoutControl lcAMConfigurationSettingsEventFilteringView;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupMainView;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraLayout.LayoutControlItem lcItemViewBanner;
        private DevExpress.XtraEditors.CheckEdit checkEnableFiltering;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckEnableFiltering;
        private DevExpress.XtraGrid.GridControl gridEventFiltering;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewEventFiltering;
        private DevExpress.XtraLayout.LayoutControlItem lcGridEventFiltering;
        private DevExpress.XtraGrid.Columns.GridColumn fileName;
        private DevExpress.XtraGrid.Columns.GridColumn column9000;
        private DevExpress.XtraGrid.Columns.GridColumn column9001;
        private DevExpress.XtraGrid.Columns.GridColumn column9002;
        private DevExpress.XtraGrid.Columns.GridColumn column9003;
        private DevExpress.XtraGrid.Columns.GridColumn column9004;
        private DevExpress.XtraGrid.Columns.GridColumn column9005;
        private DevExpress.XtraGrid.Columns.GridColumn column9006;
        private DevExpress.XtraGrid.Columns.GridColumn column9007;
        private DevExpress.XtraGrid.Columns.GridColumn column9015;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9000;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9001;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9002;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9003;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9004;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9005;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9006;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9007;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9015;
        private DevExpress.Utils.ToolTipController toolTipController;
        /// <summary>
        /// The context menu shown when items are selected.
        /// </summary>
        private ContextCommandSet _contextMenuItemsSelected;

        /// <summary>
        /// The context menu shown when nothing is selected.
        /// </summary>
        private ContextCommandSet _contextMenuNoSelection;
    }
}
