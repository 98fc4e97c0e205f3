namespace MELRERO.Protect.Forms
{
    partial class AssetScanTemplateEditor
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetScanTemplateEditor));
            this.clbHardwareCategories = new MELRERO.UI.UserControls.STCheckedListBox();
            this.grpFiltering = new MELRERO.UI.UserControls.STLayoutControl();
            this.chkHardwareAssets = new MELRERO.UI.UserControls.STCheckBox();
            this.chkSoftwareAssets = new MELRERO.UI.UserControls.STCheckBox();
            this.layoutControlGroup2 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emailOptions = new MELRERO.Protect.Forms.Email.ReportConfiguration();
            this.gpPolicies = new MELRERO.UI.UserControls.STGroupControl();
            this.txtPolicies = new MELRERO.UI.UserControls.STMemoEdit();
            this.gpFavorites = new MELRERO.UI.UserControls.STGroupControl();
            this.txtFavorites = new MELRERO.UI.UserControls.STMemoEdit();
            this.btnSave = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.navMain = new MELRERO.UI.UserControls.STTabControl();
            this.tpFiltering = new DevExpress.XtraTab.XtraTabPage();
            this.tpEmail = new DevExpress.XtraTab.XtraTabPage();
            this.tpUsedBy = new DevExpress.XtraTab.XtraTabPage();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtDescription = new MELRERO.UI.UserControls.STTextBox();
            this.txtName = new MELRERO.UI.UserControls.STTextBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.clbHardwareCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiltering)).BeginInit();
            this.grpFiltering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkHardwareAssets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSoftwareAssets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).BeginInit();
            this.gpPolicies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPolicies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpFavorites)).BeginInit();
            this.gpFavorites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFavorites.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navMain)).BeginInit();
            this.navMain.SuspendLayout();
            this.tpFiltering.SuspendLayout();
            this.tpEmail.SuspendLayout();
            this.tpUsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // clbHardwareCategories
            // 
            this.clbHardwareCategories.CheckOnClick = true;
            resources.ApplyResources(this.clbHardwareCategories, "clbHardwareCategories");
            this.clbHardwareCategories.Name = "clbHardwareCategories";
            this.clbHardwareCategories.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.clbHardwareCategories.StyleController = this.grpFiltering;
            // 
            // grpFiltering
            // 
            this.grpFiltering.AllowCustomization = false;
            this.grpFiltering.Controls.Add(this.clbHardwareCategories);
            this.grpFiltering.Controls.Add(this.chkHardwareAssets);
            this.grpFiltering.Controls.Add(this.chkSoftwareAssets);
            resources.ApplyResources(this.grpFiltering, "grpFiltering");
            this.grpFiltering.Name = "grpFiltering";
            this.grpFiltering.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1352, 246, 250, 350);
            this.grpFiltering.Root = this.layoutControlGroup2;
            // 
            // chkHardwareAssets
            // 
            this.chkHardwareAssets.AutoSizeInLayoutControl = true;
            this.chkHardwareAssets.CausesValidation = false;
            resources.ApplyResources(this.chkHardwareAssets, "chkHardwareAssets");
            this.chkHardwareAssets.Name = "chkHardwareAssets";
            this.chkHardwareAssets.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkHardwareAssets.Properties.AutoWidth = true;
            this.chkHardwareAssets.Properties.Caption = resources.GetString("chkHardwareAssets.Properties.Caption");
            this.chkHardwareAssets.StyleController = this.grpFiltering;
            // 
            // chkSoftwareAssets
            // 
            this.chkSoftwareAssets.AutoSizeInLayoutControl = true;
            this.chkSoftwareAssets.CausesValidation = false;
            resources.ApplyResources(this.chkSoftwareAssets, "chkSoftwareAssets");
            this.chkSoftwareAssets.Name = "chkSoftwareAssets";
            this.chkSoftwareAssets.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSoftwareAssets.Properties.AutoWidth = true;
            this.chkSoftwareAssets.Properties.Caption = resources.GetString("chkSoftwareAssets.Properties.Caption");
            this.chkSoftwareAssets.StyleController = this.grpFiltering;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.emptySpaceItem4});
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Size = new System.Drawing.Size(700, 376);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.chkSoftwareAssets;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(682, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.chkHardwareAssets;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(682, 24);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.clbHardwareCategories;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(341, 288);
            this.layoutControlItem4.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(341, 48);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(341, 288);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emailOptions
            // 
            resources.ApplyResources(this.emailOptions, "emailOptions");
            this.emailOptions.Name = "emailOptions";
            // 
            // gpPolicies
            // 
            this.gpPolicies.Controls.Add(this.txtPolicies);
            resources.ApplyResources(this.gpPolicies, "gpPolicies");
            this.gpPolicies.Name = "gpPolicies";
            // 
            // txtPolicies
            // 
            resources.ApplyResources(this.txtPolicies, "txtPolicies");
            this.txtPolicies.Name = "txtPolicies";
            this.txtPolicies.Properties.AcceptsReturn = false;
            this.txtPolicies.Properties.ReadOnly = true;
            // 
            // gpFavorites
            // 
            this.gpFavorites.Controls.Add(this.txtFavorites);
            resources.ApplyResources(this.gpFavorites, "gpFavorites");
            this.gpFavorites.Name = "gpFavorites";
            // 
            // txtFavorites
            // 
            resources.ApplyResources(this.txtFavorites, "txtFavorites");
            this.txtFavorites.Name = "txtFavorites";
            this.txtFavorites.Properties.AcceptsReturn = false;
            this.txtFavorites.Properties.ReadOnly = true;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.AutoWidthInLayoutControl = true;
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlBackground;
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnHelp);
            this.pnlBackground.Controls.Add(this.navMain);
            this.pnlBackground.Controls.Add(this.btnSave);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Controls.Add(this.txtDescription);
            this.pnlBackground.Controls.Add(this.txtName);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1293, 214, 250, 350);
            this.pnlBackground.Root = this.layoutControlGroup1;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.AutoWidthInLayoutControl = true;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlBackground;
            // 
            // navMain
            // 
            resources.ApplyResources(this.navMain, "navMain");
            this.navMain.Name = "navMain";
            this.navMain.SelectedTabPage = this.tpFiltering;
            this.navMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpFiltering,
            this.tpEmail,
            this.tpUsedBy});
            // 
            // tpFiltering
            // 
            this.tpFiltering.Controls.Add(this.grpFiltering);
            this.tpFiltering.Name = "tpFiltering";
            resources.ApplyResources(this.tpFiltering, "tpFiltering");
            // 
            // tpEmail
            // 
            this.tpEmail.Controls.Add(this.emailOptions);
            this.tpEmail.Name = "tpEmail";
            resources.ApplyResources(this.tpEmail, "tpEmail");
            // 
            // tpUsedBy
            // 
            this.tpUsedBy.Controls.Add(this.gpPolicies);
            this.tpUsedBy.Controls.Add(this.gpFavorites);
            this.tpUsedBy.Name = "tpUsedBy";
            resources.ApplyResources(this.tpUsedBy, "tpUsedBy");
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.MaxLength = 255;
            this.txtDescription.StyleController = this.pnlBackground;
            this.txtDescription.UseSystemPasswordChar = false;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.MaxLength = 200;
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 200;
            this.txtName.StyleController = this.pnlBackground;
            this.txtName.UseSystemPasswordChar = false;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcName,
            this.lcDescription,
            this.lcCancel,
            this.lcSave,
            this.lcHelp,
            this.layoutControlItem2,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(726, 500);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcName
            // 
            this.lcName.Control = this.txtName;
            this.lcName.Location = new System.Drawing.Point(0, 0);
            this.lcName.Name = "lcName";
            this.lcName.Size = new System.Drawing.Size(678, 24);
            resources.ApplyResources(this.lcName, "lcName");
            this.lcName.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcDescription
            // 
            this.lcDescription.Control = this.txtDescription;
            this.lcDescription.Location = new System.Drawing.Point(0, 24);
            this.lcDescription.Name = "lcDescription";
            this.lcDescription.Size = new System.Drawing.Size(678, 24);
            resources.ApplyResources(this.lcDescription, "lcDescription");
            this.lcDescription.TextSize = new System.Drawing.Size(57, 13);
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            this.lcCancel.Location = new System.Drawing.Point(627, 453);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(79, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // lcSave
            // 
            this.lcSave.Control = this.btnSave;
            this.lcSave.Location = new System.Drawing.Point(548, 453);
            this.lcSave.Name = "lcSave";
            this.lcSave.Size = new System.Drawing.Size(79, 27);
            this.lcSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcSave.TextVisible = false;
            // 
            // lcHelp
            // 
            this.lcHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcHelp.Control = this.btnHelp;
            resources.ApplyResources(this.lcHelp, "lcHelp");
            this.lcHelp.Location = new System.Drawing.Point(678, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(28, 48);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.navMain;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(706, 405);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 453);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(548, 27);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // AssetScanTemplateEditor
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "AssetScanTemplateEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.clbHardwareCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiltering)).EndInit();
            this.grpFiltering.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkHardwareAssets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSoftwareAssets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpPolicies)).EndInit();
            this.gpPolicies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPolicies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gpFavorites)).EndInit();
            this.gpFavorites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFavorites.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navMain)).EndInit();
            this.navMain.ResumeLayout(false);
            this.tpFiltering.ResumeLayout(false);
            this.tpEmail.ResumeLayout(false);
            this.tpUsedBy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);
        }

        private MELRERO.UI.UserControls.STTextBox txtDescription;
        private MELRERO.UI.UserControls.STTextBox txtName;
        private MELRERO.UI.UserControls.STSimpleButton btnSave;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STCheckBox chkHardwareAssets;
        private MELRERO.UI.UserControls.STCheckBox chkSoftwareAssets;
        private MELRERO.Protect.Forms.Email.ReportConfiguration emailOptions;
        private MELRERO.UI.UserControls.STCheckedListBox clbHardwareCategories;
        private MELRERO.UI.UserControls.STGroupControl gpPolicies;
        private MELRERO.UI.UserControls.STMemoEdit txtPolicies;
        private MELRERO.UI.UserControls.STGroupControl gpFavorites;
        private MELRERO.UI.UserControls.STMemoEdit txtFavorites;
        private MELRERO.UI.UserControls.STTabControl navMain;
        private DevExpress.XtraTab.XtraTabPage tpFiltering;
        private DevExpress.XtraTab.XtraTabPage tpEmail;
        private DevExpress.XtraTab.XtraTabPage tpUsedBy;
        private MELRERO.UI.UserControls.STLayoutControl pnlBackground;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcName;
        private DevExpress.XtraLayout.LayoutControlItem lcDescription;
        private DevExpress.XtraLayout.LayoutControlItem lcCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcSave;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private MELRERO.UI.UserControls.STLayoutControl grpFiltering;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
    }
}
