namespace MELRERO.Protect.Forms.SummaryViews
{
    partial class VCenterView
    {
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VCenterView));
            this.scVCenter = new MELRERO.UI.UserControls.STSplitContainer();
            this.gdHosts = new HostSystemItemGrid();
            this.gvHosts = new MELRERO.UI.UserControls.STGridView();
            this.colHostsName = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostsLastScanned = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostsInMaintenanceMode = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostsIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostsCpus = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostsMemory = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostsDiskSize = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostsVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.bm = new MELRERO.UI.UserControls.STBarManager();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.btnPowerOn = new DevExpress.XtraBars.BarButtonItem();
            this.btnPowerOff = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpgradeTools = new DevExpress.XtraBars.BarButtonItem();
            this.txtSearchMachines0 = new DevExpress.XtraBars.BarEditItem();
            this.txtSearchMachines = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.tsVirtualMachines = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.btnDeploySelectedBulletins = new DevExpress.XtraBars.BarButtonItem();
            this.txtSearchBulletins0 = new DevExpress.XtraBars.BarEditItem();
            this.txtSearchBulletins = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.chkShowLatest = new DevExpress.XtraBars.BarCheckItem();
            this.btnBulletinRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.tsBulletins = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.btnScan = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeployLatestBulletins = new DevExpress.XtraBars.BarButtonItem();
            this.txtSearchHosts0 = new DevExpress.XtraBars.BarEditItem();
            this.txtSearchHosts = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.tsHosts = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miAddToMachineGroup = new DevExpress.XtraBars.BarSubItem();
            this.miVmNewMachineGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miVmTestMachines = new DevExpress.XtraBars.BarButtonItem();
            this.nav = new MELRERO.UI.UserControls.STTabControl();
            this.tpVMs = new DevExpress.XtraTab.XtraTabPage();
            this.gdVirtualMachines = new MELRERO.Protect.Forms.MachineGroup.VirtualImageGrid();
            this.gvVirtualMachines = new MELRERO.UI.UserControls.STGridView();
            this.colParentEsx = new MELRERO.UI.UserControls.STGridColumn();
            this.colImageName = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostedType = new MELRERO.UI.UserControls.STGridColumn();
            this.colNumberOfCpus = new MELRERO.UI.UserControls.STGridColumn();
            this.colMemory = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiskSize = new MELRERO.UI.UserControls.STGridColumn();
            this.colOperatingSystem = new MELRERO.UI.UserControls.STGridColumn();
            this.colLastKnownPowerState = new MELRERO.UI.UserControls.STGridColumn();
            this.colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            this.colHostname = new MELRERO.UI.UserControls.STGridColumn();
            this.colToolsRunning = new MELRERO.UI.UserControls.STGridColumn();
            this.colToolsVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colInventoryPath = new MELRERO.UI.UserControls.STGridColumn();
            this.tpBulletins = new DevExpress.XtraTab.XtraTabPage();
            this.gdBulletins = new DetectedHypervisorBulletinItemGrid();
            this.gvBulletins = new MELRERO.UI.UserControls.STGridView();
            this.colBulletinHypervisor = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinName = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinVendor = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinReleaseDate = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinCompliance = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinInstalledOn = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinSeverity = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinCategory = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinImpact = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinReplacedBy = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinSummary = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinInstalledBy = new MELRERO.UI.UserControls.STGridColumn();
            this.uxSummary = new VCenterSummary();
            this.spinnerHosts = new MELRERO.UI.UserControls.WhiteoutSpinner();
            this.pnlNothing = new MELRERO.UI.UserControls.STPanel();
            this.uxNothing = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.cmBulletins = new DevExpress.XtraBars.PopupMenu();
            this.cmHosts = new DevExpress.XtraBars.PopupMenu();
            this.cmVirtualMachines = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.scVCenter)).BeginInit();
            this.scVCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdHosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchHosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nav)).BeginInit();
            this.nav.SuspendLayout();
            this.tpVMs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdVirtualMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVirtualMachines)).BeginInit();
            this.tpBulletins.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNothing)).BeginInit();
            this.pnlNothing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmBulletins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmHosts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmVirtualMachines)).BeginInit();
            this.SuspendLayout();
            // 
            // scVCenter
            // 
            resources.ApplyResources(this.scVCenter, "scVCenter");
            this.scVCenter.Horizontal = false;
            this.scVCenter.Name = "scVCenter";
            this.scVCenter.Panel1.Controls.Add(this.gdHosts);
            this.scVCenter.Panel1.Controls.Add(this.tsHosts);
            this.scVCenter.Panel1.MinSize = 100;
            resources.ApplyResources(this.scVCenter.Panel1, "scVCenter.Panel1");
            this.scVCenter.Panel2.Controls.Add(this.nav);
            this.scVCenter.Panel2.MinSize = 100;
            resources.ApplyResources(this.scVCenter.Panel2, "scVCenter.Panel2");
            this.scVCenter.SplitterPosition = 278;
            // 
            // gdHosts
            // 
            resources.ApplyResources(this.gdHosts, "gdHosts");
            this.gdHosts.MainView = this.gvHosts;
            this.gdHosts.MenuManager = this.bm;
            this.gdHosts.Name = "gdHosts";
            this.gdHosts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvHosts});
            // 
            // gvHosts
            // 
            this.gvHosts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colHostsName,
            this.colHostsLastScanned,
            this.colHostsInMaintenanceMode,
            this.colHostsIPAddress,
            this.colHostsCpus,
            this.colHostsMemory,
            this.colHostsDiskSize,
            this.colHostsVersion});
            this.gvHosts.GridControl = this.gdHosts;
            this.gvHosts.Name = "gvHosts";
            this.gvHosts.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GvHostsCustomColumnSort);
            // 
            // colHostsName
            // 
            resources.ApplyResources(this.colHostsName, "colHostsName");
            this.colHostsName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostsName.Name = "colHostsName";
            this.colHostsName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostsLastScanned
            // 
            resources.ApplyResources(this.colHostsLastScanned, "colHostsLastScanned");
            this.colHostsLastScanned.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostsLastScanned.Name = "colHostsLastScanned";
            this.colHostsLastScanned.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostsInMaintenanceMode
            // 
            resources.ApplyResources(this.colHostsInMaintenanceMode, "colHostsInMaintenanceMode");
            this.colHostsInMaintenanceMode.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostsInMaintenanceMode.Name = "colHostsInMaintenanceMode";
            this.colHostsInMaintenanceMode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostsIPAddress
            // 
            resources.ApplyResources(this.colHostsIPAddress, "colHostsIPAddress");
            this.colHostsIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostsIPAddress.Name = "colHostsIPAddress";
            this.colHostsIPAddress.OptionsColumn.AllowEdit = false;
            this.colHostsIPAddress.OptionsColumn.AllowFocus = false;
            this.colHostsIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colHostsIPAddress.OptionsColumn.ReadOnly = true;
            this.colHostsIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostsCpus
            // 
            resources.ApplyResources(this.colHostsCpus, "colHostsCpus");
            this.colHostsCpus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostsCpus.Name = "colHostsCpus";
            this.colHostsCpus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostsMemory
            // 
            resources.ApplyResources(this.colHostsMemory, "colHostsMemory");
            this.colHostsMemory.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostsMemory.Name = "colHostsMemory";
            this.colHostsMemory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostsDiskSize
            // 
            resources.ApplyResources(this.colHostsDiskSize, "colHostsDiskSize");
            this.colHostsDiskSize.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostsDiskSize.Name = "colHostsDiskSize";
            this.colHostsDiskSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostsVersion
            // 
            resources.ApplyResources(this.colHostsVersion, "colHostsVersion");
            this.colHostsVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostsVersion.Name = "colHostsVersion";
            this.colHostsVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3,
            this.bar4});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsVirtualMachines);
            this.bm.DockControls.Add(this.tsBulletins);
            this.bm.DockControls.Add(this.tsHosts);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnPowerOn,
            this.btnPowerOff,
            this.btnUpgradeTools,
            this.btnDeploySelectedBulletins,
            this.chkShowLatest,
            this.btnBulletinRefresh,
            this.btnScan,
            this.btnDeployLatestBulletins,
            this.txtSearchMachines0,
            this.txtSearchHosts0,
            this.txtSearchBulletins0,
            this.miAddToMachineGroup,
            this.miVmNewMachineGroup,
            this.miVmTestMachines});
            this.bm.MaxItemId = 19;
            this.bm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.txtSearchMachines,
            this.txtSearchHosts,
            this.txtSearchBulletins});
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 2";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPowerOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPowerOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpgradeTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtSearchMachines0)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableClose = true;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.StandaloneBarDockControl = this.tsVirtualMachines;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // btnPowerOn
            // 
            resources.ApplyResources(this.btnPowerOn, "btnPowerOn");
            this.btnPowerOn.Id = 0;
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnPowerOnItemClick);
            // 
            // btnPowerOff
            // 
            resources.ApplyResources(this.btnPowerOff, "btnPowerOff");
            this.btnPowerOff.Id = 1;
            this.btnPowerOff.Name = "btnPowerOff";
            this.btnPowerOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnPowerOffItemClick);
            // 
            // btnUpgradeTools
            // 
            resources.ApplyResources(this.btnUpgradeTools, "btnUpgradeTools");
            this.btnUpgradeTools.Id = 2;
            this.btnUpgradeTools.Name = "btnUpgradeTools";
            this.btnUpgradeTools.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnUpgradeToolsClick);
            // 
            // txtSearchMachines0
            // 
            resources.ApplyResources(this.txtSearchMachines0, "txtSearchMachines0");
            this.txtSearchMachines0.Edit = this.txtSearchMachines;
            this.txtSearchMachines0.Id = 11;
            this.txtSearchMachines0.Name = "txtSearchMachines0";
            // 
            // txtSearchMachines
            // 
            resources.ApplyResources(this.txtSearchMachines, "txtSearchMachines");
            this.txtSearchMachines.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.txtSearchMachines.Name = "txtSearchMachines";
            // 
            // tsVirtualMachines
            // 
            resources.ApplyResources(this.tsVirtualMachines, "tsVirtualMachines");
            this.tsVirtualMachines.CausesValidation = false;
            this.tsVirtualMachines.Manager = this.bm;
            this.tsVirtualMachines.Name = "tsVirtualMachines";
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 3";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeploySelectedBulletins),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtSearchBulletins0),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkShowLatest),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBulletinRefresh)});
            this.bar3.OptionsBar.AllowDelete = true;
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.StandaloneBarDockControl = this.tsBulletins;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // btnDeploySelectedBulletins
            // 
            resources.ApplyResources(this.btnDeploySelectedBulletins, "btnDeploySelectedBulletins");
            this.btnDeploySelectedBulletins.Id = 4;
            this.btnDeploySelectedBulletins.Name = "btnDeploySelectedBulletins";
            this.btnDeploySelectedBulletins.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDeploySelectedBulletinsItemClick);
            // 
            // txtSearchBulletins0
            // 
            resources.ApplyResources(this.txtSearchBulletins0, "txtSearchBulletins0");
            this.txtSearchBulletins0.Edit = this.txtSearchBulletins;
            this.txtSearchBulletins0.Id = 14;
            this.txtSearchBulletins0.Name = "txtSearchBulletins0";
            // 
            // txtSearchBulletins
            // 
            resources.ApplyResources(this.txtSearchBulletins, "txtSearchBulletins");
            this.txtSearchBulletins.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.txtSearchBulletins.Name = "txtSearchBulletins";
            // 
            // chkShowLatest
            // 
            this.chkShowLatest.BindableChecked = true;
            resources.ApplyResources(this.chkShowLatest, "chkShowLatest");
            this.chkShowLatest.CheckBoxVisibility = DevExpress.XtraBars.CheckBoxVisibility.BeforeText;
            this.chkShowLatest.Checked = true;
            this.chkShowLatest.Id = 6;
            this.chkShowLatest.Name = "chkShowLatest";
            // 
            // btnBulletinRefresh
            // 
            resources.ApplyResources(this.btnBulletinRefresh, "btnBulletinRefresh");
            this.btnBulletinRefresh.Id = 7;
            this.btnBulletinRefresh.Name = "btnBulletinRefresh";
            this.btnBulletinRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnBulletinRefreshClick);
            // 
            // tsBulletins
            // 
            resources.ApplyResources(this.tsBulletins, "tsBulletins");
            this.tsBulletins.CausesValidation = false;
            this.tsBulletins.Manager = this.bm;
            this.tsBulletins.Name = "tsBulletins";
            // 
            // bar4
            // 
            this.bar4.BarName = "Custom 4";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeployLatestBulletins),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtSearchHosts0)});
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DisableClose = true;
            this.bar4.OptionsBar.DisableCustomization = true;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.OptionsBar.UseWholeRow = true;
            this.bar4.StandaloneBarDockControl = this.tsHosts;
            resources.ApplyResources(this.bar4, "bar4");
            // 
            // btnScan
            // 
            resources.ApplyResources(this.btnScan, "btnScan");
            this.btnScan.Id = 8;
            this.btnScan.Name = "btnScan";
            this.btnScan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnScanItemClick);
            // 
            // btnDeployLatestBulletins
            // 
            resources.ApplyResources(this.btnDeployLatestBulletins, "btnDeployLatestBulletins");
            this.btnDeployLatestBulletins.Id = 9;
            this.btnDeployLatestBulletins.Name = "btnDeployLatestBulletins";
            this.btnDeployLatestBulletins.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDeployLatestBulletinsItemClick);
            // 
            // txtSearchHosts0
            // 
            resources.ApplyResources(this.txtSearchHosts0, "txtSearchHosts0");
            this.txtSearchHosts0.Edit = this.txtSearchHosts;
            this.txtSearchHosts0.Id = 13;
            this.txtSearchHosts0.Name = "txtSearchHosts0";
            // 
            // txtSearchHosts
            // 
            resources.ApplyResources(this.txtSearchHosts, "txtSearchHosts");
            this.txtSearchHosts.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.txtSearchHosts.Name = "txtSearchHosts";
            // 
            // tsHosts
            // 
            resources.ApplyResources(this.tsHosts, "tsHosts");
            this.tsHosts.CausesValidation = false;
            this.tsHosts.Manager = this.bm;
            this.tsHosts.Name = "tsHosts";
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
            // miAddToMachineGroup
            // 
            resources.ApplyResources(this.miAddToMachineGroup, "miAddToMachineGroup");
            this.miAddToMachineGroup.Id = 16;
            this.miAddToMachineGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miVmNewMachineGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miVmTestMachines)});
            this.miAddToMachineGroup.Name = "miAddToMachineGroup";
            // 
            // miVmNewMachineGroup
            // 
            resources.ApplyResources(this.miVmNewMachineGroup, "miVmNewMachineGroup");
            this.miVmNewMachineGroup.Id = 17;
            this.miVmNewMachineGroup.Name = "miVmNewMachineGroup";
            this.miVmNewMachineGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiNewMachineGroupClick);
            // 
            // miVmTestMachines
            // 
            resources.ApplyResources(this.miVmTestMachines, "miVmTestMachines");
            this.miVmTestMachines.Id = 18;
            this.miVmTestMachines.Name = "miVmTestMachines";
            this.miVmTestMachines.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiTestMachinesClick);
            // 
            // nav
            // 
            resources.ApplyResources(this.nav, "nav");
            this.nav.Name = "nav";
            this.nav.SelectedTabPage = this.tpVMs;
            this.nav.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpVMs,
            this.tpBulletins});
            // 
            // tpVMs
            // 
            this.tpVMs.Controls.Add(this.gdVirtualMachines);
            this.tpVMs.Controls.Add(this.tsVirtualMachines);
            this.tpVMs.Name = "tpVMs";
            resources.ApplyResources(this.tpVMs, "tpVMs");
            // 
            // gdVirtualMachines
            // 
            resources.ApplyResources(this.gdVirtualMachines, "gdVirtualMachines");
            this.gdVirtualMachines.MainView = this.gvVirtualMachines;
            this.gdVirtualMachines.MenuManager = this.bm;
            this.gdVirtualMachines.Name = "gdVirtualMachines";
            this.gdVirtualMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvVirtualMachines});
            // 
            // gvVirtualMachines
            // 
            this.gvVirtualMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colParentEsx,
            this.colImageName,
            this.colHostedType,
            this.colNumberOfCpus,
            this.colMemory,
            this.colDiskSize,
            this.colOperatingSystem,
            this.colLastKnownPowerState,
            this.colIPAddress,
            this.colHostname,
            this.colToolsRunning,
            this.colToolsVersion,
            this.colInventoryPath});
            this.gvVirtualMachines.GridControl = this.gdVirtualMachines;
            this.gvVirtualMachines.Name = "gvVirtualMachines";
            this.gvVirtualMachines.OptionsView.ColumnAutoWidth = false;
            this.gvVirtualMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvVirtualMachinesCustomDrawCell);
            this.gvVirtualMachines.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.GvVirtualMachinesCustomColumnSort);
            // 
            // colParentEsx
            // 
            resources.ApplyResources(this.colParentEsx, "colParentEsx");
            this.colParentEsx.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colParentEsx.Name = "colParentEsx";
            this.colParentEsx.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colImageName
            // 
            resources.ApplyResources(this.colImageName, "colImageName");
            this.colImageName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colImageName.Name = "colImageName";
            this.colImageName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostedType
            // 
            resources.ApplyResources(this.colHostedType, "colHostedType");
            this.colHostedType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostedType.Name = "colHostedType";
            this.colHostedType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNumberOfCpus
            // 
            resources.ApplyResources(this.colNumberOfCpus, "colNumberOfCpus");
            this.colNumberOfCpus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colNumberOfCpus.Name = "colNumberOfCpus";
            this.colNumberOfCpus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMemory
            // 
            resources.ApplyResources(this.colMemory, "colMemory");
            this.colMemory.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMemory.Name = "colMemory";
            this.colMemory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDiskSize
            // 
            resources.ApplyResources(this.colDiskSize, "colDiskSize");
            this.colDiskSize.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colDiskSize.Name = "colDiskSize";
            this.colDiskSize.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colOperatingSystem
            // 
            resources.ApplyResources(this.colOperatingSystem, "colOperatingSystem");
            this.colOperatingSystem.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colOperatingSystem.Name = "colOperatingSystem";
            this.colOperatingSystem.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLastKnownPowerState
            // 
            resources.ApplyResources(this.colLastKnownPowerState, "colLastKnownPowerState");
            this.colLastKnownPowerState.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLastKnownPowerState.Name = "colLastKnownPowerState";
            this.colLastKnownPowerState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            resources.ApplyResources(this.colIPAddress, "colIPAddress");
            this.colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIPAddress.Name = "colIPAddress";
            this.colIPAddress.OptionsColumn.AllowEdit = false;
            this.colIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colHostname
            // 
            resources.ApplyResources(this.colHostname, "colHostname");
            this.colHostname.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colHostname.Name = "colHostname";
            this.colHostname.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colToolsRunning
            // 
            resources.ApplyResources(this.colToolsRunning, "colToolsRunning");
            this.colToolsRunning.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colToolsRunning.Name = "colToolsRunning";
            this.colToolsRunning.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colToolsVersion
            // 
            resources.ApplyResources(this.colToolsVersion, "colToolsVersion");
            this.colToolsVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colToolsVersion.Name = "colToolsVersion";
            this.colToolsVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colInventoryPath
            // 
            resources.ApplyResources(this.colInventoryPath, "colInventoryPath");
            this.colInventoryPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colInventoryPath.Name = "colInventoryPath";
            this.colInventoryPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // tpBulletins
            // 
            this.tpBulletins.Controls.Add(this.gdBulletins);
            this.tpBulletins.Controls.Add(this.tsBulletins);
            this.tpBulletins.Name = "tpBulletins";
            resources.ApplyResources(this.tpBulletins, "tpBulletins");
            // 
            // gdBulletins
            // 
            resources.ApplyResources(this.gdBulletins, "gdBulletins");
            this.gdBulletins.MainView = this.gvBulletins;
            this.gdBulletins.MenuManager = this.bm;
            this.gdBulletins.Name = "gdBulletins";
            this.gdBulletins.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBulletins});
            // 
            // gvBulletins
            // 
            this.gvBulletins.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colBulletinHypervisor,
            this.colBulletinName,
            this.colBulletinVendor,
            this.colBulletinReleaseDate,
            this.colBulletinCompliance,
            this.colBulletinInstalledOn,
            this.colBulletinSeverity,
            this.colBulletinCategory,
            this.colBulletinImpact,
            this.colBulletinReplacedBy,
            this.colBulletinSummary,
            this.colBulletinInstalledBy});
            this.gvBulletins.GridControl = this.gdBulletins;
            this.gvBulletins.Name = "gvBulletins";
            this.gvBulletins.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBulletinHypervisor, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBulletinReleaseDate, DevExpress.Data.ColumnSortOrder.Descending)});
            // 
            // colBulletinHypervisor
            // 
            resources.ApplyResources(this.colBulletinHypervisor, "colBulletinHypervisor");
            this.colBulletinHypervisor.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinHypervisor.Name = "colBulletinHypervisor";
            this.colBulletinHypervisor.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinName
            // 
            resources.ApplyResources(this.colBulletinName, "colBulletinName");
            this.colBulletinName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinName.Name = "colBulletinName";
            this.colBulletinName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinVendor
            // 
            resources.ApplyResources(this.colBulletinVendor, "colBulletinVendor");
            this.colBulletinVendor.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinVendor.Name = "colBulletinVendor";
            this.colBulletinVendor.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinReleaseDate
            // 
            resources.ApplyResources(this.colBulletinReleaseDate, "colBulletinReleaseDate");
            this.colBulletinReleaseDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinReleaseDate.Name = "colBulletinReleaseDate";
            this.colBulletinReleaseDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinCompliance
            // 
            resources.ApplyResources(this.colBulletinCompliance, "colBulletinCompliance");
            this.colBulletinCompliance.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinCompliance.Name = "colBulletinCompliance";
            this.colBulletinCompliance.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinInstalledOn
            // 
            resources.ApplyResources(this.colBulletinInstalledOn, "colBulletinInstalledOn");
            this.colBulletinInstalledOn.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinInstalledOn.Name = "colBulletinInstalledOn";
            this.colBulletinInstalledOn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinSeverity
            // 
            resources.ApplyResources(this.colBulletinSeverity, "colBulletinSeverity");
            this.colBulletinSeverity.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinSeverity.Name = "colBulletinSeverity";
            this.colBulletinSeverity.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinCategory
            // 
            resources.ApplyResources(this.colBulletinCategory, "colBulletinCategory");
            this.colBulletinCategory.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinCategory.Name = "colBulletinCategory";
            this.colBulletinCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinImpact
            // 
            resources.ApplyResources(this.colBulletinImpact, "colBulletinImpact");
            this.colBulletinImpact.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinImpact.Name = "colBulletinImpact";
            this.colBulletinImpact.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinReplacedBy
            // 
            resources.ApplyResources(this.colBulletinReplacedBy, "colBulletinReplacedBy");
            this.colBulletinReplacedBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinReplacedBy.Name = "colBulletinReplacedBy";
            this.colBulletinReplacedBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinSummary
            // 
            resources.ApplyResources(this.colBulletinSummary, "colBulletinSummary");
            this.colBulletinSummary.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinSummary.Name = "colBulletinSummary";
            this.colBulletinSummary.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinInstalledBy
            // 
            resources.ApplyResources(this.colBulletinInstalledBy, "colBulletinInstalledBy");
            this.colBulletinInstalledBy.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinInstalledBy.Name = "colBulletinInstalledBy";
            this.colBulletinInstalledBy.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // uxSummary
            // 
            resources.ApplyResources(this.uxSummary, "uxSummary");
            this.uxSummary.Name = "uxSummary";
            // 
            // spinnerHosts
            // 
            resources.ApplyResources(this.spinnerHosts, "spinnerHosts");
            this.spinnerHosts.Name = "spinnerHosts";
            // 
            // pnlNothing
            // 
            this.pnlNothing.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNothing.Controls.Add(this.uxNothing);
            resources.ApplyResources(this.pnlNothing, "pnlNothing");
            this.pnlNothing.Name = "pnlNothing";
            // 
            // uxNothing
            // 
            resources.ApplyResources(this.uxNothing, "uxNothing");
            this.uxNothing.Name = "uxNothing";
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(570, 417);
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            // 
            // cmBulletins
            // 
            this.cmBulletins.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeploySelectedBulletins)});
            this.cmBulletins.Manager = this.bm;
            this.cmBulletins.Name = "cmBulletins";
            // 
            // cmHosts
            // 
            this.cmHosts.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnScan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeployLatestBulletins)});
            this.cmHosts.Manager = this.bm;
            this.cmHosts.Name = "cmHosts";
            // 
            // cmVirtualMachines
            // 
            this.cmVirtualMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPowerOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPowerOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpgradeTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAddToMachineGroup, true)});
            this.cmVirtualMachines.Manager = this.bm;
            this.cmVirtualMachines.Name = "cmVirtualMachines";
            this.cmVirtualMachines.Popup += new System.EventHandler(this.CmVirtualMachinesPopup);
            this.cmVirtualMachines.BeforePopup += new System.ComponentModel.CancelEventHandler(this.CmVirtualMachinesBeforePopup);
            // 
            // VCenterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scVCenter);
            this.Controls.Add(this.uxSummary);
            this.Controls.Add(this.pnlNothing);
            this.Controls.Add(this.spinnerHosts);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "VCenterView";
            ((System.ComponentModel.ISupportInitialize)(this.scVCenter)).EndInit();
            this.scVCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdHosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchHosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nav)).EndInit();
            this.nav.ResumeLayout(false);
            this.tpVMs.ResumeLayout(false);
            this.tpVMs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdVirtualMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVirtualMachines)).EndInit();
            this.tpBulletins.ResumeLayout(false);
            this.tpBulletins.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNothing)).EndInit();
            this.pnlNothing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmBulletins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmHosts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmVirtualMachines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private VCenterSummary uxSummary;
        private MELRERO.UI.UserControls.WhiteoutSpinner spinnerHosts;
        private MELRERO.UI.UserControls.STSplitContainer scVCenter;
        private MELRERO.UI.UserControls.STPanel pnlNothing;
        private MELRERO.UI.UserControls.NoItemsMessageContainer uxNothing;
        private MELRERO.UI.UserControls.STTabControl nav;
        private DevExpress.XtraTab.XtraTabPage tpVMs;
        private DevExpress.XtraTab.XtraTabPage tpBulletins;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.StandaloneBarDockControl tsVirtualMachines;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem btnPowerOn;
        private DevExpress.XtraBars.BarButtonItem btnPowerOff;
        private DevExpress.XtraBars.BarButtonItem btnUpgradeTools;
        private DevExpress.XtraBars.StandaloneBarDockControl tsBulletins;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarButtonItem btnDeploySelectedBulletins;
        private DevExpress.XtraBars.BarCheckItem chkShowLatest;
        private DevExpress.XtraBars.BarButtonItem btnBulletinRefresh;
        private DevExpress.XtraBars.StandaloneBarDockControl tsHosts;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarButtonItem btnScan;
        private DevExpress.XtraBars.BarButtonItem btnDeployLatestBulletins;
        private DetectedHypervisorBulletinItemGrid gdBulletins;
        private MELRERO.UI.UserControls.STGridView gvBulletins;
        private MELRERO.UI.UserControls.STGridColumn colBulletinHypervisor;
        private MELRERO.UI.UserControls.STGridColumn colBulletinName;
        private MELRERO.UI.UserControls.STGridColumn colBulletinVendor;
        private MELRERO.UI.UserControls.STGridColumn colBulletinReleaseDate;
        private MELRERO.UI.UserControls.STGridColumn colBulletinCompliance;
        private MELRERO.UI.UserControls.STGridColumn colBulletinInstalledOn;
        private MELRERO.UI.UserControls.STGridColumn colBulletinSeverity;
        private MELRERO.UI.UserControls.STGridColumn colBulletinCategory;
        private MELRERO.UI.UserControls.STGridColumn colBulletinImpact;
        private MELRERO.UI.UserControls.STGridColumn colBulletinReplacedBy;
        private MELRERO.UI.UserControls.STGridColumn colBulletinSummary;
        private MELRERO.UI.UserControls.STGridColumn colBulletinInstalledBy;
        private HostSystemItemGrid gdHosts;
        private MELRERO.UI.UserControls.STGridView gvHosts;
        private MELRERO.UI.UserControls.STGridColumn colHostsName;
        private MELRERO.UI.UserControls.STGridColumn colHostsLastScanned;
        private MELRERO.UI.UserControls.STGridColumn colHostsInMaintenanceMode;
        private MELRERO.UI.UserControls.STGridColumn colHostsIPAddress;
        private MELRERO.UI.UserControls.STGridColumn colHostsCpus;
        private MELRERO.UI.UserControls.STGridColumn colHostsMemory;
        private MELRERO.UI.UserControls.STGridColumn colHostsDiskSize;
        private MELRERO.UI.UserControls.STGridColumn colHostsVersion;
        private MELRERO.Protect.Forms.MachineGroup.VirtualImageGrid gdVirtualMachines;
        private MELRERO.UI.UserControls.STGridView gvVirtualMachines;
        private MELRERO.UI.UserControls.STGridColumn colParentEsx;
        private MELRERO.UI.UserControls.STGridColumn colImageName;
        private MELRERO.UI.UserControls.STGridColumn colHostedType;
        private MELRERO.UI.UserControls.STGridColumn colNumberOfCpus;
        private MELRERO.UI.UserControls.STGridColumn colMemory;
        private MELRERO.UI.UserControls.STGridColumn colDiskSize;
        private MELRERO.UI.UserControls.STGridColumn colOperatingSystem;
        private MELRERO.UI.UserControls.STGridColumn colLastKnownPowerState;
        private MELRERO.UI.UserControls.STGridColumn colIPAddress;
        private MELRERO.UI.UserControls.STGridColumn colHostname;
        private MELRERO.UI.UserControls.STGridColumn colToolsRunning;
        private MELRERO.UI.UserControls.STGridColumn colToolsVersion;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl txtSearchMachines;
        private DevExpress.XtraBars.BarEditItem txtSearchMachines0;
        private DevExpress.XtraBars.BarEditItem txtSearchHosts0;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl txtSearchHosts;
        private DevExpress.XtraBars.BarEditItem txtSearchBulletins0;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl txtSearchBulletins;
        private DevExpress.XtraBars.PopupMenu cmBulletins;
        private DevExpress.XtraBars.PopupMenu cmHosts;
        private DevExpress.XtraBars.BarSubItem miAddToMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miVmNewMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miVmTestMachines;
        private DevExpress.XtraBars.PopupMenu cmVirtualMachines;
        private MELRERO.UI.UserControls.STGridColumn colInventoryPath;
    }
}
