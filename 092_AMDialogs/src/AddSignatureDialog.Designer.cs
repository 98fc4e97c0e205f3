namespace AM.Dialogs
{
    partial class AddSignatureDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSignatureDialog));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelArguments = new DevExpress.XtraEditors.LabelControl();
            this.fileNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelHashValue = new DevExpress.XtraEditors.LabelControl();
            this.editArguments = new DevExpress.XtraEditors.TextEdit();
            this.buttonRescan = new DevExpress.XtraEditors.SimpleButton();
            this.fileNameControl = new DevExpress.XtraEditors.ButtonEdit();
            this.editHash = new DevExpress.XtraEditors.ButtonEdit();
            this.editDescription = new DevExpress.XtraEditors.ButtonEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkSilentDeny = new DevExpress.XtraEditors.CheckEdit();
            this.checkIgnoreAuditEventFiltering = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcTabPageProperties = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcEditArguments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcButtonRescan = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileNameControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEditHash = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEditDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelArguments = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFileNameLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelHashValue = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcLabelOptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckSilentDeny = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckIgnoreAuditEventFiltering = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabPageAccessTimes = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcTabPageApplicationLimits = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpaceButtons = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.accessTimesControl = new AM.Controls.AccessTimesControl();
            this.applicationLimitsControl = new AM.Controls.ApplicationLimitsControl();
            this.lcAccessTimesControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcApplicationLimitsControl = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editArguments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editHash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSilentDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIgnoreAuditEventFiltering.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditArguments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcButtonRescan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileNameControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditHash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelArguments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileNameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelHashValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckSilentDeny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreAuditEventFiltering)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageAccessTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageApplicationLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAccessTimesControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcApplicationLimitsControl)).BeginInit();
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
            this.pnlDialogLayout.Controls.Add(this.labelOptions);
            this.pnlDialogLayout.Controls.Add(this.labelArguments);
            this.pnlDialogLayout.Controls.Add(this.fileNameLabel);
            this.pnlDialogLayout.Controls.Add(this.labelDescription);
            this.pnlDialogLayout.Controls.Add(this.labelHashValue);
            this.pnlDialogLayout.Controls.Add(this.editArguments);
            this.pnlDialogLayout.Controls.Add(this.buttonRescan);
            this.pnlDialogLayout.Controls.Add(this.fileNameControl);
            this.pnlDialogLayout.Controls.Add(this.editHash);
            this.pnlDialogLayout.Controls.Add(this.editDescription);
            this.pnlDialogLayout.Controls.Add(this.cancelButton);
            this.pnlDialogLayout.Controls.Add(this.okButton);
            this.pnlDialogLayout.Controls.Add(this.checkSilentDeny);
            this.pnlDialogLayout.Controls.Add(this.checkIgnoreAuditEventFiltering);
            this.pnlDialogLayout.Controls.Add(this.applicationLimitsControl);
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // 
            // labelOptions
            // 
            this.labelOptions.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelOptions.Appearance.Font")));
            this.labelOptions.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelOptions, "labelOptions");
            this.labelOptions.Name = "labelOptions";
            this.labelOptions.StyleController = this.pnlDialogLayout;
            // 
            // labelArguments
            // 
            this.labelArguments.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelArguments.Appearance.Font")));
            this.labelArguments.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelArguments, "labelArguments");
            this.labelArguments.Name = "labelArguments";
            this.labelArguments.StyleController = this.pnlDialogLayout;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("fileNameLabel.Appearance.Font")));
            this.fileNameLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.fileNameLabel, "fileNameLabel");
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.StyleController = this.pnlDialogLayout;
            // 
            // labelDescription
            // 
            this.labelDescription.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelDescription.Appearance.Font")));
            this.labelDescription.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.StyleController = this.pnlDialogLayout;
            // 
            // labelHashValue
            // 
            this.labelHashValue.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelHashValue.Appearance.Font")));
            this.labelHashValue.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelHashValue, "labelHashValue");
            this.labelHashValue.Name = "labelHashValue";
            this.labelHashValue.StyleController = this.pnlDialogLayout;
            // 
            // editArguments
            // 
            resources.ApplyResources(this.editArguments, "editArguments");
            this.editArguments.Name = "editArguments";
            this.editArguments.Properties.NullValuePrompt = resources.GetString("editArguments.Properties.NullValuePrompt");
            this.editArguments.StyleController = this.pnlDialogLayout;
            this.editArguments.EditValueChanged += new System.EventHandler(this.editArguments_EditValueChanged);
            // 
            // buttonRescan
            // 
            this.buttonRescan.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.buttonRescan, "buttonRescan");
            this.buttonRescan.Name = "buttonRescan";
            this.buttonRescan.StyleController = this.pnlDialogLayout;
            this.buttonRescan.Click += new System.EventHandler(this.buttonRescan_Click);
            // 
            // fileNameControl
            // 
            resources.ApplyResources(this.fileNameControl, "fileNameControl");
            this.fileNameControl.Name = "fileNameControl";
            this.fileNameControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fileNameControl.Properties.NullValuePrompt = resources.GetString("fileNameControl.Properties.NullValuePrompt");
            this.fileNameControl.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("fileNameControl.Properties.NullValuePromptShowForEmptyValue")));
            this.fileNameControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.fileNameControl.StyleController = this.pnlDialogLayout;
            this.fileNameControl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.browseButton_Click);
            this.fileNameControl.EditValueChanged += new System.EventHandler(this.fileNameControl_EditValueChanged);
            this.fileNameControl.Click += new System.EventHandler(this.fileNameControl_Click);
            this.fileNameControl.Validating += new System.ComponentModel.CancelEventHandler(this.fileNameControl_Validating);
            // 
            // editHash
            // 
            resources.ApplyResources(this.editHash, "editHash");
            this.editHash.Name = "editHash";
            this.editHash.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.editHash.Properties.ReadOnly = true;
            this.editHash.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.browseButton_Click);
            this.editHash.StyleController = this.pnlDialogLayout;
            // 
            // editDescription
            // 
            resources.ApplyResources(this.editDescription, "editDescription");
            this.editDescription.Name = "editDescription";
            this.editDescription.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.editDescription.Properties.NullValuePrompt = resources.GetString("editDescription.Properties.NullValuePrompt");
            this.editDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("editDescription.Properties.NullValuePromptShowForEmptyValue")));
            this.editDescription.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.browseButton_Click);
            this.editDescription.StyleController = this.pnlDialogLayout;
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
            this.lcEmptySpaceButtons,
            this.lcOkButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(649, 450);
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
            this.lcTabControl.Size = new System.Drawing.Size(629, 403);
            this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabPageProperties,
            this.lcTabPageAccessTimes,
            this.lcTabPageApplicationLimits});
            resources.ApplyResources(this.lcTabControl, "lcTabControl");
            this.lcTabControl.CustomHeaderButtonClick += new DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventHandler(this.lcTabControl_CustomHeaderButtonClick);
            // 
            // lcTabPageProperties
            // 
            this.lcTabPageProperties.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcEditArguments,
            this.lcButtonRescan,
            this.lcFileNameControl,
            this.lcEditHash,
            this.lcEditDescription,
            this.lcLabelArguments,
            this.lcFileNameLabel,
            this.lcLabelDescription,
            this.lcLabelHashValue,
            this.emptySpaceItem1,
            this.lcLabelOptions,
            this.lcCheckSilentDeny,
            this.lcCheckIgnoreAuditEventFiltering});
            this.lcTabPageProperties.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageProperties.Name = "lcTabPageProperties";
            this.lcTabPageProperties.ShowInCustomizationForm = false;
            this.lcTabPageProperties.Size = new System.Drawing.Size(605, 357);
            resources.ApplyResources(this.lcTabPageProperties, "lcTabPageProperties");
            // 
            // lcEditArguments
            // 
            this.lcEditArguments.Control = this.editArguments;
            this.lcEditArguments.Location = new System.Drawing.Point(0, 72);
            this.lcEditArguments.Name = "lcEditArguments";
            this.lcEditArguments.Size = new System.Drawing.Size(605, 24);
            this.lcEditArguments.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditArguments, "lcEditArguments");
            this.lcEditArguments.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditArguments.TextVisible = false;
            // 
            // lcButtonRescan
            // 
            this.lcButtonRescan.Control = this.buttonRescan;
            this.lcButtonRescan.Location = new System.Drawing.Point(0, 192);
            this.lcButtonRescan.Name = "lcButtonRescan";
            this.lcButtonRescan.Size = new System.Drawing.Size(605, 27);
            this.lcButtonRescan.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcButtonRescan, "lcButtonRescan");
            this.lcButtonRescan.TextSize = new System.Drawing.Size(0, 0);
            this.lcButtonRescan.TextVisible = false;
            // 
            // lcFileNameControl
            // 
            this.lcFileNameControl.Control = this.fileNameControl;
            this.lcFileNameControl.Location = new System.Drawing.Point(0, 24);
            this.lcFileNameControl.Name = "lcFileNameControl";
            this.lcFileNameControl.Size = new System.Drawing.Size(605, 24);
            this.lcFileNameControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcFileNameControl, "lcFileNameControl");
            this.lcFileNameControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileNameControl.TextVisible = false;
            // 
            // lcEditHash
            // 
            this.lcEditHash.Control = this.editHash;
            this.lcEditHash.Location = new System.Drawing.Point(0, 168);
            this.lcEditHash.Name = "lcEditHash";
            this.lcEditHash.Size = new System.Drawing.Size(605, 24);
            this.lcEditHash.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditHash, "lcEditHash");
            this.lcEditHash.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditHash.TextVisible = false;
            // 
            // lcEditDescription
            // 
            this.lcEditDescription.Control = this.editDescription;
            this.lcEditDescription.Location = new System.Drawing.Point(0, 120);
            this.lcEditDescription.Name = "lcEditDescription";
            this.lcEditDescription.Size = new System.Drawing.Size(605, 24);
            this.lcEditDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcEditDescription, "lcEditDescription");
            this.lcEditDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcEditDescription.TextVisible = false;
            // 
            // lcLabelArguments
            // 
            this.lcLabelArguments.Control = this.labelArguments;
            this.lcLabelArguments.Location = new System.Drawing.Point(0, 48);
            this.lcLabelArguments.Name = "lcLabelArguments";
            this.lcLabelArguments.Size = new System.Drawing.Size(605, 24);
            this.lcLabelArguments.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelArguments, "lcLabelArguments");
            this.lcLabelArguments.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelArguments.TextVisible = false;
            // 
            // lcFileNameLabel
            // 
            this.lcFileNameLabel.Control = this.fileNameLabel;
            this.lcFileNameLabel.Location = new System.Drawing.Point(0, 0);
            this.lcFileNameLabel.Name = "lcFileNameLabel";
            this.lcFileNameLabel.Size = new System.Drawing.Size(605, 24);
            this.lcFileNameLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcFileNameLabel, "lcFileNameLabel");
            this.lcFileNameLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcFileNameLabel.TextVisible = false;
            // 
            // lcLabelDescription
            // 
            this.lcLabelDescription.Control = this.labelDescription;
            this.lcLabelDescription.Location = new System.Drawing.Point(0, 96);
            this.lcLabelDescription.Name = "lcLabelDescription";
            this.lcLabelDescription.Size = new System.Drawing.Size(605, 24);
            this.lcLabelDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelDescription, "lcLabelDescription");
            this.lcLabelDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelDescription.TextVisible = false;
            // 
            // lcLabelHashValue
            // 
            this.lcLabelHashValue.Control = this.labelHashValue;
            this.lcLabelHashValue.Location = new System.Drawing.Point(0, 144);
            this.lcLabelHashValue.Name = "lcLabelHashValue";
            this.lcLabelHashValue.Size = new System.Drawing.Size(605, 24);
            this.lcLabelHashValue.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelHashValue, "lcLabelHashValue");
            this.lcLabelHashValue.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelHashValue.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 289);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(605, 68);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcLabelOptions
            // 
            this.lcLabelOptions.Control = this.labelOptions;
            this.lcLabelOptions.Location = new System.Drawing.Point(0, 219);
            this.lcLabelOptions.Name = "lcLabelOptions";
            this.lcLabelOptions.Size = new System.Drawing.Size(605, 24);
            this.lcLabelOptions.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLabelOptions, "lcLabelOptions");
            this.lcLabelOptions.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelOptions.TextVisible = false;
            this.lcLabelOptions.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCheckSilentDeny
            // 
            this.lcCheckSilentDeny.Control = this.checkSilentDeny;
            this.lcCheckSilentDeny.Location = new System.Drawing.Point(0, 243);
            this.lcCheckSilentDeny.Name = "lcCheckSilentDeny";
            this.lcCheckSilentDeny.Size = new System.Drawing.Size(605, 23);
            this.lcCheckSilentDeny.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckSilentDeny, "lcCheckSilentDeny");
            this.lcCheckSilentDeny.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckSilentDeny.TextVisible = false;
            this.lcCheckSilentDeny.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCheckIgnoreAuditEventFiltering
            // 
            this.lcCheckIgnoreAuditEventFiltering.Control = this.checkIgnoreAuditEventFiltering;
            this.lcCheckIgnoreAuditEventFiltering.Location = new System.Drawing.Point(0, 266);
            this.lcCheckIgnoreAuditEventFiltering.Name = "lcCheckIgnoreAuditEventFiltering";
            this.lcCheckIgnoreAuditEventFiltering.Size = new System.Drawing.Size(605, 23);
            this.lcCheckIgnoreAuditEventFiltering.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckIgnoreAuditEventFiltering, "lcCheckIgnoreAuditEventFiltering");
            this.lcCheckIgnoreAuditEventFiltering.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIgnoreAuditEventFiltering.TextVisible = false;
            this.lcCheckIgnoreAuditEventFiltering.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcTabPageAccessTimes
            // 
            this.lcTabPageAccessTimes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcAccessTimesControl});
            this.lcTabPageAccessTimes.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageAccessTimes.Name = "lcTabPageAccessTimes";
            this.lcTabPageAccessTimes.ShowInCustomizationForm = false;
            this.lcTabPageAccessTimes.Size = new System.Drawing.Size(605, 357);
            resources.ApplyResources(this.lcTabPageAccessTimes, "lcTabPageAccessTimes");
            this.lcTabPageAccessTimes.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcTabPageApplicationLimits
            // 
            this.lcTabPageApplicationLimits.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcApplicationLimitsControl});
            this.lcTabPageApplicationLimits.Location = new System.Drawing.Point(0, 0);
            this.lcTabPageApplicationLimits.Name = "lcTabPageApplicationLimits";
            this.lcTabPageApplicationLimits.ShowInCustomizationForm = false;
            this.lcTabPageApplicationLimits.Size = new System.Drawing.Size(605, 357);
            resources.ApplyResources(this.lcTabPageApplicationLimits, "lcTabPageApplicationLimits");
            this.lcTabPageApplicationLimits.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(550, 403);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // lcEmptySpaceButtons
            // 
            this.lcEmptySpaceButtons.AllowHotTrack = false;
            this.lcEmptySpaceButtons.Location = new System.Drawing.Point(0, 403);
            this.lcEmptySpaceButtons.Name = "lcEmptySpaceButtons";
            this.lcEmptySpaceButtons.Size = new System.Drawing.Size(471, 27);
            resources.ApplyResources(this.lcEmptySpaceButtons, "lcEmptySpaceButtons");
            this.lcEmptySpaceButtons.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new System.Drawing.Point(471, 403);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // applicationLimitsControl
            // 
            this.applicationLimitsControl.ApplicationLimitsEnabled = false;
            this.applicationLimitsControl.ApplicationLimitsMaxInstances = 0;
            resources.ApplyResources(this.applicationLimitsControl, "applicationLimitsControl");
            this.applicationLimitsControl.Name = "applicationLimitsControl";
            // 
            // lcAccessTimesControl
            // 
            this.lcAccessTimesControl.Control = this.accessTimesControl;
            this.lcAccessTimesControl.Location = new System.Drawing.Point(0, 0);
            this.lcAccessTimesControl.Name = "lcAccessTimesControl";
            this.lcAccessTimesControl.Size = new System.Drawing.Size(605, 357);
            resources.ApplyResources(this.lcAccessTimesControl, "lcAccessTimesControl");
            this.lcAccessTimesControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcAccessTimesControl.TextVisible = false;
            // 
            // lcApplicationLimitsControl
            // 
            this.lcApplicationLimitsControl.Control = this.applicationLimitsControl;
            this.lcApplicationLimitsControl.Location = new System.Drawing.Point(0, 0);
            this.lcApplicationLimitsControl.Name = "lcApplicationLimitsControl";
            this.lcApplicationLimitsControl.Size = new System.Drawing.Size(605, 357);
            resources.ApplyResources(this.lcApplicationLimitsControl, "lcApplicationLimitsControl");
            this.lcApplicationLimitsControl.TextSize = new System.Drawing.Size(0, 0);
            this.lcApplicationLimitsControl.TextVisible = false;
            // 
            // AddSignatureDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlDialogLayout);
            this.Icon = DialogResources.Active_signature_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSignatureDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Dialog_Load);
            this.Shown += new System.EventHandler(this.Dialog_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            this.pnlDialogLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editArguments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editHash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSilentDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIgnoreAuditEventFiltering.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditArguments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcButtonRescan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileNameControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditHash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEditDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelArguments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFileNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelHashValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckSilentDeny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIgnoreAuditEventFiltering)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageAccessTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabPageApplicationLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAccessTimesControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcApplicationLimitsControl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.ButtonEdit fileNameControl;
        private AM.Controls.ApplicationLimitsControl applicationLimitsControl;
        private DevExpress.XtraEditors.ButtonEdit editDescription;
        private DevExpress.XtraEditors.ButtonEdit editHash;
        private DevExpress.XtraEditors.SimpleButton buttonRescan;
        private AM.Controls.AccessTimesControl accessTimesControl;
        private DevExpress.XtraEditors.TextEdit editArguments;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraEditors.LabelControl labelArguments;
        private DevExpress.XtraEditors.LabelControl fileNameLabel;
        private DevExpress.XtraEditors.LabelControl labelDescription;
        private DevExpress.XtraEditors.LabelControl labelHashValue;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.TabbedControlGroup lcTabControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageProperties;
        private DevExpress.XtraLayout.LayoutControlItem lcEditArguments;
        private DevExpress.XtraLayout.LayoutControlItem lcButtonRescan;
        private DevExpress.XtraLayout.LayoutControlItem lcFileNameControl;
        private DevExpress.XtraLayout.LayoutControlItem lcEditHash;
        private DevExpress.XtraLayout.LayoutControlItem lcEditDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelArguments;
        private DevExpress.XtraLayout.LayoutControlItem lcFileNameLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelHashValue;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageAccessTimes;
        private DevExpress.XtraLayout.LayoutControlItem lcAccessTimesControl;
        private DevExpress.XtraLayout.LayoutControlGroup lcTabPageApplicationLimits;
        private DevExpress.XtraLayout.LayoutControlItem lcApplicationLimitsControl;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpaceButtons;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraEditors.CheckEdit checkSilentDeny;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckSilentDeny;
        private DevExpress.XtraEditors.CheckEdit checkIgnoreAuditEventFiltering;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckIgnoreAuditEventFiltering;
    }
}
