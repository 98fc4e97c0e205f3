namespace MELRERO.Protect.Forms.SummaryViews
{
    using MELRERO.UI.UserControls;
    
    partial class ScanSummaryControl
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
            DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= new System.EventHandler(this.ActiveLookAndFeelStyleChanged);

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanSummaryControl));
            this.grpScanSummary = new MELRERO.UI.UserControls.STLayoutControl();
            this.lnkViewErrors = new MELRERO.UI.UserControls.STSimpleButton();
            this.lnkViewWindowsExecutiveSummary = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnSendExec = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblMachinesNotScanned = new MELRERO.UI.UserControls.STLabel();
            this.lblMachinesScanned = new MELRERO.UI.UserControls.STLabel();
            this.lblTemplateUsed = new MELRERO.UI.UserControls.STLabel();
            this.lblConsole = new MELRERO.UI.UserControls.STLabel();
            this.lblScannedBy = new MELRERO.UI.UserControls.STLabel();
            this.lblDefinitionDate = new MELRERO.UI.UserControls.STLabel();
            this.lblDefinitionVersion = new MELRERO.UI.UserControls.STLabel();
            this.lblDate = new MELRERO.UI.UserControls.STLabel();
            this.lblName = new MELRERO.UI.UserControls.STLabel();
            this.lblNoMachinesWarning = new MELRERO.UI.UserControls.STLabel();
            this.lgScanSummary = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblNoMachinesWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDefinitionVersion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDefinitionDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblScannedBy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblConsole = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblTemplateUsed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesScanned = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesNotScanned = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkViewWindowsExecutiveSummary = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSendExec = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkViewErrors = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanSummary)).BeginInit();
            this.grpScanSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lgScanSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblNoMachinesWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDefinitionVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDefinitionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScannedBy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConsole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblTemplateUsed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesScanned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesNotScanned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkViewWindowsExecutiveSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSendExec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkViewErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // grpScanSummary
            // 
            this.grpScanSummary.AllowCustomization = false;
            this.grpScanSummary.Controls.Add(this.lnkViewErrors);
            this.grpScanSummary.Controls.Add(this.lnkViewWindowsExecutiveSummary);
            this.grpScanSummary.Controls.Add(this.btnSendExec);
            this.grpScanSummary.Controls.Add(this.lblMachinesNotScanned);
            this.grpScanSummary.Controls.Add(this.lblMachinesScanned);
            this.grpScanSummary.Controls.Add(this.lblTemplateUsed);
            this.grpScanSummary.Controls.Add(this.lblConsole);
            this.grpScanSummary.Controls.Add(this.lblScannedBy);
            this.grpScanSummary.Controls.Add(this.lblDefinitionDate);
            this.grpScanSummary.Controls.Add(this.lblDefinitionVersion);
            this.grpScanSummary.Controls.Add(this.lblDate);
            this.grpScanSummary.Controls.Add(this.lblName);
            this.grpScanSummary.Controls.Add(this.lblNoMachinesWarning);
            resources.ApplyResources(this.grpScanSummary, "grpScanSummary");
            this.grpScanSummary.Name = "grpScanSummary";
            this.grpScanSummary.Root = this.lgScanSummary;
            // 
            // lnkViewErrors
            // 
            this.lnkViewErrors.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.lnkViewErrors, "lnkViewErrors");
            this.lnkViewErrors.Name = "lnkViewErrors";
            this.lnkViewErrors.StyleController = this.grpScanSummary;
            // 
            // lnkViewWindowsExecutiveSummary
            // 
            this.lnkViewWindowsExecutiveSummary.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.lnkViewWindowsExecutiveSummary, "lnkViewWindowsExecutiveSummary");
            this.lnkViewWindowsExecutiveSummary.Name = "lnkViewWindowsExecutiveSummary";
            this.lnkViewWindowsExecutiveSummary.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.lnkViewWindowsExecutiveSummary.StyleController = this.grpScanSummary;
            // 
            // btnSendExec
            // 
            this.btnSendExec.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSendExec, "btnSendExec");
            this.btnSendExec.Name = "btnSendExec";
            this.btnSendExec.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
            this.btnSendExec.StyleController = this.grpScanSummary;
            // 
            // lblMachinesNotScanned
            // 
            resources.ApplyResources(this.lblMachinesNotScanned, "lblMachinesNotScanned");
            this.lblMachinesNotScanned.Name = "lblMachinesNotScanned";
            this.lblMachinesNotScanned.StyleController = this.grpScanSummary;
            this.lblMachinesNotScanned.UseMnemonic = false;
            // 
            // lblMachinesScanned
            // 
            resources.ApplyResources(this.lblMachinesScanned, "lblMachinesScanned");
            this.lblMachinesScanned.Name = "lblMachinesScanned";
            this.lblMachinesScanned.StyleController = this.grpScanSummary;
            this.lblMachinesScanned.UseMnemonic = false;
            // 
            // lblTemplateUsed
            // 
            resources.ApplyResources(this.lblTemplateUsed, "lblTemplateUsed");
            this.lblTemplateUsed.Name = "lblTemplateUsed";
            this.lblTemplateUsed.StyleController = this.grpScanSummary;
            this.lblTemplateUsed.UseMnemonic = false;
            // 
            // lblConsole
            // 
            resources.ApplyResources(this.lblConsole, "lblConsole");
            this.lblConsole.Name = "lblConsole";
            this.lblConsole.StyleController = this.grpScanSummary;
            // 
            // lblScannedBy
            // 
            resources.ApplyResources(this.lblScannedBy, "lblScannedBy");
            this.lblScannedBy.Name = "lblScannedBy";
            this.lblScannedBy.StyleController = this.grpScanSummary;
            // 
            // lblDefinitionDate
            // 
            resources.ApplyResources(this.lblDefinitionDate, "lblDefinitionDate");
            this.lblDefinitionDate.Name = "lblDefinitionDate";
            this.lblDefinitionDate.StyleController = this.grpScanSummary;
            // 
            // lblDefinitionVersion
            // 
            resources.ApplyResources(this.lblDefinitionVersion, "lblDefinitionVersion");
            this.lblDefinitionVersion.Name = "lblDefinitionVersion";
            this.lblDefinitionVersion.StyleController = this.grpScanSummary;
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.Name = "lblDate";
            this.lblDate.StyleController = this.grpScanSummary;
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.lblName.StyleController = this.grpScanSummary;
            this.lblName.UseMnemonic = false;
            // 
            // lblNoMachinesWarning
            // 
            resources.ApplyResources(this.lblNoMachinesWarning, "lblNoMachinesWarning");
            this.lblNoMachinesWarning.Name = "lblNoMachinesWarning";
            this.lblNoMachinesWarning.StyleController = this.grpScanSummary;
            // 
            // lgScanSummary
            // 
            this.lgScanSummary.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lgScanSummary.AppearanceGroup.FontStyleDelta")));
            this.lgScanSummary.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.lgScanSummary, "lgScanSummary");
            this.lgScanSummary.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lgScanSummary.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblNoMachinesWarning,
            this.lcLblName,
            this.lcLblDate,
            this.lcLblDefinitionVersion,
            this.lcLblDefinitionDate,
            this.lcLblScannedBy,
            this.lcLblConsole,
            this.lcLblTemplateUsed,
            this.lcLblMachinesScanned,
            this.lcLblMachinesNotScanned,
            this.lcLnkViewWindowsExecutiveSummary,
            this.lcBtnSendExec,
            this.lcLnkViewErrors});
            this.lgScanSummary.Name = "Root";
            this.lgScanSummary.Size = new System.Drawing.Size(276, 308);
            // 
            // lcLblNoMachinesWarning
            // 
            this.lcLblNoMachinesWarning.Control = this.lblNoMachinesWarning;
            this.lcLblNoMachinesWarning.Location = new System.Drawing.Point(0, 0);
            this.lcLblNoMachinesWarning.Name = "lcLblNoMachinesWarning";
            this.lcLblNoMachinesWarning.Size = new System.Drawing.Size(258, 17);
            this.lcLblNoMachinesWarning.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblNoMachinesWarning.TextVisible = false;
            // 
            // lcLblName
            // 
            this.lcLblName.Control = this.lblName;
            this.lcLblName.Location = new System.Drawing.Point(0, 44);
            this.lcLblName.Name = "lcLblName";
            this.lcLblName.Size = new System.Drawing.Size(258, 17);
            this.lcLblName.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblName.TextVisible = false;
            // 
            // lcLblDate
            // 
            this.lcLblDate.Control = this.lblDate;
            this.lcLblDate.Location = new System.Drawing.Point(0, 61);
            this.lcLblDate.Name = "lcLblDate";
            this.lcLblDate.Size = new System.Drawing.Size(258, 17);
            this.lcLblDate.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDate.TextVisible = false;
            // 
            // lcLblDefinitionVersion
            // 
            this.lcLblDefinitionVersion.Control = this.lblDefinitionVersion;
            this.lcLblDefinitionVersion.Location = new System.Drawing.Point(0, 78);
            this.lcLblDefinitionVersion.Name = "lcLblDefinitionVersion";
            this.lcLblDefinitionVersion.Size = new System.Drawing.Size(258, 17);
            this.lcLblDefinitionVersion.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDefinitionVersion.TextVisible = false;
            // 
            // lcLblDefinitionDate
            // 
            this.lcLblDefinitionDate.Control = this.lblDefinitionDate;
            this.lcLblDefinitionDate.Location = new System.Drawing.Point(0, 95);
            this.lcLblDefinitionDate.Name = "lcLblDefinitionDate";
            this.lcLblDefinitionDate.Size = new System.Drawing.Size(258, 17);
            this.lcLblDefinitionDate.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDefinitionDate.TextVisible = false;
            // 
            // lcLblScannedBy
            // 
            this.lcLblScannedBy.Control = this.lblScannedBy;
            this.lcLblScannedBy.Location = new System.Drawing.Point(0, 112);
            this.lcLblScannedBy.Name = "lcLblScannedBy";
            this.lcLblScannedBy.Size = new System.Drawing.Size(258, 17);
            this.lcLblScannedBy.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblScannedBy.TextVisible = false;
            // 
            // lcLblConsole
            // 
            this.lcLblConsole.Control = this.lblConsole;
            this.lcLblConsole.Location = new System.Drawing.Point(0, 129);
            this.lcLblConsole.Name = "lcLblConsole";
            this.lcLblConsole.Size = new System.Drawing.Size(258, 17);
            this.lcLblConsole.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblConsole.TextVisible = false;
            // 
            // lcLblTemplateUsed
            // 
            this.lcLblTemplateUsed.Control = this.lblTemplateUsed;
            this.lcLblTemplateUsed.Location = new System.Drawing.Point(0, 146);
            this.lcLblTemplateUsed.Name = "lcLblTemplateUsed";
            this.lcLblTemplateUsed.Size = new System.Drawing.Size(258, 17);
            this.lcLblTemplateUsed.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblTemplateUsed.TextVisible = false;
            // 
            // lcLblMachinesScanned
            // 
            this.lcLblMachinesScanned.Control = this.lblMachinesScanned;
            this.lcLblMachinesScanned.Location = new System.Drawing.Point(0, 163);
            this.lcLblMachinesScanned.Name = "lcLblMachinesScanned";
            this.lcLblMachinesScanned.Size = new System.Drawing.Size(258, 17);
            this.lcLblMachinesScanned.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesScanned.TextVisible = false;
            // 
            // lcLblMachinesNotScanned
            // 
            this.lcLblMachinesNotScanned.Control = this.lblMachinesNotScanned;
            this.lcLblMachinesNotScanned.Location = new System.Drawing.Point(0, 180);
            this.lcLblMachinesNotScanned.Name = "lcLblMachinesNotScanned";
            this.lcLblMachinesNotScanned.Size = new System.Drawing.Size(258, 17);
            this.lcLblMachinesNotScanned.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesNotScanned.TextVisible = false;
            // 
            // lcLnkViewWindowsExecutiveSummary
            // 
            this.lcLnkViewWindowsExecutiveSummary.Control = this.lnkViewWindowsExecutiveSummary;
            this.lcLnkViewWindowsExecutiveSummary.Location = new System.Drawing.Point(0, 197);
            this.lcLnkViewWindowsExecutiveSummary.Name = "lcLnkViewWindowsExecutiveSummary";
            this.lcLnkViewWindowsExecutiveSummary.Size = new System.Drawing.Size(258, 27);
            this.lcLnkViewWindowsExecutiveSummary.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkViewWindowsExecutiveSummary.TextVisible = false;
            // 
            // lcBtnSendExec
            // 
            this.lcBtnSendExec.Control = this.btnSendExec;
            this.lcBtnSendExec.Location = new System.Drawing.Point(0, 224);
            this.lcBtnSendExec.Name = "lcBtnSendExec";
            this.lcBtnSendExec.Size = new System.Drawing.Size(258, 47);
            this.lcBtnSendExec.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSendExec.TextVisible = false;
            // 
            // lcLnkViewErrors
            // 
            this.lcLnkViewErrors.Control = this.lnkViewErrors;
            this.lcLnkViewErrors.Location = new System.Drawing.Point(0, 17);
            this.lcLnkViewErrors.Name = "lcLnkViewErrors";
            this.lcLnkViewErrors.Size = new System.Drawing.Size(258, 27);
            this.lcLnkViewErrors.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkViewErrors.TextVisible = false;
            // 
            // ScanSummaryControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpScanSummary);
            this.Name = "ScanSummaryControl";
            ((System.ComponentModel.ISupportInitialize)(this.grpScanSummary)).EndInit();
            this.grpScanSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lgScanSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblNoMachinesWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDefinitionVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDefinitionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScannedBy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConsole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblTemplateUsed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesScanned)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesNotScanned)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkViewWindowsExecutiveSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSendExec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkViewErrors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private STLayoutControl grpScanSummary;
        private STLabel lblTemplateUsed;
        private STLabel lblConsole;
        private STLabel lblScannedBy;
        private STLabel lblDefinitionDate;
        private STLabel lblDefinitionVersion;
        private STLabel lblDate;
        private STLabel lblName;
        private STLabel lblNoMachinesWarning;
        private STLayoutControlGroup lgScanSummary;
        private DevExpress.XtraLayout.LayoutControlItem lcLblNoMachinesWarning;
        private DevExpress.XtraLayout.LayoutControlItem lcLblName;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDate;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDefinitionVersion;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDefinitionDate;
        private DevExpress.XtraLayout.LayoutControlItem lcLblScannedBy;
        private DevExpress.XtraLayout.LayoutControlItem lcLblConsole;
        private DevExpress.XtraLayout.LayoutControlItem lcLblTemplateUsed;
        private STLabel lblMachinesNotScanned;
        private STLabel lblMachinesScanned;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesScanned;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesNotScanned;
        private STSimpleButton lnkViewWindowsExecutiveSummary;
        private STSimpleButton btnSendExec;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSendExec;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkViewWindowsExecutiveSummary;
        private STSimpleButton lnkViewErrors;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkViewErrors;
    }
}
