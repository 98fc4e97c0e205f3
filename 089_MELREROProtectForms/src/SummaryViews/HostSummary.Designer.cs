namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class HostSummary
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
            StopListening();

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostSummary));
            this.lblServerName = new MELRERO.UI.UserControls.STLabel();
            this.pnlServerValues = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxLogo = new DevExpress.XtraEditors.PictureEdit();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.txtMemoryValue = new MELRERO.UI.UserControls.STTextBox();
            this.txtDiskValue = new MELRERO.UI.UserControls.STTextBox();
            this.txtMachinesManaged = new MELRERO.UI.UserControls.STTextBox();
            this.btnScan = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtCpuValue = new MELRERO.UI.UserControls.STTextBox();
            this.lblVersion = new MELRERO.UI.UserControls.STLabel();
            this.txtIP = new MELRERO.UI.UserControls.STTextBox();
            this.lblLastScan = new MELRERO.UI.UserControls.STLabel();
            this.lblMissingUpdates = new MELRERO.UI.UserControls.STLabel();
            this.btnRefresh = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblMaintenanceModeStatus = new MELRERO.UI.UserControls.STLabel();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcServerName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcScanDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMissingUpdates = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMaintenanceMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRefresh = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVersion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCPU = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMemory = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDiskValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHostedMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcScan = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlServerValues)).BeginInit();
            this.pnlServerValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemoryValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiskValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesManaged.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCpuValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScanDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMissingUpdates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMaintenanceMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCPU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDiskValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHostedMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblServerName
            // 
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblServerName.Appearance.FontSizeDelta")));
            this.lblServerName.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblServerName.Appearance.FontStyleDelta")));
            this.lblServerName.Appearance.Options.UseFont = true;
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.StyleController = this.pnlServerValues;
            // 
            // pnlServerValues
            // 
            this.pnlServerValues.AllowCustomization = false;
            resources.ApplyResources(this.pnlServerValues, "pnlServerValues");
            this.pnlServerValues.Controls.Add(this.uxLogo);
            this.pnlServerValues.Controls.Add(this.btnHelp);
            this.pnlServerValues.Controls.Add(this.txtMemoryValue);
            this.pnlServerValues.Controls.Add(this.txtDiskValue);
            this.pnlServerValues.Controls.Add(this.txtMachinesManaged);
            this.pnlServerValues.Controls.Add(this.btnScan);
            this.pnlServerValues.Controls.Add(this.txtCpuValue);
            this.pnlServerValues.Controls.Add(this.lblServerName);
            this.pnlServerValues.Controls.Add(this.lblVersion);
            this.pnlServerValues.Controls.Add(this.txtIP);
            this.pnlServerValues.Controls.Add(this.lblLastScan);
            this.pnlServerValues.Controls.Add(this.lblMissingUpdates);
            this.pnlServerValues.Controls.Add(this.btnRefresh);
            this.pnlServerValues.Controls.Add(this.lblMaintenanceModeStatus);
            this.pnlServerValues.Name = "pnlServerValues";
            this.pnlServerValues.Root = this.root;
            // 
            // uxLogo
            // 
            resources.ApplyResources(this.uxLogo, "uxLogo");
            this.uxLogo.Name = "uxLogo";
            this.uxLogo.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.uxLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.uxLogo.StyleController = this.pnlServerValues;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlServerValues;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // txtMemoryValue
            // 
            resources.ApplyResources(this.txtMemoryValue, "txtMemoryValue");
            this.txtMemoryValue.MaxLength = 0;
            this.txtMemoryValue.Name = "txtMemoryValue";
            this.txtMemoryValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtMemoryValue.StyleController = this.pnlServerValues;
            this.txtMemoryValue.TabStop = false;
            this.txtMemoryValue.UseSystemPasswordChar = false;
            // 
            // txtDiskValue
            // 
            resources.ApplyResources(this.txtDiskValue, "txtDiskValue");
            this.txtDiskValue.MaxLength = 0;
            this.txtDiskValue.Name = "txtDiskValue";
            this.txtDiskValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtDiskValue.StyleController = this.pnlServerValues;
            this.txtDiskValue.TabStop = false;
            this.txtDiskValue.UseSystemPasswordChar = false;
            // 
            // txtMachinesManaged
            // 
            resources.ApplyResources(this.txtMachinesManaged, "txtMachinesManaged");
            this.txtMachinesManaged.MaxLength = 0;
            this.txtMachinesManaged.Name = "txtMachinesManaged";
            this.txtMachinesManaged.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtMachinesManaged.StyleController = this.pnlServerValues;
            this.txtMachinesManaged.TabStop = false;
            this.txtMachinesManaged.UseSystemPasswordChar = false;
            // 
            // btnScan
            // 
            this.btnScan.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnScan, "btnScan");
            this.btnScan.Name = "btnScan";
            this.btnScan.StyleController = this.pnlServerValues;
            this.btnScan.Click += new System.EventHandler(this.BtnScanClick);
            // 
            // txtCpuValue
            // 
            resources.ApplyResources(this.txtCpuValue, "txtCpuValue");
            this.txtCpuValue.MaxLength = 0;
            this.txtCpuValue.Name = "txtCpuValue";
            this.txtCpuValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtCpuValue.StyleController = this.pnlServerValues;
            this.txtCpuValue.TabStop = false;
            this.txtCpuValue.UseSystemPasswordChar = false;
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblVersion.Appearance.FontStyleDelta")));
            this.lblVersion.Appearance.Options.UseFont = true;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.StyleController = this.pnlServerValues;
            // 
            // txtIP
            // 
            resources.ApplyResources(this.txtIP, "txtIP");
            this.txtIP.MaxLength = 0;
            this.txtIP.Name = "txtIP";
            this.txtIP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtIP.StyleController = this.pnlServerValues;
            this.txtIP.UseSystemPasswordChar = false;
            // 
            // lblLastScan
            // 
            resources.ApplyResources(this.lblLastScan, "lblLastScan");
            this.lblLastScan.Name = "lblLastScan";
            this.lblLastScan.StyleController = this.pnlServerValues;
            // 
            // lblMissingUpdates
            // 
            resources.ApplyResources(this.lblMissingUpdates, "lblMissingUpdates");
            this.lblMissingUpdates.Name = "lblMissingUpdates";
            this.lblMissingUpdates.StyleController = this.pnlServerValues;
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.StyleController = this.pnlServerValues;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefreshClicked);
            // 
            // lblMaintenanceModeStatus
            // 
            resources.ApplyResources(this.lblMaintenanceModeStatus, "lblMaintenanceModeStatus");
            this.lblMaintenanceModeStatus.Name = "lblMaintenanceModeStatus";
            this.lblMaintenanceModeStatus.StyleController = this.pnlServerValues;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcServerName,
            this.lcIP,
            this.lcScanDate,
            this.lcMissingUpdates,
            this.lcMaintenanceMode,
            this.lcRefresh,
            this.lcVersion,
            this.lcCPU,
            this.lcMemory,
            this.lcDiskValue,
            this.lcHostedMachines,
            this.lcHelp,
            this.lcScan,
            this.layoutControlItem1});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(595, 127);
            this.root.TextVisible = false;
            // 
            // lcServerName
            // 
            this.lcServerName.Control = this.lblServerName;
            this.lcServerName.Location = new System.Drawing.Point(52, 0);
            this.lcServerName.Name = "lcServerName";
            this.lcServerName.Size = new System.Drawing.Size(206, 27);
            this.lcServerName.TextSize = new System.Drawing.Size(0, 0);
            this.lcServerName.TextVisible = false;
            // 
            // lcIP
            // 
            this.lcIP.Control = this.txtIP;
            this.lcIP.Location = new System.Drawing.Point(52, 27);
            this.lcIP.Name = "lcIP";
            this.lcIP.Size = new System.Drawing.Size(206, 22);
            this.lcIP.TextSize = new System.Drawing.Size(0, 0);
            this.lcIP.TextVisible = false;
            // 
            // lcScanDate
            // 
            this.lcScanDate.Control = this.lblLastScan;
            this.lcScanDate.Location = new System.Drawing.Point(52, 49);
            this.lcScanDate.Name = "lcScanDate";
            this.lcScanDate.Size = new System.Drawing.Size(206, 17);
            this.lcScanDate.TextSize = new System.Drawing.Size(0, 0);
            this.lcScanDate.TextVisible = false;
            // 
            // lcMissingUpdates
            // 
            this.lcMissingUpdates.Control = this.lblMissingUpdates;
            this.lcMissingUpdates.Location = new System.Drawing.Point(52, 66);
            this.lcMissingUpdates.Name = "lcMissingUpdates";
            this.lcMissingUpdates.Size = new System.Drawing.Size(206, 17);
            this.lcMissingUpdates.TextSize = new System.Drawing.Size(0, 0);
            this.lcMissingUpdates.TextVisible = false;
            // 
            // lcMaintenanceMode
            // 
            this.lcMaintenanceMode.Control = this.lblMaintenanceModeStatus;
            this.lcMaintenanceMode.Location = new System.Drawing.Point(52, 83);
            this.lcMaintenanceMode.Name = "lcMaintenanceMode";
            this.lcMaintenanceMode.Size = new System.Drawing.Size(206, 17);
            this.lcMaintenanceMode.TextSize = new System.Drawing.Size(0, 0);
            this.lcMaintenanceMode.TextVisible = false;
            // 
            // lcRefresh
            // 
            this.lcRefresh.Control = this.btnRefresh;
            this.lcRefresh.Location = new System.Drawing.Point(52, 100);
            this.lcRefresh.Name = "lcRefresh";
            this.lcRefresh.Size = new System.Drawing.Size(127, 27);
            this.lcRefresh.TextSize = new System.Drawing.Size(0, 0);
            this.lcRefresh.TextVisible = false;
            // 
            // lcVersion
            // 
            this.lcVersion.Control = this.lblVersion;
            this.lcVersion.Location = new System.Drawing.Point(258, 0);
            this.lcVersion.Name = "lcVersion";
            this.lcVersion.Size = new System.Drawing.Size(312, 17);
            this.lcVersion.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcVersion.TextSize = new System.Drawing.Size(0, 0);
            this.lcVersion.TextVisible = false;
            // 
            // lcCPU
            // 
            this.lcCPU.Control = this.txtCpuValue;
            this.lcCPU.Location = new System.Drawing.Point(258, 17);
            this.lcCPU.Name = "lcCPU";
            this.lcCPU.Size = new System.Drawing.Size(312, 22);
            this.lcCPU.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCPU, "lcCPU");
            this.lcCPU.TextSize = new System.Drawing.Size(94, 13);
            // 
            // lcMemory
            // 
            this.lcMemory.Control = this.txtMemoryValue;
            this.lcMemory.Location = new System.Drawing.Point(258, 39);
            this.lcMemory.Name = "lcMemory";
            this.lcMemory.Size = new System.Drawing.Size(312, 22);
            this.lcMemory.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcMemory, "lcMemory");
            this.lcMemory.TextSize = new System.Drawing.Size(94, 13);
            // 
            // lcDiskValue
            // 
            this.lcDiskValue.Control = this.txtDiskValue;
            this.lcDiskValue.Location = new System.Drawing.Point(258, 61);
            this.lcDiskValue.Name = "lcDiskValue";
            this.lcDiskValue.Size = new System.Drawing.Size(312, 22);
            this.lcDiskValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcDiskValue, "lcDiskValue");
            this.lcDiskValue.TextSize = new System.Drawing.Size(94, 13);
            // 
            // lcHostedMachines
            // 
            this.lcHostedMachines.Control = this.txtMachinesManaged;
            this.lcHostedMachines.Location = new System.Drawing.Point(258, 83);
            this.lcHostedMachines.Name = "lcHostedMachines";
            this.lcHostedMachines.Size = new System.Drawing.Size(312, 44);
            this.lcHostedMachines.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcHostedMachines, "lcHostedMachines");
            this.lcHostedMachines.TextSize = new System.Drawing.Size(94, 13);
            // 
            // lcHelp
            // 
            this.lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcHelp, "lcHelp");
            this.lcHelp.Location = new System.Drawing.Point(570, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(25, 127);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // lcScan
            // 
            this.lcScan.Control = this.btnScan;
            this.lcScan.Location = new System.Drawing.Point(179, 100);
            this.lcScan.Name = "lcScan";
            this.lcScan.Size = new System.Drawing.Size(79, 27);
            this.lcScan.TextSize = new System.Drawing.Size(0, 0);
            this.lcScan.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.uxLogo;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(52, 127);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // HostSummary
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlServerValues);
            this.Name = "HostSummary";
            ((System.ComponentModel.ISupportInitialize)(this.pnlServerValues)).EndInit();
            this.pnlServerValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMemoryValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiskValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesManaged.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCpuValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScanDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMissingUpdates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMaintenanceMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCPU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDiskValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHostedMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MELRERO.UI.UserControls.STLabel lblServerName;
        private MELRERO.UI.UserControls.STTextBox txtIP;
        private MELRERO.UI.UserControls.STLabel lblVersion;
        private MELRERO.UI.UserControls.STTextBox txtCpuValue;
        private MELRERO.UI.UserControls.STTextBox txtMemoryValue;
        private MELRERO.UI.UserControls.STTextBox txtDiskValue;
        private MELRERO.UI.UserControls.STLabel lblMissingUpdates;
        private MELRERO.UI.UserControls.STLabel lblLastScan;
        private MELRERO.UI.UserControls.STTextBox txtMachinesManaged;
        private MELRERO.UI.UserControls.STLabel lblMaintenanceModeStatus;
        private MELRERO.UI.UserControls.STSimpleButton btnScan;
        private MELRERO.UI.UserControls.STSimpleButton btnRefresh;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private MELRERO.UI.UserControls.STLayoutControl pnlServerValues;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcServerName;
        private DevExpress.XtraLayout.LayoutControlItem lcIP;
        private DevExpress.XtraLayout.LayoutControlItem lcScanDate;
        private DevExpress.XtraLayout.LayoutControlItem lcMissingUpdates;
        private DevExpress.XtraLayout.LayoutControlItem lcMaintenanceMode;
        private DevExpress.XtraLayout.LayoutControlItem lcVersion;
        private DevExpress.XtraLayout.LayoutControlItem lcRefresh;
        private DevExpress.XtraLayout.LayoutControlItem lcCPU;
        private DevExpress.XtraLayout.LayoutControlItem lcMemory;
        private DevExpress.XtraLayout.LayoutControlItem lcDiskValue;
        private DevExpress.XtraLayout.LayoutControlItem lcHostedMachines;
        private DevExpress.XtraLayout.LayoutControlItem lcScan;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private DevExpress.XtraEditors.PictureEdit uxLogo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
