namespace AM.Dialogs.Wizards
{
    partial class SignatureGroupWizardExamineProcessPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AM.Dialogs.Wizards.SignatureGroupWizardExamineProcessPage));
            this.runningProcessesGrid = new DevExpress.XtraGrid.GridControl();
            this.mainView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pidColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fileColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.userColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.fullPathColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.pnlRootLayout = new DevExpress.XtraLayout.LayoutControl();
            this.lcRootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcRefreshButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRunningProcessesGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcEmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.runningProcessesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).BeginInit();
            this.pnlRootLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRefreshButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRunningProcessesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // runningProcessesGrid
            // 
            resources.ApplyResources(this.runningProcessesGrid, "runningProcessesGrid");
            this.runningProcessesGrid.MainView = this.mainView;
            this.runningProcessesGrid.Name = "runningProcessesGrid";
            this.runningProcessesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView});
            // 
            // mainView
            // 
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.pidColumn,
            this.fileColumn,
            this.descriptionColumn,
            this.userColumn,
            this.fullPathColumn});
            this.mainView.GridControl = this.runningProcessesGrid;
            this.mainView.Name = "mainView";
            this.mainView.OptionsBehavior.AutoSelectAllInEditor = false;
            this.mainView.OptionsBehavior.Editable = false;
            this.mainView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mainView.OptionsView.ColumnAutoWidth = false;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.mainView_FocusedRowChanged);
            // 
            // pidColumn
            // 
            resources.ApplyResources(this.pidColumn, "pidColumn");
            this.pidColumn.FieldName = "ProcessId";
            this.pidColumn.Name = "pidColumn";
            // 
            // fileColumn
            // 
            resources.ApplyResources(this.fileColumn, "fileColumn");
            this.fileColumn.FieldName = "FileName";
            this.fileColumn.MinWidth = 50;
            this.fileColumn.Name = "fileColumn";
            // 
            // descriptionColumn
            // 
            resources.ApplyResources(this.descriptionColumn, "descriptionColumn");
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.MinWidth = 50;
            this.descriptionColumn.Name = "descriptionColumn";
            // 
            // userColumn
            // 
            resources.ApplyResources(this.userColumn, "userColumn");
            this.userColumn.FieldName = "User";
            this.userColumn.Name = "userColumn";
            // 
            // fullPathColumn
            // 
            resources.ApplyResources(this.fullPathColumn, "fullPathColumn");
            this.fullPathColumn.FieldName = "FullPath";
            this.fullPathColumn.MinWidth = 100;
            this.fullPathColumn.Name = "fullPathColumn";
            // 
            // refreshButton
            // 
            this.refreshButton.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.StyleController = this.pnlRootLayout;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // pnlRootLayout
            // 
            this.pnlRootLayout.AllowCustomization = false;
            this.pnlRootLayout.Controls.Add(this.refreshButton);
            this.pnlRootLayout.Controls.Add(this.runningProcessesGrid);
            resources.ApplyResources(this.pnlRootLayout, "pnlRootLayout");
            this.pnlRootLayout.Name = "pnlRootLayout";
            this.pnlRootLayout.Root = this.lcRootLayoutGroup;
            // 
            // lcRootLayoutGroup
            // 
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcRefreshButton,
            this.lcRunningProcessesGrid,
            this.lcEmptySpaceItem1});
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(557, 254);
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.TextVisible = false;
            // 
            // lcRefreshButton
            // 
            this.lcRefreshButton.Control = this.refreshButton;
            resources.ApplyResources(this.lcRefreshButton, "lcRefreshButton");
            this.lcRefreshButton.Location = new System.Drawing.Point(458, 207);
            this.lcRefreshButton.Name = "lcRefreshButton";
            this.lcRefreshButton.Size = new System.Drawing.Size(79, 27);
            this.lcRefreshButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcRefreshButton.TextVisible = false;
            // 
            // lcRunningProcessesGrid
            // 
            this.lcRunningProcessesGrid.Control = this.runningProcessesGrid;
            resources.ApplyResources(this.lcRunningProcessesGrid, "lcRunningProcessesGrid");
            this.lcRunningProcessesGrid.Location = new System.Drawing.Point(0, 0);
            this.lcRunningProcessesGrid.Name = "lcRunningProcessesGrid";
            this.lcRunningProcessesGrid.Size = new System.Drawing.Size(537, 207);
            this.lcRunningProcessesGrid.TextSize = new System.Drawing.Size(0, 0);
            this.lcRunningProcessesGrid.TextVisible = false;
            // 
            // lcEmptySpaceItem1
            // 
            this.lcEmptySpaceItem1.AllowHotTrack = false;
            this.lcEmptySpaceItem1.Location = new System.Drawing.Point(0, 207);
            this.lcEmptySpaceItem1.Name = "lcEmptySpaceItem1";
            this.lcEmptySpaceItem1.Size = new System.Drawing.Size(458, 27);
            resources.ApplyResources(this.lcEmptySpaceItem1, "lcEmptySpaceItem1");
            this.lcEmptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SignatureGroupWizardExamineProcessPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRootLayout);
            this.Name = "SignatureGroupWizardExamineProcessPage";
            this.Load += new System.EventHandler(this.SignatureGroupWizardExamineProcessPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.runningProcessesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRootLayout)).EndInit();
            this.pnlRootLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRefreshButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRunningProcessesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcEmptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl runningProcessesGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView mainView;
        private DevExpress.XtraGrid.Columns.GridColumn pidColumn;
        private DevExpress.XtraGrid.Columns.GridColumn fileColumn;
        private DevExpress.XtraGrid.Columns.GridColumn fullPathColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraGrid.Columns.GridColumn userColumn;
        private DevExpress.XtraLayout.LayoutControl pnlRootLayout;
        private DevExpress.XtraLayout.LayoutControlGroup lcRootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem lcRefreshButton;
        private DevExpress.XtraLayout.LayoutControlItem lcRunningProcessesGrid;
        private DevExpress.XtraLayout.EmptySpaceItem lcEmptySpaceItem1;
    }
}
