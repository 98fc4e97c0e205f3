using System.Diagnostics; namespace AM.Dialogs {
    partial class EdcalmeRioDlg {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdcalmeRioDlg));
            this.bnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlEdcalmeRioDlg = new DevExpress.XtraLayout.LayoutControl();
            this.bnOK = new DevExpress.XtraEditors.SimpleButton();
            this.tabScriptAndOptions = new DevExpress.XtraTab.XtraTabControl();
            this.tabScriptPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlTabScriptPage = new DevExpress.XtraLayout.LayoutControl();
            this.labelPowerShellDescription = new DevExpress.XtraEditors.LabelControl();
            this.vbscriptExplanationLabel = new DevExpress.XtraEditors.LabelControl();
            this.checkEditShowLineNumbers = new DevExpress.XtraEditors.CheckEdit();
            this.comboStartFunction = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblStartFunction = new DevExpress.XtraEditors.LabelControl();
            this.imageComboScriptType = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.bnImport = new DevExpress.XtraEditors.SimpleButton();
            this.bnExport = new DevExpress.XtraEditors.SimpleButton();
            this.richScript = new ICSharpCode.TextEditor.TextEditorControl();
            this.bnClear = new DevExpress.XtraEditors.SimpleButton();
            this.scriptTypeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroupScript = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcScriptLanguageLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcClearBtn = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcExportBtn = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcImportBtn = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLanguageCombo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcScript = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLineNumbers = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelStartFunc = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcComboStartFunc = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcVBScriptExplanation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelPowerShellDesc = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpaceEntryFuncCombo = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tabOptionsPage = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControlTabOptionsPage = new DevExpress.XtraLayout.LayoutControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lblSecondsBeforeTimeout = new DevExpress.XtraEditors.LabelControl();
            this.spinTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.cbComputerSystem = new DevExpress.XtraEditors.CheckEdit();
            this.chkWaitForLogon = new DevExpress.XtraEditors.CheckEdit();
            this.cbSessionSystem = new DevExpress.XtraEditors.CheckEdit();
            this.lblTiming = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cbSessionLoggedOn = new DevExpress.XtraEditors.CheckEdit();
            this.lblExecution = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroupScriptOptions = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcScriptSettingsLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLoggedOnUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLoggedOnUserDesc = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSessionSystemUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSessionSystemUserDesc = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCompSystemUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCompSystemUserDesc = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcScriptTimeSettingsLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcWaitForLogonToComplete = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTimeoutLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTimeoutInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcTimeout = new DevExpress.XtraLayout.LayoutControlItem();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroupConfigureScriptedRule = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcHeaderLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTab = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.importScriptDialog = new System.Windows.Forms.OpenFileDialog();
            this.exportScriptDialog = new System.Windows.Forms.SaveFileDialog();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.helpButton = new AM.Controls.HelpButton();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlEdcalmeRioDlg)).BeginInit();
            this.layoutControlEdcalmeRioDlg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabScriptAndOptions)).BeginInit();
            this.tabScriptAndOptions.SuspendLayout();
            this.tabScriptPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabScriptPage)).BeginInit();
            this.layoutControlTabScriptPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowLineNumbers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboStartFunction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboScriptType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptLanguageLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClearBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExportBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcImportBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLanguageCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLineNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelStartFunc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComboStartFunc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVBScriptExplanation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelPowerShellDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceEntryFuncCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.tabOptionsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabOptionsPage)).BeginInit();
            this.layoutControlTabOptionsPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbComputerSystem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWaitForLogon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSessionSystem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSessionLoggedOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupScriptOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptSettingsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLoggedOnUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLoggedOnUserDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSessionSystemUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSessionSystemUserDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompSystemUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompSystemUserDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptTimeSettingsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcWaitForLogonToComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimeoutLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimeoutInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupConfigureScriptedRule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHeaderLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // bnCancel
            // 
            resources.ApplyResources(this.bnCancel, "bnCancel");
            this.bnCancel.AutoWidthInLayoutControl = true;
            this.bnCancel.CausesValidation = false;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.StyleController = this.layoutControlEdcalmeRioDlg;
            // 
            // layoutControlEdcalmeRioDlg
            // 
            resources.ApplyResources(this.layoutControlEdcalmeRioDlg, "layoutControlEdcalmeRioDlg");
            this.layoutControlEdcalmeRioDlg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.layoutControlEdcalmeRioDlg.Controls.Add(this.helpButton);
            this.layoutControlEdcalmeRioDlg.Controls.Add(this.bnCancel);
            this.layoutControlEdcalmeRioDlg.Controls.Add(this.bnOK);
            this.layoutControlEdcalmeRioDlg.Controls.Add(this.tabScriptAndOptions);
            this.layoutControlEdcalmeRioDlg.Controls.Add(this.label1);
            this.layoutControlEdcalmeRioDlg.Name = "layoutControlEdcalmeRioDlg";
            this.layoutControlEdcalmeRioDlg.Root = this.layoutControlGroupConfigureScriptedRule;
            // 
            // bnOK
            // 
            resources.ApplyResources(this.bnOK, "bnOK");
            this.bnOK.AutoWidthInLayoutControl = true;
            this.bnOK.Name = "bnOK";
            this.bnOK.StyleController = this.layoutControlEdcalmeRioDlg;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // tabScriptAndOptions
            // 
            resources.ApplyResources(this.tabScriptAndOptions, "tabScriptAndOptions");
            this.tabScriptAndOptions.Name = "tabScriptAndOptions";
            this.tabScriptAndOptions.SelectedTabPage = this.tabScriptPage;
            this.tabScriptAndOptions.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabScriptPage,
            this.tabOptionsPage});
            this.tabScriptAndOptions.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabScriptOptions_SelectedPageChanging);
            // 
            // tabScriptPage
            // 
            this.tabScriptPage.Controls.Add(this.layoutControlTabScriptPage);
            this.tabScriptPage.Name = "tabScriptPage";
            resources.ApplyResources(this.tabScriptPage, "tabScriptPage");
            // 
            // layoutControlTabScriptPage
            // 
            resources.ApplyResources(this.layoutControlTabScriptPage, "layoutControlTabScriptPage");
            this.layoutControlTabScriptPage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.layoutControlTabScriptPage.Controls.Add(this.labelPowerShellDescription);
            this.layoutControlTabScriptPage.Controls.Add(this.vbscriptExplanationLabel);
            this.layoutControlTabScriptPage.Controls.Add(this.checkEditShowLineNumbers);
            this.layoutControlTabScriptPage.Controls.Add(this.comboStartFunction);
            this.layoutControlTabScriptPage.Controls.Add(this.lblStartFunction);
            this.layoutControlTabScriptPage.Controls.Add(this.imageComboScriptType);
            this.layoutControlTabScriptPage.Controls.Add(this.bnImport);
            this.layoutControlTabScriptPage.Controls.Add(this.bnExport);
            this.layoutControlTabScriptPage.Controls.Add(this.richScript);
            this.layoutControlTabScriptPage.Controls.Add(this.bnClear);
            this.layoutControlTabScriptPage.Controls.Add(this.scriptTypeLabelControl);
            this.layoutControlTabScriptPage.Name = "layoutControlTabScriptPage";
            this.layoutControlTabScriptPage.Root = this.layoutControlGroupScript;
            // 
            // labelPowerShellDescription
            // 
            this.labelPowerShellDescription.AllowHtmlString = true;
            resources.ApplyResources(this.labelPowerShellDescription, "labelPowerShellDescription");
            this.labelPowerShellDescription.CausesValidation = false;
            this.labelPowerShellDescription.Name = "labelPowerShellDescription";
            this.labelPowerShellDescription.StyleController = this.layoutControlTabScriptPage;
            // 
            // vbscriptExplanationLabel
            // 
            this.vbscriptExplanationLabel.AllowHtmlString = true;
            resources.ApplyResources(this.vbscriptExplanationLabel, "vbscriptExplanationLabel");
            this.vbscriptExplanationLabel.Name = "vbscriptExplanationLabel";
            this.vbscriptExplanationLabel.StyleController = this.layoutControlTabScriptPage;
            // 
            // checkEditShowLineNumbers
            // 
            resources.ApplyResources(this.checkEditShowLineNumbers, "checkEditShowLineNumbers");
            this.checkEditShowLineNumbers.Name = "checkEditShowLineNumbers";
            this.checkEditShowLineNumbers.Properties.Caption = resources.GetString("checkEditShowLineNumbers.Properties.Caption");
            this.checkEditShowLineNumbers.StyleController = this.layoutControlTabScriptPage;
            this.checkEditShowLineNumbers.CheckedChanged += new System.EventHandler(this.checkEditShowLineNumbers_CheckedChanged);
            // 
            // comboStartFunction
            // 
            resources.ApplyResources(this.comboStartFunction, "comboStartFunction");
            this.comboStartFunction.Name = "comboStartFunction";
            this.comboStartFunction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboStartFunction.Properties.Buttons")))) });
            this.comboStartFunction.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboStartFunction.StyleController = this.layoutControlTabScriptPage;
            // 
            // lblStartFunction
            // 
            resources.ApplyResources(this.lblStartFunction, "lblStartFunction");
            this.lblStartFunction.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblStartFunction.Appearance.Font")));
            this.lblStartFunction.Appearance.Options.UseFont = true;
            this.lblStartFunction.Appearance.Options.UseTextOptions = true;
            this.lblStartFunction.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblStartFunction.CausesValidation = false;
            this.lblStartFunction.Name = "lblStartFunction";
            this.lblStartFunction.StyleController = this.layoutControlTabScriptPage;
            // 
            // imageComboScriptType
            // 
            resources.ApplyResources(this.imageComboScriptType, "imageComboScriptType");
            this.imageComboScriptType.Name = "imageComboScriptType";
            this.imageComboScriptType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboScriptType.Properties.Buttons")))) });
            this.imageComboScriptType.StyleController = this.layoutControlTabScriptPage;
            this.imageComboScriptType.SelectedIndexChanged += new System.EventHandler(this.imageComboScriptType_SelectedIndexChanged);
            // 
            // bnImport
            // 
            resources.ApplyResources(this.bnImport, "bnImport");
            this.bnImport.AutoWidthInLayoutControl = true;
            this.bnImport.CausesValidation = false;
            this.bnImport.Name = "bnImport";
            this.bnImport.StyleController = this.layoutControlTabScriptPage;
            this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
            // 
            // bnExport
            // 
            resources.ApplyResources(this.bnExport, "bnExport");
            this.bnExport.AutoWidthInLayoutControl = true;
            this.bnExport.CausesValidation = false;
            this.bnExport.Name = "bnExport";
            this.bnExport.StyleController = this.layoutControlTabScriptPage;
            this.bnExport.Click += new System.EventHandler(this.bnExport_Click);
            // 
            // richScript
            // 
            resources.ApplyResources(this.richScript, "richScript");
            this.richScript.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.richScript.CausesValidation = false;
            this.richScript.IsReadOnly = false;
            this.richScript.Name = "richScript";
            this.richScript.ShowLineNumbers = false;
            this.richScript.ShowVRuler = false;
            this.richScript.TextChanged += new System.EventHandler(this.richScript_TextChanged);
            // 
            // bnClear
            // 
            resources.ApplyResources(this.bnClear, "bnClear");
            this.bnClear.AutoWidthInLayoutControl = true;
            this.bnClear.CausesValidation = false;
            this.bnClear.Name = "bnClear";
            this.bnClear.StyleController = this.layoutControlTabScriptPage;
            this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
            // 
            // scriptTypeLabelControl
            // 
            this.scriptTypeLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("scriptTypeLabelControl.Appearance.Font")));
            this.scriptTypeLabelControl.Appearance.Options.UseFont = true;
            this.scriptTypeLabelControl.Appearance.Options.UseTextOptions = true;
            this.scriptTypeLabelControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.scriptTypeLabelControl, "scriptTypeLabelControl");
            this.scriptTypeLabelControl.CausesValidation = false;
            this.scriptTypeLabelControl.Name = "scriptTypeLabelControl";
            this.scriptTypeLabelControl.StyleController = this.layoutControlTabScriptPage;
            // 
            // layoutControlGroupScript
            // 
            this.layoutControlGroupScript.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupScript.GroupBordersVisible = false;
            this.layoutControlGroupScript.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcScriptLanguageLabel,
            this.emptySpaceItem9,
            this.lcClearBtn,
            this.lcExportBtn,
            this.lcImportBtn,
            this.lcLanguageCombo,
            this.lcScript,
            this.lcLineNumbers,
            this.lcLabelStartFunc,
            this.lcComboStartFunc,
            this.lcVBScriptExplanation,
            this.lcLabelPowerShellDesc,
            this.lcEmptySpaceEntryFuncCombo,
            this.emptySpaceItem1});
            this.layoutControlGroupScript.Name = "layoutControlGroupScript";
            this.layoutControlGroupScript.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupScript.Size = new System.Drawing.Size(703, 469);
            this.layoutControlGroupScript.TextVisible = false;
            // 
            // lcScriptLanguageLabel
            // 
            this.lcScriptLanguageLabel.Control = this.scriptTypeLabelControl;
            this.lcScriptLanguageLabel.Location = new System.Drawing.Point(0, 0);
            this.lcScriptLanguageLabel.Name = "lcScriptLanguageLabel";
            this.lcScriptLanguageLabel.Size = new System.Drawing.Size(106, 27);
            resources.ApplyResources(this.lcScriptLanguageLabel, "lcScriptLanguageLabel");
            this.lcScriptLanguageLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcScriptLanguageLabel.TextVisible = false;
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.Location = new System.Drawing.Point(0, 416);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(683, 33);
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcClearBtn
            // 
            this.lcClearBtn.Control = this.bnClear;
            this.lcClearBtn.Location = new System.Drawing.Point(446, 0);
            this.lcClearBtn.Name = "lcClearBtn";
            this.lcClearBtn.Size = new System.Drawing.Size(79, 27);
            this.lcClearBtn.TextSize = new System.Drawing.Size(0, 0);
            this.lcClearBtn.TextVisible = false;
            // 
            // lcExportBtn
            // 
            this.lcExportBtn.Control = this.bnExport;
            this.lcExportBtn.Location = new System.Drawing.Point(525, 0);
            this.lcExportBtn.Name = "lcExportBtn";
            this.lcExportBtn.Size = new System.Drawing.Size(79, 27);
            this.lcExportBtn.TextSize = new System.Drawing.Size(0, 0);
            this.lcExportBtn.TextVisible = false;
            // 
            // lcImportBtn
            // 
            this.lcImportBtn.Control = this.bnImport;
            this.lcImportBtn.Location = new System.Drawing.Point(604, 0);
            this.lcImportBtn.Name = "lcImportBtn";
            this.lcImportBtn.Size = new System.Drawing.Size(79, 27);
            this.lcImportBtn.TextSize = new System.Drawing.Size(0, 0);
            this.lcImportBtn.TextVisible = false;
            // 
            // lcLanguageCombo
            // 
            this.lcLanguageCombo.Control = this.imageComboScriptType;
            this.lcLanguageCombo.Location = new System.Drawing.Point(106, 0);
            this.lcLanguageCombo.Name = "lcLanguageCombo";
            this.lcLanguageCombo.Size = new System.Drawing.Size(105, 27);
            resources.ApplyResources(this.lcLanguageCombo, "lcLanguageCombo");
            this.lcLanguageCombo.TextSize = new System.Drawing.Size(0, 0);
            this.lcLanguageCombo.TextVisible = false;
            // 
            // lcScript
            // 
            this.lcScript.Control = this.richScript;
            this.lcScript.Location = new System.Drawing.Point(0, 27);
            this.lcScript.Name = "lcScript";
            this.lcScript.Size = new System.Drawing.Size(683, 279);
            this.lcScript.TextSize = new System.Drawing.Size(0, 0);
            this.lcScript.TextVisible = false;
            // 
            // lcLineNumbers
            // 
            this.lcLineNumbers.Control = this.checkEditShowLineNumbers;
            this.lcLineNumbers.Location = new System.Drawing.Point(0, 306);
            this.lcLineNumbers.Name = "lcLineNumbers";
            this.lcLineNumbers.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 6);
            this.lcLineNumbers.Size = new System.Drawing.Size(683, 27);
            this.lcLineNumbers.TextSize = new System.Drawing.Size(0, 0);
            this.lcLineNumbers.TextVisible = false;
            // 
            // lcLabelStartFunc
            // 
            this.lcLabelStartFunc.Control = this.lblStartFunction;
            this.lcLabelStartFunc.Location = new System.Drawing.Point(0, 333);
            this.lcLabelStartFunc.Name = "lcLabelStartFunc";
            this.lcLabelStartFunc.Size = new System.Drawing.Size(92, 24);
            this.lcLabelStartFunc.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelStartFunc.TextVisible = false;
            // 
            // lcComboStartFunc
            // 
            this.lcComboStartFunc.Control = this.comboStartFunction;
            this.lcComboStartFunc.Location = new System.Drawing.Point(92, 333);
            this.lcComboStartFunc.Name = "lcComboStartFunc";
            this.lcComboStartFunc.Size = new System.Drawing.Size(227, 24);
            this.lcComboStartFunc.TextSize = new System.Drawing.Size(0, 0);
            this.lcComboStartFunc.TextVisible = false;
            // 
            // lcVBScriptExplanation
            // 
            this.lcVBScriptExplanation.Control = this.vbscriptExplanationLabel;
            this.lcVBScriptExplanation.Location = new System.Drawing.Point(0, 357);
            this.lcVBScriptExplanation.Name = "lcVBScriptExplanation";
            this.lcVBScriptExplanation.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 8, 2);
            this.lcVBScriptExplanation.Size = new System.Drawing.Size(683, 36);
            this.lcVBScriptExplanation.TextSize = new System.Drawing.Size(0, 0);
            this.lcVBScriptExplanation.TextVisible = false;
            // 
            // lcLabelPowerShellDesc
            // 
            this.lcLabelPowerShellDesc.Control = this.labelPowerShellDescription;
            this.lcLabelPowerShellDesc.Location = new System.Drawing.Point(0, 393);
            this.lcLabelPowerShellDesc.Name = "lcLabelPowerShellDesc";
            this.lcLabelPowerShellDesc.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 8, 2);
            this.lcLabelPowerShellDesc.Size = new System.Drawing.Size(683, 23);
            this.lcLabelPowerShellDesc.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelPowerShellDesc.TextVisible = false;
            // 
            // lcEmptySpaceEntryFuncCombo
            // 
            this.lcEmptySpaceEntryFuncCombo.AllowHotTrack = false;
            this.lcEmptySpaceEntryFuncCombo.Location = new System.Drawing.Point(319, 333);
            this.lcEmptySpaceEntryFuncCombo.Name = "lcEmptySpaceEntryFuncCombo";
            this.lcEmptySpaceEntryFuncCombo.Size = new System.Drawing.Size(364, 24);
            this.lcEmptySpaceEntryFuncCombo.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(211, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(235, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // tabOptionsPage
            // 
            this.tabOptionsPage.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabOptionsPage.Appearance.PageClient.BackColor")));
            this.tabOptionsPage.Appearance.PageClient.Options.UseBackColor = true;
            this.tabOptionsPage.Controls.Add(this.layoutControlTabOptionsPage);
            this.tabOptionsPage.Name = "tabOptionsPage";
            resources.ApplyResources(this.tabOptionsPage, "tabOptionsPage");
            // 
            // layoutControlTabOptionsPage
            // 
            resources.ApplyResources(this.layoutControlTabOptionsPage, "layoutControlTabOptionsPage");
            this.layoutControlTabOptionsPage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.layoutControlTabOptionsPage.Controls.Add(this.labelControl4);
            this.layoutControlTabOptionsPage.Controls.Add(this.lblSecondsBeforeTimeout);
            this.layoutControlTabOptionsPage.Controls.Add(this.spinTimeout);
            this.layoutControlTabOptionsPage.Controls.Add(this.cbComputerSystem);
            this.layoutControlTabOptionsPage.Controls.Add(this.chkWaitForLogon);
            this.layoutControlTabOptionsPage.Controls.Add(this.cbSessionSystem);
            this.layoutControlTabOptionsPage.Controls.Add(this.lblTiming);
            this.layoutControlTabOptionsPage.Controls.Add(this.labelControl2);
            this.layoutControlTabOptionsPage.Controls.Add(this.labelControl3);
            this.layoutControlTabOptionsPage.Controls.Add(this.cbSessionLoggedOn);
            this.layoutControlTabOptionsPage.Controls.Add(this.lblExecution);
            this.layoutControlTabOptionsPage.Controls.Add(this.labelControl1);
            this.layoutControlTabOptionsPage.Name = "layoutControlTabOptionsPage";
            this.layoutControlTabOptionsPage.Root = this.layoutControlGroupScriptOptions;
            // 
            // labelControl4
            // 
            this.labelControl4.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.StyleController = this.layoutControlTabOptionsPage;
            // 
            // lblSecondsBeforeTimeout
            // 
            this.lblSecondsBeforeTimeout.AllowHtmlString = true;
            resources.ApplyResources(this.lblSecondsBeforeTimeout, "lblSecondsBeforeTimeout");
            this.lblSecondsBeforeTimeout.Name = "lblSecondsBeforeTimeout";
            this.lblSecondsBeforeTimeout.StyleController = this.layoutControlTabOptionsPage;
            // 
            // spinTimeout
            // 
            resources.ApplyResources(this.spinTimeout, "spinTimeout");
            this.spinTimeout.Name = "spinTimeout";
            this.spinTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.spinTimeout.Properties.IsFloatValue = false;
            this.spinTimeout.Properties.Mask.EditMask = resources.GetString("spinTimeout.Properties.Mask.EditMask");
            this.spinTimeout.Properties.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
            this.spinTimeout.StyleController = this.layoutControlTabOptionsPage;
            // 
            // cbComputerSystem
            // 
            resources.ApplyResources(this.cbComputerSystem, "cbComputerSystem");
            this.cbComputerSystem.Name = "cbComputerSystem";
            this.cbComputerSystem.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbComputerSystem.Properties.Caption = resources.GetString("cbComputerSystem.Properties.Caption");
            this.cbComputerSystem.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.cbComputerSystem.Properties.RadioGroupIndex = 0;
            this.cbComputerSystem.StyleController = this.layoutControlTabOptionsPage;
            this.cbComputerSystem.TabStop = false;
            this.cbComputerSystem.Tag = "2";
            this.cbComputerSystem.Click += new System.EventHandler(this.scriptExRadio_CheckedChanged);
            // 
            // chkWaitForLogon
            // 
            resources.ApplyResources(this.chkWaitForLogon, "chkWaitForLogon");
            this.chkWaitForLogon.Name = "chkWaitForLogon";
            this.chkWaitForLogon.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.chkWaitForLogon.Properties.Caption = resources.GetString("chkWaitForLogon.Properties.Caption");
            this.chkWaitForLogon.StyleController = this.layoutControlTabOptionsPage;
            // 
            // cbSessionSystem
            // 
            resources.ApplyResources(this.cbSessionSystem, "cbSessionSystem");
            this.cbSessionSystem.Name = "cbSessionSystem";
            this.cbSessionSystem.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbSessionSystem.Properties.Caption = resources.GetString("cbSessionSystem.Properties.Caption");
            this.cbSessionSystem.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.cbSessionSystem.Properties.RadioGroupIndex = 0;
            this.cbSessionSystem.StyleController = this.layoutControlTabOptionsPage;
            this.cbSessionSystem.TabStop = false;
            this.cbSessionSystem.Tag = "1";
            this.cbSessionSystem.Click += new System.EventHandler(this.scriptExRadio_CheckedChanged);
            // 
            // lblTiming
            // 
            this.lblTiming.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblTiming.Appearance.Font")));
            this.lblTiming.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblTiming, "lblTiming");
            this.lblTiming.Name = "lblTiming";
            this.lblTiming.StyleController = this.layoutControlTabOptionsPage;
            // 
            // labelControl2
            // 
            this.labelControl2.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.StyleController = this.layoutControlTabOptionsPage;
            // 
            // labelControl3
            // 
            this.labelControl3.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.StyleController = this.layoutControlTabOptionsPage;
            // 
            // cbSessionLoggedOn
            // 
            resources.ApplyResources(this.cbSessionLoggedOn, "cbSessionLoggedOn");
            this.cbSessionLoggedOn.Name = "cbSessionLoggedOn";
            this.cbSessionLoggedOn.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.cbSessionLoggedOn.Properties.Caption = resources.GetString("cbSessionLoggedOn.Properties.Caption");
            this.cbSessionLoggedOn.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.cbSessionLoggedOn.Properties.RadioGroupIndex = 0;
            this.cbSessionLoggedOn.StyleController = this.layoutControlTabOptionsPage;
            this.cbSessionLoggedOn.Tag = "0";
            this.cbSessionLoggedOn.Click += new System.EventHandler(this.scriptExRadio_CheckedChanged);
            // 
            // lblExecution
            // 
            this.lblExecution.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblExecution.Appearance.Font")));
            this.lblExecution.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblExecution, "lblExecution");
            this.lblExecution.Name = "lblExecution";
            this.lblExecution.StyleController = this.layoutControlTabOptionsPage;
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.StyleController = this.layoutControlTabOptionsPage;
            // 
            // layoutControlGroupScriptOptions
            // 
            this.layoutControlGroupScriptOptions.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupScriptOptions.GroupBordersVisible = false;
            this.layoutControlGroupScriptOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcScriptSettingsLabel,
            this.lcLoggedOnUser,
            this.lcLoggedOnUserDesc,
            this.lcSessionSystemUser,
            this.lcSessionSystemUserDesc,
            this.lcCompSystemUser,
            this.lcCompSystemUserDesc,
            this.lcScriptTimeSettingsLabel,
            this.lcWaitForLogonToComplete,
            this.lcTimeoutLabel,
            this.lcTimeoutInfo,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.emptySpaceItem6,
            this.lcTimeout});
            this.layoutControlGroupScriptOptions.Name = "layoutControlGroupScriptOptions";
            this.layoutControlGroupScriptOptions.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupScriptOptions.Size = new System.Drawing.Size(703, 476);
            this.layoutControlGroupScriptOptions.TextVisible = false;
            // 
            // lcScriptSettingsLabel
            // 
            this.lcScriptSettingsLabel.Control = this.lblExecution;
            this.lcScriptSettingsLabel.Location = new System.Drawing.Point(0, 0);
            this.lcScriptSettingsLabel.Name = "lcScriptSettingsLabel";
            this.lcScriptSettingsLabel.Size = new System.Drawing.Size(683, 19);
            this.lcScriptSettingsLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcScriptSettingsLabel.TextVisible = false;
            // 
            // lcLoggedOnUser
            // 
            this.lcLoggedOnUser.Control = this.cbSessionLoggedOn;
            this.lcLoggedOnUser.Location = new System.Drawing.Point(0, 19);
            this.lcLoggedOnUser.Name = "lcLoggedOnUser";
            this.lcLoggedOnUser.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.lcLoggedOnUser.Size = new System.Drawing.Size(683, 31);
            this.lcLoggedOnUser.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcLoggedOnUser.TextSize = new System.Drawing.Size(0, 0);
            this.lcLoggedOnUser.TextVisible = false;
            // 
            // lcLoggedOnUserDesc
            // 
            this.lcLoggedOnUserDesc.Control = this.labelControl1;
            this.lcLoggedOnUserDesc.Location = new System.Drawing.Point(0, 50);
            this.lcLoggedOnUserDesc.Name = "lcLoggedOnUserDesc";
            this.lcLoggedOnUserDesc.Size = new System.Drawing.Size(683, 30);
            this.lcLoggedOnUserDesc.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcLoggedOnUserDesc.TextSize = new System.Drawing.Size(0, 0);
            this.lcLoggedOnUserDesc.TextVisible = false;
            // 
            // lcSessionSystemUser
            // 
            this.lcSessionSystemUser.Control = this.cbSessionSystem;
            this.lcSessionSystemUser.Location = new System.Drawing.Point(0, 80);
            this.lcSessionSystemUser.Name = "lcSessionSystemUser";
            this.lcSessionSystemUser.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.lcSessionSystemUser.Size = new System.Drawing.Size(683, 31);
            this.lcSessionSystemUser.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcSessionSystemUser.TextSize = new System.Drawing.Size(0, 0);
            this.lcSessionSystemUser.TextVisible = false;
            // 
            // lcSessionSystemUserDesc
            // 
            this.lcSessionSystemUserDesc.Control = this.labelControl2;
            this.lcSessionSystemUserDesc.Location = new System.Drawing.Point(0, 111);
            this.lcSessionSystemUserDesc.Name = "lcSessionSystemUserDesc";
            this.lcSessionSystemUserDesc.Size = new System.Drawing.Size(683, 30);
            this.lcSessionSystemUserDesc.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcSessionSystemUserDesc.TextSize = new System.Drawing.Size(0, 0);
            this.lcSessionSystemUserDesc.TextVisible = false;
            // 
            // lcCompSystemUser
            // 
            this.lcCompSystemUser.Control = this.cbComputerSystem;
            this.lcCompSystemUser.Location = new System.Drawing.Point(0, 141);
            this.lcCompSystemUser.Name = "lcCompSystemUser";
            this.lcCompSystemUser.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.lcCompSystemUser.Size = new System.Drawing.Size(683, 31);
            this.lcCompSystemUser.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcCompSystemUser.TextSize = new System.Drawing.Size(0, 0);
            this.lcCompSystemUser.TextVisible = false;
            // 
            // lcCompSystemUserDesc
            // 
            this.lcCompSystemUserDesc.Control = this.labelControl3;
            this.lcCompSystemUserDesc.Location = new System.Drawing.Point(0, 172);
            this.lcCompSystemUserDesc.Name = "lcCompSystemUserDesc";
            this.lcCompSystemUserDesc.Size = new System.Drawing.Size(683, 30);
            this.lcCompSystemUserDesc.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcCompSystemUserDesc.TextSize = new System.Drawing.Size(0, 0);
            this.lcCompSystemUserDesc.TextVisible = false;
            // 
            // lcScriptTimeSettingsLabel
            // 
            this.lcScriptTimeSettingsLabel.Control = this.lblTiming;
            this.lcScriptTimeSettingsLabel.Location = new System.Drawing.Point(0, 226);
            this.lcScriptTimeSettingsLabel.Name = "lcScriptTimeSettingsLabel";
            this.lcScriptTimeSettingsLabel.Size = new System.Drawing.Size(683, 19);
            this.lcScriptTimeSettingsLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcScriptTimeSettingsLabel.TextVisible = false;
            // 
            // lcWaitForLogonToComplete
            // 
            this.lcWaitForLogonToComplete.Control = this.chkWaitForLogon;
            this.lcWaitForLogonToComplete.Location = new System.Drawing.Point(0, 245);
            this.lcWaitForLogonToComplete.Name = "lcWaitForLogonToComplete";
            this.lcWaitForLogonToComplete.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.lcWaitForLogonToComplete.Size = new System.Drawing.Size(683, 31);
            this.lcWaitForLogonToComplete.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcWaitForLogonToComplete.TextSize = new System.Drawing.Size(0, 0);
            this.lcWaitForLogonToComplete.TextVisible = false;
            // 
            // lcTimeoutLabel
            // 
            this.lcTimeoutLabel.Control = this.lblSecondsBeforeTimeout;
            this.lcTimeoutLabel.Location = new System.Drawing.Point(0, 276);
            this.lcTimeoutLabel.Name = "lcTimeoutLabel";
            this.lcTimeoutLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 10, 2);
            this.lcTimeoutLabel.Size = new System.Drawing.Size(249, 32);
            this.lcTimeoutLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcTimeoutLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcTimeoutLabel.TextVisible = false;
            // 
            // lcTimeoutInfo
            // 
            this.lcTimeoutInfo.Control = this.labelControl4;
            this.lcTimeoutInfo.Location = new System.Drawing.Point(0, 308);
            this.lcTimeoutInfo.Name = "lcTimeoutInfo";
            this.lcTimeoutInfo.Size = new System.Drawing.Size(683, 30);
            this.lcTimeoutInfo.Spacing = new DevExpress.XtraLayout.Utils.Padding(35, 0, 0, 0);
            this.lcTimeoutInfo.TextSize = new System.Drawing.Size(0, 0);
            this.lcTimeoutInfo.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 202);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(0, 24);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(10, 24);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(683, 24);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 338);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(683, 118);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(303, 276);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(380, 32);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcTimeout
            // 
            this.lcTimeout.Control = this.spinTimeout;
            this.lcTimeout.Location = new System.Drawing.Point(249, 276);
            this.lcTimeout.Name = "lcTimeout";
            this.lcTimeout.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.lcTimeout.Size = new System.Drawing.Size(54, 32);
            this.lcTimeout.TextSize = new System.Drawing.Size(0, 0);
            this.lcTimeout.TextVisible = false;
            // 
            // label1
            // 
            this.label1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("label1.Appearance.Font")));
            this.label1.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.StyleController = this.layoutControlEdcalmeRioDlg;
            // 
            // layoutControlGroupConfigureScriptedRule
            // 
            this.layoutControlGroupConfigureScriptedRule.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupConfigureScriptedRule.GroupBordersVisible = false;
            this.layoutControlGroupConfigureScriptedRule.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcHeaderLabel,
            this.lcTab,
            this.lcOkButton,
            this.emptySpaceItem12,
            this.lcCancelButton,
            this.emptySpaceItem11,
            this.lcHelpButton});
            this.layoutControlGroupConfigureScriptedRule.Name = "layoutControlGroupConfigureScriptedRule";
            this.layoutControlGroupConfigureScriptedRule.OptionsItemText.TextToControlDistance = 4;
            this.layoutControlGroupConfigureScriptedRule.Size = new System.Drawing.Size(733, 588);
            this.layoutControlGroupConfigureScriptedRule.TextVisible = false;
            // 
            // lcHeaderLabel
            // 
            this.lcHeaderLabel.Control = this.label1;
            this.lcHeaderLabel.Location = new System.Drawing.Point(0, 0);
            this.lcHeaderLabel.Name = "lcHeaderLabel";
            this.lcHeaderLabel.Size = new System.Drawing.Size(685, 28);
            this.lcHeaderLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcHeaderLabel.TextVisible = false;
            // 
            // lcTab
            // 
            this.lcTab.Control = this.tabScriptAndOptions;
            this.lcTab.Location = new System.Drawing.Point(0, 40);
            this.lcTab.Name = "lcTab";
            this.lcTab.Size = new System.Drawing.Size(713, 501);
            this.lcTab.TextSize = new System.Drawing.Size(0, 0);
            this.lcTab.TextVisible = false;
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.bnOK;
            this.lcOkButton.Location = new System.Drawing.Point(543, 541);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(85, 27);
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.AllowHotTrack = false;
            this.emptySpaceItem12.Location = new System.Drawing.Point(0, 28);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(713, 12);
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.bnCancel;
            this.lcCancelButton.Location = new System.Drawing.Point(628, 541);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(85, 27);
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.AllowHotTrack = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(0, 541);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(543, 27);
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // importScriptDialog
            // 
            this.importScriptDialog.FileName = "openFileDialog1";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.layoutControlEdcalmeRioDlg;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(685, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(28, 28);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // 
            // EdcalmeRioDlg
            // 
            this.AcceptButton = this.bnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.Controls.Add(this.layoutControlEdcalmeRioDlg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::AM.Dialogs.DialogResources.Active_scripted_rules_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EdcalmeRioDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EdcalmeRioDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlEdcalmeRioDlg)).EndInit();
            this.layoutControlEdcalmeRioDlg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabScriptAndOptions)).EndInit();
            this.tabScriptAndOptions.ResumeLayout(false);
            this.tabScriptPage.ResumeLayout(false);
            this.tabScriptPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabScriptPage)).EndInit();
            this.layoutControlTabScriptPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowLineNumbers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboStartFunction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboScriptType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptLanguageLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClearBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExportBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcImportBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLanguageCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLineNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelStartFunc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComboStartFunc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVBScriptExplanation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelPowerShellDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceEntryFuncCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.tabOptionsPage.ResumeLayout(false);
            this.tabOptionsPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlTabOptionsPage)).EndInit();
            this.layoutControlTabOptionsPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spinTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbComputerSystem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWaitForLogon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSessionSystem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSessionLoggedOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupScriptOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptSettingsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLoggedOnUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLoggedOnUserDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSessionSystemUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSessionSystemUserDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompSystemUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCompSystemUserDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcScriptTimeSettingsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcWaitForLogonToComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimeoutLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimeoutInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupConfigureScriptedRule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHeaderLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
