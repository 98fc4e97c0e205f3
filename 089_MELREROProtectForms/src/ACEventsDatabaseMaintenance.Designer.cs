namespace MELRERO.Protect.Forms
{
    partial class ACEventsDatabaseMaintenance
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing && _maintenancePresenter != null)
            {
                _maintenancePresenter.StateChanged -= DatabaseMaintenanceStateChanged;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ACEventsDatabaseMaintenance));
            this.spinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.pnlResults = new MELRERO.UI.UserControls.STLayoutControl();
            this.chkMaxACEVentsToKeep = new MELRERO.UI.UserControls.STCheckBox();
            this.numMaxDays = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkMaxDaysToKeepEvents = new MELRERO.UI.UserControls.STCheckBox();
            this.numMaxEvents = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkEnableScheduledMaintenance = new MELRERO.UI.UserControls.STCheckBox();
            this.btnRunNow = new MELRERO.UI.UserControls.STSimpleButton();
            this.dtpTime = new MELRERO.UI.UserControls.STTimeEdit();
            this.grpACEventsMaintenance = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpTimeOfRun = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcDtpTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkEnableScheduledMaintenance = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpParameters = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpChoose = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcChkMaxACEVentsToKeep = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkMaxDaysToKeepEvents = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumMaxDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumMaxEvents = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnRunNow = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlResults)).BeginInit();
            this.pnlResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxACEVentsToKeep.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxDaysToKeepEvents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxEvents.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableScheduledMaintenance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpACEventsMaintenance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTimeOfRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkEnableScheduledMaintenance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpChoose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMaxACEVentsToKeep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMaxDaysToKeepEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnRunNow)).BeginInit();
            this.SuspendLayout();
            // 
            // spinner
            // 
            resources.ApplyResources(this.spinner, "spinner");
            this.spinner.Name = "spinner";
            // 
            // pnlResults
            // 
            this.pnlResults.AllowCustomization = false;
            this.pnlResults.Controls.Add(this.chkMaxACEVentsToKeep);
            this.pnlResults.Controls.Add(this.numMaxDays);
            this.pnlResults.Controls.Add(this.chkMaxDaysToKeepEvents);
            this.pnlResults.Controls.Add(this.numMaxEvents);
            this.pnlResults.Controls.Add(this.chkEnableScheduledMaintenance);
            this.pnlResults.Controls.Add(this.btnRunNow);
            this.pnlResults.Controls.Add(this.dtpTime);
            resources.ApplyResources(this.pnlResults, "pnlResults");
            this.pnlResults.Name = "pnlResults";
            this.pnlResults.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1104, 256, 250, 350);
            this.pnlResults.Root = this.grpACEventsMaintenance;
            this.helpProvider.SetShowHelp(this.pnlResults, ((bool)(resources.GetObject("pnlResults.ShowHelp"))));
            // 
            // chkMaxACEVentsToKeep
            // 
            this.chkMaxACEVentsToKeep.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkMaxACEVentsToKeep, "chkMaxACEVentsToKeep");
            this.chkMaxACEVentsToKeep.Name = "chkMaxACEVentsToKeep";
            this.chkMaxACEVentsToKeep.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkMaxACEVentsToKeep.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkMaxACEVentsToKeep.Properties.Appearance.Options.UseBackColor = true;
            this.chkMaxACEVentsToKeep.Properties.Caption = ((string)(resources.GetObject("chkMaxACEVentsToKeep.Properties.Caption")));
            this.chkMaxACEVentsToKeep.StyleController = this.pnlResults;
            this.chkMaxACEVentsToKeep.CheckedChanged += new System.EventHandler(this.chkMaxACEVentsToKeep_CheckedChanged);
            // 
            // numMaxDays
            // 
            resources.ApplyResources(this.numMaxDays, "numMaxDays");
            this.numMaxDays.Name = "numMaxDays";
            this.numMaxDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numMaxDays.Properties.Buttons"))))});
            this.numMaxDays.Properties.Mask.EditMask = ((string)(resources.GetObject("numMaxDays.Properties.Mask.EditMask")));
            this.numMaxDays.Properties.MaxValue = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numMaxDays.StyleController = this.pnlResults;
            this.numMaxDays.Value = 90D;
            // 
            // chkMaxDaysToKeepEvents
            // 
            this.chkMaxDaysToKeepEvents.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkMaxDaysToKeepEvents, "chkMaxDaysToKeepEvents");
            this.chkMaxDaysToKeepEvents.Name = "chkMaxDaysToKeepEvents";
            this.chkMaxDaysToKeepEvents.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkMaxDaysToKeepEvents.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkMaxDaysToKeepEvents.Properties.Appearance.Options.UseBackColor = true;
            this.chkMaxDaysToKeepEvents.Properties.Caption = ((string)(resources.GetObject("chkMaxDaysToKeepEvents.Properties.Caption")));
            this.chkMaxDaysToKeepEvents.StyleController = this.pnlResults;
            this.chkMaxDaysToKeepEvents.CheckedChanged += new System.EventHandler(this.chkMaxDaysToKeepEvents_CheckedChanged);
            // 
            // numMaxEvents
            // 
            resources.ApplyResources(this.numMaxEvents, "numMaxEvents");
            this.numMaxEvents.Name = "numMaxEvents";
            this.numMaxEvents.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numMaxEvents.Properties.Buttons"))))});
            this.numMaxEvents.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMaxEvents.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numMaxEvents.Properties.Increment = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMaxEvents.Properties.Mask.EditMask = ((string)(resources.GetObject("numMaxEvents.Properties.Mask.EditMask")));
            this.numMaxEvents.Properties.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numMaxEvents.Properties.MinValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numMaxEvents.Properties.Padding = new System.Windows.Forms.Padding(2);
            this.numMaxEvents.StyleController = this.pnlResults;
            this.numMaxEvents.Value = 10000000D;
            // 
            // chkEnableScheduledMaintenance
            // 
            this.chkEnableScheduledMaintenance.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkEnableScheduledMaintenance, "chkEnableScheduledMaintenance");
            this.chkEnableScheduledMaintenance.Name = "chkEnableScheduledMaintenance";
            this.chkEnableScheduledMaintenance.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkEnableScheduledMaintenance.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkEnableScheduledMaintenance.Properties.Appearance.Options.UseBackColor = true;
            this.chkEnableScheduledMaintenance.Properties.Caption = ((string)(resources.GetObject("chkEnableScheduledMaintenance.Properties.Caption")));
            this.chkEnableScheduledMaintenance.StyleController = this.pnlResults;
            this.chkEnableScheduledMaintenance.CheckedChanged += new System.EventHandler(this.chkEnableScheduledMaintenance_CheckedChanged);
            // 
            // btnRunNow
            // 
            this.btnRunNow.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRunNow, "btnRunNow");
            this.btnRunNow.Name = "btnRunNow";
            this.helpProvider.SetShowHelp(this.btnRunNow, ((bool)(resources.GetObject("btnRunNow.ShowHelp"))));
            this.btnRunNow.StyleController = this.pnlResults;
            this.btnRunNow.Click += new System.EventHandler(this.BtnSaveAndRunClick);
            // 
            // dtpTime
            // 
            resources.ApplyResources(this.dtpTime, "dtpTime");
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpTime.Properties.EditFormat.FormatString = "T";
            this.dtpTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.helpProvider.SetShowHelp(this.dtpTime, ((bool)(resources.GetObject("dtpTime.ShowHelp"))));
            this.dtpTime.StyleController = this.pnlResults;
            // 
            // grpACEventsMaintenance
            // 
            this.grpACEventsMaintenance.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpACEventsMaintenance.AppearanceGroup.FontStyleDelta")));
            this.grpACEventsMaintenance.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpACEventsMaintenance, "grpACEventsMaintenance");
            this.grpACEventsMaintenance.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpACEventsMaintenance.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpTimeOfRun,
            this.lcChkEnableScheduledMaintenance,
            this.grpParameters,
            this.lcBtnRunNow});
            this.grpACEventsMaintenance.Name = "grpACEventsMaintenance";
            this.grpACEventsMaintenance.Size = new System.Drawing.Size(719, 300);
            this.grpACEventsMaintenance.TextVisible = false;
            // 
            // grpTimeOfRun
            // 
            resources.ApplyResources(this.grpTimeOfRun, "grpTimeOfRun");
            this.grpTimeOfRun.Enabled = false;
            this.grpTimeOfRun.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpTimeOfRun.GroupBordersVisible = false;
            this.grpTimeOfRun.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcDtpTime});
            this.grpTimeOfRun.Location = new System.Drawing.Point(0, 24);
            this.grpTimeOfRun.Name = "grpTimeOfRun";
            this.grpTimeOfRun.Size = new System.Drawing.Size(699, 48);
            this.grpTimeOfRun.TextVisible = false;
            // 
            // lcDtpTime
            // 
            this.lcDtpTime.BestFitWeight = 10;
            this.lcDtpTime.Control = this.dtpTime;
            resources.ApplyResources(this.lcDtpTime, "lcDtpTime");
            this.lcDtpTime.Location = new System.Drawing.Point(0, 0);
            this.lcDtpTime.Name = "lcDtpTime";
            this.lcDtpTime.Size = new System.Drawing.Size(675, 24);
            this.lcDtpTime.TextSize = new System.Drawing.Size(83, 13);
            // 
            // lcChkEnableScheduledMaintenance
            // 
            this.lcChkEnableScheduledMaintenance.Control = this.chkEnableScheduledMaintenance;
            resources.ApplyResources(this.lcChkEnableScheduledMaintenance, "lcChkEnableScheduledMaintenance");
            this.lcChkEnableScheduledMaintenance.Location = new System.Drawing.Point(0, 0);
            this.lcChkEnableScheduledMaintenance.Name = "lcChkEnableScheduledMaintenance";
            this.lcChkEnableScheduledMaintenance.Size = new System.Drawing.Size(699, 24);
            this.lcChkEnableScheduledMaintenance.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkEnableScheduledMaintenance.TextVisible = false;
            // 
            // grpParameters
            // 
            resources.ApplyResources(this.grpParameters, "grpParameters");
            this.grpParameters.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpParameters.GroupBordersVisible = false;
            this.grpParameters.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpChoose});
            this.grpParameters.Location = new System.Drawing.Point(0, 72);
            this.grpParameters.Name = "grpParameters";
            this.grpParameters.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpParameters.Size = new System.Drawing.Size(699, 110);
            this.grpParameters.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 10);
            this.grpParameters.TextVisible = false;
            // 
            // grpChoose
            // 
            resources.ApplyResources(this.grpChoose, "grpChoose");
            this.grpChoose.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkMaxACEVentsToKeep,
            this.lcChkMaxDaysToKeepEvents,
            this.lcNumMaxDays,
            this.lcNumMaxEvents});
            this.grpChoose.Location = new System.Drawing.Point(0, 0);
            this.grpChoose.Name = "grpChoose";
            this.grpChoose.Size = new System.Drawing.Size(695, 98);
            // 
            // lcChkMaxACEVentsToKeep
            // 
            this.lcChkMaxACEVentsToKeep.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcChkMaxACEVentsToKeep.Control = this.chkMaxACEVentsToKeep;
            this.lcChkMaxACEVentsToKeep.Location = new System.Drawing.Point(0, 0);
            this.lcChkMaxACEVentsToKeep.Name = "lcChkMaxACEVentsToKeep";
            this.lcChkMaxACEVentsToKeep.Size = new System.Drawing.Size(152, 24);
            resources.ApplyResources(this.lcChkMaxACEVentsToKeep, "lcChkMaxACEVentsToKeep");
            this.lcChkMaxACEVentsToKeep.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkMaxACEVentsToKeep.TextVisible = false;
            // 
            // lcChkMaxDaysToKeepEvents
            // 
            this.lcChkMaxDaysToKeepEvents.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcChkMaxDaysToKeepEvents.Control = this.chkMaxDaysToKeepEvents;
            resources.ApplyResources(this.lcChkMaxDaysToKeepEvents, "lcChkMaxDaysToKeepEvents");
            this.lcChkMaxDaysToKeepEvents.Location = new System.Drawing.Point(0, 24);
            this.lcChkMaxDaysToKeepEvents.Name = "lcChkMaxDaysToKeepEvents";
            this.lcChkMaxDaysToKeepEvents.Size = new System.Drawing.Size(152, 28);
            this.lcChkMaxDaysToKeepEvents.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkMaxDaysToKeepEvents.TextVisible = false;
            // 
            // lcNumMaxDays
            // 
            this.lcNumMaxDays.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcNumMaxDays.Control = this.numMaxDays;
            resources.ApplyResources(this.lcNumMaxDays, "lcNumMaxDays");
            this.lcNumMaxDays.Location = new System.Drawing.Point(152, 28);
            this.lcNumMaxDays.Name = "lcNumMaxDays";
            this.lcNumMaxDays.Size = new System.Drawing.Size(519, 24);
            this.lcNumMaxDays.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumMaxDays.TextVisible = false;
            // 
            // lcNumMaxEvents
            // 
            this.lcNumMaxEvents.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcNumMaxEvents.Control = this.numMaxEvents;
            resources.ApplyResources(this.lcNumMaxEvents, "lcNumMaxEvents");
            this.lcNumMaxEvents.Location = new System.Drawing.Point(152, 0);
            this.lcNumMaxEvents.Name = "lcNumMaxEvents";
            this.lcNumMaxEvents.Size = new System.Drawing.Size(519, 28);
            this.lcNumMaxEvents.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumMaxEvents.TextVisible = false;
            // 
            // lcBtnRunNow
            // 
            this.lcBtnRunNow.Control = this.btnRunNow;
            resources.ApplyResources(this.lcBtnRunNow, "lcBtnRunNow");
            this.lcBtnRunNow.Location = new System.Drawing.Point(0, 182);
            this.lcBtnRunNow.Name = "lcBtnRunNow";
            this.lcBtnRunNow.Size = new System.Drawing.Size(699, 98);
            this.lcBtnRunNow.Spacing = new DevExpress.XtraLayout.Utils.Padding(10, 0, 10, 0);
            this.lcBtnRunNow.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnRunNow.TextVisible = false;
            // 
            // ACEventsDatabaseMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlResults);
            this.Controls.Add(this.spinner);
            this.Name = "ACEventsDatabaseMaintenance";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.pnlResults)).EndInit();
            this.pnlResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxACEVentsToKeep.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxDaysToKeepEvents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxEvents.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnableScheduledMaintenance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpACEventsMaintenance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpTimeOfRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkEnableScheduledMaintenance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpChoose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMaxACEVentsToKeep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMaxDaysToKeepEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnRunNow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.UserControls.WhiteoutSpinner spinner;
        private System.Windows.Forms.HelpProvider helpProvider;
        private UI.UserControls.STLayoutControl pnlResults;
        private UI.UserControls.STSimpleButton btnRunNow;
        private UI.UserControls.STTimeEdit dtpTime;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpACEventsMaintenance;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnRunNow;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpTimeOfRun;
        private DevExpress.XtraLayout.LayoutControlItem lcDtpTime;
        private MELRERO.UI.UserControls.STCheckBox chkEnableScheduledMaintenance;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableScheduledMaintenance;
        private MELRERO.UI.UserControls.STNumericUpDown numMaxEvents;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMaxEvents;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpParameters;
        private MELRERO.UI.UserControls.STNumericUpDown numMaxDays;
        private MELRERO.UI.UserControls.STCheckBox chkMaxDaysToKeepEvents;
        private DevExpress.XtraLayout.LayoutControlItem lcChkMaxDaysToKeepEvents;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMaxDays;
        private MELRERO.UI.UserControls.STCheckBox chkMaxACEVentsToKeep;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpChoose;
        private DevExpress.XtraLayout.LayoutControlItem lcChkMaxACEVentsToKeep;
    }
}
