namespace MELRERO.Protect.Forms.Deploy
{
    partial class NixPatchDeploymentConfigurationEditor
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NixPatchDeploymentConfigurationEditor));
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlNixPatchDeploymentConfiguration = new MELRERO.UI.UserControls.STLayoutControl();
            this.navPatchDeploymentConfiguration = new MELRERO.UI.UserControls.STTabControl();
            this.tpOptions = new DevExpress.XtraTab.XtraTabPage();
            this.pnlOptions = new MELRERO.UI.UserControls.STLayoutControl();
            this.gpFiltering = new MELRERO.UI.UserControls.STGroupControl();
            this.pnlFiltering = new MELRERO.UI.UserControls.STLayoutControl();
            this.chkDeployOnlyExplicitVersion = new MELRERO.UI.UserControls.STCheckBox();
            this.ucPatchGroupSelection = new MELRERO.Protect.Forms.PatchGroups.NixPatchGroupSelectionUserControl();
            this.rbDeployByPatchGroup = new MELRERO.UI.UserControls.STRadioButton();
            this.rbDeployAllMissingPatches = new MELRERO.UI.UserControls.STRadioButton();
            this.grpFiltering = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcDeployAllMissingPatches = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDeployByPatchGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPatchGroupSelection = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDeployOnlyExplicitVersion = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbPostdeployReboot = new MELRERO.UI.UserControls.STCheckBox();
            this.grpOptions = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCbPostdeployReboot = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGpFiltering = new DevExpress.XtraLayout.LayoutControlItem();
            this.tpUsedBy = new DevExpress.XtraTab.XtraTabPage();
            this.gpPolicies = new MELRERO.UI.UserControls.STGroupControl();
            this.txtPolicies = new MELRERO.UI.UserControls.STMemoEdit();
            this.uxPath = new MELRERO.UI.UserControls.STMRUEdit();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.txtDescription = new MELRERO.UI.UserControls.STTextBox();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNavPatchDeploymentConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
            this.cbDeployExplicitVersion = new MELRERO.UI.UserControls.STCheckBox();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNixPatchDeploymentConfiguration)).BeginInit();
            this.pnlNixPatchDeploymentConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navPatchDeploymentConfiguration)).BeginInit();
            this.navPatchDeploymentConfiguration.SuspendLayout();
            this.tpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptions)).BeginInit();
            this.pnlOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpFiltering)).BeginInit();
            this.gpFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFiltering)).BeginInit();
            this.pnlFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeployOnlyExplicitVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDeployByPatchGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDeployAllMissingPatches.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeployAllMissingPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeployByPatchGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeployOnlyExplicitVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPostdeployReboot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCbPostdeployReboot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGpFiltering)).BeginInit();
            this.tpUsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).BeginInit();
            this.gpPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPolicies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavPatchDeploymentConfiguration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeployExplicitVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlNixPatchDeploymentConfiguration;
            this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
            // 
            // pnlNixPatchDeploymentConfiguration
            // 
            this.pnlNixPatchDeploymentConfiguration.AllowCustomization = false;
            this.pnlNixPatchDeploymentConfiguration.Controls.Add(this.navPatchDeploymentConfiguration);
            this.pnlNixPatchDeploymentConfiguration.Controls.Add(this.uxPath);
            this.pnlNixPatchDeploymentConfiguration.Controls.Add(this.btnHelp);
            this.pnlNixPatchDeploymentConfiguration.Controls.Add(this.btnSave);
            this.pnlNixPatchDeploymentConfiguration.Controls.Add(this.btnCancel);
            this.pnlNixPatchDeploymentConfiguration.Controls.Add(this.txtName);
            this.pnlNixPatchDeploymentConfiguration.Controls.Add(this.txtDescription);
            resources.ApplyResources(this.pnlNixPatchDeploymentConfiguration, "pnlNixPatchDeploymentConfiguration");
            this.pnlNixPatchDeploymentConfiguration.Name = "pnlNixPatchDeploymentConfiguration";
            this.pnlNixPatchDeploymentConfiguration.Root = this.grpRoot;
            // 
            // navPatchDeploymentConfiguration
            // 
            resources.ApplyResources(this.navPatchDeploymentConfiguration, "navPatchDeploymentConfiguration");
            this.navPatchDeploymentConfiguration.Name = "navPatchDeploymentConfiguration";
            this.navPatchDeploymentConfiguration.SelectedTabPage = this.tpOptions;
            this.navPatchDeploymentConfiguration.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpOptions,
            this.tpUsedBy});
            // 
            // tpOptions
            // 
            this.tpOptions.Controls.Add(this.pnlOptions);
            resources.ApplyResources(this.tpOptions, "tpOptions");
            this.tpOptions.Name = "tpOptions";
            // 
            // pnlOptions
            // 
            this.pnlOptions.AllowCustomization = false;
            this.pnlOptions.Controls.Add(this.gpFiltering);
            this.pnlOptions.Controls.Add(this.cbPostdeployReboot);
            resources.ApplyResources(this.pnlOptions, "pnlOptions");
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Root = this.grpOptions;
            // 
            // gpFiltering
            // 
            this.gpFiltering.Controls.Add(this.pnlFiltering);
            resources.ApplyResources(this.gpFiltering, "gpFiltering");
            this.gpFiltering.Name = "gpFiltering";
            // 
            // pnlFiltering
            // 
            this.pnlFiltering.AllowCustomization = false;
            this.pnlFiltering.Controls.Add(this.chkDeployOnlyExplicitVersion);
            this.pnlFiltering.Controls.Add(this.ucPatchGroupSelection);
            this.pnlFiltering.Controls.Add(this.rbDeployByPatchGroup);
            this.pnlFiltering.Controls.Add(this.rbDeployAllMissingPatches);
            resources.ApplyResources(this.pnlFiltering, "pnlFiltering");
            this.pnlFiltering.Name = "pnlFiltering";
            this.pnlFiltering.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-714, 239, 650, 400);
            this.pnlFiltering.Root = this.grpFiltering;
            // 
            // chkDeployOnlyExplicitVersion
            // 
            this.chkDeployOnlyExplicitVersion.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkDeployOnlyExplicitVersion, "chkDeployOnlyExplicitVersion");
            this.chkDeployOnlyExplicitVersion.Name = "chkDeployOnlyExplicitVersion";
            this.chkDeployOnlyExplicitVersion.Properties.Caption = resources.GetString("chkDeployOnlyExplicitVersion.Properties.Caption");
            this.chkDeployOnlyExplicitVersion.StyleController = this.pnlFiltering;
            // 
            // ucPatchGroupSelection
            // 
            resources.ApplyResources(this.ucPatchGroupSelection, "ucPatchGroupSelection");
            this.ucPatchGroupSelection.Name = "ucPatchGroupSelection";
            // 
            // rbDeployByPatchGroup
            // 
            this.rbDeployByPatchGroup.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbDeployByPatchGroup, "rbDeployByPatchGroup");
            this.rbDeployByPatchGroup.Name = "rbDeployByPatchGroup";
            this.rbDeployByPatchGroup.Properties.Caption = resources.GetString("rbDeployByPatchGroup.Properties.Caption");
            this.rbDeployByPatchGroup.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbDeployByPatchGroup.StyleController = this.pnlFiltering;
            // 
            // rbDeployAllMissingPatches
            // 
            this.rbDeployAllMissingPatches.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbDeployAllMissingPatches, "rbDeployAllMissingPatches");
            this.rbDeployAllMissingPatches.Name = "rbDeployAllMissingPatches";
            this.rbDeployAllMissingPatches.Properties.Caption = resources.GetString("rbDeployAllMissingPatches.Properties.Caption");
            this.rbDeployAllMissingPatches.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbDeployAllMissingPatches.StyleController = this.pnlFiltering;
            // 
            // grpFiltering
            // 
            resources.ApplyResources(this.grpFiltering, "grpFiltering");
            this.grpFiltering.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpFiltering.GroupBordersVisible = false;
            this.grpFiltering.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcDeployAllMissingPatches,
            this.lcDeployByPatchGroup,
            this.lcPatchGroupSelection,
            this.lcDeployOnlyExplicitVersion});
            this.grpFiltering.Name = "grpFiltering";
            this.grpFiltering.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpFiltering.Size = new System.Drawing.Size(578, 296);
            this.grpFiltering.TextVisible = false;
            // 
            // lcDeployAllMissingPatches
            // 
            this.lcDeployAllMissingPatches.Control = this.rbDeployAllMissingPatches;
            this.lcDeployAllMissingPatches.Location = new System.Drawing.Point(0, 0);
            this.lcDeployAllMissingPatches.Name = "lcDeployAllMissingPatches";
            this.lcDeployAllMissingPatches.Size = new System.Drawing.Size(578, 24);
            this.lcDeployAllMissingPatches.TextSize = new System.Drawing.Size(0, 0);
            this.lcDeployAllMissingPatches.TextVisible = false;
            // 
            // lcDeployByPatchGroup
            // 
            this.lcDeployByPatchGroup.Control = this.rbDeployByPatchGroup;
            this.lcDeployByPatchGroup.Location = new System.Drawing.Point(0, 24);
            this.lcDeployByPatchGroup.Name = "lcDeployByPatchGroup";
            this.lcDeployByPatchGroup.Size = new System.Drawing.Size(578, 24);
            this.lcDeployByPatchGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lcDeployByPatchGroup.TextVisible = false;
            // 
            // lcPatchGroupSelection
            // 
            this.lcPatchGroupSelection.Control = this.ucPatchGroupSelection;
            this.lcPatchGroupSelection.Location = new System.Drawing.Point(0, 72);
            this.lcPatchGroupSelection.Name = "lcPatchGroupSelection";
            this.lcPatchGroupSelection.Size = new System.Drawing.Size(578, 224);
            this.lcPatchGroupSelection.TextSize = new System.Drawing.Size(0, 0);
            this.lcPatchGroupSelection.TextVisible = false;
            // 
            // lcDeployOnlyExplicitVersion
            // 
            this.lcDeployOnlyExplicitVersion.Control = this.chkDeployOnlyExplicitVersion;
            resources.ApplyResources(this.lcDeployOnlyExplicitVersion, "lcDeployOnlyExplicitVersion");
            this.lcDeployOnlyExplicitVersion.Location = new System.Drawing.Point(0, 48);
            this.lcDeployOnlyExplicitVersion.Name = "lcDeployOnlyExplicitVersion";
            this.lcDeployOnlyExplicitVersion.Padding = new DevExpress.XtraLayout.Utils.Padding(22, 2, 2, 2);
            this.lcDeployOnlyExplicitVersion.Size = new System.Drawing.Size(578, 24);
            this.lcDeployOnlyExplicitVersion.TextSize = new System.Drawing.Size(0, 0);
            this.lcDeployOnlyExplicitVersion.TextVisible = false;
            // 
            // cbPostdeployReboot
            // 
            this.cbPostdeployReboot.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.cbPostdeployReboot, "cbPostdeployReboot");
            this.cbPostdeployReboot.Name = "cbPostdeployReboot";
            this.cbPostdeployReboot.Properties.Caption = resources.GetString("cbPostdeployReboot.Properties.Caption");
            this.cbPostdeployReboot.StyleController = this.pnlOptions;
            // 
            // grpOptions
            // 
            resources.ApplyResources(this.grpOptions, "grpOptions");
            this.grpOptions.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpOptions.GroupBordersVisible = false;
            this.grpOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCbPostdeployReboot,
            this.lcGpFiltering});
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpOptions.Size = new System.Drawing.Size(582, 346);
            this.grpOptions.TextVisible = false;
            // 
            // lcCbPostdeployReboot
            // 
            this.lcCbPostdeployReboot.Control = this.cbPostdeployReboot;
            this.lcCbPostdeployReboot.Location = new System.Drawing.Point(0, 0);
            this.lcCbPostdeployReboot.Name = "lcCbPostdeployReboot";
            this.lcCbPostdeployReboot.Size = new System.Drawing.Size(582, 24);
            this.lcCbPostdeployReboot.TextSize = new System.Drawing.Size(0, 0);
            this.lcCbPostdeployReboot.TextVisible = false;
            // 
            // lcGpFiltering
            // 
            this.lcGpFiltering.Control = this.gpFiltering;
            this.lcGpFiltering.Location = new System.Drawing.Point(0, 24);
            this.lcGpFiltering.Name = "lcGpFiltering";
            this.lcGpFiltering.Size = new System.Drawing.Size(582, 322);
            this.lcGpFiltering.TextSize = new System.Drawing.Size(0, 0);
            this.lcGpFiltering.TextVisible = false;
            // 
            // tpUsedBy
            // 
            this.tpUsedBy.Controls.Add(this.gpPolicies);
            this.tpUsedBy.Name = "tpUsedBy";
            resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
            // 
            // gpPolicies
            // 
            this.gpPolicies.Controls.Add(this.txtPolicies);
            resources.ApplyResources(this.gpPolicies, "gpPolicies");
            this.gpPolicies.Name = "gpPolicies";
            // 
            // txtPolicies
            // 
            resources.ApplyResources(this.txtPolicies, "txtPolicies");
            this.txtPolicies.Name = "txtPolicies";
            this.txtPolicies.Properties.AcceptsReturn = false;
            this.txtPolicies.Properties.ReadOnly = true;
            // 
            // uxPath
            // 
            resources.ApplyResources(this.uxPath, "uxPath");
            this.uxPath.Name = "uxPath";
            this.uxPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("uxPath.Properties.Buttons"))))});
            this.uxPath.Properties.DropDownRows = 15;
            this.uxPath.Properties.MaxLength = 500;
            this.uxPath.StyleController = this.pnlNixPatchDeploymentConfiguration;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlNixPatchDeploymentConfiguration;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlNixPatchDeploymentConfiguration;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.StyleController = this.pnlNixPatchDeploymentConfiguration;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.MaxLength = 0;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.StyleController = this.pnlNixPatchDeploymentConfiguration;
            this.txtDescription.UseSystemPasswordChar = false;
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtName,
            this.lcTxtDescription,
            this.lcBtnCancel,
            this.lcBtnSave,
            this.emptySpaceItem1,
            this.lcBtnHelp,
            this.lcUxPath,
            this.lcNavPatchDeploymentConfiguration});
            this.grpRoot.Name = "grpRoot";
            this.grpRoot.Size = new System.Drawing.Size(608, 470);
            this.grpRoot.TextVisible = false;
            // 
            // lcTxtName
            // 
            this.lcTxtName.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcTxtName.Control = this.txtName;
            resources.ApplyResources(this.lcTxtName, "lcTxtName");
            this.lcTxtName.Location = new System.Drawing.Point(0, 0);
            this.lcTxtName.Name = "lcTxtName";
            this.lcTxtName.Size = new System.Drawing.Size(560, 24);
            this.lcTxtName.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcTxtDescription
            // 
            this.lcTxtDescription.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcTxtDescription.Control = this.txtDescription;
            this.lcTxtDescription.Location = new System.Drawing.Point(187, 24);
            this.lcTxtDescription.Name = "lcTxtDescription";
            this.lcTxtDescription.Size = new System.Drawing.Size(373, 24);
            resources.ApplyResources(this.lcTxtDescription, "lcTxtDescription");
            this.lcTxtDescription.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(509, 423);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnSave
            // 
            this.lcBtnSave.Control = this.btnSave;
            this.lcBtnSave.Location = new System.Drawing.Point(430, 423);
            this.lcBtnSave.Name = "lcBtnSave";
            this.lcBtnSave.Size = new System.Drawing.Size(79, 27);
            this.lcBtnSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnSave.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 423);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(430, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(560, 0);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(28, 48);
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // lcUxPath
            // 
            this.lcUxPath.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcUxPath.Control = this.uxPath;
            this.lcUxPath.Location = new System.Drawing.Point(0, 24);
            this.lcUxPath.Name = "lcUxPath";
            this.lcUxPath.Size = new System.Drawing.Size(187, 24);
            resources.ApplyResources(this.lcUxPath, "lcUxPath");
            this.lcUxPath.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcNavPatchDeploymentConfiguration
            // 
            this.lcNavPatchDeploymentConfiguration.Control = this.navPatchDeploymentConfiguration;
            this.lcNavPatchDeploymentConfiguration.Location = new System.Drawing.Point(0, 48);
            this.lcNavPatchDeploymentConfiguration.Name = "lcNavPatchDeploymentConfiguration";
            this.lcNavPatchDeploymentConfiguration.Size = new System.Drawing.Size(588, 375);
            this.lcNavPatchDeploymentConfiguration.TextSize = new System.Drawing.Size(0, 0);
            this.lcNavPatchDeploymentConfiguration.TextVisible = false;
            // 
            // cbDeployExplicitVersion
            // 
            this.cbDeployExplicitVersion.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.cbDeployExplicitVersion, "cbDeployExplicitVersion");
            this.cbDeployExplicitVersion.Name = "cbDeployExplicitVersion";
            this.cbDeployExplicitVersion.Properties.Caption = resources.GetString("cbDeployExplicitVersion.Properties.Caption");
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "layoutControlGroup4";
            this.layoutControlGroup4.Size = new System.Drawing.Size(579, 73);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(50, 20);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.cbDeployExplicitVersion;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 46);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(579, 27);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(50, 20);
            // 
            // NixPatchDeploymentConfigurationEditor
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlNixPatchDeploymentConfiguration);
            this.IconOptions.ShowIcon = false;
            this.MdiChildCaptionFormatString = "";
            this.MinimizeBox = false;
            this.Name = "NixPatchDeploymentConfigurationEditor";
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ScanTemplateEditorKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlNixPatchDeploymentConfiguration)).EndInit();
            this.pnlNixPatchDeploymentConfiguration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navPatchDeploymentConfiguration)).EndInit();
            this.navPatchDeploymentConfiguration.ResumeLayout(false);
            this.tpOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOptions)).EndInit();
            this.pnlOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpFiltering)).EndInit();
            this.gpFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFiltering)).EndInit();
            this.pnlFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDeployOnlyExplicitVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDeployByPatchGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbDeployAllMissingPatches.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeployAllMissingPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeployByPatchGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroupSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDeployOnlyExplicitVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPostdeployReboot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCbPostdeployReboot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGpFiltering)).EndInit();
            this.tpUsedBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).EndInit();
            this.gpPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPolicies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavPatchDeploymentConfiguration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDeployExplicitVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MELRERO.UI.UserControls.STSimpleButton btnSave;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STTextBox txtName;
        private MELRERO.UI.UserControls.STTextBox txtDescription;
        private MELRERO.UI.UserControls.STLayoutControl pnlNixPatchDeploymentConfiguration;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtName;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnSave;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private MELRERO.UI.UserControls.STMRUEdit uxPath;
        private DevExpress.XtraLayout.LayoutControlItem lcUxPath;
        private MELRERO.UI.UserControls.STTabControl navPatchDeploymentConfiguration;
        private DevExpress.XtraTab.XtraTabPage tpOptions;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpOptions;
        private DevExpress.XtraTab.XtraTabPage tpUsedBy;
        private DevExpress.XtraLayout.LayoutControlItem lcNavPatchDeploymentConfiguration;
        private MELRERO.UI.UserControls.STGroupControl gpFiltering;
        private MELRERO.UI.UserControls.STCheckBox cbPostdeployReboot;
        private DevExpress.XtraLayout.LayoutControlItem lcCbPostdeployReboot;
        private DevExpress.XtraLayout.LayoutControlItem lcGpFiltering;
        private MELRERO.UI.UserControls.STCheckBox cbDeployExplicitVersion;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private MELRERO.Protect.Forms.PatchGroups.NixPatchGroupSelectionUserControl ucPatchGroupSelection;
        private MELRERO.UI.UserControls.STRadioButton rbDeployAllMissingPatches;
        private MELRERO.UI.UserControls.STRadioButton rbDeployByPatchGroup;
        private MELRERO.UI.UserControls.STLayoutControl pnlOptions;
        private MELRERO.UI.UserControls.STCheckBox chkDeployOnlyExplicitVersion;
        private MELRERO.UI.UserControls.STGroupControl gpPolicies;
        private MELRERO.UI.UserControls.STMemoEdit txtPolicies;
        private MELRERO.UI.UserControls.STLayoutControl pnlFiltering;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpFiltering;
        private DevExpress.XtraLayout.LayoutControlItem lcDeployAllMissingPatches;
        private DevExpress.XtraLayout.LayoutControlItem lcDeployByPatchGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchGroupSelection;
        private DevExpress.XtraLayout.LayoutControlItem lcDeployOnlyExplicitVersion;
    }
}
