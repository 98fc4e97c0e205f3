namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class NixNotificationDetails
    {
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STMemoEdit txtSummary;
        private NixNotificationGrid gdNotification;
        private MELRERO.UI.UserControls.STGridView gvNotification;
        private MELRERO.UI.UserControls.STGridColumn colName;
        private MELRERO.UI.UserControls.STGridColumn colSummary;
        private MELRERO.UI.UserControls.STLabel lblNotificationTitle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NixNotificationDetails));
            this.txtSummary = new MELRERO.UI.UserControls.STMemoEdit();
            this.gdNotification = new NixNotificationGrid();
            this.gvNotification = new MELRERO.UI.UserControls.STGridView();
            this.colName = new MELRERO.UI.UserControls.STGridColumn();
            this.colSummary = new MELRERO.UI.UserControls.STGridColumn();
            this.lblNotificationTitle = new MELRERO.UI.UserControls.STLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtSummary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdNotification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotification)).BeginInit();
            this.SuspendLayout();
            // 
            // txtSummary
            // 
            resources.ApplyResources(this.txtSummary, "txtSummary");
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // gdNotification
            // 
            resources.ApplyResources(this.gdNotification, "gdNotification");
            this.gdNotification.MainView = this.gvNotification;
            this.gdNotification.Name = "gdNotification";
            this.gdNotification.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNotification});
            // 
            // gvNotification
            // 
            this.gvNotification.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colSummary});
            this.gvNotification.GridControl = this.gdNotification;
            this.gvNotification.Name = "gvNotification";
            this.gvNotification.OptionsView.ColumnAutoWidth = false;
            this.gvNotification.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
            this.gvNotification.OptionsView.ShowGroupPanel = false;
            this.gvNotification.OptionsView.ShowIndicator = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colName.Name = "colName";
            this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colSummary
            // 
            resources.ApplyResources(this.colSummary, "colSummary");
            this.colSummary.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colSummary.Name = "colSummary";
            this.colSummary.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // lblNotificationTitle
            // 
            this.lblNotificationTitle.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblNotificationTitle.Appearance.FontSizeDelta")));
            this.lblNotificationTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblNotificationTitle.Appearance.FontStyleDelta")));
            this.lblNotificationTitle.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblNotificationTitle, "lblNotificationTitle");
            this.lblNotificationTitle.Name = "lblNotificationTitle";
            // 
            // NixNotificationDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSummary);
            this.Controls.Add(this.gdNotification);
            this.Controls.Add(this.lblNotificationTitle);
            this.Name = "NixNotificationDetails";
            ((System.ComponentModel.ISupportInitialize)(this.txtSummary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdNotification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotification)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
