namespace AM.Dialogs
{
    partial class AddApplicationControlItemDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddApplicationControlItemDialog));
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.helpButton = new AM.Controls.HelpButton();
            this.versionControl = new DevExpress.XtraEditors.TextEdit();
            this.applicationControl = new DevExpress.XtraEditors.ButtonEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.publisherControl = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcVversionControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcApplicationControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPublisherControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.versionControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publisherControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVversionControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcApplicationControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPublisherControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).BeginInit();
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
            this.pnlDialogLayout.Controls.Add(this.versionControl);
            this.pnlDialogLayout.Controls.Add(this.applicationControl);
            this.pnlDialogLayout.Controls.Add(this.cancelButton);
            this.pnlDialogLayout.Controls.Add(this.okButton);
            this.pnlDialogLayout.Controls.Add(this.descriptionLabel);
            this.pnlDialogLayout.Controls.Add(this.publisherControl);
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
            // versionControl
            // 
            resources.ApplyResources(this.versionControl, "versionControl");
            this.versionControl.Name = "versionControl";
            this.versionControl.Properties.NullValuePrompt = resources.GetString("versionControl.Properties.NullValuePrompt");
            this.versionControl.StyleController = this.pnlDialogLayout;
            // 
            // applicationControl
            // 
            resources.ApplyResources(this.applicationControl, "applicationControl");
            this.applicationControl.Name = "applicationControl";
            this.applicationControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.applicationControl.Properties.NullValuePrompt = resources.GetString("applicationControl.Properties.NullValuePrompt");
            this.applicationControl.StyleController = this.pnlDialogLayout;
            this.applicationControl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.applicationControl_ButtonClick);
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
            // okButton
            // 
            this.okButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.pnlDialogLayout;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // publisherControl
            // 
            resources.ApplyResources(this.publisherControl, "publisherControl");
            this.publisherControl.Name = "publisherControl";
            this.publisherControl.Properties.NullValuePrompt = resources.GetString("publisherControl.Properties.NullValuePrompt");
            this.publisherControl.StyleController = this.pnlDialogLayout;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcVversionControl,
            this.lcApplicationControl,
            this.lcCancelButton,
            this.lcPublisherControl,
            this.lcEmptySpaceItem1,
            this.lcOkButton,
            this.lcDescriptionLabel,
            this.lcHelpButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(702, 231);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcVversionControl
            // 
            this.lcVversionControl.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lcVversionControl.AppearanceItemCaption.Font")));
            this.lcVversionControl.AppearanceItemCaption.Options.UseFont = true;
            this.lcVversionControl.Control = this.versionControl;
            this.lcVversionControl.Location = new System.Drawing.Point(0, 137);
            this.lcVversionControl.Name = "lcVversionControl";
            this.lcVversionControl.Size = new System.Drawing.Size(682, 47);
            this.lcVversionControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcVversionControl, "lcVversionControl");
            this.lcVversionControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcVversionControl.TextSize = new System.Drawing.Size(62, 15);
            // 
            // lcApplicationControl
            // 
            this.lcApplicationControl.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lcApplicationControl.AppearanceItemCaption.Font")));
            this.lcApplicationControl.AppearanceItemCaption.Options.UseFont = true;
            this.lcApplicationControl.Control = this.applicationControl;
            this.lcApplicationControl.Location = new System.Drawing.Point(0, 43);
            this.lcApplicationControl.Name = "lcApplicationControl";
            this.lcApplicationControl.Size = new System.Drawing.Size(682, 47);
            this.lcApplicationControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcApplicationControl, "lcApplicationControl");
            this.lcApplicationControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcApplicationControl.TextSize = new System.Drawing.Size(62, 15);
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(603, 184);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // lcPublisherControl
            // 
            this.lcPublisherControl.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lcPublisherControl.AppearanceItemCaption.Font")));
            this.lcPublisherControl.AppearanceItemCaption.Options.UseFont = true;
            this.lcPublisherControl.Control = this.publisherControl;
            this.lcPublisherControl.Location = new System.Drawing.Point(0, 90);
            this.lcPublisherControl.Name = "lcPublisherControl";
            this.lcPublisherControl.Size = new System.Drawing.Size(682, 47);
            this.lcPublisherControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcPublisherControl, "lcPublisherControl");
            this.lcPublisherControl.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcPublisherControl.TextSize = new System.Drawing.Size(62, 15);
            // 
            // lcEmptySpaceItem1
            // 
            this.lcEmptySpaceItem1.AllowHotTrack = false;
            this.lcEmptySpaceItem1.Location = new System.Drawing.Point(0, 184);
            this.lcEmptySpaceItem1.Name = "lcEmptySpaceItem1";
            this.lcEmptySpaceItem1.Size = new System.Drawing.Size(524, 27);
            resources.ApplyResources(this.lcEmptySpaceItem1, "lcEmptySpaceItem1");
            this.lcEmptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new System.Drawing.Point(524, 184);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // lcDescriptionLabel
            // 
            this.lcDescriptionLabel.Control = this.descriptionLabel;
            this.lcDescriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.lcDescriptionLabel.Name = "lcDescriptionLabel";
            this.lcDescriptionLabel.Size = new System.Drawing.Size(654, 43);
            resources.ApplyResources(this.lcDescriptionLabel, "lcDescriptionLabel");
            this.lcDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescriptionLabel.TextVisible = false;
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(654, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(28, 43);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddApplicationControlItemDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlDialogLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::AM.Dialogs.DialogResources.Active_uninstall_control_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddApplicationControlItemDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddApplicationControlItemDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.versionControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publisherControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcVversionControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcApplicationControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPublisherControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.ButtonEdit applicationControl;
        private DevExpress.XtraEditors.TextEdit publisherControl;
        private DevExpress.XtraEditors.TextEdit versionControl;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcVversionControl;
        private DevExpress.XtraLayout.LayoutControlItem lcApplicationControl;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraLayout.LayoutControlItem lcDescriptionLabel;
        private DevExpress.XtraLayout.LayoutControlItem lcPublisherControl;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpaceItem1;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;

    }
}
