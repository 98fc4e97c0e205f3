namespace AM.Dialogs
{
    partial class AddServiceControlItemDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddServiceControlItemDialog));
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.helpButton = new AM.Controls.HelpButton();
            this.displayNameLocaleWarningLabel = new DevExpress.XtraEditors.LabelControl();
            this.serviceNameControl = new DevExpress.XtraEditors.TextEdit();
            this.serviceDisplayControl = new DevExpress.XtraEditors.ButtonEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcServiceNameControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcServiceDisplayControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDisplayNameLocaleWarningLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serviceNameControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceDisplayControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServiceNameControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServiceDisplayControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDisplayNameLocaleWarningLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.StyleController = this.pnlDialogLayout;
            // 
            // pnlDialogLayout
            // 
            this.pnlDialogLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlDialogLayout.Controls.Add(this.helpButton);
            this.pnlDialogLayout.Controls.Add(this.displayNameLocaleWarningLabel);
            this.pnlDialogLayout.Controls.Add(this.serviceNameControl);
            this.pnlDialogLayout.Controls.Add(this.serviceDisplayControl);
            this.pnlDialogLayout.Controls.Add(this.okButton);
            this.pnlDialogLayout.Controls.Add(this.cancelButton);
            this.pnlDialogLayout.Controls.Add(this.descriptionLabel);
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.pnlDialogLayout;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // displayNameLocaleWarningLabel
            // 
            resources.ApplyResources(this.displayNameLocaleWarningLabel, "displayNameLocaleWarningLabel");
            this.displayNameLocaleWarningLabel.Name = "displayNameLocaleWarningLabel";
            this.displayNameLocaleWarningLabel.StyleController = this.pnlDialogLayout;
            // 
            // serviceNameControl
            // 
            resources.ApplyResources(this.serviceNameControl, "serviceNameControl");
            this.serviceNameControl.Name = "serviceNameControl";
            this.serviceNameControl.Properties.NullValuePrompt = resources.GetString("serviceNameControl.Properties.NullValuePrompt");
            this.serviceNameControl.StyleController = this.pnlDialogLayout;
            // 
            // serviceDisplayControl
            // 
            resources.ApplyResources(this.serviceDisplayControl, "serviceDisplayControl");
            this.serviceDisplayControl.Name = "serviceDisplayControl";
            this.serviceDisplayControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.serviceDisplayControl.Properties.NullValuePrompt = resources.GetString("serviceDisplayControl.Properties.NullValuePrompt");
            this.serviceDisplayControl.StyleController = this.pnlDialogLayout;
            this.serviceDisplayControl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.serviceDisplayControl_ButtonClick);
            // 
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.pnlDialogLayout;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AutoWidthInLayoutControl = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.pnlDialogLayout;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcServiceNameControl,
            this.lcServiceDisplayControl,
            this.lcCancelButton,
            this.lcDescriptionLabel,
            this.lcDisplayNameLocaleWarningLabel,
            this.lcEmptySpaceItem1,
            this.lcOkButton,
            this.lcHelpButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(674, 188);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcServiceNameControl
            // 
            this.lcServiceNameControl.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lcServiceNameControl.AppearanceItemCaption.Font")));
            this.lcServiceNameControl.AppearanceItemCaption.Options.UseFont = true;
            this.lcServiceNameControl.Control = this.serviceNameControl;
            this.lcServiceNameControl.Location = new System.Drawing.Point(0, 94);
            this.lcServiceNameControl.Name = "lcServiceNameControl";
            this.lcServiceNameControl.Size = new System.Drawing.Size(654, 47);
            this.lcServiceNameControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcServiceNameControl, "lcServiceNameControl");
            this.lcServiceNameControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcServiceNameControl.TextSize = new System.Drawing.Size(78, 15);
            // 
            // lcServiceDisplayControl
            // 
            this.lcServiceDisplayControl.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lcServiceDisplayControl.AppearanceItemCaption.Font")));
            this.lcServiceDisplayControl.AppearanceItemCaption.Options.UseFont = true;
            this.lcServiceDisplayControl.Control = this.serviceDisplayControl;
            this.lcServiceDisplayControl.Location = new System.Drawing.Point(0, 30);
            this.lcServiceDisplayControl.Name = "lcServiceDisplayControl";
            this.lcServiceDisplayControl.Size = new System.Drawing.Size(654, 47);
            this.lcServiceDisplayControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcServiceDisplayControl, "lcServiceDisplayControl");
            this.lcServiceDisplayControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcServiceDisplayControl.TextSize = new System.Drawing.Size(78, 15);
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(575, 141);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // lcDescriptionLabel
            // 
            this.lcDescriptionLabel.Control = this.descriptionLabel;
            this.lcDescriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.lcDescriptionLabel.Name = "lcDescriptionLabel";
            this.lcDescriptionLabel.Size = new System.Drawing.Size(626, 30);
            resources.ApplyResources(this.lcDescriptionLabel, "lcDescriptionLabel");
            this.lcDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescriptionLabel.TextVisible = false;
            // 
            // lcDisplayNameLocaleWarningLabel
            // 
            this.lcDisplayNameLocaleWarningLabel.Control = this.displayNameLocaleWarningLabel;
            this.lcDisplayNameLocaleWarningLabel.Location = new System.Drawing.Point(0, 77);
            this.lcDisplayNameLocaleWarningLabel.Name = "lcDisplayNameLocaleWarningLabel";
            this.lcDisplayNameLocaleWarningLabel.Size = new System.Drawing.Size(654, 17);
            this.lcDisplayNameLocaleWarningLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcDisplayNameLocaleWarningLabel, "lcDisplayNameLocaleWarningLabel");
            this.lcDisplayNameLocaleWarningLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcDisplayNameLocaleWarningLabel.TextVisible = false;
            // 
            // lcEmptySpaceItem1
            // 
            this.lcEmptySpaceItem1.AllowHotTrack = false;
            this.lcEmptySpaceItem1.Location = new System.Drawing.Point(0, 141);
            this.lcEmptySpaceItem1.Name = "lcEmptySpaceItem1";
            this.lcEmptySpaceItem1.Size = new System.Drawing.Size(496, 27);
            resources.ApplyResources(this.lcEmptySpaceItem1, "lcEmptySpaceItem1");
            this.lcEmptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new System.Drawing.Point(496, 141);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(626, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(28, 30);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddServiceControlItemDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlDialogLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = AM.Dialogs.DialogResources.Active_service_control_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddServiceControlItemDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddServiceControlItemDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serviceNameControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serviceDisplayControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServiceNameControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcServiceDisplayControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDisplayNameLocaleWarningLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.ButtonEdit serviceDisplayControl;
        private DevExpress.XtraEditors.TextEdit serviceNameControl;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraEditors.LabelControl displayNameLocaleWarningLabel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcServiceNameControl;
        private DevExpress.XtraLayout.LayoutControlItem lcServiceDisplayControl;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem lcDescriptionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcDisplayNameLocaleWarningLabel;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpaceItem1;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;
    }
}
