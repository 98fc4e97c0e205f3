namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class PatchFilterViewLeft
    {
        private System.ComponentModel.IContainer components;
        private STTreeView tvPatchTypeFilter;
        private MELRERO.UI.UserControls.STLayoutControl pnlBackground;
        private MELRERO.UI.UserControls.STLayoutControlGroup Root;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpPatchType;
        private DevExpress.XtraLayout.LayoutControlItem lcTvPatchTypeFilter;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpVendorFamily;
        private ProductVendorAndFamilyTree uxProductVendors;
        private DevExpress.XtraLayout.LayoutControlItem lcUxProductVendors;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchFilterViewLeft));
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpPatchType = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.grpVendorFamily = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.uxProductVendors = new ProductVendorAndFamilyTree();
            this.tvPatchTypeFilter = new STTreeView();
            this.lcTvPatchTypeFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxProductVendors = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatchType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpVendorFamily)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTvPatchTypeFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxProductVendors)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.uxProductVendors);
            this.pnlBackground.Controls.Add(this.tvPatchTypeFilter);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1038, 402, 616, 580);
            this.pnlBackground.Root = this.Root;
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.grpPatchType,
            this.grpVendorFamily,
            this.splitterItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(311, 528);
            this.Root.TextVisible = false;
            // 
            // grpPatchType
            // 
            this.grpPatchType.BestFitWeight = 50;
            resources.ApplyResources(this.grpPatchType, "grpPatchType");
            this.grpPatchType.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTvPatchTypeFilter});
            this.grpPatchType.Location = new System.Drawing.Point(0, 0);
            this.grpPatchType.Name = "grpPatchType";
            this.grpPatchType.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpPatchType.Size = new System.Drawing.Size(311, 171);
            this.grpPatchType.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // grpVendorFamily
            // 
            resources.ApplyResources(this.grpVendorFamily, "grpVendorFamily");
            this.grpVendorFamily.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.BeforeText;
            this.grpVendorFamily.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcUxProductVendors});
            this.grpVendorFamily.Location = new System.Drawing.Point(0, 176);
            this.grpVendorFamily.Name = "grpVendorFamily";
            this.grpVendorFamily.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpVendorFamily.Size = new System.Drawing.Size(311, 352);
            this.grpVendorFamily.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
            this.splitterItem1.Location = new System.Drawing.Point(0, 171);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            this.splitterItem1.Size = new System.Drawing.Size(311, 5);
            // 
            // uxProductVendors
            // 
            this.uxProductVendors.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxProductVendors.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxProductVendors, "uxProductVendors");
            this.uxProductVendors.Name = "uxProductVendors";
            this.uxProductVendors.ShowAllParentNode = false;
            // 
            // tvPatchTypeFilter
            // 
            this.tvPatchTypeFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvPatchTypeFilter.CheckBoxes = true;
            this.tvPatchTypeFilter.DidRightClick = false;
            this.tvPatchTypeFilter.FullRowSelect = true;
            this.tvPatchTypeFilter.HideSelection = false;
            resources.ApplyResources(this.tvPatchTypeFilter, "tvPatchTypeFilter");
            this.tvPatchTypeFilter.Name = "tvPatchTypeFilter";
            this.tvPatchTypeFilter.ShowLines = false;
            // 
            // lcTvPatchTypeFilter
            // 
            this.lcTvPatchTypeFilter.Control = this.tvPatchTypeFilter;
            resources.ApplyResources(this.lcTvPatchTypeFilter, "lcTvPatchTypeFilter");
            this.lcTvPatchTypeFilter.Location = new System.Drawing.Point(0, 0);
            this.lcTvPatchTypeFilter.Name = "lcTvPatchTypeFilter";
            this.lcTvPatchTypeFilter.Size = new System.Drawing.Size(311, 152);
            this.lcTvPatchTypeFilter.TextSize = new System.Drawing.Size(0, 0);
            this.lcTvPatchTypeFilter.TextVisible = false;
            // 
            // lcUxProductVendors
            // 
            this.lcUxProductVendors.Control = this.uxProductVendors;
            this.lcUxProductVendors.Location = new System.Drawing.Point(0, 0);
            this.lcUxProductVendors.Name = "lcUxProductVendors";
            this.lcUxProductVendors.Size = new System.Drawing.Size(311, 333);
            resources.ApplyResources(this.lcUxProductVendors, "lcUxProductVendors");
            this.lcUxProductVendors.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxProductVendors.TextVisible = false;
            // 
            // PatchFilterViewLeft
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.Name = "PatchFilterViewLeft";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPatchType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpVendorFamily)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTvPatchTypeFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxProductVendors)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
