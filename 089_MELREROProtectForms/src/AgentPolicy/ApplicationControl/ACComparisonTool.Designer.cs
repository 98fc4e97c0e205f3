namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    partial class ACComparisonTool
    {
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private AM.Controls.ConfigCompareControl configCompareControl;
        private DevExpress.XtraLayout.LayoutControlItem lciComparisonControl;
        private MELRERO.UI.UserControls.STComboBox cmbVersionTwo;
        private MELRERO.UI.UserControls.STComboBox cmbVersionOne;
        private MELRERO.UI.UserControls.STComboBox cmbConfigurationTwo;
        private MELRERO.UI.UserControls.STComboBox cmbConfigurationOne;
        private DevExpress.XtraLayout.LayoutControlItem lciConfiguration1;
        private DevExpress.XtraLayout.LayoutControlItem lciConfiguration2;
        private DevExpress.XtraLayout.LayoutControlItem lciVersion1;
        private DevExpress.XtraLayout.LayoutControlItem lciVersion2;
        private MELRERO.UI.UserControls.STLabel stLblTitle;
        private DevExpress.XtraLayout.LayoutControlItem lciTitle;
        private MELRERO.UI.UserControls.STSimpleButton btnCompare;
        private DevExpress.XtraLayout.LayoutControlItem lciCompare;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ACComparisonTool));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.stLblTitle = new MELRERO.UI.UserControls.STLabel();
            this.cmbVersionTwo = new MELRERO.UI.UserControls.STComboBox();
            this.cmbVersionOne = new MELRERO.UI.UserControls.STComboBox();
            this.cmbConfigurationTwo = new MELRERO.UI.UserControls.STComboBox();
            this.cmbConfigurationOne = new MELRERO.UI.UserControls.STComboBox();
            this.configCompareControl = new AM.Controls.ConfigCompareControl();
            this.btnCompare = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciComparisonControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciConfiguration1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciConfiguration2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciVersion1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciVersion2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciCompare = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersionTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersionOne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConfigurationTwo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConfigurationOne.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciComparisonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciConfiguration1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciConfiguration2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVersion1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVersion2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.stLblTitle);
            this.layoutControl.Controls.Add(this.cmbVersionTwo);
            this.layoutControl.Controls.Add(this.cmbVersionOne);
            this.layoutControl.Controls.Add(this.cmbConfigurationTwo);
            this.layoutControl.Controls.Add(this.cmbConfigurationOne);
            this.layoutControl.Controls.Add(this.configCompareControl);
            this.layoutControl.Controls.Add(this.btnCompare);
            this.layoutControl.Controls.Add(this.btnHelp);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.Root;
            // 
            // stLblTitle
            // 
            resources.ApplyResources(this.stLblTitle, "stLblTitle");
            this.stLblTitle.Name = "stLblTitle";
            this.stLblTitle.StyleController = this.layoutControl;
            // 
            // cmbVersionTwo
            // 
            resources.ApplyResources(this.cmbVersionTwo, "cmbVersionTwo");
            this.cmbVersionTwo.Name = "cmbVersionTwo";
            this.cmbVersionTwo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbVersionTwo.Properties.Buttons"))))});
            this.cmbVersionTwo.StyleController = this.layoutControl;
            // 
            // cmbVersionOne
            // 
            resources.ApplyResources(this.cmbVersionOne, "cmbVersionOne");
            this.cmbVersionOne.Name = "cmbVersionOne";
            this.cmbVersionOne.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbVersionOne.Properties.Buttons"))))});
            this.cmbVersionOne.StyleController = this.layoutControl;
            // 
            // cmbConfigurationTwo
            // 
            resources.ApplyResources(this.cmbConfigurationTwo, "cmbConfigurationTwo");
            this.cmbConfigurationTwo.Name = "cmbConfigurationTwo";
            this.cmbConfigurationTwo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbConfigurationTwo.Properties.Buttons"))))});
            this.cmbConfigurationTwo.StyleController = this.layoutControl;
            // 
            // cmbConfigurationOne
            // 
            resources.ApplyResources(this.cmbConfigurationOne, "cmbConfigurationOne");
            this.cmbConfigurationOne.Name = "cmbConfigurationOne";
            this.cmbConfigurationOne.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbConfigurationOne.Properties.Buttons"))))});
            this.cmbConfigurationOne.StyleController = this.layoutControl;
            // 
            // configCompareControl
            // 
            resources.ApplyResources(this.configCompareControl, "configCompareControl");
            this.configCompareControl.BackColor = System.Drawing.SystemColors.Control;
            this.configCompareControl.ComparisonFile = null;
            this.configCompareControl.ComparisonText = null;
            this.configCompareControl.DiffResultFile = null;
            this.configCompareControl.DiffResultTextLeft = null;
            this.configCompareControl.DiffResultTextRight = null;
            this.configCompareControl.FileToCompare = null;
            this.configCompareControl.Name = "configCompareControl";
            this.configCompareControl.TextToCompare = null;
            // 
            // btnCompare
            // 
            resources.ApplyResources(this.btnCompare, "btnCompare");
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.StyleController = this.layoutControl;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.layoutControl;
            this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
            // 
            // Root
            // 
            this.Root.GroupBordersVisible = false;
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciComparisonControl,
            this.lciConfiguration1,
            this.lciConfiguration2,
            this.lciVersion1,
            this.lciVersion2,
            this.lciTitle,
            this.lciCompare,
            this.lcHelp});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(738, 574);
            this.Root.TextVisible = false;
            // 
            // lciComparisonControl
            // 
            this.lciComparisonControl.Control = this.configCompareControl;
            this.lciComparisonControl.Location = new System.Drawing.Point(0, 99);
            this.lciComparisonControl.Name = "lciComparisonControl";
            this.lciComparisonControl.Size = new System.Drawing.Size(718, 455);
            this.lciComparisonControl.TextSize = new System.Drawing.Size(0, 0);
            this.lciComparisonControl.TextVisible = false;
            // 
            // lciConfiguration1
            // 
            this.lciConfiguration1.Control = this.cmbConfigurationOne;
            this.lciConfiguration1.Location = new System.Drawing.Point(0, 35);
            this.lciConfiguration1.Name = "lciConfiguration1";
            this.lciConfiguration1.Size = new System.Drawing.Size(295, 40);
            resources.ApplyResources(this.lciConfiguration1, "lciConfiguration1");
            this.lciConfiguration1.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciConfiguration1.TextSize = new System.Drawing.Size(195, 13);
            // 
            // lciConfiguration2
            // 
            this.lciConfiguration2.Control = this.cmbConfigurationTwo;
            this.lciConfiguration2.Location = new System.Drawing.Point(295, 35);
            this.lciConfiguration2.Name = "lciConfiguration2";
            this.lciConfiguration2.Size = new System.Drawing.Size(274, 40);
            resources.ApplyResources(this.lciConfiguration2, "lciConfiguration2");
            this.lciConfiguration2.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciConfiguration2.TextSize = new System.Drawing.Size(195, 13);
            // 
            // lciVersion1
            // 
            this.lciVersion1.Control = this.cmbVersionOne;
            this.lciVersion1.Location = new System.Drawing.Point(0, 75);
            this.lciVersion1.Name = "lciVersion1";
            this.lciVersion1.Size = new System.Drawing.Size(295, 24);
            resources.ApplyResources(this.lciVersion1, "lciVersion1");
            this.lciVersion1.TextSize = new System.Drawing.Size(0, 0);
            this.lciVersion1.TextVisible = false;
            // 
            // lciVersion2
            // 
            this.lciVersion2.Control = this.cmbVersionTwo;
            this.lciVersion2.Location = new System.Drawing.Point(295, 75);
            this.lciVersion2.Name = "lciVersion2";
            this.lciVersion2.Size = new System.Drawing.Size(274, 24);
            resources.ApplyResources(this.lciVersion2, "lciVersion2");
            this.lciVersion2.TextSize = new System.Drawing.Size(0, 0);
            this.lciVersion2.TextVisible = false;
            // 
            // lciTitle
            // 
            this.lciTitle.Control = this.stLblTitle;
            this.lciTitle.Location = new System.Drawing.Point(0, 0);
            this.lciTitle.Name = "lciTitle";
            this.lciTitle.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 20);
            this.lciTitle.Size = new System.Drawing.Size(199, 35);
            this.lciTitle.TextSize = new System.Drawing.Size(0, 0);
            this.lciTitle.TextVisible = false;
            // 
            // lciCompare
            // 
            this.lciCompare.Control = this.btnCompare;
            resources.ApplyResources(this.lciCompare, "lciCompare");
            this.lciCompare.Location = new System.Drawing.Point(569, 35);
            this.lciCompare.Name = "lciCompare";
            this.lciCompare.Padding = new DevExpress.XtraLayout.Utils.Padding(20, 2, 18, 2);
            this.lciCompare.Size = new System.Drawing.Size(149, 64);
            this.lciCompare.TextLocation = DevExpress.Utils.Locations.Left;
            this.lciCompare.TextSize = new System.Drawing.Size(0, 0);
            this.lciCompare.TextVisible = false;
            // 
            // lcHelp
            // 
            this.lcHelp.Control = this.btnHelp;
            this.lcHelp.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            resources.ApplyResources(this.lcHelp, "lcHelp");
            this.lcHelp.Location = new System.Drawing.Point(199, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(519, 35);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // ACComparisonTool
            // 
            this.AcceptButton = this.btnCompare;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.MinimizeBox = false;
            this.Name = "ACComparisonTool";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersionTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbVersionOne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConfigurationTwo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbConfigurationOne.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciComparisonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciConfiguration1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciConfiguration2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVersion1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVersion2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
