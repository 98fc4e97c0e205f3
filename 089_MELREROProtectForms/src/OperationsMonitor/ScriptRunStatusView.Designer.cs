namespace MELRERO.Protect.Forms.OperationsMonitor;

using DevExpress.XtraBars;
using MELRERO.UI.UserControls;

partial class ScriptRunStatusView
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private DevExpress.Utils.DefaultToolTipController ttc;
    private ScriptRunStatusGrid gdStatus;
    private MELRERO.UI.UserControls.STGridView gvStatus;
    private STGridColumn colMachine;
    private STGridColumn colDomain;
    private STGridColumn colTimeUpdated;
    private STGridColumn colLastScannedGroup;
    private STGridColumn colIPAddress;
    private STGridColumn colStatus;
    private STGridColumn colPath;
    private STGridColumn colVmName;
    private STGridColumn colServerName;
    private MELRERO.UI.UserControls.STBarManager bm;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem miExportSelected;
    private DevExpress.XtraBars.PopupMenu cmMachines;

    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptRunStatusView));
            this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.gdStatus = new ScriptRunStatusGrid();
            this.gvStatus = new MELRERO.UI.UserControls.STGridView();
            this.colMachine = new MELRERO.UI.UserControls.STGridColumn();
            this.colDomain = new MELRERO.UI.UserControls.STGridColumn();
            this.colTimeUpdated = new MELRERO.UI.UserControls.STGridColumn();
            this.colLastScannedGroup = new MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.colPath = new MELRERO.UI.UserControls.STGridColumn();
            this.colVmName = new MELRERO.UI.UserControls.STGridColumn();
            this.colServerName = new MELRERO.UI.UserControls.STGridColumn();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cmMachines = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gdStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).BeginInit();
            this.SuspendLayout();
            // 
            // gdStatus
            // 
            resources.ApplyResources(this.gdStatus, "gdStatus");
            this.gdStatus.MainView = this.gvStatus;
            this.gdStatus.Name = "gdStatus";
            this.gdStatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStatus});
            // 
            // gvStatus
            // 
            this.gvStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMachine,
            this.colDomain,
            this.colTimeUpdated,
            this.colLastScannedGroup,
            this.colIPAddress,
            this.colStatus,
            this.colPath,
            this.colVmName,
            this.colServerName});
            this.gvStatus.GridControl = this.gdStatus;
            this.gvStatus.Name = "gvStatus";
            this.gvStatus.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colMachine, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDomain, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colMachine
            // 
            resources.ApplyResources(this.colMachine, "colMachine");
            this.colMachine.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMachine.ImagePadding = 3;
            this.colMachine.Name = "colMachine";
            this.colMachine.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDomain
            // 
            resources.ApplyResources(this.colDomain, "colDomain");
            this.colDomain.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDomain.ImagePadding = 3;
            this.colDomain.Name = "colDomain";
            this.colDomain.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colTimeUpdated
            // 
            resources.ApplyResources(this.colTimeUpdated, "colTimeUpdated");
            this.colTimeUpdated.DisplayFormat.FormatString = "G";
            this.colTimeUpdated.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTimeUpdated.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colTimeUpdated.ImagePadding = 3;
            this.colTimeUpdated.Name = "colTimeUpdated";
            this.colTimeUpdated.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLastScannedGroup
            // 
            resources.ApplyResources(this.colLastScannedGroup, "colLastScannedGroup");
            this.colLastScannedGroup.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLastScannedGroup.ImagePadding = 3;
            this.colLastScannedGroup.Name = "colLastScannedGroup";
            this.colLastScannedGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress.ImagePadding = 3;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.OptionsColumn.AllowEdit = false;
            this.colIPAddress.OptionsColumn.AllowFocus = false;
            this.colIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colIPAddress.OptionsColumn.ReadOnly = true;
            this.colIPAddress.OptionsColumn.ShowInCustomizationForm = false;
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colStatus.ImagePadding = 3;
            this.colStatus.Name = "colStatus";
            this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPath
            // 
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPath.ImagePadding = 3;
            this.colPath.Name = "colPath";
            this.colPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVmName
            // 
            resources.ApplyResources(this.colVmName, "colVmName");
            this.colVmName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colVmName.ImagePadding = 3;
            this.colVmName.Name = "colVmName";
            this.colVmName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colServerName
            // 
            resources.ApplyResources(this.colServerName, "colServerName");
            this.colServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colServerName.ImagePadding = 3;
            this.colServerName.Name = "colServerName";
            this.colServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miExportSelected});
            this.bm.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            // 
            // miExportSelected
            // 
            resources.ApplyResources(this.miExportSelected, "miExportSelected");
            this.miExportSelected.Id = 0;
            this.miExportSelected.Name = "miExportSelected";
            this.miExportSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiExportMachinesClick);
            // 
            // cmMachines
            // 
            this.cmMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelected)});
            this.cmMachines.Manager = this.bm;
            this.cmMachines.Name = "cmMachines";
            // 
            // ScriptRunStatusView
            // 
            this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdStatus);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ScriptRunStatusView";
            ((System.ComponentModel.ISupportInitialize)(this.gdStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion
}
