namespace MELRERO.AC.EventViewer
{
    internal sealed partial class ExportDataDialog
    {
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STLayoutControl pnlExportData;
        private MELRERO.UI.UserControls.STLayoutControlGroup stLayoutControlGroup1;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.UI.UserControls.STSimpleButton btnExport;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnOk;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private MELRERO.UI.UserControls.STRadioButton rbExportAllColumns;
        private MELRERO.UI.UserControls.STRadioButton rbExportViewedColumns;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDataDialog));
            this.pnlExportData = new MELRERO.UI.UserControls.STLayoutControl();
            this.rbExportAllColumns = new MELRERO.UI.UserControls.STRadioButton();
            this.rbExportViewedColumns = new MELRERO.UI.UserControls.STRadioButton();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnExport = new MELRERO.UI.UserControls.STSimpleButton();
            this.stLayoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lciBtnOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlExportData)).BeginInit();
            this.pnlExportData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbExportAllColumns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbExportViewedColumns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlExportData
            // 
            this.pnlExportData.AllowCustomization = false;
            resources.ApplyResources(this.pnlExportData, "pnlExportData");
            this.pnlExportData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlExportData.Controls.Add(this.rbExportAllColumns);
            this.pnlExportData.Controls.Add(this.rbExportViewedColumns);
            this.pnlExportData.Controls.Add(this.btnCancel);
            this.pnlExportData.Controls.Add(this.btnExport);
            this.pnlExportData.Name = "pnlExportData";
            this.pnlExportData.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(768, 0, 812, 500);
            this.pnlExportData.Root = this.stLayoutControlGroup1;
            // 
            // rbExportAllColumns
            // 
            resources.ApplyResources(this.rbExportAllColumns, "rbExportAllColumns");
            this.rbExportAllColumns.Name = "rbExportAllColumns";
            this.rbExportAllColumns.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbExportAllColumns.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbExportAllColumns.Properties.Appearance.Options.UseBackColor = true;
            this.rbExportAllColumns.Properties.AutoWidth = true;
            this.rbExportAllColumns.Properties.Caption = resources.GetString("rbExportAllColumns.Properties.Caption");
            this.rbExportAllColumns.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbExportAllColumns.Properties.RadioGroupIndex = 1;
            this.rbExportAllColumns.StyleController = this.pnlExportData;
            this.rbExportAllColumns.TabStop = false;
            // 
            // rbExportViewedColumns
            // 
            resources.ApplyResources(this.rbExportViewedColumns, "rbExportViewedColumns");
            this.rbExportViewedColumns.Name = "rbExportViewedColumns";
            this.rbExportViewedColumns.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbExportViewedColumns.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbExportViewedColumns.Properties.Appearance.Options.UseBackColor = true;
            this.rbExportViewedColumns.Properties.AutoWidth = true;
            this.rbExportViewedColumns.Properties.Caption = resources.GetString("rbExportViewedColumns.Properties.Caption");
            this.rbExportViewedColumns.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbExportViewedColumns.Properties.RadioGroupIndex = 1;
            this.rbExportViewedColumns.StyleController = this.pnlExportData;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlExportData;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.StyleController = this.pnlExportData;
            // 
            // stLayoutControlGroup1
            // 
            resources.ApplyResources(this.stLayoutControlGroup1, "stLayoutControlGroup1");
            this.stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.stLayoutControlGroup1.GroupBordersVisible = false;
            this.stLayoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnOk,
            this.lciBtnCancel,
            this.emptySpaceItem2,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.stLayoutControlGroup1.Name = "Root";
            this.stLayoutControlGroup1.Size = new System.Drawing.Size(331, 93);
            this.stLayoutControlGroup1.TextVisible = false;
            // 
            // lciBtnOk
            // 
            this.lciBtnOk.Control = this.btnExport;
            this.lciBtnOk.Location = new System.Drawing.Point(153, 46);
            this.lciBtnOk.MaxSize = new System.Drawing.Size(79, 27);
            this.lciBtnOk.MinSize = new System.Drawing.Size(79, 27);
            this.lciBtnOk.Name = "lciBtnOk";
            this.lciBtnOk.Size = new System.Drawing.Size(79, 27);
            this.lciBtnOk.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnOk.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnOk.TextVisible = false;
            // 
            // lciBtnCancel
            // 
            this.lciBtnCancel.Control = this.btnCancel;
            this.lciBtnCancel.Location = new System.Drawing.Point(232, 46);
            this.lciBtnCancel.MaxSize = new System.Drawing.Size(79, 27);
            this.lciBtnCancel.MinSize = new System.Drawing.Size(79, 27);
            this.lciBtnCancel.Name = "lciBtnCancel";
            this.lciBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lciBtnCancel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnCancel.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 46);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(153, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.rbExportViewedColumns;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(311, 23);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.rbExportAllColumns;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(311, 23);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // ExportDataDialog
            // 
            this.AcceptButton = this.btnExport;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.pnlExportData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ExportDataDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlExportData)).EndInit();
            this.pnlExportData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbExportAllColumns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbExportViewedColumns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
