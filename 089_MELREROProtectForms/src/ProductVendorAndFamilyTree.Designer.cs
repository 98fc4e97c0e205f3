using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    partial class ProductVendorAndFamilyTree
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductVendorAndFamilyTree));
            this.pnlVendorAndFamilies = new MELRERO.UI.UserControls.STLayoutControl();
            this.tvVendorFamily = new STTreeView();
            this.btnVendorFamilyUncheckAll = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnVendorFamilyCheckAll = new MELRERO.UI.UserControls.STSimpleButton();
            this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcBtnVendorFamilyCheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnVendorFamilyUncheckAll = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTvVendorFamily = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlVendorAndFamilies)).BeginInit();
            this.pnlVendorAndFamilies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnVendorFamilyCheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnVendorFamilyUncheckAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTvVendorFamily)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlVendorAndFamilies
            // 
            this.pnlVendorAndFamilies.AllowCustomization = false;
            this.pnlVendorAndFamilies.BackColor = System.Drawing.Color.Transparent;
            this.pnlVendorAndFamilies.Controls.Add(this.tvVendorFamily);
            this.pnlVendorAndFamilies.Controls.Add(this.btnVendorFamilyUncheckAll);
            this.pnlVendorAndFamilies.Controls.Add(this.btnVendorFamilyCheckAll);
            resources.ApplyResources(this.pnlVendorAndFamilies, "pnlVendorAndFamilies");
            this.pnlVendorAndFamilies.Name = "pnlVendorAndFamilies";
            this.pnlVendorAndFamilies.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(807, 107, 250, 350);
            this.pnlVendorAndFamilies.Root = this.Root;
            // 
            // tvVendorFamily
            // 
            this.tvVendorFamily.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvVendorFamily.CheckBoxes = true;
            this.tvVendorFamily.DidRightClick = false;
            this.tvVendorFamily.FullRowSelect = true;
            this.tvVendorFamily.HideSelection = false;
            resources.ApplyResources(this.tvVendorFamily, "tvVendorFamily");
            this.tvVendorFamily.Name = "tvVendorFamily";
            this.tvVendorFamily.ShowLines = false;
            // 
            // btnVendorFamilyUncheckAll
            // 
            this.btnVendorFamilyUncheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnVendorFamilyUncheckAll, "btnVendorFamilyUncheckAll");
            this.btnVendorFamilyUncheckAll.Name = "btnVendorFamilyUncheckAll";
            this.btnVendorFamilyUncheckAll.StyleController = this.pnlVendorAndFamilies;
            this.btnVendorFamilyUncheckAll.Click += new System.EventHandler(this.BtnVendorFamilyUncheckAllClick);
            // 
            // btnVendorFamilyCheckAll
            // 
            this.btnVendorFamilyCheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnVendorFamilyCheckAll, "btnVendorFamilyCheckAll");
            this.btnVendorFamilyCheckAll.Name = "btnVendorFamilyCheckAll";
            this.btnVendorFamilyCheckAll.StyleController = this.pnlVendorAndFamilies;
            this.btnVendorFamilyCheckAll.Click += new System.EventHandler(this.BtnVendorFamilyCheckAllClick);
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnVendorFamilyCheckAll,
            this.lcBtnVendorFamilyUncheckAll,
            this.lcTvVendorFamily,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(620, 636);
            this.Root.TextVisible = false;
            // 
            // lcBtnVendorFamilyCheckAll
            // 
            this.lcBtnVendorFamilyCheckAll.Control = this.btnVendorFamilyCheckAll;
            this.lcBtnVendorFamilyCheckAll.Location = new System.Drawing.Point(0, 0);
            this.lcBtnVendorFamilyCheckAll.Name = "lcBtnVendorFamilyCheckAll";
            this.lcBtnVendorFamilyCheckAll.Size = new System.Drawing.Size(79, 27);
            this.lcBtnVendorFamilyCheckAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnVendorFamilyCheckAll.TextVisible = false;
            // 
            // lcBtnVendorFamilyUncheckAll
            // 
            this.lcBtnVendorFamilyUncheckAll.Control = this.btnVendorFamilyUncheckAll;
            this.lcBtnVendorFamilyUncheckAll.Location = new System.Drawing.Point(79, 0);
            this.lcBtnVendorFamilyUncheckAll.Name = "lcBtnVendorFamilyUncheckAll";
            this.lcBtnVendorFamilyUncheckAll.Size = new System.Drawing.Size(79, 27);
            this.lcBtnVendorFamilyUncheckAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnVendorFamilyUncheckAll.TextVisible = false;
            // 
            // lcTvVendorFamily
            // 
            this.lcTvVendorFamily.Control = this.tvVendorFamily;
            this.lcTvVendorFamily.Location = new System.Drawing.Point(0, 27);
            this.lcTvVendorFamily.Name = "lcTvVendorFamily";
            this.lcTvVendorFamily.Size = new System.Drawing.Size(620, 609);
            this.lcTvVendorFamily.TextSize = new System.Drawing.Size(0, 0);
            this.lcTvVendorFamily.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(158, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(462, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ProductVendorAndFamilyTree
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlVendorAndFamilies);
            this.Name = "ProductVendorAndFamilyTree";
            ((System.ComponentModel.ISupportInitialize)(this.pnlVendorAndFamilies)).EndInit();
            this.pnlVendorAndFamilies.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnVendorFamilyCheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnVendorFamilyUncheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTvVendorFamily)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MELRERO.UI.UserControls.STLayoutControl pnlVendorAndFamilies;
        private STTreeView tvVendorFamily;
        private MELRERO.UI.UserControls.STSimpleButton btnVendorFamilyUncheckAll;
        private MELRERO.UI.UserControls.STSimpleButton btnVendorFamilyCheckAll;
        private MELRERO.UI.UserControls.STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnVendorFamilyCheckAll;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnVendorFamilyUncheckAll;
        private DevExpress.XtraLayout.LayoutControlItem lcTvVendorFamily;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
