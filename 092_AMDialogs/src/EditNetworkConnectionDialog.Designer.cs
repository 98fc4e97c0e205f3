namespace AM.Dialogs
{
    partial class EditNetworkConnectionDialog
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.LabelControl addressLabel;
        private DevExpress.XtraEditors.TextEdit addressEdit;
        private DevExpress.XtraEditors.LabelControl portLabel;
        private DevExpress.XtraEditors.LabelControl resourcesLabel;
        private DevExpress.XtraEditors.TextEdit resourcesEdit;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.RadioGroup connectionTypeRadioGroup;
        private DevExpress.XtraEditors.CheckEdit checkUseWildcards;
        private DevExpress.XtraEditors.TextEdit descriptionEdit;
        private DevExpress.XtraEditors.CheckEdit recursiveCheck;
        private DevExpress.XtraEditors.LabelControl subHeader;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private DevExpress.XtraEditors.ButtonEdit portsEdit;
        private DevExpress.XtraEditors.LabelControl descLabel;
        private DevExpress.XtraEditors.CheckEdit checkUseRegExpr;
        private DevExpress.XtraEditors.LabelControl labelHttpsWarning;
        private DevExpress.XtraEditors.LabelControl labelHttpsWarningStar;
        private DevExpress.XtraEditors.LabelControl pathstar;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNetworkConnectionDialog));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.addressLabel = new DevExpress.XtraEditors.LabelControl();
            this.addressEdit = new DevExpress.XtraEditors.TextEdit();
            this.portLabel = new DevExpress.XtraEditors.LabelControl();
            this.resourcesLabel = new DevExpress.XtraEditors.LabelControl();
            this.resourcesEdit = new DevExpress.XtraEditors.TextEdit();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.connectionTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.checkUseWildcards = new DevExpress.XtraEditors.CheckEdit();
            this.descriptionEdit = new DevExpress.XtraEditors.TextEdit();
            this.recursiveCheck = new DevExpress.XtraEditors.CheckEdit();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.subHeader = new DevExpress.XtraEditors.LabelControl();
            this.portsEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.descLabel = new DevExpress.XtraEditors.LabelControl();
            this.checkUseRegExpr = new DevExpress.XtraEditors.CheckEdit();
            this.labelHttpsWarning = new DevExpress.XtraEditors.LabelControl();
            this.labelHttpsWarningStar = new DevExpress.XtraEditors.LabelControl();
            this.pathstar = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.addressEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseWildcards.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recursiveCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portsEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // addressLabel
            // 
            this.addressLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("addressLabel.Appearance.Font")));
            this.addressLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("addressLabel.Appearance.ForeColor")));
            this.addressLabel.Appearance.Options.UseFont = true;
            this.addressLabel.Appearance.Options.UseForeColor = true;
            this.addressLabel.Appearance.Options.UseTextOptions = true;
            this.addressLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.addressLabel, "addressLabel");
            this.addressLabel.Name = "addressLabel";
            // 
            // addressEdit
            // 
            resources.ApplyResources(this.addressEdit, "addressEdit");
            this.addressEdit.Name = "addressEdit";
            this.addressEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("addressEdit.Properties.Appearance.Font")));
            this.addressEdit.Properties.Appearance.Options.UseFont = true;
            this.addressEdit.Properties.NullValuePrompt = resources.GetString("addressEdit.Properties.NullValuePrompt");
            this.addressEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("addressEdit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // portLabel
            // 
            this.portLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("portLabel.Appearance.Font")));
            this.portLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("portLabel.Appearance.ForeColor")));
            this.portLabel.Appearance.Options.UseFont = true;
            this.portLabel.Appearance.Options.UseForeColor = true;
            this.portLabel.Appearance.Options.UseTextOptions = true;
            this.portLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.portLabel, "portLabel");
            this.portLabel.Name = "portLabel";
            // 
            // resourcesLabel
            // 
            this.resourcesLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resourcesLabel.Appearance.Font")));
            this.resourcesLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resourcesLabel.Appearance.ForeColor")));
            this.resourcesLabel.Appearance.Options.UseFont = true;
            this.resourcesLabel.Appearance.Options.UseForeColor = true;
            this.resourcesLabel.Appearance.Options.UseTextOptions = true;
            this.resourcesLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.resourcesLabel, "resourcesLabel");
            this.resourcesLabel.Name = "resourcesLabel";
            // 
            // resourcesEdit
            // 
            resources.ApplyResources(this.resourcesEdit, "resourcesEdit");
            this.resourcesEdit.Name = "resourcesEdit";
            this.resourcesEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resourcesEdit.Properties.Appearance.Font")));
            this.resourcesEdit.Properties.Appearance.Options.UseFont = true;
            this.resourcesEdit.Properties.NullValuePrompt = resources.GetString("resourcesEdit.Properties.NullValuePrompt");
            this.resourcesEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("resourcesEdit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // connectionTypeRadioGroup
            // 
            this.connectionTypeRadioGroup.CausesValidation = false;
            resources.ApplyResources(this.connectionTypeRadioGroup, "connectionTypeRadioGroup");
            this.connectionTypeRadioGroup.Name = "connectionTypeRadioGroup";
            this.connectionTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.connectionTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("connectionTypeRadioGroup.Properties.Items"), resources.GetString("connectionTypeRadioGroup.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("connectionTypeRadioGroup.Properties.Items2"), resources.GetString("connectionTypeRadioGroup.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("connectionTypeRadioGroup.Properties.Items4"), resources.GetString("connectionTypeRadioGroup.Properties.Items5"))});
            this.connectionTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.connectionTypeRadioGroup_SelectedIndexChanged);
            // 
            // checkUseWildcards
            // 
            resources.ApplyResources(this.checkUseWildcards, "checkUseWildcards");
            this.checkUseWildcards.Name = "checkUseWildcards";
            this.checkUseWildcards.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseWildcards.Properties.Caption = resources.GetString("checkUseWildcards.Properties.Caption");
            // 
            // descriptionEdit
            // 
            resources.ApplyResources(this.descriptionEdit, "descriptionEdit");
            this.descriptionEdit.Name = "descriptionEdit";
            this.descriptionEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("descriptionEdit.Properties.Appearance.Font")));
            this.descriptionEdit.Properties.Appearance.Options.UseFont = true;
            this.descriptionEdit.Properties.NullValuePrompt = resources.GetString("descriptionEdit.Properties.NullValuePrompt");
            this.descriptionEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("descriptionEdit.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // recursiveCheck
            // 
            resources.ApplyResources(this.recursiveCheck, "recursiveCheck");
            this.recursiveCheck.Name = "recursiveCheck";
            this.recursiveCheck.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.recursiveCheck.Properties.Caption = resources.GetString("recursiveCheck.Properties.Caption");
            // 
            // titleLabel
            // 
            this.titleLabel.AllowHtmlString = true;
            this.titleLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("titleLabel.Appearance.Font")));
            this.titleLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // subHeader
            // 
            this.subHeader.AllowHtmlString = true;
            this.subHeader.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("subHeader.Appearance.Font")));
            this.subHeader.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.subHeader, "subHeader");
            this.subHeader.Name = "subHeader";
            // 
            // portsEdit
            // 
            resources.ApplyResources(this.portsEdit, "portsEdit");
            this.portsEdit.Name = "portsEdit";
            this.portsEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("portsEdit.Properties.Appearance.Font")));
            this.portsEdit.Properties.Appearance.Options.UseFont = true;
            editorButtonImageOptions1.EnableTransparency = false;
            this.portsEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("portsEdit.Properties.Buttons"))), resources.GetString("portsEdit.Properties.Buttons1"), ((int)(resources.GetObject("portsEdit.Properties.Buttons2"))), ((bool)(resources.GetObject("portsEdit.Properties.Buttons3"))), ((bool)(resources.GetObject("portsEdit.Properties.Buttons4"))), ((bool)(resources.GetObject("portsEdit.Properties.Buttons5"))), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("portsEdit.Properties.Buttons6"), resources.GetObject("portsEdit.Properties.Buttons7"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("portsEdit.Properties.Buttons8"))), ((DevExpress.Utils.ToolTipAnchor)(resources.GetObject("portsEdit.Properties.Buttons9"))))});
            this.portsEdit.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.portsEdit.Properties.NullValuePrompt = resources.GetString("portsEdit.Properties.NullValuePrompt");
            this.portsEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("portsEdit.Properties.NullValuePromptShowForEmptyValue")));
            this.portsEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.commonPortsButton_Click);
            // 
            // descLabel
            // 
            this.descLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("descLabel.Appearance.Font")));
            this.descLabel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("descLabel.Appearance.ForeColor")));
            this.descLabel.Appearance.Options.UseFont = true;
            this.descLabel.Appearance.Options.UseForeColor = true;
            this.descLabel.Appearance.Options.UseTextOptions = true;
            this.descLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.descLabel, "descLabel");
            this.descLabel.Name = "descLabel";
            // 
            // checkUseRegExpr
            // 
            resources.ApplyResources(this.checkUseRegExpr, "checkUseRegExpr");
            this.checkUseRegExpr.Name = "checkUseRegExpr";
            this.checkUseRegExpr.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.checkUseRegExpr.Properties.Caption = resources.GetString("checkUseRegExpr.Properties.Caption");
            this.checkUseRegExpr.CheckedChanged += new System.EventHandler(this.UseRegExpr_CheckedChanged);
            // 
            // labelHttpsWarning
            // 
            this.labelHttpsWarning.AllowHtmlString = true;
            resources.ApplyResources(this.labelHttpsWarning, "labelHttpsWarning");
            this.labelHttpsWarning.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelHttpsWarning.Appearance.Font")));
            this.labelHttpsWarning.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelHttpsWarning.Appearance.ForeColor")));
            this.labelHttpsWarning.Appearance.Options.UseFont = true;
            this.labelHttpsWarning.Appearance.Options.UseForeColor = true;
            this.labelHttpsWarning.Appearance.Options.UseTextOptions = true;
            this.labelHttpsWarning.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelHttpsWarning.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelHttpsWarning.Name = "labelHttpsWarning";
            // 
            // labelHttpsWarningStar
            // 
            this.labelHttpsWarningStar.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelHttpsWarningStar.Appearance.Font")));
            this.labelHttpsWarningStar.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelHttpsWarningStar.Appearance.ForeColor")));
            this.labelHttpsWarningStar.Appearance.Options.UseFont = true;
            this.labelHttpsWarningStar.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelHttpsWarningStar, "labelHttpsWarningStar");
            this.labelHttpsWarningStar.Name = "labelHttpsWarningStar";
            // 
            // pathstar
            // 
            this.pathstar.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pathstar.Appearance.Font")));
            this.pathstar.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("pathstar.Appearance.ForeColor")));
            this.pathstar.Appearance.Options.UseFont = true;
            this.pathstar.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.pathstar, "pathstar");
            this.pathstar.Name = "pathstar";
            // 
            // EditNetworkConnectionDialog
            // 
            this.AcceptButton = this.okButton;
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("EditNetworkConnectionDialog.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pathstar);
            this.Controls.Add(this.labelHttpsWarning);
            this.Controls.Add(this.labelHttpsWarningStar);
            this.Controls.Add(this.checkUseRegExpr);
            this.Controls.Add(this.descLabel);
            this.Controls.Add(this.subHeader);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.recursiveCheck);
            this.Controls.Add(this.descriptionEdit);
            this.Controls.Add(this.checkUseWildcards);
            this.Controls.Add(this.connectionTypeRadioGroup);
            this.Controls.Add(this.resourcesEdit);
            this.Controls.Add(this.resourcesLabel);
            this.Controls.Add(this.portsEdit);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.addressEdit);
            this.Controls.Add(this.addressLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = DialogResources.Active_network_connection_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditNetworkConnectionDialog";
            this.ShowInTaskbar = false;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.EditNetworkConnectionDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.EditNetworkConnectionDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.addressEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseWildcards.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recursiveCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portsEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkUseRegExpr.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
