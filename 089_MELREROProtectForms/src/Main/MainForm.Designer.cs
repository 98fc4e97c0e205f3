using System.Threading;
using MELRERO.Protect.Forms.Main.Charts;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.Protect.Forms.SummaryViews.Logging;
using MELRERO.UI.Controllers;

// ReSharper disable CheckNamespace

namespace MELRERO.Protect.Forms.Main
{
    partial class MainForm
    {
        private Navigator uxNavigator;
        private DevExpress.XtraBars.BarButtonItem btnHome;
        private DevExpress.XtraBars.BarButtonItem miNewAgentPolicy;
        private DevExpress.XtraBars.BarButtonItem miNewAssetScanTemplate;
        private DevExpress.XtraBars.BarButtonItem miNewDeploymentTemplate;
        private DevExpress.XtraBars.BarButtonItem miNewFavorite;
        private DevExpress.XtraBars.BarButtonItem miNewCalmeRioTemplate;
        private DevExpress.XtraBars.BarButtonItem miNewMachineGroup;
        private DevExpress.XtraBars.BarSubItem miNew;
        private DevExpress.XtraBars.BarButtonItem miNewPatchGroup;
        private DevExpress.XtraBars.BarButtonItem miNewPatchScanTemplate;
        private DevExpress.XtraBars.BarButtonItem miNewPowerStateTemplate;
        private DevExpress.XtraBars.BarButtonItem miNewServicePackGroup;
        private DevExpress.XtraBars.BarButtonItem miImportMachineGroup;
        private DevExpress.XtraBars.BarButtonItem miImportAddVirtual;
        private DevExpress.XtraBars.BarSubItem miView;
        private DevExpress.XtraBars.BarButtonItem miViewCharts;
        private DevExpress.XtraBars.BarButtonItem miViewMachines;
        private DevExpress.XtraBars.BarButtonItem miViewPatches;
        private DevExpress.XtraBars.BarButtonItem miViewCalmeRios;
        private DevExpress.XtraBars.BarButtonItem miViewEventHistory;
        private DevExpress.XtraBars.BarButtonItem miViewOperationsMonitor;
        private DevExpress.XtraBars.BarButtonItem miViewDeploymentTracker;
        private DevExpress.XtraBars.BarButtonItem miViewRefresh;
        private DevExpress.XtraBars.BarSubItem miManage;
        private DevExpress.XtraBars.BarButtonItem miManageAddressBook;
        private DevExpress.XtraBars.BarButtonItem miManageCredentials;
        private DevExpress.XtraBars.BarButtonItem miManageItems;
        private DevExpress.XtraBars.BarButtonItem miManageCalmeRios;
        private DevExpress.XtraBars.BarButtonItem miManageUserRoles;
        private DevExpress.XtraBars.BarButtonItem miManageCustomPatches;
        private DevExpress.XtraBars.BarSubItem miTools;
        private DevExpress.XtraBars.BarButtonItem miToolsEditConsoleDescription;
        private DevExpress.XtraBars.BarButtonItem miToolsConsoleAliases;
        private DevExpress.XtraBars.BarButtonItem miToolsReports;
        private DevExpress.XtraBars.BarButtonItem miToolsCustomPatch;
        private DevExpress.XtraBars.BarButtonItem miToolsConsoleScripts;
        private DevExpress.XtraBars.BarCheckItem miToolsAutoUpdate;
        private DevExpress.XtraBars.BarButtonItem miToolsOptions;
        private DevExpress.XtraBars.BarSubItem miHelp;
        private DevExpress.XtraBars.BarButtonItem miHelpEnterLicense;
        private DevExpress.XtraBars.BarButtonItem miHelpCheckForUpdates;
        private DevExpress.XtraBars.BarButtonItem miHelpRefreshFiles;
        private DevExpress.XtraBars.BarButtonItem miHelpViewTutorials;
        private DevExpress.XtraBars.BarButtonItem miHelpViewHelp;
        private DevExpress.XtraBars.BarButtonItem miHelpSubmitFeature;
        private DevExpress.XtraBars.BarButtonItem miHelpAbout;
        private DevExpress.XtraBars.BarButtonItem miManageScheduledConsoleTasks;
        private MainPanel uxMainPanel;
        private DevExpress.XtraBars.BarButtonItem miToolsScheduleReport;
        private DevExpress.XtraBars.BarButtonItem miImportWindowsPatchGroup;
        private DevExpress.XtraBars.BarButtonItem miPatchContent;
        private MELRERO.UI.UserControls.STLayoutControl pnlMainForm;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpMainForm;
        private DevExpress.XtraLayout.LayoutControlItem lcNavigator;
        private MELRERO.UI.UserControls.STPanel pnlMain;
        private DevExpress.XtraLayout.LayoutControlItem lcMain;
        private DevExpress.XtraLayout.SplitterItem navSplit;
        private DevExpress.XtraBars.BarButtonItem miNewAcConfig;
        private DevExpress.XtraBars.BarButtonItem miNewAgentlessOperation;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem miImportCves;
        private DevExpress.XtraBars.BarButtonItem miNewNixPatchScanConfiguration;
        private DevExpress.XtraBars.BarButtonItem miNewNixPatchGroup;
        private DevExpress.XtraBars.BarButtonItem miNewNixPatchDeploymentConfiguration;
        private DevExpress.XtraBars.BarButtonItem miViewApplicationControlEvents;
        private DevExpress.XtraBars.BarSubItem miWindowsPatch;
        private DevExpress.XtraBars.BarSubItem miLinuxPatch;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarSubItem miImport;
        private DevExpress.XtraBars.BarButtonItem miImportAppControlConfiguration;
        private MachineSummaryView uxMachineView;
        private DevExpress.XtraBars.ToolbarForm.ToolbarFormControl tbfc;
        private DevExpress.XtraBars.ToolbarForm.ToolbarFormManager tbfm;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarButtonItem miTest;
        private DevExpress.XtraBars.BarButtonItem miHelpContactSupport;
        private DevExpress.XtraBars.BarAndDockingController pfm;
        private DevExpress.XtraBars.BarButtonItem miMachineGroupSearch;
        private DevExpress.XtraBars.BarButtonItem miToolsACConfigurationComparison;
        private MELRERO.UI.UserControls.STFlyoutPanel fpCredentialUpdate;

        #region Caching views
        private ChartsPanel _charts;
        private EmbeddedView _currentView;
        private EventHistoryView _eventHistory;
        private HypervisorView _hypervisorView;
        private PatchScanSummaryView _patchScanView;
        private PowerStatusScanSummaryView _powerScanView;
        private ScriptResultsView _scriptResults;
        private AsyncLock _hypervisorViewGuard = new(true, true);
        private AsyncLock _scanViewGuard = new(true, true);
        private VCenterView _vCenterView;
        private AsyncLock _vcenterViewGuard = new(true, true);
        private SemaphoreSlim _viewRefreshGuard = new(1, 1);
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnHome = new DevExpress.XtraBars.BarButtonItem();
            this.miNew = new DevExpress.XtraBars.BarSubItem();
            this.miNewAgentlessOperation = new DevExpress.XtraBars.BarButtonItem();
            this.miNewMachineGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miNewAgentPolicy = new DevExpress.XtraBars.BarButtonItem();
            this.miNewFavorite = new DevExpress.XtraBars.BarButtonItem();
            this.miWindowsPatch = new DevExpress.XtraBars.BarSubItem();
            this.miNewPatchGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miNewPatchScanTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.miNewDeploymentTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.miNewServicePackGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miLinuxPatch = new DevExpress.XtraBars.BarSubItem();
            this.miNewNixPatchGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miNewNixPatchScanConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this.miNewNixPatchDeploymentConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this.miNewAcConfig = new DevExpress.XtraBars.BarButtonItem();
            this.miNewPowerStateTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.miNewAssetScanTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.miNewCalmeRioTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.miImport = new DevExpress.XtraBars.BarSubItem();
            this.miImportMachineGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miImportWindowsPatchGroup = new DevExpress.XtraBars.BarButtonItem();
            this.miImportCves = new DevExpress.XtraBars.BarButtonItem();
            this.miImportAddVirtual = new DevExpress.XtraBars.BarButtonItem();
            this.miImportAppControlConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this.miView = new DevExpress.XtraBars.BarSubItem();
            this.miViewCharts = new DevExpress.XtraBars.BarButtonItem();
            this.miViewMachines = new DevExpress.XtraBars.BarButtonItem();
            this.miViewPatches = new DevExpress.XtraBars.BarButtonItem();
            this.miViewCalmeRios = new DevExpress.XtraBars.BarButtonItem();
            this.miViewEventHistory = new DevExpress.XtraBars.BarButtonItem();
            this.miViewApplicationControlEvents = new DevExpress.XtraBars.BarButtonItem();
            this.miViewOperationsMonitor = new DevExpress.XtraBars.BarButtonItem();
            this.miViewDeploymentTracker = new DevExpress.XtraBars.BarButtonItem();
            this.miViewRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.miManage = new DevExpress.XtraBars.BarSubItem();
            this.miManageAddressBook = new DevExpress.XtraBars.BarButtonItem();
            this.miManageCredentials = new DevExpress.XtraBars.BarButtonItem();
            this.miManageItems = new DevExpress.XtraBars.BarButtonItem();
            this.miManageCalmeRios = new DevExpress.XtraBars.BarButtonItem();
            this.miManageUserRoles = new DevExpress.XtraBars.BarButtonItem();
            this.miManageCustomPatches = new DevExpress.XtraBars.BarButtonItem();
            this.miManageScheduledConsoleTasks = new DevExpress.XtraBars.BarButtonItem();
            this.miTools = new DevExpress.XtraBars.BarSubItem();
            this.miMachineGroupSearch = new DevExpress.XtraBars.BarButtonItem();
            this.miToolsEditConsoleDescription = new DevExpress.XtraBars.BarButtonItem();
            this.miToolsConsoleAliases = new DevExpress.XtraBars.BarButtonItem();
            this.miToolsReports = new DevExpress.XtraBars.BarButtonItem();
            this.miToolsScheduleReport = new DevExpress.XtraBars.BarButtonItem();
            this.miToolsCustomPatch = new DevExpress.XtraBars.BarButtonItem();
            this.miToolsConsoleScripts = new DevExpress.XtraBars.BarButtonItem();
            this.miToolsACConfigurationComparison = new DevExpress.XtraBars.BarButtonItem();
            this.miToolsAutoUpdate = new DevExpress.XtraBars.BarCheckItem();
            this.miToolsOptions = new DevExpress.XtraBars.BarButtonItem();
            this.miHelp = new DevExpress.XtraBars.BarSubItem();
            this.miHelpEnterLicense = new DevExpress.XtraBars.BarButtonItem();
            this.miHelpCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            this.miHelpRefreshFiles = new DevExpress.XtraBars.BarButtonItem();
            this.miHelpViewTutorials = new DevExpress.XtraBars.BarButtonItem();
            this.miHelpViewHelp = new DevExpress.XtraBars.BarButtonItem();
            this.miHelpSubmitFeature = new DevExpress.XtraBars.BarButtonItem();
            this.miHelpContactSupport = new DevExpress.XtraBars.BarButtonItem();
            this.miHelpAbout = new DevExpress.XtraBars.BarButtonItem();
            this.miPatchContent = new DevExpress.XtraBars.BarButtonItem();
            this.uxNavigator = new Navigator();
            this.uxMainPanel = new MainPanel();
            this.pnlMainForm = new MELRERO.UI.UserControls.STLayoutControl();
            this.pnlMain = new MELRERO.UI.UserControls.STPanel();
            this.uxMachineView = new MELRERO.Protect.Forms.SummaryViews.MachineSummaryView();
            this.grpMainForm = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcNavigator = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcMain = new DevExpress.XtraLayout.LayoutControlItem();
            this.navSplit = new DevExpress.XtraLayout.SplitterItem();
            this.fpCredentialUpdate = new MELRERO.UI.UserControls.STFlyoutPanel();
            this.tbfm = new DevExpress.XtraBars.ToolbarForm.ToolbarFormManager(this.components);
            this.pfm = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.tbfc = new DevExpress.XtraBars.ToolbarForm.ToolbarFormControl();
            this.miTest = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainForm)).BeginInit();
            this.pnlMainForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMainForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavigator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpCredentialUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbfm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pfm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbfc)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHome
            // 
            resources.ApplyResources(this.btnHome, "btnHome");
            this.btnHome.Id = 0;
            this.btnHome.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.H));
            this.btnHome.Name = "btnHome";
            this.btnHome.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // miNew
            // 
            resources.ApplyResources(this.miNew, "miNew");
            this.miNew.Id = 8;
            this.miNew.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewAgentlessOperation),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewMachineGroup, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewAgentPolicy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewFavorite),
            new DevExpress.XtraBars.LinkPersistInfo(this.miWindowsPatch, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miLinuxPatch),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewAcConfig),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewPowerStateTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewAssetScanTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewCalmeRioTemplate)});
            this.miNew.Name = "miNew";
            // 
            // miNewAgentlessOperation
            // 
            resources.ApplyResources(this.miNewAgentlessOperation, "miNewAgentlessOperation");
            this.miNewAgentlessOperation.Id = 72;
            this.miNewAgentlessOperation.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.miNewAgentlessOperation.Name = "miNewAgentlessOperation";
            // 
            // miNewMachineGroup
            // 
            resources.ApplyResources(this.miNewMachineGroup, "miNewMachineGroup");
            this.miNewMachineGroup.Id = 7;
            this.miNewMachineGroup.Name = "miNewMachineGroup";
            // 
            // miNewAgentPolicy
            // 
            resources.ApplyResources(this.miNewAgentPolicy, "miNewAgentPolicy");
            this.miNewAgentPolicy.Id = 2;
            this.miNewAgentPolicy.Name = "miNewAgentPolicy";
            // 
            // miNewFavorite
            // 
            resources.ApplyResources(this.miNewFavorite, "miNewFavorite");
            this.miNewFavorite.Id = 5;
            this.miNewFavorite.Name = "miNewFavorite";
            // 
            // miWindowsPatch
            // 
            resources.ApplyResources(this.miWindowsPatch, "miWindowsPatch");
            this.miWindowsPatch.Id = 80;
            this.miWindowsPatch.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewPatchGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewPatchScanTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewDeploymentTemplate),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewServicePackGroup)});
            this.miWindowsPatch.Name = "miWindowsPatch";
            // 
            // miNewPatchGroup
            // 
            resources.ApplyResources(this.miNewPatchGroup, "miNewPatchGroup");
            this.miNewPatchGroup.Id = 9;
            this.miNewPatchGroup.Name = "miNewPatchGroup";
            // 
            // miNewPatchScanTemplate
            // 
            resources.ApplyResources(this.miNewPatchScanTemplate, "miNewPatchScanTemplate");
            this.miNewPatchScanTemplate.Id = 10;
            this.miNewPatchScanTemplate.Name = "miNewPatchScanTemplate";
            // 
            // miNewDeploymentTemplate
            // 
            resources.ApplyResources(this.miNewDeploymentTemplate, "miNewDeploymentTemplate");
            this.miNewDeploymentTemplate.Id = 4;
            this.miNewDeploymentTemplate.Name = "miNewDeploymentTemplate";
            // 
            // miNewServicePackGroup
            // 
            resources.ApplyResources(this.miNewServicePackGroup, "miNewServicePackGroup");
            this.miNewServicePackGroup.Id = 12;
            this.miNewServicePackGroup.Name = "miNewServicePackGroup";
            // 
            // miLinuxPatch
            // 
            resources.ApplyResources(this.miLinuxPatch, "miLinuxPatch");
            this.miLinuxPatch.Id = 81;
            this.miLinuxPatch.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewNixPatchGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewNixPatchScanConfiguration),
            new DevExpress.XtraBars.LinkPersistInfo(this.miNewNixPatchDeploymentConfiguration)});
            this.miLinuxPatch.Name = "miLinuxPatch";
            // 
            // miNewNixPatchGroup
            // 
            resources.ApplyResources(this.miNewNixPatchGroup, "miNewNixPatchGroup");
            this.miNewNixPatchGroup.Id = 76;
            this.miNewNixPatchGroup.Name = "miNewNixPatchGroup";
            // 
            // miNewNixPatchScanConfiguration
            // 
            resources.ApplyResources(this.miNewNixPatchScanConfiguration, "miNewNixPatchScanConfiguration");
            this.miNewNixPatchScanConfiguration.Id = 74;
            this.miNewNixPatchScanConfiguration.Name = "miNewNixPatchScanConfiguration";
            // 
            // miNewNixPatchDeploymentConfiguration
            // 
            resources.ApplyResources(this.miNewNixPatchDeploymentConfiguration, "miNewNixPatchDeploymentConfiguration");
            this.miNewNixPatchDeploymentConfiguration.Id = 75;
            this.miNewNixPatchDeploymentConfiguration.Name = "miNewNixPatchDeploymentConfiguration";
            // 
            // miNewAcConfig
            // 
            resources.ApplyResources(this.miNewAcConfig, "miNewAcConfig");
            this.miNewAcConfig.Id = 71;
            this.miNewAcConfig.Name = "miNewAcConfig";
            // 
            // miNewPowerStateTemplate
            // 
            resources.ApplyResources(this.miNewPowerStateTemplate, "miNewPowerStateTemplate");
            this.miNewPowerStateTemplate.Id = 11;
            this.miNewPowerStateTemplate.Name = "miNewPowerStateTemplate";
            // 
            // miNewAssetScanTemplate
            // 
            resources.ApplyResources(this.miNewAssetScanTemplate, "miNewAssetScanTemplate");
            this.miNewAssetScanTemplate.Id = 3;
            this.miNewAssetScanTemplate.Name = "miNewAssetScanTemplate";
            // 
            // miNewCalmeRioTemplate
            // 
            resources.ApplyResources(this.miNewCalmeRioTemplate, "miNewCalmeRioTemplate");
            this.miNewCalmeRioTemplate.Id = 6;
            this.miNewCalmeRioTemplate.Name = "miNewCalmeRioTemplate";
            // 
            // miImport
            // 
            resources.ApplyResources(this.miImport, "miImport");
            this.miImport.Id = 82;
            this.miImport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miImportMachineGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miImportWindowsPatchGroup),
            new DevExpress.XtraBars.LinkPersistInfo(this.miImportCves),
            new DevExpress.XtraBars.LinkPersistInfo(this.miImportAddVirtual),
            new DevExpress.XtraBars.LinkPersistInfo(this.miImportAppControlConfiguration)});
            this.miImport.Name = "miImport";
            // 
            // miImportMachineGroup
            // 
            resources.ApplyResources(this.miImportMachineGroup, "miImportMachineGroup");
            this.miImportMachineGroup.Id = 13;
            this.miImportMachineGroup.Name = "miImportMachineGroup";
            // 
            // miImportWindowsPatchGroup
            // 
            resources.ApplyResources(this.miImportWindowsPatchGroup, "miImportWindowsPatchGroup");
            this.miImportWindowsPatchGroup.Id = 63;
            this.miImportWindowsPatchGroup.Name = "miImportWindowsPatchGroup";
            // 
            // miImportCves
            // 
            resources.ApplyResources(this.miImportCves, "miImportCves");
            this.miImportCves.Id = 73;
            this.miImportCves.Name = "miImportCves";
            // 
            // miImportAddVirtual
            // 
            resources.ApplyResources(this.miImportAddVirtual, "miImportAddVirtual");
            this.miImportAddVirtual.Id = 14;
            this.miImportAddVirtual.Name = "miImportAddVirtual";
            // 
            // miImportAppControlConfiguration
            // 
            resources.ApplyResources(this.miImportAppControlConfiguration, "miImportAppControlConfiguration");
            this.miImportAppControlConfiguration.Id = 83;
            this.miImportAppControlConfiguration.Name = "miImportAppControlConfiguration";
            // 
            // miView
            // 
            resources.ApplyResources(this.miView, "miView");
            this.miView.Id = 16;
            this.miView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewCharts),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewMachines),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewPatches),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewCalmeRios),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewEventHistory),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewApplicationControlEvents),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewOperationsMonitor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewDeploymentTracker),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewRefresh, true)});
            this.miView.Name = "miView";
            // 
            // miViewCharts
            // 
            resources.ApplyResources(this.miViewCharts, "miViewCharts");
            this.miViewCharts.Id = 18;
            this.miViewCharts.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.A));
            this.miViewCharts.Name = "miViewCharts";
            // 
            // miViewMachines
            // 
            resources.ApplyResources(this.miViewMachines, "miViewMachines");
            this.miViewMachines.Id = 19;
            this.miViewMachines.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.M));
            this.miViewMachines.Name = "miViewMachines";
            // 
            // miViewPatches
            // 
            resources.ApplyResources(this.miViewPatches, "miViewPatches");
            this.miViewPatches.Id = 20;
            this.miViewPatches.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.P));
            this.miViewPatches.Name = "miViewPatches";
            // 
            // miViewCalmeRios
            // 
            resources.ApplyResources(this.miViewCalmeRios, "miViewCalmeRios");
            this.miViewCalmeRios.Id = 22;
            this.miViewCalmeRios.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S));
            this.miViewCalmeRios.Name = "miViewCalmeRios";
            // 
            // miViewEventHistory
            // 
            resources.ApplyResources(this.miViewEventHistory, "miViewEventHistory");
            this.miViewEventHistory.Id = 23;
            this.miViewEventHistory.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.E));
            this.miViewEventHistory.Name = "miViewEventHistory";
            // 
            // miViewApplicationControlEvents
            // 
            resources.ApplyResources(this.miViewApplicationControlEvents, "miViewApplicationControlEvents");
            this.miViewApplicationControlEvents.Id = 78;
            this.miViewApplicationControlEvents.Name = "miViewApplicationControlEvents";
            // 
            // miViewOperationsMonitor
            // 
            resources.ApplyResources(this.miViewOperationsMonitor, "miViewOperationsMonitor");
            this.miViewOperationsMonitor.Id = 24;
            this.miViewOperationsMonitor.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F8);
            this.miViewOperationsMonitor.Name = "miViewOperationsMonitor";
            // 
            // miViewDeploymentTracker
            // 
            resources.ApplyResources(this.miViewDeploymentTracker, "miViewDeploymentTracker");
            this.miViewDeploymentTracker.Id = 25;
            this.miViewDeploymentTracker.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F9);
            this.miViewDeploymentTracker.Name = "miViewDeploymentTracker";
            // 
            // miViewRefresh
            // 
            resources.ApplyResources(this.miViewRefresh, "miViewRefresh");
            this.miViewRefresh.Id = 26;
            this.miViewRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.miViewRefresh.Name = "miViewRefresh";
            // 
            // miManage
            // 
            resources.ApplyResources(this.miManage, "miManage");
            this.miManage.Id = 28;
            this.miManage.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miManageAddressBook),
            new DevExpress.XtraBars.LinkPersistInfo(this.miManageCredentials),
            new DevExpress.XtraBars.LinkPersistInfo(this.miManageItems),
            new DevExpress.XtraBars.LinkPersistInfo(this.miManageCalmeRios),
            new DevExpress.XtraBars.LinkPersistInfo(this.miManageUserRoles),
            new DevExpress.XtraBars.LinkPersistInfo(this.miManageCustomPatches, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miManageScheduledConsoleTasks)});
            this.miManage.Name = "miManage";
            // 
            // miManageAddressBook
            // 
            resources.ApplyResources(this.miManageAddressBook, "miManageAddressBook");
            this.miManageAddressBook.Id = 29;
            this.miManageAddressBook.Name = "miManageAddressBook";
            // 
            // miManageCredentials
            // 
            resources.ApplyResources(this.miManageCredentials, "miManageCredentials");
            this.miManageCredentials.Id = 30;
            this.miManageCredentials.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C));
            this.miManageCredentials.Name = "miManageCredentials";
            // 
            // miManageItems
            // 
            resources.ApplyResources(this.miManageItems, "miManageItems");
            this.miManageItems.Id = 31;
            this.miManageItems.Name = "miManageItems";
            // 
            // miManageCalmeRios
            // 
            resources.ApplyResources(this.miManageCalmeRios, "miManageCalmeRios");
            this.miManageCalmeRios.Id = 32;
            this.miManageCalmeRios.Name = "miManageCalmeRios";
            // 
            // miManageUserRoles
            // 
            resources.ApplyResources(this.miManageUserRoles, "miManageUserRoles");
            this.miManageUserRoles.Id = 33;
            this.miManageUserRoles.Name = "miManageUserRoles";
            // 
            // miManageCustomPatches
            // 
            resources.ApplyResources(this.miManageCustomPatches, "miManageCustomPatches");
            this.miManageCustomPatches.Id = 34;
            this.miManageCustomPatches.Name = "miManageCustomPatches";
            // 
            // miManageScheduledConsoleTasks
            // 
            resources.ApplyResources(this.miManageScheduledConsoleTasks, "miManageScheduledConsoleTasks");
            this.miManageScheduledConsoleTasks.Id = 59;
            this.miManageScheduledConsoleTasks.Name = "miManageScheduledConsoleTasks";
            // 
            // miTools
            // 
            resources.ApplyResources(this.miTools, "miTools");
            this.miTools.Id = 36;
            this.miTools.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miMachineGroupSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolsEditConsoleDescription),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolsConsoleAliases),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolsReports, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miToolsScheduleReport, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolsCustomPatch, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolsConsoleScripts),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolsACConfigurationComparison, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolsAutoUpdate, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miToolsOptions, true)});
            this.miTools.Name = "miTools";
            // 
            // miMachineGroupSearch
            // 
            resources.ApplyResources(this.miMachineGroupSearch, "miMachineGroupSearch");
            this.miMachineGroupSearch.Id = 6;
            this.miMachineGroupSearch.Name = "miMachineGroupSearch";
            // 
            // miToolsEditConsoleDescription
            // 
            resources.ApplyResources(this.miToolsEditConsoleDescription, "miToolsEditConsoleDescription");
            this.miToolsEditConsoleDescription.Id = 37;
            this.miToolsEditConsoleDescription.Name = "miToolsEditConsoleDescription";
            // 
            // miToolsConsoleAliases
            // 
            resources.ApplyResources(this.miToolsConsoleAliases, "miToolsConsoleAliases");
            this.miToolsConsoleAliases.Id = 38;
            this.miToolsConsoleAliases.Name = "miToolsConsoleAliases";
            // 
            // miToolsReports
            // 
            resources.ApplyResources(this.miToolsReports, "miToolsReports");
            this.miToolsReports.Id = 39;
            this.miToolsReports.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.E));
            this.miToolsReports.Name = "miToolsReports";
            // 
            // miToolsScheduleReport
            // 
            resources.ApplyResources(this.miToolsScheduleReport, "miToolsScheduleReport");
            this.miToolsScheduleReport.Id = 60;
            this.miToolsScheduleReport.Name = "miToolsScheduleReport";
            this.miToolsScheduleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiToolsScheduleReportItemClick);
            // 
            // miToolsCustomPatch
            // 
            resources.ApplyResources(this.miToolsCustomPatch, "miToolsCustomPatch");
            this.miToolsCustomPatch.Id = 40;
            this.miToolsCustomPatch.Name = "miToolsCustomPatch";
            // 
            // miToolsConsoleScripts
            // 
            resources.ApplyResources(this.miToolsConsoleScripts, "miToolsConsoleScripts");
            this.miToolsConsoleScripts.Id = 41;
            this.miToolsConsoleScripts.Name = "miToolsConsoleScripts";
            // 
            // miToolsACConfigurationComparison
            // 
            resources.ApplyResources(this.miToolsACConfigurationComparison, "miToolsACConfigurationComparison");
            this.miToolsACConfigurationComparison.Id = 7;
            this.miToolsACConfigurationComparison.Name = "miToolsACConfigurationComparison";
            // 
            // miToolsAutoUpdate
            // 
            resources.ApplyResources(this.miToolsAutoUpdate, "miToolsAutoUpdate");
            this.miToolsAutoUpdate.Id = 42;
            this.miToolsAutoUpdate.Name = "miToolsAutoUpdate";
            // 
            // miToolsOptions
            // 
            resources.ApplyResources(this.miToolsOptions, "miToolsOptions");
            this.miToolsOptions.Id = 43;
            this.miToolsOptions.Name = "miToolsOptions";
            // 
            // miHelp
            // 
            resources.ApplyResources(this.miHelp, "miHelp");
            this.miHelp.Id = 45;
            this.miHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpEnterLicense),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpCheckForUpdates),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpRefreshFiles),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpViewTutorials, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpViewHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpSubmitFeature, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpContactSupport),
            new DevExpress.XtraBars.LinkPersistInfo(this.miHelpAbout)});
            this.miHelp.Name = "miHelp";
            // 
            // miHelpEnterLicense
            // 
            resources.ApplyResources(this.miHelpEnterLicense, "miHelpEnterLicense");
            this.miHelpEnterLicense.Id = 46;
            this.miHelpEnterLicense.Name = "miHelpEnterLicense";
            // 
            // miHelpCheckForUpdates
            // 
            resources.ApplyResources(this.miHelpCheckForUpdates, "miHelpCheckForUpdates");
            this.miHelpCheckForUpdates.Id = 49;
            this.miHelpCheckForUpdates.Name = "miHelpCheckForUpdates";
            // 
            // miHelpRefreshFiles
            // 
            resources.ApplyResources(this.miHelpRefreshFiles, "miHelpRefreshFiles");
            this.miHelpRefreshFiles.Id = 51;
            this.miHelpRefreshFiles.Name = "miHelpRefreshFiles";
            // 
            // miHelpViewTutorials
            // 
            resources.ApplyResources(this.miHelpViewTutorials, "miHelpViewTutorials");
            this.miHelpViewTutorials.Id = 53;
            this.miHelpViewTutorials.Name = "miHelpViewTutorials";
            // 
            // miHelpViewHelp
            // 
            resources.ApplyResources(this.miHelpViewHelp, "miHelpViewHelp");
            this.miHelpViewHelp.Id = 54;
            this.miHelpViewHelp.Name = "miHelpViewHelp";
            // 
            // miHelpSubmitFeature
            // 
            resources.ApplyResources(this.miHelpSubmitFeature, "miHelpSubmitFeature");
            this.miHelpSubmitFeature.Id = 56;
            this.miHelpSubmitFeature.Name = "miHelpSubmitFeature";
            // 
            // miHelpContactSupport
            // 
            resources.ApplyResources(this.miHelpContactSupport, "miHelpContactSupport");
            this.miHelpContactSupport.Id = 5;
            this.miHelpContactSupport.Name = "miHelpContactSupport";
            this.miHelpContactSupport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiHelpContactSupportItemClick);
            // 
            // miHelpAbout
            // 
            resources.ApplyResources(this.miHelpAbout, "miHelpAbout");
            this.miHelpAbout.Id = 57;
            this.miHelpAbout.Name = "miHelpAbout";
            // 
            // miPatchContent
            // 
            this.miPatchContent.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.miPatchContent, "miPatchContent");
            this.miPatchContent.Enabled = false;
            this.miPatchContent.Id = 69;
            this.miPatchContent.Name = "miPatchContent";
            this.miPatchContent.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.miPatchContent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchContentItemClick);
            // 
            // uxNavigator
            // 
            resources.ApplyResources(this.uxNavigator, "uxNavigator");
            this.uxNavigator.Name = "uxNavigator";
            // 
            // uxMainPanel
            // 
            resources.ApplyResources(this.uxMainPanel, "uxMainPanel");
            this.uxMainPanel.Name = "uxMainPanel";
            // 
            // pnlMainForm
            // 
            this.pnlMainForm.AllowCustomization = false;
            this.pnlMainForm.Controls.Add(this.pnlMain);
            this.pnlMainForm.Controls.Add(this.uxNavigator);
            resources.ApplyResources(this.pnlMainForm, "pnlMainForm");
            this.pnlMainForm.Name = "pnlMainForm";
            this.pnlMainForm.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2029, 667, 895, 803);
            this.pnlMainForm.Root = this.grpMainForm;
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.uxMainPanel);
            this.pnlMain.Controls.Add(this.uxMachineView);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // uxMachineView
            // 
            resources.ApplyResources(this.uxMachineView, "uxMachineView");
            this.uxMachineView.Name = "uxMachineView";
            // 
            // grpMainForm
            // 
            resources.ApplyResources(this.grpMainForm, "grpMainForm");
            this.grpMainForm.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpMainForm.GroupBordersVisible = false;
            this.grpMainForm.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcNavigator,
            this.lcMain,
            this.navSplit});
            this.grpMainForm.Name = "grpMainForm";
            this.grpMainForm.Size = new System.Drawing.Size(1142, 694);
            this.grpMainForm.TextVisible = false;
            // 
            // lcNavigator
            // 
            this.lcNavigator.BestFitWeight = 150;
            this.lcNavigator.Control = this.uxNavigator;
            this.lcNavigator.Location = new System.Drawing.Point(0, 0);
            this.lcNavigator.Name = "lcNavigator";
            this.lcNavigator.Size = new System.Drawing.Size(230, 694);
            this.lcNavigator.TextSize = new System.Drawing.Size(0, 0);
            this.lcNavigator.TextVisible = false;
            // 
            // lcMain
            // 
            this.lcMain.BestFitWeight = 50;
            this.lcMain.Control = this.pnlMain;
            this.lcMain.Location = new System.Drawing.Point(240, 0);
            this.lcMain.Name = "lcMain";
            this.lcMain.Size = new System.Drawing.Size(902, 694);
            this.lcMain.TextSize = new System.Drawing.Size(0, 0);
            this.lcMain.TextVisible = false;
            // 
            // navSplit
            // 
            this.navSplit.AllowHotTrack = true;
            this.navSplit.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
            this.navSplit.Location = new System.Drawing.Point(230, 0);
            this.navSplit.Name = "navSplit";
            this.navSplit.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            this.navSplit.Size = new System.Drawing.Size(10, 694);
            // 
            // fpCredentialUpdate
            // 
            this.fpCredentialUpdate.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.fpCredentialUpdate, "fpCredentialUpdate");
            this.fpCredentialUpdate.Name = "fpCredentialUpdate";
            this.fpCredentialUpdate.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.BottomBottom;
            this.fpCredentialUpdate.Options.Location = new System.Drawing.Point(150, 100);
            this.fpCredentialUpdate.OwnerControl = this;
            // 
            // tbfm
            // 
            this.tbfm.AllowCustomization = false;
            this.tbfm.AllowMoveBarOnToolbar = false;
            this.tbfm.AllowQuickCustomization = false;
            this.tbfm.Controller = this.pfm;
            this.tbfm.DockControls.Add(this.barDockControl1);
            this.tbfm.DockControls.Add(this.barDockControl2);
            this.tbfm.DockControls.Add(this.barDockControl3);
            this.tbfm.DockControls.Add(this.barDockControl4);
            this.tbfm.Form = this;
            this.tbfm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnHome,
            this.miNewAgentPolicy,
            this.miNewAssetScanTemplate,
            this.miNewDeploymentTemplate,
            this.miNewFavorite,
            this.miNewCalmeRioTemplate,
            this.miNewMachineGroup,
            this.miNew,
            this.miNewPatchGroup,
            this.miNewPatchScanTemplate,
            this.miNewPowerStateTemplate,
            this.miNewServicePackGroup,
            this.miImportMachineGroup,
            this.miImportAddVirtual,
            this.miView,
            this.miViewCharts,
            this.miViewMachines,
            this.miViewPatches,
            this.miViewCalmeRios,
            this.miViewEventHistory,
            this.miViewOperationsMonitor,
            this.miViewDeploymentTracker,
            this.miViewRefresh,
            this.miManage,
            this.miManageAddressBook,
            this.miManageCredentials,
            this.miManageItems,
            this.miManageCalmeRios,
            this.miManageUserRoles,
            this.miManageCustomPatches,
            this.miTools,
            this.miToolsEditConsoleDescription,
            this.miToolsConsoleAliases,
            this.miToolsReports,
            this.miToolsCustomPatch,
            this.miToolsConsoleScripts,
            this.miToolsAutoUpdate,
            this.miToolsOptions,
            this.miHelp,
            this.miHelpEnterLicense,
            this.miHelpCheckForUpdates,
            this.miHelpRefreshFiles,
            this.miHelpViewTutorials,
            this.miHelpViewHelp,
            this.miHelpSubmitFeature,
            this.miHelpAbout,
            this.miManageScheduledConsoleTasks,
            this.miToolsScheduleReport,
            this.miImportWindowsPatchGroup,
            this.miPatchContent,
            this.miNewAcConfig,
            this.miNewAgentlessOperation,
            this.miImportCves,
            this.miNewNixPatchScanConfiguration,
            this.miNewNixPatchDeploymentConfiguration,
            this.miNewNixPatchGroup,
            this.miViewApplicationControlEvents,
            this.miWindowsPatch,
            this.miLinuxPatch,
            this.miImport,
            this.miImportAppControlConfiguration,
            this.miHelpContactSupport,
            this.miMachineGroupSearch,
            this.miToolsACConfigurationComparison});
            this.tbfm.MaxItemId = 8;
            this.tbfm.OptionsLayout.AllowRemoveOldItems = true;
            this.tbfm.ShowFullMenus = true;
            this.tbfm.ShowFullMenusAfterDelay = false;
            // 
            // pfm
            // 
            this.pfm.PaintStyleName = "Skin";
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            this.barDockControl1.Manager = this.tbfm;
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            this.barDockControl2.Manager = this.tbfm;
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            this.barDockControl3.Manager = this.tbfm;
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            this.barDockControl4.Manager = this.tbfm;
            // 
            // bar1
            // 
            this.bar1.BarName = "Navigator";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // tbfc
            // 
            resources.ApplyResources(this.tbfc, "tbfc");
            this.tbfc.Manager = this.tbfm;
            this.tbfc.Name = "tbfc";
            this.tbfc.TabStop = false;
            this.tbfc.TitleItemLinks.Add(this.btnHome, true);
            this.tbfc.TitleItemLinks.Add(this.miNew);
            this.tbfc.TitleItemLinks.Add(this.miImport);
            this.tbfc.TitleItemLinks.Add(this.miView);
            this.tbfc.TitleItemLinks.Add(this.miManage);
            this.tbfc.TitleItemLinks.Add(this.miTools);
            this.tbfc.TitleItemLinks.Add(this.miHelp);
            this.tbfc.TitleItemLinks.Add(this.miPatchContent, true);
            this.tbfc.ToolbarForm = this;
            // 
            // miTest
            // 
            resources.ApplyResources(this.miTest, "miTest");
            this.miTest.Id = 0;
            this.miTest.Name = "miTest";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.CausesValidation = false;
            this.Controls.Add(this.fpCredentialUpdate);
            this.Controls.Add(this.pnlMainForm);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.tbfc);
            this.IconOptions.ShowIcon = false;
            this.Name = "MainForm";
            this.ShowText = false;
            this.ToolbarFormControl = this.tbfc;
            this.Resize += new System.EventHandler(this.FormResize);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainForm)).EndInit();
            this.pnlMainForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMainForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNavigator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpCredentialUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbfm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pfm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbfc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
