namespace AM.Dialogs
{
    using System.Resources;
    using System.ComponentModel;
    using System.Drawing;
    using System;
    using System.Windows.Forms;
    
    
    public partial class AddDriveDialog
    {
        
                /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        #region Windows Form Designer generated code
        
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
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddDriveDialog));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.AddDriveDialoglayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.textDescription = new DevExpress.XtraEditors.TextEdit();
            this.textDrive = new DevExpress.XtraEditors.TextEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkSilentDeny = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupDialog = new DevExpress.XtraLayout.LayoutControlGroup();
            this.textDescriptionitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.textDriveitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.okButtonitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleLabelItemDrive = new DevExpress.XtraLayout.SimpleLabelItem();
            this.simpleLabelItemDescription = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcLabelOptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckSilentDeny = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.helpButton = new AM.Controls.HelpButton();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.AddDriveDialoglayoutControl1ConvertedLayout)).BeginInit();
            this.AddDriveDialoglayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDrive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSilentDeny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDialog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescriptionitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDriveitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckSilentDeny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.StyleController = this.AddDriveDialoglayoutControl1ConvertedLayout;
            // 
            // AddDriveDialoglayoutControl1ConvertedLayout
            // 
            this.AddDriveDialoglayoutControl1ConvertedLayout.AllowCustomization = false;
            this.AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(this.labelOptions);
            this.AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(this.helpButton);
            this.AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(this.textDescription);
            this.AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(this.textDrive);
            this.AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(this.cancelButton);
            this.AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(this.okButton);
            this.AddDriveDialoglayoutControl1ConvertedLayout.Controls.Add(this.checkSilentDeny);
            resources.ApplyResources(this.AddDriveDialoglayoutControl1ConvertedLayout, "AddDriveDialoglayoutControl1ConvertedLayout");
            this.AddDriveDialoglayoutControl1ConvertedLayout.Name = "AddDriveDialoglayoutControl1ConvertedLayout";
            this.AddDriveDialoglayoutControl1ConvertedLayout.Root = this.layoutControlGroupDialog;
            // 
            // labelOptions
            // 
            this.labelOptions.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelOptions.Appearance.Font")));
            this.labelOptions.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelOptions, "labelOptions");
            this.labelOptions.Name = "labelOptions";
            this.labelOptions.StyleController = this.AddDriveDialoglayoutControl1ConvertedLayout;
            // 
            // textDescription
            // 
            resources.ApplyResources(this.textDescription, "textDescription");
            this.textDescription.Name = "textDescription";
            this.textDescription.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textDescription.Properties.NullValuePrompt = resources.GetString("textDescription.Properties.NullValuePrompt");
            this.textDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textDescription.Properties.NullValuePromptShowForEmptyValue")));
            this.textDescription.StyleController = this.AddDriveDialoglayoutControl1ConvertedLayout;
            // 
            // textDrive
            // 
            resources.ApplyResources(this.textDrive, "textDrive");
            this.textDrive.Name = "textDrive";
            this.textDrive.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textDrive.StyleController = this.AddDriveDialoglayoutControl1ConvertedLayout;
            this.textDrive.KeyDown += new System.Windows.Forms.KeyEventHandler(this.driveEdit_KeyDown);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.AddDriveDialoglayoutControl1ConvertedLayout;
            // 
            // checkSilentDeny
            // 
            resources.ApplyResources(this.checkSilentDeny, "checkSilentDeny");
            this.checkSilentDeny.Name = "checkSilentDeny";
            this.checkSilentDeny.Properties.Caption = resources.GetString("checkSilentDeny.Properties.Caption");
            this.checkSilentDeny.StyleController = this.AddDriveDialoglayoutControl1ConvertedLayout;
            // 
            // layoutControlGroupDialog
            // 
            this.layoutControlGroupDialog.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupDialog.GroupBordersVisible = false;
            this.layoutControlGroupDialog.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.textDescriptionitem,
            this.textDriveitem,
            this.cancelButtonitem,
            this.okButtonitem,
            this.emptySpaceItem1,
            this.simpleLabelItemDrive,
            this.simpleLabelItemDescription,
            this.emptySpaceItem2,
            this.emptySpaceItem3,
            this.layoutControlItem1,
            this.lcLabelOptions,
            this.lcCheckSilentDeny});
            this.layoutControlGroupDialog.Name = "layoutControlGroupDialog";
            this.layoutControlGroupDialog.Size = new System.Drawing.Size(450, 242);
            this.layoutControlGroupDialog.TextVisible = false;
            // 
            // textDescriptionitem
            // 
            this.textDescriptionitem.Control = this.textDescription;
            this.textDescriptionitem.Location = new System.Drawing.Point(0, 88);
            this.textDescriptionitem.Name = "textDescriptionitem";
            this.textDescriptionitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.textDescriptionitem.Size = new System.Drawing.Size(430, 24);
            resources.ApplyResources(this.textDescriptionitem, "textDescriptionitem");
            this.textDescriptionitem.TextLocation = DevExpress.Utils.Locations.Left;
            this.textDescriptionitem.TextSize = new System.Drawing.Size(0, 0);
            this.textDescriptionitem.TextVisible = false;
            // 
            // textDriveitem
            // 
            this.textDriveitem.Control = this.textDrive;
            this.textDriveitem.Location = new System.Drawing.Point(0, 32);
            this.textDriveitem.Name = "textDriveitem";
            this.textDriveitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.textDriveitem.Size = new System.Drawing.Size(106, 24);
            resources.ApplyResources(this.textDriveitem, "textDriveitem");
            this.textDriveitem.TextLocation = DevExpress.Utils.Locations.Left;
            this.textDriveitem.TextSize = new System.Drawing.Size(0, 0);
            this.textDriveitem.TextVisible = false;
            // 
            // cancelButtonitem
            // 
            this.cancelButtonitem.Control = this.cancelButton;
            this.cancelButtonitem.Location = new System.Drawing.Point(351, 195);
            this.cancelButtonitem.Name = "cancelButtonitem";
            this.cancelButtonitem.Size = new System.Drawing.Size(79, 27);
            this.cancelButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonitem.TextVisible = false;
            // 
            // okButtonitem
            // 
            this.okButtonitem.Control = this.okButton;
            this.okButtonitem.Location = new System.Drawing.Point(272, 195);
            this.okButtonitem.Name = "okButtonitem";
            this.okButtonitem.ShowInCustomizationForm = false;
            this.okButtonitem.Size = new System.Drawing.Size(79, 27);
            this.okButtonitem.TextSize = new System.Drawing.Size(0, 0);
            this.okButtonitem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 195);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(272, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleLabelItemDrive
            // 
            this.simpleLabelItemDrive.AllowHotTrack = false;
            this.simpleLabelItemDrive.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("simpleLabelItemDrive.AppearanceItemCaption.Font")));
            this.simpleLabelItemDrive.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItemDrive.Location = new System.Drawing.Point(0, 0);
            this.simpleLabelItemDrive.Name = "simpleLabelItemDrive";
            this.simpleLabelItemDrive.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 2);
            this.simpleLabelItemDrive.Size = new System.Drawing.Size(402, 32);
            resources.ApplyResources(this.simpleLabelItemDrive, "simpleLabelItemDrive");
            this.simpleLabelItemDrive.TextSize = new System.Drawing.Size(69, 15);
            // 
            // simpleLabelItemDescription
            // 
            this.simpleLabelItemDescription.AllowHotTrack = false;
            this.simpleLabelItemDescription.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("simpleLabelItemDescription.AppearanceItemCaption.Font")));
            this.simpleLabelItemDescription.AppearanceItemCaption.Options.UseFont = true;
            this.simpleLabelItemDescription.Location = new System.Drawing.Point(0, 56);
            this.simpleLabelItemDescription.Name = "simpleLabelItemDescription";
            this.simpleLabelItemDescription.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 2);
            this.simpleLabelItemDescription.Size = new System.Drawing.Size(430, 32);
            resources.ApplyResources(this.simpleLabelItemDescription, "simpleLabelItemDescription");
            this.simpleLabelItemDescription.TextSize = new System.Drawing.Size(69, 15);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 167);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(430, 28);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(106, 32);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(324, 24);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcLabelOptions
            // 
            this.lcLabelOptions.Control = this.labelOptions;
            this.lcLabelOptions.Location = new System.Drawing.Point(0, 112);
            this.lcLabelOptions.Name = "lcLabelOptions";
            this.lcLabelOptions.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 2);
            this.lcLabelOptions.Size = new System.Drawing.Size(430, 32);
            this.lcLabelOptions.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelOptions.TextVisible = false;
            this.lcLabelOptions.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCheckSilentDeny
            // 
            this.lcCheckSilentDeny.Control = this.checkSilentDeny;
            this.lcCheckSilentDeny.Location = new System.Drawing.Point(0, 144);
            this.lcCheckSilentDeny.Name = "lcCheckSilentDeny";
            this.lcCheckSilentDeny.Size = new System.Drawing.Size(430, 23);
            this.lcCheckSilentDeny.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcCheckSilentDeny.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckSilentDeny.TextVisible = false;
            this.lcCheckSilentDeny.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // helpButton
            // 
            this.helpButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.AddDriveDialoglayoutControl1ConvertedLayout;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.helpButton;
            this.layoutControlItem1.Location = new System.Drawing.Point(402, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(28, 32);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // AddDriveDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.AddDriveDialoglayoutControl1ConvertedLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::AM.Dialogs.DialogResources.Active_harddisk_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddDriveDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.AddDriveDialoglayoutControl1ConvertedLayout)).EndInit();
            this.AddDriveDialoglayoutControl1ConvertedLayout.ResumeLayout(false);
            this.AddDriveDialoglayoutControl1ConvertedLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDrive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSilentDeny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDialog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDescriptionitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textDriveitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButtonitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckSilentDeny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
