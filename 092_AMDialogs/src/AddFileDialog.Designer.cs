namespace AM.Dialogs
{
    partial class AddFileDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddFileDialog));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.fileLabel = new DevExpress.XtraEditors.LabelControl();
            this.argumentsLabel = new DevExpress.XtraEditors.LabelControl();
            this.optionsLabel = new DevExpress.XtraEditors.LabelControl();
            this.editArguments = new DevExpress.XtraEditors.TextEdit();
            this.editDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.fileNameControl = new DevExpress.XtraEditors.ButtonEdit();
            this.checkAllowNonTrustedOwner = new DevExpress.XtraEditors.CheckEdit();
            this.checkUseRegExprArgs = new DevExpress.XtraEditors.CheckEdit();
            this.checkUseRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.replaceEnvVarsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkSilentDeny = new DevExpress.XtraEditors.CheckEdit();
            this.fileMetadata = new AM.Controls.MetaDataEditor();
            this.accessTimesControl = new AM.Controls.AccessTimesControl();
            this.applicationLimitsControl = new AM.Controls.ApplicationLimitsControl();
            this.checkIgnoreAuditEventFiltering = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcTabPageProperties = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcEditArguments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEditDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileNameControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckAllowNonTrustedOwner = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckUseRegExprArgs = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckUseRegExpr = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcReplaceEnvVarsCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelOptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcArgumentsLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelFile = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckSilentDeny = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreAuditEventFiltering = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabPageMetadata = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcMetaDataEditor = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabPageAccessTimes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcAccessTimesControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabPageApplicationLimits = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcApplicationLimitsControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editArguments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowNonTrustedOwner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExprArgs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceEnvVarsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSilentDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIgnoreAuditEventFiltering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditArguments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileNameControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAllowNonTrustedOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExprArgs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReplaceEnvVarsCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcArgumentsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckSilentDeny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreAuditEventFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageMetadata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMetaDataEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageAccessTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAccessTimesControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageApplicationLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcApplicationLimitsControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.pnlDialogLayout;
            // 
            // pnlDialogLayout
            // 
            this.pnlDialogLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlDialogLayout.Controls.Add(this.descriptionLabel);
            this.pnlDialogLayout.Controls.Add(this.fileLabel);
            this.pnlDialogLayout.Controls.Add(this.argumentsLabel);
            this.pnlDialogLayout.Controls.Add(this.optionsLabel);
            this.pnlDialogLayout.Controls.Add(this.editArguments);
            this.pnlDialogLayout.Controls.Add(this.editDescription);
            this.pnlDialogLayout.Controls.Add(this.fileNameControl);
            this.pnlDialogLayout.Controls.Add(this.checkAllowNonTrustedOwner);
            this.pnlDialogLayout.Controls.Add(this.checkUseRegExprArgs);
            this.pnlDialogLayout.Controls.Add(this.checkUseRegExpr);
            this.pnlDialogLayout.Controls.Add(this.replaceEnvVarsCheck);
            this.pnlDialogLayout.Controls.Add(this.cancelButton);
            this.pnlDialogLayout.Controls.Add(this.okButton);
            this.pnlDialogLayout.Controls.Add(this.checkSilentDeny);
            this.pnlDialogLayout.Controls.Add(this.checkIgnoreAuditEventFiltering);
            this.pnlDialogLayout.Controls.Add(this.fileMetadata);
            this.pnlDialogLayout.Controls.Add(this.accessTimesControl);
            this.pnlDialogLayout.Controls.Add(this.applicationLimitsControl);
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Appearance.Font")));
            this.descriptionLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.StyleController = this.pnlDialogLayout;
            // 
            // fileLabel
            // 
            this.fileLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fileLabel.Appearance.Font")));
            this.fileLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.fileLabel, "fileLabel");
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.StyleController = this.pnlDialogLayout;
            // 
            // argumentsLabel
            // 
            this.argumentsLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("argumentsLabel.Appearance.Font")));
            this.argumentsLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.argumentsLabel, "argumentsLabel");
            this.argumentsLabel.Name = "argumentsLabel";
            this.argumentsLabel.StyleController = this.pnlDialogLayout;
            // 
            // optionsLabel
            // 
            this.optionsLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("optionsLabel.Appearance.Font")));
            this.optionsLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.optionsLabel, "optionsLabel");
            this.optionsLabel.Name = "optionsLabel";
            this.optionsLabel.StyleController = this.pnlDialogLayout;
            // 
            // editArguments
            // 
            resources.ApplyResources(this.editArguments, "editArguments");
            this.editArguments.Name = "editArguments";
            this.editArguments.Properties.NullValuePrompt = resources.GetString("editArguments.Properties.NullValuePrompt");
            this.editArguments.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editArguments.Properties.NullValuePromptShowForEmptyValue")));
            this.editArguments.StyleController = this.pnlDialogLayout;
            this.editArguments.EditValueChanged += new System.EventHandler(this.editArguments_EditValueChanged);
            // 
            // editDescription
            // 
            resources.ApplyResources(this.editDescription, "editDescription");
            this.editDescription.Name = "editDescription";
            this.editDescription.Properties.NullValuePrompt = resources.GetString("editDescription.Properties.NullValuePrompt");
            this.editDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editDescription.Properties.NullValuePromptShowForEmptyValue")));
            this.editDescription.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.browseButton_Click);
            this.editDescription.StyleController = this.pnlDialogLayout;
            // 
            // fileNameControl
            // 
            resources.ApplyResources(this.fileNameControl, "fileNameControl");
            this.fileNameControl.Name = "fileNameControl";
            this.fileNameControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fileNameControl.Properties.NullValuePrompt = resources.GetString("fileNameControl.Properties.NullValuePrompt");
            this.fileNameControl.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("fileNameControl.Properties.NullValuePromptShowForEmptyValue")));
            this.fileNameControl.StyleController = this.pnlDialogLayout;
            this.fileNameControl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.browseButton_Click);
            // 
            // checkAllowNonTrustedOwner
            // 
            resources.ApplyResources(this.checkAllowNonTrustedOwner, "checkAllowNonTrustedOwner");
            this.checkAllowNonTrustedOwner.Name = "checkAllowNonTrustedOwner";
            this.checkAllowNonTrustedOwner.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkAllowNonTrustedOwner.Properties.Caption = resources.GetString("checkAllowNonTrustedOwner.Properties.Caption");
            this.checkAllowNonTrustedOwner.StyleController = this.pnlDialogLayout;
            // 
            // checkUseRegExprArgs
            // 
            resources.ApplyResources(this.checkUseRegExprArgs, "checkUseRegExprArgs");
            this.checkUseRegExprArgs.Name = "checkUseRegExprArgs";
            this.checkUseRegExprArgs.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExprArgs.Properties.Caption = resources.GetString("checkUseRegExprArgs.Properties.Caption");
            this.checkUseRegExprArgs.StyleController = this.pnlDialogLayout;
            this.checkUseRegExprArgs.CheckedChanged += new System.EventHandler(this.checkUseRegExprArgs_CheckedChanged);
            // 
            // checkUseRegExpr
            // 
            resources.ApplyResources(this.checkUseRegExpr, "checkUseRegExpr");
            this.checkUseRegExpr.Name = "checkUseRegExpr";
            this.checkUseRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExpr.Properties.Caption = resources.GetString("checkUseRegExpr.Properties.Caption");
            this.checkUseRegExpr.StyleController = this.pnlDialogLayout;
            this.checkUseRegExpr.CheckedChanged += new System.EventHandler(this.UseRegExpr_CheckedChanged);
            // 
            // replaceEnvVarsCheck
            // 
            resources.ApplyResources(this.replaceEnvVarsCheck, "replaceEnvVarsCheck");
            this.replaceEnvVarsCheck.Name = "replaceEnvVarsCheck";
            this.replaceEnvVarsCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.replaceEnvVarsCheck.Properties.Caption = resources.GetString("replaceEnvVarsCheck.Properties.Caption");
            this.replaceEnvVarsCheck.StyleController = this.pnlDialogLayout;
            this.replaceEnvVarsCheck.CheckedChanged += new System.EventHandler(this.replaceEnvVarsCheck_CheckedChanged);
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.pnlDialogLayout;
            // 
            // checkSilentDeny
            // 
            resources.ApplyResources(this.checkSilentDeny, "checkSilentDeny");
            this.checkSilentDeny.Name = "checkSilentDeny";
            this.checkSilentDeny.Properties.Caption = resources.GetString("checkSilentDeny.Properties.Caption");
            this.checkSilentDeny.StyleController = this.pnlDialogLayout;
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
            // accessTimesControl
            // 
            this.accessTimesControl.AccessTimes = null;
            this.accessTimesControl.AccessTimesEnabled = false;
            resources.ApplyResources(this.accessTimesControl, "accessTimesControl");
            this.accessTimesControl.Name = "accessTimesControl";
            // 
            // applicationLimitsControl
            // 
            this.applicationLimitsControl.ApplicationLimitsEnabled = false;
            this.applicationLimitsControl.ApplicationLimitsMaxInstances = 1;
            resources.ApplyResources(this.applicationLimitsControl, "applicationLimitsControl");
            this.applicationLimitsControl.Name = "applicationLimitsControl";
            // 
            // checkIgnoreAuditEventFiltering
            // 
            resources.ApplyResources(this.checkIgnoreAuditEventFiltering, "checkIgnoreAuditEventFiltering");
            this.checkIgnoreAuditEventFiltering.Name = "checkIgnoreAuditEventFiltering";
            this.checkIgnoreAuditEventFiltering.Properties.Caption = resources.GetString("checkIgnoreAuditEventFiltering.Properties.Caption");
            this.checkIgnoreAuditEventFiltering.StyleController = this.pnlDialogLayout;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabControl,
            this.lcCancelButton,
            this.lcOkButton,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(669, 544);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTabControl
            // 
            this.lcTabControl.CustomHeaderButtons.AddRange(new DevExpress.XtraTab.Buttons.CustomHeaderButton[] {
            new DevExpress.XtraTab.Buttons.CustomHeaderButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lcTabControl.CustomHeaderButtons"))))});
            this.lcTabControl.Location = new System.Drawing.Point(0, 0);
            this.lcTabControl.Name = "lcTabControl";
            this.lcTabControl.SelectedTabPage = this.lcTabPageProperties;
            this.lcTabControl.Size = new System.Drawing.Size(649, 493);
            this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabPageProperties,
            this.lcTabPageMetadata,
            this.lcTabPageAccessTimes,
            this.lcTabPageApplicationLimits});
            resources.ApplyResources(this.lcTabControl, "lcTabControl");
            this.lcTabControl.SelectedPageChanged += new DevExpress.XtraLayout.LayoutTabPageChangedEventHandler(this.tabControlitem_SelectedPageChanged);
            this.lcTabControl.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.lcTabControl_CustomHeaderButtonClick);
            // 
            // lcTabPageProperties
            // 
            this.lcTabPageProperties.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcEditArguments,
            this.lcEditDescription,
            this.lcFileNameControl,
            this.lcCheckAllowNonTrustedOwner,
            this.lcCheckUseRegExprArgs,
            this.lcCheckUseRegExpr,
            this.lcReplaceEnvVarsCheck,
            this.lcLabelOptions,
            this.lcArgumentsLabel,
            this.lcLabelFile,
            this.lcDescriptionLabel,
            this.lcCheckSilentDeny,
            this.lcCheckIgnoreAuditEventFiltering});
            this.lcTabPageProperties.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageProperties.Name = "lcTabPageProperties";
            this.lcTabPageProperties.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcTabPageProperties, "lcTabPageProperties");
            // 
            // lcEditArguments
            // 
            this.lcEditArguments.Control = this.editArguments;
            this.lcEditArguments.Location = new System.Drawing.Point(0, 118);
            this.lcEditArguments.Name = "lcEditArguments";
            this.lcEditArguments.Size = new System.Drawing.Size(625, 24);
            this.lcEditArguments.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditArguments, "lcEditArguments");
            this.lcEditArguments.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcEditArguments.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditArguments.TextVisible = false;
            // 
            // lcEditDescription
            // 
            this.lcEditDescription.Control = this.editDescription;
            this.lcEditDescription.Location = new System.Drawing.Point(0, 189);
            this.lcEditDescription.Name = "lcEditDescription";
            this.lcEditDescription.Size = new System.Drawing.Size(625, 24);
            this.lcEditDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditDescription, "lcEditDescription");
            this.lcEditDescription.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcEditDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditDescription.TextVisible = false;
            // 
            // lcFileNameControl
            // 
            this.lcFileNameControl.Control = this.fileNameControl;
            this.lcFileNameControl.Location = new System.Drawing.Point(0, 24);
            this.lcFileNameControl.Name = "lcFileNameControl";
            this.lcFileNameControl.Size = new System.Drawing.Size(625, 24);
            this.lcFileNameControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcFileNameControl, "lcFileNameControl");
            this.lcFileNameControl.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcFileNameControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileNameControl.TextVisible = false;
            // 
            // lcCheckAllowNonTrustedOwner
            // 
            this.lcCheckAllowNonTrustedOwner.Control = this.checkAllowNonTrustedOwner;
            this.lcCheckAllowNonTrustedOwner.Location = new System.Drawing.Point(0, 237);
            this.lcCheckAllowNonTrustedOwner.Name = "lcCheckAllowNonTrustedOwner";
            this.lcCheckAllowNonTrustedOwner.Size = new System.Drawing.Size(625, 23);
            this.lcCheckAllowNonTrustedOwner.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckAllowNonTrustedOwner, "lcCheckAllowNonTrustedOwner");
            this.lcCheckAllowNonTrustedOwner.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcCheckAllowNonTrustedOwner.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckAllowNonTrustedOwner.TextVisible = false;
            this.lcCheckAllowNonTrustedOwner.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCheckUseRegExprArgs
            // 
            this.lcCheckUseRegExprArgs.Control = this.checkUseRegExprArgs;
            this.lcCheckUseRegExprArgs.Location = new System.Drawing.Point(0, 142);
            this.lcCheckUseRegExprArgs.Name = "lcCheckUseRegExprArgs";
            this.lcCheckUseRegExprArgs.Size = new System.Drawing.Size(625, 23);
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
            this.lcCheckUseRegExpr.Size = new System.Drawing.Size(625, 23);
            this.lcCheckUseRegExpr.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckUseRegExpr, "lcCheckUseRegExpr");
            this.lcCheckUseRegExpr.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckUseRegExpr.TextVisible = false;
            // 
            // lcReplaceEnvVarsCheck
            // 
            this.lcReplaceEnvVarsCheck.Control = this.replaceEnvVarsCheck;
            this.lcReplaceEnvVarsCheck.Location = new System.Drawing.Point(0, 48);
            this.lcReplaceEnvVarsCheck.Name = "lcReplaceEnvVarsCheck";
            this.lcReplaceEnvVarsCheck.Size = new System.Drawing.Size(625, 23);
            this.lcReplaceEnvVarsCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcReplaceEnvVarsCheck, "lcReplaceEnvVarsCheck");
            this.lcReplaceEnvVarsCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcReplaceEnvVarsCheck.TextVisible = false;
            // 
            // lcLabelOptions
            // 
            this.lcLabelOptions.Control = this.optionsLabel;
            this.lcLabelOptions.Location = new System.Drawing.Point(0, 213);
            this.lcLabelOptions.Name = "lcLabelOptions";
            this.lcLabelOptions.Size = new System.Drawing.Size(625, 24);
            this.lcLabelOptions.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelOptions, "lcLabelOptions");
            this.lcLabelOptions.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelOptions.TextVisible = false;
            this.lcLabelOptions.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcArgumentsLabel
            // 
            this.lcArgumentsLabel.Control = this.argumentsLabel;
            this.lcArgumentsLabel.Location = new System.Drawing.Point(0, 94);
            this.lcArgumentsLabel.Name = "lcArgumentsLabel";
            this.lcArgumentsLabel.Size = new System.Drawing.Size(625, 24);
            this.lcArgumentsLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcArgumentsLabel, "lcArgumentsLabel");
            this.lcArgumentsLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcArgumentsLabel.TextVisible = false;
            // 
            // lcLabelFile
            // 
            this.lcLabelFile.Control = this.fileLabel;
            this.lcLabelFile.Location = new System.Drawing.Point(0, 0);
            this.lcLabelFile.Name = "lcLabelFile";
            this.lcLabelFile.Size = new System.Drawing.Size(625, 24);
            this.lcLabelFile.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelFile, "lcLabelFile");
            this.lcLabelFile.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelFile.TextVisible = false;
            // 
            // lcDescriptionLabel
            // 
            this.lcDescriptionLabel.Control = this.descriptionLabel;
            this.lcDescriptionLabel.Location = new System.Drawing.Point(0, 165);
            this.lcDescriptionLabel.Name = "lcDescriptionLabel";
            this.lcDescriptionLabel.Size = new System.Drawing.Size(625, 24);
            this.lcDescriptionLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcDescriptionLabel, "lcDescriptionLabel");
            this.lcDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescriptionLabel.TextVisible = false;
            // 
            // lcCheckSilentDeny
            // 
            this.lcCheckSilentDeny.Control = this.checkSilentDeny;
            resources.ApplyResources(this.lcCheckSilentDeny, "lcCheckSilentDeny");
            this.lcCheckSilentDeny.Location = new System.Drawing.Point(0, 260);
            this.lcCheckSilentDeny.Name = "lcCheckSilentDeny";
            this.lcCheckSilentDeny.Size = new System.Drawing.Size(625, 23);
            this.lcCheckSilentDeny.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcCheckSilentDeny.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckSilentDeny.TextVisible = false;
            this.lcCheckSilentDeny.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCheckIgnoreAuditEventFiltering
            // 
            this.lcCheckIgnoreAuditEventFiltering.Control = this.checkIgnoreAuditEventFiltering;
            this.lcCheckIgnoreAuditEventFiltering.Location = new System.Drawing.Point(0, 283);
            this.lcCheckIgnoreAuditEventFiltering.Name = "lcCheckIgnoreAuditEventFiltering";
            this.lcCheckIgnoreAuditEventFiltering.Size = new System.Drawing.Size(625, 164);
            this.lcCheckIgnoreAuditEventFiltering.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckIgnoreAuditEventFiltering, "lcCheckIgnoreAuditEventFiltering");
            this.lcCheckIgnoreAuditEventFiltering.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreAuditEventFiltering.TextVisible = false;
            this.lcCheckIgnoreAuditEventFiltering.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcTabPageMetadata
            // 
            this.lcTabPageMetadata.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcMetaDataEditor});
            this.lcTabPageMetadata.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageMetadata.Name = "lcTabPageMetadata";
            this.lcTabPageMetadata.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcTabPageMetadata, "lcTabPageMetadata");
            // 
            // lcMetaDataEditor
            // 
            this.lcMetaDataEditor.Control = this.fileMetadata;
            this.lcMetaDataEditor.Location = new System.Drawing.Point(0, 0);
            this.lcMetaDataEditor.Name = "lcMetaDataEditor";
            this.lcMetaDataEditor.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcMetaDataEditor, "lcMetaDataEditor");
            this.lcMetaDataEditor.TextSize = new System.Drawing.Size(0, 0);
            this.lcMetaDataEditor.TextVisible = false;
            // 
            // lcTabPageAccessTimes
            // 
            this.lcTabPageAccessTimes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcAccessTimesControl});
            this.lcTabPageAccessTimes.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageAccessTimes.Name = "lcTabPageAccessTimes";
            this.lcTabPageAccessTimes.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcTabPageAccessTimes, "lcTabPageAccessTimes");
            this.lcTabPageAccessTimes.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcAccessTimesControl
            // 
            this.lcAccessTimesControl.Control = this.accessTimesControl;
            this.lcAccessTimesControl.Location = new System.Drawing.Point(0, 0);
            this.lcAccessTimesControl.Name = "lcAccessTimesControl";
            this.lcAccessTimesControl.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcAccessTimesControl, "lcAccessTimesControl");
            this.lcAccessTimesControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcAccessTimesControl.TextVisible = false;
            // 
            // lcTabPageApplicationLimits
            // 
            this.lcTabPageApplicationLimits.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcApplicationLimitsControl});
            this.lcTabPageApplicationLimits.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageApplicationLimits.Name = "lcTabPageApplicationLimits";
            this.lcTabPageApplicationLimits.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcTabPageApplicationLimits, "lcTabPageApplicationLimits");
            this.lcTabPageApplicationLimits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcApplicationLimitsControl
            // 
            this.lcApplicationLimitsControl.Control = this.applicationLimitsControl;
            this.lcApplicationLimitsControl.Location = new System.Drawing.Point(0, 0);
            this.lcApplicationLimitsControl.Name = "lcApplicationLimitsControl";
            this.lcApplicationLimitsControl.Size = new System.Drawing.Size(625, 447);
            resources.ApplyResources(this.lcApplicationLimitsControl, "lcApplicationLimitsControl");
            this.lcApplicationLimitsControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcApplicationLimitsControl.TextVisible = false;
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(570, 493);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 31);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new System.Drawing.Point(491, 493);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(79, 31);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 493);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(491, 31);
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddFileDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlDialogLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = DialogResources.Active_file_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFileDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddFileDialog_Load);
            this.Shown += new System.EventHandler(this.AddFileDialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editArguments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAllowNonTrustedOwner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExprArgs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.replaceEnvVarsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSilentDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIgnoreAuditEventFiltering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditArguments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileNameControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAllowNonTrustedOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExprArgs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckUseRegExpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReplaceEnvVarsCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcArgumentsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckSilentDeny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreAuditEventFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageMetadata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMetaDataEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageAccessTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAccessTimesControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageApplicationLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcApplicationLimitsControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private AM.Controls.MetaDataEditor fileMetadata;
        private AM.Controls.AccessTimesControl accessTimesControl;
        private AM.Controls.ApplicationLimitsControl applicationLimitsControl;
        private DevExpress.XtraEditors.CheckEdit checkUseRegExprArgs;
        private DevExpress.XtraEditors.TextEdit editArguments;
        private DevExpress.XtraEditors.CheckEdit checkUseRegExpr;
        private DevExpress.XtraEditors.ButtonEdit editDescription;
        private DevExpress.XtraEditors.ButtonEdit fileNameControl;
        private DevExpress.XtraEditors.CheckEdit checkAllowNonTrustedOwner;
        private DevExpress.XtraEditors.CheckEdit replaceEnvVarsCheck;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup lcTabControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageProperties;
        private DevExpress.XtraLayout.LayoutControlItem lcEditArguments;
        private DevExpress.XtraLayout.LayoutControlItem lcEditDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcFileNameControl;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckAllowNonTrustedOwner;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckUseRegExprArgs;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckUseRegExpr;
        private DevExpress.XtraLayout.LayoutControlItem lcReplaceEnvVarsCheck;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageMetadata;
        private DevExpress.XtraLayout.LayoutControlItem lcMetaDataEditor;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageAccessTimes;
        private DevExpress.XtraLayout.LayoutControlItem lcAccessTimesControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageApplicationLimits;
        private DevExpress.XtraLayout.LayoutControlItem lcApplicationLimitsControl;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraEditors.LabelControl optionsLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelOptions;
        private DevExpress.XtraEditors.LabelControl argumentsLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcArgumentsLabel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl fileLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelFile;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcDescriptionLabel;
        private DevExpress.XtraEditors.CheckEdit checkSilentDeny;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckSilentDeny;
        private DevExpress.XtraEditors.CheckEdit checkIgnoreAuditEventFiltering;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreAuditEventFiltering;
    }
}
