namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed partial class VCenterSummary
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MELRERO.UI.UserControls.STTextBox txtVmCountValue;
        private MELRERO.UI.UserControls.STTextBox txtEsxiCountValue;
        private MELRERO.UI.UserControls.STTextBox txtDiskValue;
        private MELRERO.UI.UserControls.STTextBox txtIP;
        private MELRERO.UI.UserControls.STLabel lblServerName;
        private MELRERO.UI.UserControls.STLabel lblVersion;
        private MELRERO.UI.UserControls.STSimpleButton btnRefresh;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private MELRERO.UI.UserControls.STLayoutControl pnlVCenterSummary;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcServerName;
        private DevExpress.XtraLayout.LayoutControlItem lcIP;
        private DevExpress.XtraLayout.LayoutControlItem lcRefresh;
        private DevExpress.XtraLayout.LayoutControlItem lcVersion;
        private DevExpress.XtraLayout.LayoutControlItem lcDiskValue;
        private DevExpress.XtraLayout.LayoutControlItem lcHypervisorCount;
        private DevExpress.XtraLayout.LayoutControlItem lcVmCount;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private DevExpress.XtraEditors.PictureEdit uxLogo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCenterSummary));
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.pnlVCenterSummary = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxLogo = new DevExpress.XtraEditors.PictureEdit();
            this.txtEsxiCountValue = new MELRERO.UI.UserControls.STTextBox();
            this.txtVmCountValue = new MELRERO.UI.UserControls.STTextBox();
            this.txtDiskValue = new MELRERO.UI.UserControls.STTextBox();
            this.lblServerName = new MELRERO.UI.UserControls.STLabel();
            this.txtIP = new MELRERO.UI.UserControls.STTextBox();
            this.lblVersion = new MELRERO.UI.UserControls.STLabel();
            this.btnRefresh = new MELRERO.UI.UserControls.STSimpleButton();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcServerName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRefresh = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVersion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDiskValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHypervisorCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVmCount = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlVCenterSummary)).BeginInit();
            this.pnlVCenterSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEsxiCountValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVmCountValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiskValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServerName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDiskValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHypervisorCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVmCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlVCenterSummary;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // pnlVCenterSummary
            // 
            this.pnlVCenterSummary.AllowCustomization = false;
            resources.ApplyResources(this.pnlVCenterSummary, "pnlVCenterSummary");
            this.pnlVCenterSummary.Controls.Add(this.uxLogo);
            this.pnlVCenterSummary.Controls.Add(this.btnHelp);
            this.pnlVCenterSummary.Controls.Add(this.txtEsxiCountValue);
            this.pnlVCenterSummary.Controls.Add(this.txtVmCountValue);
            this.pnlVCenterSummary.Controls.Add(this.txtDiskValue);
            this.pnlVCenterSummary.Controls.Add(this.lblServerName);
            this.pnlVCenterSummary.Controls.Add(this.txtIP);
            this.pnlVCenterSummary.Controls.Add(this.lblVersion);
            this.pnlVCenterSummary.Controls.Add(this.btnRefresh);
            this.pnlVCenterSummary.Name = "pnlVCenterSummary";
            this.pnlVCenterSummary.Root = this.root;
            // 
            // uxLogo
            // 
            resources.ApplyResources(this.uxLogo, "uxLogo");
            this.uxLogo.Name = "uxLogo";
            this.uxLogo.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.uxLogo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.uxLogo.StyleController = this.pnlVCenterSummary;
            // 
            // txtEsxiCountValue
            // 
            resources.ApplyResources(this.txtEsxiCountValue, "txtEsxiCountValue");
            this.txtEsxiCountValue.MaxLength = 0;
            this.txtEsxiCountValue.Name = "txtEsxiCountValue";
            this.txtEsxiCountValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtEsxiCountValue.StyleController = this.pnlVCenterSummary;
            this.txtEsxiCountValue.TabStop = false;
            this.txtEsxiCountValue.UseSystemPasswordChar = false;
            // 
            // txtVmCountValue
            // 
            resources.ApplyResources(this.txtVmCountValue, "txtVmCountValue");
            this.txtVmCountValue.MaxLength = 0;
            this.txtVmCountValue.Name = "txtVmCountValue";
            this.txtVmCountValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtVmCountValue.StyleController = this.pnlVCenterSummary;
            this.txtVmCountValue.TabStop = false;
            this.txtVmCountValue.UseSystemPasswordChar = false;
            // 
            // txtDiskValue
            // 
            resources.ApplyResources(this.txtDiskValue, "txtDiskValue");
            this.txtDiskValue.MaxLength = 0;
            this.txtDiskValue.Name = "txtDiskValue";
            this.txtDiskValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtDiskValue.StyleController = this.pnlVCenterSummary;
            this.txtDiskValue.TabStop = false;
            this.txtDiskValue.UseSystemPasswordChar = false;
            // 
            // lblServerName
            // 
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblServerName.Appearance.FontSizeDelta")));
            this.lblServerName.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblServerName.Appearance.FontStyleDelta")));
            this.lblServerName.Appearance.Options.UseFont = true;
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.StyleController = this.pnlVCenterSummary;
            // 
            // txtIP
            // 
            resources.ApplyResources(this.txtIP, "txtIP");
            this.txtIP.MaxLength = 0;
            this.txtIP.Name = "txtIP";
            this.txtIP.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtIP.StyleController = this.pnlVCenterSummary;
            this.txtIP.UseSystemPasswordChar = false;
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblVersion.Appearance.FontStyleDelta")));
            this.lblVersion.Appearance.Options.UseFont = true;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.StyleController = this.pnlVCenterSummary;
            // 
            // btnRefresh
            // 
            this.btnRefresh.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.StyleController = this.pnlVCenterSummary;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefreshClicked);
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcServerName,
            this.lcIP,
            this.lcRefresh,
            this.lcVersion,
            this.lcDiskValue,
            this.lcHypervisorCount,
            this.lcVmCount,
            this.lcHelp,
            this.layoutControlItem1});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(479, 83);
            this.root.TextVisible = false;
            // 
            // lcServerName
            // 
            this.lcServerName.Control = this.lblServerName;
            this.lcServerName.Location = new System.Drawing.Point(52, 0);
            this.lcServerName.Name = "lcServerName";
            this.lcServerName.Size = new System.Drawing.Size(126, 27);
            this.lcServerName.TextSize = new System.Drawing.Size(0, 0);
            this.lcServerName.TextVisible = false;
            // 
            // lcIP
            // 
            this.lcIP.Control = this.txtIP;
            this.lcIP.Location = new System.Drawing.Point(52, 27);
            this.lcIP.Name = "lcIP";
            this.lcIP.Size = new System.Drawing.Size(126, 22);
            this.lcIP.TextSize = new System.Drawing.Size(0, 0);
            this.lcIP.TextVisible = false;
            // 
            // lcRefresh
            // 
            this.lcRefresh.Control = this.btnRefresh;
            this.lcRefresh.Location = new System.Drawing.Point(52, 49);
            this.lcRefresh.Name = "lcRefresh";
            this.lcRefresh.Size = new System.Drawing.Size(126, 34);
            this.lcRefresh.TextSize = new System.Drawing.Size(0, 0);
            this.lcRefresh.TextVisible = false;
            // 
            // lcVersion
            // 
            this.lcVersion.Control = this.lblVersion;
            this.lcVersion.Location = new System.Drawing.Point(178, 0);
            this.lcVersion.Name = "lcVersion";
            this.lcVersion.Size = new System.Drawing.Size(276, 17);
            this.lcVersion.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcVersion.TextSize = new System.Drawing.Size(0, 0);
            this.lcVersion.TextVisible = false;
            // 
            // lcDiskValue
            // 
            this.lcDiskValue.Control = this.txtDiskValue;
            this.lcDiskValue.Location = new System.Drawing.Point(178, 17);
            this.lcDiskValue.Name = "lcDiskValue";
            this.lcDiskValue.Size = new System.Drawing.Size(276, 22);
            this.lcDiskValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcDiskValue, "lcDiskValue");
            this.lcDiskValue.TextSize = new System.Drawing.Size(108, 13);
            // 
            // lcHypervisorCount
            // 
            this.lcHypervisorCount.Control = this.txtEsxiCountValue;
            this.lcHypervisorCount.Location = new System.Drawing.Point(178, 39);
            this.lcHypervisorCount.Name = "lcHypervisorCount";
            this.lcHypervisorCount.Size = new System.Drawing.Size(276, 22);
            this.lcHypervisorCount.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcHypervisorCount, "lcHypervisorCount");
            this.lcHypervisorCount.TextSize = new System.Drawing.Size(108, 13);
            // 
            // lcVmCount
            // 
            this.lcVmCount.Control = this.txtVmCountValue;
            this.lcVmCount.Location = new System.Drawing.Point(178, 61);
            this.lcVmCount.Name = "lcVmCount";
            this.lcVmCount.Size = new System.Drawing.Size(276, 22);
            this.lcVmCount.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcVmCount, "lcVmCount");
            this.lcVmCount.TextSize = new System.Drawing.Size(108, 13);
            // 
            // lcHelp
            // 
            this.lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcHelp, "lcHelp");
            this.lcHelp.Location = new System.Drawing.Point(454, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(25, 83);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.uxLogo;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(52, 83);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // VCenterSummary
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlVCenterSummary);
            this.Name = "VCenterSummary";
            ((System.ComponentModel.ISupportInitialize)(this.pnlVCenterSummary)).EndInit();
            this.pnlVCenterSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEsxiCountValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVmCountValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiskValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServerName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDiskValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHypervisorCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVmCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
