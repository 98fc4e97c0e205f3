namespace MELRERO.Protect.Forms.Options
{
    partial class CreateNewAgentKey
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewAgentKey));
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.txtAssignedGroup = new MELRERO.UI.UserControls.STTextBox();
            this.numHours = new MELRERO.UI.UserControls.STNumericUpDown();
            this.numMax = new MELRERO.UI.UserControls.STNumericUpDown();
            this.cmbPolicy = new MELRERO.UI.UserControls.STComboBox();
            this.cmbConsoleName = new MELRERO.UI.UserControls.STComboBox();
            this.btnCreateKey = new MELRERO.UI.UserControls.STSimpleButton();
            this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcConsoleName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPolicy = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcMax = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcExpires = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAssignedGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.ep = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssignedGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPolicy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConsoleName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConsoleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPolicy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExpires)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAssignedGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlBackground;
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Controls.Add(this.txtAssignedGroup);
            this.pnlBackground.Controls.Add(this.numHours);
            this.pnlBackground.Controls.Add(this.numMax);
            this.pnlBackground.Controls.Add(this.cmbPolicy);
            this.pnlBackground.Controls.Add(this.cmbConsoleName);
            this.pnlBackground.Controls.Add(this.btnCreateKey);
            this.pnlBackground.Controls.Add(this.btnCancel);
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1659, 174, 532, 484);
            this.pnlBackground.Root = this.Root;
            // 
            // txtAssignedGroup
            // 
            resources.ApplyResources(this.txtAssignedGroup, "txtAssignedGroup");
            this.txtAssignedGroup.MaxLength = 255;
            this.txtAssignedGroup.Name = "txtAssignedGroup";
            this.txtAssignedGroup.StyleController = this.pnlBackground;
            this.txtAssignedGroup.UseSystemPasswordChar = false;
            // 
            // numHours
            // 
            resources.ApplyResources(this.numHours, "numHours");
            this.numHours.Name = "numHours";
            this.numHours.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numHours.Properties.Buttons"))))});
            this.numHours.Properties.IsFloatValue = false;
            this.numHours.Properties.Mask.EditMask = resources.GetString("numHours.Properties.Mask.EditMask");
            this.numHours.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numHours.Properties.Mask.UseMaskAsDisplayFormat")));
            this.numHours.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numHours.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHours.StyleController = this.pnlBackground;
            this.numHours.Value = 24D;
            // 
            // numMax
            // 
            resources.ApplyResources(this.numMax, "numMax");
            this.numMax.Name = "numMax";
            this.numMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numMax.Properties.Buttons"))))});
            this.numMax.Properties.IsFloatValue = false;
            this.numMax.Properties.Mask.EditMask = resources.GetString("numMax.Properties.Mask.EditMask");
            this.numMax.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("numMax.Properties.Mask.UseMaskAsDisplayFormat")));
            this.numMax.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numMax.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMax.StyleController = this.pnlBackground;
            this.numMax.Value = 100D;
            // 
            // cmbPolicy
            // 
            resources.ApplyResources(this.cmbPolicy, "cmbPolicy");
            this.cmbPolicy.Name = "cmbPolicy";
            this.cmbPolicy.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cmbPolicy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbPolicy.Properties.Buttons"))))});
            this.cmbPolicy.Properties.PopupSizeable = true;
            this.cmbPolicy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPolicy.StyleController = this.pnlBackground;
            // 
            // cmbConsoleName
            // 
            resources.ApplyResources(this.cmbConsoleName, "cmbConsoleName");
            this.cmbConsoleName.Name = "cmbConsoleName";
            this.cmbConsoleName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cmbConsoleName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbConsoleName.Properties.Buttons"))))});
            this.cmbConsoleName.Properties.PopupSizeable = true;
            this.cmbConsoleName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbConsoleName.SelectedIndexChanged += new System.EventHandler(this.CmbConsoleNameSelectedIndexChanged);
            this.cmbConsoleName.StyleController = this.pnlBackground;
            // 
            // btnCreateKey
            // 
            resources.ApplyResources(this.btnCreateKey, "btnCreateKey");
            this.btnCreateKey.AutoWidthInLayoutControl = true;
            this.btnCreateKey.Name = "btnCreateKey";
            this.btnCreateKey.StyleController = this.pnlBackground;
            this.btnCreateKey.Click += new System.EventHandler(this.BtnCreateKeyClick);
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2,
            this.lcCancel,
            this.lcSave,
            this.lcConsoleName,
            this.lcPolicy,
            this.emptySpaceItem1,
            this.lcMax,
            this.lcExpires,
            this.lcAssignedGroup});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(250, 257);
            this.Root.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 210);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(72, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcCancel
            // 
            this.lcCancel.Control = this.btnCancel;
            resources.ApplyResources(this.lcCancel, "lcCancel");
            this.lcCancel.Location = new System.Drawing.Point(151, 210);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(79, 27);
            this.lcCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcCancel.TextVisible = false;
            // 
            // lcSave
            // 
            this.lcSave.Control = this.btnCreateKey;
            resources.ApplyResources(this.lcSave, "lcSave");
            this.lcSave.Location = new System.Drawing.Point(72, 210);
            this.lcSave.Name = "lcSave";
            this.lcSave.Size = new System.Drawing.Size(79, 27);
            this.lcSave.TextSize = new System.Drawing.Size(0, 0);
            this.lcSave.TextVisible = false;
            // 
            // lcConsoleName
            // 
            this.lcConsoleName.Control = this.cmbConsoleName;
            this.lcConsoleName.Location = new System.Drawing.Point(0, 0);
            this.lcConsoleName.Name = "lcConsoleName";
            this.lcConsoleName.Size = new System.Drawing.Size(230, 40);
            resources.ApplyResources(this.lcConsoleName, "lcConsoleName");
            this.lcConsoleName.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcConsoleName.TextSize = new System.Drawing.Size(155, 13);
            // 
            // lcPolicy
            // 
            this.lcPolicy.Control = this.cmbPolicy;
            this.lcPolicy.Location = new System.Drawing.Point(0, 40);
            this.lcPolicy.Name = "lcPolicy";
            this.lcPolicy.Size = new System.Drawing.Size(230, 40);
            resources.ApplyResources(this.lcPolicy, "lcPolicy");
            this.lcPolicy.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcPolicy.TextSize = new System.Drawing.Size(155, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 200);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(230, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcMax
            // 
            this.lcMax.Control = this.numMax;
            this.lcMax.Location = new System.Drawing.Point(0, 120);
            this.lcMax.Name = "lcMax";
            this.lcMax.Size = new System.Drawing.Size(230, 40);
            resources.ApplyResources(this.lcMax, "lcMax");
            this.lcMax.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcMax.TextSize = new System.Drawing.Size(155, 13);
            // 
            // lcExpires
            // 
            this.lcExpires.Control = this.numHours;
            this.lcExpires.Location = new System.Drawing.Point(0, 160);
            this.lcExpires.Name = "lcExpires";
            this.lcExpires.Size = new System.Drawing.Size(230, 40);
            resources.ApplyResources(this.lcExpires, "lcExpires");
            this.lcExpires.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcExpires.TextSize = new System.Drawing.Size(155, 13);
            // 
            // lcAssignedGroup
            // 
            this.lcAssignedGroup.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcAssignedGroup.Control = this.txtAssignedGroup;
            resources.ApplyResources(this.lcAssignedGroup, "lcAssignedGroup");
            this.lcAssignedGroup.Location = new System.Drawing.Point(0, 80);
            this.lcAssignedGroup.Name = "lcAssignedGroup";
            this.lcAssignedGroup.Size = new System.Drawing.Size(230, 40);
            this.lcAssignedGroup.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcAssignedGroup.TextSize = new System.Drawing.Size(155, 13);
            // 
            // ep
            // 
            this.ep.ContainerControl = this;
            // 
            // CreateNewAgentKey
            // 
            this.AcceptButton = this.btnCreateKey;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateNewAgentKey";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAssignedGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPolicy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConsoleName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConsoleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPolicy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExpires)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAssignedGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ep)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STSimpleButton btnCreateKey;
        private MELRERO.UI.UserControls.STLayoutControl pnlBackground;
        private MELRERO.UI.UserControls.STLayoutControlGroup Root;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem lcCancel;
        private DevExpress.XtraLayout.LayoutControlItem lcSave;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ep;
        private MELRERO.UI.UserControls.STComboBox cmbPolicy;
        private MELRERO.UI.UserControls.STComboBox cmbConsoleName;
        private DevExpress.XtraLayout.LayoutControlItem lcConsoleName;
        private DevExpress.XtraLayout.LayoutControlItem lcPolicy;
        private MELRERO.UI.UserControls.STNumericUpDown numMax;
        private DevExpress.XtraLayout.LayoutControlItem lcMax;
        private MELRERO.UI.UserControls.STNumericUpDown numHours;
        private DevExpress.XtraLayout.LayoutControlItem lcExpires;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STTextBox txtAssignedGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcAssignedGroup;
    }
}
