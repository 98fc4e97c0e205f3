namespace AM.Dialogs
{
    partial class CustomCommandLineDlg
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton OKBtn;
        private DevExpress.XtraEditors.TextEdit editArguments;
        private DevExpress.XtraEditors.CheckEdit checkReplaceEnvVariables;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.CheckEdit checkApplyToChildProcesses;
        private DevExpress.XtraEditors.CheckEdit checkChangeOwnership;
        private DevExpress.XtraEditors.CheckEdit checkApplyPolicyToCommonDialogs;
        private DevExpress.XtraEditors.ButtonEdit editFile;
        private DevExpress.XtraEditors.TextEdit editDescription;
        private DevExpress.XtraEditors.ComboBoxEdit comboPolicy;
        private AM.Controls.MetaDataEditor fileMetadata;
        private DevExpress.XtraEditors.CheckEdit checkAllowUntrustedOwner;
        private DevExpress.XtraEditors.CheckEdit checkMakeAccessible;
        private DevExpress.XtraEditors.CheckEdit checkUseRegExpr;
        private DevExpress.XtraEditors.CheckEdit checkUseRegExprArgs;
        private DevExpress.XtraLayout.LayoutControl pnlFileDetails;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup lcTabControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabProperties;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckAllowUntrustedOwner;
        private DevExpress.XtraLayout.LayoutControlItem lcComboPolicy;
        private DevExpress.XtraLayout.LayoutControlItem lcEditFile;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckApplyPolicyToCommonDialogs;
        private DevExpress.XtraLayout.LayoutControlItem lcEditDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckUseRegExprArgs;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckUseRegExpr;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckMakeAccessible;
        private DevExpress.XtraLayout.LayoutControlItem lcEditArguments;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckChangeOwnership;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckReplaceEnvVariables;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckApplyToChildProcesses;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabMetadata;
        private DevExpress.XtraLayout.LayoutControlItem lcMetaDataEditor;
        private DevExpress.XtraLayout.LayoutControlItem lcOKBtn;
        private DevExpress.XtraLayout.LayoutControlItem lcButtonCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private DevExpress.XtraEditors.LabelControl labelPolicy;
        private DevExpress.XtraEditors.LabelControl labelArguments;
        private DevExpress.XtraEditors.LabelControl labelFile;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelFile;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelArguments;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelPolicy;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelEnsureAdminMembership;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.LabelControl labelEnsureAdminMembership;
        private DevExpress.XtraEditors.LabelControl labelHashValue;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelHashValue;
        private DevExpress.XtraEditors.ButtonEdit editHash;
        private DevExpress.XtraLayout.LayoutControlItem lcEditHash;
        private DevExpress.XtraEditors.SimpleButton buttonRescan;
        private DevExpress.XtraLayout.LayoutControlItem lcButtonRescan;
        private DevExpress.XtraLayout.LayoutControlGroup lcLayoutControlGroupFileHash;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomCommandLineDlg));
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pnlFileDetails = new DevExpress.XtraLayout.LayoutControl();
            this.buttonRescan = new DevExpress.XtraEditors.SimpleButton();
            this.editHash = new DevExpress.XtraEditors.ButtonEdit();
            this.labelHashValue = new DevExpress.XtraEditors.LabelControl();
            this.labelEnsureAdminMembership = new DevExpress.XtraEditors.LabelControl();
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelPolicy = new DevExpress.XtraEditors.LabelControl();
            this.labelArguments = new DevExpress.XtraEditors.LabelControl();
            this.labelFile = new DevExpress.XtraEditors.LabelControl();
            this.checkAllowUntrustedOwner = new DevExpress.XtraEditors.CheckEdit();
            this.comboPolicy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.editFile = new DevExpress.XtraEditors.ButtonEdit();
            this.checkApplyPolicyToCommonDialogs = new DevExpress.XtraEditors.CheckEdit();
            this.editDescription = new DevExpress.XtraEditors.TextEdit();
            this.checkUseRegExprArgs = new DevExpress.XtraEditors.CheckEdit();
            this.checkUseRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.checkMakeAccessible = new DevExpress.XtraEditors.CheckEdit();
            this.editArguments = new DevExpress.XtraEditors.TextEdit();
            this.checkChangeOwnership = new DevExpress.XtraEditors.CheckEdit();
            this.checkReplaceEnvVariables = new DevExpress.XtraEditors.CheckEdit();
            this.checkApplyToChildProcesses = new DevExpress.XtraEditors.CheckEdit();
            this.OKBtn = new DevExpress.XtraEditors.SimpleButton();
            this.fileMetadata = new AM.Controls.MetaDataEditor();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcTabProperties = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcCheckAllowUntrustedOwner = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcComboPolicy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEditFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckApplyPolicyToCommonDialogs = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEditDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckUseRegExprArgs = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckUseRegExpr = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckMakeAccessible = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEditArguments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckChangeOwnership = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckReplaceEnvVariables = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckApplyToChildProcesses = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelArguments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelPolicy = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelEnsureAdminMembership = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcLayoutControlGroupFileHash = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcLabelHashValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEditHash = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcButtonRescan = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabMetadata = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcMetaDataEditor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOKBtn = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcButtonCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFileDetails)).BeginInit();
            this.pnlFileDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editHash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowUntrustedOwner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPolicy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkApplyPolicyToCommonDialogs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExprArgs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMakeAccessible.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editArguments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkChangeOwnership.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkReplaceEnvVariables.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkApplyToChildProcesses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAllowUntrustedOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComboPolicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckApplyPolicyToCommonDialogs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExprArgs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckMakeAccessible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditArguments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckChangeOwnership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckReplaceEnvVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckApplyToChildProcesses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelArguments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelPolicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelEnsureAdminMembership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLayoutControlGroupFileHash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelHashValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditHash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcButtonRescan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabMetadata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMetaDataEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOKBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcButtonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoWidthInLayoutControl = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.StyleController = this.pnlFileDetails;
            // 
            // pnlFileDetails
            // 
            this.pnlFileDetails.AllowCustomization = false;
            resources.ApplyResources(this.pnlFileDetails, "pnlFileDetails");
            this.pnlFileDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlFileDetails.Controls.Add(this.buttonRescan);
            this.pnlFileDetails.Controls.Add(this.editHash);
            this.pnlFileDetails.Controls.Add(this.labelHashValue);
            this.pnlFileDetails.Controls.Add(this.labelEnsureAdminMembership);
            this.pnlFileDetails.Controls.Add(this.labelDescription);
            this.pnlFileDetails.Controls.Add(this.labelPolicy);
            this.pnlFileDetails.Controls.Add(this.labelArguments);
            this.pnlFileDetails.Controls.Add(this.labelFile);
            this.pnlFileDetails.Controls.Add(this.checkAllowUntrustedOwner);
            this.pnlFileDetails.Controls.Add(this.comboPolicy);
            this.pnlFileDetails.Controls.Add(this.editFile);
            this.pnlFileDetails.Controls.Add(this.checkApplyPolicyToCommonDialogs);
            this.pnlFileDetails.Controls.Add(this.editDescription);
            this.pnlFileDetails.Controls.Add(this.checkUseRegExprArgs);
            this.pnlFileDetails.Controls.Add(this.checkUseRegExpr);
            this.pnlFileDetails.Controls.Add(this.checkMakeAccessible);
            this.pnlFileDetails.Controls.Add(this.editArguments);
            this.pnlFileDetails.Controls.Add(this.checkChangeOwnership);
            this.pnlFileDetails.Controls.Add(this.checkReplaceEnvVariables);
            this.pnlFileDetails.Controls.Add(this.checkApplyToChildProcesses);
            this.pnlFileDetails.Controls.Add(this.OKBtn);
            this.pnlFileDetails.Controls.Add(this.buttonCancel);
            this.pnlFileDetails.Controls.Add(this.fileMetadata);
            this.pnlFileDetails.Name = "pnlFileDetails";
            this.pnlFileDetails.Root = this.layoutControlGroup1;
            // 
            // buttonRescan
            // 
            this.buttonRescan.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.buttonRescan, "buttonRescan");
            this.buttonRescan.Name = "buttonRescan";
            this.buttonRescan.StyleController = this.pnlFileDetails;
            this.buttonRescan.Click += new System.EventHandler(this.ButtonRescanClick);
            // 
            // editHash
            // 
            resources.ApplyResources(this.editHash, "editHash");
            this.editHash.Name = "editHash";
            this.editHash.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.editHash.Properties.ReadOnly = true;
            this.editHash.StyleController = this.pnlFileDetails;
            // 
            // labelHashValue
            // 
            this.labelHashValue.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelHashValue.Appearance.Font")));
            this.labelHashValue.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelHashValue, "labelHashValue");
            this.labelHashValue.Name = "labelHashValue";
            this.labelHashValue.StyleController = this.pnlFileDetails;
            // 
            // labelEnsureAdminMembership
            // 
            this.labelEnsureAdminMembership.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelEnsureAdminMembership.Appearance.ForeColor")));
            this.labelEnsureAdminMembership.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelEnsureAdminMembership, "labelEnsureAdminMembership");
            this.labelEnsureAdminMembership.Name = "labelEnsureAdminMembership";
            this.labelEnsureAdminMembership.StyleController = this.pnlFileDetails;
            // 
            // labelDescription
            // 
            this.labelDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelDescription.Appearance.Font")));
            this.labelDescription.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.StyleController = this.pnlFileDetails;
            // 
            // labelPolicy
            // 
            this.labelPolicy.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelPolicy.Appearance.Font")));
            this.labelPolicy.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelPolicy, "labelPolicy");
            this.labelPolicy.Name = "labelPolicy";
            this.labelPolicy.StyleController = this.pnlFileDetails;
            // 
            // labelArguments
            // 
            this.labelArguments.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelArguments.Appearance.Font")));
            this.labelArguments.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelArguments, "labelArguments");
            this.labelArguments.Name = "labelArguments";
            this.labelArguments.StyleController = this.pnlFileDetails;
            // 
            // labelFile
            // 
            this.labelFile.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelFile.Appearance.Font")));
            this.labelFile.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelFile, "labelFile");
            this.labelFile.Name = "labelFile";
            this.labelFile.StyleController = this.pnlFileDetails;
            // 
            // checkAllowUntrustedOwner
            // 
            resources.ApplyResources(this.checkAllowUntrustedOwner, "checkAllowUntrustedOwner");
            this.checkAllowUntrustedOwner.Name = "checkAllowUntrustedOwner";
            this.checkAllowUntrustedOwner.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkAllowUntrustedOwner.Properties.Caption = resources.GetString("checkAllowUntrustedOwner.Properties.Caption");
            this.checkAllowUntrustedOwner.StyleController = this.pnlFileDetails;
            // 
            // comboPolicy
            // 
            resources.ApplyResources(this.comboPolicy, "comboPolicy");
            this.comboPolicy.Name = "comboPolicy";
            this.comboPolicy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboPolicy.Properties.Buttons"))))});
            this.comboPolicy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboPolicy.StyleController = this.pnlFileDetails;
            this.comboPolicy.SelectedIndexChanged += new System.EventHandler(this.comboPolicy_SelectedIndexChanged);
            // 
            // editFile
            // 
            resources.ApplyResources(this.editFile, "editFile");
            this.editFile.Name = "editFile";
            this.editFile.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.editFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.editFile.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editFile.Properties.NullValuePromptShowForEmptyValue")));
            this.editFile.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BrowseBtn_Click);
            this.editFile.StyleController = this.pnlFileDetails;
            // 
            // checkApplyPolicyToCommonDialogs
            // 
            resources.ApplyResources(this.checkApplyPolicyToCommonDialogs, "checkApplyPolicyToCommonDialogs");
            this.checkApplyPolicyToCommonDialogs.Name = "checkApplyPolicyToCommonDialogs";
            this.checkApplyPolicyToCommonDialogs.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkApplyPolicyToCommonDialogs.Properties.Caption = resources.GetString("checkApplyPolicyToCommonDialogs.Properties.Caption");
            this.checkApplyPolicyToCommonDialogs.StyleController = this.pnlFileDetails;
            this.checkApplyPolicyToCommonDialogs.CheckedChanged += new System.EventHandler(this.browserStdRightsCB_CheckedChanged);
            // 
            // editDescription
            // 
            this.editDescription.CausesValidation = false;
            resources.ApplyResources(this.editDescription, "editDescription");
            this.editDescription.Name = "editDescription";
            this.editDescription.Properties.NullValuePrompt = resources.GetString("editDescription.Properties.NullValuePrompt");
            this.editDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editDescription.Properties.NullValuePromptShowForEmptyValue")));
            this.editDescription.StyleController = this.pnlFileDetails;
            // 
            // checkUseRegExprArgs
            // 
            resources.ApplyResources(this.checkUseRegExprArgs, "checkUseRegExprArgs");
            this.checkUseRegExprArgs.Name = "checkUseRegExprArgs";
            this.checkUseRegExprArgs.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExprArgs.Properties.Caption = resources.GetString("checkUseRegExprArgs.Properties.Caption");
            this.checkUseRegExprArgs.StyleController = this.pnlFileDetails;
            // 
            // checkUseRegExpr
            // 
            resources.ApplyResources(this.checkUseRegExpr, "checkUseRegExpr");
            this.checkUseRegExpr.Name = "checkUseRegExpr";
            this.checkUseRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExpr.Properties.Caption = resources.GetString("checkUseRegExpr.Properties.Caption");
            this.checkUseRegExpr.StyleController = this.pnlFileDetails;
            // 
            // checkMakeAccessible
            // 
            resources.ApplyResources(this.checkMakeAccessible, "checkMakeAccessible");
            this.checkMakeAccessible.Name = "checkMakeAccessible";
            this.checkMakeAccessible.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkMakeAccessible.Properties.Caption = resources.GetString("checkMakeAccessible.Properties.Caption");
            this.checkMakeAccessible.StyleController = this.pnlFileDetails;
            // 
            // editArguments
            // 
            this.editArguments.CausesValidation = false;
            resources.ApplyResources(this.editArguments, "editArguments");
            this.editArguments.Name = "editArguments";
            this.editArguments.Properties.NullValuePrompt = resources.GetString("editArguments.Properties.NullValuePrompt");
            this.editArguments.StyleController = this.pnlFileDetails;
            this.editArguments.EditValueChanged += new System.EventHandler(this.ArgumentsTextEdit_EditValueChanged);
            // 
            // checkChangeOwnership
            // 
            resources.ApplyResources(this.checkChangeOwnership, "checkChangeOwnership");
            this.checkChangeOwnership.Name = "checkChangeOwnership";
            this.checkChangeOwnership.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkChangeOwnership.Properties.Caption = resources.GetString("checkChangeOwnership.Properties.Caption");
            this.checkChangeOwnership.StyleController = this.pnlFileDetails;
            this.checkChangeOwnership.CheckedChanged += new System.EventHandler(this.changeOwnershipCheckEdit_CheckedChanged);
            // 
            // checkReplaceEnvVariables
            // 
            this.checkReplaceEnvVariables.CausesValidation = false;
            resources.ApplyResources(this.checkReplaceEnvVariables, "checkReplaceEnvVariables");
            this.checkReplaceEnvVariables.Name = "checkReplaceEnvVariables";
            this.checkReplaceEnvVariables.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkReplaceEnvVariables.Properties.Caption = resources.GetString("checkReplaceEnvVariables.Properties.Caption");
            this.checkReplaceEnvVariables.StyleController = this.pnlFileDetails;
            this.checkReplaceEnvVariables.CheckedChanged += new System.EventHandler(this.replaceEnvVarsCheck_CheckedChanged);
            // 
            // checkApplyToChildProcesses
            // 
            resources.ApplyResources(this.checkApplyToChildProcesses, "checkApplyToChildProcesses");
            this.checkApplyToChildProcesses.Name = "checkApplyToChildProcesses";
            this.checkApplyToChildProcesses.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkApplyToChildProcesses.Properties.Caption = resources.GetString("checkApplyToChildProcesses.Properties.Caption");
            this.checkApplyToChildProcesses.StyleController = this.pnlFileDetails;
            this.checkApplyToChildProcesses.CheckedChanged += new System.EventHandler(this.ApplyToChildrenCheckEdit_CheckedChanged);
            // 
            // OKBtn
            // 
            this.OKBtn.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.OKBtn, "OKBtn");
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.StyleController = this.pnlFileDetails;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // fileMetadata
            // 
            this.fileMetadata.FileMetadata = null;
            resources.ApplyResources(this.fileMetadata, "fileMetadata");
            this.fileMetadata.Name = "fileMetadata";
            this.fileMetadata.PopulateButtonEnabled = true;
            this.fileMetadata.PopulateEditorMetadata = null;
            this.fileMetadata.VerifyCertificate = null;
            this.fileMetadata.VerifyOptionAvailable = true;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabControl,
            this.lcOKBtn,
            this.lcButtonCancel,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(750, 544);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTabControl
            // 
            this.lcTabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lcTabControl.CustomHeaderButtons"))))});
            this.lcTabControl.Location = new System.Drawing.Point(0, 0);
            this.lcTabControl.Name = "lcTabControl";
            this.lcTabControl.SelectedTabPage = this.lcTabProperties;
            this.lcTabControl.SelectedTabPageIndex = 0;
            this.lcTabControl.Size = new System.Drawing.Size(730, 497);
            this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabProperties,
            this.lcTabMetadata});
            resources.ApplyResources(this.lcTabControl, "lcTabControl");
            this.lcTabControl.SelectedPageChanged += new DevExpress.XtraLayout.LayoutTabPageChangedEventHandler(this.tabControlitem_SelectedPageChanged);
            this.lcTabControl.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.lcTabControl_CustomHeaderButtonClick);
            // 
            // lcTabProperties
            // 
            this.lcTabProperties.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCheckAllowUntrustedOwner,
            this.lcComboPolicy,
            this.lcEditFile,
            this.lcCheckApplyPolicyToCommonDialogs,
            this.lcEditDescription,
            this.lcCheckUseRegExprArgs,
            this.lcCheckUseRegExpr,
            this.lcCheckMakeAccessible,
            this.lcEditArguments,
            this.lcCheckChangeOwnership,
            this.lcCheckReplaceEnvVariables,
            this.lcCheckApplyToChildProcesses,
            this.lcLabelFile,
            this.lcLabelArguments,
            this.lcLabelPolicy,
            this.lcLabelDescription,
            this.lcLabelEnsureAdminMembership,
            this.emptySpaceItem2,
            this.lcLayoutControlGroupFileHash});
            this.lcTabProperties.Location = new System.Drawing.Point(0, 0);
            this.lcTabProperties.Name = "lcTabProperties";
            this.lcTabProperties.Size = new System.Drawing.Size(706, 451);
            resources.ApplyResources(this.lcTabProperties, "lcTabProperties");
            // 
            // lcCheckAllowUntrustedOwner
            // 
            this.lcCheckAllowUntrustedOwner.Control = this.checkAllowUntrustedOwner;
            resources.ApplyResources(this.lcCheckAllowUntrustedOwner, "lcCheckAllowUntrustedOwner");
            this.lcCheckAllowUntrustedOwner.Location = new System.Drawing.Point(0, 117);
            this.lcCheckAllowUntrustedOwner.Name = "lcCheckAllowUntrustedOwner";
            this.lcCheckAllowUntrustedOwner.Size = new System.Drawing.Size(706, 23);
            this.lcCheckAllowUntrustedOwner.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcCheckAllowUntrustedOwner.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckAllowUntrustedOwner.TextVisible = false;
            // 
            // lcComboPolicy
            // 
            this.lcComboPolicy.Control = this.comboPolicy;
            this.lcComboPolicy.Location = new System.Drawing.Point(0, 235);
            this.lcComboPolicy.Name = "lcComboPolicy";
            this.lcComboPolicy.Size = new System.Drawing.Size(706, 24);
            this.lcComboPolicy.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcComboPolicy, "lcComboPolicy");
            this.lcComboPolicy.TextSize = new System.Drawing.Size(0, 0);
            this.lcComboPolicy.TextVisible = false;
            // 
            // lcEditFile
            // 
            this.lcEditFile.Control = this.editFile;
            this.lcEditFile.Location = new System.Drawing.Point(0, 24);
            this.lcEditFile.Name = "lcEditFile";
            this.lcEditFile.Size = new System.Drawing.Size(706, 24);
            this.lcEditFile.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditFile, "lcEditFile");
            this.lcEditFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditFile.TextVisible = false;
            // 
            // lcCheckApplyPolicyToCommonDialogs
            // 
            this.lcCheckApplyPolicyToCommonDialogs.Control = this.checkApplyPolicyToCommonDialogs;
            this.lcCheckApplyPolicyToCommonDialogs.Location = new System.Drawing.Point(0, 282);
            this.lcCheckApplyPolicyToCommonDialogs.Name = "lcCheckApplyPolicyToCommonDialogs";
            this.lcCheckApplyPolicyToCommonDialogs.Size = new System.Drawing.Size(706, 23);
            this.lcCheckApplyPolicyToCommonDialogs.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckApplyPolicyToCommonDialogs, "lcCheckApplyPolicyToCommonDialogs");
            this.lcCheckApplyPolicyToCommonDialogs.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckApplyPolicyToCommonDialogs.TextVisible = false;
            // 
            // lcEditDescription
            // 
            this.lcEditDescription.Control = this.editDescription;
            this.lcEditDescription.Location = new System.Drawing.Point(0, 352);
            this.lcEditDescription.Name = "lcEditDescription";
            this.lcEditDescription.Size = new System.Drawing.Size(706, 24);
            this.lcEditDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditDescription, "lcEditDescription");
            this.lcEditDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditDescription.TextVisible = false;
            // 
            // lcCheckUseRegExprArgs
            // 
            this.lcCheckUseRegExprArgs.Control = this.checkUseRegExprArgs;
            this.lcCheckUseRegExprArgs.Location = new System.Drawing.Point(0, 188);
            this.lcCheckUseRegExprArgs.Name = "lcCheckUseRegExprArgs";
            this.lcCheckUseRegExprArgs.Size = new System.Drawing.Size(706, 23);
            this.lcCheckUseRegExprArgs.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckUseRegExprArgs, "lcCheckUseRegExprArgs");
            this.lcCheckUseRegExprArgs.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckUseRegExprArgs.TextVisible = false;
            // 
            // lcCheckUseRegExpr
            // 
            this.lcCheckUseRegExpr.Control = this.checkUseRegExpr;
            this.lcCheckUseRegExpr.Location = new System.Drawing.Point(0, 71);
            this.lcCheckUseRegExpr.Name = "lcCheckUseRegExpr";
            this.lcCheckUseRegExpr.Size = new System.Drawing.Size(706, 23);
            this.lcCheckUseRegExpr.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckUseRegExpr, "lcCheckUseRegExpr");
            this.lcCheckUseRegExpr.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckUseRegExpr.TextVisible = false;
            // 
            // lcCheckMakeAccessible
            // 
            this.lcCheckMakeAccessible.Control = this.checkMakeAccessible;
            this.lcCheckMakeAccessible.Location = new System.Drawing.Point(0, 94);
            this.lcCheckMakeAccessible.Name = "lcCheckMakeAccessible";
            this.lcCheckMakeAccessible.Size = new System.Drawing.Size(706, 23);
            this.lcCheckMakeAccessible.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckMakeAccessible, "lcCheckMakeAccessible");
            this.lcCheckMakeAccessible.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckMakeAccessible.TextVisible = false;
            // 
            // lcEditArguments
            // 
            this.lcEditArguments.Control = this.editArguments;
            this.lcEditArguments.Location = new System.Drawing.Point(0, 164);
            this.lcEditArguments.Name = "lcEditArguments";
            this.lcEditArguments.Size = new System.Drawing.Size(706, 24);
            this.lcEditArguments.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditArguments, "lcEditArguments");
            this.lcEditArguments.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditArguments.TextVisible = false;
            // 
            // lcCheckChangeOwnership
            // 
            this.lcCheckChangeOwnership.Control = this.checkChangeOwnership;
            this.lcCheckChangeOwnership.Location = new System.Drawing.Point(0, 305);
            this.lcCheckChangeOwnership.Name = "lcCheckChangeOwnership";
            this.lcCheckChangeOwnership.Size = new System.Drawing.Size(207, 23);
            this.lcCheckChangeOwnership.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckChangeOwnership, "lcCheckChangeOwnership");
            this.lcCheckChangeOwnership.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckChangeOwnership.TextVisible = false;
            // 
            // lcCheckReplaceEnvVariables
            // 
            this.lcCheckReplaceEnvVariables.Control = this.checkReplaceEnvVariables;
            this.lcCheckReplaceEnvVariables.Location = new System.Drawing.Point(0, 48);
            this.lcCheckReplaceEnvVariables.Name = "lcCheckReplaceEnvVariables";
            this.lcCheckReplaceEnvVariables.Size = new System.Drawing.Size(706, 23);
            this.lcCheckReplaceEnvVariables.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckReplaceEnvVariables, "lcCheckReplaceEnvVariables");
            this.lcCheckReplaceEnvVariables.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckReplaceEnvVariables.TextVisible = false;
            // 
            // lcCheckApplyToChildProcesses
            // 
            this.lcCheckApplyToChildProcesses.Control = this.checkApplyToChildProcesses;
            this.lcCheckApplyToChildProcesses.Location = new System.Drawing.Point(0, 259);
            this.lcCheckApplyToChildProcesses.Name = "lcCheckApplyToChildProcesses";
            this.lcCheckApplyToChildProcesses.Size = new System.Drawing.Size(706, 23);
            this.lcCheckApplyToChildProcesses.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckApplyToChildProcesses, "lcCheckApplyToChildProcesses");
            this.lcCheckApplyToChildProcesses.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckApplyToChildProcesses.TextVisible = false;
            // 
            // lcLabelFile
            // 
            this.lcLabelFile.Control = this.labelFile;
            this.lcLabelFile.Location = new System.Drawing.Point(0, 0);
            this.lcLabelFile.Name = "lcLabelFile";
            this.lcLabelFile.Size = new System.Drawing.Size(706, 24);
            this.lcLabelFile.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelFile, "lcLabelFile");
            this.lcLabelFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelFile.TextVisible = false;
            // 
            // lcLabelArguments
            // 
            this.lcLabelArguments.Control = this.labelArguments;
            this.lcLabelArguments.Location = new System.Drawing.Point(0, 140);
            this.lcLabelArguments.Name = "lcLabelArguments";
            this.lcLabelArguments.Size = new System.Drawing.Size(706, 24);
            this.lcLabelArguments.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelArguments, "lcLabelArguments");
            this.lcLabelArguments.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelArguments.TextVisible = false;
            // 
            // lcLabelPolicy
            // 
            this.lcLabelPolicy.Control = this.labelPolicy;
            this.lcLabelPolicy.Location = new System.Drawing.Point(0, 211);
            this.lcLabelPolicy.Name = "lcLabelPolicy";
            this.lcLabelPolicy.Size = new System.Drawing.Size(706, 24);
            this.lcLabelPolicy.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelPolicy, "lcLabelPolicy");
            this.lcLabelPolicy.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelPolicy.TextVisible = false;
            // 
            // lcLabelDescription
            // 
            this.lcLabelDescription.Control = this.labelDescription;
            this.lcLabelDescription.Location = new System.Drawing.Point(0, 328);
            this.lcLabelDescription.Name = "lcLabelDescription";
            this.lcLabelDescription.Size = new System.Drawing.Size(706, 24);
            this.lcLabelDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelDescription, "lcLabelDescription");
            this.lcLabelDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelDescription.TextVisible = false;
            // 
            // lcLabelEnsureAdminMembership
            // 
            this.lcLabelEnsureAdminMembership.Control = this.labelEnsureAdminMembership;
            resources.ApplyResources(this.lcLabelEnsureAdminMembership, "lcLabelEnsureAdminMembership");
            this.lcLabelEnsureAdminMembership.Location = new System.Drawing.Point(207, 305);
            this.lcLabelEnsureAdminMembership.Name = "lcLabelEnsureAdminMembership";
            this.lcLabelEnsureAdminMembership.Size = new System.Drawing.Size(258, 23);
            this.lcLabelEnsureAdminMembership.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelEnsureAdminMembership.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(465, 305);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(241, 23);
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcLayoutControlGroupFileHash
            // 
            this.lcLayoutControlGroupFileHash.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcLayoutControlGroupFileHash.GroupBordersVisible = false;
            this.lcLayoutControlGroupFileHash.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLabelHashValue,
            this.lcEditHash,
            this.lcButtonRescan});
            this.lcLayoutControlGroupFileHash.Location = new System.Drawing.Point(0, 376);
            this.lcLayoutControlGroupFileHash.Name = "lcLayoutControlGroupFileHash";
            this.lcLayoutControlGroupFileHash.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcLayoutControlGroupFileHash.Size = new System.Drawing.Size(706, 75);
            this.lcLayoutControlGroupFileHash.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLayoutControlGroupFileHash, "lcLayoutControlGroupFileHash");
            this.lcLayoutControlGroupFileHash.TextVisible = false;
            // 
            // lcLabelHashValue
            // 
            this.lcLabelHashValue.Control = this.labelHashValue;
            resources.ApplyResources(this.lcLabelHashValue, "lcLabelHashValue");
            this.lcLabelHashValue.Location = new System.Drawing.Point(0, 0);
            this.lcLabelHashValue.Name = "lcLabelHashValue";
            this.lcLabelHashValue.Size = new System.Drawing.Size(706, 19);
            this.lcLabelHashValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelHashValue.TextVisible = false;
            // 
            // lcEditHash
            // 
            this.lcEditHash.Control = this.editHash;
            this.lcEditHash.Location = new System.Drawing.Point(0, 19);
            this.lcEditHash.Name = "lcEditHash";
            this.lcEditHash.Size = new System.Drawing.Size(706, 24);
            this.lcEditHash.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditHash, "lcEditHash");
            this.lcEditHash.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditHash.TextVisible = false;
            // 
            // lcButtonRescan
            // 
            this.lcButtonRescan.Control = this.buttonRescan;
            this.lcButtonRescan.Location = new System.Drawing.Point(0, 43);
            this.lcButtonRescan.Name = "lcButtonRescan";
            this.lcButtonRescan.Size = new System.Drawing.Size(706, 27);
            this.lcButtonRescan.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcButtonRescan, "lcButtonRescan");
            this.lcButtonRescan.TextSize = new System.Drawing.Size(0, 0);
            this.lcButtonRescan.TextVisible = false;
            // 
            // lcTabMetadata
            // 
            this.lcTabMetadata.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcMetaDataEditor});
            this.lcTabMetadata.Location = new System.Drawing.Point(0, 0);
            this.lcTabMetadata.Name = "lcTabMetadata";
            this.lcTabMetadata.Size = new System.Drawing.Size(706, 451);
            resources.ApplyResources(this.lcTabMetadata, "lcTabMetadata");
            this.lcTabMetadata.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcMetaDataEditor
            // 
            this.lcMetaDataEditor.Control = this.fileMetadata;
            this.lcMetaDataEditor.Location = new System.Drawing.Point(0, 0);
            this.lcMetaDataEditor.Name = "lcMetaDataEditor";
            this.lcMetaDataEditor.Size = new System.Drawing.Size(706, 451);
            resources.ApplyResources(this.lcMetaDataEditor, "lcMetaDataEditor");
            this.lcMetaDataEditor.TextSize = new System.Drawing.Size(0, 0);
            this.lcMetaDataEditor.TextVisible = false;
            // 
            // lcOKBtn
            // 
            this.lcOKBtn.Control = this.OKBtn;
            this.lcOKBtn.Location = new System.Drawing.Point(572, 497);
            this.lcOKBtn.Name = "lcOKBtn";
            this.lcOKBtn.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcOKBtn, "lcOKBtn");
            this.lcOKBtn.TextSize = new System.Drawing.Size(0, 0);
            this.lcOKBtn.TextVisible = false;
            // 
            // lcButtonCancel
            // 
            this.lcButtonCancel.Control = this.buttonCancel;
            this.lcButtonCancel.Location = new System.Drawing.Point(651, 497);
            this.lcButtonCancel.Name = "lcButtonCancel";
            this.lcButtonCancel.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcButtonCancel, "lcButtonCancel");
            this.lcButtonCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcButtonCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 497);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(572, 27);
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // CustomCommandLineDlg
            // 
            this.AcceptButton = this.OKBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.CausesValidation = false;
            this.Controls.Add(this.pnlFileDetails);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = AM.Dialogs.DialogResources.Active_file_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomCommandLineDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CustomCommandLineDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFileDetails)).EndInit();
            this.pnlFileDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editHash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowUntrustedOwner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboPolicy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkApplyPolicyToCommonDialogs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExprArgs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMakeAccessible.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editArguments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkChangeOwnership.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkReplaceEnvVariables.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkApplyToChildProcesses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAllowUntrustedOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComboPolicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckApplyPolicyToCommonDialogs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExprArgs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckMakeAccessible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditArguments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckChangeOwnership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckReplaceEnvVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckApplyToChildProcesses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelArguments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelPolicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelEnsureAdminMembership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLayoutControlGroupFileHash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelHashValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditHash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcButtonRescan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabMetadata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMetaDataEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOKBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcButtonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
