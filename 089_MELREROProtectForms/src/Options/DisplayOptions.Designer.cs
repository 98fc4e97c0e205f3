namespace MELRERO.Protect.Forms.Options
{
    partial class DisplayOptions
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayOptions));
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.grpGeneralDisplay = new MELRERO.UI.UserControls.STLayoutControl();
            this.tglCompactMode = new DevExpress.XtraEditors.ToggleSwitch();
            this.lnkDownloadHelpInstructions = new MELRERO.UI.UserControls.STLinkLabel();
            this.btnVectorPalette = new MELRERO.UI.UserControls.STSimpleButton();
            this.numRecentErrors = new MELRERO.UI.UserControls.STNumericUpDown();
            this.stLabel1 = new MELRERO.UI.UserControls.STLabel();
            this.cmbDefaultMain = new MELRERO.UI.UserControls.STComboBox();
            this.cmbDefaultNavigator = new MELRERO.UI.UserControls.STComboBox();
            this.cmbSkin = new MELRERO.UI.UserControls.STImageComboBox();
            this.cmbLanguage = new MELRERO.UI.UserControls.STComboBox();
            this.cmbDefaultPatchLanguage = new MELRERO.UI.UserControls.STComboBox();
            this.lblResults = new MELRERO.UI.UserControls.STLabel();
            this.lblLanguage = new MELRERO.UI.UserControls.STLabel();
            this.cmbHelpTopics = new MELRERO.UI.UserControls.STComboBox();
            this.chkShowPatchInformationalItems = new MELRERO.UI.UserControls.STCheckBox();
            this.chkShowNewsFeedColumn = new MELRERO.UI.UserControls.STCheckBox();
            this.chkMyScansOnly = new MELRERO.UI.UserControls.STCheckBox();
            this.chkPatchViewServicePacks = new MELRERO.UI.UserControls.STCheckBox();
            this.numRecentItemsLast = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkShowPatchMissingProductLevelItems = new MELRERO.UI.UserControls.STCheckBox();
            this.grpDisplay = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumRecentItemsLast = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkMyScansOnly = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkShowNewsFeedColumn = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkShowPatchInformationalItems = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkPatchViewServicePacks = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblLanguage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbLanguage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbHelpTopics = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbDefaultPatchLanguage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbSkin = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpMainDefaults = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcCmbDefaultNavigator = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcStLabel1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbDefaultMain = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumRecentErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnVectorPalette = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLnkDownloadHelpInstructions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTglCompactMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkShowPatchMissingProductLevelItems = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.grpGeneralDisplay)).BeginInit();
            this.grpGeneralDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tglCompactMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkDownloadHelpInstructions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecentErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultMain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultNavigator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSkin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultPatchLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbHelpTopics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPatchInformationalItems.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNewsFeedColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMyScansOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPatchViewServicePacks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecentItemsLast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPatchMissingProductLevelItems.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumRecentItemsLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMyScansOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkShowNewsFeedColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkShowPatchInformationalItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkPatchViewServicePacks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbHelpTopics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultPatchLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbSkin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMainDefaults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultNavigator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumRecentErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnVectorPalette)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkDownloadHelpInstructions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTglCompactMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkShowPatchMissingProductLevelItems)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.grpGeneralDisplay;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpDisplayClick);
            // 
            // grpGeneralDisplay
            // 
            this.grpGeneralDisplay.AllowCustomization = false;
            this.grpGeneralDisplay.Controls.Add(this.tglCompactMode);
            this.grpGeneralDisplay.Controls.Add(this.lnkDownloadHelpInstructions);
            this.grpGeneralDisplay.Controls.Add(this.btnVectorPalette);
            this.grpGeneralDisplay.Controls.Add(this.numRecentErrors);
            this.grpGeneralDisplay.Controls.Add(this.stLabel1);
            this.grpGeneralDisplay.Controls.Add(this.cmbDefaultMain);
            this.grpGeneralDisplay.Controls.Add(this.cmbDefaultNavigator);
            this.grpGeneralDisplay.Controls.Add(this.cmbSkin);
            this.grpGeneralDisplay.Controls.Add(this.btnHelp);
            this.grpGeneralDisplay.Controls.Add(this.cmbLanguage);
            this.grpGeneralDisplay.Controls.Add(this.cmbDefaultPatchLanguage);
            this.grpGeneralDisplay.Controls.Add(this.lblResults);
            this.grpGeneralDisplay.Controls.Add(this.lblLanguage);
            this.grpGeneralDisplay.Controls.Add(this.cmbHelpTopics);
            this.grpGeneralDisplay.Controls.Add(this.chkShowPatchInformationalItems);
            this.grpGeneralDisplay.Controls.Add(this.chkShowNewsFeedColumn);
            this.grpGeneralDisplay.Controls.Add(this.chkMyScansOnly);
            this.grpGeneralDisplay.Controls.Add(this.chkPatchViewServicePacks);
            this.grpGeneralDisplay.Controls.Add(this.numRecentItemsLast);
            this.grpGeneralDisplay.Controls.Add(this.chkShowPatchMissingProductLevelItems);
            resources.ApplyResources(this.grpGeneralDisplay, "grpGeneralDisplay");
            this.grpGeneralDisplay.Name = "grpGeneralDisplay";
            this.grpGeneralDisplay.Root = this.grpDisplay;
            // 
            // tglCompactMode
            // 
            this.tglCompactMode.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.tglCompactMode, "tglCompactMode");
            this.tglCompactMode.Name = "tglCompactMode";
            this.tglCompactMode.Properties.OffText = resources.GetString("tglCompactMode.Properties.OffText");
            this.tglCompactMode.Properties.OnText = resources.GetString("tglCompactMode.Properties.OnText");
            this.tglCompactMode.StyleController = this.grpGeneralDisplay;
            // 
            // lnkDownloadHelpInstructions
            // 
            this.lnkDownloadHelpInstructions.CausesValidation = false;
            resources.ApplyResources(this.lnkDownloadHelpInstructions, "lnkDownloadHelpInstructions");
            this.lnkDownloadHelpInstructions.Name = "lnkDownloadHelpInstructions";
            this.lnkDownloadHelpInstructions.Properties.ReadOnly = true;
            this.lnkDownloadHelpInstructions.StyleController = this.grpGeneralDisplay;
            this.lnkDownloadHelpInstructions.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.LocalHelpDownloadInstructionsOpenLink);
            // 
            // btnVectorPalette
            // 
            this.btnVectorPalette.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnVectorPalette, "btnVectorPalette");
            this.btnVectorPalette.Name = "btnVectorPalette";
            this.btnVectorPalette.StyleController = this.grpGeneralDisplay;
            this.btnVectorPalette.Click += new System.EventHandler(this.BtnVectorPaletteClick);
            // 
            // numRecentErrors
            // 
            resources.ApplyResources(this.numRecentErrors, "numRecentErrors");
            this.numRecentErrors.Name = "numRecentErrors";
            this.numRecentErrors.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numRecentErrors.Properties.IsFloatValue = false;
            this.numRecentErrors.Properties.Mask.EditMask = resources.GetString("numRecentErrors.Properties.Mask.EditMask");
            this.numRecentErrors.Properties.MaxValue = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numRecentErrors.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRecentErrors.StyleController = this.grpGeneralDisplay;
            this.numRecentErrors.Value = 14D;
            // 
            // stLabel1
            // 
            resources.ApplyResources(this.stLabel1, "stLabel1");
            this.stLabel1.Name = "stLabel1";
            this.stLabel1.StyleController = this.grpGeneralDisplay;
            // 
            // cmbDefaultMain
            // 
            resources.ApplyResources(this.cmbDefaultMain, "cmbDefaultMain");
            this.cmbDefaultMain.Name = "cmbDefaultMain";
            this.cmbDefaultMain.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbDefaultMain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDefaultMain.Properties.Buttons")))),
            });
            this.cmbDefaultMain.Properties.PopupSizeable = true;
            this.cmbDefaultMain.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDefaultMain.StyleController = this.grpGeneralDisplay;
            // 
            // cmbDefaultNavigator
            // 
            resources.ApplyResources(this.cmbDefaultNavigator, "cmbDefaultNavigator");
            this.cmbDefaultNavigator.Name = "cmbDefaultNavigator";
            this.cmbDefaultNavigator.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbDefaultNavigator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDefaultNavigator.Properties.Buttons")))),
            });
            this.cmbDefaultNavigator.Properties.PopupSizeable = true;
            this.cmbDefaultNavigator.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDefaultNavigator.StyleController = this.grpGeneralDisplay;
            // 
            // cmbSkin
            // 
            resources.ApplyResources(this.cmbSkin, "cmbSkin");
            this.cmbSkin.Name = "cmbSkin";
            this.cmbSkin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbSkin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbSkin.Properties.Buttons")))),
            });
            this.cmbSkin.Properties.DropDownRows = 20;
            this.cmbSkin.Properties.PopupSizeable = true;
            this.cmbSkin.StyleController = this.grpGeneralDisplay;
            // 
            // cmbLanguage
            // 
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbLanguage.Properties.Buttons")))),
            });
            this.cmbLanguage.Properties.PopupFormMinSize = new System.Drawing.Size(400, 40);
            this.cmbLanguage.Properties.PopupSizeable = true;
            this.cmbLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbLanguage.StyleController = this.grpGeneralDisplay;
            // 
            // cmbDefaultPatchLanguage
            // 
            resources.ApplyResources(this.cmbDefaultPatchLanguage, "cmbDefaultPatchLanguage");
            this.cmbDefaultPatchLanguage.Name = "cmbDefaultPatchLanguage";
            this.cmbDefaultPatchLanguage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbDefaultPatchLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDefaultPatchLanguage.Properties.Buttons")))),
            });
            this.cmbDefaultPatchLanguage.Properties.PopupFormMinSize = new System.Drawing.Size(250, 40);
            this.cmbDefaultPatchLanguage.Properties.PopupSizeable = true;
            this.cmbDefaultPatchLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDefaultPatchLanguage.StyleController = this.grpGeneralDisplay;
            // 
            // lblResults
            // 
            this.lblResults.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblResults.Appearance.FontStyleDelta")));
            this.lblResults.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblResults, "lblResults");
            this.lblResults.Name = "lblResults";
            this.lblResults.StyleController = this.grpGeneralDisplay;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblLanguage.Appearance.FontStyleDelta")));
            this.lblLanguage.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.StyleController = this.grpGeneralDisplay;
            // 
            // cmbHelpTopics
            // 
            resources.ApplyResources(this.cmbHelpTopics, "cmbHelpTopics");
            this.cmbHelpTopics.Name = "cmbHelpTopics";
            this.cmbHelpTopics.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbHelpTopics.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbHelpTopics.Properties.Buttons")))),
            });
            this.cmbHelpTopics.Properties.PopupFormMinSize = new System.Drawing.Size(150, 40);
            this.cmbHelpTopics.Properties.PopupSizeable = true;
            this.cmbHelpTopics.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbHelpTopics.StyleController = this.grpGeneralDisplay;
            // 
            // chkShowPatchInformationalItems
            // 
            this.chkShowPatchInformationalItems.AutoSizeInLayoutControl = true;
            this.chkShowPatchInformationalItems.CausesValidation = false;
            resources.ApplyResources(this.chkShowPatchInformationalItems, "chkShowPatchInformationalItems");
            this.chkShowPatchInformationalItems.Name = "chkShowPatchInformationalItems";
            this.chkShowPatchInformationalItems.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkShowPatchInformationalItems.Properties.Caption = resources.GetString("chkShowPatchInformationalItems.Properties.Caption");
            this.chkShowPatchInformationalItems.StyleController = this.grpGeneralDisplay;
            // 
            // chkShowNewsFeedColumn
            // 
            this.chkShowNewsFeedColumn.AutoSizeInLayoutControl = true;
            this.chkShowNewsFeedColumn.CausesValidation = false;
            resources.ApplyResources(this.chkShowNewsFeedColumn, "chkShowNewsFeedColumn");
            this.chkShowNewsFeedColumn.Name = "chkShowNewsFeedColumn";
            this.chkShowNewsFeedColumn.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkShowNewsFeedColumn.Properties.Caption = resources.GetString("chkShowNewsFeedColumn.Properties.Caption");
            this.chkShowNewsFeedColumn.StyleController = this.grpGeneralDisplay;
            // 
            // chkMyScansOnly
            // 
            this.chkMyScansOnly.AutoSizeInLayoutControl = true;
            this.chkMyScansOnly.CausesValidation = false;
            resources.ApplyResources(this.chkMyScansOnly, "chkMyScansOnly");
            this.chkMyScansOnly.Name = "chkMyScansOnly";
            this.chkMyScansOnly.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkMyScansOnly.Properties.Caption = resources.GetString("chkMyScansOnly.Properties.Caption");
            this.chkMyScansOnly.StyleController = this.grpGeneralDisplay;
            // 
            // chkPatchViewServicePacks
            // 
            this.chkPatchViewServicePacks.AutoSizeInLayoutControl = true;
            this.chkPatchViewServicePacks.CausesValidation = false;
            resources.ApplyResources(this.chkPatchViewServicePacks, "chkPatchViewServicePacks");
            this.chkPatchViewServicePacks.Name = "chkPatchViewServicePacks";
            this.chkPatchViewServicePacks.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkPatchViewServicePacks.Properties.Caption = resources.GetString("chkPatchViewServicePacks.Properties.Caption");
            this.chkPatchViewServicePacks.StyleController = this.grpGeneralDisplay;
            // 
            // numRecentItemsLast
            // 
            resources.ApplyResources(this.numRecentItemsLast, "numRecentItemsLast");
            this.numRecentItemsLast.Name = "numRecentItemsLast";
            this.numRecentItemsLast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numRecentItemsLast.Properties.Mask.EditMask = resources.GetString("numRecentItemsLast.Properties.Mask.EditMask");
            this.numRecentItemsLast.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numRecentItemsLast.Properties.Mask.UseMaskAsDisplayFormat")));
            this.numRecentItemsLast.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numRecentItemsLast.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRecentItemsLast.StyleController = this.grpGeneralDisplay;
            this.numRecentItemsLast.Value = 200D;
            // 
            // chkShowPatchMissingProductLevelItems
            // 
            this.chkShowPatchMissingProductLevelItems.AutoSizeInLayoutControl = true;
            this.chkShowPatchMissingProductLevelItems.CausesValidation = false;
            resources.ApplyResources(this.chkShowPatchMissingProductLevelItems, "chkShowPatchMissingProductLevelItems");
            this.chkShowPatchMissingProductLevelItems.Name = "chkShowPatchMissingProductLevelItems";
            this.chkShowPatchMissingProductLevelItems.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkShowPatchMissingProductLevelItems.Properties.Caption = resources.GetString("chkShowPatchMissingProductLevelItems.Properties.Caption");
            this.chkShowPatchMissingProductLevelItems.StyleController = this.grpGeneralDisplay;
            // 
            // grpDisplay
            // 
            this.grpDisplay.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpDisplay.AppearanceGroup.FontStyleDelta")));
            this.grpDisplay.AppearanceGroup.Options.UseFont = true;
            resources.ApplyResources(this.grpDisplay, "grpDisplay");
            this.grpDisplay.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpDisplay.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblResults,
            this.lcNumRecentItemsLast,
            this.lcChkMyScansOnly,
            this.lcChkShowNewsFeedColumn,
            this.lcChkShowPatchInformationalItems,
            this.lcChkPatchViewServicePacks,
            this.lcLblLanguage,
            this.lcCmbLanguage,
            this.lcCmbHelpTopics,
            this.lcCmbDefaultPatchLanguage,
            this.lcBtnHelp,
            this.lcCmbSkin,
            this.grpMainDefaults,
            this.lcBtnVectorPalette,
            this.lcLnkDownloadHelpInstructions,
            this.lcTglCompactMode,
            this.lcChkShowPatchMissingProductLevelItems});
            this.grpDisplay.Name = "grpDisplay";
            this.grpDisplay.Size = new System.Drawing.Size(501, 570);
            // 
            // lcLblResults
            // 
            this.lcLblResults.Control = this.lblResults;
            this.lcLblResults.Location = new System.Drawing.Point(0, 0);
            this.lcLblResults.Name = "lcLblResults";
            this.lcLblResults.Size = new System.Drawing.Size(241, 17);
            this.lcLblResults.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblResults.TextVisible = false;
            // 
            // lcNumRecentItemsLast
            // 
            this.lcNumRecentItemsLast.Control = this.numRecentItemsLast;
            this.lcNumRecentItemsLast.Location = new System.Drawing.Point(0, 17);
            this.lcNumRecentItemsLast.Name = "lcNumRecentItemsLast";
            this.lcNumRecentItemsLast.Size = new System.Drawing.Size(241, 24);
            resources.ApplyResources(this.lcNumRecentItemsLast, "lcNumRecentItemsLast");
            this.lcNumRecentItemsLast.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcNumRecentItemsLast.TextSize = new System.Drawing.Size(132, 13);
            this.lcNumRecentItemsLast.TextToControlDistance = 5;
            // 
            // lcChkMyScansOnly
            // 
            this.lcChkMyScansOnly.Control = this.chkMyScansOnly;
            this.lcChkMyScansOnly.Location = new System.Drawing.Point(0, 41);
            this.lcChkMyScansOnly.Name = "lcChkMyScansOnly";
            this.lcChkMyScansOnly.Size = new System.Drawing.Size(241, 24);
            this.lcChkMyScansOnly.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkMyScansOnly.TextVisible = false;
            // 
            // lcChkShowNewsFeedColumn
            // 
            this.lcChkShowNewsFeedColumn.Control = this.chkShowNewsFeedColumn;
            this.lcChkShowNewsFeedColumn.Location = new System.Drawing.Point(0, 65);
            this.lcChkShowNewsFeedColumn.Name = "lcChkShowNewsFeedColumn";
            this.lcChkShowNewsFeedColumn.Size = new System.Drawing.Size(241, 24);
            this.lcChkShowNewsFeedColumn.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkShowNewsFeedColumn.TextVisible = false;
            // 
            // lcChkShowPatchInformationalItems
            // 
            this.lcChkShowPatchInformationalItems.Control = this.chkShowPatchInformationalItems;
            this.lcChkShowPatchInformationalItems.Location = new System.Drawing.Point(0, 89);
            this.lcChkShowPatchInformationalItems.Name = "lcChkShowPatchInformationalItems";
            this.lcChkShowPatchInformationalItems.Size = new System.Drawing.Size(483, 24);
            this.lcChkShowPatchInformationalItems.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkShowPatchInformationalItems.TextVisible = false;
            // 
            // lcChkPatchViewServicePacks
            // 
            this.lcChkPatchViewServicePacks.Control = this.chkPatchViewServicePacks;
            this.lcChkPatchViewServicePacks.Location = new System.Drawing.Point(0, 137);
            this.lcChkPatchViewServicePacks.Name = "lcChkPatchViewServicePacks";
            this.lcChkPatchViewServicePacks.Size = new System.Drawing.Size(483, 24);
            this.lcChkPatchViewServicePacks.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkPatchViewServicePacks.TextVisible = false;
            // 
            // lcLblLanguage
            // 
            this.lcLblLanguage.Control = this.lblLanguage;
            this.lcLblLanguage.Location = new System.Drawing.Point(0, 223);
            this.lcLblLanguage.Name = "lcLblLanguage";
            this.lcLblLanguage.Size = new System.Drawing.Size(483, 17);
            this.lcLblLanguage.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblLanguage.TextVisible = false;
            // 
            // lcCmbLanguage
            // 
            this.lcCmbLanguage.Control = this.cmbLanguage;
            this.lcCmbLanguage.Location = new System.Drawing.Point(0, 240);
            this.lcCmbLanguage.Name = "lcCmbLanguage";
            this.lcCmbLanguage.Size = new System.Drawing.Size(483, 24);
            this.lcCmbLanguage.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbLanguage.TextVisible = false;
            // 
            // lcCmbHelpTopics
            // 
            this.lcCmbHelpTopics.Control = this.cmbHelpTopics;
            this.lcCmbHelpTopics.Location = new System.Drawing.Point(0, 264);
            this.lcCmbHelpTopics.Name = "lcCmbHelpTopics";
            this.lcCmbHelpTopics.Size = new System.Drawing.Size(211, 40);
            resources.ApplyResources(this.lcCmbHelpTopics, "lcCmbHelpTopics");
            this.lcCmbHelpTopics.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbHelpTopics.TextSize = new System.Drawing.Size(207, 13);
            // 
            // lcCmbDefaultPatchLanguage
            // 
            this.lcCmbDefaultPatchLanguage.Control = this.cmbDefaultPatchLanguage;
            this.lcCmbDefaultPatchLanguage.Location = new System.Drawing.Point(0, 304);
            this.lcCmbDefaultPatchLanguage.Name = "lcCmbDefaultPatchLanguage";
            this.lcCmbDefaultPatchLanguage.Size = new System.Drawing.Size(483, 40);
            resources.ApplyResources(this.lcCmbDefaultPatchLanguage, "lcCmbDefaultPatchLanguage");
            this.lcCmbDefaultPatchLanguage.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbDefaultPatchLanguage.TextSize = new System.Drawing.Size(207, 13);
            // 
            // lcBtnHelp
            // 
            this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcBtnHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
            this.lcBtnHelp.Location = new System.Drawing.Point(241, 0);
            this.lcBtnHelp.Name = "lcBtnHelp";
            this.lcBtnHelp.Size = new System.Drawing.Size(242, 89);
            this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnHelp.TextVisible = false;
            // 
            // lcCmbSkin
            // 
            this.lcCmbSkin.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcCmbSkin.AppearanceItemCaption.FontStyleDelta")));
            this.lcCmbSkin.AppearanceItemCaption.Options.UseFont = true;
            this.lcCmbSkin.Control = this.cmbSkin;
            this.lcCmbSkin.Location = new System.Drawing.Point(0, 183);
            this.lcCmbSkin.Name = "lcCmbSkin";
            this.lcCmbSkin.Size = new System.Drawing.Size(304, 40);
            resources.ApplyResources(this.lcCmbSkin, "lcCmbSkin");
            this.lcCmbSkin.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbSkin.TextSize = new System.Drawing.Size(207, 13);
            // 
            // grpMainDefaults
            // 
            resources.ApplyResources(this.grpMainDefaults, "grpMainDefaults");
            this.grpMainDefaults.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCmbDefaultNavigator,
            this.lcStLabel1,
            this.lcCmbDefaultMain,
            this.lcNumRecentErrors});
            this.grpMainDefaults.Location = new System.Drawing.Point(0, 344);
            this.grpMainDefaults.Name = "grpMainDefaults";
            this.grpMainDefaults.Size = new System.Drawing.Size(483, 186);
            // 
            // lcCmbDefaultNavigator
            // 
            this.lcCmbDefaultNavigator.Control = this.cmbDefaultNavigator;
            this.lcCmbDefaultNavigator.Location = new System.Drawing.Point(0, 17);
            this.lcCmbDefaultNavigator.Name = "lcCmbDefaultNavigator";
            this.lcCmbDefaultNavigator.Size = new System.Drawing.Size(459, 42);
            resources.ApplyResources(this.lcCmbDefaultNavigator, "lcCmbDefaultNavigator");
            this.lcCmbDefaultNavigator.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcCmbDefaultNavigator.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbDefaultNavigator.TextSize = new System.Drawing.Size(47, 13);
            this.lcCmbDefaultNavigator.TextToControlDistance = 5;
            // 
            // lcStLabel1
            // 
            this.lcStLabel1.Control = this.stLabel1;
            this.lcStLabel1.Location = new System.Drawing.Point(0, 0);
            this.lcStLabel1.Name = "lcStLabel1";
            this.lcStLabel1.Size = new System.Drawing.Size(459, 17);
            this.lcStLabel1.TextSize = new System.Drawing.Size(0, 0);
            this.lcStLabel1.TextVisible = false;
            // 
            // lcCmbDefaultMain
            // 
            this.lcCmbDefaultMain.Control = this.cmbDefaultMain;
            this.lcCmbDefaultMain.Location = new System.Drawing.Point(0, 59);
            this.lcCmbDefaultMain.Name = "lcCmbDefaultMain";
            this.lcCmbDefaultMain.Size = new System.Drawing.Size(459, 42);
            resources.ApplyResources(this.lcCmbDefaultMain, "lcCmbDefaultMain");
            this.lcCmbDefaultMain.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcCmbDefaultMain.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcCmbDefaultMain.TextSize = new System.Drawing.Size(51, 13);
            this.lcCmbDefaultMain.TextToControlDistance = 5;
            // 
            // lcNumRecentErrors
            // 
            this.lcNumRecentErrors.Control = this.numRecentErrors;
            this.lcNumRecentErrors.Location = new System.Drawing.Point(0, 101);
            this.lcNumRecentErrors.Name = "lcNumRecentErrors";
            this.lcNumRecentErrors.Size = new System.Drawing.Size(459, 39);
            resources.ApplyResources(this.lcNumRecentErrors, "lcNumRecentErrors");
            this.lcNumRecentErrors.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcNumRecentErrors.TextSize = new System.Drawing.Size(136, 13);
            this.lcNumRecentErrors.TextToControlDistance = 5;
            // 
            // lcBtnVectorPalette
            // 
            this.lcBtnVectorPalette.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcBtnVectorPalette.Control = this.btnVectorPalette;
            resources.ApplyResources(this.lcBtnVectorPalette, "lcBtnVectorPalette");
            this.lcBtnVectorPalette.Location = new System.Drawing.Point(304, 183);
            this.lcBtnVectorPalette.Name = "lcBtnVectorPalette";
            this.lcBtnVectorPalette.Size = new System.Drawing.Size(179, 40);
            this.lcBtnVectorPalette.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcBtnVectorPalette.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnVectorPalette.TextVisible = false;
            // 
            // lcLnkDownloadHelpInstructions
            // 
            this.lcLnkDownloadHelpInstructions.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcLnkDownloadHelpInstructions.Control = this.lnkDownloadHelpInstructions;
            resources.ApplyResources(this.lcLnkDownloadHelpInstructions, "lcLnkDownloadHelpInstructions");
            this.lcLnkDownloadHelpInstructions.Location = new System.Drawing.Point(211, 264);
            this.lcLnkDownloadHelpInstructions.Name = "lcLnkDownloadHelpInstructions";
            this.lcLnkDownloadHelpInstructions.Size = new System.Drawing.Size(272, 40);
            this.lcLnkDownloadHelpInstructions.TextSize = new System.Drawing.Size(0, 0);
            this.lcLnkDownloadHelpInstructions.TextVisible = false;
            // 
            // lcTglCompactMode
            // 
            this.lcTglCompactMode.Control = this.tglCompactMode;
            this.lcTglCompactMode.Location = new System.Drawing.Point(0, 161);
            this.lcTglCompactMode.Name = "lcTglCompactMode";
            this.lcTglCompactMode.Size = new System.Drawing.Size(483, 22);
            this.lcTglCompactMode.TextSize = new System.Drawing.Size(0, 0);
            this.lcTglCompactMode.TextVisible = false;
            // 
            // lcChkShowPatchMissingProductLevelItems
            // 
            this.lcChkShowPatchMissingProductLevelItems.Control = this.chkShowPatchMissingProductLevelItems;
            resources.ApplyResources(this.lcChkShowPatchMissingProductLevelItems, "lcChkShowPatchMissingProductLevelItems");
            this.lcChkShowPatchMissingProductLevelItems.Location = new System.Drawing.Point(0, 113);
            this.lcChkShowPatchMissingProductLevelItems.Name = "lcChkShowPatchMissingProductLevelItems";
            this.lcChkShowPatchMissingProductLevelItems.Size = new System.Drawing.Size(483, 24);
            this.lcChkShowPatchMissingProductLevelItems.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkShowPatchMissingProductLevelItems.TextVisible = false;
            // 
            // DisplayOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpGeneralDisplay);
            this.Name = "DisplayOptions";
            ((System.ComponentModel.ISupportInitialize)(this.grpGeneralDisplay)).EndInit();
            this.grpGeneralDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tglCompactMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkDownloadHelpInstructions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecentErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultMain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultNavigator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSkin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefaultPatchLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbHelpTopics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPatchInformationalItems.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNewsFeedColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMyScansOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPatchViewServicePacks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRecentItemsLast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPatchMissingProductLevelItems.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumRecentItemsLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMyScansOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkShowNewsFeedColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkShowPatchInformationalItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkPatchViewServicePacks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbHelpTopics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultPatchLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbSkin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMainDefaults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultNavigator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDefaultMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumRecentErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnVectorPalette)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLnkDownloadHelpInstructions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTglCompactMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkShowPatchMissingProductLevelItems)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MELRERO.UI.UserControls.STCheckBox chkMyScansOnly;
        private MELRERO.UI.UserControls.STNumericUpDown numRecentItemsLast;
        private MELRERO.UI.UserControls.STCheckBox chkShowNewsFeedColumn;
        private MELRERO.UI.UserControls.STCheckBox chkShowPatchInformationalItems;
        private MELRERO.UI.UserControls.STLabel lblResults;
        private MELRERO.UI.UserControls.STLabel lblLanguage;
        private MELRERO.UI.UserControls.STComboBox cmbLanguage;
        private MELRERO.UI.UserControls.STComboBox cmbDefaultPatchLanguage;
        private MELRERO.UI.UserControls.STComboBox cmbHelpTopics;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private MELRERO.UI.UserControls.STCheckBox chkPatchViewServicePacks;
        private MELRERO.UI.UserControls.STLayoutControl grpGeneralDisplay;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpDisplay;
        private DevExpress.XtraLayout.LayoutControlItem lcLblResults;
        private DevExpress.XtraLayout.LayoutControlItem lcNumRecentItemsLast;
        private DevExpress.XtraLayout.LayoutControlItem lcChkMyScansOnly;
        private DevExpress.XtraLayout.LayoutControlItem lcChkShowNewsFeedColumn;
        private DevExpress.XtraLayout.LayoutControlItem lcChkShowPatchInformationalItems;
        private DevExpress.XtraLayout.LayoutControlItem lcChkPatchViewServicePacks;
        private DevExpress.XtraLayout.LayoutControlItem lcLblLanguage;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbLanguage;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbHelpTopics;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbDefaultPatchLanguage;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
        private MELRERO.UI.UserControls.STImageComboBox cmbSkin;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbSkin;
        private MELRERO.UI.UserControls.STLabel stLabel1;
        private MELRERO.UI.UserControls.STComboBox cmbDefaultMain;
        private MELRERO.UI.UserControls.STComboBox cmbDefaultNavigator;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpMainDefaults;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbDefaultNavigator;
        private DevExpress.XtraLayout.LayoutControlItem lcStLabel1;
        private DevExpress.XtraLayout.LayoutControlItem lcCmbDefaultMain;
        private MELRERO.UI.UserControls.STNumericUpDown numRecentErrors;
        private DevExpress.XtraLayout.LayoutControlItem lcNumRecentErrors;
        private MELRERO.UI.UserControls.STSimpleButton btnVectorPalette;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnVectorPalette;
        private UI.UserControls.STLinkLabel lnkDownloadHelpInstructions;
        private DevExpress.XtraLayout.LayoutControlItem lcLnkDownloadHelpInstructions;
        private DevExpress.XtraEditors.ToggleSwitch tglCompactMode;
        private DevExpress.XtraLayout.LayoutControlItem lcTglCompactMode;
        private MELRERO.UI.UserControls.STCheckBox chkShowPatchMissingProductLevelItems;
        private DevExpress.XtraLayout.LayoutControlItem lcChkShowPatchMissingProductLevelItems;
    }
}
