namespace MELRERO.Protect.Forms.Options
{
    partial class PatchOptions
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
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchOptions));
            this.fpHelpMeChooseConnectionMethod = new MELRERO.UI.UserControls.STFlyoutPanel();
            this.grpScanOptions = new MELRERO.UI.UserControls.STLayoutControl();
            this.lnkHelpMeChooseConnectionMethod = new MELRERO.UI.UserControls.STLinkLabel();
            this.cmbConnectionMethod = new MELRERO.UI.UserControls.STComboBox();
            this.lblConnectionMethodInfo = new MELRERO.UI.UserControls.STLabel();
            this.lblThreadInfo = new MELRERO.UI.UserControls.STLabel();
            this.numMaxThreads = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkCreateAdminShare = new MELRERO.UI.UserControls.STCheckBox();
            this.lblCreateAdminShare = new MELRERO.UI.UserControls.STLabel();
            this.cmbDefaultDeploymentTemplate = new MELRERO.UI.UserControls.STComboBox();
            this.chkEnforceNestedGroupExclusion = new MELRERO.UI.UserControls.STCheckBox();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.chkUBO = new MELRERO.UI.UserControls.STCheckBox();
            this.numConnectionTimeout = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkKeepImportedFiles = new MELRERO.UI.UserControls.STCheckBox();
            this.chkUseReplacementPatches = new MELRERO.UI.UserControls.STCheckBox();
            this.cmbDefaultPatchScanTemplate = new MELRERO.UI.UserControls.STComboBox();
            this.numPatchScanResultsImportTimeout = new MELRERO.UI.UserControls.STNumericUpDown();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpDeployment = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCmbDefaultDeploymentTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblCreateAdminShare = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkCreateAdminShare = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpScans = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcNumConnectionTimeout = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkKeepImportedFiles = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkUseReplacementPatches = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkEnforceNestedGroupExclusion = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkUBO = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbDefaultPatchScanTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumPatchScanResultsImportTimeout = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblConnectionMethodInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbConnectionMethod = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkHelpMeChooseConnectionMethod = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpThread = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcNumMaxThreads = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblThreadInfo = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.fpHelpMeChooseConnectionMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanOptions)).BeginInit();
            this.grpScanOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkHelpMeChooseConnectionMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConnectionMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxThreads.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateAdminShare.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultDeploymentTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnforceNestedGroupExclusion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUBO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConnectionTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepImportedFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseReplacementPatches.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultPatchScanTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPatchScanResultsImportTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDeployment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultDeploymentTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblCreateAdminShare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkCreateAdminShare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumConnectionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkKeepImportedFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseReplacementPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkEnforceNestedGroupExclusion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUBO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultPatchScanTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumPatchScanResultsImportTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConnectionMethodInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbConnectionMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkHelpMeChooseConnectionMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpThread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxThreads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblThreadInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // fpHelpMeChooseConnectionMethod
            // 
            this.fpHelpMeChooseConnectionMethod.Appearance.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.fpHelpMeChooseConnectionMethod.Appearance.ForeColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.fpHelpMeChooseConnectionMethod.Appearance.Options.UseBackColor = true;
            this.fpHelpMeChooseConnectionMethod.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.fpHelpMeChooseConnectionMethod, "fpHelpMeChooseConnectionMethod");
            this.fpHelpMeChooseConnectionMethod.Name = "fpHelpMeChooseConnectionMethod";
            this.fpHelpMeChooseConnectionMethod.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Center;
            this.fpHelpMeChooseConnectionMethod.OptionsBeakPanel.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.fpHelpMeChooseConnectionMethod.OwnerControl = this;
            // 
            // grpScanOptions
            // 
            this.grpScanOptions.AllowCustomization = false;
            this.grpScanOptions.Controls.Add(this.lnkHelpMeChooseConnectionMethod);
            this.grpScanOptions.Controls.Add(this.cmbConnectionMethod);
            this.grpScanOptions.Controls.Add(this.lblConnectionMethodInfo);
            this.grpScanOptions.Controls.Add(this.lblThreadInfo);
            this.grpScanOptions.Controls.Add(this.numMaxThreads);
            this.grpScanOptions.Controls.Add(this.chkCreateAdminShare);
            this.grpScanOptions.Controls.Add(this.lblCreateAdminShare);
            this.grpScanOptions.Controls.Add(this.cmbDefaultDeploymentTemplate);
            this.grpScanOptions.Controls.Add(this.chkEnforceNestedGroupExclusion);
            this.grpScanOptions.Controls.Add(this.btnHelp);
            this.grpScanOptions.Controls.Add(this.chkUBO);
            this.grpScanOptions.Controls.Add(this.numConnectionTimeout);
            this.grpScanOptions.Controls.Add(this.chkKeepImportedFiles);
            this.grpScanOptions.Controls.Add(this.chkUseReplacementPatches);
            this.grpScanOptions.Controls.Add(this.cmbDefaultPatchScanTemplate);
            this.grpScanOptions.Controls.Add(this.numPatchScanResultsImportTimeout);
            resources.ApplyResources(this.grpScanOptions, "grpScanOptions");
            this.grpScanOptions.Name = "grpScanOptions";
            this.grpScanOptions.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(647, 216, 721, 463);
            this.grpScanOptions.Root = this.root;
            // 
            // lnkHelpMeChooseConnectionMethod
            // 
            resources.ApplyResources(this.lnkHelpMeChooseConnectionMethod, "lnkHelpMeChooseConnectionMethod");
            this.lnkHelpMeChooseConnectionMethod.Name = "lnkHelpMeChooseConnectionMethod";
            this.lnkHelpMeChooseConnectionMethod.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lnkHelpMeChooseConnectionMethod.Properties.Appearance.Options.UseBackColor = true;
            this.lnkHelpMeChooseConnectionMethod.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkHelpMeChooseConnectionMethod.Properties.ReadOnly = true;
            this.lnkHelpMeChooseConnectionMethod.StyleController = this.grpScanOptions;
            this.lnkHelpMeChooseConnectionMethod.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LnkHelpMeChooseConnectionMethodClick);
            // 
            // cmbConnectionMethod
            // 
            resources.ApplyResources(this.cmbConnectionMethod, "cmbConnectionMethod");
            this.cmbConnectionMethod.Name = "cmbConnectionMethod";
            this.cmbConnectionMethod.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbConnectionMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbConnectionMethod.Properties.Buttons"))))});
            this.cmbConnectionMethod.Properties.PopupSizeable = true;
            this.cmbConnectionMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbConnectionMethod.StyleController = this.grpScanOptions;
            // 
            // lblConnectionMethodInfo
            // 
            resources.ApplyResources(this.lblConnectionMethodInfo, "lblConnectionMethodInfo");
            this.lblConnectionMethodInfo.Name = "lblConnectionMethodInfo";
            this.lblConnectionMethodInfo.StyleController = this.grpScanOptions;
            // 
            // lblThreadInfo
            // 
            resources.ApplyResources(this.lblThreadInfo, "lblThreadInfo");
            this.lblThreadInfo.Name = "lblThreadInfo";
            this.lblThreadInfo.StyleController = this.grpScanOptions;
            // 
            // numMaxThreads
            // 
            resources.ApplyResources(this.numMaxThreads, "numMaxThreads");
            this.numMaxThreads.Name = "numMaxThreads";
            this.numMaxThreads.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numMaxThreads.Properties.Buttons"))))});
            this.numMaxThreads.Properties.Mask.EditMask = resources.GetString("numMaxThreads.Properties.Mask.EditMask");
            this.numMaxThreads.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numMaxThreads.Properties.Mask.UseMaskAsDisplayFormat")));
            this.numMaxThreads.Properties.MaxValue = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numMaxThreads.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMaxThreads.StyleController = this.grpScanOptions;
            this.numMaxThreads.Value = 8D;
            this.numMaxThreads.EditValueChanged += new System.EventHandler(this.NumMaxThreadsEditValueChanged);
            // 
            // chkCreateAdminShare
            // 
            this.chkCreateAdminShare.AutoSizeInLayoutControl = true;
            this.chkCreateAdminShare.CausesValidation = false;
            resources.ApplyResources(this.chkCreateAdminShare, "chkCreateAdminShare");
            this.chkCreateAdminShare.Name = "chkCreateAdminShare";
            this.chkCreateAdminShare.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkCreateAdminShare.Properties.Caption = resources.GetString("chkCreateAdminShare.Properties.Caption");
            this.chkCreateAdminShare.StyleController = this.grpScanOptions;
            // 
            // lblCreateAdminShare
            // 
            resources.ApplyResources(this.lblCreateAdminShare, "lblCreateAdminShare");
            this.lblCreateAdminShare.Name = "lblCreateAdminShare";
            this.lblCreateAdminShare.StyleController = this.grpScanOptions;
            // 
            // cmbDefaultDeploymentTemplate
            // 
            resources.ApplyResources(this.cmbDefaultDeploymentTemplate, "cmbDefaultDeploymentTemplate");
            this.cmbDefaultDeploymentTemplate.Name = "cmbDefaultDeploymentTemplate";
            this.cmbDefaultDeploymentTemplate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbDefaultDeploymentTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDefaultDeploymentTemplate.Properties.Buttons"))))});
            this.cmbDefaultDeploymentTemplate.Properties.PopupFormMinSize = new System.Drawing.Size(333, 40);
            this.cmbDefaultDeploymentTemplate.Properties.PopupSizeable = true;
            this.cmbDefaultDeploymentTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDefaultDeploymentTemplate.StyleController = this.grpScanOptions;
            // 
            // chkEnforceNestedGroupExclusion
            // 
            this.chkEnforceNestedGroupExclusion.AutoSizeInLayoutControl = true;
            this.chkEnforceNestedGroupExclusion.CausesValidation = false;
            resources.ApplyResources(this.chkEnforceNestedGroupExclusion, "chkEnforceNestedGroupExclusion");
            this.chkEnforceNestedGroupExclusion.Name = "chkEnforceNestedGroupExclusion";
            this.chkEnforceNestedGroupExclusion.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkEnforceNestedGroupExclusion.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.chkEnforceNestedGroupExclusion.Properties.Appearance.Options.UseBackColor = true;
            this.chkEnforceNestedGroupExclusion.Properties.AutoWidth = true;
            this.chkEnforceNestedGroupExclusion.Properties.Caption = resources.GetString("chkEnforceNestedGroupExclusion.Properties.Caption");
            this.chkEnforceNestedGroupExclusion.StyleController = this.grpScanOptions;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.grpScanOptions;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpScansClick);
            // 
            // chkUBO
            // 
            this.chkUBO.AutoSizeInLayoutControl = true;
            this.chkUBO.CausesValidation = false;
            resources.ApplyResources(this.chkUBO, "chkUBO");
            this.chkUBO.Name = "chkUBO";
            this.chkUBO.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkUBO.Properties.Caption = resources.GetString("chkUBO.Properties.Caption");
            this.chkUBO.StyleController = this.grpScanOptions;
            // 
            // numConnectionTimeout
            // 
            resources.ApplyResources(this.numConnectionTimeout, "numConnectionTimeout");
            this.numConnectionTimeout.Name = "numConnectionTimeout";
            this.numConnectionTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numConnectionTimeout.Properties.IsFloatValue = false;
            this.numConnectionTimeout.Properties.Mask.EditMask = resources.GetString("numConnectionTimeout.Properties.Mask.EditMask");
            this.numConnectionTimeout.Properties.MaxValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numConnectionTimeout.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numConnectionTimeout.StyleController = this.grpScanOptions;
            this.numConnectionTimeout.Value = 5D;
            // 
            // chkKeepImportedFiles
            // 
            this.chkKeepImportedFiles.AutoSizeInLayoutControl = true;
            this.chkKeepImportedFiles.CausesValidation = false;
            resources.ApplyResources(this.chkKeepImportedFiles, "chkKeepImportedFiles");
            this.chkKeepImportedFiles.Name = "chkKeepImportedFiles";
            this.chkKeepImportedFiles.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkKeepImportedFiles.Properties.Caption = resources.GetString("chkKeepImportedFiles.Properties.Caption");
            this.chkKeepImportedFiles.StyleController = this.grpScanOptions;
            // 
            // chkUseReplacementPatches
            // 
            this.chkUseReplacementPatches.AutoSizeInLayoutControl = true;
            this.chkUseReplacementPatches.CausesValidation = false;
            resources.ApplyResources(this.chkUseReplacementPatches, "chkUseReplacementPatches");
            this.chkUseReplacementPatches.Name = "chkUseReplacementPatches";
            this.chkUseReplacementPatches.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkUseReplacementPatches.Properties.Caption = resources.GetString("chkUseReplacementPatches.Properties.Caption");
            this.chkUseReplacementPatches.StyleController = this.grpScanOptions;
            // 
            // cmbDefaultPatchScanTemplate
            // 
            resources.ApplyResources(this.cmbDefaultPatchScanTemplate, "cmbDefaultPatchScanTemplate");
            this.cmbDefaultPatchScanTemplate.Name = "cmbDefaultPatchScanTemplate";
            this.cmbDefaultPatchScanTemplate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbDefaultPatchScanTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDefaultPatchScanTemplate.Properties.Buttons"))))});
            this.cmbDefaultPatchScanTemplate.Properties.PopupFormMinSize = new System.Drawing.Size(244, 40);
            this.cmbDefaultPatchScanTemplate.Properties.PopupSizeable = true;
            this.cmbDefaultPatchScanTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDefaultPatchScanTemplate.StyleController = this.grpScanOptions;
            // 
            // numPatchScanResultsImportTimeout
            // 
            resources.ApplyResources(this.numPatchScanResultsImportTimeout, "numPatchScanResultsImportTimeout");
            this.numPatchScanResultsImportTimeout.Name = "numPatchScanResultsImportTimeout";
            this.numPatchScanResultsImportTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numPatchScanResultsImportTimeout.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numPatchScanResultsImportTimeout.Properties.IsFloatValue = false;
            this.numPatchScanResultsImportTimeout.Properties.Mask.EditMask = resources.GetString("numPatchScanResultsImportTimeout.Properties.Mask.EditMask");
            this.numPatchScanResultsImportTimeout.Properties.MaxValue = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numPatchScanResultsImportTimeout.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numPatchScanResultsImportTimeout.StyleController = this.grpScanOptions;
            this.numPatchScanResultsImportTimeout.Value = 20D;
            // 
            // root
            // 
            this.root.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("root.AppearanceGroup.FontStyleDelta")));
            this.root.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpDeployment,
            this.grpScans,
            this.grpThread});
            this.root.Name = "Root";
            this.root.Size = new System.Drawing.Size(557, 524);
            this.root.TextLocation = DevExpress.Utils.Locations.Default;
            // 
            // grpDeployment
            // 
            resources.ApplyResources(this.grpDeployment, "grpDeployment");
            this.grpDeployment.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCmbDefaultDeploymentTemplate,
            this.lcLblCreateAdminShare,
            this.lcChkCreateAdminShare});
            this.grpDeployment.Location = new System.Drawing.Point(0, 357);
            this.grpDeployment.Name = "grpDeployment";
            this.grpDeployment.Size = new System.Drawing.Size(539, 127);
            // 
            // lcCmbDefaultDeploymentTemplate
            // 
            this.lcCmbDefaultDeploymentTemplate.Control = this.cmbDefaultDeploymentTemplate;
            this.lcCmbDefaultDeploymentTemplate.Location = new System.Drawing.Point(0, 0);
            this.lcCmbDefaultDeploymentTemplate.Name = "lcCmbDefaultDeploymentTemplate";
            this.lcCmbDefaultDeploymentTemplate.Size = new System.Drawing.Size(515, 40);
            resources.ApplyResources(this.lcCmbDefaultDeploymentTemplate, "lcCmbDefaultDeploymentTemplate");
            this.lcCmbDefaultDeploymentTemplate.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbDefaultDeploymentTemplate.TextSize = new System.Drawing.Size(207, 13);
            // 
            // lcLblCreateAdminShare
            // 
            this.lcLblCreateAdminShare.Control = this.lblCreateAdminShare;
            this.lcLblCreateAdminShare.Location = new System.Drawing.Point(0, 40);
            this.lcLblCreateAdminShare.Name = "lcLblCreateAdminShare";
            this.lcLblCreateAdminShare.Size = new System.Drawing.Size(515, 17);
            this.lcLblCreateAdminShare.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblCreateAdminShare.TextVisible = false;
            // 
            // lcChkCreateAdminShare
            // 
            this.lcChkCreateAdminShare.Control = this.chkCreateAdminShare;
            this.lcChkCreateAdminShare.Location = new System.Drawing.Point(0, 57);
            this.lcChkCreateAdminShare.Name = "lcChkCreateAdminShare";
            this.lcChkCreateAdminShare.Size = new System.Drawing.Size(515, 24);
            this.lcChkCreateAdminShare.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkCreateAdminShare.TextVisible = false;
            // 
            // grpScans
            // 
            resources.ApplyResources(this.grpScans, "grpScans");
            this.grpScans.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcNumConnectionTimeout,
            this.lcBtnHelp,
            this.lcChkKeepImportedFiles,
            this.lcChkUseReplacementPatches,
            this.lcChkEnforceNestedGroupExclusion,
            this.lcChkUBO,
            this.lcCmbDefaultPatchScanTemplate,
            this.lcNumPatchScanResultsImportTimeout,
            this.lcLblConnectionMethodInfo,
            this.lcCmbConnectionMethod,
            this.lcLnkHelpMeChooseConnectionMethod});
            this.grpScans.Location = new System.Drawing.Point(0, 0);
            this.grpScans.Name = "grpScans";
            this.grpScans.Size = new System.Drawing.Size(539, 287);
            // 
            // lcNumConnectionTimeout
            // 
            this.lcNumConnectionTimeout.Control = this.numConnectionTimeout;
            this.lcNumConnectionTimeout.Location = new System.Drawing.Point(0, 136);
            this.lcNumConnectionTimeout.Name = "lcNumConnectionTimeout";
            this.lcNumConnectionTimeout.Size = new System.Drawing.Size(515, 24);
            resources.ApplyResources(this.lcNumConnectionTimeout, "lcNumConnectionTimeout");
            this.lcNumConnectionTimeout.TextSize = new System.Drawing.Size(207, 13);
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(249, 0);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(266, 136);
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // lcChkKeepImportedFiles
            // 
            this.lcChkKeepImportedFiles.Control = this.chkKeepImportedFiles;
            this.lcChkKeepImportedFiles.Location = new System.Drawing.Point(0, 112);
            this.lcChkKeepImportedFiles.Name = "lcChkKeepImportedFiles";
            this.lcChkKeepImportedFiles.Size = new System.Drawing.Size(249, 24);
            this.lcChkKeepImportedFiles.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkKeepImportedFiles.TextVisible = false;
            // 
            // lcChkUseReplacementPatches
            // 
            this.lcChkUseReplacementPatches.Control = this.chkUseReplacementPatches;
            this.lcChkUseReplacementPatches.Location = new System.Drawing.Point(0, 88);
            this.lcChkUseReplacementPatches.Name = "lcChkUseReplacementPatches";
            this.lcChkUseReplacementPatches.Size = new System.Drawing.Size(249, 24);
            this.lcChkUseReplacementPatches.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkUseReplacementPatches.TextVisible = false;
            // 
            // lcChkEnforceNestedGroupExclusion
            // 
            this.lcChkEnforceNestedGroupExclusion.Control = this.chkEnforceNestedGroupExclusion;
            this.lcChkEnforceNestedGroupExclusion.Location = new System.Drawing.Point(0, 64);
            this.lcChkEnforceNestedGroupExclusion.Name = "lcChkEnforceNestedGroupExclusion";
            this.lcChkEnforceNestedGroupExclusion.Size = new System.Drawing.Size(249, 24);
            this.lcChkEnforceNestedGroupExclusion.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkEnforceNestedGroupExclusion.TextVisible = false;
            // 
            // lcChkUBO
            // 
            this.lcChkUBO.Control = this.chkUBO;
            this.lcChkUBO.Location = new System.Drawing.Point(0, 40);
            this.lcChkUBO.Name = "lcChkUBO";
            this.lcChkUBO.Size = new System.Drawing.Size(249, 24);
            this.lcChkUBO.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkUBO.TextVisible = false;
            // 
            // lcCmbDefaultPatchScanTemplate
            // 
            this.lcCmbDefaultPatchScanTemplate.Control = this.cmbDefaultPatchScanTemplate;
            this.lcCmbDefaultPatchScanTemplate.Location = new System.Drawing.Point(0, 0);
            this.lcCmbDefaultPatchScanTemplate.Name = "lcCmbDefaultPatchScanTemplate";
            this.lcCmbDefaultPatchScanTemplate.Size = new System.Drawing.Size(249, 40);
            resources.ApplyResources(this.lcCmbDefaultPatchScanTemplate, "lcCmbDefaultPatchScanTemplate");
            this.lcCmbDefaultPatchScanTemplate.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbDefaultPatchScanTemplate.TextSize = new System.Drawing.Size(207, 13);
            // 
            // lcNumPatchScanResultsImportTimeout
            // 
            this.lcNumPatchScanResultsImportTimeout.Control = this.numPatchScanResultsImportTimeout;
            resources.ApplyResources(this.lcNumPatchScanResultsImportTimeout, "lcNumPatchScanResultsImportTimeout");
            this.lcNumPatchScanResultsImportTimeout.Location = new System.Drawing.Point(0, 160);
            this.lcNumPatchScanResultsImportTimeout.Name = "lcNumPatchScanResultsImportTimeout";
            this.lcNumPatchScanResultsImportTimeout.Size = new System.Drawing.Size(515, 24);
            this.lcNumPatchScanResultsImportTimeout.TextSize = new System.Drawing.Size(207, 13);
            // 
            // lcLblConnectionMethodInfo
            // 
            this.lcLblConnectionMethodInfo.Control = this.lblConnectionMethodInfo;
            this.lcLblConnectionMethodInfo.Location = new System.Drawing.Point(0, 224);
            this.lcLblConnectionMethodInfo.Name = "lcLblConnectionMethodInfo";
            this.lcLblConnectionMethodInfo.Size = new System.Drawing.Size(515, 17);
            this.lcLblConnectionMethodInfo.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblConnectionMethodInfo.TextVisible = false;
            // 
            // lcCmbConnectionMethod
            // 
            this.lcCmbConnectionMethod.Control = this.cmbConnectionMethod;
            this.lcCmbConnectionMethod.Location = new System.Drawing.Point(0, 184);
            this.lcCmbConnectionMethod.Name = "lcCmbConnectionMethod";
            this.lcCmbConnectionMethod.Size = new System.Drawing.Size(249, 40);
            resources.ApplyResources(this.lcCmbConnectionMethod, "lcCmbConnectionMethod");
            this.lcCmbConnectionMethod.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbConnectionMethod.TextSize = new System.Drawing.Size(207, 13);
            // 
            // lcLnkHelpMeChooseConnectionMethod
            // 
            this.lcLnkHelpMeChooseConnectionMethod.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcLnkHelpMeChooseConnectionMethod.Control = this.lnkHelpMeChooseConnectionMethod;
            this.lcLnkHelpMeChooseConnectionMethod.Location = new System.Drawing.Point(249, 184);
            this.lcLnkHelpMeChooseConnectionMethod.Name = "lcLnkHelpMeChooseConnectionMethod";
            this.lcLnkHelpMeChooseConnectionMethod.Size = new System.Drawing.Size(266, 40);
            this.lcLnkHelpMeChooseConnectionMethod.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkHelpMeChooseConnectionMethod.TextVisible = false;
            // 
            // grpThread
            // 
            resources.ApplyResources(this.grpThread, "grpThread");
            this.grpThread.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcNumMaxThreads,
            this.lcLblThreadInfo});
            this.grpThread.Location = new System.Drawing.Point(0, 287);
            this.grpThread.Name = "grpThread";
            this.grpThread.Size = new System.Drawing.Size(539, 70);
            // 
            // lcNumMaxThreads
            // 
            this.lcNumMaxThreads.Control = this.numMaxThreads;
            this.lcNumMaxThreads.Location = new System.Drawing.Point(0, 0);
            this.lcNumMaxThreads.Name = "lcNumMaxThreads";
            this.lcNumMaxThreads.Size = new System.Drawing.Size(226, 24);
            resources.ApplyResources(this.lcNumMaxThreads, "lcNumMaxThreads");
            this.lcNumMaxThreads.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcNumMaxThreads.TextSize = new System.Drawing.Size(117, 13);
            this.lcNumMaxThreads.TextToControlDistance = 5;
            // 
            // lcLblThreadInfo
            // 
            this.lcLblThreadInfo.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblThreadInfo.Control = this.lblThreadInfo;
            resources.ApplyResources(this.lcLblThreadInfo, "lcLblThreadInfo");
            this.lcLblThreadInfo.Location = new System.Drawing.Point(226, 0);
            this.lcLblThreadInfo.Name = "lcLblThreadInfo";
            this.lcLblThreadInfo.Size = new System.Drawing.Size(289, 24);
            this.lcLblThreadInfo.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblThreadInfo.TextVisible = false;
            // 
            // PatchOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fpHelpMeChooseConnectionMethod);
            this.Controls.Add(this.grpScanOptions);
            this.Name = "PatchOptions";
            this.Resize += new System.EventHandler(this.PageResize);
            ((System.ComponentModel.ISupportInitialize)(this.fpHelpMeChooseConnectionMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanOptions)).EndInit();
            this.grpScanOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lnkHelpMeChooseConnectionMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConnectionMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxThreads.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCreateAdminShare.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultDeploymentTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnforceNestedGroupExclusion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUBO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConnectionTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepImportedFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseReplacementPatches.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultPatchScanTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPatchScanResultsImportTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDeployment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultDeploymentTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblCreateAdminShare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkCreateAdminShare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkKeepImportedFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseReplacementPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkEnforceNestedGroupExclusion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUBO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultPatchScanTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumPatchScanResultsImportTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConnectionMethodInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbConnectionMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkHelpMeChooseConnectionMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpThread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumMaxThreads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblThreadInfo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MELRERO.UI.UserControls.STCheckBox chkUseReplacementPatches;
        private MELRERO.UI.UserControls.STCheckBox chkUBO;
        private MELRERO.UI.UserControls.STCheckBox chkKeepImportedFiles;
        private MELRERO.UI.UserControls.STNumericUpDown numConnectionTimeout;
        private MELRERO.UI.UserControls.STComboBox cmbDefaultPatchScanTemplate;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private MELRERO.UI.UserControls.STLayoutControl grpScanOptions;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbDefaultPatchScanTemplate;
        private DevExpress.XtraLayout.LayoutControlItem lcChkUBO;
        private DevExpress.XtraLayout.LayoutControlItem lcChkUseReplacementPatches;
        private DevExpress.XtraLayout.LayoutControlItem lcChkKeepImportedFiles;
        private DevExpress.XtraLayout.LayoutControlItem lcNumConnectionTimeout;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private MELRERO.UI.UserControls.STCheckBox chkEnforceNestedGroupExclusion;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnforceNestedGroupExclusion;
        private MELRERO.UI.UserControls.STComboBox cmbDefaultDeploymentTemplate;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpDeployment;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbDefaultDeploymentTemplate;
        private MELRERO.UI.UserControls.STLabel lblCreateAdminShare;
        private DevExpress.XtraLayout.LayoutControlItem lcLblCreateAdminShare;
        private MELRERO.UI.UserControls.STCheckBox chkCreateAdminShare;
        private DevExpress.XtraLayout.LayoutControlItem lcChkCreateAdminShare;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpScans;
        private MELRERO.UI.UserControls.STNumericUpDown numMaxThreads;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpThread;
        private DevExpress.XtraLayout.LayoutControlItem lcNumMaxThreads;
        private MELRERO.UI.UserControls.STLabel lblThreadInfo;
        private DevExpress.XtraLayout.LayoutControlItem lcLblThreadInfo;
        private MELRERO.UI.UserControls.STNumericUpDown numPatchScanResultsImportTimeout;
        private DevExpress.XtraLayout.LayoutControlItem lcNumPatchScanResultsImportTimeout;
        private MELRERO.UI.UserControls.STLabel lblConnectionMethodInfo;
        private DevExpress.XtraLayout.LayoutControlItem lcLblConnectionMethodInfo;
        private MELRERO.UI.UserControls.STComboBox cmbConnectionMethod;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbConnectionMethod;
        private MELRERO.UI.UserControls.STLinkLabel lnkHelpMeChooseConnectionMethod;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkHelpMeChooseConnectionMethod;
        private MELRERO.UI.UserControls.STFlyoutPanel fpHelpMeChooseConnectionMethod;
    }
}
