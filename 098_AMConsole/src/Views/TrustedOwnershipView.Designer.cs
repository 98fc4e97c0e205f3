using DefaultBoolean = DevExpress.Utils.DefaultBoolean;

namespace AMConsole.Views
{
    partial class TrustedOwnershipView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEnableTrustedOwnership;
        private DevExpress.XtraEditors.CheckEdit checkChangeOwnerOnOverwriteOrRename;
        private DevExpress.XtraGrid.GridControl gridControlOwners;
        private DevExpress.XtraGrid.Views.Grid.GridView gridTrustedOwners;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTrustedOwner;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSID;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckEnableTrustedOwnership;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckChangeOwnerOnOverwriteOrRename;
        private DevExpress.XtraLayout.LayoutControlItem lcGridControlOwners;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TrustedOwnershipView));
            this.checkEnableTrustedOwnership = new DevExpress.XtraEditors.CheckEdit();
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.gridControlOwners = new DevExpress.XtraGrid.GridControl();
            this.gridTrustedOwners = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnTrustedOwner = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkChangeOwnerOnOverwriteOrRename = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcCheckEnableTrustedOwnership = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckChangeOwnerOnOverwriteOrRename = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGridControlOwners = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableTrustedOwnership.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlOwners)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrustedOwners)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkChangeOwnerOnOverwriteOrRename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckEnableTrustedOwnership)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckChangeOwnerOnOverwriteOrRename)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridControlOwners)).BeginInit();
            this.SuspendLayout();
            // 
            // checkEnableTrustedOwnership
            // 
            this.checkEnableTrustedOwnership.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkEnableTrustedOwnership, "checkEnableTrustedOwnership");
            this.checkEnableTrustedOwnership.Name = "checkEnableTrustedOwnership";
            this.checkEnableTrustedOwnership.Properties.AllowHtmlDraw = DefaultBoolean.True;
            this.checkEnableTrustedOwnership.Properties.Caption = resources.GetString("checkEnableTrustedOwnership.Properties.Caption");
            this.checkEnableTrustedOwnership.StyleController = this.pnlRootLayout;
            this.checkEnableTrustedOwnership.CheckedChanged += new System.EventHandler(this.CheckEnableTrustedOwnershipCheckedChanged);
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.gridControlOwners);
            this.pnlRootLayout.Controls.Add(this.checkChangeOwnerOnOverwriteOrRename);
            this.pnlRootLayout.Controls.Add(this.checkEnableTrustedOwnership);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.layoutControlGroup1;
            // 
            // gridControlOwners
            // 
            resources.ApplyResources(this.gridControlOwners, "gridControlOwners");
            this.gridControlOwners.MainView = this.gridTrustedOwners;
            this.gridControlOwners.Name = "gridControlOwners";
            this.gridControlOwners.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridTrustedOwners});
            this.gridControlOwners.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridControlOwners_KeyDown);
            this.gridControlOwners.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GridControlOwners_KeyUp);
            this.gridControlOwners.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridControlOwners_MouseUp);
            // 
            // gridTrustedOwners
            // 
            this.gridTrustedOwners.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnTrustedOwner,
            this.gridColumnSID});
            this.gridTrustedOwners.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridTrustedOwners.GridControl = this.gridControlOwners;
            this.gridTrustedOwners.Name = "gridTrustedOwners";
            this.gridTrustedOwners.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridTrustedOwners.OptionsSelection.MultiSelect = true;
            this.gridTrustedOwners.OptionsView.ShowGroupPanel = false;
            this.gridTrustedOwners.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridTrustedOwners.OptionsView.ShowIndicator = false;
            this.gridTrustedOwners.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // 
            // gridColumnTrustedOwner
            // 
            resources.ApplyResources(this.gridColumnTrustedOwner, "gridColumnTrustedOwner");
            this.gridColumnTrustedOwner.FieldName = "DisplayName";
            this.gridColumnTrustedOwner.Name = "gridColumnTrustedOwner";
            this.gridColumnTrustedOwner.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnSID
            // 
            resources.ApplyResources(this.gridColumnSID, "gridColumnSID");
            this.gridColumnSID.FieldName = "SID";
            this.gridColumnSID.Name = "gridColumnSID";
            this.gridColumnSID.OptionsColumn.AllowEdit = false;
            // 
            // checkChangeOwnerOnOverwriteOrRename
            // 
            this.checkChangeOwnerOnOverwriteOrRename.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkChangeOwnerOnOverwriteOrRename, "checkChangeOwnerOnOverwriteOrRename");
            this.checkChangeOwnerOnOverwriteOrRename.Name = "checkChangeOwnerOnOverwriteOrRename";
            this.checkChangeOwnerOnOverwriteOrRename.Properties.AllowHtmlDraw = DefaultBoolean.True;
            this.checkChangeOwnerOnOverwriteOrRename.Properties.Caption = resources.GetString("checkChangeOwnerOnOverwriteOrRename.Properties.Caption");
            this.checkChangeOwnerOnOverwriteOrRename.StyleController = this.pnlRootLayout;
            this.checkChangeOwnerOnOverwriteOrRename.CheckedChanged += new System.EventHandler(this.CheckChangeOwnerOnOverwriteOrRenameCheckedChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCheckEnableTrustedOwnership,
            this.lcCheckChangeOwnerOnOverwriteOrRename,
            this.lcGridControlOwners});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(525, 250);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcCheckEnableTrustedOwnership
            // 
            this.lcCheckEnableTrustedOwnership.Control = this.checkEnableTrustedOwnership;
            this.lcCheckEnableTrustedOwnership.Location = new System.Drawing.Point(0, 0);
            this.lcCheckEnableTrustedOwnership.Name = "lcCheckEnableTrustedOwnership";
            this.lcCheckEnableTrustedOwnership.Size = new System.Drawing.Size(505, 23);
            resources.ApplyResources(this.lcCheckEnableTrustedOwnership, "lcCheckEnableTrustedOwnership");
            this.lcCheckEnableTrustedOwnership.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckEnableTrustedOwnership.TextVisible = false;
            // 
            // lcCheckChangeOwnerOnOverwriteOrRename
            // 
            this.lcCheckChangeOwnerOnOverwriteOrRename.Control = this.checkChangeOwnerOnOverwriteOrRename;
            this.lcCheckChangeOwnerOnOverwriteOrRename.Location = new System.Drawing.Point(0, 23);
            this.lcCheckChangeOwnerOnOverwriteOrRename.Name = "lcCheckChangeOwnerOnOverwriteOrRename";
            this.lcCheckChangeOwnerOnOverwriteOrRename.Size = new System.Drawing.Size(505, 23);
            resources.ApplyResources(this.lcCheckChangeOwnerOnOverwriteOrRename, "lcCheckChangeOwnerOnOverwriteOrRename");
            this.lcCheckChangeOwnerOnOverwriteOrRename.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckChangeOwnerOnOverwriteOrRename.TextVisible = false;
            // 
            // lcGridControlOwners
            // 
            this.lcGridControlOwners.Control = this.gridControlOwners;
            this.lcGridControlOwners.Location = new System.Drawing.Point(0, 46);
            this.lcGridControlOwners.Name = "lcGridControlOwners";
            this.lcGridControlOwners.Size = new System.Drawing.Size(505, 184);
            resources.ApplyResources(this.lcGridControlOwners, "lcGridControlOwners");
            this.lcGridControlOwners.TextSize = new System.Drawing.Size(0, 0);
            this.lcGridControlOwners.TextVisible = false;
            // 
            // TrustedOwnershipView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "TrustedOwnershipView";
            this.Load += new System.EventHandler(this.ViewLoad);
            ((System.ComponentModel.ISupportInitialize)(this.checkEnableTrustedOwnership.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlOwners)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTrustedOwners)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkChangeOwnerOnOverwriteOrRename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckEnableTrustedOwnership)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckChangeOwnerOnOverwriteOrRename)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridControlOwners)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
