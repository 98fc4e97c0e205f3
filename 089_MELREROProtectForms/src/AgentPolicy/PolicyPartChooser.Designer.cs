namespace MELRERO.Protect.Forms.AgentPolicy
{
    partial class PolicyPartChooser
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            this.cboTemplate.DisposeItems();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolicyPartChooser));
            this.btnNew = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlPart = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnEdit = new MELRERO.UI.UserControls.STSimpleButton();
            this.cboTemplate = new MELRERO.UI.UserControls.STComboBox();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcConfig = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNew = new DevExpress.XtraLayout.LayoutControlItem();
            this.spaceBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.spaceRight = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcEdit = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPart)).BeginInit();
            this.pnlPart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTemplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNew
            // 
            this.btnNew.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Name = "btnNew";
            this.btnNew.StyleController = this.pnlPart;
            this.btnNew.Click += new System.EventHandler(this.BtnNewClick);
            // 
            // pnlPart
            // 
            this.pnlPart.AllowCustomization = false;
            this.pnlPart.Controls.Add(this.btnEdit);
            this.pnlPart.Controls.Add(this.btnNew);
            this.pnlPart.Controls.Add(this.cboTemplate);
            resources.ApplyResources(this.pnlPart, "pnlPart");
            this.pnlPart.Name = "pnlPart";
            this.pnlPart.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1013, 157, 250, 350);
            this.pnlPart.Root = this.grpRoot;
            // 
            // btnEdit
            // 
            this.btnEdit.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.StyleController = this.pnlPart;
            this.btnEdit.Click += new System.EventHandler(this.BtnEditClick);
            // 
            // cboTemplate
            // 
            resources.ApplyResources(this.cboTemplate, "cboTemplate");
            this.cboTemplate.Name = "cboTemplate";
            this.cboTemplate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboTemplate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTemplate.Properties.Buttons"))))});
            this.cboTemplate.Properties.PopupFormMinSize = new System.Drawing.Size(274, 40);
            this.cboTemplate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboTemplate.StyleController = this.pnlPart;
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcConfig,
            this.lcNew,
            this.spaceBottom,
            this.spaceRight,
            this.lcEdit});
            this.grpRoot.Name = "grpRoot";
            this.grpRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpRoot.Size = new System.Drawing.Size(436, 66);
            this.grpRoot.TextVisible = false;
            // 
            // lcConfig
            // 
            this.lcConfig.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcConfig.AppearanceItemCaption.FontStyleDelta")));
            this.lcConfig.AppearanceItemCaption.Options.UseFont = true;
            this.lcConfig.AppearanceItemCaption.Options.UseTextOptions = true;
            this.lcConfig.AppearanceItemCaption.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lcConfig.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcConfig.Control = this.cboTemplate;
            resources.ApplyResources(this.lcConfig, "lcConfig");
            this.lcConfig.Location = new System.Drawing.Point(0, 0);
            this.lcConfig.Name = "lcConfig";
            this.lcConfig.Size = new System.Drawing.Size(262, 40);
            this.lcConfig.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcConfig.TextSize = new System.Drawing.Size(90, 13);
            // 
            // lcNew
            // 
            this.lcNew.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcNew.Control = this.btnNew;
            resources.ApplyResources(this.lcNew, "lcNew");
            this.lcNew.Location = new System.Drawing.Point(341, 0);
            this.lcNew.Name = "lcNew";
            this.lcNew.Size = new System.Drawing.Size(79, 40);
            this.lcNew.TextSize = new System.Drawing.Size(0, 0);
            this.lcNew.TextVisible = false;
            // 
            // spaceBottom
            // 
            this.spaceBottom.AllowHotTrack = false;
            this.spaceBottom.Location = new System.Drawing.Point(0, 40);
            this.spaceBottom.Name = "spaceBottom";
            this.spaceBottom.Size = new System.Drawing.Size(436, 26);
            this.spaceBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // spaceRight
            // 
            this.spaceRight.AllowHotTrack = false;
            this.spaceRight.Location = new System.Drawing.Point(420, 0);
            this.spaceRight.Name = "spaceRight";
            this.spaceRight.Size = new System.Drawing.Size(16, 40);
            this.spaceRight.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcEdit
            // 
            this.lcEdit.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.lcEdit.Control = this.btnEdit;
            resources.ApplyResources(this.lcEdit, "lcEdit");
            this.lcEdit.Location = new System.Drawing.Point(262, 0);
            this.lcEdit.Name = "lcEdit";
            this.lcEdit.Size = new System.Drawing.Size(79, 40);
            this.lcEdit.TextSize = new System.Drawing.Size(0, 0);
            this.lcEdit.TextVisible = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPart);
            this.Name = "PolicyPartChooser";
            ((System.ComponentModel.ISupportInitialize)(this.pnlPart)).EndInit();
            this.pnlPart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboTemplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #region Declarations

        private MELRERO.UI.UserControls.STSimpleButton btnNew;
        private MELRERO.UI.UserControls.STSimpleButton btnEdit;
        private MELRERO.UI.UserControls.STComboBox cboTemplate;
        private MELRERO.UI.UserControls.STLayoutControl pnlPart;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
        private DevExpress.XtraLayout.LayoutControlItem lcConfig;
        private DevExpress.XtraLayout.LayoutControlItem lcNew;
        private DevExpress.XtraLayout.LayoutControlItem lcEdit;
        private DevExpress.XtraLayout.EmptySpaceItem spaceBottom;
        private DevExpress.XtraLayout.EmptySpaceItem spaceRight;

        #endregion
    }
}
