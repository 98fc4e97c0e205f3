using System.ComponentModel;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    partial class HypervisorPatchScanRunStatusView
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HypervisorPatchScanRunStatusView));
            this.ttc = new DevExpress.Utils.DefaultToolTipController();
            this.gdStatus = new MELRERO.Protect.Forms.OperationsMonitor.HypervisorStatusItemGrid();
            this.gvStatus = new MELRERO.UI.UserControls.STGridView();
            this.colStatusName = new MELRERO.UI.UserControls.STGridColumn();
            this.colStatusTimeUpdated = new MELRERO.UI.UserControls.STGridColumn();
            this.colStatus = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // gdStatus
            // 
            resources.ApplyResources(this.gdStatus, "gdStatus");
            this.gdStatus.MainView = this.gvStatus;
            this.gdStatus.Name = "gdStatus";
            this.gdStatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStatus});
            // 
            // gvStatus
            // 
            this.gvStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatusName,
            this.colStatusTimeUpdated,
            this.colStatus});
            this.gvStatus.GridControl = this.gdStatus;
            this.gvStatus.Name = "gvStatus";
            // 
            // colStatusName
            // 
            resources.ApplyResources(this.colStatusName, "colStatusName");
            this.colStatusName.Name = "colStatusName";
            // 
            // colStatusTimeUpdated
            // 
            resources.ApplyResources(this.colStatusTimeUpdated, "colStatusTimeUpdated");
            this.colStatusTimeUpdated.Name = "colStatusTimeUpdated";
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            // 
            // ttc
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdStatus);
            this.Name = "HypervisorPatchScanRunStatusView";
            ((System.ComponentModel.ISupportInitialize)(this.gdStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStatus)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.Utils.DefaultToolTipController ttc;
        private HypervisorStatusItemGrid gdStatus;
        private UI.UserControls.STGridView gvStatus;
        private UI.UserControls.STGridColumn colStatusName;
        private UI.UserControls.STGridColumn colStatusTimeUpdated;
        private UI.UserControls.STGridColumn colStatus;
    }
}
