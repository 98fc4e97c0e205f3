namespace MELRERO.Protect.Forms
{
    partial class PowerStatusScanView
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();
                SaveLayout();
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerStatusScanView));
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.gdMachines = new MELRERO.Protect.Forms.OperationsMonitor.PowerStatusGrid();
            this.gvMachines = new MELRERO.UI.UserControls.STGridView();
            this.colPowerStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colMachine = new MELRERO.UI.UserControls.STGridColumn();
            this.colDomain = new MELRERO.UI.UserControls.STGridColumn();
            this.colTimeVerified = new MELRERO.UI.UserControls.STGridColumn();
            this.colLastScannedGroup = new MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colErrorNumber = new MELRERO.UI.UserControls.STGridColumn();
            this.colErrorMessage = new MELRERO.UI.UserControls.STGridColumn();
            this.colPath = new MELRERO.UI.UserControls.STGridColumn();
            this.colVmName = new MELRERO.UI.UserControls.STGridColumn();
            this.colServerName = new MELRERO.UI.UserControls.STGridColumn();
            this.colOSType = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).BeginInit();
            this.SuspendLayout();
            // 
            // gdMachines
            // 
            resources.ApplyResources(this.gdMachines, "gdMachines");
            this.gdMachines.MainView = this.gvMachines;
            this.gdMachines.Name = "gdMachines";
            this.gdMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMachines});
            // 
            // gvMachines
            // 
            this.gvMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPowerStatus,
            this.colMachine,
            this.colDomain,
            this.colTimeVerified,
            this.colLastScannedGroup,
            this.colIPAddress,
            this.colErrorNumber,
            this.colErrorMessage,
            this.colPath,
            this.colVmName,
            this.colServerName,
            this.colOSType});
            this.gvMachines.GridControl = this.gdMachines;
            this.gvMachines.Name = "gvMachines";
            this.gvMachines.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTimeVerified, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colMachine, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDomain, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvMachinesCustomDrawCell);
            this.gvMachines.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvMachinesCustomDrawGroupRow);
            // 
            // colPowerStatus
            // 
            resources.ApplyResources(this.colPowerStatus, "colPowerStatus");
            this.colPowerStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPowerStatus.ImagePadding = 3;
            this.colPowerStatus.Name = "colPowerStatus";
            this.colPowerStatus.OptionsColumn.ReadOnly = true;
            this.colPowerStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachine
            // 
            resources.ApplyResources(this.colMachine, "colMachine");
            this.colMachine.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMachine.ImagePadding = 3;
            this.colMachine.Name = "colMachine";
            this.colMachine.OptionsColumn.AllowEdit = false;
            this.colMachine.OptionsColumn.AllowFocus = false;
            this.colMachine.OptionsColumn.AllowShowHide = false;
            this.colMachine.OptionsColumn.ReadOnly = true;
            this.colMachine.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDomain
            // 
            resources.ApplyResources(this.colDomain, "colDomain");
            this.colDomain.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDomain.ImagePadding = 3;
            this.colDomain.Name = "colDomain";
            this.colDomain.OptionsColumn.AllowEdit = false;
            this.colDomain.OptionsColumn.AllowFocus = false;
            this.colDomain.OptionsColumn.AllowShowHide = false;
            this.colDomain.OptionsColumn.ReadOnly = true;
            this.colDomain.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colTimeVerified
            // 
            resources.ApplyResources(this.colTimeVerified, "colTimeVerified");
            this.colTimeVerified.DisplayFormat.FormatString = "G";
            this.colTimeVerified.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTimeVerified.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colTimeVerified.ImagePadding = 3;
            this.colTimeVerified.Name = "colTimeVerified";
            this.colTimeVerified.OptionsColumn.ReadOnly = true;
            this.colTimeVerified.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLastScannedGroup
            // 
            resources.ApplyResources(this.colLastScannedGroup, "colLastScannedGroup");
            this.colLastScannedGroup.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLastScannedGroup.ImagePadding = 3;
            this.colLastScannedGroup.Name = "colLastScannedGroup";
            this.colLastScannedGroup.OptionsColumn.ReadOnly = true;
            this.colLastScannedGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress.ImagePadding = 3;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.OptionsColumn.ReadOnly = true;
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colErrorNumber
            // 
            resources.ApplyResources(this.colErrorNumber, "colErrorNumber");
            this.colErrorNumber.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colErrorNumber.ImagePadding = 3;
            this.colErrorNumber.Name = "colErrorNumber";
            this.colErrorNumber.OptionsColumn.ReadOnly = true;
            this.colErrorNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colErrorMessage
            // 
            resources.ApplyResources(this.colErrorMessage, "colErrorMessage");
            this.colErrorMessage.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colErrorMessage.ImagePadding = 3;
            this.colErrorMessage.Name = "colErrorMessage";
            this.colErrorMessage.OptionsColumn.ReadOnly = true;
            this.colErrorMessage.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPath
            // 
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPath.ImagePadding = 3;
            this.colPath.Name = "colPath";
            this.colPath.OptionsColumn.ReadOnly = true;
            this.colPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVmName
            // 
            resources.ApplyResources(this.colVmName, "colVmName");
            this.colVmName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colVmName.ImagePadding = 3;
            this.colVmName.Name = "colVmName";
            this.colVmName.OptionsColumn.ReadOnly = true;
            this.colVmName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colServerName
            // 
            resources.ApplyResources(this.colServerName, "colServerName");
            this.colServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colServerName.ImagePadding = 3;
            this.colServerName.Name = "colServerName";
            this.colServerName.OptionsColumn.ReadOnly = true;
            this.colServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colOSType
            // 
            resources.ApplyResources(this.colOSType, "colOSType");
            this.colOSType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colOSType.ImagePadding = 3;
            this.colOSType.Name = "colOSType";
            this.colOSType.OptionsColumn.ReadOnly = true;
            this.colOSType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // PowerStatusScanView
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdMachines);
            this.Name = "PowerStatusScanView";
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.DefaultToolTipController ttc;
        private MELRERO.Protect.Forms.OperationsMonitor.PowerStatusGrid gdMachines;
        private MELRERO.UI.UserControls.STGridView gvMachines;
        private MELRERO.UI.UserControls.STGridColumn colPowerStatus;
        private MELRERO.UI.UserControls.STGridColumn colMachine;
        private MELRERO.UI.UserControls.STGridColumn colDomain;
        private MELRERO.UI.UserControls.STGridColumn colTimeVerified;
        private MELRERO.UI.UserControls.STGridColumn colLastScannedGroup;
        private MELRERO.UI.UserControls.STGridColumn colIPAddress;
        private MELRERO.UI.UserControls.STGridColumn colErrorMessage;
        private MELRERO.UI.UserControls.STGridColumn colPath;
        private MELRERO.UI.UserControls.STGridColumn colVmName;
        private MELRERO.UI.UserControls.STGridColumn colServerName;
        private MELRERO.UI.UserControls.STGridColumn colErrorNumber;
        private MELRERO.UI.UserControls.STGridColumn colOSType;
    }
}
