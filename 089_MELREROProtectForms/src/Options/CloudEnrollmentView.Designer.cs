using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
    partial class CloudEnrollmentView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloudEnrollmentView));
            this.gdConsoles = new MELRERO.Protect.Forms.SummaryViews.CloudConsoleItemGrid();
            this.gvConsoles = new MELRERO.UI.UserControls.STGridView();
            this.colConsoleName = new MELRERO.UI.UserControls.STGridColumn();
            this.colConsoleVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colProvisionalCount = new MELRERO.UI.UserControls.STGridColumn();
            this.colInUseCount = new MELRERO.UI.UserControls.STGridColumn();
            this.colQueue = new MELRERO.UI.UserControls.STGridColumn();
            this.repoUsage = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.colLastSync = new MELRERO.UI.UserControls.STGridColumn();
            this.pnlCloudEnrollmentView = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnUnregister = new MELRERO.UI.UserControls.STSimpleButton();
            this.lblInstruction = new MELRERO.UI.UserControls.STLabel();
            this.lblRegisteredConsoles = new MELRERO.UI.UserControls.STLabel();
            this.grpConsoles = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcConsoles = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRegisteredConsoles = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstruction = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnUnregister = new DevExpress.XtraLayout.LayoutControlItem();
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.spinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
            ((System.ComponentModel.ISupportInitialize)(this.gdConsoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvConsoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoUsage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCloudEnrollmentView)).BeginInit();
            this.pnlCloudEnrollmentView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpConsoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConsoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRegisteredConsoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnUnregister)).BeginInit();
            this.SuspendLayout();
            // 
            // gdConsoles
            // 
            resources.ApplyResources(this.gdConsoles, "gdConsoles");
            this.gdConsoles.MainView = this.gvConsoles;
            this.gdConsoles.Name = "gdConsoles";
            this.gdConsoles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoUsage});
            this.gdConsoles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvConsoles});
            // 
            // gvConsoles
            // 
            this.gvConsoles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colConsoleName,
            this.colConsoleVersion,
            this.colProvisionalCount,
            this.colInUseCount,
            this.colQueue,
            this.colLastSync});
            this.gvConsoles.GridControl = this.gdConsoles;
            this.gvConsoles.Name = "gvConsoles";
            this.gvConsoles.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colConsoleName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvConsoles.SelectionChanged += GvConsolesSelectionChanged;
            // 
            // colConsoleName
            // 
            resources.ApplyResources(this.colConsoleName, "colConsoleName");
            this.colConsoleName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colConsoleName.Name = "colConsoleName";
            this.colConsoleName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colConsoleName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colConsoleName.OptionsColumn.ShowInCustomizationForm = false;
            this.colConsoleName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colConsoleVersion
            // 
            resources.ApplyResources(this.colConsoleVersion, "colConsoleVersion");
            this.colConsoleVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colConsoleVersion.Name = "colConsoleVersion";
            this.colConsoleVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colProvisionalCount
            // 
            resources.ApplyResources(this.colProvisionalCount, "colProvisionalCount");
            this.colProvisionalCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colProvisionalCount.Name = "colProvisionalCount";
            this.colProvisionalCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colInUseCount
            // 
            resources.ApplyResources(this.colInUseCount, "colInUseCount");
            this.colInUseCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colInUseCount.Name = "colInUseCount";
            this.colInUseCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colQueue
            // 
            resources.ApplyResources(this.colQueue, "colQueue");
            this.colQueue.ColumnEdit = this.repoUsage;
            this.colQueue.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colQueue.Name = "colQueue";
            this.colQueue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repoUsage
            // 
            this.repoUsage.Name = "repoUsage";
            this.repoUsage.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.repoUsage.ShowTitle = true;
            this.repoUsage.Step = 1;
            // 
            // colLastSync
            // 
            resources.ApplyResources(this.colLastSync, "colLastSync");
            this.colLastSync.DisplayFormat.FormatString = "G";
            this.colLastSync.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colLastSync.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLastSync.Name = "colLastSync";
            this.colLastSync.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // pnlCloudEnrollmentView
            // 
            this.pnlCloudEnrollmentView.AllowCustomization = false;
            this.pnlCloudEnrollmentView.Controls.Add(this.btnUnregister);
            this.pnlCloudEnrollmentView.Controls.Add(this.lblInstruction);
            this.pnlCloudEnrollmentView.Controls.Add(this.lblRegisteredConsoles);
            this.pnlCloudEnrollmentView.Controls.Add(this.gdConsoles);
            resources.ApplyResources(this.pnlCloudEnrollmentView, "pnlCloudEnrollmentView");
            this.pnlCloudEnrollmentView.Name = "pnlCloudEnrollmentView";
            this.pnlCloudEnrollmentView.Root = this.grpConsoles;
            // 
            // btnUnregister
            // 
            this.btnUnregister.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnUnregister, "btnUnregister");
            this.btnUnregister.Name = "btnUnregister";
            this.btnUnregister.StyleController = this.pnlCloudEnrollmentView;
            this.btnUnregister.Click += this.BtnUnregisterClick;
            // 
            // lblInstruction
            // 
            resources.ApplyResources(this.lblInstruction, "lblInstruction");
            this.lblInstruction.Name = "lblInstruction";
            this.lblInstruction.StyleController = this.pnlCloudEnrollmentView;
            // 
            // lblRegisteredConsoles
            // 
            this.lblRegisteredConsoles.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblRegisteredConsoles.Appearance.FontStyleDelta")));
            this.lblRegisteredConsoles.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblRegisteredConsoles, "lblRegisteredConsoles");
            this.lblRegisteredConsoles.Name = "lblRegisteredConsoles";
            this.lblRegisteredConsoles.StyleController = this.pnlCloudEnrollmentView;
            // 
            // grpConsoles
            // 
            resources.ApplyResources(this.grpConsoles, "grpConsoles");
            this.grpConsoles.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.grpConsoles.GroupBordersVisible = false;
            this.grpConsoles.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcConsoles,
            this.lcRegisteredConsoles,
            this.lcInstruction,
            this.lcBtnUnregister});
            this.grpConsoles.Name = "grpConsoles";
            this.grpConsoles.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpConsoles.Size = new System.Drawing.Size(807, 455);
            this.grpConsoles.TextVisible = false;
            // 
            // lcConsoles
            // 
            this.lcConsoles.Control = this.gdConsoles;
            this.lcConsoles.Location = new System.Drawing.Point(0, 47);
            this.lcConsoles.Name = "lcConsoles";
            this.lcConsoles.Size = new System.Drawing.Size(807, 408);
            resources.ApplyResources(this.lcConsoles, "lcConsoles");
            this.lcConsoles.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcConsoles.TextSize = new System.Drawing.Size(0, 0);
            this.lcConsoles.TextVisible = false;
            // 
            // lcRegisteredConsoles
            // 
            this.lcRegisteredConsoles.Control = this.lblRegisteredConsoles;
            this.lcRegisteredConsoles.Location = new System.Drawing.Point(0, 0);
            this.lcRegisteredConsoles.Name = "lcRegisteredConsoles";
            this.lcRegisteredConsoles.Size = new System.Drawing.Size(807, 17);
            this.lcRegisteredConsoles.TextSize = new System.Drawing.Size(0, 0);
            this.lcRegisteredConsoles.TextVisible = false;
            // 
            // lcInstruction
            // 
            this.lcInstruction.Control = this.lblInstruction;
            this.lcInstruction.Location = new System.Drawing.Point(0, 17);
            this.lcInstruction.Name = "lcInstruction";
            this.lcInstruction.Size = new System.Drawing.Size(651, 30);
            this.lcInstruction.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstruction.TextVisible = false;
            // 
            // lcBtnUnregister
            // 
            this.lcBtnUnregister.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnUnregister.Control = this.btnUnregister;
            resources.ApplyResources(this.lcBtnUnregister, "lcBtnUnregister");
            this.lcBtnUnregister.Location = new System.Drawing.Point(651, 17);
            this.lcBtnUnregister.Name = "lcBtnUnregister";
            this.lcBtnUnregister.Size = new System.Drawing.Size(156, 30);
            this.lcBtnUnregister.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnUnregister.TextVisible = false;
            // 
            // ttc
            // 
            // 
            // spinner
            // 
            this.ttc.SetAllowHtmlText(this.spinner, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("spinner.AllowHtmlText"))));
            resources.ApplyResources(this.spinner, "spinner");
            this.spinner.Name = "spinner";
            // 
            // CloudEnrollmentView
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCloudEnrollmentView);
            this.Controls.Add(this.spinner);
            this.Name = "CloudEnrollmentView";
            ((System.ComponentModel.ISupportInitialize)(this.gdConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoUsage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCloudEnrollmentView)).EndInit();
            this.pnlCloudEnrollmentView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRegisteredConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnUnregister)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private SummaryViews.CloudConsoleItemGrid gdConsoles;
        private STGridView gvConsoles;
        private STGridColumn colConsoleVersion;
        private STGridColumn colConsoleName;
        private STGridColumn colProvisionalCount;
        private STGridColumn colInUseCount;
        private STGridColumn colQueue;
        private STGridColumn colLastSync;
        private STLayoutControl pnlCloudEnrollmentView;
        private STLayoutControlGroup grpConsoles;
        private DevExpress.XtraLayout.LayoutControlItem lcConsoles;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repoUsage;
        private STLabel lblRegisteredConsoles;
        private DevExpress.XtraLayout.LayoutControlItem lcRegisteredConsoles;
        private STLabel lblInstruction;
        private DevExpress.XtraLayout.LayoutControlItem lcInstruction;
        private STSimpleButton btnUnregister;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnUnregister;
        private DevExpress.Utils.DefaultToolTipController ttc;
        private WhiteoutSpinner spinner;
    }
}
