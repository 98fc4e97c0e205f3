/*
 * Builds the console's ribbon and, right after the designer layout exists, shows or hides groups
 * of ribbon commands according to switches read from FeatureVisibility. The constructor creates
 * the layout, assigns Current, subscribes a click handler on the ribbon, then works through one
 * feature switch at a time. Each switch is converted once to a BarItemVisibility, and that single
 * value is copied onto every command tied to the feature, so a ribbon button and its Context twin
 * match after construction. The ribbon and its status bar are handed out through two read-only
 * properties, RibbonControl and StatusBar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Utilities;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using UIFramework.Interfaces;

namespace AMConsole.Ribbon
{
	public partial class RibbonManager : XtraUserControl, IRibbonManager
	{
		/// <summary>
		/// The steps run in a fixed order: layout first, then Current and the click subscription,
		/// then per-feature visibility, then the ribbon-wide switch. Each flag is converted once
		/// and the result reused, so a new button for an existing feature needs only one more
		/// assignment under the matching local variable, not another conversion.
		/// </summary>
		public RibbonManager()
		{
			// Must stay first. No field read below is assigned earlier in this constructor, so
			// moving this call later would leave mainRibbon and the bar items null, and the first
			// Visibility assignment or the Click subscription would throw NullReferenceException.
			this.InitializeComponent();
			// Current is assigned before the click subscription and the visibility steps, so if
			// one of those later steps throws, Current still points at this partly configured
			// instance.
			Current = this;
			// Subscribes through the RibbonControl property, which returns mainRibbon, so the
			// handler sits on the same control whose Visible flag is set at the end. Per C# event
			// rules, running this line a second time would make RibbonControl_Click fire twice per
			// click.
			this.RibbonControl.Click += new EventHandler(this.RibbonControl_Click);

			// Each block below follows the same pattern: one FeatureVisibility flag goes through
			// BarItemVisibilityFromEnabledState, and the single result is assigned to all commands
			// of that feature. Here the rule-collections flag drives three buttons at once:
			// bbiAccessableGroup, bbiProhibitedGroup and bbiAddURMAppGroup.
			BarItemVisibility ruleCollectionsVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.RuleCollectionsEnabled);
			this.bbiAccessableGroup.Visibility = ruleCollectionsVisibility;
			this.bbiProhibitedGroup.Visibility = ruleCollectionsVisibility;
			this.bbiAddURMAppGroup.Visibility = ruleCollectionsVisibility;

			// Every rule type from here through process rules has a ribbon button and a Context
			// button. Both get the same value, so a rule type cannot be offered in one place while
			// it is hidden in the other.
			BarItemVisibility groupRulesVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.GroupRulesEnabled);
			this.bbiAddGroupRule.Visibility = groupRulesVisibility;
			this.bbiAddGroupRuleContext.Visibility = groupRulesVisibility;

			BarItemVisibility userRulesVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.UserRulesEnabled);
			this.bbiAddUserRule.Visibility = userRulesVisibility;
			this.bbiAddUserRuleContext.Visibility = userRulesVisibility;

			BarItemVisibility deviceRulesVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.DeviceRulesEnabled);
			this.bbiAddDeviceRule.Visibility = deviceRulesVisibility;
			this.bbiAddDeviceRuleContext.Visibility = deviceRulesVisibility;

			BarItemVisibility customRulesVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.CustomRulesEnabled);
			this.bbiAddCustomRule.Visibility = customRulesVisibility;
			this.bbiAddCustomRuleContext.Visibility = customRulesVisibility;

			BarItemVisibility scriptedRulesVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.ScriptedRulesEnabled);
			this.bbiAddScriptedRule.Visibility = scriptedRulesVisibility;
			this.bbiAddScriptedRuleContext.Visibility = scriptedRulesVisibility;

			BarItemVisibility processRulesVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.ProcessRulesEnabled);
			this.bbiAddProcessRule.Visibility = processRulesVisibility;
			this.bbiAddProcessRuleContext.Visibility = processRulesVisibility;

			// Only the add button is tied to the URL redirection flag. bbiEditUrlToRedirect is not
			// assigned here and keeps the visibility it has after InitializeComponent.
			BarItemVisibility urlRedirectionVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.BrowserControlUrlRedirectionEnabled);
			this.bbiAddUrlToRedirect.Visibility = urlRedirectionVisibility;

			// One flag covers three commands: web installation, elevated host and ActiveX template
			// import appear or disappear together.
			BarItemVisibility webInstallationVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.BrowserControlWebInstallationEnabled);
			this.bbiAddURMWebInstallation.Visibility = webInstallationVisibility;
			this.bbiAddURMElevatedHost.Visibility = webInstallationVisibility;
			this.bbiImportActiveXTemplate.Visibility = webInstallationVisibility;

			// These three targets are BarSubItem entries rather than buttons. Each one is an
			// entire Windows Store submenu entry, used for application items, accessible items and
			// prohibited items.
			BarItemVisibility windowsStoreVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.WindowsStoreAppItemsEnabled);
			this.bsiAppItemAddWindowsStore.Visibility = windowsStoreVisibility;
			this.bsiAddAccessibleWindowsStore.Visibility = windowsStoreVisibility;
			this.bsiAddProhibitedWindowsStore.Visibility = windowsStoreVisibility;

			// Network connection commands for application items, accessible items and prohibited
			// items share this one value.
			BarItemVisibility networkItemsVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.NetworkItemsEnabled);
			this.bbiAppItemAddNetwork.Visibility = networkItemsVisibility;
			this.bbiAddAccessibleNetworkConnection.Visibility = networkItemsVisibility;
			this.bbiAddProhibitedNetworkConnection.Visibility = networkItemsVisibility;

			// The signature wizard flag also drives groupsScanAll, so turning the wizard off hides
			// the scan-all command as well as the wizard launcher.
			BarItemVisibility signatureWizardVisibility = BarItemVisibilityFromEnabledState(FeatureVisibility.SignatureWizardEnabled);
			this.groupsLaunchSigWizard.Visibility = signatureWizardVisibility;
			this.groupsScanAll.Visibility = signatureWizardVisibility;

			// Control.Visible takes a bool, so the flag is applied directly, without
			// BarItemVisibilityFromEnabledState. When the flag is false the whole mainRibbon is
			// hidden, including any items made visible above.
			this.mainRibbon.Visible = FeatureVisibility.ApplicationTitleBarEnabled;
		}

		/// <summary>
		/// Returns the mainRibbon field unchanged, with no null check. The constructor's Click
		/// subscription depends on this already being non-null when it runs.
		/// </summary>
		public RibbonControl RibbonControl
		{
			get
			{
				return this.mainRibbon;
			}
		}

		/// <summary>
		/// Returns the ribbonStatusBar field unchanged and uncached, so every caller gets whatever
		/// instance the field holds at that moment.
		/// </summary>
		public RibbonStatusBar StatusBar
		{
			get
			{
				return this.ribbonStatusBar;
			}
		}

		private Control m_focusedControl;

		private IContainer components = null;

		/// <summary>
		/// Backing field for the RibbonControl property. It is also the target of the ribbon-wide
		/// Visible switch driven by ApplicationTitleBarEnabled.
		/// </summary>
		private RibbonControl mainRibbon;

		private RibbonPageGroup clipboardGroup;

		/// <summary>
		/// Exposed only through the StatusBar property.
		/// </summary>
		private RibbonStatusBar ribbonStatusBar;

		private BarButtonItem bbiBack;

		private BarButtonItem bbiForward;

		private RibbonPage rpDeveloper;

		private RibbonPageGroup rpgDeveloper_Diagnostics;

		private BarButtonItem bbiArchiving;

		private RibbonPage generalFeaturesPage;

		private RibbonPageGroup configPropertiesGroup;

		private RibbonPageGroup defaultRestrictionsGroup;

		private PopupMenu addAccessibleItemPopupMenu;

		private BarButtonItem bbiExtensionFiltering;

		private BarButtonItem bbiMessageSettings;

		private RibbonPage rulesPage;

		private RibbonPage ruleItemsPage;

		private RibbonPageGroup processGroup;

		private BarButtonItem bbiRemoveRule;

		/// <summary>
		/// Visibility comes from UserRulesEnabled and always equals that of bbiAddUserRuleContext
		/// after construction.
		/// </summary>
		private BarButtonItem bbiAddUserRule;

		/// <summary>
		/// Driven by GroupRulesEnabled together with bbiAddGroupRuleContext.
		/// </summary>
		private BarButtonItem bbiAddGroupRule;

		/// <summary>
		/// Driven by DeviceRulesEnabled together with bbiAddDeviceRuleContext.
		/// </summary>
		private BarButtonItem bbiAddDeviceRule;

		/// <summary>
		/// Driven by CustomRulesEnabled together with bbiAddCustomRuleContext.
		/// </summary>
		private BarButtonItem bbiAddCustomRule;

		/// <summary>
		/// Driven by ScriptedRulesEnabled together with bbiAddScriptedRuleContext.
		/// </summary>
		private BarButtonItem bbiAddScriptedRule;

		private BarButtonItem bbiAddRule;

		private PopupMenu addRulePopupMenu;

		private BarButtonItem bbiAddCertificate;

		private RibbonPageGroup trustedVendorsGroup;

		private PopupMenu addCertificatePopupMenu;

		private BarButtonItem bbiRemoveCertificate;

		private BarButtonItem bbiVerifyCertificate;

		private BarButtonItem bbiAddCertFromSignedFile;

		private BarButtonItem bbiImportFileBasedCertStore;

		private BarButtonItem bbiDebug_GenericUI;

		private BarButtonItem bbiDebug_AomTxDebug;

		private BarButtonItem bbiDebug_ShowWholeConfigXml;

		private BarButtonItem bbiSigRescanGroup;

		private BarButtonItem bbiAddSigGroupItem;

		private BarButtonItem bbiRescanSigGroupItem;

		private BarButtonItem bbiLaunchSigWizard;

		private RibbonPageGroup accessibleProhibitedItemsGroup;

		private BarButtonItem bbiAPIAddItem;

		private BarButtonItem bbiAPIRemoveItem;

		private BarButtonItem bbiAPIAccessTimes;

		private BarButtonItem bbiAPIAppLimits;

		private PopupMenu addAPItemsPopupMenu;

		private BarSubItem bsiAddAccessibleItem;

		private BarSubItem bsiAddProhibitedItem;

		private PopupMenu addProhibitedItemPopupMenu;

		private BarButtonItem bbiAddAccessibleFile;

		private BarButtonItem bbiAddAccessibleFolder;

		private BarButtonItem bbiAddAccessibleDrive;

		private BarButtonItem bbiAddProhibitedFile;

		private BarButtonItem bbiAddProhibitedFolder;

		private BarButtonItem bbiAddProhibitedDrive;

		private BarButtonItem bbiEdcalmeRio;

		private RibbonPage epaPage;

		private BarButtonItem bbiAddEndpoint;

		private BarButtonItem bbiRemoveEndpoint;

		private BarButtonItem bbiEpaStartRecording;

		private BarButtonItem bbiEpaStopRecording;

		private BarButtonItem bbiEpaFindInstalledApps;

		private RibbonPageGroup epaEndpointManagementGroup;

		private RibbonPageGroup epaDataAcquisitionGroup;

		private RibbonPageGroup epaDataFileOperationsGroup;

		private BarButtonItem bbiEpaExportDataFile;

		private BarEditItem beiDataProgress;

		private RepositoryItemProgressBar repositoryItemProgressBar1;

		private BarButtonItem bbiExportSuperTips;

		private BarButtonItem bbiImportSuperTips;

		private BarButtonItem bbiEditSuperTips;

		private RibbonPageGroup rpgDeveloperSuperTips;

		private BarButtonItem bbiAddAccessibleSignature;

		private BarButtonItem bbiAddProhibitedSignature;

		private BarButtonItem bbiAddProhibitedSignatureGroup;

		private BarButtonItem bbiCut;

		private BarButtonItem bbiCopy;

		private BarButtonItem bbiPaste;

		private BarButtonItem bbiAddClientDevices;

		private BarButtonItem bbiRemoveClientDevice;

		private BarButtonItem bbiEpaImportDataFile;

		private BarButtonItem bbiShowLoadedFiles;

		private BarButtonItem bbiShowDigitalCertificates;

		private BarButtonItem bbiUndo;

		private BarButtonItem bbiRedo;

		private RibbonPage rulesAnalyzerPage;

		private RibbonPageGroup rulesAnalyzerEndpointManagementGroup;

		private BarButtonItem bbiAuditing;

		private BarButtonItem bbiConfigurationProfiler;

		private BarButtonItem bbiHelp;

		private BarButtonItem bbiVisitWebsite;

		private BarButtonItem bbiContactSupport;

		private RibbonPageGroup rpgHomeCommon;

		private RibbonPageGroup rpgHelpSupport;

		private BarButtonItem bbiRAStartLogging;

		private BarButtonItem bbiRAStopLogging;

		private RibbonPageGroup rulesAnalyzerDataAcquisitionGroup;

		private BarButtonItem bbiRAImportFile;

		private BarButtonItem bbiRAExportFile;

		private RibbonPageGroup rulesAnalyzerDataFilesGroup;

		private BarButtonItem bnDevEventCreator;

		private RibbonPageGroup rpgDevAuditing;

		private BarButtonItem bbiDeleteFile;

		private BarButtonItem bbiAddNetworkConnectionItem;

		/// <summary>
		/// Shown or hidden by NetworkItemsEnabled, together with bbiAppItemAddNetwork and
		/// bbiAddProhibitedNetworkConnection.
		/// </summary>
		private BarButtonItem bbiAddAccessibleNetworkConnection;

		/// <summary>
		/// Shares the NetworkItemsEnabled visibility with the accessible and application-item
		/// network buttons.
		/// </summary>
		private BarButtonItem bbiAddProhibitedNetworkConnection;

		private BarButtonItem bbiEditNetworkConnection;

		private PopupMenu addEndpointPopupMenu;

		private BarButtonItem bbiAddEndpointFromDeploymentGroup;

		private BarButtonItem bbiAddEndpointFromDomain;

		private BarButtonItem bnDevHelpLinkEditor;

		private RibbonPageGroup ribbonPageGroup1;

		private BarButtonItem bbiScriptOptions;

		private BarButtonItem bbiFindInstalledAppsAllEndpoints;

		private BarButtonItem bbiContextSensitiveHelp;

		private RibbonPageGroup epaInstalledAppsGroup;

		private RibbonPageGroup epaApplicationDataGroup;

		private BarButtonItem bbiAbout;

		private BarButtonItem bbiEditFile;

		private BarButtonItem bbiEditFolder;

		private BarButtonItem bbiEditDrive;

		private BarButtonItem bbiEditSignature;

		private RibbonPage userRightsPage;

		private BarButtonItem bbiAddURMItem;

		private BarButtonItem bbiAddURMFile;

		private BarButtonItem bbiAddURMSignature;

		private BarButtonItem bbiAddSEFile;

		private BarButtonItem bbiAddSESignature;

		private PopupMenu addURMPopupMenu;

		private RibbonPageGroup manageURMItemsGroup;

		private BarButtonItem bbiRemoveURMItem;

		private BarButtonItem bbiRescanURMSignature;

		private BarButtonItem bbiEditURMFile;

		private BarButtonItem bbiEditURMSignature;

		private RepositoryItemCheckEdit repositoryItemCheckEdit2;

		private RepositoryItemCheckEdit repositoryItemCheckEdit1;

		private BarButtonItem barButtonItem1;

		private BarButtonItem barButtonItem2;

		private RibbonPage applicationGroupsRibbon;

		private BarButtonItem barButtonItem3;

		private BarButtonItem barButtonItem4;

		private BarButtonItem groupsAddGroup;

		private BarButtonItem groupsRemoveGroup;

		/// <summary>
		/// Has no flag of its own. Its visibility follows SignatureWizardEnabled, the same as
		/// groupsLaunchSigWizard.
		/// </summary>
		private BarButtonItem groupsScanAll;

		private BarButtonItem groupsAddItemDropdown;

		private BarButtonItem groupsRemoveItem;

		private BarButtonItem groupsEditItem;

		private BarButtonItem groupsRescanItem;

		private RibbonPageGroup ribbonPageGroup2;

		private RibbonPageGroup ribbonPageGroup3;

		private RibbonPageGroup ribbonPageGroup4;

		private BarSubItem barSubItem1;

		private PopupMenu AppGroupsPopupMenu;

		private BarButtonItem bbiAppItemAddFile;

		private BarButtonItem bbiAppItemAddFolder;

		private BarButtonItem bbiAppItemAddDrive;

		private BarButtonItem bbiAppItemAddSignature;

		/// <summary>
		/// The application-item member of the three network buttons controlled by
		/// NetworkItemsEnabled.
		/// </summary>
		private BarButtonItem bbiAppItemAddNetwork;

		/// <summary>
		/// Hidden or shown by SignatureWizardEnabled, in step with groupsScanAll.
		/// </summary>
		private BarButtonItem groupsLaunchSigWizard;

		private BarButtonItem bbiAddProcess;

		private BarButtonItem bbiAddProcessFile;

		private BarButtonItem bbiAddProcessSignature;

		private PopupMenu addProcessPopupMenu;

		private BarButtonItem bbiRemoveProcess;

		/// <summary>
		/// Driven by ProcessRulesEnabled together with bbiAddProcessRuleContext.
		/// </summary>
		private BarButtonItem bbiAddProcessRule;

		private BarButtonItem bbiProcessRuleRescanSignature;

		/// <summary>
		/// One of three buttons controlled by RuleCollectionsEnabled, along with bbiProhibitedGroup
		/// and bbiAddURMAppGroup.
		/// </summary>
		private BarButtonItem bbiAccessableGroup;

		/// <summary>
		/// Takes the same RuleCollectionsEnabled visibility as bbiAccessableGroup.
		/// </summary>
		private BarButtonItem bbiProhibitedGroup;

		/// <summary>
		/// Declared with the full DevExpress.XtraBars name, but it is the same BarButtonItem type
		/// as the unqualified fields. Its visibility mirrors bbiAddUserRule.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem bbiAddUserRuleContext;

		/// <summary>
		/// Mirrors bbiAddGroupRule through GroupRulesEnabled.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem bbiAddGroupRuleContext;

		/// <summary>
		/// Mirrors bbiAddDeviceRule through DeviceRulesEnabled.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem bbiAddDeviceRuleContext;

		/// <summary>
		/// Mirrors bbiAddCustomRule through CustomRulesEnabled.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem bbiAddCustomRuleContext;

		/// <summary>
		/// Mirrors bbiAddScriptedRule through ScriptedRulesEnabled.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem bbiAddScriptedRuleContext;

		/// <summary>
		/// Mirrors bbiAddProcessRule through ProcessRulesEnabled.
		/// </summary>
		private DevExpress.XtraBars.BarButtonItem bbiAddProcessRuleContext;

		private DevExpress.XtraBars.BarButtonItem addPolicyButton;

		private DevExpress.XtraBars.BarButtonItem removePolicyButton;

		private DevExpress.XtraBars.BarButtonItem removeGroupActionButton;

		private DevExpress.XtraBars.Ribbon.RibbonPage urmRibbon;

		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;

		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;

		private DevExpress.XtraBars.BarButtonItem addGroupActionButton;

		private BarButtonItem bbiAddURMFolder;

		/// <summary>
		/// Controlled by RuleCollectionsEnabled, not by a flag of its own, so it appears and
		/// disappears with the accessible and prohibited group buttons.
		/// </summary>
		private BarButtonItem bbiAddURMAppGroup;

		private BarButtonItem bbiAddSEFolder;

		private BarButtonItem bbiAddSEAppGroup;

		private PopupMenu URMAddApplicationPopupMenu;

		private BarButtonItem bbiAddURMApplication;

		private BarButtonItem bbiAddURMComponent;

		private BarButtonItem bbiEditURMFolder;

		private PopupMenu URMAddComponentPopupMenu;

		private BarButtonItem bbiAddURMControlPanelApplet;

		private BarButtonItem bbiAddWKCPAPrinters;

		private BarButtonItem bbiAddWKCPANetworkConnections;

		private BarButtonItem bbiAddWKCPAAddRemovePrograms;

		private BarButtonItem bbiAddURMCustomControlPanelApplet;

		private BarButtonItem bbiEditURMApplet;

		private RibbonPageGroup manageURMPolicyGroup;

		private RibbonPageGroup urmGroupMembershipGroup;

		private BarButtonItem bbiEditActiveXControl;

		/// <summary>
		/// Controlled by BrowserControlWebInstallationEnabled, together with bbiAddURMElevatedHost
		/// and bbiImportActiveXTemplate.
		/// </summary>
		private BarButtonItem bbiAddURMWebInstallation;

		private BarButtonItem bbiEditURMWebInstallation;

		/// <summary>
		/// Shares the web installation flag, so it is hidden whenever bbiAddURMWebInstallation is
		/// hidden.
		/// </summary>
		private BarButtonItem bbiImportActiveXTemplate;

		private BarButtonItem bnDevTemplateCreator;
		
		private BarButtonItem bbiSelfElevation;

        private BarSubItem barSubItem2;
		
		private DevExpress.XtraBars.PopupMenu SelfElevationPopupMenu;

        private RibbonPage privilegeDiscoveryResultPage;

		private BarButtonItem bbiPDMConnectToServer;

		private BarButtonItem bbiPDMPurge;

		private RibbonPageGroup dataPageGroup;

		private RibbonPageGroup viewPageGroup;

		private BarButtonItem bbiPDMPrint;

		private RepositoryItemComboBox repositoryItemApplicationComboBox;

		private RepositoryItemComboBox repositoryItemUserComboBox;

		private RepositoryItemComboBox repositoryItemMachineComboBox;

		private BarButtonItem bbiPDMRefresh;

		private RibbonPageGroup rightsDiscoveryPageGroup;

		private BarButtonItem bbiRemoveMachine;

		private PopupMenu addMachinePopupMenu;

		private BarButtonItem bbiAddMachineFromDeploymentGroup;

		private BarButtonItem bbiAddMachineFromDomain;

		private BarButtonItem barAddMachineFromAD;

		private RibbonPageGroup ribbonPageNavigate;

		private RibbonPageGroup ribbonPageGroup7;

		private BarEditItem beiMarqueeProgress;

		private BarEditItem beiCustomRuleMarqueeProgress;

		private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;

		private BarCheckItem bciEnableAuditing;

		private BarEditItem beiEnableAuditing;

		private RepositoryItemCheckEdit enableAuditingRepositoryItemCheckEdit;

		private BarButtonItem bbiAddMachine;

		private BarButtonItem bbiPDMHiddenApplications;

		private BarButtonGroup barButtonGroup1;

		private BarButtonGroup barButtonGroup2;

		private BarButtonGroup barButtonGroup3;

		/// <summary>
		/// Also tied to BrowserControlWebInstallationEnabled, even though its name does not mention
		/// web installation.
		/// </summary>
		private BarButtonItem bbiAddURMElevatedHost;

		private BarButtonItem editURMElevatedHost;

		private BarButtonItem bbiSortAscending;

		private BarButtonItem bbiSortDescending;

		private PopupMenu sortPopupMenu;

		private BarButtonItem bbiSort;

		private BarButtonItem bbiExpandAll;

		private BarButtonItem bbiCollapseAll;

		private BarButtonItem bbiCustomSettings;

		private BarButtonItem bbiChangeChangeTracking;

		private BarButtonItem bbiConfigurationHistory;

		private BarButtonItem bbiDeleteHistory;

		private BarButtonItem bbiExportHistory;
		private RibbonPageGroup ribbonPageTracking;
		private BarButtonItem bbiLiveConfigurationHistory;
		private RibbonPage editPage;
		private RibbonPage managePage;
		private RibbonPage helpPage;
		private RibbonPage optionsPage;
		private RibbonPageGroup ruleGroup;
		private RibbonPageGroup deviceCustomGroup;
		private RibbonPageGroup scriptedGroup;
		private BarButtonItem bbiSplashScreen;
		private RibbonPageGroup ribbonPageGroupOptions;
		private BarButtonItem bbiAddApplicationControlItem;
		private BarButtonItem barButtonItem6;
		private BarButtonItem barButtonItem7;
		private BarButtonItem barButtonItem8;
		private BarButtonItem barButtonItem9;
		private BarButtonGroup barButtonGroup4;
		private BarButtonItem bbiAddServiceControlItem;
		private BarButtonItem bbiAddEventLogControlItem;
		private BarButtonItem bbiURMAddSystemControls;
		private PopupMenu popupMenuURMSystemControls;
		private BarButtonItem bbiAddComputerIPAddress;
		private BarButtonItem bbiAddOUMembership;
		private BarButtonItem bbiAddComputerGroupMembership;
		private PopupMenu popupMenuAddClientDevice;
		private BarButtonItem bbiAddAccessibleWindowsStoreApp;
		private BarButtonItem bbiAddProhibitedWindowsStoreApp;
		private BarButtonItem bbiEditWindowsStoreApp;
		private BarButtonItem bbiAppItemAddWindowsStoreApp;
		private BarButtonItem bbiSelfElevationOptions;
		private BarButtonItem bbiBCAddItem;
		private BarButtonItem bbiBCRemoveItem;
		private RibbonPage browserControlPage;
		private RibbonPageGroup manageBrowserControlItemsGroup;
		private PopupMenu addUrlRedirectionPopupMenu;
		/// <summary>
		/// The only command set by BrowserControlUrlRedirectionEnabled in the constructor.
		/// </summary>
		private BarButtonItem bbiAddUrlToRedirect;
		private BarButtonItem bbiEditUrlToRedirect;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup importGroup;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonImportGroup;
		private DevExpress.XtraBars.BarButtonItem bbiSwitchView;
		private BarStaticItem statusBarStaticItem;
		private BarButtonItem bbiAddProhibitedWindowsStorePublisher;
		private BarButtonItem bbiAddAccessibleWindowsStorePublisher;
		private BarButtonItem bbiAppItemAddWindowsStorePublisher;
		private BarButtonItem bbiEditWindowsStorePublisher;
		/// <summary>
		/// A submenu entry whose visibility follows WindowsStoreAppItemsEnabled, the same as
		/// bsiAddProhibitedWindowsStore and bsiAppItemAddWindowsStore.
		/// </summary>
		private BarSubItem bsiAddAccessibleWindowsStore;
        /// <summary>
        /// Prohibited-items counterpart of bsiAddAccessibleWindowsStore, with the same
        /// WindowsStoreAppItemsEnabled visibility.
        /// </summary>
        private BarSubItem bsiAddProhibitedWindowsStore;
		/// <summary>
		/// Application-item counterpart of the two Windows Store submenus above, set from the same
		/// flag.
		/// </summary>
		private BarSubItem bsiAppItemAddWindowsStore;
		private BarButtonItem bbiAddAccessibleWindowsStoreAllApps;
		private BarButtonItem bbiAddProhibitedWindowsStoreAllApps;
		private BarButtonItem bbiAppItemAddWindowsStoreAllApps;
		private BarButtonItem bbiAddProcessTerminationControl;
		private BarButtonItem bbiProcessTerminationControlFile;
		private BarButtonItem bbiProcessTerminationControlFolder;
		private BarSubItem bsiProcessTerminationControls;
		private BarButtonItem bbiEditSystemControlItem;
		private BarButtonItem bbiEditSEItem;
		private BarButtonItem bbiEditSESignature;
		private BarButtonItem bbiAddProcessApplicationGroup;
		private BarButtonItem bbiAddProcessFolder;
	}
}
