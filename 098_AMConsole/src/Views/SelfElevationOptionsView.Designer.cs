namespace AMConsole.Views
{
    partial class SelfElevationOptionsView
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
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelfElevationOptionsView));
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.requireReasonCheck = new DevExpress.XtraEditors.CheckEdit();
            this.labelOptions = new DevExpress.XtraEditors.LabelControl();
            this.labelFileAssociations = new DevExpress.XtraEditors.LabelControl();
            this.gridSelfElevationExtension = new DevExpress.XtraGrid.GridControl();
            this.gridViewSelfElevationExtension = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnFileExtension = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAssociatedApplication = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lcRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcGridSelfElevationExtension = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelFileAssociations = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelOptions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRequireReasonCheck = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.requireReasonCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelfElevationExtension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelfElevationExtension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridSelfElevationExtension)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelFileAssociations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRequireReasonCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlRootLayout.Controls.Add(this.requireReasonCheck);
            this.pnlRootLayout.Controls.Add(this.labelOptions);
            this.pnlRootLayout.Controls.Add(this.labelFileAssociations);
            this.pnlRootLayout.Controls.Add(this.gridSelfElevationExtension);
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.lcRootLayoutGroup;
            // 
            // requireReasonCheck
            // 
            this.requireReasonCheck.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.requireReasonCheck, "requireReasonCheck");
            this.requireReasonCheck.Name = "requireReasonCheck";
            this.requireReasonCheck.Properties.Caption = resources.GetString("requireReasonCheck.Properties.Caption");
            this.requireReasonCheck.StyleController = this.pnlRootLayout;
            this.requireReasonCheck.CheckedChanged += new System.EventHandler(this.RequireReasonCheck_CheckedChanged);
            // 
            // labelOptions
            // 
            this.labelOptions.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelOptions.Appearance.Font")));
            this.labelOptions.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelOptions, "labelOptions");
            this.labelOptions.Name = "labelOptions";
            this.labelOptions.StyleController = this.pnlRootLayout;
            // 
            // labelFileAssociations
            // 
            this.labelFileAssociations.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelFileAssociations.Appearance.Font")));
            this.labelFileAssociations.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelFileAssociations, "labelFileAssociations");
            this.labelFileAssociations.Name = "labelFileAssociations";
            this.labelFileAssociations.StyleController = this.pnlRootLayout;
            // 
            // gridSelfElevationExtension
            // 
            resources.ApplyResources(this.gridSelfElevationExtension, "gridSelfElevationExtension");
            this.gridSelfElevationExtension.MainView = this.gridViewSelfElevationExtension;
            this.gridSelfElevationExtension.Name = "gridSelfElevationExtension";
            this.gridSelfElevationExtension.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSelfElevationExtension});
            this.gridSelfElevationExtension.DoubleClick += new System.EventHandler(this.FileAssociationsGridControlDoubleClick);
            this.gridSelfElevationExtension.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FileAssociationsGridControlKeyDown);
            this.gridSelfElevationExtension.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FileAssociationsGridControlKeyUp);
            this.gridSelfElevationExtension.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FileAssociationsGridControlMouseUp);
            // 
            // gridViewSelfElevationExtension
            // 
            this.gridViewSelfElevationExtension.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnFileExtension,
            this.gridColumnAssociatedApplication});
            this.gridViewSelfElevationExtension.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSelfElevationExtension.GridControl = this.gridSelfElevationExtension;
            this.gridViewSelfElevationExtension.Name = "gridViewSelfElevationExtension";
            this.gridViewSelfElevationExtension.OptionsNavigation.AutoFocusNewRow = true;
            this.gridViewSelfElevationExtension.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSelfElevationExtension.OptionsView.ShowGroupPanel = false;
            this.gridViewSelfElevationExtension.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSelfElevationExtension.OptionsView.ShowIndicator = false;
            this.gridViewSelfElevationExtension.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gridColumnFileExtension
            // 
            resources.ApplyResources(this.gridColumnFileExtension, "gridColumnFileExtension");
            this.gridColumnFileExtension.FieldName = "FileExtension";
            this.gridColumnFileExtension.Name = "gridColumnFileExtension";
            this.gridColumnFileExtension.OptionsColumn.AllowEdit = false;
            // 
            // gridColumnAssociatedApplication
            // 
            resources.ApplyResources(this.gridColumnAssociatedApplication, "gridColumnAssociatedApplication");
            this.gridColumnAssociatedApplication.FieldName = "AssociatedApplication";
            this.gridColumnAssociatedApplication.Name = "gridColumnAssociatedApplication";
            this.gridColumnAssociatedApplication.OptionsColumn.AllowEdit = false;
            // 
            // lcRootLayoutGroup
            // 
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGridSelfElevationExtension,
            this.lcLabelFileAssociations,
            this.lcLabelOptions,
            this.lcRequireReasonCheck});
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(525, 250);
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.TextVisible = false;
            // 
            // lcGridSelfElevationExtension
            // 
            this.lcGridSelfElevationExtension.Control = this.gridSelfElevationExtension;
            this.lcGridSelfElevationExtension.Location = new System.Drawing.Point(0, 71);
            this.lcGridSelfElevationExtension.Name = "lcGridSelfElevationExtension";
            this.lcGridSelfElevationExtension.Size = new System.Drawing.Size(505, 159);
            resources.ApplyResources(this.lcGridSelfElevationExtension, "lcGridSelfElevationExtension");
            this.lcGridSelfElevationExtension.TextSize = new System.Drawing.Size(0, 0);
            this.lcGridSelfElevationExtension.TextVisible = false;
            // 
            // lcLabelFileAssociations
            // 
            this.lcLabelFileAssociations.Control = this.labelFileAssociations;
            resources.ApplyResources(this.lcLabelFileAssociations, "lcLabelFileAssociations");
            this.lcLabelFileAssociations.Location = new System.Drawing.Point(0, 42);
            this.lcLabelFileAssociations.Name = "lcLabelFileAssociations";
            this.lcLabelFileAssociations.Size = new System.Drawing.Size(505, 29);
            this.lcLabelFileAssociations.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.lcLabelFileAssociations.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelFileAssociations.TextVisible = false;
            // 
            // lcLabelOptions
            // 
            this.lcLabelOptions.Control = this.labelOptions;
            this.lcLabelOptions.Location = new System.Drawing.Point(0, 0);
            this.lcLabelOptions.Name = "lcLabelOptions";
            this.lcLabelOptions.Size = new System.Drawing.Size(505, 19);
            resources.ApplyResources(this.lcLabelOptions, "lcLabelOptions");
            this.lcLabelOptions.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelOptions.TextVisible = false;
            // 
            // lcRequireReasonCheck
            // 
            this.lcRequireReasonCheck.Control = this.requireReasonCheck;
            this.lcRequireReasonCheck.Location = new System.Drawing.Point(0, 19);
            this.lcRequireReasonCheck.Name = "lcRequireReasonCheck";
            this.lcRequireReasonCheck.Size = new System.Drawing.Size(505, 23);
            this.lcRequireReasonCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcRequireReasonCheck, "lcRequireReasonCheck");
            this.lcRequireReasonCheck.TextSize = new System.Drawing.Size(0, 0);
            this.lcRequireReasonCheck.TextVisible = false;
            // 
            // SelfElevationOptionsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "SelfElevationOptionsView";
            this.Load += new System.EventHandler(this.ViewLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.requireReasonCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelfElevationExtension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSelfElevationExtension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGridSelfElevationExtension)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelFileAssociations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRequireReasonCheck)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup lcRootLayoutGroup;
        private DevExpress.XtraGrid.GridControl gridSelfElevationExtension;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSelfElevationExtension;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFileExtension;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAssociatedApplication;
        private DevExpress.XtraLayout.LayoutControlItem lcGridSelfElevationExtension;
        private DevExpress.XtraEditors.LabelControl labelFileAssociations;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelFileAssociations;
        private DevExpress.XtraEditors.CheckEdit requireReasonCheck;
        private DevExpress.XtraEditors.LabelControl labelOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelOptions;
        private DevExpress.XtraLayout.LayoutControlItem lcRequireReasonCheck;
    }
}
