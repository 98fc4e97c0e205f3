using DevExpress.Utils;
using DevExpress.Utils.Animation;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraWaitForm;
using MELRERO.Protect.Forms.OperationsMonitor;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    partial class PatchScanTaskView
    {
        private System.ComponentModel.IContainer components;
        private STSimpleButton btnCancel;
        private STLabel lblDownloadNewData;
        private STLabel lblSteps;
        private STLabel lblScanForPatches;
        private STLabel lblResolvingMachines;
        private STLabel lblStatus;
        private CircleProgressIndicator circle;
        private STLabel lblDone;
        private STLabel lblResolverStatus;
        private PatchScanMachineGrid gdMachines;
        private STGridView gvMachines;
        private STGridColumn colName;
        private STGridColumn colIPAddress;
        private STGridColumn colMissingLevelCount;
        private STGridColumn colMissingPatchCount;
        private STGridColumn colMap;
        private STGridColumn colEndOfLifeProductCount;
        private STGridColumn colErrorCode;
        private STGridColumn colStatus;
        private STGridColumn colPath;
        private STGridColumn colVmName;
        private STGridColumn colServerName;
        private STBarManager bm;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem miExportSelected;
        private PopupMenu cmMachines;
        private STLayoutControl pnlPatchScan;
        private STLayoutControlGroup stLayoutControlGroup1;
        private LayoutControlItem lcLblSteps;
        private LayoutControlItem lcLblDownloadNewData;
        private LayoutControlItem lcLblStatus;
        private LayoutControlItem lcLblResolvingMachines;
        private LayoutControlItem lcLblResolverStatus;
        private LayoutControlItem lcLblScanForPatches;
        private LayoutControlItem lcLblDone;
        private STProgressBar pbScan;
        private STMarqueProgressBarControl pbResolve;
        private LayoutControlItem lcBtnCancel;
        private STSimpleButton btnViewResults;
        private STSimpleButton btnViewErrors;
        private LayoutControlItem lcBtnViewErrors;
        private LayoutControlItem lcBtnViewResults;
        private LayoutControlItem lcGdMachines;
        private LayoutControlItem lcPbResolve;
        private DevExpress.XtraLayout.LayoutControlItem lcPbScan;
        private DevExpress.XtraLayout.LayoutControlItem lcCircle;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private STLabel lblMachinesProgress;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesProgress;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchScanTaskView));
            this.lblDownloadNewData = new STLabel();
            this.pnlPatchScan = new STLayoutControl();
            this.lblMachinesProgress = new STLabel();
            this.pbScan = new STProgressBar();
            this.circle = new CircleProgressIndicator();
            this.btnViewResults = new STSimpleButton();
            this.pbResolve = new STMarqueProgressBarControl();
            this.bm = new STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewErrors = new STSimpleButton();
            this.lblSteps = new STLabel();
            this.gdMachines = new PatchScanMachineGrid();
            this.gvMachines = new STGridView();
            this.colName = new STGridColumn();
            this.colIPAddress = new STGridColumn();
            this.colMap = new STGridColumn();
            this.colMissingPatchCount = new STGridColumn();
            this.colEndOfLifeProductCount = new STGridColumn();
            this.colMissingLevelCount = new STGridColumn();
            this.colErrorCode = new STGridColumn();
            this.colStatus = new STGridColumn();
            this.colPath = new STGridColumn();
            this.colVmName = new STGridColumn();
            this.colServerName = new STGridColumn();
            this.btnCancel = new STSimpleButton();
            this.lblScanForPatches = new STLabel();
            this.lblDone = new STLabel();
            this.lblStatus = new STLabel();
            this.lblResolvingMachines = new STLabel();
            this.lblResolverStatus = new STLabel();
            this.stLayoutControlGroup1 = new STLayoutControlGroup();
            this.lcLblSteps = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDownloadNewData = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblResolvingMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblResolverStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblScanForPatches = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblDone = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnViewResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcGdMachines = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPbResolve = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPbScan = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCircle = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcLblMachinesProgress = new DevExpress.XtraLayout.LayoutControlItem();
            this.cmMachines = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchScan)).BeginInit();
            this.pnlPatchScan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResolve.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDownloadNewData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResolvingMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResolverStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScanForPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbResolve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCircle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDownloadNewData
            // 
            resources.ApplyResources(this.lblDownloadNewData, "lblDownloadNewData");
            this.lblDownloadNewData.Name = "lblDownloadNewData";
            this.lblDownloadNewData.StyleController = this.pnlPatchScan;
            // 
            // pnlPatchScan
            // 
            this.pnlPatchScan.AllowCustomization = false;
            this.pnlPatchScan.Controls.Add(this.lblMachinesProgress);
            this.pnlPatchScan.Controls.Add(this.pbScan);
            this.pnlPatchScan.Controls.Add(this.circle);
            this.pnlPatchScan.Controls.Add(this.btnViewResults);
            this.pnlPatchScan.Controls.Add(this.pbResolve);
            this.pnlPatchScan.Controls.Add(this.btnViewErrors);
            this.pnlPatchScan.Controls.Add(this.lblSteps);
            this.pnlPatchScan.Controls.Add(this.lblDownloadNewData);
            this.pnlPatchScan.Controls.Add(this.gdMachines);
            this.pnlPatchScan.Controls.Add(this.btnCancel);
            this.pnlPatchScan.Controls.Add(this.lblScanForPatches);
            this.pnlPatchScan.Controls.Add(this.lblDone);
            this.pnlPatchScan.Controls.Add(this.lblStatus);
            this.pnlPatchScan.Controls.Add(this.lblResolvingMachines);
            this.pnlPatchScan.Controls.Add(this.lblResolverStatus);
            resources.ApplyResources(this.pnlPatchScan, "pnlPatchScan");
            this.pnlPatchScan.Name = "pnlPatchScan";
            this.pnlPatchScan.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2162, 792, 250, 350);
            this.pnlPatchScan.Root = this.stLayoutControlGroup1;
            // 
            // lblMachinesProgress
            // 
            resources.ApplyResources(this.lblMachinesProgress, "lblMachinesProgress");
            this.lblMachinesProgress.Name = "lblMachinesProgress";
            this.lblMachinesProgress.StyleController = this.pnlPatchScan;
            // 
            // pbScan
            // 
            resources.ApplyResources(this.pbScan, "pbScan");
            this.pbScan.Maximum = 100;
            this.pbScan.Minimum = 0;
            this.pbScan.Name = "pbScan";
            this.pbScan.Step = 10;
            this.pbScan.StyleController = this.pnlPatchScan;
            this.pbScan.Value = 0;
            // 
            // circle
            // 
            this.circle.AutoHeight = true;
            this.circle.AutoWidth = true;
            resources.ApplyResources(this.circle, "circle");
            this.circle.Name = "circle";
            this.circle.RingAnimationDiameter = 22;
            this.circle.ShowToolTips = false;
            this.circle.StyleController = this.pnlPatchScan;
            this.circle.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Line;
            // 
            // btnViewResults
            // 
            this.btnViewResults.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewResults, "btnViewResults");
            this.btnViewResults.Name = "btnViewResults";
            this.btnViewResults.StyleController = this.pnlPatchScan;
            this.btnViewResults.Click += new System.EventHandler(this.BtnViewScanClicked);
            // 
            // pbResolve
            // 
            resources.ApplyResources(this.pbResolve, "pbResolve");
            this.pbResolve.MenuManager = this.bm;
            this.pbResolve.Name = "pbResolve";
            this.pbResolve.StyleController = this.pnlPatchScan;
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
            // btnViewErrors
            // 
            this.btnViewErrors.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnViewErrors, "btnViewErrors");
            this.btnViewErrors.Name = "btnViewErrors";
            this.btnViewErrors.StyleController = this.pnlPatchScan;
            this.btnViewErrors.Click += new System.EventHandler(this.BtnViewErrorsClicked);
            // 
            // lblSteps
            // 
            resources.ApplyResources(this.lblSteps, "lblSteps");
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.StyleController = this.pnlPatchScan;
            // 
            // gdMachines
            // 
            resources.ApplyResources(this.gdMachines, "gdMachines");
            this.gdMachines.MainView = this.gvMachines;
            this.gdMachines.Name = "gdMachines";
            this.gdMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMachines});
            // 
            // gvMachines
            // 
            this.gvMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colIPAddress,
            this.colMap,
            this.colMissingPatchCount,
            this.colEndOfLifeProductCount,
            this.colMissingLevelCount,
            this.colErrorCode,
            this.colStatus,
            this.colPath,
            this.colVmName,
            this.colServerName});
            this.gvMachines.GridControl = this.gdMachines;
            this.gvMachines.Name = "gvMachines";
            this.gvMachines.OptionsView.ColumnAutoWidth = false;
            this.gvMachines.OptionsView.ShowGroupPanel = false;
            this.gvMachines.OptionsView.ShowIndicator = false;
            this.gvMachines.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colMap, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvMachinesCustomDrawCell);
            this.gvMachines.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvMachinesCustomDrawGroupRow);
            this.gvMachines.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GvMachinesCustomColumnSort);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.OptionsColumn.AllowEdit = false;
            this.colIPAddress.OptionsColumn.AllowFocus = false;
            this.colIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colIPAddress.OptionsColumn.ReadOnly = true;
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMap
            // 
            resources.ApplyResources(this.colMap, "colMap");
            this.colMap.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMap.Name = "colMap";
            this.colMap.OptionsColumn.AllowEdit = false;
            this.colMap.OptionsColumn.AllowFocus = false;
            this.colMap.OptionsColumn.ReadOnly = true;
            this.colMap.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colMap.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            // 
            // colMissingPatchCount
            // 
            resources.ApplyResources(this.colMissingPatchCount, "colMissingPatchCount");
            this.colMissingPatchCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMissingPatchCount.Name = "colMissingPatchCount";
            this.colMissingPatchCount.OptionsColumn.AllowEdit = false;
            this.colMissingPatchCount.OptionsColumn.AllowFocus = false;
            this.colMissingPatchCount.OptionsColumn.ReadOnly = true;
            this.colMissingPatchCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colEndOfLifeProductCount
            // 
            resources.ApplyResources(this.colEndOfLifeProductCount, "colEndOfLifeProductCount");
            this.colEndOfLifeProductCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colEndOfLifeProductCount.Name = "colEndOfLifeProductCount";
            this.colEndOfLifeProductCount.OptionsColumn.AllowEdit = false;
            this.colEndOfLifeProductCount.OptionsColumn.AllowFocus = false;
            this.colEndOfLifeProductCount.OptionsColumn.ReadOnly = true;
            this.colEndOfLifeProductCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMissingLevelCount
            // 
            resources.ApplyResources(this.colMissingLevelCount, "colMissingLevelCount");
            this.colMissingLevelCount.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMissingLevelCount.Name = "colMissingLevelCount";
            this.colMissingLevelCount.OptionsColumn.AllowEdit = false;
            this.colMissingLevelCount.OptionsColumn.AllowFocus = false;
            this.colMissingLevelCount.OptionsColumn.ReadOnly = true;
            this.colMissingLevelCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colErrorCode
            // 
            resources.ApplyResources(this.colErrorCode, "colErrorCode");
            this.colErrorCode.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colErrorCode.Name = "colErrorCode";
            this.colErrorCode.OptionsColumn.AllowEdit = false;
            this.colErrorCode.OptionsColumn.AllowFocus = false;
            this.colErrorCode.OptionsColumn.ReadOnly = true;
            this.colErrorCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.AllowFocus = false;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPath
            // 
            resources.ApplyResources(this.colPath, "colPath");
            this.colPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPath.Name = "colPath";
            this.colPath.OptionsColumn.AllowEdit = false;
            this.colPath.OptionsColumn.AllowFocus = false;
            this.colPath.OptionsColumn.ReadOnly = true;
            this.colPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVmName
            // 
            resources.ApplyResources(this.colVmName, "colVmName");
            this.colVmName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colVmName.Name = "colVmName";
            this.colVmName.OptionsColumn.AllowEdit = false;
            this.colVmName.OptionsColumn.AllowFocus = false;
            this.colVmName.OptionsColumn.ReadOnly = true;
            this.colVmName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colServerName
            // 
            resources.ApplyResources(this.colServerName, "colServerName");
            this.colServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colServerName.Name = "colServerName";
            this.colServerName.OptionsColumn.AllowEdit = false;
            this.colServerName.OptionsColumn.AllowFocus = false;
            this.colServerName.OptionsColumn.ReadOnly = true;
            this.colServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlPatchScan;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // lblScanForPatches
            // 
            resources.ApplyResources(this.lblScanForPatches, "lblScanForPatches");
            this.lblScanForPatches.Name = "lblScanForPatches";
            this.lblScanForPatches.StyleController = this.pnlPatchScan;
            // 
            // lblDone
            // 
            resources.ApplyResources(this.lblDone, "lblDone");
            this.lblDone.Name = "lblDone";
            this.lblDone.StyleController = this.pnlPatchScan;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.StyleController = this.pnlPatchScan;
            // 
            // lblResolvingMachines
            // 
            resources.ApplyResources(this.lblResolvingMachines, "lblResolvingMachines");
            this.lblResolvingMachines.Name = "lblResolvingMachines";
            this.lblResolvingMachines.StyleController = this.pnlPatchScan;
            // 
            // lblResolverStatus
            // 
            resources.ApplyResources(this.lblResolverStatus, "lblResolverStatus");
            this.lblResolverStatus.Name = "lblResolverStatus";
            this.lblResolverStatus.StyleController = this.pnlPatchScan;
            // 
            // stLayoutControlGroup1
            // 
            resources.ApplyResources(this.stLayoutControlGroup1, "stLayoutControlGroup1");
            this.stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.stLayoutControlGroup1.GroupBordersVisible = false;
            this.stLayoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblSteps,
            this.lcLblDownloadNewData,
            this.lcLblStatus,
            this.lcLblResolvingMachines,
            this.lcLblResolverStatus,
            this.lcLblScanForPatches,
            this.lcLblDone,
            this.lcBtnCancel,
            this.lcBtnViewErrors,
            this.lcBtnViewResults,
            this.lcGdMachines,
            this.lcPbResolve,
            this.lcPbScan,
            this.lcCircle,
            this.emptySpaceItem1,
            this.lcLblMachinesProgress});
            this.stLayoutControlGroup1.Name = "Root";
            this.stLayoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.stLayoutControlGroup1.Size = new System.Drawing.Size(1189, 661);
            this.stLayoutControlGroup1.TextVisible = false;
            // 
            // lcLblSteps
            // 
            this.lcLblSteps.Control = this.lblSteps;
            this.lcLblSteps.Location = new System.Drawing.Point(0, 0);
            this.lcLblSteps.Name = "lcLblSteps";
            this.lcLblSteps.Size = new System.Drawing.Size(35, 83);
            this.lcLblSteps.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblSteps.TextVisible = false;
            // 
            // lcLblDownloadNewData
            // 
            this.lcLblDownloadNewData.Control = this.lblDownloadNewData;
            this.lcLblDownloadNewData.Location = new System.Drawing.Point(35, 0);
            this.lcLblDownloadNewData.Name = "lcLblDownloadNewData";
            this.lcLblDownloadNewData.Size = new System.Drawing.Size(104, 17);
            this.lcLblDownloadNewData.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDownloadNewData.TextVisible = false;
            // 
            // lcLblStatus
            // 
            this.lcLblStatus.Control = this.lblStatus;
            resources.ApplyResources(this.lcLblStatus, "lcLblStatus");
            this.lcLblStatus.Location = new System.Drawing.Point(139, 0);
            this.lcLblStatus.Name = "lcLblStatus";
            this.lcLblStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLblStatus.Size = new System.Drawing.Size(433, 17);
            this.lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblStatus.TextVisible = false;
            // 
            // lcLblResolvingMachines
            // 
            this.lcLblResolvingMachines.Control = this.lblResolvingMachines;
            this.lcLblResolvingMachines.Location = new System.Drawing.Point(35, 17);
            this.lcLblResolvingMachines.Name = "lcLblResolvingMachines";
            this.lcLblResolvingMachines.Size = new System.Drawing.Size(140, 17);
            this.lcLblResolvingMachines.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblResolvingMachines.TextVisible = false;
            // 
            // lcLblResolverStatus
            // 
            this.lcLblResolverStatus.Control = this.lblResolverStatus;
            resources.ApplyResources(this.lcLblResolverStatus, "lcLblResolverStatus");
            this.lcLblResolverStatus.Location = new System.Drawing.Point(175, 17);
            this.lcLblResolverStatus.Name = "lcLblResolverStatus";
            this.lcLblResolverStatus.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLblResolverStatus.Size = new System.Drawing.Size(397, 17);
            this.lcLblResolverStatus.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblResolverStatus.TextVisible = false;
            // 
            // lcLblScanForPatches
            // 
            this.lcLblScanForPatches.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblScanForPatches.Control = this.lblScanForPatches;
            resources.ApplyResources(this.lcLblScanForPatches, "lcLblScanForPatches");
            this.lcLblScanForPatches.Location = new System.Drawing.Point(35, 34);
            this.lcLblScanForPatches.Name = "lcLblScanForPatches";
            this.lcLblScanForPatches.Size = new System.Drawing.Size(98, 22);
            this.lcLblScanForPatches.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblScanForPatches.TextVisible = false;
            // 
            // lcLblDone
            // 
            this.lcLblDone.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblDone.Control = this.lblDone;
            resources.ApplyResources(this.lcLblDone, "lcLblDone");
            this.lcLblDone.Location = new System.Drawing.Point(35, 56);
            this.lcLblDone.Name = "lcLblDone";
            this.lcLblDone.Size = new System.Drawing.Size(86, 27);
            this.lcLblDone.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDone.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(121, 56);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnCancel.Size = new System.Drawing.Size(88, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnViewErrors
            // 
            this.lcBtnViewErrors.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnViewErrors.Control = this.btnViewErrors;
            this.lcBtnViewErrors.Location = new System.Drawing.Point(297, 56);
            this.lcBtnViewErrors.Name = "lcBtnViewErrors";
            this.lcBtnViewErrors.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnViewErrors.Size = new System.Drawing.Size(275, 27);
            this.lcBtnViewErrors.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewErrors.TextVisible = false;
            this.lcBtnViewErrors.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcBtnViewResults
            // 
            this.lcBtnViewResults.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcBtnViewResults.Control = this.btnViewResults;
            this.lcBtnViewResults.Location = new System.Drawing.Point(209, 56);
            this.lcBtnViewResults.Name = "lcBtnViewResults";
            this.lcBtnViewResults.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcBtnViewResults.Size = new System.Drawing.Size(88, 27);
            this.lcBtnViewResults.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnViewResults.TextVisible = false;
            this.lcBtnViewResults.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcGdMachines
            // 
            this.lcGdMachines.Control = this.gdMachines;
            this.lcGdMachines.Location = new System.Drawing.Point(0, 83);
            this.lcGdMachines.Name = "lcGdMachines";
            this.lcGdMachines.Size = new System.Drawing.Size(1189, 578);
            resources.ApplyResources(this.lcGdMachines, "lcGdMachines");
            this.lcGdMachines.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcGdMachines.TextSize = new System.Drawing.Size(169, 13);
            // 
            // lcPbResolve
            // 
            this.lcPbResolve.Control = this.pbResolve;
            this.lcPbResolve.Location = new System.Drawing.Point(133, 34);
            this.lcPbResolve.Name = "lcPbResolve";
            this.lcPbResolve.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcPbResolve.Size = new System.Drawing.Size(213, 22);
            this.lcPbResolve.TextSize = new System.Drawing.Size(0, 0);
            this.lcPbResolve.TextVisible = false;
            // 
            // lcPbScan
            // 
            this.lcPbScan.Control = this.pbScan;
            this.lcPbScan.Location = new System.Drawing.Point(346, 34);
            this.lcPbScan.Name = "lcPbScan";
            this.lcPbScan.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcPbScan.Size = new System.Drawing.Size(213, 22);
            this.lcPbScan.TextSize = new System.Drawing.Size(0, 0);
            this.lcPbScan.TextVisible = false;
            this.lcPbScan.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcCircle
            // 
            this.lcCircle.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lcCircle.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lcCircle.Control = this.circle;
            resources.ApplyResources(this.lcCircle, "lcCircle");
            this.lcCircle.Location = new System.Drawing.Point(1135, 0);
            this.lcCircle.Name = "lcCircle";
            this.lcCircle.Size = new System.Drawing.Size(54, 83);
            this.lcCircle.TextSize = new System.Drawing.Size(0, 0);
            this.lcCircle.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(572, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(563, 83);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcLblMachinesProgress
            // 
            this.lcLblMachinesProgress.Control = this.lblMachinesProgress;
            resources.ApplyResources(this.lcLblMachinesProgress, "lcLblMachinesProgress");
            this.lcLblMachinesProgress.Location = new System.Drawing.Point(559, 34);
            this.lcLblMachinesProgress.Name = "lcLblMachinesProgress";
            this.lcLblMachinesProgress.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 2, 2, 2);
            this.lcLblMachinesProgress.Size = new System.Drawing.Size(13, 22);
            this.lcLblMachinesProgress.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesProgress.TextVisible = false;
            // 
            // cmMachines
            // 
            this.cmMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelected)});
            this.cmMachines.Manager = this.bm;
            this.cmMachines.Name = "cmMachines";
            // 
            // PatchScanTaskView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlPatchScan);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PatchScanTaskView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlPatchScan)).EndInit();
            this.pnlPatchScan.ResumeLayout(false);
            this.pnlPatchScan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbResolve.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDownloadNewData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResolvingMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResolverStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblScanForPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnViewResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbResolve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPbScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCircle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmMachines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
