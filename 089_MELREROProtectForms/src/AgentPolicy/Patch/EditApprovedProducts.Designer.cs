namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
    partial class EditApprovedProducts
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditApprovedProducts));
			this.chkEnablePatchDeployment = new MELRERO.UI.UserControls.STCheckBox();
			this.pnlApprovedProducts = new MELRERO.UI.UserControls.STLayoutControl();
			this.numLimitServicePacks = new MELRERO.UI.UserControls.STNumericUpDown();
			this.chkEnableServicePackDeployment = new MELRERO.UI.UserControls.STCheckBox();
			this.chkLimitServicePacks = new MELRERO.UI.UserControls.STCheckBox();
			this.btnEditServicePackGroup = new MELRERO.UI.UserControls.STSimpleButton();
			this.rbAllMissingServicePacks = new MELRERO.UI.UserControls.STRadioButton();
			this.rbServicePackGroup = new MELRERO.UI.UserControls.STRadioButton();
			this.btnNewServicePackGroup = new MELRERO.UI.UserControls.STSimpleButton();
			this.lnkServicePackHelp = new MELRERO.UI.UserControls.STLinkLabel();
			this.cmbServicePackGroups = new MELRERO.UI.UserControls.STComboBox();
			this.chkPlusAllCriticalPatches = new MELRERO.UI.UserControls.STCheckBox();
			this.btnEditPatchGroup = new MELRERO.UI.UserControls.STSimpleButton();
			this.btnNewPatchGroup = new MELRERO.UI.UserControls.STSimpleButton();
			this.rbAllMissingPatches = new MELRERO.UI.UserControls.STRadioButton();
			this.rbPatchGroup = new MELRERO.UI.UserControls.STRadioButton();
			this.cmbPatchGroups = new MELRERO.UI.UserControls.STComboBox();
			this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcChkEnablePatchDeployment = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbAllMissingPatches = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbPatchGroup = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCmbPatchGroups = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnNewPatchGroup = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcChkPlusAllCriticalPatches = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcChkEnableServicePackDeployment = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbAllMissingServicePacks = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcRbServicePackGroup = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLnkServicePackHelp = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCmbServicePackGroups = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnNewServicePackGroup = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcChkLimitServicePacks = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcNumLimitServicePacks = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lcBtnEditPatchGroup = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnEditServicePackGroup = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.chkEnablePatchDeployment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlApprovedProducts)).BeginInit();
			this.pnlApprovedProducts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLimitServicePacks.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEnableServicePackDeployment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkLimitServicePacks.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbAllMissingServicePacks.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbServicePackGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lnkServicePackHelp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbServicePackGroups.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPlusAllCriticalPatches.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbAllMissingPatches.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbPatchGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPatchGroups.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChkEnablePatchDeployment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbAllMissingPatches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbPatchGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCmbPatchGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnNewPatchGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChkPlusAllCriticalPatches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChkEnableServicePackDeployment)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbAllMissingServicePacks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbServicePackGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLnkServicePackHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCmbServicePackGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnNewServicePackGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChkLimitServicePacks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcNumLimitServicePacks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnEditPatchGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnEditServicePackGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			this.SuspendLayout();
			// 
			// chkEnablePatchDeployment
			// 
			this.chkEnablePatchDeployment.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.chkEnablePatchDeployment, "chkEnablePatchDeployment");
			this.chkEnablePatchDeployment.Name = "chkEnablePatchDeployment";
			this.chkEnablePatchDeployment.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkEnablePatchDeployment.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("chkEnablePatchDeployment.Properties.Appearance.FontStyleDelta")));
			this.chkEnablePatchDeployment.Properties.Appearance.Options.UseFont = true;
			this.chkEnablePatchDeployment.Properties.Caption = resources.GetString("chkEnablePatchDeployment.Properties.Caption");
			this.chkEnablePatchDeployment.StyleController = this.pnlApprovedProducts;
			// 
			// pnlApprovedProducts
			// 
			this.pnlApprovedProducts.AllowCustomization = false;
			this.pnlApprovedProducts.Controls.Add(this.numLimitServicePacks);
			this.pnlApprovedProducts.Controls.Add(this.chkEnableServicePackDeployment);
			this.pnlApprovedProducts.Controls.Add(this.chkLimitServicePacks);
			this.pnlApprovedProducts.Controls.Add(this.btnEditServicePackGroup);
			this.pnlApprovedProducts.Controls.Add(this.rbAllMissingServicePacks);
			this.pnlApprovedProducts.Controls.Add(this.rbServicePackGroup);
			this.pnlApprovedProducts.Controls.Add(this.btnNewServicePackGroup);
			this.pnlApprovedProducts.Controls.Add(this.lnkServicePackHelp);
			this.pnlApprovedProducts.Controls.Add(this.cmbServicePackGroups);
			this.pnlApprovedProducts.Controls.Add(this.chkPlusAllCriticalPatches);
			this.pnlApprovedProducts.Controls.Add(this.btnEditPatchGroup);
			this.pnlApprovedProducts.Controls.Add(this.chkEnablePatchDeployment);
			this.pnlApprovedProducts.Controls.Add(this.btnNewPatchGroup);
			this.pnlApprovedProducts.Controls.Add(this.rbAllMissingPatches);
			this.pnlApprovedProducts.Controls.Add(this.rbPatchGroup);
			this.pnlApprovedProducts.Controls.Add(this.cmbPatchGroups);
			resources.ApplyResources(this.pnlApprovedProducts, "pnlApprovedProducts");
			this.pnlApprovedProducts.Name = "pnlApprovedProducts";
			this.pnlApprovedProducts.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1079, 148, 250, 350);
			this.pnlApprovedProducts.Root = this.layoutControlGroup1;
			// 
			// numLimitServicePacks
			// 
			resources.ApplyResources(this.numLimitServicePacks, "numLimitServicePacks");
			this.numLimitServicePacks.Name = "numLimitServicePacks";
			this.numLimitServicePacks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
			this.numLimitServicePacks.Properties.IsFloatValue = false;
			this.numLimitServicePacks.Properties.Mask.EditMask = resources.GetString("numLimitServicePacks.Properties.Mask.EditMask");
			this.numLimitServicePacks.Properties.MaxValue = new decimal(new int[] {100, 0, 0, 0});
			this.numLimitServicePacks.Properties.MinValue = new decimal(new int[] {1, 0, 0, 0});
			this.numLimitServicePacks.StyleController = this.pnlApprovedProducts;
			this.numLimitServicePacks.Value = 1D;
			// 
			// chkEnableServicePackDeployment
			// 
			this.chkEnableServicePackDeployment.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.chkEnableServicePackDeployment, "chkEnableServicePackDeployment");
			this.chkEnableServicePackDeployment.Name = "chkEnableServicePackDeployment";
			this.chkEnableServicePackDeployment.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkEnableServicePackDeployment.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("chkEnableServicePackDeployment.Properties.Appearance.FontStyleDelta")));
			this.chkEnableServicePackDeployment.Properties.Appearance.Options.UseFont = true;
			this.chkEnableServicePackDeployment.Properties.Caption = resources.GetString("chkEnableServicePackDeployment.Properties.Caption");
			this.chkEnableServicePackDeployment.StyleController = this.pnlApprovedProducts;
			// 
			// chkLimitServicePacks
			// 
			this.chkLimitServicePacks.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.chkLimitServicePacks, "chkLimitServicePacks");
			this.chkLimitServicePacks.Name = "chkLimitServicePacks";
			this.chkLimitServicePacks.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkLimitServicePacks.Properties.Caption = resources.GetString("chkLimitServicePacks.Properties.Caption");
			this.chkLimitServicePacks.StyleController = this.pnlApprovedProducts;
			// 
			// btnEditServicePackGroup
			// 
			this.btnEditServicePackGroup.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnEditServicePackGroup, "btnEditServicePackGroup");
			this.btnEditServicePackGroup.Name = "btnEditServicePackGroup";
			this.btnEditServicePackGroup.StyleController = this.pnlApprovedProducts;
			// 
			// rbAllMissingServicePacks
			// 
			this.rbAllMissingServicePacks.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbAllMissingServicePacks, "rbAllMissingServicePacks");
			this.rbAllMissingServicePacks.Name = "rbAllMissingServicePacks";
			this.rbAllMissingServicePacks.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.rbAllMissingServicePacks.Properties.Caption = resources.GetString("rbAllMissingServicePacks.Properties.Caption");
			this.rbAllMissingServicePacks.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbAllMissingServicePacks.StyleController = this.pnlApprovedProducts;
			// 
			// rbServicePackGroup
			// 
			this.rbServicePackGroup.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbServicePackGroup, "rbServicePackGroup");
			this.rbServicePackGroup.Name = "rbServicePackGroup";
			this.rbServicePackGroup.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.rbServicePackGroup.Properties.Caption = resources.GetString("rbServicePackGroup.Properties.Caption");
			this.rbServicePackGroup.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbServicePackGroup.StyleController = this.pnlApprovedProducts;
			// 
			// btnNewServicePackGroup
			// 
			this.btnNewServicePackGroup.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnNewServicePackGroup, "btnNewServicePackGroup");
			this.btnNewServicePackGroup.Name = "btnNewServicePackGroup";
			this.btnNewServicePackGroup.StyleController = this.pnlApprovedProducts;
			// 
			// lnkServicePackHelp
			// 
			resources.ApplyResources(this.lnkServicePackHelp, "lnkServicePackHelp");
			this.lnkServicePackHelp.CausesValidation = false;
			this.lnkServicePackHelp.Name = "lnkServicePackHelp";
			this.lnkServicePackHelp.Properties.ReadOnly = true;
			this.lnkServicePackHelp.StyleController = this.pnlApprovedProducts;
			// 
			// cmbServicePackGroups
			// 
			resources.ApplyResources(this.cmbServicePackGroups, "cmbServicePackGroups");
			this.cmbServicePackGroups.Name = "cmbServicePackGroups";
			this.cmbServicePackGroups.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cmbServicePackGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbServicePackGroups.Properties.Buttons"))))});
			this.cmbServicePackGroups.Properties.PopupFormMinSize = new System.Drawing.Size(151, 40);
			this.cmbServicePackGroups.Properties.PopupSizeable = true;
			this.cmbServicePackGroups.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cmbServicePackGroups.StyleController = this.pnlApprovedProducts;
			// 
			// chkPlusAllCriticalPatches
			// 
			this.chkPlusAllCriticalPatches.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.chkPlusAllCriticalPatches, "chkPlusAllCriticalPatches");
			this.chkPlusAllCriticalPatches.Name = "chkPlusAllCriticalPatches";
			this.chkPlusAllCriticalPatches.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
			this.chkPlusAllCriticalPatches.Properties.Caption = resources.GetString("chkPlusAllCriticalPatches.Properties.Caption");
			this.chkPlusAllCriticalPatches.StyleController = this.pnlApprovedProducts;
			// 
			// btnEditPatchGroup
			// 
			this.btnEditPatchGroup.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnEditPatchGroup, "btnEditPatchGroup");
			this.btnEditPatchGroup.Name = "btnEditPatchGroup";
			this.btnEditPatchGroup.StyleController = this.pnlApprovedProducts;
			// 
			// btnNewPatchGroup
			// 
			this.btnNewPatchGroup.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnNewPatchGroup, "btnNewPatchGroup");
			this.btnNewPatchGroup.Name = "btnNewPatchGroup";
			this.btnNewPatchGroup.StyleController = this.pnlApprovedProducts;
			// 
			// rbAllMissingPatches
			// 
			this.rbAllMissingPatches.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbAllMissingPatches, "rbAllMissingPatches");
			this.rbAllMissingPatches.Name = "rbAllMissingPatches";
			this.rbAllMissingPatches.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.rbAllMissingPatches.Properties.Caption = resources.GetString("rbAllMissingPatches.Properties.Caption");
			this.rbAllMissingPatches.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbAllMissingPatches.StyleController = this.pnlApprovedProducts;
			// 
			// rbPatchGroup
			// 
			this.rbPatchGroup.AutoSizeInLayoutControl = true;
			resources.ApplyResources(this.rbPatchGroup, "rbPatchGroup");
			this.rbPatchGroup.Name = "rbPatchGroup";
			this.rbPatchGroup.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.rbPatchGroup.Properties.Caption = resources.GetString("rbPatchGroup.Properties.Caption");
			this.rbPatchGroup.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbPatchGroup.StyleController = this.pnlApprovedProducts;
			// 
			// cmbPatchGroups
			// 
			resources.ApplyResources(this.cmbPatchGroups, "cmbPatchGroups");
			this.cmbPatchGroups.Name = "cmbPatchGroups";
			this.cmbPatchGroups.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cmbPatchGroups.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbPatchGroups.Properties.Buttons"))))});
			this.cmbPatchGroups.Properties.PopupFormMinSize = new System.Drawing.Size(171, 40);
			this.cmbPatchGroups.Properties.PopupSizeable = true;
			this.cmbPatchGroups.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.cmbPatchGroups.StyleController = this.pnlApprovedProducts;
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkEnablePatchDeployment,
            this.lcRbAllMissingPatches,
            this.lcRbPatchGroup,
            this.lcCmbPatchGroups,
            this.lcBtnNewPatchGroup,
            this.lcChkPlusAllCriticalPatches,
            this.lcChkEnableServicePackDeployment,
            this.lcRbAllMissingServicePacks,
            this.lcRbServicePackGroup,
            this.lcLnkServicePackHelp,
            this.lcCmbServicePackGroups,
            this.lcBtnNewServicePackGroup,
            this.lcChkLimitServicePacks,
            this.lcNumLimitServicePacks,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.lcBtnEditPatchGroup,
            this.lcBtnEditServicePackGroup,
            this.emptySpaceItem3});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new System.Drawing.Size(550, 260);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lcChkEnablePatchDeployment
			// 
			this.lcChkEnablePatchDeployment.Control = this.chkEnablePatchDeployment;
			this.lcChkEnablePatchDeployment.Location = new System.Drawing.Point(0, 0);
			this.lcChkEnablePatchDeployment.Name = "lcChkEnablePatchDeployment";
			this.lcChkEnablePatchDeployment.Size = new System.Drawing.Size(550, 24);
			this.lcChkEnablePatchDeployment.TextSize = new System.Drawing.Size(0, 0);
			this.lcChkEnablePatchDeployment.TextVisible = false;
			// 
			// lcRbAllMissingPatches
			// 
			this.lcRbAllMissingPatches.Control = this.rbAllMissingPatches;
			this.lcRbAllMissingPatches.Location = new System.Drawing.Point(0, 24);
			this.lcRbAllMissingPatches.Name = "lcRbAllMissingPatches";
			this.lcRbAllMissingPatches.Size = new System.Drawing.Size(550, 24);
			this.lcRbAllMissingPatches.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbAllMissingPatches.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbAllMissingPatches.TextVisible = false;
			// 
			// lcRbPatchGroup
			// 
			this.lcRbPatchGroup.Control = this.rbPatchGroup;
			this.lcRbPatchGroup.Location = new System.Drawing.Point(0, 48);
			this.lcRbPatchGroup.Name = "lcRbPatchGroup";
			this.lcRbPatchGroup.Size = new System.Drawing.Size(550, 24);
			this.lcRbPatchGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbPatchGroup.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbPatchGroup.TextVisible = false;
			// 
			// lcCmbPatchGroups
			// 
			this.lcCmbPatchGroups.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcCmbPatchGroups.Control = this.cmbPatchGroups;
			resources.ApplyResources(this.lcCmbPatchGroups, "lcCmbPatchGroups");
			this.lcCmbPatchGroups.Location = new System.Drawing.Point(0, 72);
			this.lcCmbPatchGroups.Name = "lcCmbPatchGroups";
			this.lcCmbPatchGroups.Size = new System.Drawing.Size(212, 27);
			this.lcCmbPatchGroups.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcCmbPatchGroups.TextSize = new System.Drawing.Size(0, 0);
			this.lcCmbPatchGroups.TextVisible = false;
			// 
			// lcBtnNewPatchGroup
			// 
			this.lcBtnNewPatchGroup.Control = this.btnNewPatchGroup;
			this.lcBtnNewPatchGroup.Location = new System.Drawing.Point(291, 72);
			this.lcBtnNewPatchGroup.Name = "lcBtnNewPatchGroup";
			this.lcBtnNewPatchGroup.Size = new System.Drawing.Size(79, 27);
			this.lcBtnNewPatchGroup.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnNewPatchGroup.TextVisible = false;
			// 
			// lcChkPlusAllCriticalPatches
			// 
			this.lcChkPlusAllCriticalPatches.Control = this.chkPlusAllCriticalPatches;
			this.lcChkPlusAllCriticalPatches.Location = new System.Drawing.Point(0, 99);
			this.lcChkPlusAllCriticalPatches.Name = "lcChkPlusAllCriticalPatches";
			this.lcChkPlusAllCriticalPatches.Size = new System.Drawing.Size(550, 24);
			this.lcChkPlusAllCriticalPatches.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcChkPlusAllCriticalPatches.TextSize = new System.Drawing.Size(0, 0);
			this.lcChkPlusAllCriticalPatches.TextVisible = false;
			// 
			// lcChkEnableServicePackDeployment
			// 
			this.lcChkEnableServicePackDeployment.Control = this.chkEnableServicePackDeployment;
			this.lcChkEnableServicePackDeployment.Location = new System.Drawing.Point(0, 123);
			this.lcChkEnableServicePackDeployment.Name = "lcChkEnableServicePackDeployment";
			this.lcChkEnableServicePackDeployment.Size = new System.Drawing.Size(550, 24);
			this.lcChkEnableServicePackDeployment.TextSize = new System.Drawing.Size(0, 0);
			this.lcChkEnableServicePackDeployment.TextVisible = false;
			// 
			// lcRbAllMissingServicePacks
			// 
			this.lcRbAllMissingServicePacks.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcRbAllMissingServicePacks.Control = this.rbAllMissingServicePacks;
			this.lcRbAllMissingServicePacks.Location = new System.Drawing.Point(0, 147);
			this.lcRbAllMissingServicePacks.Name = "lcRbAllMissingServicePacks";
			this.lcRbAllMissingServicePacks.Size = new System.Drawing.Size(216, 24);
			this.lcRbAllMissingServicePacks.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbAllMissingServicePacks.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbAllMissingServicePacks.TextVisible = false;
			// 
			// lcRbServicePackGroup
			// 
			this.lcRbServicePackGroup.Control = this.rbServicePackGroup;
			this.lcRbServicePackGroup.Location = new System.Drawing.Point(0, 171);
			this.lcRbServicePackGroup.Name = "lcRbServicePackGroup";
			this.lcRbServicePackGroup.Size = new System.Drawing.Size(550, 24);
			this.lcRbServicePackGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcRbServicePackGroup.TextSize = new System.Drawing.Size(0, 0);
			this.lcRbServicePackGroup.TextVisible = false;
			// 
			// lcLnkServicePackHelp
			// 
			this.lcLnkServicePackHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcLnkServicePackHelp.Control = this.lnkServicePackHelp;
			this.lcLnkServicePackHelp.Location = new System.Drawing.Point(216, 147);
			this.lcLnkServicePackHelp.MaxSize = new System.Drawing.Size(204, 24);
			this.lcLnkServicePackHelp.MinSize = new System.Drawing.Size(79, 24);
			this.lcLnkServicePackHelp.Name = "lcLnkServicePackHelp";
			this.lcLnkServicePackHelp.Size = new System.Drawing.Size(334, 24);
			this.lcLnkServicePackHelp.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lcLnkServicePackHelp.TextSize = new System.Drawing.Size(0, 0);
			this.lcLnkServicePackHelp.TextVisible = false;
			// 
			// lcCmbServicePackGroups
			// 
			this.lcCmbServicePackGroups.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcCmbServicePackGroups.Control = this.cmbServicePackGroups;
			resources.ApplyResources(this.lcCmbServicePackGroups, "lcCmbServicePackGroups");
			this.lcCmbServicePackGroups.Location = new System.Drawing.Point(0, 195);
			this.lcCmbServicePackGroups.Name = "lcCmbServicePackGroups";
			this.lcCmbServicePackGroups.Size = new System.Drawing.Size(189, 27);
			this.lcCmbServicePackGroups.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcCmbServicePackGroups.TextSize = new System.Drawing.Size(0, 0);
			this.lcCmbServicePackGroups.TextVisible = false;
			// 
			// lcBtnNewServicePackGroup
			// 
			this.lcBtnNewServicePackGroup.Control = this.btnNewServicePackGroup;
			this.lcBtnNewServicePackGroup.Location = new System.Drawing.Point(268, 195);
			this.lcBtnNewServicePackGroup.Name = "lcBtnNewServicePackGroup";
			this.lcBtnNewServicePackGroup.Size = new System.Drawing.Size(79, 27);
			this.lcBtnNewServicePackGroup.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnNewServicePackGroup.TextVisible = false;
			// 
			// lcChkLimitServicePacks
			// 
			this.lcChkLimitServicePacks.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcChkLimitServicePacks.Control = this.chkLimitServicePacks;
			this.lcChkLimitServicePacks.Location = new System.Drawing.Point(0, 222);
			this.lcChkLimitServicePacks.Name = "lcChkLimitServicePacks";
			this.lcChkLimitServicePacks.Size = new System.Drawing.Size(171, 24);
			this.lcChkLimitServicePacks.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			this.lcChkLimitServicePacks.TextSize = new System.Drawing.Size(0, 0);
			this.lcChkLimitServicePacks.TextVisible = false;
			// 
			// lcNumLimitServicePacks
			// 
			this.lcNumLimitServicePacks.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcNumLimitServicePacks.Control = this.numLimitServicePacks;
			this.lcNumLimitServicePacks.Location = new System.Drawing.Point(171, 222);
			this.lcNumLimitServicePacks.MaxSize = new System.Drawing.Size(100, 24);
			this.lcNumLimitServicePacks.MinSize = new System.Drawing.Size(100, 24);
			this.lcNumLimitServicePacks.Name = "lcNumLimitServicePacks";
			this.lcNumLimitServicePacks.Size = new System.Drawing.Size(379, 24);
			this.lcNumLimitServicePacks.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lcNumLimitServicePacks.TextSize = new System.Drawing.Size(0, 0);
			this.lcNumLimitServicePacks.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.BestFitWeight = 1000;
			this.emptySpaceItem1.Location = new System.Drawing.Point(370, 72);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(180, 27);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.BestFitWeight = 1000;
			this.emptySpaceItem2.Location = new System.Drawing.Point(347, 195);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(203, 27);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lcBtnEditPatchGroup
			// 
			this.lcBtnEditPatchGroup.Control = this.btnEditPatchGroup;
			this.lcBtnEditPatchGroup.Location = new System.Drawing.Point(212, 72);
			this.lcBtnEditPatchGroup.Name = "lcBtnEditPatchGroup";
			this.lcBtnEditPatchGroup.Size = new System.Drawing.Size(79, 27);
			this.lcBtnEditPatchGroup.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnEditPatchGroup.TextVisible = false;
			// 
			// lcBtnEditServicePackGroup
			// 
			this.lcBtnEditServicePackGroup.Control = this.btnEditServicePackGroup;
			this.lcBtnEditServicePackGroup.Location = new System.Drawing.Point(189, 195);
			this.lcBtnEditServicePackGroup.Name = "lcBtnEditServicePackGroup";
			this.lcBtnEditServicePackGroup.Size = new System.Drawing.Size(79, 27);
			this.lcBtnEditServicePackGroup.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnEditServicePackGroup.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point(0, 246);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(550, 14);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// EditApprovedProducts
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlApprovedProducts);
			this.Name = "EditApprovedProducts";
			((System.ComponentModel.ISupportInitialize)(this.chkEnablePatchDeployment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlApprovedProducts)).EndInit();
			this.pnlApprovedProducts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numLimitServicePacks.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEnableServicePackDeployment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkLimitServicePacks.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbAllMissingServicePacks.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbServicePackGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lnkServicePackHelp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbServicePackGroups.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPlusAllCriticalPatches.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbAllMissingPatches.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbPatchGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbPatchGroups.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChkEnablePatchDeployment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbAllMissingPatches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbPatchGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCmbPatchGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnNewPatchGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChkPlusAllCriticalPatches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChkEnableServicePackDeployment)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbAllMissingServicePacks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRbServicePackGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLnkServicePackHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCmbServicePackGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnNewServicePackGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcChkLimitServicePacks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcNumLimitServicePacks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnEditPatchGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnEditServicePackGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion Component Designer generated code

        private MELRERO.UI.UserControls.STCheckBox chkEnablePatchDeployment;
        private MELRERO.UI.UserControls.STSimpleButton btnEditPatchGroup;
        private MELRERO.UI.UserControls.STSimpleButton btnNewPatchGroup;
        private MELRERO.UI.UserControls.STCheckBox chkPlusAllCriticalPatches;
        private MELRERO.UI.UserControls.STRadioButton rbAllMissingPatches;
        private MELRERO.UI.UserControls.STRadioButton rbPatchGroup;
        private MELRERO.UI.UserControls.STCheckBox chkEnableServicePackDeployment;
        private MELRERO.UI.UserControls.STLinkLabel lnkServicePackHelp;
        private MELRERO.UI.UserControls.STRadioButton rbAllMissingServicePacks;
        private MELRERO.UI.UserControls.STCheckBox chkLimitServicePacks;
        private MELRERO.UI.UserControls.STSimpleButton btnEditServicePackGroup;
        private MELRERO.UI.UserControls.STNumericUpDown numLimitServicePacks;
        private MELRERO.UI.UserControls.STSimpleButton btnNewServicePackGroup;
        private MELRERO.UI.UserControls.STRadioButton rbServicePackGroup;
        private MELRERO.UI.UserControls.STComboBox cmbPatchGroups;
        private MELRERO.UI.UserControls.STComboBox cmbServicePackGroups;
        private MELRERO.UI.UserControls.STLayoutControl pnlApprovedProducts;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnablePatchDeployment;
        private DevExpress.XtraLayout.LayoutControlItem lcRbAllMissingPatches;
        private DevExpress.XtraLayout.LayoutControlItem lcRbPatchGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbPatchGroups;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnNewPatchGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnEditPatchGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcChkPlusAllCriticalPatches;
        private DevExpress.XtraLayout.LayoutControlItem lcChkEnableServicePackDeployment;
        private DevExpress.XtraLayout.LayoutControlItem lcRbAllMissingServicePacks;
        private DevExpress.XtraLayout.LayoutControlItem lcRbServicePackGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkServicePackHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbServicePackGroups;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnNewServicePackGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnEditServicePackGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcChkLimitServicePacks;
        private DevExpress.XtraLayout.LayoutControlItem lcNumLimitServicePacks;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    }
}
