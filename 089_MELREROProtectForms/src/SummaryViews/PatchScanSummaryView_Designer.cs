namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed partial class PatchScanSummaryView
    {
        /// <summary>
        /// Method for the initializing the UI components for tis view.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchScanSummaryView));
            pnlMachines = new MELRERO.UI.UserControls.STSplitContainer();
            uxScanSummary = new MELRERO.Protect.Forms.SummaryViews.ScanSummaryControl();
            gdMachines = new MELRERO.Protect.Forms.MachineGrid();
            gvMachines = new MELRERO.UI.UserControls.STGridView();
            colLastScannedGroup = new MELRERO.UI.UserControls.STGridColumn();
            colDomainName = new MELRERO.UI.UserControls.STGridColumn();
            colMachineName = new MELRERO.UI.UserControls.STGridColumn();
            colMap = new MELRERO.UI.UserControls.STGridColumn();
            colIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            colNumInstalledPatches = new MELRERO.UI.UserControls.STGridColumn();
            colNumMissingPatches = new MELRERO.UI.UserControls.STGridColumn();
            colNumMissingLevels = new MELRERO.UI.UserControls.STGridColumn();
            colEndOfLifeProducts = new MELRERO.UI.UserControls.STGridColumn();
            colMachineOS = new MELRERO.UI.UserControls.STGridColumn();
            colMachineAssignedCredentialName = new MELRERO.UI.UserControls.STGridColumn();
            colLanguage = new MELRERO.UI.UserControls.STGridColumn();
            colLastScanTemplate = new MELRERO.UI.UserControls.STGridColumn();
            colCustom1 = new MELRERO.UI.UserControls.STGridColumn();
            colCustom2 = new MELRERO.UI.UserControls.STGridColumn();
            colCustom3 = new MELRERO.UI.UserControls.STGridColumn();
            colMachineCriticality = new MELRERO.UI.UserControls.STGridColumn();
            colPath = new MELRERO.UI.UserControls.STGridColumn();
            colVmName = new MELRERO.UI.UserControls.STGridColumn();
            colServerName = new MELRERO.UI.UserControls.STGridColumn();
            colOSEolDate = new MELRERO.UI.UserControls.STGridColumn();
            colAssignedGroup = new MELRERO.UI.UserControls.STGridColumn();
            searchBar = new MELRERO.Protect.Forms.SmartFilter.SearchBar();
            ttc = new DevExpress.Utils.DefaultToolTipController(components);
            patchesSpinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
            pnlDetectedPatches = new MELRERO.Protect.Forms.DetectedPatchesView();
            patchInformation = new MELRERO.Protect.Forms.SummaryViews.ScanResultPatchInformationDetails();
            spinner = new MELRERO.UI.UserControls.WhiteoutSpinner();
            topSC = new MELRERO.UI.UserControls.STSplitContainer();
            pnlBottom = new MELRERO.UI.UserControls.STLayoutControl();
            grpPatches = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcDetectedPatches = new DevExpress.XtraLayout.LayoutControlItem();
            lcPatchInformation = new DevExpress.XtraLayout.LayoutControlItem();
            splitterBottom = new DevExpress.XtraLayout.SplitterItem();
            navScanResults = new MELRERO.UI.UserControls.STTabControl();
            tpScanned = new DevExpress.XtraTab.XtraTabPage();
            tpNotScanned = new DevExpress.XtraTab.XtraTabPage();
            gdNotScanned = new MELRERO.UI.UserControls.STGrid();
            gvNotScanned = new MELRERO.UI.UserControls.STGridView();
            colNotScannedReason = new MELRERO.UI.UserControls.STGridColumn();
            colNotScannedCode = new MELRERO.UI.UserControls.STGridColumn();
            colNotScannedName = new MELRERO.UI.UserControls.STGridColumn();
            colNotScannedDomain = new MELRERO.UI.UserControls.STGridColumn();
            colNotScannedIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            colNotScannedPath = new MELRERO.UI.UserControls.STGridColumn();
            colNotScannedVmName = new MELRERO.UI.UserControls.STGridColumn();
            colNotScannedServerName = new MELRERO.UI.UserControls.STGridColumn();
            cmUnscanned = new DevExpress.XtraBars.PopupMenu(components);
            miUnscannedScanWith = new DevExpress.XtraBars.BarSubItem();
            miUnscannedSecurityPatchScan = new DevExpress.XtraBars.BarButtonItem();
            miUnscannedAllPatchesScan = new DevExpress.XtraBars.BarButtonItem();
            miUnscannedAddToMachineGroup = new DevExpress.XtraBars.BarSubItem();
            miUnscannedNewMachineGroup = new DevExpress.XtraBars.BarButtonItem();
            miUnscannedMyTestMachines = new DevExpress.XtraBars.BarButtonItem();
            miUnscannedExportSelected = new DevExpress.XtraBars.BarButtonItem();
            bm = new MELRERO.UI.UserControls.STBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            miPatchesDeploy = new DevExpress.XtraBars.BarSubItem();
            miPatchesDeploySelected = new DevExpress.XtraBars.BarButtonItem();
            miPatchesDeployAllMissing = new DevExpress.XtraBars.BarButtonItem();
            miPatchesDeployServicePack = new DevExpress.XtraBars.BarSubItem();
            miPatchesUninstallSelected = new DevExpress.XtraBars.BarButtonItem();
            miPatchesDownload = new DevExpress.XtraBars.BarButtonItem();
            miPatchesDelete = new DevExpress.XtraBars.BarButtonItem();
            miPatchesOpenBulletin = new DevExpress.XtraBars.BarButtonItem();
            miPatchesAddToPatchGroup = new DevExpress.XtraBars.BarSubItem();
            miPatchesNewPatchGroup = new DevExpress.XtraBars.BarButtonItem();
            miPatchesAddComment = new DevExpress.XtraBars.BarButtonItem();
            miPatchesExportSelected = new DevExpress.XtraBars.BarButtonItem();
            miMachinesScanWith = new DevExpress.XtraBars.BarSubItem();
            miMachinesAllPatchesScan = new DevExpress.XtraBars.BarButtonItem();
            miMachinesSecurityPatchScan = new DevExpress.XtraBars.BarButtonItem();
            miMachinesDeployAllMissing = new DevExpress.XtraBars.BarButtonItem();
            miMachinesTestPatchDeployment = new DevExpress.XtraBars.BarButtonItem();
            miMachinesConnectViaRdp = new DevExpress.XtraBars.BarButtonItem();
            miPower = new DevExpress.XtraBars.BarSubItem();
            miPowerRestart = new DevExpress.XtraBars.BarButtonItem();
            miPowerShutdown = new DevExpress.XtraBars.BarButtonItem();
            miPowerWakeOnLan = new DevExpress.XtraBars.BarButtonItem();
            miPowerStatusScan = new DevExpress.XtraBars.BarButtonItem();
            miPowerStateStandard = new DevExpress.XtraBars.BarButtonItem();
            miCalmeRios = new DevExpress.XtraBars.BarSubItem();
            miCalmeRiosOpenPrompt = new DevExpress.XtraBars.BarButtonItem();
            miCalmeRiosRunScript = new DevExpress.XtraBars.BarButtonItem();
            miAddToMachineGroup = new DevExpress.XtraBars.BarSubItem();
            miNewMachineGroup = new DevExpress.XtraBars.BarButtonItem();
            miTestMachines = new DevExpress.XtraBars.BarButtonItem();
            miMachineProperties = new DevExpress.XtraBars.BarButtonItem();
            miAgents = new DevExpress.XtraBars.BarSubItem();
            miAgentInstall = new DevExpress.XtraBars.BarSubItem();
            bsAllAgents = new DevExpress.XtraBars.BarStaticItem();
            miAgentUninstall = new DevExpress.XtraBars.BarButtonItem();
            miAssignPolicy = new DevExpress.XtraBars.BarSubItem();
            bsListeningAgents = new DevExpress.XtraBars.BarStaticItem();
            miCheckin = new DevExpress.XtraBars.BarButtonItem();
            miUpdatePatchData = new DevExpress.XtraBars.BarButtonItem();
            miUpdateAgentBinaries = new DevExpress.XtraBars.BarButtonItem();
            miClearRetryCount = new DevExpress.XtraBars.BarButtonItem();
            miRunTask = new DevExpress.XtraBars.BarSubItem();
            miMachinesExportSelected = new DevExpress.XtraBars.BarButtonItem();
            miMachineSetAutomatedEmail = new DevExpress.XtraBars.BarButtonItem();
            miMachineSelectRecipients = new DevExpress.XtraBars.BarButtonItem();
            miViewScheduledTasks = new DevExpress.XtraBars.BarButtonItem();
            miStandAlonePowerStatusScan = new DevExpress.XtraBars.BarButtonItem();
            miPatchesCreateDownloadPackage = new DevExpress.XtraBars.BarButtonItem();
            cmPatches = new DevExpress.XtraBars.PopupMenu(components);
            cmMachines = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)pnlMachines).BeginInit();
            pnlMachines.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gdMachines).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvMachines).BeginInit();
            ((System.ComponentModel.ISupportInitialize)topSC).BeginInit();
            topSC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnlBottom).BeginInit();
            pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grpPatches).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcDetectedPatches).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lcPatchInformation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterBottom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)navScanResults).BeginInit();
            navScanResults.SuspendLayout();
            tpScanned.SuspendLayout();
            tpNotScanned.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gdNotScanned).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gvNotScanned).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmUnscanned).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmPatches).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cmMachines).BeginInit();
            SuspendLayout();
            // 
            // pnlMachines
            // 
            pnlMachines.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            resources.ApplyResources(pnlMachines, "pnlMachines");
            pnlMachines.Name = "pnlMachines";
            // 
            // pnlMachines.Panel1
            // 
            pnlMachines.Panel1.Controls.Add(uxScanSummary);
            pnlMachines.Panel1.MinSize = 200;
            // 
            // pnlMachines.Panel2
            // 
            pnlMachines.Panel2.Controls.Add(gdMachines);
            pnlMachines.Panel2.Controls.Add(searchBar);
            pnlMachines.Panel2.MinSize = 50;
            resources.ApplyResources(pnlMachines.Panel2, "pnlMachines.Panel2");
            pnlMachines.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            pnlMachines.SplitterPosition = 220;
            pnlMachines.ToolTipController = ttc.DefaultController;
            // 
            // uxScanSummary
            // 
            ttc.SetAllowHtmlText(uxScanSummary, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("uxScanSummary.AllowHtmlText")));
            resources.ApplyResources(uxScanSummary, "uxScanSummary");
            uxScanSummary.Name = "uxScanSummary";
            // 
            // gdMachines
            // 
            resources.ApplyResources(gdMachines, "gdMachines");
            gdMachines.MainView = gvMachines;
            gdMachines.Name = "gdMachines";
            gdMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvMachines });
            // 
            // gvMachines
            // 
            gvMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colLastScannedGroup, colDomainName, colMachineName, colMap, colIPAddress, colNumInstalledPatches, colNumMissingPatches, colNumMissingLevels, colEndOfLifeProducts, colMachineOS, colMachineAssignedCredentialName, colLanguage, colLastScanTemplate, colCustom1, colCustom2, colCustom3, colMachineCriticality, colPath, colVmName, colServerName, colOSEolDate, colAssignedGroup });
            gvMachines.GridControl = gdMachines;
            gvMachines.Name = "gvMachines";
            gvMachines.OptionsView.ColumnAutoWidth = false;
            gvMachines.OptionsView.ShowGroupPanel = false;
            gvMachines.OptionsView.ShowIndicator = false;
            gvMachines.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colLastScannedGroup, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colDomainName, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colMachineName, DevExpress.Data.ColumnSortOrder.Ascending) });
            gvMachines.CustomDrawCell += GvMachinesCustomDrawCell;
            gvMachines.CustomColumnSort += GvMachinesCustomColumnSort;
            // 
            // colLastScannedGroup
            // 
            // 
            resources.ApplyResources(colLastScannedGroup, "colLastScannedGroup");
            colLastScannedGroup.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colLastScannedGroup.ImagePadding = 3;
            colLastScannedGroup.Name = "colLastScannedGroup";
            colLastScannedGroup.OptionsColumn.AllowEdit = false;
            colLastScannedGroup.OptionsColumn.AllowFocus = false;
            colLastScannedGroup.OptionsColumn.ReadOnly = true;
            colLastScannedGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colDomainName
            // 
            // 
            resources.ApplyResources(colDomainName, "colDomainName");
            colDomainName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colDomainName.ImagePadding = 3;
            colDomainName.MinWidth = 32;
            colDomainName.Name = "colDomainName";
            colDomainName.OptionsColumn.AllowEdit = false;
            colDomainName.OptionsColumn.AllowFocus = false;
            colDomainName.OptionsColumn.AllowShowHide = false;
            colDomainName.OptionsColumn.ReadOnly = true;
            colDomainName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineName
            // 
            // 
            resources.ApplyResources(colMachineName, "colMachineName");
            colMachineName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineName.ImagePadding = 3;
            colMachineName.MinWidth = 32;
            colMachineName.Name = "colMachineName";
            colMachineName.OptionsColumn.AllowEdit = false;
            colMachineName.OptionsColumn.AllowFocus = false;
            colMachineName.OptionsColumn.AllowShowHide = false;
            colMachineName.OptionsColumn.ReadOnly = true;
            colMachineName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMap
            // 
            // 
            resources.ApplyResources(colMap, "colMap");
            colMap.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMap.ImagePadding = 3;
            colMap.Name = "colMap";
            colMap.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colIPAddress
            // 
            // 
            resources.ApplyResources(colIPAddress, "colIPAddress");
            colIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colIPAddress.ImagePadding = 3;
            colIPAddress.Name = "colIPAddress";
            colIPAddress.OptionsColumn.AllowEdit = false;
            colIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colIPAddress.OptionsColumn.ReadOnly = true;
            colIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNumInstalledPatches
            // 
            // 
            resources.ApplyResources(colNumInstalledPatches, "colNumInstalledPatches");
            colNumInstalledPatches.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNumInstalledPatches.ImagePadding = 3;
            colNumInstalledPatches.MinWidth = 40;
            colNumInstalledPatches.Name = "colNumInstalledPatches";
            colNumInstalledPatches.OptionsColumn.AllowEdit = false;
            colNumInstalledPatches.OptionsColumn.ReadOnly = true;
            colNumInstalledPatches.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNumMissingPatches
            // 
            // 
            resources.ApplyResources(colNumMissingPatches, "colNumMissingPatches");
            colNumMissingPatches.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNumMissingPatches.ImagePadding = 3;
            colNumMissingPatches.MinWidth = 40;
            colNumMissingPatches.Name = "colNumMissingPatches";
            colNumMissingPatches.OptionsColumn.AllowEdit = false;
            colNumMissingPatches.OptionsColumn.ReadOnly = true;
            colNumMissingPatches.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNumMissingLevels
            // 
            // 
            resources.ApplyResources(colNumMissingLevels, "colNumMissingLevels");
            colNumMissingLevels.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNumMissingLevels.ImagePadding = 3;
            colNumMissingLevels.MinWidth = 40;
            colNumMissingLevels.Name = "colNumMissingLevels";
            colNumMissingLevels.OptionsColumn.AllowEdit = false;
            colNumMissingLevels.OptionsColumn.ReadOnly = true;
            colNumMissingLevels.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colEndOfLifeProducts
            // 
            // 
            resources.ApplyResources(colEndOfLifeProducts, "colEndOfLifeProducts");
            colEndOfLifeProducts.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colEndOfLifeProducts.ImagePadding = 3;
            colEndOfLifeProducts.Name = "colEndOfLifeProducts";
            colEndOfLifeProducts.OptionsColumn.AllowEdit = false;
            colEndOfLifeProducts.OptionsColumn.ReadOnly = true;
            colEndOfLifeProducts.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineOS
            // 
            // 
            resources.ApplyResources(colMachineOS, "colMachineOS");
            colMachineOS.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineOS.ImagePadding = 3;
            colMachineOS.MinWidth = 32;
            colMachineOS.Name = "colMachineOS";
            colMachineOS.OptionsColumn.AllowEdit = false;
            colMachineOS.OptionsColumn.ReadOnly = true;
            colMachineOS.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineAssignedCredentialName
            // 
            // 
            resources.ApplyResources(colMachineAssignedCredentialName, "colMachineAssignedCredentialName");
            colMachineAssignedCredentialName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineAssignedCredentialName.ImagePadding = 3;
            colMachineAssignedCredentialName.Name = "colMachineAssignedCredentialName";
            colMachineAssignedCredentialName.OptionsColumn.AllowEdit = false;
            colMachineAssignedCredentialName.OptionsColumn.ReadOnly = true;
            colMachineAssignedCredentialName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLanguage
            // 
            // 
            resources.ApplyResources(colLanguage, "colLanguage");
            colLanguage.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colLanguage.ImagePadding = 3;
            colLanguage.Name = "colLanguage";
            colLanguage.OptionsColumn.AllowEdit = false;
            colLanguage.OptionsColumn.ReadOnly = true;
            colLanguage.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLastScanTemplate
            // 
            // 
            resources.ApplyResources(colLastScanTemplate, "colLastScanTemplate");
            colLastScanTemplate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colLastScanTemplate.ImagePadding = 3;
            colLastScanTemplate.Name = "colLastScanTemplate";
            colLastScanTemplate.OptionsColumn.AllowEdit = false;
            colLastScanTemplate.OptionsColumn.ReadOnly = true;
            colLastScanTemplate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCustom1
            // 
            // 
            resources.ApplyResources(colCustom1, "colCustom1");
            colCustom1.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colCustom1.ImagePadding = 3;
            colCustom1.Name = "colCustom1";
            colCustom1.OptionsColumn.AllowEdit = false;
            colCustom1.OptionsColumn.ReadOnly = true;
            colCustom1.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCustom2
            // 
            // 
            resources.ApplyResources(colCustom2, "colCustom2");
            colCustom2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colCustom2.ImagePadding = 3;
            colCustom2.Name = "colCustom2";
            colCustom2.OptionsColumn.AllowEdit = false;
            colCustom2.OptionsColumn.ReadOnly = true;
            colCustom2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCustom3
            // 
            // 
            resources.ApplyResources(colCustom3, "colCustom3");
            colCustom3.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colCustom3.ImagePadding = 3;
            colCustom3.Name = "colCustom3";
            colCustom3.OptionsColumn.AllowEdit = false;
            colCustom3.OptionsColumn.ReadOnly = true;
            colCustom3.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineCriticality
            // 
            // 
            resources.ApplyResources(colMachineCriticality, "colMachineCriticality");
            colMachineCriticality.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineCriticality.ImagePadding = 3;
            colMachineCriticality.MinWidth = 40;
            colMachineCriticality.Name = "colMachineCriticality";
            colMachineCriticality.OptionsColumn.AllowEdit = false;
            colMachineCriticality.OptionsColumn.ReadOnly = true;
            colMachineCriticality.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPath
            // 
            // 
            resources.ApplyResources(colPath, "colPath");
            colPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPath.ImagePadding = 3;
            colPath.Name = "colPath";
            colPath.OptionsColumn.AllowEdit = false;
            colPath.OptionsColumn.ReadOnly = true;
            colPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVmName
            // 
            // 
            resources.ApplyResources(colVmName, "colVmName");
            colVmName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colVmName.ImagePadding = 3;
            colVmName.Name = "colVmName";
            colVmName.OptionsColumn.AllowEdit = false;
            colVmName.OptionsColumn.ReadOnly = true;
            colVmName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colServerName
            // 
            // 
            resources.ApplyResources(colServerName, "colServerName");
            colServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colServerName.ImagePadding = 3;
            colServerName.Name = "colServerName";
            colServerName.OptionsColumn.AllowEdit = false;
            colServerName.OptionsColumn.ReadOnly = true;
            colServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colOSEolDate
            // 
            // 
            resources.ApplyResources(colOSEolDate, "colOSEolDate");
            colOSEolDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colOSEolDate.ImagePadding = 3;
            colOSEolDate.Name = "colOSEolDate";
            colOSEolDate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAssignedGroup
            // 
            // 
            resources.ApplyResources(colAssignedGroup, "colAssignedGroup");
            colAssignedGroup.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colAssignedGroup.ImagePadding = 3;
            colAssignedGroup.Name = "colAssignedGroup";
            colAssignedGroup.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // searchBar
            // 
            ttc.SetAllowHtmlText(searchBar, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("searchBar.AllowHtmlText")));
            resources.ApplyResources(searchBar, "searchBar");
            searchBar.Name = "searchBar";
            // 
            // patchesSpinner
            // 
            ttc.SetAllowHtmlText(patchesSpinner, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("patchesSpinner.AllowHtmlText")));
            resources.ApplyResources(patchesSpinner, "patchesSpinner");
            patchesSpinner.Name = "patchesSpinner";
            // 
            // pnlDetectedPatches
            // 
            ttc.SetAllowHtmlText(pnlDetectedPatches, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("pnlDetectedPatches.AllowHtmlText")));
            resources.ApplyResources(pnlDetectedPatches, "pnlDetectedPatches");
            pnlDetectedPatches.Name = "pnlDetectedPatches";
            pnlDetectedPatches.KeyUp += TlPatchesKeyUp;
            // 
            // patchInformation
            // 
            ttc.SetAllowHtmlText(patchInformation, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("patchInformation.AllowHtmlText")));
            resources.ApplyResources(patchInformation, "patchInformation");
            patchInformation.Name = "patchInformation";
            // 
            // spinner
            // 
            ttc.SetAllowHtmlText(spinner, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("spinner.AllowHtmlText")));
            resources.ApplyResources(spinner, "spinner");
            spinner.Name = "spinner";
            // 
            // topSC
            // 
            resources.ApplyResources(topSC, "topSC");
            topSC.Horizontal = false;
            topSC.Name = "topSC";
            // 
            // topSC.Panel1
            // 
            topSC.Panel1.Controls.Add(pnlMachines);
            topSC.Panel1.MinSize = 50;
            // 
            // topSC.Panel2
            // 
            topSC.Panel2.Controls.Add(pnlBottom);
            topSC.Panel2.Controls.Add(patchesSpinner);
            topSC.Panel2.MinSize = 150;
            topSC.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            topSC.SplitterPosition = 403;
            topSC.ToolTipController = ttc.DefaultController;
            // 
            // pnlBottom
            // 
            pnlBottom.AllowCustomization = false;
            pnlBottom.Controls.Add(pnlDetectedPatches);
            pnlBottom.Controls.Add(patchInformation);
            resources.ApplyResources(pnlBottom, "pnlBottom");
            pnlBottom.Name = "pnlBottom";
            pnlBottom.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1238, 430, 250, 350);
            pnlBottom.OptionsSerialization.DiscardOldItems = true;
            pnlBottom.Root = grpPatches;
            // 
            // grpPatches
            // 
            resources.ApplyResources(grpPatches, "grpPatches");
            grpPatches.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpPatches.GroupBordersVisible = false;
            grpPatches.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcDetectedPatches, lcPatchInformation, splitterBottom });
            grpPatches.Name = "grpPatches";
            grpPatches.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpPatches.Size = new System.Drawing.Size(1532, 686);
            grpPatches.TextVisible = false;
            // 
            // lcDetectedPatches
            // 
            lcDetectedPatches.Control = pnlDetectedPatches;
            lcDetectedPatches.Location = new System.Drawing.Point(0, 0);
            lcDetectedPatches.Name = "lcDetectedPatches";
            lcDetectedPatches.Size = new System.Drawing.Size(1532, 313);
            lcDetectedPatches.TextSize = new System.Drawing.Size(0, 0);
            lcDetectedPatches.TextVisible = false;
            // 
            // lcPatchInformation
            // 
            lcPatchInformation.Control = patchInformation;
            lcPatchInformation.Location = new System.Drawing.Point(0, 323);
            lcPatchInformation.Name = "lcPatchInformation";
            lcPatchInformation.Size = new System.Drawing.Size(1532, 363);
            lcPatchInformation.TextSize = new System.Drawing.Size(0, 0);
            lcPatchInformation.TextVisible = false;
            // 
            // splitterBottom
            // 
            splitterBottom.AllowHotTrack = true;
            splitterBottom.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
            splitterBottom.Location = new System.Drawing.Point(0, 313);
            splitterBottom.Name = "splitterBottom";
            splitterBottom.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            splitterBottom.Size = new System.Drawing.Size(1532, 10);
            // 
            // navScanResults
            // 
            resources.ApplyResources(navScanResults, "navScanResults");
            navScanResults.Name = "navScanResults";
            navScanResults.SelectedTabPage = tpScanned;
            navScanResults.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { tpScanned, tpNotScanned });
            // 
            // tpScanned
            // 
            tpScanned.Controls.Add(topSC);
            tpScanned.Name = "tpScanned";
            resources.ApplyResources(tpScanned, "tpScanned");
            // 
            // tpNotScanned
            // 
            tpNotScanned.Controls.Add(gdNotScanned);
            tpNotScanned.Name = "tpNotScanned";
            resources.ApplyResources(tpNotScanned, "tpNotScanned");
            // 
            // gdNotScanned
            // 
            resources.ApplyResources(gdNotScanned, "gdNotScanned");
            gdNotScanned.MainView = gvNotScanned;
            gdNotScanned.Name = "gdNotScanned";
            gdNotScanned.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvNotScanned });
            // 
            // gvNotScanned
            // 
            gvNotScanned.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colNotScannedReason, colNotScannedCode, colNotScannedName, colNotScannedDomain, colNotScannedIPAddress, colNotScannedPath, colNotScannedVmName, colNotScannedServerName });
            gvNotScanned.GridControl = gdNotScanned;
            gvNotScanned.GroupCount = 1;
            gvNotScanned.Name = "gvNotScanned";
            gvNotScanned.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colNotScannedCode, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colNotScannedName, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colNotScannedDomain, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colNotScannedIPAddress, DevExpress.Data.ColumnSortOrder.Ascending) });
            // 
            // colNotScannedReason
            // 
            // 
            resources.ApplyResources(colNotScannedReason, "colNotScannedReason");
            colNotScannedReason.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotScannedReason.ImagePadding = 3;
            colNotScannedReason.Name = "colNotScannedReason";
            colNotScannedReason.OptionsColumn.AllowEdit = false;
            colNotScannedReason.OptionsColumn.AllowFocus = false;
            colNotScannedReason.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colNotScannedReason.OptionsColumn.ReadOnly = true;
            colNotScannedReason.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNotScannedCode
            // 
            // 
            resources.ApplyResources(colNotScannedCode, "colNotScannedCode");
            colNotScannedCode.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotScannedCode.ImagePadding = 3;
            colNotScannedCode.Name = "colNotScannedCode";
            colNotScannedCode.OptionsColumn.AllowEdit = false;
            colNotScannedCode.OptionsColumn.AllowFocus = false;
            colNotScannedCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colNotScannedCode.OptionsColumn.ReadOnly = true;
            colNotScannedCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNotScannedName
            // 
            // 
            resources.ApplyResources(colNotScannedName, "colNotScannedName");
            colNotScannedName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotScannedName.ImagePadding = 3;
            colNotScannedName.Name = "colNotScannedName";
            colNotScannedName.OptionsColumn.AllowEdit = false;
            colNotScannedName.OptionsColumn.AllowFocus = false;
            colNotScannedName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colNotScannedName.OptionsColumn.ReadOnly = true;
            colNotScannedName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNotScannedDomain
            // 
            // 
            resources.ApplyResources(colNotScannedDomain, "colNotScannedDomain");
            colNotScannedDomain.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotScannedDomain.ImagePadding = 3;
            colNotScannedDomain.Name = "colNotScannedDomain";
            colNotScannedDomain.OptionsColumn.AllowEdit = false;
            colNotScannedDomain.OptionsColumn.AllowFocus = false;
            colNotScannedDomain.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colNotScannedDomain.OptionsColumn.ReadOnly = true;
            colNotScannedDomain.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNotScannedIPAddress
            // 
            // 
            resources.ApplyResources(colNotScannedIPAddress, "colNotScannedIPAddress");
            colNotScannedIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotScannedIPAddress.ImagePadding = 3;
            colNotScannedIPAddress.Name = "colNotScannedIPAddress";
            colNotScannedIPAddress.OptionsColumn.AllowEdit = false;
            colNotScannedIPAddress.OptionsColumn.AllowFocus = false;
            colNotScannedIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colNotScannedIPAddress.OptionsColumn.ReadOnly = true;
            colNotScannedIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNotScannedPath
            // 
            // 
            resources.ApplyResources(colNotScannedPath, "colNotScannedPath");
            colNotScannedPath.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotScannedPath.ImagePadding = 3;
            colNotScannedPath.Name = "colNotScannedPath";
            colNotScannedPath.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNotScannedVmName
            // 
            // 
            resources.ApplyResources(colNotScannedVmName, "colNotScannedVmName");
            colNotScannedVmName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotScannedVmName.ImagePadding = 3;
            colNotScannedVmName.Name = "colNotScannedVmName";
            colNotScannedVmName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colNotScannedServerName
            // 
            // 
            resources.ApplyResources(colNotScannedServerName, "colNotScannedServerName");
            colNotScannedServerName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colNotScannedServerName.ImagePadding = 3;
            colNotScannedServerName.Name = "colNotScannedServerName";
            colNotScannedServerName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // cmUnscanned
            // 
            cmUnscanned.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miUnscannedScanWith), new DevExpress.XtraBars.LinkPersistInfo(miUnscannedAddToMachineGroup, true), new DevExpress.XtraBars.LinkPersistInfo(miUnscannedExportSelected, true) });
            cmUnscanned.Manager = bm;
            cmUnscanned.Name = "cmUnscanned";
            // 
            // miUnscannedScanWith
            // 
            resources.ApplyResources(miUnscannedScanWith, "miUnscannedScanWith");
            miUnscannedScanWith.Id = 1;
            miUnscannedScanWith.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miUnscannedSecurityPatchScan), new DevExpress.XtraBars.LinkPersistInfo(miUnscannedAllPatchesScan) });
            miUnscannedScanWith.Name = "miUnscannedScanWith";
            miUnscannedScanWith.GetItemData += MiUnscannedScanWithGetItemData;
            // 
            // miUnscannedSecurityPatchScan
            // 
            resources.ApplyResources(miUnscannedSecurityPatchScan, "miUnscannedSecurityPatchScan");
            miUnscannedSecurityPatchScan.Id = 2;
            miUnscannedSecurityPatchScan.Name = "miUnscannedSecurityPatchScan";
            miUnscannedSecurityPatchScan.ItemClick += MiUnscannedScanSecurityPatchClick;
            // 
            // miUnscannedAllPatchesScan
            // 
            resources.ApplyResources(miUnscannedAllPatchesScan, "miUnscannedAllPatchesScan");
            miUnscannedAllPatchesScan.Id = 3;
            miUnscannedAllPatchesScan.Name = "miUnscannedAllPatchesScan";
            miUnscannedAllPatchesScan.ItemClick += MiUnscannedScanWuPatchClick;
            // 
            // miUnscannedAddToMachineGroup
            // 
            resources.ApplyResources(miUnscannedAddToMachineGroup, "miUnscannedAddToMachineGroup");
            miUnscannedAddToMachineGroup.Id = 5;
            miUnscannedAddToMachineGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miUnscannedNewMachineGroup), new DevExpress.XtraBars.LinkPersistInfo(miUnscannedMyTestMachines) });
            miUnscannedAddToMachineGroup.Name = "miUnscannedAddToMachineGroup";
            miUnscannedAddToMachineGroup.GetItemData += MiUnscannedAddToMachineGroupGetItemData;
            // 
            // miUnscannedNewMachineGroup
            // 
            resources.ApplyResources(miUnscannedNewMachineGroup, "miUnscannedNewMachineGroup");
            miUnscannedNewMachineGroup.Id = 7;
            miUnscannedNewMachineGroup.Name = "miUnscannedNewMachineGroup";
            miUnscannedNewMachineGroup.ItemClick += MiUnscannedNewMachineGroupClick;
            // 
            // miUnscannedMyTestMachines
            // 
            resources.ApplyResources(miUnscannedMyTestMachines, "miUnscannedMyTestMachines");
            miUnscannedMyTestMachines.Id = 8;
            miUnscannedMyTestMachines.Name = "miUnscannedMyTestMachines";
            miUnscannedMyTestMachines.ItemClick += MiUnscannedTestMachinesClick;
            // 
            // miUnscannedExportSelected
            // 
            resources.ApplyResources(miUnscannedExportSelected, "miUnscannedExportSelected");
            miUnscannedExportSelected.Id = 6;
            miUnscannedExportSelected.Name = "miUnscannedExportSelected";
            miUnscannedExportSelected.ItemClick += MiUnscannedExportSelectedClick;
            // 
            // bm
            // 
            bm.DockControls.Add(barDockControlTop);
            bm.DockControls.Add(barDockControlBottom);
            bm.DockControls.Add(barDockControlLeft);
            bm.DockControls.Add(barDockControlRight);
            bm.Form = this;
            bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] { miUnscannedScanWith, miUnscannedSecurityPatchScan, miUnscannedAllPatchesScan, miUnscannedAddToMachineGroup, miUnscannedExportSelected, miUnscannedNewMachineGroup, miUnscannedMyTestMachines, miPatchesDeploy, miPatchesDeploySelected, miPatchesDeployAllMissing, miPatchesUninstallSelected, miPatchesDownload, miPatchesDelete, miPatchesOpenBulletin, miPatchesAddToPatchGroup, miPatchesNewPatchGroup, miPatchesAddComment, miPatchesExportSelected, miPatchesDeployServicePack, miMachinesScanWith, miMachinesSecurityPatchScan, miMachinesAllPatchesScan, miMachinesDeployAllMissing, miMachinesTestPatchDeployment, miMachinesConnectViaRdp, miPower, miPowerRestart, miPowerShutdown, miPowerWakeOnLan, miPowerStatusScan, miPowerStateStandard, miCalmeRios, miCalmeRiosOpenPrompt, miCalmeRiosRunScript, miAddToMachineGroup, miNewMachineGroup, miTestMachines, miMachineProperties, miAgents, miMachinesExportSelected, miMachineSetAutomatedEmail, miMachineSelectRecipients, miAgentInstall, miAgentUninstall, miAssignPolicy, miCheckin, miUpdatePatchData, miUpdateAgentBinaries, miClearRetryCount, miRunTask, miViewScheduledTasks, miStandAlonePowerStatusScan, miPatchesCreateDownloadPackage, bsAllAgents, bsListeningAgents });
            bm.MaxItemId = 58;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = bm;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = bm;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = bm;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = bm;
            // 
            // miPatchesDeploy
            // 
            resources.ApplyResources(miPatchesDeploy, "miPatchesDeploy");
            miPatchesDeploy.Id = 9;
            miPatchesDeploy.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miPatchesDeploySelected), new DevExpress.XtraBars.LinkPersistInfo(miPatchesDeployAllMissing), new DevExpress.XtraBars.LinkPersistInfo(miPatchesDeployServicePack) });
            miPatchesDeploy.Name = "miPatchesDeploy";
            // 
            // miPatchesDeploySelected
            // 
            resources.ApplyResources(miPatchesDeploySelected, "miPatchesDeploySelected");
            miPatchesDeploySelected.Id = 10;
            miPatchesDeploySelected.Name = "miPatchesDeploySelected";
            miPatchesDeploySelected.ItemClick += MiPatchesDeploySelectedClick;
            // 
            // miPatchesDeployAllMissing
            // 
            resources.ApplyResources(miPatchesDeployAllMissing, "miPatchesDeployAllMissing");
            miPatchesDeployAllMissing.Id = 11;
            miPatchesDeployAllMissing.Name = "miPatchesDeployAllMissing";
            miPatchesDeployAllMissing.ItemClick += MiPatchesDeployAllMissingClick;
            // 
            // miPatchesDeployServicePack
            // 
            resources.ApplyResources(miPatchesDeployServicePack, "miPatchesDeployServicePack");
            miPatchesDeployServicePack.Id = 22;
            miPatchesDeployServicePack.Name = "miPatchesDeployServicePack";
            // 
            // miPatchesUninstallSelected
            // 
            resources.ApplyResources(miPatchesUninstallSelected, "miPatchesUninstallSelected");
            miPatchesUninstallSelected.Id = 13;
            miPatchesUninstallSelected.Name = "miPatchesUninstallSelected";
            miPatchesUninstallSelected.ItemClick += MiPatchesUninstallSelectedClick;
            // 
            // miPatchesDownload
            // 
            resources.ApplyResources(miPatchesDownload, "miPatchesDownload");
            miPatchesDownload.Id = 14;
            miPatchesDownload.Name = "miPatchesDownload";
            miPatchesDownload.ItemClick += MiPatchesDownloadClick;
            // 
            // miPatchesDelete
            // 
            resources.ApplyResources(miPatchesDelete, "miPatchesDelete");
            miPatchesDelete.Id = 15;
            miPatchesDelete.Name = "miPatchesDelete";
            miPatchesDelete.ItemClick += MiPatchesDeleteClick;
            // 
            // miPatchesOpenBulletin
            // 
            resources.ApplyResources(miPatchesOpenBulletin, "miPatchesOpenBulletin");
            miPatchesOpenBulletin.Id = 16;
            miPatchesOpenBulletin.Name = "miPatchesOpenBulletin";
            miPatchesOpenBulletin.ItemClick += MiPatchesOpenBulletinClick;
            // 
            // miPatchesAddToPatchGroup
            // 
            resources.ApplyResources(miPatchesAddToPatchGroup, "miPatchesAddToPatchGroup");
            miPatchesAddToPatchGroup.Id = 17;
            miPatchesAddToPatchGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miPatchesNewPatchGroup) });
            miPatchesAddToPatchGroup.Name = "miPatchesAddToPatchGroup";
            miPatchesAddToPatchGroup.GetItemData += MiPatchesAddToPatchGroupGetItemData;
            // 
            // miPatchesNewPatchGroup
            // 
            resources.ApplyResources(miPatchesNewPatchGroup, "miPatchesNewPatchGroup");
            miPatchesNewPatchGroup.Id = 18;
            miPatchesNewPatchGroup.Name = "miPatchesNewPatchGroup";
            miPatchesNewPatchGroup.ItemClick += MiPatchesNewPatchGroupClick;
            // 
            // miPatchesAddComment
            // 
            resources.ApplyResources(miPatchesAddComment, "miPatchesAddComment");
            miPatchesAddComment.Id = 19;
            miPatchesAddComment.Name = "miPatchesAddComment";
            miPatchesAddComment.ItemClick += MiPatchesAddCommentClick;
            // 
            // miPatchesExportSelected
            // 
            resources.ApplyResources(miPatchesExportSelected, "miPatchesExportSelected");
            miPatchesExportSelected.Id = 20;
            miPatchesExportSelected.Name = "miPatchesExportSelected";
            miPatchesExportSelected.ItemClick += MiPatchesExportSelectedClick;
            // 
            // miMachinesScanWith
            // 
            resources.ApplyResources(miMachinesScanWith, "miMachinesScanWith");
            miMachinesScanWith.Id = 23;
            miMachinesScanWith.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miMachinesAllPatchesScan), new DevExpress.XtraBars.LinkPersistInfo(miMachinesSecurityPatchScan) });
            miMachinesScanWith.Name = "miMachinesScanWith";
            miMachinesScanWith.GetItemData += MiMachinesScanWithGetItemData;
            // 
            // miMachinesAllPatchesScan
            // 
            resources.ApplyResources(miMachinesAllPatchesScan, "miMachinesAllPatchesScan");
            miMachinesAllPatchesScan.Id = 25;
            miMachinesAllPatchesScan.Name = "miMachinesAllPatchesScan";
            miMachinesAllPatchesScan.ItemClick += MiMachinesScanAllPatchesClick;
            // 
            // miMachinesSecurityPatchScan
            // 
            resources.ApplyResources(miMachinesSecurityPatchScan, "miMachinesSecurityPatchScan");
            miMachinesSecurityPatchScan.Id = 24;
            miMachinesSecurityPatchScan.Name = "miMachinesSecurityPatchScan";
            miMachinesSecurityPatchScan.ItemClick += MiMachinesSecurityPatchClick;
            // 
            // miMachinesDeployAllMissing
            // 
            resources.ApplyResources(miMachinesDeployAllMissing, "miMachinesDeployAllMissing");
            miMachinesDeployAllMissing.Id = 26;
            miMachinesDeployAllMissing.Name = "miMachinesDeployAllMissing";
            miMachinesDeployAllMissing.ItemClick += MiPatchesDeployAllMissingClick;
            // 
            // miMachinesTestPatchDeployment
            // 
            resources.ApplyResources(miMachinesTestPatchDeployment, "miMachinesTestPatchDeployment");
            miMachinesTestPatchDeployment.Id = 27;
            miMachinesTestPatchDeployment.Name = "miMachinesTestPatchDeployment";
            miMachinesTestPatchDeployment.ItemClick += MiMachinesTestPatchDeploymentClick;
            // 
            // miMachinesConnectViaRdp
            // 
            resources.ApplyResources(miMachinesConnectViaRdp, "miMachinesConnectViaRdp");
            miMachinesConnectViaRdp.Id = 28;
            miMachinesConnectViaRdp.Name = "miMachinesConnectViaRdp";
            miMachinesConnectViaRdp.ItemClick += MiMachinesConnectViaRdpClick;
            // 
            // miPower
            // 
            resources.ApplyResources(miPower, "miPower");
            miPower.Id = 29;
            miPower.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miPowerRestart), new DevExpress.XtraBars.LinkPersistInfo(miPowerShutdown), new DevExpress.XtraBars.LinkPersistInfo(miPowerWakeOnLan), new DevExpress.XtraBars.LinkPersistInfo(miPowerStatusScan), new DevExpress.XtraBars.LinkPersistInfo(miPowerStateStandard, true) });
            miPower.Name = "miPower";
            miPower.GetItemData += MiPowerGetItemData;
            // 
            // miPowerRestart
            // 
            resources.ApplyResources(miPowerRestart, "miPowerRestart");
            miPowerRestart.Id = 30;
            miPowerRestart.Name = "miPowerRestart";
            miPowerRestart.ItemClick += MiPowerRestartClick;
            // 
            // miPowerShutdown
            // 
            resources.ApplyResources(miPowerShutdown, "miPowerShutdown");
            miPowerShutdown.Id = 31;
            miPowerShutdown.Name = "miPowerShutdown";
            miPowerShutdown.ItemClick += MiPowerShutdownClick;
            // 
            // miPowerWakeOnLan
            // 
            resources.ApplyResources(miPowerWakeOnLan, "miPowerWakeOnLan");
            miPowerWakeOnLan.Id = 32;
            miPowerWakeOnLan.Name = "miPowerWakeOnLan";
            miPowerWakeOnLan.ItemClick += MiPowerWakeOnLanClick;
            // 
            // miPowerStatusScan
            // 
            resources.ApplyResources(miPowerStatusScan, "miPowerStatusScan");
            miPowerStatusScan.Id = 33;
            miPowerStatusScan.Name = "miPowerStatusScan";
            miPowerStatusScan.ItemClick += MiPowerStatusScanClick;
            // 
            // miPowerStateStandard
            // 
            resources.ApplyResources(miPowerStateStandard, "miPowerStateStandard");
            miPowerStateStandard.Id = 34;
            miPowerStateStandard.Name = "miPowerStateStandard";
            miPowerStateStandard.ItemClick += MiPowerStateStandardClick;
            // 
            // miCalmeRios
            // 
            resources.ApplyResources(miCalmeRios, "miCalmeRios");
            miCalmeRios.Id = 35;
            miCalmeRios.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miCalmeRiosOpenPrompt), new DevExpress.XtraBars.LinkPersistInfo(miCalmeRiosRunScript) });
            miCalmeRios.Name = "miCalmeRios";
            // 
            // miCalmeRiosOpenPrompt
            // 
            resources.ApplyResources(miCalmeRiosOpenPrompt, "miCalmeRiosOpenPrompt");
            miCalmeRiosOpenPrompt.Id = 36;
            miCalmeRiosOpenPrompt.Name = "miCalmeRiosOpenPrompt";
            miCalmeRiosOpenPrompt.ItemClick += MiCalmeRiosOpenPromptClick;
            // 
            // miCalmeRiosRunScript
            // 
            resources.ApplyResources(miCalmeRiosRunScript, "miCalmeRiosRunScript");
            miCalmeRiosRunScript.Id = 37;
            miCalmeRiosRunScript.Name = "miCalmeRiosRunScript";
            miCalmeRiosRunScript.ItemClick += MiCalmeRiosRunScriptClick;
            // 
            // miAddToMachineGroup
            // 
            resources.ApplyResources(miAddToMachineGroup, "miAddToMachineGroup");
            miAddToMachineGroup.Id = 38;
            miAddToMachineGroup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miNewMachineGroup), new DevExpress.XtraBars.LinkPersistInfo(miTestMachines) });
            miAddToMachineGroup.Name = "miAddToMachineGroup";
            miAddToMachineGroup.GetItemData += MiAddToMachineGroupGetItemData;
            // 
            // miNewMachineGroup
            // 
            resources.ApplyResources(miNewMachineGroup, "miNewMachineGroup");
            miNewMachineGroup.Id = 39;
            miNewMachineGroup.Name = "miNewMachineGroup";
            miNewMachineGroup.ItemClick += MiNewMachineGroupClick;
            // 
            // miTestMachines
            // 
            resources.ApplyResources(miTestMachines, "miTestMachines");
            miTestMachines.Id = 40;
            miTestMachines.Name = "miTestMachines";
            miTestMachines.ItemClick += MiTestMachinesClick;
            // 
            // miMachineProperties
            // 
            resources.ApplyResources(miMachineProperties, "miMachineProperties");
            miMachineProperties.Id = 41;
            miMachineProperties.Name = "miMachineProperties";
            miMachineProperties.ItemClick += MiMachinePropertiesClick;
            // 
            // miAgents
            // 
            resources.ApplyResources(miAgents, "miAgents");
            miAgents.Id = 42;
            miAgents.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miAgentInstall), new DevExpress.XtraBars.LinkPersistInfo(bsAllAgents, true), new DevExpress.XtraBars.LinkPersistInfo(miAgentUninstall), new DevExpress.XtraBars.LinkPersistInfo(miAssignPolicy), new DevExpress.XtraBars.LinkPersistInfo(bsListeningAgents, true), new DevExpress.XtraBars.LinkPersistInfo(miCheckin), new DevExpress.XtraBars.LinkPersistInfo(miUpdatePatchData), new DevExpress.XtraBars.LinkPersistInfo(miUpdateAgentBinaries), new DevExpress.XtraBars.LinkPersistInfo(miClearRetryCount), new DevExpress.XtraBars.LinkPersistInfo(miRunTask) });
            miAgents.Name = "miAgents";
            miAgents.GetItemData += MiAgentsGetItemData;
            // 
            // miAgentInstall
            // 
            resources.ApplyResources(miAgentInstall, "miAgentInstall");
            miAgentInstall.Id = 46;
            miAgentInstall.Name = "miAgentInstall";
            // 
            // bsAllAgents
            // 
            resources.ApplyResources(bsAllAgents, "bsAllAgents");
            bsAllAgents.Id = 56;
            bsAllAgents.ItemInMenuAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("bsAllAgents.ItemInMenuAppearance.Normal.FontStyleDelta")));
            bsAllAgents.ItemInMenuAppearance.Normal.Options.UseFont = true;
            bsAllAgents.Name = "bsAllAgents";
            // 
            // miAgentUninstall
            // 
            resources.ApplyResources(miAgentUninstall, "miAgentUninstall");
            miAgentUninstall.Id = 47;
            miAgentUninstall.Name = "miAgentUninstall";
            miAgentUninstall.ItemClick += MiAgentUninstallClick;
            // 
            // miAssignPolicy
            // 
            resources.ApplyResources(miAssignPolicy, "miAssignPolicy");
            miAssignPolicy.Id = 48;
            miAssignPolicy.Name = "miAssignPolicy";
            // 
            // bsListeningAgents
            // 
            resources.ApplyResources(bsListeningAgents, "bsListeningAgents");
            bsListeningAgents.Id = 57;
            bsListeningAgents.ItemInMenuAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("bsListeningAgents.ItemInMenuAppearance.Normal.FontStyleDelta")));
            bsListeningAgents.ItemInMenuAppearance.Normal.Options.UseFont = true;
            bsListeningAgents.Name = "bsListeningAgents";
            // 
            // miCheckin
            // 
            resources.ApplyResources(miCheckin, "miCheckin");
            miCheckin.Id = 49;
            miCheckin.Name = "miCheckin";
            miCheckin.ItemClick += MiCheckinClick;
            // 
            // miUpdatePatchData
            // 
            resources.ApplyResources(miUpdatePatchData, "miUpdatePatchData");
            miUpdatePatchData.Id = 50;
            miUpdatePatchData.Name = "miUpdatePatchData";
            miUpdatePatchData.ItemClick += MiUpdatePatchDataClick;
            // 
            // miUpdateAgentBinaries
            // 
            resources.ApplyResources(miUpdateAgentBinaries, "miUpdateAgentBinaries");
            miUpdateAgentBinaries.Id = 51;
            miUpdateAgentBinaries.Name = "miUpdateAgentBinaries";
            miUpdateAgentBinaries.ItemClick += MiUpdateAgentBinariesClick;
            // 
            // miClearRetryCount
            // 
            resources.ApplyResources(miClearRetryCount, "miClearRetryCount");
            miClearRetryCount.Id = 52;
            miClearRetryCount.Name = "miClearRetryCount";
            miClearRetryCount.ItemClick += MiClearRetryCountClick;
            // 
            // miRunTask
            // 
            resources.ApplyResources(miRunTask, "miRunTask");
            miRunTask.Id = 53;
            miRunTask.Name = "miRunTask";
            // 
            // miMachinesExportSelected
            // 
            resources.ApplyResources(miMachinesExportSelected, "miMachinesExportSelected");
            miMachinesExportSelected.Id = 43;
            miMachinesExportSelected.Name = "miMachinesExportSelected";
            miMachinesExportSelected.ItemClick += MiMachinesExportSelectedClick;
            // 
            // miMachineSetAutomatedEmail
            // 
            resources.ApplyResources(miMachineSetAutomatedEmail, "miMachineSetAutomatedEmail");
            miMachineSetAutomatedEmail.Id = 44;
            miMachineSetAutomatedEmail.Name = "miMachineSetAutomatedEmail";
            // 
            // miMachineSelectRecipients
            // 
            resources.ApplyResources(miMachineSelectRecipients, "miMachineSelectRecipients");
            miMachineSelectRecipients.Id = 45;
            miMachineSelectRecipients.Name = "miMachineSelectRecipients";
            // 
            // miViewScheduledTasks
            // 
            resources.ApplyResources(miViewScheduledTasks, "miViewScheduledTasks");
            miViewScheduledTasks.Id = 54;
            miViewScheduledTasks.Name = "miViewScheduledTasks";
            miViewScheduledTasks.ItemClick += MiViewScheduledTasksItemClick;
            // 
            // miStandAlonePowerStatusScan
            // 
            resources.ApplyResources(miStandAlonePowerStatusScan, "miStandAlonePowerStatusScan");
            miStandAlonePowerStatusScan.Id = 61;
            miStandAlonePowerStatusScan.Name = "miStandAlonePowerStatusScan";
            miStandAlonePowerStatusScan.ItemClick += MiPowerStatusScanClick;
            // 
            // miPatchesCreateDownloadPackage
            // 
            resources.ApplyResources(miPatchesCreateDownloadPackage, "miPatchesCreateDownloadPackage");
            miPatchesCreateDownloadPackage.Id = 55;
            miPatchesCreateDownloadPackage.Name = "miPatchesCreateDownloadPackage";
            miPatchesCreateDownloadPackage.ItemClick += MiPatchesCreateDownloadPackageItemClick;
            // 
            // cmPatches
            // 
            cmPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miPatchesDeploy), new DevExpress.XtraBars.LinkPersistInfo(miPatchesUninstallSelected), new DevExpress.XtraBars.LinkPersistInfo(miPatchesDownload, true), new DevExpress.XtraBars.LinkPersistInfo(miPatchesDelete), new DevExpress.XtraBars.LinkPersistInfo(miPatchesOpenBulletin, true), new DevExpress.XtraBars.LinkPersistInfo(miPatchesAddToPatchGroup), new DevExpress.XtraBars.LinkPersistInfo(miPatchesAddComment, true), new DevExpress.XtraBars.LinkPersistInfo(miPatchesCreateDownloadPackage), new DevExpress.XtraBars.LinkPersistInfo(miPatchesExportSelected) });
            cmPatches.Manager = bm;
            cmPatches.Name = "cmPatches";
            // 
            // cmMachines
            // 
            cmMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(miMachinesScanWith), new DevExpress.XtraBars.LinkPersistInfo(miMachinesDeployAllMissing), new DevExpress.XtraBars.LinkPersistInfo(miMachinesTestPatchDeployment), new DevExpress.XtraBars.LinkPersistInfo(miMachinesConnectViaRdp), new DevExpress.XtraBars.LinkPersistInfo(miStandAlonePowerStatusScan), new DevExpress.XtraBars.LinkPersistInfo(miPower), new DevExpress.XtraBars.LinkPersistInfo(miCalmeRios), new DevExpress.XtraBars.LinkPersistInfo(miAddToMachineGroup, true), new DevExpress.XtraBars.LinkPersistInfo(miMachineProperties, true), new DevExpress.XtraBars.LinkPersistInfo(miViewScheduledTasks), new DevExpress.XtraBars.LinkPersistInfo(miAgents), new DevExpress.XtraBars.LinkPersistInfo(miMachinesExportSelected, true), new DevExpress.XtraBars.LinkPersistInfo(miMachineSetAutomatedEmail, true), new DevExpress.XtraBars.LinkPersistInfo(miMachineSelectRecipients) });
            cmMachines.Manager = bm;
            cmMachines.Name = "cmMachines";
            // 
            // $this
            // 
            ttc.SetAllowHtmlText(this, (DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText")));
            resources.ApplyResources(this, "$this");
            Controls.Add(navScanResults);
            Controls.Add(spinner);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "PatchScanSummaryView";
            ((System.ComponentModel.ISupportInitialize)pnlMachines).EndInit();
            pnlMachines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gdMachines).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvMachines).EndInit();
            ((System.ComponentModel.ISupportInitialize)topSC).EndInit();
            topSC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pnlBottom).EndInit();
            pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grpPatches).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcDetectedPatches).EndInit();
            ((System.ComponentModel.ISupportInitialize)lcPatchInformation).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterBottom).EndInit();
            ((System.ComponentModel.ISupportInitialize)navScanResults).EndInit();
            navScanResults.ResumeLayout(false);
            tpScanned.ResumeLayout(false);
            tpNotScanned.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gdNotScanned).EndInit();
            ((System.ComponentModel.ISupportInitialize)gvNotScanned).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmUnscanned).EndInit();
            ((System.ComponentModel.ISupportInitialize)bm).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmPatches).EndInit();
            ((System.ComponentModel.ISupportInitialize)cmMachines).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
