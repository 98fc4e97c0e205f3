using DevExpress.XtraGrid.Columns;

namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class CveGridView
    {

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private CveRatingItemGrid gdCves;
        private MELRERO.UI.UserControls.STGridView gvCves;
        private MELRERO.UI.UserControls.STGridColumn colCveId;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repoLink;
        private MELRERO.UI.UserControls.STGridColumn colCvssv2;
        private MELRERO.UI.UserControls.STGridColumn colCvssv3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CveGridView));
            this.gdCves = new MELRERO.Protect.Forms.SummaryViews.CveRatingItemGrid();
            this.gvCves = new MELRERO.UI.UserControls.STGridView();
            this.colCveId = new MELRERO.UI.UserControls.STGridColumn();
            this.repoLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.colCvssv2 = new MELRERO.UI.UserControls.STGridColumn();
            this.colCvssv3 = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdCves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoLink)).BeginInit();
            this.SuspendLayout();
            // 
            // gdCves
            // 
            resources.ApplyResources(this.gdCves, "gdCves");
            this.gdCves.MainView = this.gvCves;
            this.gdCves.Name = "gdCves";
            this.gdCves.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoLink});
            this.gdCves.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCves});
            // 
            // gvCves
            // 
            this.gvCves.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCveId,
            this.colCvssv2,
            this.colCvssv3});
            this.gvCves.GridControl = this.gdCves;
            this.gvCves.Name = "gvCves";
            this.gvCves.OptionsView.ColumnAutoWidth = false;
            this.gvCves.OptionsView.ShowGroupPanel = false;
            this.gvCves.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCveId, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colCveId
            // 
            resources.ApplyResources(this.colCveId, "colCveId");
            this.colCveId.ColumnEdit = this.repoLink;
            this.colCveId.Name = "colCveId";
            this.colCveId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colCveId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colCveId.OptionsColumn.ShowInCustomizationForm = false;
            this.colCveId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repoLink
            // 
            resources.ApplyResources(this.repoLink, "repoLink");
            this.repoLink.Name = "repoLink";
            this.repoLink.SingleClick = true;
            this.repoLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(RepoLinkOpenLink);
            // 
            // colCvssv2
            // 
            resources.ApplyResources(this.colCvssv2, "colCvssv2");
            this.colCvssv2.DisplayFormat.FormatString = "{0:0.0}";
            this.colCvssv2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCvssv2.Name = "colCvssv2";
            // 
            // colCvssv3
            // 
            resources.ApplyResources(this.colCvssv3, "colCvssv3");
            this.colCvssv3.DisplayFormat.FormatString = "{0:0.0}";
            this.colCvssv3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCvssv3.Name = "colCvssv3";
            // 
            // CveGridView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdCves);
            this.Name = "CveGridView";
            ((System.ComponentModel.ISupportInitialize)(this.gdCves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoLink)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
