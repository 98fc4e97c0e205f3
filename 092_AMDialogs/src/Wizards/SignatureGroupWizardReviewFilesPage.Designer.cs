namespace AM.Dialogs.Wizards
{
    partial class SignatureGroupWizardReviewFilesPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AM.Dialogs.Wizards.SignatureGroupWizardReviewFilesPage));
            this.modulesGrid = new DevExpress.XtraGrid.GridControl();
            this.mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.fileNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.lcRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcModulesGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.reviewFilesLabel = new DevExpress.XtraEditors.LabelControl();
            this.lcReviewFilesLabel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.modulesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcModulesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReviewFilesLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // modulesGrid
            // 
            resources.ApplyResources(this.modulesGrid, "modulesGrid");
            this.modulesGrid.MainView = this.mainView;
            this.modulesGrid.Name = "modulesGrid";
            this.modulesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            // 
            // mainView
            // 
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.fileNameColumn});
            this.mainView.GridControl = this.modulesGrid;
            this.mainView.Name = "mainView";
            this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainView.OptionsView.ColumnAutoWidth = false;
            this.mainView.OptionsView.ShowGroupPanel = false;
            // 
            // fileNameColumn
            // 
            resources.ApplyResources(this.fileNameColumn, "fileNameColumn");
            this.fileNameColumn.FieldName = "FileName";
            this.fileNameColumn.Name = "fileNameColumn";
            this.fileNameColumn.OptionsColumn.AllowEdit = false;
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            this.pnlRootLayout.Controls.Add(this.reviewFilesLabel);
            this.pnlRootLayout.Controls.Add(this.modulesGrid);
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.lcRootLayoutGroup;
            // 
            // lcRootLayoutGroup
            // 
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcModulesGrid,
            this.lcReviewFilesLabel});
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(479, 252);
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.TextVisible = false;
            // 
            // lcModulesGrid
            // 
            this.lcModulesGrid.Control = this.modulesGrid;
            resources.ApplyResources(this.lcModulesGrid, "lcModulesGrid");
            this.lcModulesGrid.Location = new System.Drawing.Point(0, 0);
            this.lcModulesGrid.Name = "lcModulesGrid";
            this.lcModulesGrid.Size = new System.Drawing.Size(459, 215);
            this.lcModulesGrid.TextSize = new System.Drawing.Size(0, 0);
            this.lcModulesGrid.TextVisible = false;
            // 
            // reviewFilesLabel
            // 
            resources.ApplyResources(this.reviewFilesLabel, "reviewFilesLabel");
            this.reviewFilesLabel.Name = "reviewFilesLabel";
            this.reviewFilesLabel.StyleController = this.pnlRootLayout;
            // 
            // lcReviewFilesLabel
            // 
            this.lcReviewFilesLabel.Control = this.reviewFilesLabel;
            resources.ApplyResources(this.lcReviewFilesLabel, "lcReviewFilesLabel");
            this.lcReviewFilesLabel.Location = new System.Drawing.Point(0, 215);
            this.lcReviewFilesLabel.Name = "lcReviewFilesLabel";
            this.lcReviewFilesLabel.Size = new System.Drawing.Size(459, 17);
            this.lcReviewFilesLabel.TextSize = new System.Drawing.Size(0, 0);
            this.lcReviewFilesLabel.TextVisible = false;
            // 
            // SignatureGroupWizardReviewFilesPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "SignatureGroupWizardReviewFilesPage";
            this.Load += new System.EventHandler(this.SignatureGroupWizardReviewFilesPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.modulesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcModulesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcReviewFilesLabel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl modulesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView mainView;
        private DevExpress.XtraGrid.Columns.GridColumn fileNameColumn;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraEditors.LabelControl reviewFilesLabel;
        private DevExpress.XtraLayout.LayoutControlGroup lcRootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcModulesGrid;
        private DevExpress.XtraLayout.LayoutControlItem lcReviewFilesLabel;
    }
}
