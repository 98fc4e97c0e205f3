namespace MELRERO.Protect.Forms.AgentPolicy
{
    public sealed partial class EditAgentSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditAgentSettings));
            this.chkAgentListens = new MELRERO.UI.UserControls.STCheckBox();
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.numPort = new MELRERO.UI.UserControls.STNumericUpDown();
            this.uxInternetProxy = new MELRERO.Protect.Forms.Credentials.AssignCredential();
            this.lblNetwork = new MELRERO.UI.UserControls.STLabel();
            this.chkAllowDownloadFromInternet = new MELRERO.UI.UserControls.STCheckBox();
            this.rbDistributionServer = new MELRERO.UI.UserControls.STRadioButton();
            this.rbIPRange = new MELRERO.UI.UserControls.STRadioButton();
            this.chkCloudSync = new MELRERO.UI.UserControls.STCheckBox();
            this.rbSelectedDistributionServer = new MELRERO.UI.UserControls.STRadioButton();
            this.cmbEngineXMLDistSvrs = new MELRERO.UI.UserControls.STComboBox();
            this.rbVendor = new MELRERO.UI.UserControls.STRadioButton();
            this.lblDownloadLocation = new MELRERO.UI.UserControls.STLabel();
            this.numDistributeOverMinutes = new MELRERO.UI.UserControls.STNumericUpDown();
            this.lblCheckin = new MELRERO.UI.UserControls.STLabel();
            this.dtpCheckInTime = new MELRERO.UI.UserControls.STTimeEdit();
            this.lblDaysAt = new MELRERO.UI.UserControls.STLabel();
            this.numCheckinDays = new MELRERO.UI.UserControls.STNumericUpDown();
            this.rbCheckInDays = new MELRERO.UI.UserControls.STRadioButton();
            this.rbCheckInMinutes = new MELRERO.UI.UserControls.STRadioButton();
            this.numCheckInMinutes = new MELRERO.UI.UserControls.STNumericUpDown();
            this.lblLogging = new MELRERO.UI.UserControls.STLabel();
            this.numMaxLogSize = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkAllowStopScan = new MELRERO.UI.UserControls.STCheckBox();
            this.cmbLoggingLevel = new MELRERO.UI.UserControls.STComboBox();
            this.chkAllowManualScanning = new MELRERO.UI.UserControls.STCheckBox();
            this.chkDisplayTrayIcon = new MELRERO.UI.UserControls.STCheckBox();
            this.lblUserInteraction = new MELRERO.UI.UserControls.STLabel();
            this.grpSettings = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblUserInteraction = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkDisplayTrayIcon = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkAllowManualScanning = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkAllowStopScan = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblLogging = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbLoggingLevel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumMaxLogSize = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblCheckin = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbCheckInMinutes = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumCheckInMinutes = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbCheckInDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumCheckinDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDaysAt = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDtpCheckInTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumDistributeOverMinutes = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDownloadLocation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbVendor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbDistributionServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblNetwork = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkCloudSync = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkAgentListens = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxInternetProxy = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlDistributionServerSettings = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCmbEngineXMLDistSvrs = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbSelectedDistributionServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbIPRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkAllowDownloadFromInternet = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.chkAgentListens.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowDownloadFromInternet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDistributionServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIPRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCloudSync.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSelectedDistributionServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEngineXMLDistSvrs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbVendor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDistributeOverMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCheckInTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCheckinDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCheckInDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCheckInMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCheckInMinutes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxLogSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowStopScan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLoggingLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowManualScanning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayTrayIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblUserInteraction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkDisplayTrayIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAllowManualScanning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAllowStopScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblLogging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbLoggingLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxLogSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblCheckin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbCheckInMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumCheckInMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbCheckInDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumCheckinDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDaysAt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpCheckInTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumDistributeOverMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDownloadLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbDistributionServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblNetwork)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkCloudSync)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAgentListens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxInternetProxy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDistributionServerSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbEngineXMLDistSvrs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbSelectedDistributionServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbIPRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAllowDownloadFromInternet)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAgentListens
            // 
            this.chkAgentListens.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkAgentListens, "chkAgentListens");
            this.chkAgentListens.Name = "chkAgentListens";
            this.chkAgentListens.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkAgentListens.Properties.AutoWidth = true;
            this.chkAgentListens.Properties.Caption = resources.GetString("chkAgentListens.Properties.Caption");
            this.chkAgentListens.StyleController = this.pnlBackground;
            this.chkAgentListens.CheckedChanged += new System.EventHandler(this.ChkAgentListensCheckedChanged);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.numPort);
            this.pnlBackground.Controls.Add(this.uxInternetProxy);
            this.pnlBackground.Controls.Add(this.chkAgentListens);
            this.pnlBackground.Controls.Add(this.lblNetwork);
            this.pnlBackground.Controls.Add(this.chkAllowDownloadFromInternet);
            this.pnlBackground.Controls.Add(this.rbDistributionServer);
            this.pnlBackground.Controls.Add(this.rbIPRange);
            this.pnlBackground.Controls.Add(this.chkCloudSync);
            this.pnlBackground.Controls.Add(this.rbSelectedDistributionServer);
            this.pnlBackground.Controls.Add(this.cmbEngineXMLDistSvrs);
            this.pnlBackground.Controls.Add(this.rbVendor);
            this.pnlBackground.Controls.Add(this.lblDownloadLocation);
            this.pnlBackground.Controls.Add(this.numDistributeOverMinutes);
            this.pnlBackground.Controls.Add(this.lblCheckin);
            this.pnlBackground.Controls.Add(this.dtpCheckInTime);
            this.pnlBackground.Controls.Add(this.lblDaysAt);
            this.pnlBackground.Controls.Add(this.numCheckinDays);
            this.pnlBackground.Controls.Add(this.rbCheckInDays);
            this.pnlBackground.Controls.Add(this.rbCheckInMinutes);
            this.pnlBackground.Controls.Add(this.numCheckInMinutes);
            this.pnlBackground.Controls.Add(this.lblLogging);
            this.pnlBackground.Controls.Add(this.numMaxLogSize);
            this.pnlBackground.Controls.Add(this.chkAllowStopScan);
            this.pnlBackground.Controls.Add(this.cmbLoggingLevel);
            this.pnlBackground.Controls.Add(this.chkAllowManualScanning);
            this.pnlBackground.Controls.Add(this.chkDisplayTrayIcon);
            this.pnlBackground.Controls.Add(this.lblUserInteraction);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Root = this.grpSettings;
            // 
            // numPort
            // 
            resources.ApplyResources(this.numPort, "numPort");
            this.numPort.Name = "numPort";
            this.numPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numPort.Properties.MaxValue = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPort.StyleController = this.pnlBackground;
            this.numPort.Value = 1D;
            this.numPort.ValueChanged += new System.EventHandler(this.TxtPortValueChanged);
            // 
            // uxInternetProxy
            // 
            resources.ApplyResources(this.uxInternetProxy, "uxInternetProxy");
            this.uxInternetProxy.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxInternetProxy.Appearance.Options.UseBackColor = true;
            this.uxInternetProxy.Name = "uxInternetProxy";
            this.uxInternetProxy.ServiceCredentialsOnly = true;
            // 
            // lblNetwork
            // 
            this.lblNetwork.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblNetwork.Appearance.FontStyleDelta")));
            this.lblNetwork.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblNetwork, "lblNetwork");
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.StyleController = this.pnlBackground;
            // 
            // chkAllowDownloadFromInternet
            // 
            this.chkAllowDownloadFromInternet.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkAllowDownloadFromInternet, "chkAllowDownloadFromInternet");
            this.chkAllowDownloadFromInternet.Name = "chkAllowDownloadFromInternet";
            this.chkAllowDownloadFromInternet.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkAllowDownloadFromInternet.Properties.AutoWidth = true;
            this.chkAllowDownloadFromInternet.Properties.Caption = resources.GetString("chkAllowDownloadFromInternet.Properties.Caption");
            this.chkAllowDownloadFromInternet.StyleController = this.pnlBackground;
            this.chkAllowDownloadFromInternet.CheckedChanged += new System.EventHandler(this.EngineAndXMLCheckedChanged);
            // 
            // rbDistributionServer
            // 
            this.rbDistributionServer.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbDistributionServer, "rbDistributionServer");
            this.rbDistributionServer.Name = "rbDistributionServer";
            this.rbDistributionServer.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbDistributionServer.Properties.Caption = resources.GetString("rbDistributionServer.Properties.Caption");
            this.rbDistributionServer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbDistributionServer.StyleController = this.pnlBackground;
            this.rbDistributionServer.CheckedChanged += new System.EventHandler(this.VendorOrDistributionServerCheckedChanged);
            // 
            // rbIPRange
            // 
            this.rbIPRange.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbIPRange, "rbIPRange");
            this.rbIPRange.Name = "rbIPRange";
            this.rbIPRange.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbIPRange.Properties.Caption = resources.GetString("rbIPRange.Properties.Caption");
            this.rbIPRange.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbIPRange.StyleController = this.pnlBackground;
            this.rbIPRange.CheckedChanged += new System.EventHandler(this.SelectedDistributionServerCheckedChanged);
            // 
            // chkCloudSync
            // 
            this.chkCloudSync.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkCloudSync, "chkCloudSync");
            this.chkCloudSync.Name = "chkCloudSync";
            this.chkCloudSync.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkCloudSync.Properties.AutoWidth = true;
            this.chkCloudSync.Properties.Caption = resources.GetString("chkCloudSync.Properties.Caption");
            this.chkCloudSync.StyleController = this.pnlBackground;
            this.chkCloudSync.CheckedChanged += new System.EventHandler(this.ChkCloudSyncCheckedChanged);
            // 
            // rbSelectedDistributionServer
            // 
            this.rbSelectedDistributionServer.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbSelectedDistributionServer, "rbSelectedDistributionServer");
            this.rbSelectedDistributionServer.Name = "rbSelectedDistributionServer";
            this.rbSelectedDistributionServer.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbSelectedDistributionServer.Properties.Caption = resources.GetString("rbSelectedDistributionServer.Properties.Caption");
            this.rbSelectedDistributionServer.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbSelectedDistributionServer.StyleController = this.pnlBackground;
            this.rbSelectedDistributionServer.CheckedChanged += new System.EventHandler(this.SelectedDistributionServerCheckedChanged);
            // 
            // cmbEngineXMLDistSvrs
            // 
            resources.ApplyResources(this.cmbEngineXMLDistSvrs, "cmbEngineXMLDistSvrs");
            this.cmbEngineXMLDistSvrs.Name = "cmbEngineXMLDistSvrs";
            this.cmbEngineXMLDistSvrs.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbEngineXMLDistSvrs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbEngineXMLDistSvrs.Properties.Buttons"))))});
            this.cmbEngineXMLDistSvrs.Properties.PopupFormMinSize = new System.Drawing.Size(400, 52);
            this.cmbEngineXMLDistSvrs.Properties.PopupSizeable = true;
            this.cmbEngineXMLDistSvrs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbEngineXMLDistSvrs.StyleController = this.pnlBackground;
            // 
            // rbVendor
            // 
            this.rbVendor.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbVendor, "rbVendor");
            this.rbVendor.Name = "rbVendor";
            this.rbVendor.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbVendor.Properties.Caption = resources.GetString("rbVendor.Properties.Caption");
            this.rbVendor.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbVendor.StyleController = this.pnlBackground;
            this.rbVendor.CheckedChanged += new System.EventHandler(this.VendorOrDistributionServerCheckedChanged);
            // 
            // lblDownloadLocation
            // 
            this.lblDownloadLocation.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblDownloadLocation.Appearance.FontStyleDelta")));
            this.lblDownloadLocation.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblDownloadLocation, "lblDownloadLocation");
            this.lblDownloadLocation.Name = "lblDownloadLocation";
            this.lblDownloadLocation.StyleController = this.pnlBackground;
            // 
            // numDistributeOverMinutes
            // 
            resources.ApplyResources(this.numDistributeOverMinutes, "numDistributeOverMinutes");
            this.numDistributeOverMinutes.Name = "numDistributeOverMinutes";
            this.numDistributeOverMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numDistributeOverMinutes.Properties.IsFloatValue = false;
            this.numDistributeOverMinutes.Properties.Mask.EditMask = resources.GetString("numDistributeOverMinutes.Properties.Mask.EditMask");
            this.numDistributeOverMinutes.Properties.MaxValue = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numDistributeOverMinutes.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDistributeOverMinutes.StyleController = this.pnlBackground;
            this.numDistributeOverMinutes.Value = 240D;
            // 
            // lblCheckin
            // 
            this.lblCheckin.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblCheckin.Appearance.FontStyleDelta")));
            this.lblCheckin.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblCheckin, "lblCheckin");
            this.lblCheckin.Name = "lblCheckin";
            this.lblCheckin.StyleController = this.pnlBackground;
            // 
            // dtpCheckInTime
            // 
            resources.ApplyResources(this.dtpCheckInTime, "dtpCheckInTime");
            this.dtpCheckInTime.Name = "dtpCheckInTime";
            this.dtpCheckInTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpCheckInTime.StyleController = this.pnlBackground;
            this.dtpCheckInTime.EditValueChanged += new System.EventHandler(this.DtpCheckInTimeValueChanged);
            // 
            // lblDaysAt
            // 
            resources.ApplyResources(this.lblDaysAt, "lblDaysAt");
            this.lblDaysAt.Name = "lblDaysAt";
            this.lblDaysAt.StyleController = this.pnlBackground;
            // 
            // numCheckinDays
            // 
            resources.ApplyResources(this.numCheckinDays, "numCheckinDays");
            this.numCheckinDays.Name = "numCheckinDays";
            this.numCheckinDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numCheckinDays.Properties.IsFloatValue = false;
            this.numCheckinDays.Properties.Mask.EditMask = resources.GetString("numCheckinDays.Properties.Mask.EditMask");
            this.numCheckinDays.Properties.MaxValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numCheckinDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCheckinDays.StyleController = this.pnlBackground;
            this.numCheckinDays.Value = 1D;
            this.numCheckinDays.ValueChanged += new System.EventHandler(this.NumCheckinDaysValueChanged);
            // 
            // rbCheckInDays
            // 
            this.rbCheckInDays.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbCheckInDays, "rbCheckInDays");
            this.rbCheckInDays.Name = "rbCheckInDays";
            this.rbCheckInDays.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbCheckInDays.Properties.Caption = resources.GetString("rbCheckInDays.Properties.Caption");
            this.rbCheckInDays.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbCheckInDays.StyleController = this.pnlBackground;
            this.rbCheckInDays.CheckedChanged += new System.EventHandler(this.CheckInIntervalCheckedChanged);
            // 
            // rbCheckInMinutes
            // 
            this.rbCheckInMinutes.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbCheckInMinutes, "rbCheckInMinutes");
            this.rbCheckInMinutes.Name = "rbCheckInMinutes";
            this.rbCheckInMinutes.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbCheckInMinutes.Properties.Caption = resources.GetString("rbCheckInMinutes.Properties.Caption");
            this.rbCheckInMinutes.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbCheckInMinutes.StyleController = this.pnlBackground;
            this.rbCheckInMinutes.CheckedChanged += new System.EventHandler(this.CheckInIntervalCheckedChanged);
            // 
            // numCheckInMinutes
            // 
            resources.ApplyResources(this.numCheckInMinutes, "numCheckInMinutes");
            this.numCheckInMinutes.Name = "numCheckInMinutes";
            this.numCheckInMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numCheckInMinutes.Properties.IsFloatValue = false;
            this.numCheckInMinutes.Properties.Mask.EditMask = resources.GetString("numCheckInMinutes.Properties.Mask.EditMask");
            this.numCheckInMinutes.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numCheckInMinutes.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numCheckInMinutes.StyleController = this.pnlBackground;
            this.numCheckInMinutes.Value = 480D;
            // 
            // lblLogging
            // 
            this.lblLogging.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblLogging.Appearance.FontStyleDelta")));
            this.lblLogging.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblLogging, "lblLogging");
            this.lblLogging.Name = "lblLogging";
            this.lblLogging.StyleController = this.pnlBackground;
            // 
            // numMaxLogSize
            // 
            resources.ApplyResources(this.numMaxLogSize, "numMaxLogSize");
            this.numMaxLogSize.Name = "numMaxLogSize";
            this.numMaxLogSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numMaxLogSize.Properties.IsFloatValue = false;
            this.numMaxLogSize.Properties.Mask.EditMask = resources.GetString("numMaxLogSize.Properties.Mask.EditMask");
            this.numMaxLogSize.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numMaxLogSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxLogSize.StyleController = this.pnlBackground;
            this.numMaxLogSize.Value = 5D;
            this.numMaxLogSize.ValueChanged += new System.EventHandler(this.NumMaxLogSizeValueChanged);
            // 
            // chkAllowStopScan
            // 
            this.chkAllowStopScan.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkAllowStopScan, "chkAllowStopScan");
            this.chkAllowStopScan.Name = "chkAllowStopScan";
            this.chkAllowStopScan.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkAllowStopScan.Properties.AutoWidth = true;
            this.chkAllowStopScan.Properties.Caption = resources.GetString("chkAllowStopScan.Properties.Caption");
            this.chkAllowStopScan.StyleController = this.pnlBackground;
            // 
            // cmbLoggingLevel
            // 
            resources.ApplyResources(this.cmbLoggingLevel, "cmbLoggingLevel");
            this.cmbLoggingLevel.Name = "cmbLoggingLevel";
            this.cmbLoggingLevel.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbLoggingLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbLoggingLevel.Properties.Buttons"))))});
            this.cmbLoggingLevel.Properties.PopupFormMinSize = new System.Drawing.Size(150, 40);
            this.cmbLoggingLevel.Properties.PopupSizeable = true;
            this.cmbLoggingLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbLoggingLevel.StyleController = this.pnlBackground;
            // 
            // chkAllowManualScanning
            // 
            this.chkAllowManualScanning.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkAllowManualScanning, "chkAllowManualScanning");
            this.chkAllowManualScanning.Name = "chkAllowManualScanning";
            this.chkAllowManualScanning.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkAllowManualScanning.Properties.AutoWidth = true;
            this.chkAllowManualScanning.Properties.Caption = resources.GetString("chkAllowManualScanning.Properties.Caption");
            this.chkAllowManualScanning.StyleController = this.pnlBackground;
            // 
            // chkDisplayTrayIcon
            // 
            this.chkDisplayTrayIcon.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkDisplayTrayIcon, "chkDisplayTrayIcon");
            this.chkDisplayTrayIcon.Name = "chkDisplayTrayIcon";
            this.chkDisplayTrayIcon.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkDisplayTrayIcon.Properties.AutoWidth = true;
            this.chkDisplayTrayIcon.Properties.Caption = resources.GetString("chkDisplayTrayIcon.Properties.Caption");
            this.chkDisplayTrayIcon.StyleController = this.pnlBackground;
            this.chkDisplayTrayIcon.CheckedChanged += new System.EventHandler(this.ChkDisplayTrayIconCheckedChanged);
            // 
            // lblUserInteraction
            // 
            this.lblUserInteraction.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblUserInteraction.Appearance.FontStyleDelta")));
            this.lblUserInteraction.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblUserInteraction, "lblUserInteraction");
            this.lblUserInteraction.Name = "lblUserInteraction";
            this.lblUserInteraction.StyleController = this.pnlBackground;
            // 
            // grpSettings
            // 
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpSettings.GroupBordersVisible = false;
            this.grpSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblUserInteraction,
            this.lcChkDisplayTrayIcon,
            this.lcChkAllowManualScanning,
            this.lcChkAllowStopScan,
            this.lcLblLogging,
            this.lcCmbLoggingLevel,
            this.lcNumMaxLogSize,
            this.lcLblCheckin,
            this.lcRbCheckInMinutes,
            this.lcNumCheckInMinutes,
            this.lcRbCheckInDays,
            this.lcNumCheckinDays,
            this.lcLblDaysAt,
            this.lcDtpCheckInTime,
            this.lcNumDistributeOverMinutes,
            this.lcLblDownloadLocation,
            this.lcRbVendor,
            this.lcRbDistributionServer,
            this.lcLblNetwork,
            this.lcChkCloudSync,
            this.lcChkAgentListens,
            this.lcNumPort,
            this.lcUxInternetProxy,
            this.pnlDistributionServerSettings});
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(540, 549);
            this.grpSettings.TextVisible = false;
            // 
            // lcLblUserInteraction
            // 
            this.lcLblUserInteraction.Control = this.lblUserInteraction;
            this.lcLblUserInteraction.Location = new System.Drawing.Point(0, 0);
            this.lcLblUserInteraction.Name = "lcLblUserInteraction";
            this.lcLblUserInteraction.Size = new System.Drawing.Size(520, 17);
            this.lcLblUserInteraction.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblUserInteraction.TextVisible = false;
            // 
            // lcChkDisplayTrayIcon
            // 
            this.lcChkDisplayTrayIcon.Control = this.chkDisplayTrayIcon;
            this.lcChkDisplayTrayIcon.Location = new System.Drawing.Point(0, 17);
            this.lcChkDisplayTrayIcon.Name = "lcChkDisplayTrayIcon";
            this.lcChkDisplayTrayIcon.Size = new System.Drawing.Size(520, 24);
            this.lcChkDisplayTrayIcon.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcChkDisplayTrayIcon.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkDisplayTrayIcon.TextVisible = false;
            // 
            // lcChkAllowManualScanning
            // 
            this.lcChkAllowManualScanning.Control = this.chkAllowManualScanning;
            this.lcChkAllowManualScanning.Location = new System.Drawing.Point(0, 41);
            this.lcChkAllowManualScanning.Name = "lcChkAllowManualScanning";
            this.lcChkAllowManualScanning.Size = new System.Drawing.Size(520, 24);
            this.lcChkAllowManualScanning.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcChkAllowManualScanning.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkAllowManualScanning.TextVisible = false;
            // 
            // lcChkAllowStopScan
            // 
            this.lcChkAllowStopScan.Control = this.chkAllowStopScan;
            this.lcChkAllowStopScan.Location = new System.Drawing.Point(0, 65);
            this.lcChkAllowStopScan.Name = "lcChkAllowStopScan";
            this.lcChkAllowStopScan.Size = new System.Drawing.Size(520, 24);
            this.lcChkAllowStopScan.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcChkAllowStopScan.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkAllowStopScan.TextVisible = false;
            // 
            // lcLblLogging
            // 
            this.lcLblLogging.Control = this.lblLogging;
            this.lcLblLogging.Location = new System.Drawing.Point(0, 89);
            this.lcLblLogging.Name = "lcLblLogging";
            this.lcLblLogging.Size = new System.Drawing.Size(520, 17);
            this.lcLblLogging.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblLogging.TextVisible = false;
            // 
            // lcCmbLoggingLevel
            // 
            this.lcCmbLoggingLevel.Control = this.cmbLoggingLevel;
            this.lcCmbLoggingLevel.Location = new System.Drawing.Point(0, 106);
            this.lcCmbLoggingLevel.Name = "lcCmbLoggingLevel";
            this.lcCmbLoggingLevel.Size = new System.Drawing.Size(520, 24);
            this.lcCmbLoggingLevel.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCmbLoggingLevel, "lcCmbLoggingLevel");
            this.lcCmbLoggingLevel.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcCmbLoggingLevel.TextSize = new System.Drawing.Size(66, 13);
            this.lcCmbLoggingLevel.TextToControlDistance = 5;
            // 
            // lcNumMaxLogSize
            // 
            this.lcNumMaxLogSize.Control = this.numMaxLogSize;
            this.lcNumMaxLogSize.Location = new System.Drawing.Point(0, 130);
            this.lcNumMaxLogSize.Name = "lcNumMaxLogSize";
            this.lcNumMaxLogSize.Size = new System.Drawing.Size(520, 24);
            this.lcNumMaxLogSize.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcNumMaxLogSize, "lcNumMaxLogSize");
            this.lcNumMaxLogSize.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcNumMaxLogSize.TextSize = new System.Drawing.Size(111, 13);
            this.lcNumMaxLogSize.TextToControlDistance = 5;
            // 
            // lcLblCheckin
            // 
            this.lcLblCheckin.Control = this.lblCheckin;
            this.lcLblCheckin.Location = new System.Drawing.Point(0, 154);
            this.lcLblCheckin.Name = "lcLblCheckin";
            this.lcLblCheckin.Size = new System.Drawing.Size(520, 17);
            this.lcLblCheckin.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblCheckin.TextVisible = false;
            // 
            // lcRbCheckInMinutes
            // 
            this.lcRbCheckInMinutes.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbCheckInMinutes.Control = this.rbCheckInMinutes;
            this.lcRbCheckInMinutes.Location = new System.Drawing.Point(0, 171);
            this.lcRbCheckInMinutes.Name = "lcRbCheckInMinutes";
            this.lcRbCheckInMinutes.Size = new System.Drawing.Size(79, 24);
            this.lcRbCheckInMinutes.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbCheckInMinutes.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbCheckInMinutes.TextVisible = false;
            // 
            // lcNumCheckInMinutes
            // 
            this.lcNumCheckInMinutes.Control = this.numCheckInMinutes;
            this.lcNumCheckInMinutes.Location = new System.Drawing.Point(79, 171);
            this.lcNumCheckInMinutes.Name = "lcNumCheckInMinutes";
            this.lcNumCheckInMinutes.Size = new System.Drawing.Size(441, 24);
            this.lcNumCheckInMinutes.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumCheckInMinutes.TextVisible = false;
            // 
            // lcRbCheckInDays
            // 
            this.lcRbCheckInDays.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbCheckInDays.Control = this.rbCheckInDays;
            this.lcRbCheckInDays.Location = new System.Drawing.Point(0, 195);
            this.lcRbCheckInDays.Name = "lcRbCheckInDays";
            this.lcRbCheckInDays.Size = new System.Drawing.Size(66, 24);
            this.lcRbCheckInDays.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbCheckInDays.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbCheckInDays.TextVisible = false;
            // 
            // lcNumCheckinDays
            // 
            this.lcNumCheckinDays.Control = this.numCheckinDays;
            this.lcNumCheckinDays.Location = new System.Drawing.Point(66, 195);
            this.lcNumCheckinDays.Name = "lcNumCheckinDays";
            this.lcNumCheckinDays.Size = new System.Drawing.Size(104, 24);
            this.lcNumCheckinDays.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumCheckinDays.TextVisible = false;
            // 
            // lcLblDaysAt
            // 
            this.lcLblDaysAt.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblDaysAt.Control = this.lblDaysAt;
            resources.ApplyResources(this.lcLblDaysAt, "lcLblDaysAt");
            this.lcLblDaysAt.Location = new System.Drawing.Point(170, 195);
            this.lcLblDaysAt.Name = "lcLblDaysAt";
            this.lcLblDaysAt.Size = new System.Drawing.Size(14, 24);
            this.lcLblDaysAt.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDaysAt.TextVisible = false;
            // 
            // lcDtpCheckInTime
            // 
            this.lcDtpCheckInTime.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcDtpCheckInTime.Control = this.dtpCheckInTime;
            this.lcDtpCheckInTime.Location = new System.Drawing.Point(184, 195);
            this.lcDtpCheckInTime.Name = "lcDtpCheckInTime";
            this.lcDtpCheckInTime.Size = new System.Drawing.Size(336, 24);
            this.lcDtpCheckInTime.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpCheckInTime.TextVisible = false;
            // 
            // lcNumDistributeOverMinutes
            // 
            this.lcNumDistributeOverMinutes.Control = this.numDistributeOverMinutes;
            this.lcNumDistributeOverMinutes.Location = new System.Drawing.Point(0, 219);
            this.lcNumDistributeOverMinutes.Name = "lcNumDistributeOverMinutes";
            this.lcNumDistributeOverMinutes.Size = new System.Drawing.Size(520, 24);
            this.lcNumDistributeOverMinutes.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcNumDistributeOverMinutes, "lcNumDistributeOverMinutes");
            this.lcNumDistributeOverMinutes.TextSize = new System.Drawing.Size(170, 13);
            // 
            // lcLblDownloadLocation
            // 
            this.lcLblDownloadLocation.Control = this.lblDownloadLocation;
            this.lcLblDownloadLocation.Location = new System.Drawing.Point(0, 243);
            this.lcLblDownloadLocation.Name = "lcLblDownloadLocation";
            this.lcLblDownloadLocation.Size = new System.Drawing.Size(520, 17);
            this.lcLblDownloadLocation.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDownloadLocation.TextVisible = false;
            // 
            // lcRbVendor
            // 
            this.lcRbVendor.Control = this.rbVendor;
            this.lcRbVendor.Location = new System.Drawing.Point(0, 260);
            this.lcRbVendor.Name = "lcRbVendor";
            this.lcRbVendor.Size = new System.Drawing.Size(520, 24);
            this.lcRbVendor.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbVendor.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbVendor.TextVisible = false;
            // 
            // lcRbDistributionServer
            // 
            this.lcRbDistributionServer.Control = this.rbDistributionServer;
            this.lcRbDistributionServer.Location = new System.Drawing.Point(0, 284);
            this.lcRbDistributionServer.Name = "lcRbDistributionServer";
            this.lcRbDistributionServer.Size = new System.Drawing.Size(520, 24);
            this.lcRbDistributionServer.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbDistributionServer.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbDistributionServer.TextVisible = false;
            // 
            // lcLblNetwork
            // 
            this.lcLblNetwork.Control = this.lblNetwork;
            this.lcLblNetwork.Location = new System.Drawing.Point(0, 380);
            this.lcLblNetwork.Name = "lcLblNetwork";
            this.lcLblNetwork.Size = new System.Drawing.Size(520, 17);
            this.lcLblNetwork.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblNetwork.TextVisible = false;
            // 
            // lcChkCloudSync
            // 
            this.lcChkCloudSync.Control = this.chkCloudSync;
            this.lcChkCloudSync.Location = new System.Drawing.Point(0, 397);
            this.lcChkCloudSync.Name = "lcChkCloudSync";
            this.lcChkCloudSync.Size = new System.Drawing.Size(520, 24);
            this.lcChkCloudSync.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcChkCloudSync.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkCloudSync.TextVisible = false;
            // 
            // lcChkAgentListens
            // 
            this.lcChkAgentListens.Control = this.chkAgentListens;
            this.lcChkAgentListens.Location = new System.Drawing.Point(0, 421);
            this.lcChkAgentListens.Name = "lcChkAgentListens";
            this.lcChkAgentListens.Size = new System.Drawing.Size(201, 24);
            this.lcChkAgentListens.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcChkAgentListens.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkAgentListens.TextVisible = false;
            // 
            // lcNumPort
            // 
            this.lcNumPort.Control = this.numPort;
            this.lcNumPort.Location = new System.Drawing.Point(201, 421);
            this.lcNumPort.Name = "lcNumPort";
            this.lcNumPort.Size = new System.Drawing.Size(319, 24);
            this.lcNumPort.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumPort.TextVisible = false;
            // 
            // lcUxInternetProxy
            // 
            this.lcUxInternetProxy.Control = this.uxInternetProxy;
            this.lcUxInternetProxy.Location = new System.Drawing.Point(0, 445);
            this.lcUxInternetProxy.Name = "lcUxInternetProxy";
            this.lcUxInternetProxy.Size = new System.Drawing.Size(520, 84);
            this.lcUxInternetProxy.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcUxInternetProxy, "lcUxInternetProxy");
            this.lcUxInternetProxy.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcUxInternetProxy.TextSize = new System.Drawing.Size(170, 13);
            // 
            // pnlDistributionServerSettings
            // 
            resources.ApplyResources(this.pnlDistributionServerSettings, "pnlDistributionServerSettings");
            this.pnlDistributionServerSettings.GroupBordersVisible = false;
            this.pnlDistributionServerSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCmbEngineXMLDistSvrs,
            this.lcRbSelectedDistributionServer,
            this.lcRbIPRange,
            this.lcChkAllowDownloadFromInternet});
            this.pnlDistributionServerSettings.Location = new System.Drawing.Point(0, 308);
            this.pnlDistributionServerSettings.Name = "pnlDistributionServerSettings";
            this.pnlDistributionServerSettings.Size = new System.Drawing.Size(520, 72);
            this.pnlDistributionServerSettings.TextVisible = false;
            // 
            // lcCmbEngineXMLDistSvrs
            // 
            this.lcCmbEngineXMLDistSvrs.Control = this.cmbEngineXMLDistSvrs;
            this.lcCmbEngineXMLDistSvrs.Location = new System.Drawing.Point(89, 0);
            this.lcCmbEngineXMLDistSvrs.Name = "lcCmbEngineXMLDistSvrs";
            this.lcCmbEngineXMLDistSvrs.Size = new System.Drawing.Size(431, 24);
            this.lcCmbEngineXMLDistSvrs.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbEngineXMLDistSvrs.TextVisible = false;
            // 
            // lcRbSelectedDistributionServer
            // 
            this.lcRbSelectedDistributionServer.Control = this.rbSelectedDistributionServer;
            this.lcRbSelectedDistributionServer.Location = new System.Drawing.Point(0, 0);
            this.lcRbSelectedDistributionServer.Name = "lcRbSelectedDistributionServer";
            this.lcRbSelectedDistributionServer.Size = new System.Drawing.Size(89, 24);
            this.lcRbSelectedDistributionServer.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcRbSelectedDistributionServer.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbSelectedDistributionServer.TextVisible = false;
            // 
            // lcRbIPRange
            // 
            this.lcRbIPRange.Control = this.rbIPRange;
            this.lcRbIPRange.Location = new System.Drawing.Point(0, 24);
            this.lcRbIPRange.Name = "lcRbIPRange";
            this.lcRbIPRange.Size = new System.Drawing.Size(520, 24);
            this.lcRbIPRange.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcRbIPRange.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbIPRange.TextVisible = false;
            // 
            // lcChkAllowDownloadFromInternet
            // 
            this.lcChkAllowDownloadFromInternet.Control = this.chkAllowDownloadFromInternet;
            this.lcChkAllowDownloadFromInternet.Location = new System.Drawing.Point(0, 48);
            this.lcChkAllowDownloadFromInternet.Name = "lcChkAllowDownloadFromInternet";
            this.lcChkAllowDownloadFromInternet.Size = new System.Drawing.Size(520, 24);
            this.lcChkAllowDownloadFromInternet.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcChkAllowDownloadFromInternet.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkAllowDownloadFromInternet.TextVisible = false;
            // 
            // EditAgentSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.Name = "EditAgentSettings";
            ((System.ComponentModel.ISupportInitialize)(this.chkAgentListens.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowDownloadFromInternet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDistributionServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIPRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCloudSync.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbSelectedDistributionServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbEngineXMLDistSvrs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbVendor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDistributeOverMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpCheckInTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCheckinDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCheckInDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbCheckInMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCheckInMinutes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxLogSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowStopScan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLoggingLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowManualScanning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDisplayTrayIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblUserInteraction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkDisplayTrayIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAllowManualScanning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAllowStopScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblLogging)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbLoggingLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxLogSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblCheckin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbCheckInMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumCheckInMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbCheckInDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumCheckinDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDaysAt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpCheckInTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumDistributeOverMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDownloadLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbDistributionServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblNetwork)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkCloudSync)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAgentListens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxInternetProxy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDistributionServerSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbEngineXMLDistSvrs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbSelectedDistributionServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbIPRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkAllowDownloadFromInternet)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MELRERO.UI.UserControls.STCheckBox chkAllowStopScan;
        private MELRERO.UI.UserControls.STCheckBox chkDisplayTrayIcon;
        private MELRERO.UI.UserControls.STNumericUpDown numMaxLogSize;
        private MELRERO.UI.UserControls.STCheckBox chkAllowManualScanning;
        private MELRERO.UI.UserControls.STNumericUpDown numDistributeOverMinutes;
        private MELRERO.UI.UserControls.STRadioButton rbCheckInMinutes;
        private MELRERO.UI.UserControls.STTimeEdit dtpCheckInTime;
        private MELRERO.UI.UserControls.STRadioButton rbCheckInDays;
        private MELRERO.UI.UserControls.STLabel lblDaysAt;
        private MELRERO.UI.UserControls.STRadioButton rbSelectedDistributionServer;
        private MELRERO.UI.UserControls.STCheckBox chkAllowDownloadFromInternet;
        private MELRERO.UI.UserControls.STRadioButton rbIPRange;
        private MELRERO.UI.UserControls.STRadioButton rbDistributionServer;
        private MELRERO.UI.UserControls.STRadioButton rbVendor;
        private MELRERO.UI.UserControls.STCheckBox chkAgentListens;
        private MELRERO.UI.UserControls.STNumericUpDown numPort;
        private MELRERO.UI.UserControls.STNumericUpDown numCheckinDays;
        private MELRERO.UI.UserControls.STNumericUpDown numCheckInMinutes;
        private MELRERO.UI.UserControls.STLabel lblUserInteraction;
        private MELRERO.UI.UserControls.STLabel lblLogging;
        private MELRERO.UI.UserControls.STLabel lblCheckin;
        private MELRERO.UI.UserControls.STLabel lblDownloadLocation;
        private MELRERO.UI.UserControls.STLabel lblNetwork;
        private MELRERO.Protect.Forms.Credentials.AssignCredential uxInternetProxy;
        private MELRERO.UI.UserControls.STCheckBox chkCloudSync;
        private MELRERO.UI.UserControls.STComboBox cmbLoggingLevel;
        private MELRERO.UI.UserControls.STComboBox cmbEngineXMLDistSvrs;
        private MELRERO.UI.UserControls.STLayoutControl pnlBackground;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpSettings;
        private DevExpress.XtraLayout.LayoutControlItem lcLblUserInteraction;
        private DevExpress.XtraLayout.LayoutControlItem lcChkDisplayTrayIcon;
        private DevExpress.XtraLayout.LayoutControlItem lcChkAllowManualScanning;
        private DevExpress.XtraLayout.LayoutControlItem lcChkAllowStopScan;
        private DevExpress.XtraLayout.LayoutControlItem lcLblLogging;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbLoggingLevel;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMaxLogSize;
        private DevExpress.XtraLayout.LayoutControlItem lcLblCheckin;
        private DevExpress.XtraLayout.LayoutControlItem lcRbCheckInMinutes;
        private DevExpress.XtraLayout.LayoutControlItem lcNumCheckInMinutes;
        private DevExpress.XtraLayout.LayoutControlItem lcRbCheckInDays;
        private DevExpress.XtraLayout.LayoutControlItem lcNumCheckinDays;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDaysAt;
        private DevExpress.XtraLayout.LayoutControlItem lcDtpCheckInTime;
        private DevExpress.XtraLayout.LayoutControlItem lcNumDistributeOverMinutes;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDownloadLocation;
        private DevExpress.XtraLayout.LayoutControlItem lcRbVendor;
        private DevExpress.XtraLayout.LayoutControlItem lcRbDistributionServer;
        private DevExpress.XtraLayout.LayoutControlItem lcRbSelectedDistributionServer;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbEngineXMLDistSvrs;
        private DevExpress.XtraLayout.LayoutControlItem lcRbIPRange;
        private DevExpress.XtraLayout.LayoutControlItem lcChkAllowDownloadFromInternet;
        private DevExpress.XtraLayout.LayoutControlItem lcLblNetwork;
        private DevExpress.XtraLayout.LayoutControlItem lcChkCloudSync;
        private DevExpress.XtraLayout.LayoutControlItem lcChkAgentListens;
        private DevExpress.XtraLayout.LayoutControlItem lcNumPort;
        private DevExpress.XtraLayout.LayoutControlItem lcUxInternetProxy;
        private MELRERO.UI.UserControls.STLayoutControlGroup pnlDistributionServerSettings;
    }
}
