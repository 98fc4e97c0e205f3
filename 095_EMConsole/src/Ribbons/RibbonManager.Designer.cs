namespace EMConsole.Ribbons
{
    public partial class RibbonManager
    {
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonManager));
            this.ribbonControl = new UIFramework.Ribbons.CustomRibbonControl();
            this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
            this.bbiNew = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpen = new DevExpress.XtraBars.BarSubItem();
            this.bbiOpenLive = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpenRemote = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpenAMC = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpenSccm = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOpenLocalOrNetwork = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSave = new DevExpress.XtraBars.BarButtonItem();
            this.saveMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiSaveAndContinue = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAndUnlock = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUnlockNoSave = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAs = new DevExpress.XtraBars.BarSubItem();
            this.bbiSaveAsLive = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAsRemote = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAsAMC = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveSccm = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveAsLocalOrNetwork = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImportExportMsi = new DevExpress.XtraBars.BarSubItem();
            this.bbiImportMSI = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportMSI = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExit = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodesAdd = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodesRename = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodesToggle = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodesClone = new DevExpress.XtraBars.BarButtonItem();
            this.cloneMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiCloneWithDeps = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMoveToReusable = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyToReusable = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyToReusableWithDeps = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyToReusableConditions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodeMoveLeft = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodeMoveRight = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonGalleryBarItem1 = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.bbiRegActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFolderActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDriveActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiScriptActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiADMActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEnvActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiODBCActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPluginActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiADActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUserActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiComputerActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSessionActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCustomRule = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGeneralLockdown = new DevExpress.XtraBars.BarButtonItem();
            this.bbiKeyboardLockdown = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOfficeLockdown = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHeal = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProfServConnect = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProfServRemoveFromList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProfSrvSync = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSave2 = new DevExpress.XtraBars.BarSubItem();
            this.bbiUndo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRedo = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPaste = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCut = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopy = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiVisitWebsite = new DevExpress.XtraBars.BarButtonItem();
            this.bbiContactSupport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLicensing = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAuditing = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConfigurationProfiler1 = new DevExpress.XtraBars.BarCheckItem();
            this.bbiQuickSaveUnlock = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrint = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMoveRight = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMoveLeft = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBlockedText = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBlockedMessage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGenericUI = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUndoRedoStackView = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLiveXmlView = new DevExpress.XtraBars.BarButtonItem();
            this.bbiMoveToReusableWithDeps = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRunNode = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportSuperTips = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImportSuperTips = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditSuperTips = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOSDWizard = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFindAndReplace = new DevExpress.XtraBars.BarButtonItem();
            this.bbiImportExport = new DevExpress.XtraBars.BarButtonItem();
            this.importExportMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbiImport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRunConditions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiProfileAnalysis = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSIWizard = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHelpLinkEditor = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEnvironmentVariable = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConfigureUserPersonalization = new DevExpress.XtraBars.BarButtonItem();
            this.bbiQuickSave = new DevExpress.XtraBars.BarButtonItem();
            this.statusBarLocation = new DevExpress.XtraBars.BarStaticItem();
            this.statusBarConfigurationVersion = new DevExpress.XtraBars.BarStaticItem();
            this.bbiAuditingDefinitions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddApplicationGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddProfileGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddServer = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddSite = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bbiShortcut = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEditAction = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAuthorizedUsers = new DevExpress.XtraBars.BarButtonItem();
            this.bbiContextHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConfigurationProfiler = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAbout = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHiddenUserActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHiddenComputerActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodeMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodeMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodesDelete = new DevExpress.XtraBars.BarButtonItem();
            this.loadProgressBarEditItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.bbiHiddenADActions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHiddenSessionConditions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiViolationsIndicator = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHiddenAddApplication = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHiddenAddApplicationGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEncryptedVariableLibrary = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFlowControl = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGlobalSettings = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSIDRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddVirtualHost = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOldStyleConfig = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConvertSchema = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSessionData = new DevExpress.XtraBars.BarButtonItem();
            this.bbiEnvironment = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodeRunNode = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddMultiNode = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFileFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRegConditions = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNodesAddGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPersonalizationImport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPersonalizationExport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddManagedFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCustomGlobalSettings = new DevExpress.XtraBars.BarButtonItem();
            this.bbiHelpPersonalization = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAboutPersonalization = new DevExpress.XtraBars.BarButtonItem();
            this.bbiVisitWebsitePersonalization = new DevExpress.XtraBars.BarButtonItem();
            this.bbiContactSupportPersonalization = new DevExpress.XtraBars.BarButtonItem();
            this.bbiConfigureEndPoints = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddKey = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLayerAddUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLayerManage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLayerUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLayerProperties = new DevExpress.XtraBars.BarButtonItem();
            this.bbiChangeTracking = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFileHistory = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDeleteHistory = new DevExpress.XtraBars.BarButtonItem();
            this.bbiLayerRollback = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExportChangeHistory = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCreateRegNone = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeletePrefs = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExpandAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCollapseAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDevices = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPolicyDevices = new DevExpress.XtraBars.BarButtonItem();
            this.bbiScreenText = new DevExpress.XtraBars.BarButtonItem();
            this.resetPreferences = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFastLogoff = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSplashScreen = new DevExpress.XtraBars.BarButtonItem();
            this.bbiUnlinkReusable = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddDesktopSettingGroup = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddDesktopSettingToPSG = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddDesktopSettingsConditionGroup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.bbiBlacklist = new DevExpress.XtraBars.BarButtonItem();
            this.bbiGlobalApplicationSettings = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDesktopSettingClone = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCustomDesktopSetting = new DevExpress.XtraBars.BarButtonItem();
            this.showAndOrLabels = new DevExpress.XtraBars.BarButtonItem();
            this.useColorIndicators = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddFile = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddFolder = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBack = new DevExpress.XtraBars.BarButtonItem();
            this.bbiForward = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddAppDropDown = new DevExpress.XtraBars.BarButtonItem();
            this.bbiApplicationGroupImport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiApplicationGroupExport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDataCollectionSettings = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDataNow = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSetDesktopWallpaperCommand = new DevExpress.XtraBars.BarButtonItem();
            this.bbiOutlook = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPersonalizationImportPersonalizationTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPersonalizationImportDesktopNowTemplateWithPersonalization = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPersonalizationExportPersonalizationTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPersonalizationExportDesktopNowTemplateWithPersonalization = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPersonalizationExportDesktopNowTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.personalizatoinConditionCategories = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.personalizationConditions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup24 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.Arrange = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup29 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpEdit = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.clipboardRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup36 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpNodes = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup21 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpConditionalActions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpActions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupPlugInAction = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpConfiguration = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup28 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.tracking = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupLayers = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpPolicyTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rTools = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgLockdown = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup39 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpServer = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup40 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup41 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpPersonalizationEdit = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup19 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpManage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup25 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup37 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpGlobal = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.viewRibbon = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup38 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpPersonalizationHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup27 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpDeveloper = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup18 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup17 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup20 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.snippetsMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupPlugIns = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup30 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cloneMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.importExportMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.snippetsMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.ApplicationButtonDropDownControl = this.applicationMenu1;
            this.ribbonControl.ApplicationButtonKeyTip = "F";
            resources.ApplyResources(this.ribbonControl, "ribbonControl");
            // 
            // 
            // 
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.ForeColor = System.Drawing.Color.Maroon;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.bbiNodesAdd,
            this.bbiNodesRename,
            this.bbiNodesToggle,
            this.bbiNodesClone,
            this.bbiNodeMoveLeft,
            this.bbiNodeMoveRight,
            this.ribbonGalleryBarItem1,
            this.bbiRegActions,
            this.bbiFolderActions,
            this.bbiDriveActions,
            this.bbiScriptActions,
            this.bbiADMActions,
            this.bbiEnvActions,
            this.bbiODBCActions,
            this.bbiPluginActions,
            this.bbiADActions,
            this.bbiUserActions,
            this.bbiComputerActions,
            this.bbiSessionActions,
            this.bbiCustomRule,
            this.bbiGeneralLockdown,
            this.bbiKeyboardLockdown,
            this.bbiOfficeLockdown,
            this.bbiHeal,
            this.bbiProfServConnect,
            this.bbiProfServRemoveFromList,
            this.bbiProfSrvSync,
            this.bbiNew,
            this.bbiOpen,
            this.bbiSaveAs,
            this.bbiOpenLive,
            this.bbiOpenRemote,
            this.bbiOpenAMC,
            this.bbiOpenLocalOrNetwork,
            this.bbiSave2,
            this.bbiSaveAndUnlock,
            this.bbiSaveAsLive,
            this.bbiSaveAsRemote,
            this.bbiSaveAsAMC,
            this.bbiSaveAsLocalOrNetwork,
            this.bbiUndo,
            this.bbiRedo,
            this.bbiPaste,
            this.bbiCut,
            this.bbiCopy,
            this.bbiHelp,
            this.bbiVisitWebsite,
            this.bbiContactSupport,
            this.bbiLicensing,
            this.bbiAuditing,
            this.bbiConfigurationProfiler1,
            this.bbiQuickSaveUnlock,
            this.bbiPrint,
            this.bbiExit,
            this.bbiMoveRight,
            this.bbiMoveUp,
            this.bbiMoveDown,
            this.bbiMoveLeft,
            this.bbiBlockedText,
            this.bbiBlockedMessage,
            this.bbiGenericUI,
            this.bbiUndoRedoStackView,
            this.bbiLiveXmlView,
            this.bbiCloneWithDeps,
            this.bbiMoveToReusable,
            this.bbiMoveToReusableWithDeps,
            this.bbiCopyToReusable,
            this.bbiCopyToReusableWithDeps,
            this.bbiRunNode,
            this.bbiExportSuperTips,
            this.bbiImportSuperTips,
            this.bbiEditSuperTips,
            this.bbiOSDWizard,
            this.bbiFindAndReplace,
            this.bbiImportExport,
            this.bbiImport,
            this.bbiExport,
            this.bbiRunConditions,
            this.bbiCopyToReusableConditions,
            this.bbiProfileAnalysis,
            this.bbiSIWizard,
            this.bbiHelpLinkEditor,
            this.bbiEnvironmentVariable,
            this.bbiConfigureUserPersonalization,
            this.bbiQuickSave,
            this.statusBarLocation,
            this.statusBarConfigurationVersion,
            this.bbiImportExportMsi,
            this.bbiImportMSI,
            this.bbiExportMSI,
            this.bbiAuditingDefinitions,
            this.bbiAddApplicationGroup,
            this.bbiAddProfileGroup,
            this.bbiAddServer,
            this.bbiAddSite,
            this.bbiRefresh,
            this.bbiUnlockNoSave,
            this.bbiShortcut,
            this.bbiEditAction,
            this.bbiAuthorizedUsers,
            this.bbiContextHelp,
            this.bbiSaveAndContinue,
            this.bbiSave,
            this.bbiConfigurationProfiler,
            this.bbiAbout,
            this.bbiHiddenUserActions,
            this.bbiHiddenComputerActions,
            this.bbiNodeMoveUp,
            this.bbiNodeMoveDown,
            this.bbiNodesDelete,
            this.loadProgressBarEditItem,
            this.bbiHiddenADActions,
            this.bbiHiddenSessionConditions,
            this.bbiViolationsIndicator,
            this.bbiHiddenAddApplication,
            this.bbiHiddenAddApplicationGroup,
            this.bbiEncryptedVariableLibrary,
            this.bbiFlowControl,
            this.bbiGlobalSettings,
            this.bbiSIDRefresh,
            this.bbiAddVirtualHost,
            this.bbiOldStyleConfig,
            this.bbiConvertSchema,
            this.bbiSessionData,
            this.bbiEnvironment,
            this.bbiNodeRunNode,
            this.bbiAddMultiNode,
            this.bbiFileFolder,
            this.bbiRegConditions,
            this.bbiNodesAddGroup,
            this.bbiPersonalizationImport,
            this.bbiPersonalizationExport,
            this.bbiAddManagedFolder,
            this.bbiCustomGlobalSettings,
            this.bbiHelpPersonalization,
            this.bbiAboutPersonalization,
            this.bbiVisitWebsitePersonalization,
            this.bbiContactSupportPersonalization,
            this.bbiConfigureEndPoints,
            this.bbiAddKey,
            this.bbiLayerAddUpdate,
            this.bbiLayerManage,
            this.bbiLayerUpdate,
            this.bbiLayerProperties,
            this.bbiChangeTracking,
            this.bbiFileHistory,
            this.bbiDeleteHistory,
            this.bbiLayerRollback,
            this.bbiExportChangeHistory,
            this.bbiOpenSccm,
            this.bbiSaveSccm,
            this.bbiCreateRegNone,
            this.btnDeletePrefs,
            this.bbiExpandAll,
            this.bbiCollapseAll,
            this.bbiDevices,
            this.bbiPolicyDevices,
            this.bbiScreenText,
            this.resetPreferences,
            this.bbiFastLogoff,
            this.bbiSplashScreen,
            this.bbiUnlinkReusable,
            this.bbiAddDesktopSettingGroup,
            this.bbiAddDesktopSettingToPSG,
            this.bbiAddDesktopSettingsConditionGroup,
            this.barButtonGroup1,
            this.bbiBlacklist,
            this.bbiGlobalApplicationSettings,
            this.bbiDesktopSettingClone,
            this.bbiCustomDesktopSetting,
            this.showAndOrLabels,
            this.useColorIndicators,
            this.bbiAddFile,
            this.bbiAddFolder,
            this.bbiBack,
            this.bbiForward,
            this.bbiAddAppDropDown,
            this.bbiApplicationGroupImport,
            this.bbiApplicationGroupExport,
            this.bbiDataCollectionSettings,
            this.bbiDataNow,
            this.bbiSetDesktopWallpaperCommand,
            this.bbiOutlook,
            this.bbiPersonalizationImportPersonalizationTemplate,
            this.bbiPersonalizationImportDesktopNowTemplateWithPersonalization,
            this.bbiPersonalizationExportPersonalizationTemplate,
            this.bbiPersonalizationExportDesktopNowTemplateWithPersonalization,
            this.bbiPersonalizationExportDesktopNowTemplate});
            this.ribbonControl.MaxItemId = 320;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.PageCategories.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageCategory[] {
            this.personalizatoinConditionCategories});
            this.ribbonControl.PageHeaderItemLinks.Add(this.bbiContextHelp);
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpEdit,
            this.rpNodes,
            this.rpConditionalActions,
            this.rpActions,
            this.rpConfiguration,
            this.rpPolicyTools,
            this.rpServer,
            this.rpPersonalizationEdit,
            this.rpManage,
            this.rpGlobal,
            this.rpTools,
            this.viewRibbon,
            this.ribbonPageHome,
            this.rpPersonalizationHome,
            this.rpDeveloper});
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiNew);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiOpenAMC);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiQuickSave);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiSaveAndUnlock);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiSaveAs);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiUndo);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiRedo);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiExpandAll);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiCollapseAll);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiBack);
            this.ribbonControl.QuickToolbarItemLinks.Add(this.bbiForward);
            this.ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2});
            this.ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.TransparentEditorsMode = DevExpress.Utils.DefaultBoolean.True;
            // 
            // applicationMenu1
            // 
            this.applicationMenu1.ItemLinks.Add(this.bbiNew, "N");
            this.applicationMenu1.ItemLinks.Add(this.bbiOpen, "O");
            this.applicationMenu1.ItemLinks.Add(this.bbiSave, "SA");
            this.applicationMenu1.ItemLinks.Add(this.bbiSaveAs, "SE");
            this.applicationMenu1.ItemLinks.Add(this.bbiImportExportMsi, "I");
            this.applicationMenu1.ItemLinks.Add(this.bbiExit, true, "E");
            this.applicationMenu1.Name = "applicationMenu1";
            this.applicationMenu1.Ribbon = this.ribbonControl;
            this.applicationMenu1.RightPaneWidth = 400;
            this.applicationMenu1.ShowRightPane = true;
            // 
            // bbiNew
            // 
            resources.ApplyResources(this.bbiNew, "bbiNew");
            this.bbiNew.Id = 47;
            this.bbiNew.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNew.ImageOptions.DisabledImage")));
            this.bbiNew.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNew.ImageOptions.DisabledLargeImage")));
            this.bbiNew.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNew.ImageOptions.Image")));
            this.bbiNew.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNew.ImageOptions.LargeImage")));
            this.bbiNew.Name = "bbiNew";
            // 
            // bbiOpen
            // 
            resources.ApplyResources(this.bbiOpen, "bbiOpen");
            this.bbiOpen.Id = 48;
            this.bbiOpen.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiOpen.ImageOptions.DisabledImage")));
            this.bbiOpen.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpen.ImageOptions.DisabledLargeImage")));
            this.bbiOpen.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiOpen.ImageOptions.Image")));
            this.bbiOpen.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpen.ImageOptions.LargeImage")));
            this.bbiOpen.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenLive),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenRemote),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenAMC),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenSccm),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiOpenLocalOrNetwork)});
            this.bbiOpen.Name = "bbiOpen";
            this.bbiOpen.ShowMenuCaption = true;
            // 
            // bbiOpenLive
            // 
            resources.ApplyResources(this.bbiOpenLive, "bbiOpenLive");
            this.bbiOpenLive.Id = 51;
            this.bbiOpenLive.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenLive.ImageOptions.DisabledImage")));
            this.bbiOpenLive.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenLive.ImageOptions.DisabledLargeImage")));
            this.bbiOpenLive.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiOpenLive.ImageOptions.Image")));
            this.bbiOpenLive.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenLive.ImageOptions.LargeImage")));
            this.bbiOpenLive.Name = "bbiOpenLive";
            // 
            // bbiOpenRemote
            // 
            resources.ApplyResources(this.bbiOpenRemote, "bbiOpenRemote");
            this.bbiOpenRemote.Id = 52;
            this.bbiOpenRemote.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenRemote.ImageOptions.DisabledImage")));
            this.bbiOpenRemote.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenRemote.ImageOptions.DisabledLargeImage")));
            this.bbiOpenRemote.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiOpenRemote.ImageOptions.Image")));
            this.bbiOpenRemote.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenRemote.ImageOptions.LargeImage")));
            this.bbiOpenRemote.Name = "bbiOpenRemote";
            this.bbiOpenRemote.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // bbiOpenAMC
            // 
            resources.ApplyResources(this.bbiOpenAMC, "bbiOpenAMC");
            this.bbiOpenAMC.Id = 53;
            this.bbiOpenAMC.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenAMC.ImageOptions.DisabledImage")));
            this.bbiOpenAMC.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenAMC.ImageOptions.DisabledLargeImage")));
            this.bbiOpenAMC.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiOpenAMC.ImageOptions.Image")));
            this.bbiOpenAMC.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenAMC.ImageOptions.LargeImage")));
            this.bbiOpenAMC.Name = "bbiOpenAMC";
            // 
            // bbiOpenSccm
            // 
            resources.ApplyResources(this.bbiOpenSccm, "bbiOpenSccm");
            this.bbiOpenSccm.Id = 250;
            this.bbiOpenSccm.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenSccm.ImageOptions.DisabledImage")));
            this.bbiOpenSccm.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenSccm.ImageOptions.DisabledLargeImage")));
            this.bbiOpenSccm.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiOpenSccm.ImageOptions.Image")));
            this.bbiOpenSccm.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenSccm.ImageOptions.LargeImage")));
            this.bbiOpenSccm.Name = "bbiOpenSccm";
            // 
            // bbiOpenLocalOrNetwork
            // 
            resources.ApplyResources(this.bbiOpenLocalOrNetwork, "bbiOpenLocalOrNetwork");
            this.bbiOpenLocalOrNetwork.Id = 56;
            this.bbiOpenLocalOrNetwork.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiOpenLocalOrNetwork.ImageOptions.Image")));
            this.bbiOpenLocalOrNetwork.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiOpenLocalOrNetwork.ImageOptions.LargeImage")));
            this.bbiOpenLocalOrNetwork.Name = "bbiOpenLocalOrNetwork";
            // 
            // bbiSave
            // 
            this.bbiSave.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiSave, "bbiSave");
            this.bbiSave.DropDownControl = this.saveMenu;
            this.bbiSave.Id = 151;
            this.bbiSave.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSave.ImageOptions.DisabledImage")));
            this.bbiSave.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSave.ImageOptions.DisabledLargeImage")));
            this.bbiSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSave.ImageOptions.Image")));
            this.bbiSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSave.ImageOptions.LargeImage")));
            this.bbiSave.Name = "bbiSave";
            // 
            // saveMenu
            // 
            this.saveMenu.ItemLinks.Add(this.bbiSaveAndContinue, "C");
            this.saveMenu.ItemLinks.Add(this.bbiSaveAndUnlock, "U");
            this.saveMenu.ItemLinks.Add(this.bbiUnlockNoSave, "W");
            this.saveMenu.MenuCaption = "Management Center specific save options";
            this.saveMenu.Name = "saveMenu";
            this.saveMenu.Ribbon = this.ribbonControl;
            this.saveMenu.ShowCaption = true;
            // 
            // bbiSaveAndContinue
            // 
            resources.ApplyResources(this.bbiSaveAndContinue, "bbiSaveAndContinue");
            this.bbiSaveAndContinue.Id = 149;
            this.bbiSaveAndContinue.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAndContinue.ImageOptions.DisabledImage")));
            this.bbiSaveAndContinue.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAndContinue.ImageOptions.DisabledLargeImage")));
            this.bbiSaveAndContinue.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveAndContinue.ImageOptions.Image")));
            this.bbiSaveAndContinue.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAndContinue.ImageOptions.LargeImage")));
            this.bbiSaveAndContinue.Name = "bbiSaveAndContinue";
            // 
            // bbiSaveAndUnlock
            // 
            resources.ApplyResources(this.bbiSaveAndUnlock, "bbiSaveAndUnlock");
            this.bbiSaveAndUnlock.Id = 58;
            this.bbiSaveAndUnlock.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAndUnlock.ImageOptions.DisabledImage")));
            this.bbiSaveAndUnlock.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAndUnlock.ImageOptions.DisabledLargeImage")));
            this.bbiSaveAndUnlock.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveAndUnlock.ImageOptions.Image")));
            this.bbiSaveAndUnlock.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAndUnlock.ImageOptions.LargeImage")));
            this.bbiSaveAndUnlock.Name = "bbiSaveAndUnlock";
            // 
            // bbiUnlockNoSave
            // 
            resources.ApplyResources(this.bbiUnlockNoSave, "bbiUnlockNoSave");
            this.bbiUnlockNoSave.Id = 140;
            this.bbiUnlockNoSave.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiUnlockNoSave.ImageOptions.DisabledImage")));
            this.bbiUnlockNoSave.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiUnlockNoSave.ImageOptions.DisabledLargeImage")));
            this.bbiUnlockNoSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiUnlockNoSave.ImageOptions.Image")));
            this.bbiUnlockNoSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiUnlockNoSave.ImageOptions.LargeImage")));
            this.bbiUnlockNoSave.Name = "bbiUnlockNoSave";
            // 
            // bbiSaveAs
            // 
            resources.ApplyResources(this.bbiSaveAs, "bbiSaveAs");
            this.bbiSaveAs.Id = 50;
            this.bbiSaveAs.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAs.ImageOptions.DisabledImage")));
            this.bbiSaveAs.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAs.ImageOptions.DisabledLargeImage")));
            this.bbiSaveAs.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveAs.ImageOptions.Image")));
            this.bbiSaveAs.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAs.ImageOptions.LargeImage")));
            this.bbiSaveAs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveAsLive),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveAsRemote),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveAsAMC),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveSccm),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveAsLocalOrNetwork)});
            this.bbiSaveAs.Name = "bbiSaveAs";
            this.bbiSaveAs.ShowMenuCaption = true;
            // 
            // bbiSaveAsLive
            // 
            resources.ApplyResources(this.bbiSaveAsLive, "bbiSaveAsLive");
            this.bbiSaveAsLive.Id = 59;
            this.bbiSaveAsLive.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsLive.ImageOptions.DisabledImage")));
            this.bbiSaveAsLive.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsLive.ImageOptions.DisabledLargeImage")));
            this.bbiSaveAsLive.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsLive.ImageOptions.Image")));
            this.bbiSaveAsLive.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsLive.ImageOptions.LargeImage")));
            this.bbiSaveAsLive.Name = "bbiSaveAsLive";
            // 
            // bbiSaveAsRemote
            // 
            resources.ApplyResources(this.bbiSaveAsRemote, "bbiSaveAsRemote");
            this.bbiSaveAsRemote.Id = 60;
            this.bbiSaveAsRemote.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsRemote.ImageOptions.DisabledImage")));
            this.bbiSaveAsRemote.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsRemote.ImageOptions.DisabledLargeImage")));
            this.bbiSaveAsRemote.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsRemote.ImageOptions.Image")));
            this.bbiSaveAsRemote.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsRemote.ImageOptions.LargeImage")));
            this.bbiSaveAsRemote.Name = "bbiSaveAsRemote";
            this.bbiSaveAsRemote.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // 
            // bbiSaveAsAMC
            // 
            resources.ApplyResources(this.bbiSaveAsAMC, "bbiSaveAsAMC");
            this.bbiSaveAsAMC.Id = 61;
            this.bbiSaveAsAMC.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsAMC.ImageOptions.DisabledImage")));
            this.bbiSaveAsAMC.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsAMC.ImageOptions.DisabledLargeImage")));
            this.bbiSaveAsAMC.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsAMC.ImageOptions.Image")));
            this.bbiSaveAsAMC.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsAMC.ImageOptions.LargeImage")));
            this.bbiSaveAsAMC.Name = "bbiSaveAsAMC";
            // 
            // bbiSaveSccm
            // 
            resources.ApplyResources(this.bbiSaveSccm, "bbiSaveSccm");
            this.bbiSaveSccm.Id = 251;
            this.bbiSaveSccm.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveSccm.ImageOptions.DisabledImage")));
            this.bbiSaveSccm.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveSccm.ImageOptions.DisabledLargeImage")));
            this.bbiSaveSccm.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveSccm.ImageOptions.Image")));
            this.bbiSaveSccm.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveSccm.ImageOptions.LargeImage")));
            this.bbiSaveSccm.Name = "bbiSaveSccm";
            // 
            // bbiSaveAsLocalOrNetwork
            // 
            resources.ApplyResources(this.bbiSaveAsLocalOrNetwork, "bbiSaveAsLocalOrNetwork");
            this.bbiSaveAsLocalOrNetwork.Id = 62;
            this.bbiSaveAsLocalOrNetwork.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsLocalOrNetwork.ImageOptions.DisabledImage")));
            this.bbiSaveAsLocalOrNetwork.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsLocalOrNetwork.ImageOptions.DisabledLargeImage")));
            this.bbiSaveAsLocalOrNetwork.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsLocalOrNetwork.ImageOptions.Image")));
            this.bbiSaveAsLocalOrNetwork.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSaveAsLocalOrNetwork.ImageOptions.LargeImage")));
            this.bbiSaveAsLocalOrNetwork.Name = "bbiSaveAsLocalOrNetwork";
            // 
            // bbiImportExportMsi
            // 
            resources.ApplyResources(this.bbiImportExportMsi, "bbiImportExportMsi");
            this.bbiImportExportMsi.Id = 126;
            this.bbiImportExportMsi.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiImportExportMsi.ImageOptions.DisabledImage")));
            this.bbiImportExportMsi.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiImportExportMsi.ImageOptions.DisabledLargeImage")));
            this.bbiImportExportMsi.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiImportExportMsi.ImageOptions.Image")));
            this.bbiImportExportMsi.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiImportExportMsi.ImageOptions.LargeImage")));
            this.bbiImportExportMsi.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiImportMSI),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiExportMSI)});
            this.bbiImportExportMsi.Name = "bbiImportExportMsi";
            this.bbiImportExportMsi.ShowMenuCaption = true;
            // 
            // bbiImportMSI
            // 
            resources.ApplyResources(this.bbiImportMSI, "bbiImportMSI");
            this.bbiImportMSI.Id = 127;
            this.bbiImportMSI.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiImportMSI.ImageOptions.DisabledImage")));
            this.bbiImportMSI.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiImportMSI.ImageOptions.DisabledLargeImage")));
            this.bbiImportMSI.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiImportMSI.ImageOptions.Image")));
            this.bbiImportMSI.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiImportMSI.ImageOptions.LargeImage")));
            this.bbiImportMSI.Name = "bbiImportMSI";
            // 
            // bbiExportMSI
            // 
            resources.ApplyResources(this.bbiExportMSI, "bbiExportMSI");
            this.bbiExportMSI.Id = 128;
            this.bbiExportMSI.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiExportMSI.ImageOptions.DisabledImage")));
            this.bbiExportMSI.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiExportMSI.ImageOptions.DisabledLargeImage")));
            this.bbiExportMSI.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiExportMSI.ImageOptions.Image")));
            this.bbiExportMSI.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiExportMSI.ImageOptions.LargeImage")));
            this.bbiExportMSI.Name = "bbiExportMSI";
            // 
            // bbiExit
            // 
            resources.ApplyResources(this.bbiExit, "bbiExit");
            this.bbiExit.Id = 81;
            this.bbiExit.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiExit.ImageOptions.DisabledImage")));
            this.bbiExit.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiExit.ImageOptions.DisabledLargeImage")));
            this.bbiExit.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiExit.ImageOptions.Image")));
            this.bbiExit.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiExit.ImageOptions.LargeImage")));
            this.bbiExit.Name = "bbiExit";
            // 
            // bbiNodesAdd
            // 
            resources.ApplyResources(this.bbiNodesAdd, "bbiNodesAdd");
            this.bbiNodesAdd.Id = 0;
            this.bbiNodesAdd.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesAdd.ImageOptions.DisabledImage")));
            this.bbiNodesAdd.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesAdd.ImageOptions.DisabledLargeImage")));
            this.bbiNodesAdd.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNodesAdd.ImageOptions.Image")));
            this.bbiNodesAdd.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesAdd.ImageOptions.LargeImage")));
            this.bbiNodesAdd.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.bbiNodesAdd.Name = "bbiNodesAdd";
            // 
            // bbiNodesRename
            // 
            resources.ApplyResources(this.bbiNodesRename, "bbiNodesRename");
            this.bbiNodesRename.Id = 159;
            this.bbiNodesRename.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesRename.ImageOptions.DisabledImage")));
            this.bbiNodesRename.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesRename.ImageOptions.DisabledLargeImage")));
            this.bbiNodesRename.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNodesRename.ImageOptions.Image")));
            this.bbiNodesRename.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesRename.ImageOptions.LargeImage")));
            this.bbiNodesRename.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
            this.bbiNodesRename.Name = "bbiNodesRename";
            // 
            // bbiNodesToggle
            // 
            resources.ApplyResources(this.bbiNodesToggle, "bbiNodesToggle");
            this.bbiNodesToggle.Id = 3;
            this.bbiNodesToggle.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesToggle.ImageOptions.DisabledImage")));
            this.bbiNodesToggle.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesToggle.ImageOptions.DisabledLargeImage")));
            this.bbiNodesToggle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNodesToggle.ImageOptions.Image")));
            this.bbiNodesToggle.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesToggle.ImageOptions.LargeImage")));
            this.bbiNodesToggle.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control));
            this.bbiNodesToggle.Name = "bbiNodesToggle";
            // 
            // bbiNodesClone
            // 
            this.bbiNodesClone.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiNodesClone, "bbiNodesClone");
            this.bbiNodesClone.DropDownControl = this.cloneMenu;
            this.bbiNodesClone.Id = 4;
            this.bbiNodesClone.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesClone.ImageOptions.DisabledImage")));
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
