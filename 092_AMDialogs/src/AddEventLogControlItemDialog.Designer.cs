namespace AM.Dialogs
{
    public partial class AddEventLogControlItemDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraEditors.ButtonEdit logNameControl;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcLogNameControl;
        private DevExpress.XtraLayout.LayoutControlItem lcOkButton;
        private DevExpress.XtraLayout.LayoutControlItem lcCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem lcDescriptionLabel;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpaceItem1;
        private AM.Controls.HelpButton helpButton;
        private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEventLogControlItemDialog));
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.helpButton = new AM.Controls.HelpButton();
            this.logNameControl = new DevExpress.XtraEditors.ButtonEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcLogNameControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcOkButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logNameControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLogNameControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).BeginInit();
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
            this.pnlDialogLayout.Controls.Add(this.logNameControl);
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
            // logNameControl
            // 
            resources.ApplyResources(this.logNameControl, "logNameControl");
            this.logNameControl.Name = "logNameControl";
            this.logNameControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.logNameControl.StyleController = this.pnlDialogLayout;
            this.logNameControl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.logNameControl_ButtonClick);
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
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLogNameControl,
            this.lcOkButton,
            this.lcCancelButton,
            this.lcDescriptionLabel,
            this.lcEmptySpaceItem1,
            this.lcHelpButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(602, 130);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcLogNameControl
            // 
            this.lcLogNameControl.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("lcLogNameControl.AppearanceItemCaption.Font")));
            this.lcLogNameControl.AppearanceItemCaption.Options.UseFont = true;
            this.lcLogNameControl.Control = this.logNameControl;
            this.lcLogNameControl.Location = new System.Drawing.Point(0, 28);
            this.lcLogNameControl.Name = "lcLogNameControl";
            this.lcLogNameControl.Size = new System.Drawing.Size(582, 47);
            this.lcLogNameControl.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
            resources.ApplyResources(this.lcLogNameControl, "lcLogNameControl");
            this.lcLogNameControl.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcLogNameControl.TextSize = new System.Drawing.Size(91, 15);
            // 
            // lcOkButton
            // 
            this.lcOkButton.Control = this.okButton;
            this.lcOkButton.Location = new System.Drawing.Point(424, 75);
            this.lcOkButton.Name = "lcOkButton";
            this.lcOkButton.Size = new System.Drawing.Size(79, 35);
            resources.ApplyResources(this.lcOkButton, "lcOkButton");
            this.lcOkButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcOkButton.TextVisible = false;
            // 
            // lcCancelButton
            // 
            this.lcCancelButton.Control = this.cancelButton;
            this.lcCancelButton.Location = new System.Drawing.Point(503, 75);
            this.lcCancelButton.Name = "lcCancelButton";
            this.lcCancelButton.Size = new System.Drawing.Size(79, 35);
            resources.ApplyResources(this.lcCancelButton, "lcCancelButton");
            this.lcCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancelButton.TextVisible = false;
            // 
            // lcDescriptionLabel
            // 
            this.lcDescriptionLabel.Control = this.descriptionLabel;
            this.lcDescriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.lcDescriptionLabel.Name = "lcDescriptionLabel";
            this.lcDescriptionLabel.Size = new System.Drawing.Size(554, 28);
            resources.ApplyResources(this.lcDescriptionLabel, "lcDescriptionLabel");
            this.lcDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcDescriptionLabel.TextVisible = false;
            // 
            // lcEmptySpaceItem1
            // 
            this.lcEmptySpaceItem1.AllowHotTrack = false;
            this.lcEmptySpaceItem1.Location = new System.Drawing.Point(0, 75);
            this.lcEmptySpaceItem1.Name = "lcEmptySpaceItem1";
            this.lcEmptySpaceItem1.Size = new System.Drawing.Size(424, 35);
            resources.ApplyResources(this.lcEmptySpaceItem1, "lcEmptySpaceItem1");
            this.lcEmptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(554, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(28, 28);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // AddEventLogControlItemDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.pnlDialogLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = DialogResources.Active_eventlog_control_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddEventLogControlItemDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddEventLogControlItemDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logNameControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLogNameControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOkButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescriptionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
