/*
 * Wraps a DevExpress ribbon, its pages, page groups, buttons and status bars inside a user
 * control, and hands selected pieces of it to the rest of the program through read-only properties
 * that satisfy IRibbonManager. The constructor first runs InitializeComponent and then subscribes
 * to the ribbon's SelectedPageChanged event, so ribbonControl must already be assigned by that
 * point. Every page change makes a fixed set of nine add-style buttons visible again, undoing any
 * visibility change made to them in between. A static helper reads images out of this class's
 * resource set. Dispose releases the components container before handing off to the base control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Ribbon;
using UIFramework.Ribbons;
using UIFramework.Interfaces;

namespace EMConsole.Ribbons
{
    /// <summary>
    /// Handles creating and associating the controls to the menus.
    /// </summary>
    public partial class RibbonManager : XtraUserControl, IRibbonManager
    {
        /// <summary>
        /// Container for child components that need disposal; Dispose releases it only when
        /// disposing is true and the container is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The ribbon handed out by the RibbonControl property; the constructor subscribes to its
        /// SelectedPageChanged event, so it must be non-null once InitializeComponent returns.
        /// </summary>
        private CustomRibbonControl ribbonControl;
        private RibbonPage ribbonPageHome;
        /// <summary>
        /// The StatusBar property returns ribbonStatusBar1, not this field, so this bar cannot be
        /// reached through the IRibbonManager properties.
        /// </summary>
        private RibbonStatusBar ribbonStatusBar;
        private RibbonPage ribbonPage2;
        private RibbonPage ribbonPage3;
        /// <summary>
        /// Page handed out by the Nodes property.
        /// </summary>
        private RibbonPage rpNodes;
        /// <summary>
        /// First of the nine buttons whose Visibility OnRibbonControlSelectedPageChanged sets back
        /// to Always on each page switch. The others are bbiAddApplicationGroup, bbiAddAppDropDown,
        /// bbiAddManagedFolder, bbiAddProfileGroup, bbiAddServer, bbiAddVirtualHost, bbiAddSite and
        /// bbiAddKey.
        /// </summary>
        private BarButtonItem bbiNodesAdd;
        private BarButtonItem bbiNodesToggle;
        private BarButtonItem bbiNodesClone;
        private RibbonPageGroup ribbonPageGroup2;
        private RibbonPageGroup ribbonPageGroup3;
        private RibbonPage rpManage;
        private BarButtonItem bbiNodeMoveLeft;
        private BarButtonItem bbiNodeMoveRight;
        private RibbonGalleryBarItem ribbonGalleryBarItem1;
        private RibbonPageGroup ribbonPageGroup5;
        private RibbonPage rpActions;
        private RibbonPageGroup ribbonPageGroup6;
        private RibbonPageGroup ribbonPageGroup7;
        private BarButtonItem bbiRegActions;
        private BarButtonItem bbiFolderActions;
        private BarButtonItem bbiDriveActions;
        private BarButtonItem bbiScriptActions;
        private BarButtonItem bbiADMActions;
        private BarButtonItem bbiEnvActions;
        private BarButtonItem bbiODBCActions;
        private BarButtonItem bbiPluginActions;
        private BarButtonItem bbiADActions;
        private BarButtonItem bbiUserActions;
        private BarButtonItem bbiComputerActions;
        private BarButtonItem bbiSessionActions;
        private BarButtonItem bbiCustomRule;
        private BarButtonItem bbiGeneralLockdown;
        private BarButtonItem bbiKeyboardLockdown;
        private BarButtonItem bbiOfficeLockdown;
        private RibbonPageGroup rpgLockdown;
        private BarButtonItem bbiHeal;
        private BarButtonItem bbiProfServConnect;
        private BarButtonItem bbiProfServRemoveFromList;
        private BarButtonItem bbiProfSrvSync;
        private RibbonPageGroup ribbonPageGroupPlugInAction;
        private RibbonPageGroup ribbonPageGroupPlugIns;
        private ApplicationMenu applicationMenu1;
        private BarButtonItem bbiNew;
        private BarSubItem bbiOpen;
        private BarButtonItem bbiOpenLive;
        private BarSubItem bbiSaveAs;
        private BarButtonItem bbiOpenRemote;
        private BarButtonItem bbiOpenAMC;
        private BarButtonItem bbiOpenLocalOrNetwork;
        private BarSubItem bbiSave2;
        private BarButtonItem bbiSaveAndUnlock;
        private BarButtonItem bbiSaveAsLive;
        private BarButtonItem bbiSaveAsRemote;
        private BarButtonItem bbiSaveAsAMC;
        private BarButtonItem bbiSaveAsLocalOrNetwork;
        private BarButtonItem bbiUndo;
        private BarButtonItem bbiRedo;
        private RibbonPageGroup clipboardRibbonPageGroup;
        private RibbonPageGroup ribbonPageGroup11;
        private BarButtonItem bbiPaste;
        private BarButtonItem bbiCut;
        private BarButtonItem bbiCopy;
        private BarButtonItem bbiHelp;
        private BarButtonItem bbiVisitWebsite;
        private BarButtonItem bbiContactSupport;
        private BarButtonItem bbiLicensing;
        private BarButtonItem bbiAuditing;
        private BarCheckItem bbiConfigurationProfiler1;
        private BarButtonItem bbiQuickSaveUnlock;
        private BarButtonItem bbiPrint;
        private BarButtonItem bbiExit;
        private BarButtonItem bbiMoveRight;
        private BarButtonItem bbiMoveUp;
        private BarButtonItem bbiMoveDown;
        private BarButtonItem bbiMoveLeft;
        /// <summary>
        /// Status bar handed out by the StatusBar property.
        /// </summary>
        private RibbonStatusBar ribbonStatusBar1;
        private BarButtonItem bbiBlockedText;
        private BarButtonItem bbiBlockedMessage;
        private RibbonPage rpDeveloper;
        private BarButtonItem bbiGenericUI;
        private BarButtonItem bbiUndoRedoStackView;
        private BarButtonItem bbiLiveXmlView;
        private RibbonPageGroup ribbonPageGroup13;
        private PopupMenu cloneMenu;
        private BarButtonItem bbiCloneWithDeps;
        private BarButtonItem bbiMoveToReusable;
        private BarButtonItem bbiMoveToReusableWithDeps;
        private BarButtonItem bbiCopyToReusable;
        private BarButtonItem bbiCopyToReusableWithDeps;
        private BarButtonItem bbiRunNode;
        private BarButtonItem bbiExportSuperTips;
        private BarButtonItem bbiImportSuperTips;
        private BarButtonItem bbiEditSuperTips;
        private RibbonPageGroup ribbonPageGroup16;
        private BarButtonItem bbiOSDWizard;
        private BarButtonItem bbiEnvironment;
        private BarButtonItem bbiFindAndReplace;
        private BarButtonItem bbiImportExport;
        private PopupMenu importExportMenu;
        private BarButtonItem bbiImport;
        private BarButtonItem bbiExport;
        private RibbonPageGroup ribbonPageGroup10;
        private BarButtonItem bbiProfileAnalysis;
        private BarButtonItem bbiRunConditions;
        private BarButtonItem bbiCopyToReusableConditions;
        private RibbonPageGroup ribbonPageGroup15;
        private BarButtonItem bbiSIWizard;
        private BarButtonItem bbiHelpLinkEditor;
        private RibbonPageGroup ribbonPageGroup17;
        private RibbonPage rpConditionalActions;
        private BarButtonItem bbiEnvironmentVariable;
        private BarButtonItem bbiConfigureUserPersonalization;
        private BarButtonItem bbiQuickSave;
        private BarStaticItem statusBarLocation;
        private BarStaticItem statusBarConfigurationVersion;
        private BarSubItem bbiImportExportMsi;
        private BarButtonItem bbiImportMSI;
        private BarButtonItem bbiExportMSI;
        private BarButtonItem bbiAuditingDefinitions;
        private RibbonPageGroup ribbonPageGroup18;
        private RibbonPageGroup ribbonPageGroup19;
        private BarButtonItem bbiAddApplicationGroup;
        private BarButtonItem bbiAddProfileGroup;
        private BarButtonItem bbiAddServer;
        private BarButtonItem bbiAddSite;
        private BarButtonItem bbiRefresh;
        private BarButtonItem bbiUnlockNoSave;
        private BarButtonItem bbiShortcut;
        private BarButtonItem bbiEditAction;
        private BarButtonItem bbiAuthorizedUsers;
        private RibbonPageGroup ribbonPageGroup1;
        private RibbonPage rpTools;
        private BarButtonItem bbiContextHelp;
        private BarButtonItem bbiSaveAndContinue;
        private BarButtonItem bbiSave;
        private PopupMenu saveMenu;
        private BarButtonItem bbiConfigurationProfiler;
        private BarButtonItem bbiAbout;
        private BarButtonItem bbiHiddenUserActions;
        private BarButtonItem bbiHiddenComputerActions;
        private BarButtonItem bbiNodeMoveUp;
        private BarButtonItem bbiNodeMoveDown;
        private BarButtonItem bbiNodesDelete;
        private BarButtonItem bbiNodesRename;
        private BarEditItem loadProgressBarEditItem;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private BarButtonItem bbiHiddenADActions;
        private BarButtonItem bbiHiddenSessionConditions;
        private BarButtonItem bbiViolationsIndicator;
        private BarButtonItem bbiHiddenAddApplication;
        private BarButtonItem bbiHiddenAddApplicationGroup;
        private BarButtonItem bbiEncryptedVariableLibrary;
        private BarButtonItem bbiFlowControl;
        private BarButtonItem bbiGlobalSettings;
        private BarButtonItem bbiSIDRefresh;
        private BarButtonItem bbiAddVirtualHost;
        private BarButtonItem bbiOldStyleConfig;
        private RibbonPageGroup ribbonPageGroup20;
        private BarButtonItem bbiConvertSchema;
        private BarButtonItem bbiSessionData;
        private BarButtonItem bbiNodeRunNode;
        private BarButtonItem bbiAddMultiNode;
        private BarButtonItem bbiFileFolder;
        private BarButtonItem bbiRegConditions;
        private BarButtonItem bbiNodesAddGroup;
        private RibbonPageGroup ribbonPageGroup21;
        private BarButtonItem bbiPersonalizationImport;
        private BarButtonItem bbiPersonalizationExport;
        private BarButtonItem bbiAddManagedFolder;
        private RibbonPage personalizationConditions;
        private RibbonPageGroup ribbonPageGroup24;
        /// <summary>
        /// Category handed out by the MembershipConditionsCategory property.
        /// </summary>
        private RibbonPageCategory personalizatoinConditionCategories;
        private RibbonPageGroup Arrange;
        private BarButtonItem bbiCustomGlobalSettings;
        private RibbonPage rpGlobal;
        private RibbonPageGroup ribbonPageGroup25;
        private RibbonPage rpPolicyTools;
        private RibbonPageGroup rTools;
        /// <summary>
        /// Page handed out by the PersonalizationHomeCategory property.
        /// </summary>
        private RibbonPage rpPersonalizationHome;
        private RibbonPageGroup ribbonPageGroup27;
        private BarButtonItem bbiHelpPersonalization;
        private BarButtonItem bbiAboutPersonalization;
        private BarButtonItem bbiVisitWebsitePersonalization;
        private BarButtonItem bbiContactSupportPersonalization;
        private RibbonPageGroup ribbonPageGroup28;
        /// <summary>
        /// Button handed out by the ConfigureEndPoints property.
        /// </summary>
        private BarButtonItem bbiConfigureEndPoints;
        private RibbonPageGroup ribbonPageGroup29;
        private RibbonPageGroup ribbonPageGroup30;
        private BarButtonItem bbiAddKey;
        private BarButtonItem bbiLayerAddUpdate;
        private BarButtonItem bbiLayerManage;
        private BarButtonItem bbiLayerUpdate;
        private BarButtonItem bbiLayerProperties;
        private RibbonPageGroup ribbonPageGroupLayers;
        private BarButtonItem bbiChangeTracking;
        private BarButtonItem bbiFileHistory;
        private RibbonPageGroup tracking;
        private BarButtonItem bbiDeleteHistory;
        private BarButtonItem bbiLayerRollback;
        private BarButtonItem bbiExportChangeHistory;
        private BarButtonItem bbiOpenSccm;
        private BarButtonItem bbiSaveSccm;
        private BarButtonItem bbiCreateRegNone;
        private BarButtonItem btnDeletePrefs;
        private BarButtonItem bbiExpandAll;
        private BarButtonItem bbiCollapseAll;
        private BarButtonItem bbiDevices;
        private RibbonPageGroup ribbonPageGroup36;
        private BarButtonItem bbiPolicyDevices;
        private BarButtonItem bbiScreenText;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private RibbonPage viewRibbon;
        private RibbonPageGroup ribbonPageGroup38;
        private BarButtonItem resetPreferences;
        private BarButtonItem bbiFastLogoff;
        /// <summary>
        /// Page handed out by the Configuration property.
        /// </summary>
        private RibbonPage rpConfiguration;
        private RibbonPage rpEdit;
        private RibbonPageGroup ribbonPageGroup39;
        private BarButtonItem bbiSplashScreen;
        private BarButtonItem bbiUnlinkReusable;
        private BarButtonItem bbiAddDesktopSettingGroup;
        private BarButtonItem bbiAddDesktopSettingToPSG;
        private BarButtonItem bbiAddDesktopSettingsConditionGroup;
        private BarButtonGroup barButtonGroup1;
        private BarButtonItem bbiBlacklist;
        private BarButtonItem bbiGlobalApplicationSettings;
        private BarButtonItem bbiDesktopSettingClone;
        private RibbonPageGroup ribbonPageGroup37;
        /// <summary>
        /// Page handed out by the PersonalizationServerCategory property.
        /// </summary>
        private RibbonPage rpServer;
        private RibbonPageGroup ribbonPageGroup40;
        private RibbonPageGroup ribbonPageGroup41;
        private RibbonPage rpPersonalizationEdit;
        private RibbonPageGroup ribbonPageGroup4;
        private BarButtonItem bbiCustomDesktopSetting;
        private BarButtonItem showAndOrLabels;
        private BarButtonItem useColorIndicators;
        private BarButtonItem bbiAddFile;
        private BarButtonItem bbiAddFolder;
        private BarButtonItem bbiBack;
        private BarButtonItem bbiForward;
        private BarButtonItem bbiAddAppDropDown;
        private BarButtonItem bbiApplicationGroupImport;
        private BarButtonItem bbiApplicationGroupExport;
        private BarButtonItem bbiDataCollectionSettings;
        private BarButtonItem bbiDataNow;
        private RibbonPageGroup ribbonPageGroup8;
        private BarButtonItem bbiSetDesktopWallpaperCommand;
        private BarButtonItem bbiOutlook;
        private PopupMenu snippetsMenu;
        private BarButtonItem bbiPersonalizationImportPersonalizationTemplate;
        private BarButtonItem bbiPersonalizationImportDesktopNowTemplateWithPersonalization;
        private BarButtonItem bbiPersonalizationExportPersonalizationTemplate;
        private BarButtonItem bbiPersonalizationExportDesktopNowTemplateWithPersonalization;
        private BarButtonItem bbiPersonalizationExportDesktopNowTemplate;

        /// <summary>
        /// Initializes a new instance of the RibbonManager class.
        /// </summary>
        public RibbonManager()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Subscribed only after InitializeComponent, because this line dereferences
            // ribbonControl and would throw NullReferenceException if the field were still null.
            // Nothing in this class removes the handler, so it stays attached for as long as the
            // ribbon lives.
            ribbonControl.SelectedPageChanged += OnRibbonControlSelectedPageChanged;
        }

        #region All Ribbons
        /// <summary>
        /// Retrieves the Ribbon for this form.
        /// </summary>
        public RibbonControl RibbonControl
        {
            get
            {
                // The field is declared as CustomRibbonControl but is handed out as a
                // RibbonControl. Callers get the same object the control displays, not a copy, so
                // pages or handlers they add show up in this ribbon.
                return ribbonControl;
            }
        }

        /// <summary>
        /// Retrieves the StatusBar for the application.
        /// </summary>
        public RibbonStatusBar StatusBar
        {
            get
            {
                // Hands out ribbonStatusBar1, the second status bar field, rather than
                // ribbonStatusBar.
                return ribbonStatusBar1;
            }
        }
        #endregion All Ribbons

        #region Configuration Ribbon
        /// <summary>
        /// Retrieves the Configuration page.
        /// </summary>
        public RibbonPage Configuration
        {
            get
            {
                // Returns the rpConfiguration page object itself, so groups or visibility changes
                // made by a caller act on the page shown in this ribbon.
                return rpConfiguration;
            }
        }

        /// <summary>
        /// Gives callers the bbiConfigureEndPoints item itself; any handler or state they set on it
        /// applies to the button in the Configuration ribbon.
        /// </summary>
        public BarButtonItem ConfigureEndPoints
        {
            get
            {
                return bbiConfigureEndPoints;
            }
        }
        #endregion Configuration Ribbon

        #region Membership Condition Ribbon

        /// <summary>
        /// Returns the personalizatoinConditionCategories category object held by the ribbon, so
        /// pages a caller adds to it or shows through it appear in this control.
        /// </summary>
        public RibbonPageCategory MembershipConditionsCategory
        {
            get
            {
                return personalizatoinConditionCategories;
            }
        }
        #endregion Membership Condition Ribbon

        #region Nodes Ribbon

        /// <summary>
        /// Returns the rpNodes page object held by the ribbon, not a copy.
        /// </summary>
        public RibbonPage Nodes
        {
            get
            {
                return rpNodes;
            }
        }
        #endregion

        #region Personalization Edit Ribbon
        /// <summary>
        /// Retrieves the Edit category for Personalization editionmode.
        /// </summary>
        public RibbonPage PersonalizationHomeCategory
        {
            get
            {
                // PersonalizationHomeCategory returns rpPersonalizationHome. Callers that use this
                // property get the personalization home page.
                return rpPersonalizationHome;
            }
        }
        /// <summary>
        /// Retrieves the Server category for Personalization editionmode.
        /// </summary>
        public RibbonPage PersonalizationServerCategory
        {
            get
            {
                // The value is the rpServer RibbonPage, not a RibbonPageCategory, even though the
                // property name says Category. Callers therefore work with a single page.
                return rpServer;
            }
        }

        /// <summary>
        /// Retrieves the Reset Preferences button.
        /// </summary>
        public BarButtonItem ResetPreferences
        {
            get
            {
                // Returns the resetPreferences item itself, so a caller's click handler or enabled
                // state attaches to the visible button.
                return resetPreferences;
            }
        }

        /// <summary>
        /// Retrieves the Show And Or Labels button.
        /// </summary>
        public BarButtonItem ShowAndOrLabels
        {
            get
            {
                // Returns the showAndOrLabels button object held by the ribbon.
                return showAndOrLabels;
            }
        }

        /// <summary>
        /// Retrieves the use color indiciators button.
        /// </summary>
        public BarButtonItem UseColorIndiciators
        {
            // The property keeps the UseColorIndiciators spelling, and callers must use it as
            // written even though the field it returns is useColorIndicators.
            get
            {
                return useColorIndicators;
            }
        }
        #endregion Personalization Edit Ribbon

        #region Super Tips
        /// <summary>
        /// Retrieves the image for an action from a resource.
        /// </summary>
        /// <param name="name">The name of the resource file to get.</param>
        /// <returns>An Image from the requested resource.</returns>
        public static Image GetImageFromResource(string name)
        {
            // IsNullOrWhiteSpace rejects null, empty and blank names alike; for example, a name
            // made of three spaces is refused here even though it is not null.
            if( string.IsNullOrWhiteSpace( name ) )
            {
                // The same ArgumentNullException is thrown for all three rejected cases, including
                // empty and whitespace-only input, with "name" as the parameter name.
                throw new ArgumentNullException( "name" );
            }
            // A new ComponentResourceManager bound to RibbonManager's resources is built on each
            // call, so nothing is cached between calls. ResourceManager.GetObject returns null
            // when no resource has that name, and casting null to Image yields null rather than
            // throwing. A resource that exists but is not an Image throws InvalidCastException
            // instead.
            return (Image)new ComponentResourceManager(typeof(RibbonManager)).GetObject(name);
        }
        #endregion Super Tips

        /// <summary>
        /// Fires when the page is changed. Used to look for a page change and hide things that had shown up
        /// and cannot be possibly used on the page.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void OnRibbonControlSelectedPageChanged(object sender, EventArgs e)
        {
            // Each page switch sets this button and the eight listed after it to Always, whatever
            // visibility they had before. For example, a button set to Never while one page was
            // selected becomes visible again as soon as another page is selected. Items not in
            // this list keep their current visibility.
            bbiNodesAdd.Visibility = BarItemVisibility.Always;
            bbiAddApplicationGroup.Visibility = BarItemVisibility.Always;
            bbiAddAppDropDown.Visibility = BarItemVisibility.Always;
            bbiAddManagedFolder.Visibility = BarItemVisibility.Always;
            bbiAddProfileGroup.Visibility = BarItemVisibility.Always;
            bbiAddServer.Visibility = BarItemVisibility.Always;
            bbiAddVirtualHost.Visibility = BarItemVisibility.Always;
            bbiAddSite.Visibility = BarItemVisibility.Always;
            // Last of the nine reset buttons; a new add button that needs the same reset has to be
            // added to this list, or it will keep whatever visibility it was last given.
            bbiAddKey.Visibility = BarItemVisibility.Always;
        }

        /// <summary>
        /// Utility Method for being able to dispose our resources of our UI child controls contained in this class.
        /// </summary>
        /// <param name="disposing">Indicates whether to dispose of managed and unmanaged resources or only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed child components are released only on the disposing path, and the null check
            // covers a container that was never created.
            if( disposing && components != null )
            {
                // Disposing the container disposes every component registered in it, so those
                // components must not be used after this call.
                components.Dispose();
            }
            // Called whether disposing is true or false, so the base control can release its own
            // resources; it runs after the components container has been released.
            base.Dispose( disposing );
        }
    }
}
