namespace AMConsole.Ribbon
{
    using UIFrame = global::UIFramework.Interfaces;

    public partial class RibbonManager : DevExpress.XtraEditors.XtraUserControl, UIFrame.IRibbonManager
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::AMConsole.Ribbon.RibbonManager));
            this.mainRibbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbiBack = new DevExpress.XtraBars.BarButtonItem();
            this.bbiForward = new DevExpress.XtraBars.BarButtonItem();
            this.bbiArchiving = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExtensionFiltering = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMessageSettings = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveRule = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddUserRule = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddGroupRule = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddDeviceRule = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddCustomRule = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddScriptedRule = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddRule = new DevExpress.XtraBars.BarButtonItem();
            this.addRulePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddProcessRule = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddCertificate = new DevExpress.XtraBars.BarButtonItem();
            this.addCertificatePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddCertFromSignedFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImportFileBasedCertStore = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveCertificate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiVerifyCertificate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDebug_GenericUI = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDebug_AomTxDebug = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDebug_ShowWholeConfigXml = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSigRescanGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddSigGroupItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRescanSigGroupItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLaunchSigWizard = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAPIAddItem = new DevExpress.XtraBars.BarButtonItem();
            this.addAPItemsPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bsiAddAccessibleItem = new DevExpress.XtraBars.BarSubItem();
            this.bbiAddAccessibleFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddAccessibleFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddAccessibleDrive = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddAccessibleSignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddAccessibleNetworkConnection = new DevExpress.XtraBars.BarButtonItem();
            this.bsiAddAccessibleWindowsStore = new DevExpress.XtraBars.BarSubItem();
            this.bbiAddAccessibleWindowsStoreAllApps = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddAccessibleWindowsStoreApp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddAccessibleWindowsStorePublisher = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAccessableGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bsiAddProhibitedItem = new DevExpress.XtraBars.BarSubItem();
            this.bbiAddProhibitedFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProhibitedFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProhibitedDrive = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProhibitedSignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProhibitedNetworkConnection = new DevExpress.XtraBars.BarButtonItem();
            this.bsiAddProhibitedWindowsStore = new DevExpress.XtraBars.BarSubItem();
            this.bbiAddProhibitedWindowsStoreAllApps = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProhibitedWindowsStoreApp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProhibitedWindowsStorePublisher = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProhibitedGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAPIRemoveItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAPIAccessTimes = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAPIAppLimits = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEdcalmeRio = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddEndpoint = new DevExpress.XtraBars.BarButtonItem();
            this.addEndpointPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddEndpointFromDeploymentGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddEndpointFromDomain = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveEndpoint = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEpaStartRecording = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEpaStopRecording = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEpaFindInstalledApps = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEpaExportDataFile = new DevExpress.XtraBars.BarButtonItem();
            this.beiDataProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.bbiExportSuperTips = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImportSuperTips = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditSuperTips = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProhibitedSignatureGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCut = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopy = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPaste = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddClientDevices = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuAddClientDevice = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddComputerIPAddress = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddComputerGroupMembership = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddOUMembership = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveClientDevice = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEpaImportDataFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiShowLoadedFiles = new DevExpress.XtraBars.BarButtonItem();
            this.bbiShowDigitalCertificates = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUndo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRedo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAuditing = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConfigurationProfiler = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiVisitWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.bbiContactSupport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRAStartLogging = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRAStopLogging = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRAImportFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRAExportFile = new DevExpress.XtraBars.BarButtonItem();
            this.bnDevEventCreator = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDeleteFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddNetworkConnectionItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditNetworkConnection = new DevExpress.XtraBars.BarButtonItem();
            this.bnDevHelpLinkEditor = new DevExpress.XtraBars.BarButtonItem();
            this.bbiScriptOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFindInstalledAppsAllEndpoints = new DevExpress.XtraBars.BarButtonItem();
            this.bbiContextSensitiveHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAbout = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditDrive = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditSignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddURMItem = new DevExpress.XtraBars.BarButtonItem();
            this.addURMPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddURMApplication = new DevExpress.XtraBars.BarButtonItem();
            this.URMAddApplicationPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddURMFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddURMFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddURMSignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddURMAppGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddURMControlPanelApplet = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSelfElevation = new DevExpress.XtraBars.BarButtonItem();
            this.SelfElevationPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddSEFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddSEFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddSESignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddSEAppGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiURMAddSystemControls = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuURMSystemControls = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddApplicationControlItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddServiceControlItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddEventLogControlItem = new DevExpress.XtraBars.BarButtonItem();
            this.bsiProcessTerminationControls = new DevExpress.XtraBars.BarSubItem();
            this.bbiProcessTerminationControlFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProcessTerminationControlFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveURMItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRescanURMSignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditURMFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditURMSignature = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.groupsAddGroup = new DevExpress.XtraBars.BarButtonItem();
            this.groupsRemoveGroup = new DevExpress.XtraBars.BarButtonItem();
            this.groupsScanAll = new DevExpress.XtraBars.BarButtonItem();
            this.groupsAddItemDropdown = new DevExpress.XtraBars.BarButtonItem();
            this.AppGroupsPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAppItemAddFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAppItemAddFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAppItemAddDrive = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAppItemAddSignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAppItemAddNetwork = new DevExpress.XtraBars.BarButtonItem();
            this.bsiAppItemAddWindowsStore = new DevExpress.XtraBars.BarSubItem();
            this.bbiAppItemAddWindowsStoreAllApps = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAppItemAddWindowsStoreApp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAppItemAddWindowsStorePublisher = new DevExpress.XtraBars.BarButtonItem();
            this.groupsRemoveItem = new DevExpress.XtraBars.BarButtonItem();
            this.groupsEditItem = new DevExpress.XtraBars.BarButtonItem();
            this.groupsRescanItem = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.groupsLaunchSigWizard = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProcess = new DevExpress.XtraBars.BarButtonItem();
            this.addProcessPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddProcessFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProcessFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProcessSignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProcessApplicationGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveProcess = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProcessRuleRescanSignature = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddUserRuleContext = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddGroupRuleContext = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddDeviceRuleContext = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddCustomRuleContext = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddScriptedRuleContext = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProcessRuleContext = new DevExpress.XtraBars.BarButtonItem();
            this.addPolicyButton = new DevExpress.XtraBars.BarButtonItem();
            this.removePolicyButton = new DevExpress.XtraBars.BarButtonItem();
            this.removeGroupActionButton = new DevExpress.XtraBars.BarButtonItem();
            this.addGroupActionButton = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddURMComponent = new DevExpress.XtraBars.BarButtonItem();
            this.URMAddComponentPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiEditURMFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddWKCPAPrinters = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddWKCPANetworkConnections = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddWKCPAAddRemovePrograms = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddURMCustomControlPanelApplet = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditURMApplet = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditActiveXControl = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddURMWebInstallation = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditURMWebInstallation = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImportActiveXTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.bnDevTemplateCreator = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.bbiPDMConnectToServer = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPDMPurge = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPDMPrint = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPDMRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddMachine = new DevExpress.XtraBars.BarButtonItem();
            this.addMachinePopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddMachineFromDeploymentGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddMachineFromDomain = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRemoveMachine = new DevExpress.XtraBars.BarButtonItem();
            this.barAddMachineFromAD = new DevExpress.XtraBars.BarButtonItem();
            this.beiMarqueeProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemMarqueeProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.beiCustomRuleMarqueeProgress = new DevExpress.XtraBars.BarEditItem();
            this.bciEnableAuditing = new DevExpress.XtraBars.BarCheckItem();
            this.beiEnableAuditing = new DevExpress.XtraBars.BarEditItem();
            this.enableAuditingRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bbiPDMHiddenApplications = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup2 = new DevExpress.XtraBars.BarButtonGroup();
            this.barButtonGroup3 = new DevExpress.XtraBars.BarButtonGroup();
            this.bbiAddURMElevatedHost = new DevExpress.XtraBars.BarButtonItem();
            this.editURMElevatedHost = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSortAscending = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSortDescending = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSort = new DevExpress.XtraBars.BarButtonItem();
            this.sortPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCustomSettings = new DevExpress.XtraBars.BarButtonItem();
            this.bbiChangeChangeTracking = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConfigurationHistory = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDeleteHistory = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportHistory = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLiveConfigurationHistory = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSplashScreen = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup4 = new DevExpress.XtraBars.BarButtonGroup();
            this.bbiEditWindowsStoreApp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSelfElevationOptions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBCAddItem = new DevExpress.XtraBars.BarButtonItem();
            this.addUrlRedirectionPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiAddUrlToRedirect = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBCRemoveItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditUrlToRedirect = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSwitchView = new DevExpress.XtraBars.BarButtonItem();
            this.statusBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.bbiEditWindowsStorePublisher = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProcessTerminationControl = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditSystemControlItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditSEItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditSESignature = new DevExpress.XtraBars.BarButtonItem();
            this.editPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.clipboardGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.generalFeaturesPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.defaultRestrictionsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.configPropertiesGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.managePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgHomeCommon = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageTracking = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rightsDiscoveryPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.applicationGroupsRibbon = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rulesPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ruleGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.deviceCustomGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.scriptedGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.processGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonImportGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ruleItemsPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.accessibleProhibitedItemsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.trustedVendorsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.importGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.userRightsPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.manageURMPolicyGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.urmGroupMembershipGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.manageURMItemsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.browserControlPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.manageBrowserControlItemsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.epaPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.epaEndpointManagementGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.epaInstalledAppsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.epaDataAcquisitionGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.epaApplicationDataGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.epaDataFileOperationsGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rulesAnalyzerPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rulesAnalyzerEndpointManagementGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rulesAnalyzerDataAcquisitionGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rulesAnalyzerDataFilesGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpDeveloper = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgDeveloper_Diagnostics = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgDeveloperSuperTips = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgDevAuditing = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.urmRibbon = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.privilegeDiscoveryResultPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.dataPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageNavigate = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.optionsPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupOptions = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.helpPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgHelpSupport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemApplicationComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemUserComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemMachineComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.addAccessibleItemPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.addProhibitedItemPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainRibbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addRulePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addCertificatePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addAPItemsPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addEndpointPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuAddClientDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addURMPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.URMAddApplicationPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelfElevationPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuURMSystemControls)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AppGroupsPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addProcessPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.URMAddComponentPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addMachinePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enableAuditingRepositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sortPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addUrlRedirectionPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemApplicationComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemUserComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMachineComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addAccessibleItemPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addProhibitedItemPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // mainRibbon
            // 
            this.mainRibbon.ExpandCollapseItem.Id = 0;
            this.mainRibbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mainRibbon.ExpandCollapseItem,
            this.mainRibbon.SearchEditItem,
            this.bbiBack,
            this.bbiForward,
            this.bbiArchiving,
            this.bbiExtensionFiltering,
            this.bbiMessageSettings,
            this.bbiRemoveRule,
            this.bbiAddUserRule,
            this.bbiAddGroupRule,
            this.bbiAddDeviceRule,
            this.bbiAddCustomRule,
            this.bbiAddScriptedRule,
            this.bbiAddRule,
            this.bbiAddCertificate,
            this.bbiRemoveCertificate,
            this.bbiVerifyCertificate,
            this.bbiAddCertFromSignedFile,
            this.bbiImportFileBasedCertStore,
            this.bbiDebug_GenericUI,
            this.bbiDebug_AomTxDebug,
            this.bbiDebug_ShowWholeConfigXml,
            this.bbiSigRescanGroup,
            this.bbiAddSigGroupItem,
            this.bbiRescanSigGroupItem,
            this.bbiLaunchSigWizard,
            this.bbiAPIAddItem,
            this.bbiAPIRemoveItem,
            this.bbiAPIAccessTimes,
            this.bbiAPIAppLimits,
            this.bsiAddAccessibleItem,
            this.bsiAddProhibitedItem,
            this.bbiAddAccessibleFile,
            this.bbiAddAccessibleFolder,
            this.bbiAddAccessibleDrive,
            this.bbiAddProhibitedFile,
            this.bbiAddProhibitedFolder,
            this.bbiAddProhibitedDrive,
            this.bbiEdcalmeRio,
            this.bbiAddEndpoint,
            this.bbiRemoveEndpoint,
            this.bbiEpaStartRecording,
            this.bbiEpaStopRecording,
            this.bbiEpaFindInstalledApps,
            this.bbiEpaExportDataFile,
            this.beiDataProgress,
            this.bbiExportSuperTips,
            this.bbiImportSuperTips,
            this.bbiEditSuperTips,
            this.bbiAddAccessibleSignature,
            this.bbiAddProhibitedSignature,
            this.bbiAddProhibitedSignatureGroup,
            this.bbiCut,
            this.bbiCopy,
            this.bbiPaste,
            this.bbiAddClientDevices,
            this.bbiRemoveClientDevice,
            this.bbiEpaImportDataFile,
            this.bbiShowLoadedFiles,
            this.bbiShowDigitalCertificates,
            this.bbiUndo,
            this.bbiRedo,
            this.bbiAuditing,
            this.bbiConfigurationProfiler,
            this.bbiHelp,
            this.bbiVisitWebsite,
            this.bbiContactSupport,
            this.bbiRAStartLogging,
            this.bbiRAStopLogging,
            this.bbiRAImportFile,
            this.bbiRAExportFile,
            this.bnDevEventCreator,
            this.bbiDeleteFile,
            this.bbiAddNetworkConnectionItem,
            this.bbiAddAccessibleNetworkConnection,
            this.bbiAddProhibitedNetworkConnection,
            this.bbiEditNetworkConnection,
            this.bbiAddEndpointFromDomain,
            this.bbiAddEndpointFromDeploymentGroup,
            this.bnDevHelpLinkEditor,
            this.bbiScriptOptions,
            this.bbiFindInstalledAppsAllEndpoints,
            this.bbiContextSensitiveHelp,
            this.bbiAbout,
            this.bbiEditFile,
            this.bbiEditFolder,
            this.bbiEditDrive,
            this.bbiEditSignature,
            this.bbiAddURMItem,
            this.bbiAddURMFile,
            this.bbiAddURMSignature,
            this.bbiAddSEFile,
            this.bbiAddSESignature,
            this.bbiRemoveURMItem,
            this.bbiRescanURMSignature,
            this.bbiEditURMFile,
            this.bbiEditURMSignature,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.groupsAddGroup,
            this.groupsRemoveGroup,
            this.groupsScanAll,
            this.groupsAddItemDropdown,
            this.groupsRemoveItem,
            this.groupsEditItem,
            this.groupsRescanItem,
            this.barSubItem1,
            this.bbiAppItemAddFile,
            this.bbiAppItemAddFolder,
            this.bbiAppItemAddDrive,
            this.bbiAppItemAddSignature,
            this.bbiAppItemAddNetwork,
            this.groupsLaunchSigWizard,
            this.bbiAddProcess,
            this.bbiAddProcessFile,
            this.bbiAddProcessSignature,
            this.bbiRemoveProcess,
            this.bbiAddProcessRule,
            this.bbiProcessRuleRescanSignature,
            this.bbiAccessableGroup,
            this.bbiProhibitedGroup,
            this.bbiAddUserRuleContext,
            this.bbiAddGroupRuleContext,
            this.bbiAddDeviceRuleContext,
            this.bbiAddCustomRuleContext,
            this.bbiAddScriptedRuleContext,
            this.bbiAddProcessRuleContext,
            this.addPolicyButton,
            this.removePolicyButton,
            this.removeGroupActionButton,
            this.addGroupActionButton,
            this.bbiAddURMFolder,
            this.bbiAddURMAppGroup,
            this.bbiAddSEFolder,
            this.bbiAddSEAppGroup,
            this.bbiAddURMApplication,
            this.bbiAddURMComponent,
            this.bbiEditURMFolder,
            this.bbiAddURMControlPanelApplet,
            this.bbiAddWKCPAPrinters,
            this.bbiAddWKCPANetworkConnections,
            this.bbiAddWKCPAAddRemovePrograms,
            this.bbiAddURMCustomControlPanelApplet,
            this.bbiEditURMApplet,
            this.bbiEditActiveXControl,
            this.bbiAddURMWebInstallation,
            this.bbiEditURMWebInstallation,
            this.bbiImportActiveXTemplate,
            this.bnDevTemplateCreator,
            this.bbiSelfElevation,
            this.barSubItem2,
            this.bbiPDMConnectToServer,
            this.bbiPDMPurge,
            this.bbiPDMPrint,
            this.bbiPDMRefresh,
            this.bbiAddMachine,
            this.bbiRemoveMachine,
            this.bbiAddMachineFromDeploymentGroup,
            this.bbiAddMachineFromDomain,
            this.barAddMachineFromAD,
            this.beiMarqueeProgress,
            this.beiCustomRuleMarqueeProgress,
            this.bciEnableAuditing,
            this.beiEnableAuditing,
            this.bbiPDMHiddenApplications,
            this.barButtonGroup1,
            this.barButtonGroup2,
            this.barButtonGroup3,
            this.bbiAddURMElevatedHost,
            this.editURMElevatedHost,
            this.bbiSortAscending,
            this.bbiSortDescending,
            this.bbiSort,
            this.bbiExpandAll,
            this.bbiCollapseAll,
            this.bbiCustomSettings,
            this.bbiChangeChangeTracking,
            this.bbiConfigurationHistory,
            this.bbiDeleteHistory,
            this.bbiExportHistory,
            this.bbiLiveConfigurationHistory,
            this.bbiSplashScreen,
            this.bbiAddApplicationControlItem,
            this.barButtonItem6,
            this.barButtonItem7,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barButtonGroup4,
            this.bbiAddServiceControlItem,
            this.bbiAddEventLogControlItem,
            this.bbiURMAddSystemControls,
            this.bbiAddComputerIPAddress,
            this.bbiAddOUMembership,
            this.bbiAddComputerGroupMembership,
            this.bbiAddAccessibleWindowsStoreApp,
            this.bbiEditWindowsStoreApp,
            this.bbiAddProhibitedWindowsStoreApp,
            this.bbiAppItemAddWindowsStoreApp,
            this.bbiSelfElevationOptions,
            this.bbiBCAddItem,
            this.bbiBCRemoveItem,
            this.bbiAddUrlToRedirect,
            this.bbiEditUrlToRedirect,
            this.bbiSwitchView,
            this.statusBarStaticItem,
            this.bbiAddProhibitedWindowsStorePublisher,
            this.bbiAddAccessibleWindowsStorePublisher,
            this.bbiAppItemAddWindowsStorePublisher,
            this.bbiEditWindowsStorePublisher,
            this.bsiAddAccessibleWindowsStore,
            this.bsiAddProhibitedWindowsStore,
            this.bsiAppItemAddWindowsStore,
            this.bbiAddAccessibleWindowsStoreAllApps,
            this.bbiAddProhibitedWindowsStoreAllApps,
            this.bbiAppItemAddWindowsStoreAllApps,
            this.bbiAddProcessTerminationControl,
            this.bbiProcessTerminationControlFile,
            this.bbiProcessTerminationControlFolder,
            this.bsiProcessTerminationControls,
            this.bbiEditSystemControlItem,
            this.bbiEditSEItem,
            this.bbiEditSESignature,
            this.bbiAddProcessApplicationGroup,
            this.bbiAddProcessFolder});
            resources.ApplyResources(this.mainRibbon, "mainRibbon");
            this.mainRibbon.MaxItemId = 311;
            this.mainRibbon.Name = "mainRibbon";
            this.mainRibbon.PageHeaderItemLinks.Add(this.bbiContextSensitiveHelp);
            this.mainRibbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.editPage,
            this.generalFeaturesPage,
            this.managePage,
            this.applicationGroupsRibbon,
            this.rulesPage,
            this.ruleItemsPage,
            this.userRightsPage,
            this.browserControlPage,
            this.epaPage,
            this.rulesAnalyzerPage,
            this.rpDeveloper,
            this.urmRibbon,
            this.privilegeDiscoveryResultPage,
            this.optionsPage,
            this.helpPage});
            this.mainRibbon.QuickToolbarItemLinks.Add(this.bbiUndo);
            this.mainRibbon.QuickToolbarItemLinks.Add(this.bbiRedo);
            this.mainRibbon.QuickToolbarItemLinks.Add(this.bbiBack);
            this.mainRibbon.QuickToolbarItemLinks.Add(this.bbiForward);
            this.mainRibbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemApplicationComboBox,
            this.repositoryItemUserComboBox,
            this.repositoryItemMachineComboBox,
            this.repositoryItemMarqueeProgressBar1,
            this.enableAuditingRepositoryItemCheckEdit});
            this.mainRibbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.mainRibbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.mainRibbon.ShowToolbarCustomizeItem = false;
            this.mainRibbon.StatusBar = this.ribbonStatusBar;
            this.mainRibbon.Toolbar.ShowCustomizeItem = false;
            this.mainRibbon.ShowCustomizationMenu += new DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventHandler(this.mainRibbon_ShowCustomizationMenu);
            // 
            // bbiBack
            // 
            resources.ApplyResources(this.bbiBack, "bbiBack");
            this.bbiBack.Id = 1;
            this.bbiBack.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.arrow_left_16_inactive;
            this.bbiBack.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.arrow_left_32_inactive;
            this.bbiBack.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_arrow_left_16;
            this.bbiBack.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_arrow_left_32;
            this.bbiBack.Name = "bbiBack";
            // 
            // bbiForward
            // 
            resources.ApplyResources(this.bbiForward, "bbiForward");
            this.bbiForward.Id = 2;
            this.bbiForward.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.arrow_right_16_inactive;
            this.bbiForward.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.arrow_right_32_inactive;
            this.bbiForward.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_arrow_right_16;
            this.bbiForward.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_arrow_right_32;
            this.bbiForward.Name = "bbiForward";
            // 
            // bbiArchiving
            // 
            resources.ApplyResources(this.bbiArchiving, "bbiArchiving");
            this.bbiArchiving.Id = 15;
            this.bbiArchiving.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.archiving_16_inactive;
            this.bbiArchiving.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.archiving_32_inactive;
            this.bbiArchiving.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_archiving_16;
            this.bbiArchiving.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_archiving_32;
            this.bbiArchiving.Name = "bbiArchiving";
            // 
            // bbiExtensionFiltering
            // 
            resources.ApplyResources(this.bbiExtensionFiltering, "bbiExtensionFiltering");
            this.bbiExtensionFiltering.Id = 18;
            this.bbiExtensionFiltering.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.extension_filtering_16_inactive;
            this.bbiExtensionFiltering.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.extension_filtering_32_inactive;
            this.bbiExtensionFiltering.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_extension_filtering_16;
            this.bbiExtensionFiltering.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_extension_filtering_32;
            this.bbiExtensionFiltering.Name = "bbiExtensionFiltering";
            // 
            // bbiMessageSettings
            // 
            resources.ApplyResources(this.bbiMessageSettings, "bbiMessageSettings");
            this.bbiMessageSettings.Id = 19;
            this.bbiMessageSettings.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.message_settings_16_inactive;
            this.bbiMessageSettings.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.message_settings_32_inactive;
            this.bbiMessageSettings.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_message_settings_16;
            this.bbiMessageSettings.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_message_settings_32;
            this.bbiMessageSettings.Name = "bbiMessageSettings";
            // 
            // bbiRemoveRule
            // 
            resources.ApplyResources(this.bbiRemoveRule, "bbiRemoveRule");
            this.bbiRemoveRule.Id = 25;
            this.bbiRemoveRule.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.remove_rule_16_inactive;
            this.bbiRemoveRule.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.remove_rule_32_inactive;
            this.bbiRemoveRule.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_remove_rule_16;
            this.bbiRemoveRule.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_remove_rule_32;
            this.bbiRemoveRule.Name = "bbiRemoveRule";
            // 
            // bbiAddUserRule
            // 
            resources.ApplyResources(this.bbiAddUserRule, "bbiAddUserRule");
            this.bbiAddUserRule.Id = 26;
            this.bbiAddUserRule.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.add_user_rule_16_inactive;
            this.bbiAddUserRule.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_user_rule_16;
            this.bbiAddUserRule.Name = "bbiAddUserRule";
            // 
            // bbiAddGroupRule
            // 
            resources.ApplyResources(this.bbiAddGroupRule, "bbiAddGroupRule");
            this.bbiAddGroupRule.Id = 27;
            this.bbiAddGroupRule.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.add_group_rule_16_inactive;
            this.bbiAddGroupRule.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_group_rule_16;
            this.bbiAddGroupRule.Name = "bbiAddGroupRule";
            // 
            // bbiAddDeviceRule
            // 
            resources.ApplyResources(this.bbiAddDeviceRule, "bbiAddDeviceRule");
            this.bbiAddDeviceRule.Id = 28;
            this.bbiAddDeviceRule.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.add_device_rule_16_inactive;
            this.bbiAddDeviceRule.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_device_rule_16;
            this.bbiAddDeviceRule.Name = "bbiAddDeviceRule";
            // 
            // bbiAddCustomRule
            // 
            resources.ApplyResources(this.bbiAddCustomRule, "bbiAddCustomRule");
            this.bbiAddCustomRule.Id = 29;
            this.bbiAddCustomRule.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.add_custom_rule_16_inactive;
            this.bbiAddCustomRule.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_custom_rule_16;
            this.bbiAddCustomRule.Name = "bbiAddCustomRule";
            // 
            // bbiAddScriptedRule
            // 
            resources.ApplyResources(this.bbiAddScriptedRule, "bbiAddScriptedRule");
            this.bbiAddScriptedRule.Id = 30;
            this.bbiAddScriptedRule.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.add_script_rule_16_inactive;
            this.bbiAddScriptedRule.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_script_rule_16;
            this.bbiAddScriptedRule.Name = "bbiAddScriptedRule";
            // 
            // bbiAddRule
            // 
            this.bbiAddRule.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiAddRule, "bbiAddRule");
            this.bbiAddRule.DropDownControl = this.addRulePopupMenu;
            this.bbiAddRule.Id = 31;
            this.bbiAddRule.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.add_rule_16_inactive;
            this.bbiAddRule.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.add_rule_32_inactive;
            this.bbiAddRule.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_rule_16;
            this.bbiAddRule.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_add_rule_32;
            this.bbiAddRule.Name = "bbiAddRule";
            // 
            // addRulePopupMenu
            // 
            this.addRulePopupMenu.ItemLinks.Add(this.bbiAddGroupRule);
            this.addRulePopupMenu.ItemLinks.Add(this.bbiAddUserRule);
            this.addRulePopupMenu.ItemLinks.Add(this.bbiAddDeviceRule);
            this.addRulePopupMenu.ItemLinks.Add(this.bbiAddCustomRule);
            this.addRulePopupMenu.ItemLinks.Add(this.bbiAddScriptedRule);
            this.addRulePopupMenu.ItemLinks.Add(this.bbiAddProcessRule);
            this.addRulePopupMenu.Name = "addRulePopupMenu";
            this.addRulePopupMenu.Ribbon = this.mainRibbon;
            // 
            // bbiAddProcessRule
            // 
            resources.ApplyResources(this.bbiAddProcessRule, "bbiAddProcessRule");
            this.bbiAddProcessRule.Id = 177;
            this.bbiAddProcessRule.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.add_process_rule_16_inactive;
            this.bbiAddProcessRule.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_process_rule_16;
            this.bbiAddProcessRule.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_IndividualProcess_32;
            this.bbiAddProcessRule.Name = "bbiAddProcessRule";
            // 
            // bbiAddCertificate
            // 
            this.bbiAddCertificate.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiAddCertificate, "bbiAddCertificate");
            this.bbiAddCertificate.DropDownControl = this.addCertificatePopupMenu;
            this.bbiAddCertificate.Id = 36;
            this.bbiAddCertificate.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.add_trusted_vendor_16_inactive;
            this.bbiAddCertificate.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.add_trusted_vendor_32_inactive;
            this.bbiAddCertificate.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_trusted_vendor_16;
            this.bbiAddCertificate.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_add_trusted_vendor_32;
            this.bbiAddCertificate.Name = "bbiAddCertificate";
            // 
            // addCertificatePopupMenu
            // 
            this.addCertificatePopupMenu.ItemLinks.Add(this.bbiAddCertFromSignedFile);
            this.addCertificatePopupMenu.ItemLinks.Add(this.bbiImportFileBasedCertStore);
            this.addCertificatePopupMenu.Name = "addCertificatePopupMenu";
            this.addCertificatePopupMenu.Ribbon = this.mainRibbon;
            // 
            // bbiAddCertFromSignedFile
            // 
            resources.ApplyResources(this.bbiAddCertFromSignedFile, "bbiAddCertFromSignedFile");
            this.bbiAddCertFromSignedFile.Id = 40;
            this.bbiAddCertFromSignedFile.Name = "bbiAddCertFromSignedFile";
            // 
            // bbiImportFileBasedCertStore
            // 
            resources.ApplyResources(this.bbiImportFileBasedCertStore, "bbiImportFileBasedCertStore");
            this.bbiImportFileBasedCertStore.Id = 42;
            this.bbiImportFileBasedCertStore.Name = "bbiImportFileBasedCertStore";
            // 
            // bbiRemoveCertificate
            // 
            resources.ApplyResources(this.bbiRemoveCertificate, "bbiRemoveCertificate");
            this.bbiRemoveCertificate.Id = 37;
            this.bbiRemoveCertificate.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.remove_trusted_vendors_16_inactive;
            this.bbiRemoveCertificate.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.remove_trusted_vendors_32_inactive;
            this.bbiRemoveCertificate.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_remove_trusted_vendors_16;
            this.bbiRemoveCertificate.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_remove_trusted_vendors_32;
            this.bbiRemoveCertificate.Name = "bbiRemoveCertificate";
            // 
            // bbiVerifyCertificate
            // 
            resources.ApplyResources(this.bbiVerifyCertificate, "bbiVerifyCertificate");
            this.bbiVerifyCertificate.Id = 38;
            this.bbiVerifyCertificate.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.verify_certificate_16_inactive;
            this.bbiVerifyCertificate.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.verify_certificate_32_inactive;
            this.bbiVerifyCertificate.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_verify_certificate_16;
            this.bbiVerifyCertificate.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_verify_certificate_32;
            this.bbiVerifyCertificate.Name = "bbiVerifyCertificate";
            // 
            // bbiDebug_GenericUI
            // 
            resources.ApplyResources(this.bbiDebug_GenericUI, "bbiDebug_GenericUI");
            this.bbiDebug_GenericUI.Id = 43;
            this.bbiDebug_GenericUI.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.GenericUI_16_inactive;
            this.bbiDebug_GenericUI.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.GenericUI_32_inactive;
            this.bbiDebug_GenericUI.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_GenericUI_16;
            this.bbiDebug_GenericUI.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_GenericUI_32;
            this.bbiDebug_GenericUI.Name = "bbiDebug_GenericUI";
            // 
            // bbiDebug_AomTxDebug
            // 
            resources.ApplyResources(this.bbiDebug_AomTxDebug, "bbiDebug_AomTxDebug");
            this.bbiDebug_AomTxDebug.Id = 44;
            this.bbiDebug_AomTxDebug.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.UndoRedoStackView_16_inactive;
            this.bbiDebug_AomTxDebug.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.UndoRedoStackView_32_inactive;
            this.bbiDebug_AomTxDebug.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_UndoRedoStackView_16;
            this.bbiDebug_AomTxDebug.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_UndoRedoStackView_32;
            this.bbiDebug_AomTxDebug.Name = "bbiDebug_AomTxDebug";
            // 
            // bbiDebug_ShowWholeConfigXml
            // 
            resources.ApplyResources(this.bbiDebug_ShowWholeConfigXml, "bbiDebug_ShowWholeConfigXml");
            this.bbiDebug_ShowWholeConfigXml.Id = 45;
            this.bbiDebug_ShowWholeConfigXml.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.LiveXmlView_16_inactive;
            this.bbiDebug_ShowWholeConfigXml.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.LiveXmlView_32_inactive;
            this.bbiDebug_ShowWholeConfigXml.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_LiveXmlView_16;
            this.bbiDebug_ShowWholeConfigXml.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_LiveXmlView_32;
            this.bbiDebug_ShowWholeConfigXml.Name = "bbiDebug_ShowWholeConfigXml";
            // 
            // bbiSigRescanGroup
            // 
            resources.ApplyResources(this.bbiSigRescanGroup, "bbiSigRescanGroup");
            this.bbiSigRescanGroup.Id = 48;
            this.bbiSigRescanGroup.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.rescanWholeGroup_16_inactive;
            this.bbiSigRescanGroup.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.rescanWholeGroup_32_inactive;
            this.bbiSigRescanGroup.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_rescanWholeGroup_16;
            this.bbiSigRescanGroup.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_rescanWholeGroup_32;
            this.bbiSigRescanGroup.Name = "bbiSigRescanGroup";
            // 
            // bbiAddSigGroupItem
            // 
            resources.ApplyResources(this.bbiAddSigGroupItem, "bbiAddSigGroupItem");
            this.bbiAddSigGroupItem.Id = 49;
            this.bbiAddSigGroupItem.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_add_signature_16;
            this.bbiAddSigGroupItem.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_add_signature_16;
            this.bbiAddSigGroupItem.Name = "bbiAddSigGroupItem";
            // 
            // bbiRescanSigGroupItem
            // 
            resources.ApplyResources(this.bbiRescanSigGroupItem, "bbiRescanSigGroupItem");
            this.bbiRescanSigGroupItem.Id = 51;
            this.bbiRescanSigGroupItem.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.rescan_signature_16_inactive;
            this.bbiRescanSigGroupItem.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.rescan_signature_32_inactive;
            this.bbiRescanSigGroupItem.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_rescan_signature_16;
            this.bbiRescanSigGroupItem.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_rescan_signature_32;
            this.bbiRescanSigGroupItem.Name = "bbiRescanSigGroupItem";
            // 
            // bbiLaunchSigWizard
            // 
            resources.ApplyResources(this.bbiLaunchSigWizard, "bbiLaunchSigWizard");
            this.bbiLaunchSigWizard.Id = 52;
            this.bbiLaunchSigWizard.ImageOptions.DisabledImage = global::AMConsole.Properties.Resources.launch_signature_wizard_16_inactive;
            this.bbiLaunchSigWizard.ImageOptions.DisabledLargeImage = global::AMConsole.Properties.Resources.launch_signature_wizard_32_inactive;
            this.bbiLaunchSigWizard.ImageOptions.Image = global::AMConsole.Properties.Resources.Active_launch_signature_wizard_16;
            this.bbiLaunchSigWizard.ImageOptions.LargeImage = global::AMConsole.Properties.Resources.Active_launch_signature_wizard_32;
            this.bbiLaunchSigWizard.Name = "bbiLaunchSigWizard";
            // 
            // bbiAPIAddItem
            // 
            this.bbiAPIAddItem.ActAsDropDown = true;
            this.bbiAPIAddItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiAPIAddItem, "bbiAPIAddItem");
            this.bbiAPIAddItem.DropDownControl = this.addAPItemsPopupMenu;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
