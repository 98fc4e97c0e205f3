namespace MELRERO.UI.UserControls
{
    public sealed partial class IPAddressRangeInput
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPAddressRangeInput));
            this.uxLow = new IPAddressInput();
            this.uxHigh = new IPAddressInput();
            this.pnlRange = new MELRERO.UI.UserControls.STLayoutControl();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLow = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHigh = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRange)).BeginInit();
            this.pnlRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHigh)).BeginInit();
            this.SuspendLayout();
            // 
            // uxLow
            // 
            this.uxLow.Address = null;
            this.uxLow.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxLow.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxLow, "uxLow");
            this.uxLow.Name = "uxLow";
            this.uxLow.KeyPressed += new System.Windows.Forms.KeyEventHandler(this.uxLowKeyPressed);
            // 
            // uxHigh
            // 
            this.uxHigh.Address = null;
            this.uxHigh.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxHigh.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxHigh, "uxHigh");
            this.uxHigh.Name = "uxHigh";
            this.uxHigh.KeyPressed += new System.Windows.Forms.KeyEventHandler(this.uxHighKeyPressed);
            // 
            // pnlRange
            // 
            this.pnlRange.AllowCustomization = false;
            resources.ApplyResources(this.pnlRange, "pnlRange");
            this.pnlRange.Controls.Add(this.uxHigh);
            this.pnlRange.Controls.Add(this.uxLow);
            this.pnlRange.Name = "pnlRange";
            this.pnlRange.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1205, 157, 250, 350);
            this.pnlRange.Root = this.root;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLow,
            this.lcHigh});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(423, 22);
            this.root.TextVisible = false;
            // 
            // lcLow
            // 
            this.lcLow.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lcLow.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLow.Control = this.uxLow;
            resources.ApplyResources(this.lcLow, "lcLow");
            this.lcLow.Location = new System.Drawing.Point(0, 0);
            this.lcLow.Name = "lcLow";
            this.lcLow.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcLow.Size = new System.Drawing.Size(208, 22);
            this.lcLow.TextSize = new System.Drawing.Size(0, 0);
            this.lcLow.TextVisible = false;
            // 
            // lcHigh
            // 
            this.lcHigh.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lcHigh.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcHigh.Control = this.uxHigh;
            resources.ApplyResources(this.lcHigh, "lcHigh");
            this.lcHigh.Location = new System.Drawing.Point(208, 0);
            this.lcHigh.Name = "lcHigh";
            this.lcHigh.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcHigh.Size = new System.Drawing.Size(215, 22);
            this.lcHigh.TextSize = new System.Drawing.Size(4, 13);
            // 
            // IPAddressRangeInput
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRange);
            this.Name = "IPAddressRangeInput";
            ((System.ComponentModel.ISupportInitialize)(this.pnlRange)).EndInit();
            this.pnlRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHigh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private IPAddressInput uxLow;
        private IPAddressInput uxHigh;
        private STLayoutControl pnlRange;
        private STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcLow;
        private DevExpress.XtraLayout.LayoutControlItem lcHigh;
    }
}
