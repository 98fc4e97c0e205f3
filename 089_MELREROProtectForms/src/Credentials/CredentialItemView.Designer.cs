namespace MELRERO.Protect.Forms.Credentials
{
    partial class CredentialItemView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialItemView));
            this.gdCredentials = new CredentialItemGrid();
            this.gvCredentials = new MELRERO.UI.UserControls.STGridView();
            this.colCredentialUserName = new MELRERO.UI.UserControls.STGridColumn();
            this.colCredentialName = new MELRERO.UI.UserControls.STGridColumn();
            this.colCredentialShareStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colShareCount = new MELRERO.UI.UserControls.STGridColumn();
            this.colSharedWith = new MELRERO.UI.UserControls.STGridColumn();
            this.colOwner = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCredentials)).BeginInit();
            this.SuspendLayout();
            // 
            // gdCredentials
            // 
            resources.ApplyResources(this.gdCredentials, "gdCredentials");
            this.gdCredentials.MainView = this.gvCredentials;
            this.gdCredentials.Name = "gdCredentials";
            this.gdCredentials.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCredentials});
            // 
            // gvCredentials
            // 
            this.gvCredentials.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCredentialUserName,
            this.colCredentialName,
            this.colCredentialShareStatus,
            this.colShareCount,
            this.colSharedWith,
            this.colOwner});
            this.gvCredentials.GridControl = this.gdCredentials;
            this.gvCredentials.Name = "gvCredentials";
            this.gvCredentials.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCredentialUserName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCredentialName, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colCredentialUserName
            // 
            resources.ApplyResources(this.colCredentialUserName, "colCredentialUserName");
            this.colCredentialUserName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCredentialUserName.ImagePadding = 3;
            this.colCredentialUserName.Name = "colCredentialUserName";
            this.colCredentialUserName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCredentialName
            // 
            resources.ApplyResources(this.colCredentialName, "colCredentialName");
            this.colCredentialName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCredentialName.ImagePadding = 3;
            this.colCredentialName.Name = "colCredentialName";
            this.colCredentialName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCredentialShareStatus
            // 
            resources.ApplyResources(this.colCredentialShareStatus, "colCredentialShareStatus");
            this.colCredentialShareStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCredentialShareStatus.ImagePadding = 3;
            this.colCredentialShareStatus.Name = "colCredentialShareStatus";
            this.colCredentialShareStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colShareCount
            // 
            resources.ApplyResources(this.colShareCount, "colShareCount");
            this.colShareCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colShareCount.ImagePadding = 3;
            this.colShareCount.Name = "colShareCount";
            this.colShareCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colSharedWith
            // 
            resources.ApplyResources(this.colSharedWith, "colSharedWith");
            this.colSharedWith.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colSharedWith.ImagePadding = 3;
            this.colSharedWith.MaxWidth = 2000;
            this.colSharedWith.Name = "colSharedWith";
            this.colSharedWith.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colOwner
            // 
            resources.ApplyResources(this.colOwner, "colOwner");
            this.colOwner.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colOwner.ImagePadding = 3;
            this.colOwner.Name = "colOwner";
            this.colOwner.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // CredentialItemView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdCredentials);
            this.Name = "CredentialItemView";
            ((System.ComponentModel.ISupportInitialize)(this.gdCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCredentials)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private CredentialItemGrid gdCredentials;
        private MELRERO.UI.UserControls.STGridView gvCredentials;
        private UI.UserControls.STGridColumn colCredentialUserName;
        private UI.UserControls.STGridColumn colCredentialName;
        private UI.UserControls.STGridColumn colCredentialShareStatus;
        private UI.UserControls.STGridColumn colOwner;
        private UI.UserControls.STGridColumn colShareCount;
        private UI.UserControls.STGridColumn colSharedWith;
        private readonly UI.UserControls.ConcurrentFastBindingList<System.Guid, MELRERO.UI.Controllers.Credentials.EnvelopedCmsUserCredentialItem> _credentials = new UI.UserControls.ConcurrentFastBindingList<System.Guid, MELRERO.UI.Controllers.Credentials.EnvelopedCmsUserCredentialItem>(f => f.UniqueId);
    }
}
