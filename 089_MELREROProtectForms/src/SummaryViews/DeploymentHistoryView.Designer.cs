using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class DeploymentHistoryView : STUserControl
    {
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            SetCanceled();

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
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Generated code.")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeploymentHistoryView));
            this.pnlDeploymentHistory = new MELRERO.UI.UserControls.STLayoutControl();
            this.gdDeploymentHistoryItems = new MELRERO.Protect.Forms.SummaryViews.DeploymentHistoryGrid();
            this.gvDeploymentHistoryItems = new MELRERO.UI.UserControls.STGridView();
            this.colMachineName = new MELRERO.UI.UserControls.STGridColumn();
            this.colStartTime = new MELRERO.UI.UserControls.STGridColumn();
            this.colFinishTime = new MELRERO.UI.UserControls.STGridColumn();
            this.colFileName = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinId = new MELRERO.UI.UserControls.STGridColumn();
            this.colKb = new MELRERO.UI.UserControls.STGridColumn();
            this.colProduct = new MELRERO.UI.UserControls.STGridColumn();
            this.colState = new MELRERO.UI.UserControls.STGridColumn();
            this.colErrorCode = new MELRERO.UI.UserControls.STGridColumn();
            this.colDeployTime = new MELRERO.UI.UserControls.STGridColumn();
            this.colScheduledTime = new MELRERO.UI.UserControls.STGridColumn();
            this.dtpFinishTime = new MELRERO.UI.UserControls.STDateTimePicker();
            this.dtpStartTime = new MELRERO.UI.UserControls.STDateTimePicker();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcDtpStartTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGdDeploymentHistoryItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcDtpFinishTime = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeploymentHistory)).BeginInit();
            this.pnlDeploymentHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdDeploymentHistoryItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeploymentHistoryItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFinishTime.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFinishTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStartTime.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdDeploymentHistoryItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpFinishTime)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlDeploymentHistory
            // 
            this.pnlDeploymentHistory.AllowCustomization = false;
            resources.ApplyResources(this.pnlDeploymentHistory, "pnlDeploymentHistory");
            this.pnlDeploymentHistory.Controls.Add(this.gdDeploymentHistoryItems);
            this.pnlDeploymentHistory.Controls.Add(this.dtpFinishTime);
            this.pnlDeploymentHistory.Controls.Add(this.dtpStartTime);
            this.pnlDeploymentHistory.Name = "pnlDeploymentHistory";
            this.pnlDeploymentHistory.Root = this.grpRoot;
            // 
            // gdDeploymentHistoryItems
            // 
            resources.ApplyResources(this.gdDeploymentHistoryItems, "gdDeploymentHistoryItems");
            this.gdDeploymentHistoryItems.MainView = this.gvDeploymentHistoryItems;
            this.gdDeploymentHistoryItems.Name = "gdDeploymentHistoryItems";
            this.gdDeploymentHistoryItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDeploymentHistoryItems});
            // 
            // gvDeploymentHistoryItems
            // 
            this.gvDeploymentHistoryItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMachineName,
            this.colStartTime,
            this.colFinishTime,
            this.colFileName,
            this.colBulletinId,
            this.colKb,
            this.colProduct,
            this.colState,
            this.colErrorCode,
            this.colDeployTime,
            this.colScheduledTime});
            this.gvDeploymentHistoryItems.GridControl = this.gdDeploymentHistoryItems;
            this.gvDeploymentHistoryItems.Name = "gvDeploymentHistoryItems";
            this.gvDeploymentHistoryItems.OptionsView.ColumnAutoWidth = false;
            this.gvDeploymentHistoryItems.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
            this.gvDeploymentHistoryItems.OptionsView.ShowGroupPanel = false;
            this.gvDeploymentHistoryItems.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvDeploymentHistoryItemsCustomDrawCell);
            this.gvDeploymentHistoryItems.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvDeploymentHistoryItemsCustomDrawGroupRow);
            // 
            // colMachineName
            // 
            resources.ApplyResources(this.colMachineName, "colMachineName");
            this.colMachineName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMachineName.Name = "colMachineName";
            this.colMachineName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStartTime
            // 
            resources.ApplyResources(this.colStartTime, "colStartTime");
            this.colStartTime.DisplayFormat.FormatString = "G";
            this.colStartTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colStartTime.FieldName = "colStartTime";
            this.colStartTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colFinishTime
            // 
            resources.ApplyResources(this.colFinishTime, "colFinishTime");
            this.colFinishTime.DisplayFormat.FormatString = "G";
            this.colFinishTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colFinishTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFinishTime.Name = "colFinishTime";
            this.colFinishTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colFileName
            // 
            resources.ApplyResources(this.colFileName, "colFileName");
            this.colFileName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colFileName.Name = "colFileName";
            this.colFileName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinId
            // 
            resources.ApplyResources(this.colBulletinId, "colBulletinId");
            this.colBulletinId.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinId.Name = "colBulletinId";
            this.colBulletinId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colKb
            // 
            resources.ApplyResources(this.colKb, "colKb");
            this.colKb.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colKb.Name = "colKb";
            this.colKb.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colProduct
            // 
            resources.ApplyResources(this.colProduct, "colProduct");
            this.colProduct.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colProduct.Name = "colProduct";
            this.colProduct.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colState
            // 
            resources.ApplyResources(this.colState, "colState");
            this.colState.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colState.Name = "colState";
            this.colState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colErrorCode
            // 
            resources.ApplyResources(this.colErrorCode, "colErrorCode");
            this.colErrorCode.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colErrorCode.Name = "colErrorCode";
            this.colErrorCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDeployTime
            // 
            resources.ApplyResources(this.colDeployTime, "colDeployTime");
            this.colDeployTime.DisplayFormat.FormatString = "G";
            this.colDeployTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDeployTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDeployTime.Name = "colDeployTime";
            this.colDeployTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colScheduledTime
            // 
            resources.ApplyResources(this.colScheduledTime, "colScheduledTime");
            this.colScheduledTime.DisplayFormat.FormatString = "G";
            this.colScheduledTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colScheduledTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colScheduledTime.Name = "colScheduledTime";
            this.colScheduledTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // dtpFinishTime
            // 
            resources.ApplyResources(this.dtpFinishTime, "dtpFinishTime");
            this.dtpFinishTime.Name = "dtpFinishTime";
            this.dtpFinishTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpFinishTime.Properties.Buttons"))))});
            this.dtpFinishTime.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpFinishTime.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtpFinishTime.StyleController = this.pnlDeploymentHistory;
            // 
            // dtpStartTime
            // 
            resources.ApplyResources(this.dtpStartTime, "dtpStartTime");
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpStartTime.Properties.Buttons"))))});
            this.dtpStartTime.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpStartTime.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtpStartTime.StyleController = this.pnlDeploymentHistory;
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcDtpStartTime,
            this.lcGdDeploymentHistoryItems,
            this.emptySpaceItem,
            this.lcDtpFinishTime});
            this.grpRoot.Name = "grpRoot";
            this.grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.grpRoot.Size = new System.Drawing.Size(785, 328);
            this.grpRoot.TextVisible = false;
            // 
            // lcDtpStartTime
            // 
            this.lcDtpStartTime.Control = this.dtpStartTime;
            this.lcDtpStartTime.Location = new System.Drawing.Point(0, 0);
            this.lcDtpStartTime.Name = "lcDtpStartTime";
            this.lcDtpStartTime.Size = new System.Drawing.Size(188, 24);
            resources.ApplyResources(this.lcDtpStartTime, "lcDtpStartTime");
            this.lcDtpStartTime.TextSize = new System.Drawing.Size(56, 13);
            // 
            // lcGdDeploymentHistoryItems
            // 
            this.lcGdDeploymentHistoryItems.Control = this.gdDeploymentHistoryItems;
            this.lcGdDeploymentHistoryItems.Location = new System.Drawing.Point(0, 24);
            this.lcGdDeploymentHistoryItems.Name = "lcGdDeploymentHistoryItems";
            this.lcGdDeploymentHistoryItems.Size = new System.Drawing.Size(785, 304);
            this.lcGdDeploymentHistoryItems.TextSize = new System.Drawing.Size(0, 0);
            this.lcGdDeploymentHistoryItems.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(376, 0);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(409, 24);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcDtpFinishTime
            // 
            this.lcDtpFinishTime.Control = this.dtpFinishTime;
            this.lcDtpFinishTime.Location = new System.Drawing.Point(188, 0);
            this.lcDtpFinishTime.Name = "lcDtpFinishTime";
            this.lcDtpFinishTime.Size = new System.Drawing.Size(188, 24);
            resources.ApplyResources(this.lcDtpFinishTime, "lcDtpFinishTime");
            this.lcDtpFinishTime.TextSize = new System.Drawing.Size(56, 13);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDeploymentHistory);
            this.Name = "DeploymentHistoryView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlDeploymentHistory)).EndInit();
            this.pnlDeploymentHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdDeploymentHistoryItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeploymentHistoryItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFinishTime.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpFinishTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStartTime.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdDeploymentHistoryItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpFinishTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private STLayoutControl pnlDeploymentHistory;
        private STLayoutControlGroup grpRoot;
        private STDateTimePicker dtpStartTime;
        private DevExpress.XtraLayout.LayoutControlItem lcDtpStartTime;
        private STDateTimePicker dtpFinishTime;
        private DevExpress.XtraLayout.LayoutControlItem lcDtpFinishTime;
        private DeploymentHistoryGrid gdDeploymentHistoryItems;
        private STGridView gvDeploymentHistoryItems;
        private DevExpress.XtraLayout.LayoutControlItem lcGdDeploymentHistoryItems;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private STGridColumn colMachineName;
        private STGridColumn colFileName;
        private STGridColumn colBulletinId;
        private STGridColumn colKb;
        private STGridColumn colProduct;
        private STGridColumn colState;
        private STGridColumn colErrorCode;
        private STGridColumn colStartTime;
        private STGridColumn colFinishTime;
        private STGridColumn colDeployTime;
        private STGridColumn colScheduledTime;

        #endregion
    }
}
