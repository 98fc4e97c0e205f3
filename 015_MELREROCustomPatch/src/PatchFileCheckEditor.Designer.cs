namespace MELRERO.CustomPatch
{
    internal sealed partial class PatchFileCheckEditor
    {
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STSimpleButton btnAdd;
        private MELRERO.UI.UserControls.STSimpleButton btnRemove;
        private MELRERO.UI.UserControls.STSimpleButton btnEdit;
        private MELRERO.UI.UserControls.STLayoutControl pnlButtons;
        private MELRERO.UI.UserControls.STLayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private FileCheckItemGrid gdFiles;
        private MELRERO.UI.UserControls.STGridView gvFiles;
        private MELRERO.UI.UserControls.STGridColumn colName;
        private MELRERO.UI.UserControls.STGridColumn colVersion;
        private MELRERO.UI.UserControls.STGridColumn colLocation;
        private MELRERO.UI.UserControls.STGridColumn colRule;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchFileCheckEditor));
            this.btnAdd = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlButtons = new MELRERO.UI.UserControls.STLayoutControl();
            this.gdFiles = new FileCheckItemGrid();
            this.gvFiles = new MELRERO.UI.UserControls.STGridView();
            this.colName = new MELRERO.UI.UserControls.STGridColumn();
            this.colVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colLocation = new MELRERO.UI.UserControls.STGridColumn();
            this.colRule = new MELRERO.UI.UserControls.STGridColumn();
            this.btnEdit = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnRemove = new MELRERO.UI.UserControls.STSimpleButton();
            this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.AutoWidthInLayoutControl = true;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.StyleController = this.pnlButtons;
            this.btnAdd.Click += new System.EventHandler(this.BtnAddFileRuleClick);
            // 
            // pnlButtons
            // 
            this.pnlButtons.AllowCustomization = false;
            this.pnlButtons.Controls.Add(this.gdFiles);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnRemove);
            this.pnlButtons.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1195, 184, 250, 350);
            this.pnlButtons.Root = this.Root;
            // 
            // gdFiles
            // 
            resources.ApplyResources(this.gdFiles, "gdFiles");
            this.gdFiles.MainView = this.gvFiles;
            this.gdFiles.Name = "gdFiles";
            this.gdFiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFiles});
            // 
            // gvFiles
            // 
            this.gvFiles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colVersion,
            this.colLocation,
            this.colRule});
            this.gvFiles.GridControl = this.gdFiles;
            this.gvFiles.Name = "gvFiles";
            this.gvFiles.OptionsView.ShowGroupPanel = false;
            this.gvFiles.OptionsView.ShowIndicator = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colName.Name = "colName";
            this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVersion
            // 
            resources.ApplyResources(this.colVersion, "colVersion");
            this.colVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colVersion.Name = "colVersion";
            this.colVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLocation.Name = "colLocation";
            this.colLocation.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colRule
            // 
            resources.ApplyResources(this.colRule, "colRule");
            this.colRule.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colRule.Name = "colRule";
            this.colRule.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.AutoWidthInLayoutControl = true;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.StyleController = this.pnlButtons;
            this.btnEdit.Click += new System.EventHandler(this.BtnEditFileRuleClick);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.AutoWidthInLayoutControl = true;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.StyleController = this.pnlButtons;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemoveFileRuleClick);
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.emptySpaceItem1,
            this.layoutControlItem5});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(642, 437);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.btnAdd;
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 390);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnRemove;
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Location = new System.Drawing.Point(158, 390);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnEdit;
            resources.ApplyResources(this.layoutControlItem3, "layoutControlItem3");
            this.layoutControlItem3.Location = new System.Drawing.Point(79, 390);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(237, 390);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(385, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.gdFiles;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(622, 390);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // PatchFileCheckEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtons);
            this.Name = "PatchFileCheckEditor";
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
