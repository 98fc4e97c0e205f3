namespace MELRERO.Protect.Forms.Options
{
    partial class LoggingOptions
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoggingOptions));
            this.cmbUITracing = new MELRERO.UI.UserControls.STComboBox();
            this.grpLogging = new MELRERO.UI.UserControls.STLayoutControl();
            this.lblConsoleWarning = new MELRERO.UI.UserControls.STLabel();
            this.lblServiceWarning = new MELRERO.UI.UserControls.STLabel();
            this.lblDiagnosticWarning = new MELRERO.UI.UserControls.STLabel();
            this.chkScannerDiagnostic = new MELRERO.UI.UserControls.STCheckBox();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.cmbServicesTracing = new MELRERO.UI.UserControls.STComboBox();
            this.grpLoggingOptions = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCmbUITracing = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbServicesTracing = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkScannerDiagnostic = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblServiceWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDiagnosticWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblConsoleWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.cmbUITracing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogging)).BeginInit();
            this.grpLogging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkScannerDiagnostic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServicesTracing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLoggingOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbUITracing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbServicesTracing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkScannerDiagnostic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServiceWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDiagnosticWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConsoleWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbUITracing
            // 
            resources.ApplyResources(this.cmbUITracing, "cmbUITracing");
            this.cmbUITracing.Name = "cmbUITracing";
            this.cmbUITracing.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cmbUITracing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbUITracing.Properties.Buttons"))))});
            this.cmbUITracing.Properties.PopupFormMinSize = new System.Drawing.Size(170, 52);
            this.cmbUITracing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbUITracing.StyleController = this.grpLogging;
            // 
            // grpLogging
            // 
            this.grpLogging.AllowCustomization = false;
            this.grpLogging.Controls.Add(this.lblConsoleWarning);
            this.grpLogging.Controls.Add(this.lblServiceWarning);
            this.grpLogging.Controls.Add(this.lblDiagnosticWarning);
            this.grpLogging.Controls.Add(this.chkScannerDiagnostic);
            this.grpLogging.Controls.Add(this.btnHelp);
            this.grpLogging.Controls.Add(this.cmbServicesTracing);
            this.grpLogging.Controls.Add(this.cmbUITracing);
            resources.ApplyResources(this.grpLogging, "grpLogging");
            this.grpLogging.Name = "grpLogging";
            this.grpLogging.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(762, 20, 250, 350);
            this.grpLogging.Root = this.grpLoggingOptions;
            // 
            // lblConsoleWarning
            // 
            resources.ApplyResources(this.lblConsoleWarning, "lblConsoleWarning");
            this.lblConsoleWarning.Name = "lblConsoleWarning";
            this.lblConsoleWarning.StyleController = this.grpLogging;
            // 
            // lblServiceWarning
            // 
            resources.ApplyResources(this.lblServiceWarning, "lblServiceWarning");
            this.lblServiceWarning.Name = "lblServiceWarning";
            this.lblServiceWarning.StyleController = this.grpLogging;
            // 
            // lblDiagnosticWarning
            // 
            resources.ApplyResources(this.lblDiagnosticWarning, "lblDiagnosticWarning");
            this.lblDiagnosticWarning.Name = "lblDiagnosticWarning";
            this.lblDiagnosticWarning.StyleController = this.grpLogging;
            // 
            // chkScannerDiagnostic
            // 
            this.chkScannerDiagnostic.AutoSizeInLayoutControl = true;
            this.chkScannerDiagnostic.CausesValidation = false;
            resources.ApplyResources(this.chkScannerDiagnostic, "chkScannerDiagnostic");
            this.chkScannerDiagnostic.Name = "chkScannerDiagnostic";
            this.chkScannerDiagnostic.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkScannerDiagnostic.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkScannerDiagnostic.Properties.Appearance.Options.UseBackColor = true;
            this.chkScannerDiagnostic.Properties.AutoWidth = true;
            this.chkScannerDiagnostic.Properties.Caption = resources.GetString("chkScannerDiagnostic.Properties.Caption");
            this.chkScannerDiagnostic.StyleController = this.grpLogging;
            this.chkScannerDiagnostic.CheckedChanged += new System.EventHandler(this.ChkScannerDiagnosticCheckedChanged);
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.AutoWidthInLayoutControl = true;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.grpLogging;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpLoggingClick);
            // 
            // cmbServicesTracing
            // 
            resources.ApplyResources(this.cmbServicesTracing, "cmbServicesTracing");
            this.cmbServicesTracing.Name = "cmbServicesTracing";
            this.cmbServicesTracing.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cmbServicesTracing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbServicesTracing.Properties.Buttons"))))});
            this.cmbServicesTracing.Properties.PopupFormMinSize = new System.Drawing.Size(200, 40);
            this.cmbServicesTracing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbServicesTracing.StyleController = this.grpLogging;
            // 
            // grpLoggingOptions
            // 
            this.grpLoggingOptions.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpLoggingOptions.AppearanceGroup.FontStyleDelta")));
            this.grpLoggingOptions.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpLoggingOptions, "grpLoggingOptions");
            this.grpLoggingOptions.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpLoggingOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCmbUITracing,
            this.lcCmbServicesTracing,
            this.lcChkScannerDiagnostic,
            this.lcLblServiceWarning,
            this.lcLblDiagnosticWarning,
            this.lcLblConsoleWarning,
            this.lcBtnHelp,
            this.emptySpaceItem1});
            this.grpLoggingOptions.Name = "Root";
            this.grpLoggingOptions.Size = new System.Drawing.Size(715, 366);
            // 
            // lcCmbUITracing
            // 
            this.lcCmbUITracing.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcCmbUITracing.Control = this.cmbUITracing;
            this.lcCmbUITracing.Location = new System.Drawing.Point(0, 0);
            this.lcCmbUITracing.Name = "lcCmbUITracing";
            this.lcCmbUITracing.Size = new System.Drawing.Size(174, 40);
            resources.ApplyResources(this.lcCmbUITracing, "lcCmbUITracing");
            this.lcCmbUITracing.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbUITracing.TextSize = new System.Drawing.Size(72, 13);
            // 
            // lcCmbServicesTracing
            // 
            this.lcCmbServicesTracing.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcCmbServicesTracing.Control = this.cmbServicesTracing;
            this.lcCmbServicesTracing.Location = new System.Drawing.Point(0, 40);
            this.lcCmbServicesTracing.Name = "lcCmbServicesTracing";
            this.lcCmbServicesTracing.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 20, 2);
            this.lcCmbServicesTracing.Size = new System.Drawing.Size(174, 58);
            resources.ApplyResources(this.lcCmbServicesTracing, "lcCmbServicesTracing");
            this.lcCmbServicesTracing.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbServicesTracing.TextSize = new System.Drawing.Size(72, 13);
            // 
            // lcChkScannerDiagnostic
            // 
            this.lcChkScannerDiagnostic.Control = this.chkScannerDiagnostic;
            this.lcChkScannerDiagnostic.Location = new System.Drawing.Point(0, 98);
            this.lcChkScannerDiagnostic.Name = "lcChkScannerDiagnostic";
            this.lcChkScannerDiagnostic.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 20, 2);
            this.lcChkScannerDiagnostic.Size = new System.Drawing.Size(174, 228);
            this.lcChkScannerDiagnostic.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkScannerDiagnostic.TextVisible = false;
            // 
            // lcLblServiceWarning
            // 
            this.lcLblServiceWarning.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lcLblServiceWarning.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcLblServiceWarning.Control = this.lblServiceWarning;
            resources.ApplyResources(this.lcLblServiceWarning, "lcLblServiceWarning");
            this.lcLblServiceWarning.Location = new System.Drawing.Point(174, 40);
            this.lcLblServiceWarning.Name = "lcLblServiceWarning";
            this.lcLblServiceWarning.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 20, 2);
            this.lcLblServiceWarning.Size = new System.Drawing.Size(404, 58);
            this.lcLblServiceWarning.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblServiceWarning.TextVisible = false;
            // 
            // lcLblDiagnosticWarning
            // 
            this.lcLblDiagnosticWarning.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lcLblDiagnosticWarning.Control = this.lblDiagnosticWarning;
            this.lcLblDiagnosticWarning.Location = new System.Drawing.Point(174, 98);
            this.lcLblDiagnosticWarning.Name = "lcLblDiagnosticWarning";
            this.lcLblDiagnosticWarning.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 20, 2);
            this.lcLblDiagnosticWarning.Size = new System.Drawing.Size(404, 228);
            this.lcLblDiagnosticWarning.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDiagnosticWarning.TextVisible = false;
            // 
            // lcLblConsoleWarning
            // 
            this.lcLblConsoleWarning.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcLblConsoleWarning.Control = this.lblConsoleWarning;
            resources.ApplyResources(this.lcLblConsoleWarning, "lcLblConsoleWarning");
            this.lcLblConsoleWarning.Location = new System.Drawing.Point(174, 0);
            this.lcLblConsoleWarning.Name = "lcLblConsoleWarning";
            this.lcLblConsoleWarning.Size = new System.Drawing.Size(404, 40);
            this.lcLblConsoleWarning.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblConsoleWarning.TextVisible = false;
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(672, 0);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(25, 326);
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(578, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(94, 326);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LoggingOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpLogging);
            this.Name = "LoggingOptions";
            ((System.ComponentModel.ISupportInitialize)(this.cmbUITracing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLogging)).EndInit();
            this.grpLogging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkScannerDiagnostic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServicesTracing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLoggingOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbUITracing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbServicesTracing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkScannerDiagnostic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblServiceWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDiagnosticWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConsoleWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.UserControls.STComboBox cmbServicesTracing;
        private UI.UserControls.STComboBox cmbUITracing;
        private UI.UserControls.STLayoutControl grpLogging;
        private UI.UserControls.STHelpButton btnHelp;
        private UI.UserControls.STLayoutControlGroup grpLoggingOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbUITracing;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbServicesTracing;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private UI.UserControls.STCheckBox chkScannerDiagnostic;
        private DevExpress.XtraLayout.LayoutControlItem lcChkScannerDiagnostic;
        private UI.UserControls.STLabel lblDiagnosticWarning;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDiagnosticWarning;
        private UI.UserControls.STLabel lblServiceWarning;
        private DevExpress.XtraLayout.LayoutControlItem lcLblServiceWarning;
        private UI.UserControls.STLabel lblConsoleWarning;
        private DevExpress.XtraLayout.LayoutControlItem lcLblConsoleWarning;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
