#pragma warning disable SA1402
#pragma warning disable SA1636
#pragma warning disable SA1649

using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using MELRERO.UI.UserControls;
namespace MELRERO.Protect.Forms
{
    public sealed partial class ManualDatabaseMaintenance
    {
        #region Component Designer generated code

        private bool _updateMachineViewOnClose;
        private System.Action _viewCompleteCallback;
        private STTabControl navManageItems;
        private XtraTabPage tpScanPatch;
        private XtraTabPage tpDeployment;
        private XtraTabPage tpScanAsset;
        private XtraTabPage tpScanPowerStatus;
        private XtraTabPage tpScriptRuns;
        private StandaloneBarDockControl tsScanPatch;
        private STBarManager bm;
        private Bar bar1;
        private BarStaticItem lblScanPatch;
        private BarButtonItem btnScanPatchDeleteSelected;
        private BarButtonItem btnScanPatchDeleteAll;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private StandaloneBarDockControl tsDeployment;
        private Bar bar3;
        private BarStaticItem lblDeployment;
        private BarButtonItem btnDeploymentDeleteSelected;
        private BarButtonItem btnDeploymentDeleteAll;
        private Bar bar2;
        private StandaloneBarDockControl tsScanAsset;
        private Bar bar4;
        private BarStaticItem lblScanAsset;
        private BarButtonItem btnScanAssetDeleteSelected;
        private BarButtonItem btnScanAssetDeleteAll;
        private Bar bar5;
        private BarStaticItem barStaticItem3;
        private StandaloneBarDockControl tsScanPowerStatus;
        private StandaloneBarDockControl tsScriptRuns;
        private Bar bar7;
        private BarStaticItem lblScanPowerStatus;
        private BarButtonItem btnScanPowerStatusDeleteSelected;
        private BarButtonItem btnScanPowerStatusDeleteAll;
        private Bar bar8;
        private BarStaticItem lblScriptRuns;
        private BarButtonItem btnScriptRunsDeleteSelected;
        private BarButtonItem btnScriptRunsDeleteAll;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private DeploymentItemGrid gdDeployments;
        private STGridView gvDeployments;
        private STGridColumn colDeploymentDate;
        private STGridColumn colDeployedBy;
        private STGridColumn colMachinesDeployedTo;
        private STGridColumn colDeploymentName;
        private STGridColumn colExportedOnDeployment;

        private ScanItemGrid gdScanPatch;
        private STGridView gvScanPatch;
        private STGridColumn colPatchScanDate;
        private STGridColumn colPatchScanBy;
        private STGridColumn colPatchMachinesScanned;
        private STGridColumn colPatchScanName;
        private STGridColumn colPatchExportedOn;

        private ScanItemGrid gdScanAsset;
        private STGridView gvScanAsset;
        private STGridColumn colAssetScanDate;
        private STGridColumn colAssetScanBy;
        private STGridColumn colAssetMachinesScanned;
        private STGridColumn colAssetScanName;
        private STGridColumn colAssetExportedOn;

        private ScanItemGrid gdScanPowerStatus;
        private STGridView gvScanPowerStatus;
        private STGridColumn colPowerStatusScanDate;
        private STGridColumn colPowerStatusScanBy;
        private STGridColumn colPowerStatusMachinesScanned;
        private STGridColumn colPowerStatusScanName;
        private STGridColumn colPowerStatusExportedOn;

        private ScriptResultGrid gdScriptRuns;
        private STGridView gvScriptRuns;
        private STGridColumn colScriptRunDate;
        private STGridColumn colScriptRunBy;
        private STGridColumn colScriptMachinesAffected;
        private STGridColumn colScriptRunName;

        #region Menus

        private PopupMenu cmScanPatch;
        private PopupMenu cmScanAsset;
        private PopupMenu cmDeployment;
        private PopupMenu cmScanPowerStatus;
        private BarDockControl barDockControl9;
        private BarDockControl barDockControl10;
        private BarDockControl barDockControl11;
        private BarDockControl barDockControl12;
        private BarDockControl barDockControl13;
        private BarDockControl barDockControl14;
        private BarDockControl barDockControl15;
        private BarDockControl barDockControl16;
        private BarDockControl barDockControl17;
        private BarDockControl barDockControl18;
        private PopupMenu cmScriptRuns;

        #endregion Menus

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualDatabaseMaintenance));
            this.navManageItems = new STTabControl();
            this.tpScanPatch = new DevExpress.XtraTab.XtraTabPage();
            this.gdScanPatch = new ScanItemGrid();
            this.gvScanPatch = new STGridView();
            this.colPatchScanDate = new STGridColumn();
            this.colPatchScanBy = new STGridColumn();
            this.colPatchMachinesScanned = new STGridColumn();
            this.colPatchScanName = new STGridColumn();
            this.colPatchExportedOn = new STGridColumn();
            this.bm = new STBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.lblScanPatch = new DevExpress.XtraBars.BarStaticItem();
            this.btnScanPatchDeleteSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnScanPatchDeleteAll = new DevExpress.XtraBars.BarButtonItem();
            this.tsScanPatch = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.lblDeployment = new DevExpress.XtraBars.BarStaticItem();
            this.btnDeploymentDeleteSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeploymentDeleteAll = new DevExpress.XtraBars.BarButtonItem();
            this.tsDeployment = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.lblScanAsset = new DevExpress.XtraBars.BarStaticItem();
            this.btnScanAssetDeleteSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnScanAssetDeleteAll = new DevExpress.XtraBars.BarButtonItem();
            this.tsScanAsset = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar7 = new DevExpress.XtraBars.Bar();
            this.lblScanPowerStatus = new DevExpress.XtraBars.BarStaticItem();
            this.btnScanPowerStatusDeleteSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnScanPowerStatusDeleteAll = new DevExpress.XtraBars.BarButtonItem();
            this.tsScanPowerStatus = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar8 = new DevExpress.XtraBars.Bar();
            this.lblScriptRuns = new DevExpress.XtraBars.BarStaticItem();
            this.btnScriptRunsDeleteSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnScriptRunsDeleteAll = new DevExpress.XtraBars.BarButtonItem();
            this.tsScriptRuns = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.tpDeployment = new DevExpress.XtraTab.XtraTabPage();
            this.gdDeployments = new DeploymentItemGrid();
            this.gvDeployments = new STGridView();
            this.colDeploymentDate = new STGridColumn();
            this.colDeployedBy = new STGridColumn();
            this.colMachinesDeployedTo = new STGridColumn();
            this.colDeploymentName = new STGridColumn();
            this.colExportedOnDeployment = new STGridColumn();
            this.tpScanAsset = new DevExpress.XtraTab.XtraTabPage();
            this.gdScanAsset = new ScanItemGrid();
            this.gvScanAsset = new STGridView();
            this.colAssetScanDate = new STGridColumn();
            this.colAssetScanBy = new STGridColumn();
            this.colAssetMachinesScanned = new STGridColumn();
            this.colAssetScanName = new STGridColumn();
            this.colAssetExportedOn = new STGridColumn();
            this.tpScanPowerStatus = new DevExpress.XtraTab.XtraTabPage();
            this.gdScanPowerStatus = new ScanItemGrid();
            this.gvScanPowerStatus = new STGridView();
            this.colPowerStatusScanDate = new STGridColumn();
            this.colPowerStatusScanBy = new STGridColumn();
            this.colPowerStatusMachinesScanned = new STGridColumn();
            this.colPowerStatusScanName = new STGridColumn();
            this.colPowerStatusExportedOn = new STGridColumn();
            this.tpScriptRuns = new DevExpress.XtraTab.XtraTabPage();
            this.gdScriptRuns = new ScriptResultGrid();
            this.gvScriptRuns = new STGridView();
            this.colScriptRunDate = new STGridColumn();
            this.colScriptRunBy = new STGridColumn();
            this.colScriptMachinesAffected = new STGridColumn();
            this.colScriptRunName = new STGridColumn();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar5 = new DevExpress.XtraBars.Bar();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.cmScanPatch = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmScanAsset = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmDeployment = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmScanPowerStatus = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barDockControl9 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl10 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl11 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl12 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl13 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl14 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl15 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl16 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl17 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl18 = new DevExpress.XtraBars.BarDockControl();
            this.cmScriptRuns = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.navManageItems)).BeginInit();
            this.navManageItems.SuspendLayout();
            this.tpScanPatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdScanPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScanPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            this.tpDeployment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdDeployments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeployments)).BeginInit();
            this.tpScanAsset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdScanAsset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScanAsset)).BeginInit();
            this.tpScanPowerStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdScanPowerStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScanPowerStatus)).BeginInit();
            this.tpScriptRuns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdScriptRuns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScriptRuns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScanPatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScanAsset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmDeployment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScanPowerStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScriptRuns)).BeginInit();
            this.SuspendLayout();
            // 
            // navManageItems
            // 
            resources.ApplyResources(this.navManageItems, "navManageItems");
            this.navManageItems.Name = "navManageItems";
            this.navManageItems.SelectedTabPage = this.tpScanPatch;
            this.navManageItems.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpScanPatch,
            this.tpDeployment,
            this.tpScanAsset,
            this.tpScanPowerStatus,
            this.tpScriptRuns});
            // 
            // tpScanPatch
            // 
            this.tpScanPatch.Controls.Add(this.gdScanPatch);
            this.tpScanPatch.Controls.Add(this.tsScanPatch);
            this.tpScanPatch.Name = "tpScanPatch";
            resources.ApplyResources(this.tpScanPatch, "tpScanPatch");
            // 
            // gdScanPatch
            // 
            resources.ApplyResources(this.gdScanPatch, "gdScanPatch");
            this.gdScanPatch.MainView = this.gvScanPatch;
            this.gdScanPatch.MenuManager = this.bm;
            this.gdScanPatch.Name = "gdScanPatch";
            this.gdScanPatch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvScanPatch});
            // 
            // gvScanPatch
            // 
            this.gvScanPatch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPatchScanDate,
            this.colPatchScanBy,
            this.colPatchMachinesScanned,
            this.colPatchScanName,
            this.colPatchExportedOn});
            this.gvScanPatch.CustomizationFormBounds = new System.Drawing.Rectangle(1272, 597, 210, 172);
            this.gvScanPatch.GridControl = this.gdScanPatch;
            this.gvScanPatch.Name = "gvScanPatch";
            this.gvScanPatch.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colPatchScanDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // colPatchScanDate
            // 
            resources.ApplyResources(this.colPatchScanDate, "colPatchScanDate");
            this.colPatchScanDate.DisplayFormat.FormatString = "G";
            this.colPatchScanDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colPatchScanDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchScanDate.ImagePadding = 3;
            this.colPatchScanDate.Name = "colPatchScanDate";
            this.colPatchScanDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchScanBy
            // 
            resources.ApplyResources(this.colPatchScanBy, "colPatchScanBy");
            this.colPatchScanBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchScanBy.ImagePadding = 3;
            this.colPatchScanBy.Name = "colPatchScanBy";
            this.colPatchScanBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchMachinesScanned
            // 
            resources.ApplyResources(this.colPatchMachinesScanned, "colPatchMachinesScanned");
            this.colPatchMachinesScanned.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchMachinesScanned.ImagePadding = 3;
            this.colPatchMachinesScanned.Name = "colPatchMachinesScanned";
            this.colPatchMachinesScanned.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchScanName
            // 
            resources.ApplyResources(this.colPatchScanName, "colPatchScanName");
            this.colPatchScanName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchScanName.ImagePadding = 3;
            this.colPatchScanName.Name = "colPatchScanName";
            this.colPatchScanName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchExportedOn
            // 
            resources.ApplyResources(this.colPatchExportedOn, "colPatchExportedOn");
            this.colPatchExportedOn.DisplayFormat.FormatString = "G";
            this.colPatchExportedOn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colPatchExportedOn.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPatchExportedOn.ImagePadding = 3;
            this.colPatchExportedOn.Name = "colPatchExportedOn";
            this.colPatchExportedOn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3,
            this.bar4,
            this.bar7,
            this.bar8});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsScanPatch);
            this.bm.DockControls.Add(this.tsDeployment);
            this.bm.DockControls.Add(this.tsScanAsset);
            this.bm.DockControls.Add(this.tsScanPowerStatus);
            this.bm.DockControls.Add(this.tsScriptRuns);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lblScanPatch,
            this.btnScanPatchDeleteSelected,
            this.btnScanPatchDeleteAll,
            this.lblDeployment,
            this.btnDeploymentDeleteSelected,
            this.btnDeploymentDeleteAll,
            this.lblScanAsset,
            this.btnScanAssetDeleteSelected,
            this.btnScanAssetDeleteAll,
            this.lblScanPowerStatus,
            this.btnScanPowerStatusDeleteSelected,
            this.btnScanPowerStatusDeleteAll,
            this.lblScriptRuns,
            this.btnScriptRunsDeleteSelected,
            this.btnScriptRunsDeleteAll});
            this.bm.MaxItemId = 18;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(1066, 431);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblScanPatch),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPatchDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPatchDeleteAll)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.tsScanPatch;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // lblScanPatch
            // 
            resources.ApplyResources(this.lblScanPatch, "lblScanPatch");
            this.lblScanPatch.Id = 0;
            this.lblScanPatch.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblScanPatch.ItemAppearance.Normal.FontStyleDelta")));
            this.lblScanPatch.ItemAppearance.Normal.Options.UseFont = true;
            this.lblScanPatch.Name = "lblScanPatch";
            // 
            // btnScanPatchDeleteSelected
            // 
            resources.ApplyResources(this.btnScanPatchDeleteSelected, "btnScanPatchDeleteSelected");
            this.btnScanPatchDeleteSelected.Id = 1;
            this.btnScanPatchDeleteSelected.Name = "btnScanPatchDeleteSelected";
            // 
            // btnScanPatchDeleteAll
            // 
            resources.ApplyResources(this.btnScanPatchDeleteAll, "btnScanPatchDeleteAll");
            this.btnScanPatchDeleteAll.Id = 2;
            this.btnScanPatchDeleteAll.Name = "btnScanPatchDeleteAll";
            // 
            // tsScanPatch
            // 
            resources.ApplyResources(this.tsScanPatch, "tsScanPatch");
            this.tsScanPatch.CausesValidation = false;
            this.tsScanPatch.Manager = this.bm;
            this.tsScanPatch.Name = "tsScanPatch";
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 3";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar3.FloatLocation = new System.Drawing.Point(452, 105);
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblDeployment),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeploymentDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeploymentDeleteAll)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.StandaloneBarDockControl = this.tsDeployment;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // lblDeployment
            // 
            resources.ApplyResources(this.lblDeployment, "lblDeployment");
            this.lblDeployment.Id = 3;
            this.lblDeployment.Name = "lblDeployment";
            // 
            // btnDeploymentDeleteSelected
            // 
            resources.ApplyResources(this.btnDeploymentDeleteSelected, "btnDeploymentDeleteSelected");
            this.btnDeploymentDeleteSelected.Id = 4;
            this.btnDeploymentDeleteSelected.Name = "btnDeploymentDeleteSelected";
            // 
            // btnDeploymentDeleteAll
            // 
            resources.ApplyResources(this.btnDeploymentDeleteAll, "btnDeploymentDeleteAll");
            this.btnDeploymentDeleteAll.Id = 5;
            this.btnDeploymentDeleteAll.Name = "btnDeploymentDeleteAll";
            // 
            // tsDeployment
            // 
            resources.ApplyResources(this.tsDeployment, "tsDeployment");
            this.tsDeployment.CausesValidation = false;
            this.tsDeployment.Manager = this.bm;
            this.tsDeployment.Name = "tsDeployment";
            // 
            // bar4
            // 
            this.bar4.BarName = "Custom 4";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblScanAsset),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAssetDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAssetDeleteAll)});
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DisableClose = true;
            this.bar4.OptionsBar.DisableCustomization = true;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.OptionsBar.UseWholeRow = true;
            this.bar4.StandaloneBarDockControl = this.tsScanAsset;
            resources.ApplyResources(this.bar4, "bar4");
            // 
            // lblScanAsset
            // 
            resources.ApplyResources(this.lblScanAsset, "lblScanAsset");
            this.lblScanAsset.Id = 6;
            this.lblScanAsset.Name = "lblScanAsset";
            // 
            // btnScanAssetDeleteSelected
            // 
            resources.ApplyResources(this.btnScanAssetDeleteSelected, "btnScanAssetDeleteSelected");
            this.btnScanAssetDeleteSelected.Id = 7;
            this.btnScanAssetDeleteSelected.Name = "btnScanAssetDeleteSelected";
            // 
            // btnScanAssetDeleteAll
            // 
            resources.ApplyResources(this.btnScanAssetDeleteAll, "btnScanAssetDeleteAll");
            this.btnScanAssetDeleteAll.Id = 8;
            this.btnScanAssetDeleteAll.Name = "btnScanAssetDeleteAll";
            // 
            // tsScanAsset
            // 
            resources.ApplyResources(this.tsScanAsset, "tsScanAsset");
            this.tsScanAsset.CausesValidation = false;
            this.tsScanAsset.Manager = this.bm;
            this.tsScanAsset.Name = "tsScanAsset";
            // 
            // bar7
            // 
            this.bar7.BarName = "Custom 6";
            this.bar7.DockCol = 0;
            this.bar7.DockRow = 0;
            this.bar7.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar7.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblScanPowerStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPowerStatusDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPowerStatusDeleteAll)});
            this.bar7.OptionsBar.AllowQuickCustomization = false;
            this.bar7.OptionsBar.DisableClose = true;
            this.bar7.OptionsBar.DisableCustomization = true;
            this.bar7.OptionsBar.DrawDragBorder = false;
            this.bar7.OptionsBar.UseWholeRow = true;
            this.bar7.StandaloneBarDockControl = this.tsScanPowerStatus;
            resources.ApplyResources(this.bar7, "bar7");
            // 
            // lblScanPowerStatus
            // 
            resources.ApplyResources(this.lblScanPowerStatus, "lblScanPowerStatus");
            this.lblScanPowerStatus.Id = 12;
            this.lblScanPowerStatus.Name = "lblScanPowerStatus";
            // 
            // btnScanPowerStatusDeleteSelected
            // 
            resources.ApplyResources(this.btnScanPowerStatusDeleteSelected, "btnScanPowerStatusDeleteSelected");
            this.btnScanPowerStatusDeleteSelected.Id = 13;
            this.btnScanPowerStatusDeleteSelected.Name = "btnScanPowerStatusDeleteSelected";
            // 
            // btnScanPowerStatusDeleteAll
            // 
            resources.ApplyResources(this.btnScanPowerStatusDeleteAll, "btnScanPowerStatusDeleteAll");
            this.btnScanPowerStatusDeleteAll.Id = 14;
            this.btnScanPowerStatusDeleteAll.Name = "btnScanPowerStatusDeleteAll";
            // 
            // tsScanPowerStatus
            // 
            resources.ApplyResources(this.tsScanPowerStatus, "tsScanPowerStatus");
            this.tsScanPowerStatus.CausesValidation = false;
            this.tsScanPowerStatus.Manager = this.bm;
            this.tsScanPowerStatus.Name = "tsScanPowerStatus";
            // 
            // bar8
            // 
            this.bar8.BarName = "Custom 7";
            this.bar8.DockCol = 0;
            this.bar8.DockRow = 0;
            this.bar8.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar8.FloatLocation = new System.Drawing.Point(768, 421);
            this.bar8.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblScriptRuns),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScriptRunsDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScriptRunsDeleteAll)});
            this.bar8.OptionsBar.AllowQuickCustomization = false;
            this.bar8.OptionsBar.DisableClose = true;
            this.bar8.OptionsBar.DisableCustomization = true;
            this.bar8.OptionsBar.DrawDragBorder = false;
            this.bar8.OptionsBar.UseWholeRow = true;
            this.bar8.StandaloneBarDockControl = this.tsScriptRuns;
            resources.ApplyResources(this.bar8, "bar8");
            // 
            // lblScriptRuns
            // 
            resources.ApplyResources(this.lblScriptRuns, "lblScriptRuns");
            this.lblScriptRuns.Id = 15;
            this.lblScriptRuns.Name = "lblScriptRuns";
            // 
            // btnScriptRunsDeleteSelected
            // 
            resources.ApplyResources(this.btnScriptRunsDeleteSelected, "btnScriptRunsDeleteSelected");
            this.btnScriptRunsDeleteSelected.Id = 16;
            this.btnScriptRunsDeleteSelected.Name = "btnScriptRunsDeleteSelected";
            // 
            // btnScriptRunsDeleteAll
            // 
            resources.ApplyResources(this.btnScriptRunsDeleteAll, "btnScriptRunsDeleteAll");
            this.btnScriptRunsDeleteAll.Id = 17;
            this.btnScriptRunsDeleteAll.Name = "btnScriptRunsDeleteAll";
            // 
            // tsScriptRuns
            // 
            resources.ApplyResources(this.tsScriptRuns, "tsScriptRuns");
            this.tsScriptRuns.CausesValidation = false;
            this.tsScriptRuns.Manager = this.bm;
            this.tsScriptRuns.Name = "tsScriptRuns";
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
            // tpDeployment
            // 
            this.tpDeployment.Controls.Add(this.gdDeployments);
            this.tpDeployment.Controls.Add(this.tsDeployment);
            this.tpDeployment.Name = "tpDeployment";
            resources.ApplyResources(this.tpDeployment, "tpDeployment");
            // 
            // gdDeployments
            // 
            resources.ApplyResources(this.gdDeployments, "gdDeployments");
            this.gdDeployments.MainView = this.gvDeployments;
            this.gdDeployments.MenuManager = this.bm;
            this.gdDeployments.Name = "gdDeployments";
            this.gdDeployments.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDeployments});
            // 
            // gvDeployments
            // 
            this.gvDeployments.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDeploymentDate,
            this.colDeployedBy,
            this.colMachinesDeployedTo,
            this.colDeploymentName,
            this.colExportedOnDeployment});
            this.gvDeployments.GridControl = this.gdDeployments;
            this.gvDeployments.Name = "gvDeployments";
            this.gvDeployments.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDeploymentDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // colDeploymentDate
            // 
            resources.ApplyResources(this.colDeploymentDate, "colDeploymentDate");
            this.colDeploymentDate.DisplayFormat.FormatString = "G";
            this.colDeploymentDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDeploymentDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDeploymentDate.ImagePadding = 3;
            this.colDeploymentDate.Name = "colDeploymentDate";
            this.colDeploymentDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDeployedBy
            // 
            resources.ApplyResources(this.colDeployedBy, "colDeployedBy");
            this.colDeployedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDeployedBy.ImagePadding = 3;
            this.colDeployedBy.Name = "colDeployedBy";
            this.colDeployedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachinesDeployedTo
            // 
            resources.ApplyResources(this.colMachinesDeployedTo, "colMachinesDeployedTo");
            this.colMachinesDeployedTo.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMachinesDeployedTo.ImagePadding = 3;
            this.colMachinesDeployedTo.Name = "colMachinesDeployedTo";
            this.colMachinesDeployedTo.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDeploymentName
            // 
            resources.ApplyResources(this.colDeploymentName, "colDeploymentName");
            this.colDeploymentName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDeploymentName.ImagePadding = 3;
            this.colDeploymentName.Name = "colDeploymentName";
            this.colDeploymentName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colExportedOnDeployment
            // 
            resources.ApplyResources(this.colExportedOnDeployment, "colExportedOnDeployment");
            this.colExportedOnDeployment.DisplayFormat.FormatString = "G";
            this.colExportedOnDeployment.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colExportedOnDeployment.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colExportedOnDeployment.ImagePadding = 3;
            this.colExportedOnDeployment.Name = "colExportedOnDeployment";
            this.colExportedOnDeployment.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // tpScanAsset
            // 
            this.tpScanAsset.Controls.Add(this.gdScanAsset);
            this.tpScanAsset.Controls.Add(this.tsScanAsset);
            this.tpScanAsset.Name = "tpScanAsset";
            resources.ApplyResources(this.tpScanAsset, "tpScanAsset");
            // 
            // gdScanAsset
            // 
            resources.ApplyResources(this.gdScanAsset, "gdScanAsset");
            this.gdScanAsset.MainView = this.gvScanAsset;
            this.gdScanAsset.MenuManager = this.bm;
            this.gdScanAsset.Name = "gdScanAsset";
            this.gdScanAsset.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvScanAsset});
            // 
            // gvScanAsset
            // 
            this.gvScanAsset.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAssetScanDate,
            this.colAssetScanBy,
            this.colAssetMachinesScanned,
            this.colAssetScanName,
            this.colAssetExportedOn});
            this.gvScanAsset.GridControl = this.gdScanAsset;
            this.gvScanAsset.Name = "gvScanAsset";
            this.gvScanAsset.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAssetScanDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // colAssetScanDate
            // 
            resources.ApplyResources(this.colAssetScanDate, "colAssetScanDate");
            this.colAssetScanDate.DisplayFormat.FormatString = "G";
            this.colAssetScanDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colAssetScanDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colAssetScanDate.ImagePadding = 3;
            this.colAssetScanDate.Name = "colAssetScanDate";
            this.colAssetScanDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAssetScanBy
            // 
            resources.ApplyResources(this.colAssetScanBy, "colAssetScanBy");
            this.colAssetScanBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colAssetScanBy.ImagePadding = 3;
            this.colAssetScanBy.Name = "colAssetScanBy";
            this.colAssetScanBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAssetMachinesScanned
            // 
            resources.ApplyResources(this.colAssetMachinesScanned, "colAssetMachinesScanned");
            this.colAssetMachinesScanned.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colAssetMachinesScanned.ImagePadding = 3;
            this.colAssetMachinesScanned.Name = "colAssetMachinesScanned";
            this.colAssetMachinesScanned.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAssetScanName
            // 
            resources.ApplyResources(this.colAssetScanName, "colAssetScanName");
            this.colAssetScanName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colAssetScanName.ImagePadding = 3;
            this.colAssetScanName.Name = "colAssetScanName";
            this.colAssetScanName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAssetExportedOn
            // 
            resources.ApplyResources(this.colAssetExportedOn, "colAssetExportedOn");
            this.colAssetExportedOn.DisplayFormat.FormatString = "G";
            this.colAssetExportedOn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colAssetExportedOn.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colAssetExportedOn.ImagePadding = 3;
            this.colAssetExportedOn.Name = "colAssetExportedOn";
            this.colAssetExportedOn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // tpScanPowerStatus
            // 
            this.tpScanPowerStatus.Controls.Add(this.gdScanPowerStatus);
            this.tpScanPowerStatus.Controls.Add(this.tsScanPowerStatus);
            this.tpScanPowerStatus.Name = "tpScanPowerStatus";
            resources.ApplyResources(this.tpScanPowerStatus, "tpScanPowerStatus");
            // 
            // gdScanPowerStatus
            // 
            resources.ApplyResources(this.gdScanPowerStatus, "gdScanPowerStatus");
            this.gdScanPowerStatus.MainView = this.gvScanPowerStatus;
            this.gdScanPowerStatus.MenuManager = this.bm;
            this.gdScanPowerStatus.Name = "gdScanPowerStatus";
            this.gdScanPowerStatus.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvScanPowerStatus});
            // 
            // gvScanPowerStatus
            // 
            this.gvScanPowerStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPowerStatusScanDate,
            this.colPowerStatusScanBy,
            this.colPowerStatusMachinesScanned,
            this.colPowerStatusScanName,
            this.colPowerStatusExportedOn});
            this.gvScanPowerStatus.GridControl = this.gdScanPowerStatus;
            this.gvScanPowerStatus.Name = "gvScanPowerStatus";
            this.gvScanPowerStatus.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colPowerStatusScanDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // colPowerStatusScanDate
            // 
            resources.ApplyResources(this.colPowerStatusScanDate, "colPowerStatusScanDate");
            this.colPowerStatusScanDate.DisplayFormat.FormatString = "G";
            this.colPowerStatusScanDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colPowerStatusScanDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPowerStatusScanDate.ImagePadding = 3;
            this.colPowerStatusScanDate.Name = "colPowerStatusScanDate";
            this.colPowerStatusScanDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPowerStatusScanBy
            // 
            resources.ApplyResources(this.colPowerStatusScanBy, "colPowerStatusScanBy");
            this.colPowerStatusScanBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPowerStatusScanBy.ImagePadding = 3;
            this.colPowerStatusScanBy.Name = "colPowerStatusScanBy";
            this.colPowerStatusScanBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPowerStatusMachinesScanned
            // 
            resources.ApplyResources(this.colPowerStatusMachinesScanned, "colPowerStatusMachinesScanned");
            this.colPowerStatusMachinesScanned.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPowerStatusMachinesScanned.ImagePadding = 3;
            this.colPowerStatusMachinesScanned.Name = "colPowerStatusMachinesScanned";
            this.colPowerStatusMachinesScanned.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPowerStatusScanName
            // 
            resources.ApplyResources(this.colPowerStatusScanName, "colPowerStatusScanName");
            this.colPowerStatusScanName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPowerStatusScanName.ImagePadding = 3;
            this.colPowerStatusScanName.Name = "colPowerStatusScanName";
            this.colPowerStatusScanName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPowerStatusExportedOn
            // 
            resources.ApplyResources(this.colPowerStatusExportedOn, "colPowerStatusExportedOn");
            this.colPowerStatusExportedOn.DisplayFormat.FormatString = "G";
            this.colPowerStatusExportedOn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colPowerStatusExportedOn.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colPowerStatusExportedOn.ImagePadding = 3;
            this.colPowerStatusExportedOn.Name = "colPowerStatusExportedOn";
            this.colPowerStatusExportedOn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // tpScriptRuns
            // 
            this.tpScriptRuns.Controls.Add(this.gdScriptRuns);
            this.tpScriptRuns.Controls.Add(this.tsScriptRuns);
            this.tpScriptRuns.Name = "tpScriptRuns";
            resources.ApplyResources(this.tpScriptRuns, "tpScriptRuns");
            // 
            // gdScriptRuns
            // 
            resources.ApplyResources(this.gdScriptRuns, "gdScriptRuns");
            this.gdScriptRuns.MainView = this.gvScriptRuns;
            this.gdScriptRuns.MenuManager = this.bm;
            this.gdScriptRuns.Name = "gdScriptRuns";
            this.gdScriptRuns.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvScriptRuns});
            // 
            // gvScriptRuns
            // 
            this.gvScriptRuns.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colScriptRunDate,
            this.colScriptRunBy,
            this.colScriptMachinesAffected,
            this.colScriptRunName});
            this.gvScriptRuns.GridControl = this.gdScriptRuns;
            this.gvScriptRuns.Name = "gvScriptRuns";
            this.gvScriptRuns.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colScriptRunDate, DevExpress.Data.ColumnSortOrder.Descending)});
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
            // colScriptMachinesAffected
            // 
            resources.ApplyResources(this.colScriptMachinesAffected, "colScriptMachinesAffected");
            this.colScriptMachinesAffected.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colScriptMachinesAffected.ImagePadding = 3;
            this.colScriptMachinesAffected.Name = "colScriptMachinesAffected";
            this.colScriptMachinesAffected.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colScriptRunName
            // 
            resources.ApplyResources(this.colScriptRunName, "colScriptRunName");
            this.colScriptRunName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colScriptRunName.ImagePadding = 3;
            this.colScriptRunName.Name = "colScriptRunName";
            this.colScriptRunName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 2";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.FloatLocation = new System.Drawing.Point(1066, 431);
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblScanPatch),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPatchDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPatchDeleteAll)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.StandaloneBarDockControl = this.tsScanPatch;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // bar5
            // 
            this.bar5.BarName = "Custom 4";
            this.bar5.DockCol = 0;
            this.bar5.DockRow = 0;
            this.bar5.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAssetDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAssetDeleteAll)});
            resources.ApplyResources(this.bar5, "bar5");
            // 
            // barStaticItem3
            // 
            resources.ApplyResources(this.barStaticItem3, "barStaticItem3");
            this.barStaticItem3.Id = 6;
            this.barStaticItem3.Name = "barStaticItem3";
            // 
            // cmScanPatch
            // 
            this.cmScanPatch.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPatchDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPatchDeleteAll)});
            this.cmScanPatch.Manager = this.bm;
            this.cmScanPatch.Name = "cmScanPatch";
            // 
            // cmScanAsset
            // 
            this.cmScanAsset.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAssetDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanAssetDeleteAll)});
            this.cmScanAsset.Manager = this.bm;
            this.cmScanAsset.Name = "cmScanAsset";
            // 
            // cmDeployment
            // 
            this.cmDeployment.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeploymentDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeploymentDeleteAll)});
            this.cmDeployment.Manager = this.bm;
            this.cmDeployment.Name = "cmDeployment";
            // 
            // cmScanPowerStatus
            // 
            this.cmScanPowerStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPowerStatusDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScanPowerStatusDeleteAll)});
            this.cmScanPowerStatus.Manager = this.bm;
            this.cmScanPowerStatus.Name = "cmScanPowerStatus";
            // 
            // barDockControl9
            // 
            this.barDockControl9.CausesValidation = false;
            resources.ApplyResources(this.barDockControl9, "barDockControl9");
            this.barDockControl9.Manager = null;
            // 
            // barDockControl10
            // 
            this.barDockControl10.CausesValidation = false;
            resources.ApplyResources(this.barDockControl10, "barDockControl10");
            this.barDockControl10.Manager = null;
            // 
            // barDockControl11
            // 
            this.barDockControl11.CausesValidation = false;
            resources.ApplyResources(this.barDockControl11, "barDockControl11");
            this.barDockControl11.Manager = null;
            // 
            // barDockControl12
            // 
            this.barDockControl12.CausesValidation = false;
            resources.ApplyResources(this.barDockControl12, "barDockControl12");
            this.barDockControl12.Manager = null;
            // 
            // barDockControl13
            // 
            this.barDockControl13.CausesValidation = false;
            resources.ApplyResources(this.barDockControl13, "barDockControl13");
            this.barDockControl13.Manager = null;
            // 
            // barDockControl14
            // 
            this.barDockControl14.CausesValidation = false;
            resources.ApplyResources(this.barDockControl14, "barDockControl14");
            this.barDockControl14.Manager = null;
            // 
            // barDockControl15
            // 
            this.barDockControl15.CausesValidation = false;
            resources.ApplyResources(this.barDockControl15, "barDockControl15");
            this.barDockControl15.Manager = null;
            // 
            // barDockControl16
            // 
            this.barDockControl16.CausesValidation = false;
            resources.ApplyResources(this.barDockControl16, "barDockControl16");
            this.barDockControl16.Manager = null;
            // 
            // barDockControl17
            // 
            this.barDockControl17.CausesValidation = false;
            resources.ApplyResources(this.barDockControl17, "barDockControl17");
            this.barDockControl17.Manager = null;
            // 
            // barDockControl18
            // 
            this.barDockControl18.CausesValidation = false;
            resources.ApplyResources(this.barDockControl18, "barDockControl18");
            this.barDockControl18.Manager = null;
            // 
            // cmScriptRuns
            // 
            this.cmScriptRuns.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScriptRunsDeleteSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScriptRunsDeleteAll)});
            this.cmScriptRuns.Manager = this.bm;
            this.cmScriptRuns.Name = "cmScriptRuns";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.navManageItems);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ManualDatabaseMaintenance";
            ((System.ComponentModel.ISupportInitialize)(this.navManageItems)).EndInit();
            this.navManageItems.ResumeLayout(false);
            this.tpScanPatch.ResumeLayout(false);
            this.tpScanPatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdScanPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScanPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            this.tpDeployment.ResumeLayout(false);
            this.tpDeployment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdDeployments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDeployments)).EndInit();
            this.tpScanAsset.ResumeLayout(false);
            this.tpScanAsset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdScanAsset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScanAsset)).EndInit();
            this.tpScanPowerStatus.ResumeLayout(false);
            this.tpScanPowerStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdScanPowerStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScanPowerStatus)).EndInit();
            this.tpScriptRuns.ResumeLayout(false);
            this.tpScriptRuns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdScriptRuns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScriptRuns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScanPatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScanAsset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmDeployment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScanPowerStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScriptRuns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
