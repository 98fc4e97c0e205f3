namespace MELRERO.Protect.Forms.SummaryViews
{
    using MELRERO.UI.UserControls;

    public sealed partial class ScriptResultsGridView
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.DefaultToolTipController ttc;
        private ScriptResultGrid gdResults;
        private STGridView gvResults;
        private STGridColumn colScriptRunDate;
        private STGridColumn colScriptRunBy;
        private STGridColumn colTargetType;
        private STGridColumn colScriptRunName;
        private STGridColumn colResultType;
        private STGridColumn colMachine;
        private STGridColumn colDomain;
        private STGridColumn colTemplate;
        private STGridColumn colScriptName;
        private STGridColumn colIPAddress;
        private STGridColumn colLastScannedGroup;
        private STGridColumn colResult;
        private STGridColumn colConsole;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptResultsGridView));
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.gdResults = new ScriptResultGrid();
            this.gvResults = new STGridView();
            this.colTargetType = new STGridColumn();
            this.colScriptRunDate = new STGridColumn();
            this.colScriptRunBy = new STGridColumn();
            this.colScriptRunName = new STGridColumn();
            this.colResultType = new STGridColumn();
            this.colMachine = new STGridColumn();
            this.colDomain = new STGridColumn();
            this.colTemplate = new STGridColumn();
            this.colScriptName = new STGridColumn();
            this.colIPAddress = new STGridColumn();
            this.colLastScannedGroup = new STGridColumn();
            this.colResult = new STGridColumn();
            this.colConsole = new STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gdResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // gdResults
            // 
            resources.ApplyResources(this.gdResults, "gdResults");
            this.gdResults.MainView = this.gvResults;
            this.gdResults.Name = "gdResults";
            this.gdResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvResults});
            // 
            // gvResults
            // 
            this.gvResults.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTargetType,
            this.colScriptRunDate,
            this.colScriptRunBy,
            this.colScriptRunName,
            this.colResultType,
            this.colMachine,
            this.colDomain,
            this.colTemplate,
            this.colScriptName,
            this.colIPAddress,
            this.colLastScannedGroup,
            this.colResult,
            this.colConsole});
            this.gvResults.GridControl = this.gdResults;
            this.gvResults.Name = "gvResults";
            this.gvResults.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colScriptRunDate, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTargetType, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colTargetType
            // 
            resources.ApplyResources(this.colTargetType, "colTargetType");
            this.colTargetType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colTargetType.ImagePadding = 3;
            this.colTargetType.Name = "colTargetType";
            this.colTargetType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colScriptRunDate
            // 
            resources.ApplyResources(this.colScriptRunDate, "colScriptRunDate");
            this.colScriptRunDate.DisplayFormat.FormatString = "G";
            this.colScriptRunDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colScriptRunDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colScriptRunDate.ImagePadding = 3;
            this.colScriptRunDate.Name = "colScriptRunDate";
            this.colScriptRunDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colScriptRunBy
            // 
            resources.ApplyResources(this.colScriptRunBy, "colScriptRunBy");
            this.colScriptRunBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colScriptRunBy.ImagePadding = 3;
            this.colScriptRunBy.Name = "colScriptRunBy";
            this.colScriptRunBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colScriptRunName
            // 
            resources.ApplyResources(this.colScriptRunName, "colScriptRunName");
            this.colScriptRunName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colScriptRunName.ImagePadding = 3;
            this.colScriptRunName.Name = "colScriptRunName";
            this.colScriptRunName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colResultType
            // 
            resources.ApplyResources(this.colResultType, "colResultType");
            this.colResultType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colResultType.ImagePadding = 3;
            this.colResultType.Name = "colResultType";
            this.colResultType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachine
            // 
            resources.ApplyResources(this.colMachine, "colMachine");
            this.colMachine.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMachine.ImagePadding = 3;
            this.colMachine.Name = "colMachine";
            this.colMachine.OptionsColumn.AllowEdit = false;
            this.colMachine.OptionsColumn.AllowFocus = false;
            this.colMachine.OptionsColumn.AllowShowHide = false;
            this.colMachine.OptionsColumn.ReadOnly = true;
            this.colMachine.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDomain
            // 
            resources.ApplyResources(this.colDomain, "colDomain");
            this.colDomain.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDomain.ImagePadding = 3;
            this.colDomain.Name = "colDomain";
            this.colDomain.OptionsColumn.AllowEdit = false;
            this.colDomain.OptionsColumn.AllowFocus = false;
            this.colDomain.OptionsColumn.AllowShowHide = false;
            this.colDomain.OptionsColumn.ReadOnly = true;
            this.colDomain.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colTemplate
            // 
            resources.ApplyResources(this.colTemplate, "colTemplate");
            this.colTemplate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colTemplate.ImagePadding = 3;
            this.colTemplate.Name = "colTemplate";
            this.colTemplate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colScriptName
            // 
            resources.ApplyResources(this.colScriptName, "colScriptName");
            this.colScriptName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colScriptName.ImagePadding = 3;
            this.colScriptName.Name = "colScriptName";
            this.colScriptName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress.ImagePadding = 3;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLastScannedGroup
            // 
            resources.ApplyResources(this.colLastScannedGroup, "colLastScannedGroup");
            this.colLastScannedGroup.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLastScannedGroup.ImagePadding = 3;
            this.colLastScannedGroup.Name = "colLastScannedGroup";
            this.colLastScannedGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colResult
            // 
            resources.ApplyResources(this.colResult, "colResult");
            this.colResult.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colResult.ImagePadding = 3;
            this.colResult.Name = "colResult";
            this.colResult.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colConsole
            // 
            resources.ApplyResources(this.colConsole, "colConsole");
            this.colConsole.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colConsole.ImagePadding = 3;
            this.colConsole.Name = "colConsole";
            this.colConsole.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // ScriptResultsGridView
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdResults);
            this.Name = "ScriptResultsGridView";
            ((System.ComponentModel.ISupportInitialize)(this.gdResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResults)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
