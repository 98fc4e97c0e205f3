namespace MELRERO.Protect.Forms.Credentials
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public sealed partial class UsageItemView
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components;

        private CredentialUsageItemGrid gdUsages;
        private MELRERO.UI.UserControls.STGridView gvUsages;
        private MELRERO.UI.UserControls.STGridColumn colUsageType;
        private MELRERO.UI.UserControls.STGridColumn colUsageName;
        private MELRERO.UI.UserControls.STGridColumn colUsageOwner;

        /// <summary>Clean up any resources being used.</summary>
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsageItemView));
            this.gdUsages = new MELRERO.Protect.Forms.Credentials.CredentialUsageItemGrid();
            this.gvUsages = new MELRERO.UI.UserControls.STGridView();
            this.colUsageType = new MELRERO.UI.UserControls.STGridColumn();
            this.colUsageName = new MELRERO.UI.UserControls.STGridColumn();
            this.colUsageOwner = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdUsages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsages)).BeginInit();
            this.SuspendLayout();
            // 
            // gdUsages
            // 
            resources.ApplyResources(this.gdUsages, "gdUsages");
            this.gdUsages.MainView = this.gvUsages;
            this.gdUsages.Name = "gdUsages";
            this.gdUsages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUsages});
            // 
            // gvUsages
            // 
            this.gvUsages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUsageType,
            this.colUsageName,
            this.colUsageOwner});
            this.gvUsages.GridControl = this.gdUsages;
            this.gvUsages.GroupCount = 1;
            this.gvUsages.Name = "gvUsages";
            this.gvUsages.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUsageType, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvUsages.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(gvUsages_CustomDrawCell);
            this.gvUsages.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(gvUsages_CustomDrawGroupRow);
            // 
            // colUsageType
            // 
            resources.ApplyResources(this.colUsageType, "colUsageType");
            this.colUsageType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colUsageType.ImagePadding = 3;
            this.colUsageType.Name = "colUsageType";
            this.colUsageType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colUsageName
            // 
            resources.ApplyResources(this.colUsageName, "colUsageName");
            this.colUsageName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colUsageName.ImagePadding = 3;
            this.colUsageName.Name = "colUsageName";
            this.colUsageName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colUsageOwner
            // 
            resources.ApplyResources(this.colUsageOwner, "colUsageOwner");
            this.colUsageOwner.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colUsageOwner.ImagePadding = 3;
            this.colUsageOwner.Name = "colUsageOwner";
            this.colUsageOwner.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // UsageItemView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdUsages);
            this.Name = "UsageItemView";
            ((System.ComponentModel.ISupportInitialize)(this.gdUsages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsages)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
