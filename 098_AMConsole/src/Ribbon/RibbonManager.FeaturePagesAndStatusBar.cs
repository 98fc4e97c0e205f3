using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AM.Controls;
using AM.EcaWorkflowGenerator;
using AM.ObjectModel;
using Common;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using EMActionManager;
using ParseLibrary;
using RibbonStatusBar = DevExpress.XtraBars.Ribbon.RibbonStatusBar;
using ExpandedGridView = DevExpress.XtraGrid.Views.Grid.GridView;
using TemplateView = AMConsole.Ribbon.RibbonManager;

namespace AMConsole.Ribbon
{
  public partial class RibbonManager : DevExpress.XtraEditors.XtraUserControl, UIFramework.Interfaces.IRibbonManager
  {
    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponentPart5()
    {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(RibbonManager));
      ((DevExpress.XtraBars.BarItemLinkCollection) this.manageURMItemsGroup.ItemLinks).Add(this.bbiAddURMItem);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.manageURMItemsGroup.ItemLinks).Add(this.bbiRemoveURMItem);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.manageURMItemsGroup.ItemLinks).Add(this.bbiRescanURMSignature);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.manageURMItemsGroup.ItemLinks).Add(this.bbiSelfElevationOptions);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.manageURMItemsGroup.ItemLinks).Add(this.bbiImportActiveXTemplate);
      this.manageURMItemsGroup.Name = "manageURMItemsGroup";
      this.manageURMItemsGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.manageURMItemsGroup, "manageURMItemsGroup");
      this.browserControlPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
        {this.manageBrowserControlItemsGroup});
      this.browserControlPage.Name = "browserControlPage";
      resources.ApplyResources(this.browserControlPage, "browserControlPage");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.manageBrowserControlItemsGroup.ItemLinks).Add(this.bbiBCAddItem);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.manageBrowserControlItemsGroup.ItemLinks).Add(this.bbiBCRemoveItem);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.manageBrowserControlItemsGroup.ItemLinks).Add(this.bbiImportActiveXTemplate);
      this.manageBrowserControlItemsGroup.Name = "manageBrowserControlItemsGroup";
      this.manageBrowserControlItemsGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.manageBrowserControlItemsGroup, "manageBrowserControlItemsGroup");
      this.epaPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
      {
        this.epaEndpointManagementGroup, this.epaInstalledAppsGroup, this.epaDataAcquisitionGroup,
        this.epaApplicationDataGroup, this.epaDataFileOperationsGroup
      });
      this.epaPage.Name = "epaPage";
      resources.ApplyResources(this.epaPage, "epaPage");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaEndpointManagementGroup.ItemLinks).Add(this.bbiAddEndpoint);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaEndpointManagementGroup.ItemLinks).Add(this.bbiRemoveEndpoint);
      this.epaEndpointManagementGroup.Name = "epaEndpointManagementGroup";
      this.epaEndpointManagementGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.epaEndpointManagementGroup, "epaEndpointManagementGroup");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaInstalledAppsGroup.ItemLinks).Add(this.bbiEpaFindInstalledApps);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaInstalledAppsGroup.ItemLinks).Add(this.bbiFindInstalledAppsAllEndpoints);
      this.epaInstalledAppsGroup.Name = "epaInstalledAppsGroup";
      this.epaInstalledAppsGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.epaInstalledAppsGroup, "epaInstalledAppsGroup");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaDataAcquisitionGroup.ItemLinks).Add(this.bbiEpaStartRecording, true);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaDataAcquisitionGroup.ItemLinks).Add(this.bbiEpaStopRecording);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaDataAcquisitionGroup.ItemLinks).Add(this.bbiDeleteFile, true);
      this.epaDataAcquisitionGroup.Name = "epaDataAcquisitionGroup";
      this.epaDataAcquisitionGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.epaDataAcquisitionGroup, "epaDataAcquisitionGroup");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaApplicationDataGroup.ItemLinks).Add(this.bbiShowLoadedFiles);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaApplicationDataGroup.ItemLinks).Add(this.bbiShowDigitalCertificates);
      this.epaApplicationDataGroup.Name = "epaApplicationDataGroup";
      this.epaApplicationDataGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.epaApplicationDataGroup, "epaApplicationDataGroup");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaDataFileOperationsGroup.ItemLinks).Add(this.bbiEpaImportDataFile);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.epaDataFileOperationsGroup.ItemLinks).Add(this.bbiEpaExportDataFile);
      this.epaDataFileOperationsGroup.Name = "epaDataFileOperationsGroup";
      this.epaDataFileOperationsGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.epaDataFileOperationsGroup, "epaDataFileOperationsGroup");
      this.rulesAnalyzerPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
      {
        this.rulesAnalyzerEndpointManagementGroup, this.rulesAnalyzerDataAcquisitionGroup,
        this.rulesAnalyzerDataFilesGroup
      });
      this.rulesAnalyzerPage.Name = "rulesAnalyzerPage";
      resources.ApplyResources(this.rulesAnalyzerPage, "rulesAnalyzerPage");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rulesAnalyzerEndpointManagementGroup.ItemLinks).Add(this.bbiAddEndpoint);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rulesAnalyzerEndpointManagementGroup.ItemLinks).Add(this.bbiRemoveEndpoint);
      this.rulesAnalyzerEndpointManagementGroup.Name = "rulesAnalyzerEndpointManagementGroup";
      this.rulesAnalyzerEndpointManagementGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.rulesAnalyzerEndpointManagementGroup, "rulesAnalyzerEndpointManagementGroup");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rulesAnalyzerDataAcquisitionGroup.ItemLinks).Add(this.bbiRAStartLogging);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rulesAnalyzerDataAcquisitionGroup.ItemLinks).Add(this.bbiRAStopLogging);
      this.rulesAnalyzerDataAcquisitionGroup.Name = "rulesAnalyzerDataAcquisitionGroup";
      this.rulesAnalyzerDataAcquisitionGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.rulesAnalyzerDataAcquisitionGroup, "rulesAnalyzerDataAcquisitionGroup");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rulesAnalyzerDataFilesGroup.ItemLinks).Add(this.bbiRAImportFile);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rulesAnalyzerDataFilesGroup.ItemLinks).Add(this.bbiRAExportFile);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rulesAnalyzerDataFilesGroup.ItemLinks).Add(this.bbiDeleteFile);
      this.rulesAnalyzerDataFilesGroup.Name = "rulesAnalyzerDataFilesGroup";
      this.rulesAnalyzerDataFilesGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.rulesAnalyzerDataFilesGroup, "rulesAnalyzerDataFilesGroup");
      this.rpDeveloper.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
        {this.rpgDeveloper_Diagnostics, this.rpgDeveloperSuperTips, this.rpgDevAuditing, this.ribbonPageGroup1});
      this.rpDeveloper.Name = "rpDeveloper";
      resources.ApplyResources(this.rpDeveloper, "rpDeveloper");
      this.rpDeveloper.Visible = false;
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDeveloper_Diagnostics.ItemLinks).Add(this.bbiDebug_GenericUI);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDeveloper_Diagnostics.ItemLinks).Add(this.bbiDebug_AomTxDebug);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDeveloper_Diagnostics.ItemLinks).Add(this.bbiDebug_ShowWholeConfigXml);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDeveloper_Diagnostics.ItemLinks).Add(this.bbiLiveConfigurationHistory);
      this.rpgDeveloper_Diagnostics.Name = "rpgDeveloper_Diagnostics";
      this.rpgDeveloper_Diagnostics.ShowCaptionButton = false;
      resources.ApplyResources(this.rpgDeveloper_Diagnostics, "rpgDeveloper_Diagnostics");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDeveloperSuperTips.ItemLinks).Add(this.bbiExportSuperTips);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDeveloperSuperTips.ItemLinks).Add(this.bbiImportSuperTips);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDeveloperSuperTips.ItemLinks).Add(this.bbiEditSuperTips, true);
      this.rpgDeveloperSuperTips.Name = "rpgDeveloperSuperTips";
      this.rpgDeveloperSuperTips.ShowCaptionButton = false;
      resources.ApplyResources(this.rpgDeveloperSuperTips, "rpgDeveloperSuperTips");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDevAuditing.ItemLinks).Add(this.bnDevEventCreator);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgDevAuditing.ItemLinks).Add(this.bnDevTemplateCreator);
      this.rpgDevAuditing.Name = "rpgDevAuditing";
      this.rpgDevAuditing.ShowCaptionButton = false;
      resources.ApplyResources(this.rpgDevAuditing, "rpgDevAuditing");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageGroup1.ItemLinks).Add(this.bnDevHelpLinkEditor);
      this.ribbonPageGroup1.Name = "ribbonPageGroup1";
      this.ribbonPageGroup1.ShowCaptionButton = false;
      resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
      this.urmRibbon.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
        {this.ribbonPageGroup5, this.ribbonPageGroup6});
      this.urmRibbon.Name = "urmRibbon";
      resources.ApplyResources(this.urmRibbon, "urmRibbon");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageGroup5.ItemLinks).Add(this.addPolicyButton);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageGroup5.ItemLinks).Add(this.removePolicyButton);
      this.ribbonPageGroup5.Name = "ribbonPageGroup5";
      resources.ApplyResources(this.ribbonPageGroup5, "ribbonPageGroup5");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageGroup6.ItemLinks).Add(this.addGroupActionButton);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageGroup6.ItemLinks).Add(this.removeGroupActionButton);
      this.ribbonPageGroup6.Name = "ribbonPageGroup6";
      resources.ApplyResources(this.ribbonPageGroup6, "ribbonPageGroup6");
      this.privilegeDiscoveryResultPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
        {this.dataPageGroup, this.viewPageGroup, this.ribbonPageNavigate, this.ribbonPageGroup7});
      this.privilegeDiscoveryResultPage.Name = "privilegeDiscoveryResultPage";
      resources.ApplyResources(this.privilegeDiscoveryResultPage, "privilegeDiscoveryResultPage");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.dataPageGroup.ItemLinks).Add(this.bbiPDMConnectToServer);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.dataPageGroup.ItemLinks).Add(this.bbiPDMPurge);
      this.dataPageGroup.Name = "dataPageGroup";
      this.dataPageGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.dataPageGroup, "dataPageGroup");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.viewPageGroup.ItemLinks).Add(this.bbiPDMPrint, true);
      this.viewPageGroup.Name = "viewPageGroup";
      this.viewPageGroup.ShowCaptionButton = false;
      resources.ApplyResources(this.viewPageGroup, "viewPageGroup");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageNavigate.ItemLinks).Add(this.bbiPDMRefresh);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageNavigate.ItemLinks).Add(this.bbiSwitchView);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageNavigate.ItemLinks).Add(this.bbiPDMHiddenApplications);
      this.ribbonPageNavigate.Name = "ribbonPageNavigate";
      this.ribbonPageNavigate.ShowCaptionButton = false;
      resources.ApplyResources(this.ribbonPageNavigate, "ribbonPageNavigate");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageGroup7.ItemLinks).Add(this.bbiBack);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageGroup7.ItemLinks).Add(this.bbiForward);
      this.ribbonPageGroup7.Name = "ribbonPageGroup7";
      this.ribbonPageGroup7.ShowCaptionButton = false;
      resources.ApplyResources(this.ribbonPageGroup7, "ribbonPageGroup7");
      this.optionsPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[]
        {this.ribbonPageGroupOptions});
      this.optionsPage.Name = "optionsPage";
      resources.ApplyResources(this.optionsPage, "optionsPage");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.ribbonPageGroupOptions.ItemLinks).Add(this.bbiSplashScreen);
      this.ribbonPageGroupOptions.Name = "ribbonPageGroupOptions";
      this.ribbonPageGroupOptions.ShowCaptionButton = false;
      resources.ApplyResources(this.ribbonPageGroupOptions, "ribbonPageGroupOptions");
      this.helpPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {this.rpgHelpSupport});
      this.helpPage.Name = "helpPage";
      resources.ApplyResources(this.helpPage, "helpPage");
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgHelpSupport.ItemLinks).Add(this.bbiHelp);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgHelpSupport.ItemLinks).Add(this.bbiAbout);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgHelpSupport.ItemLinks).Add(this.bbiVisitWebsite, true);
      ((DevExpress.XtraBars.BarItemLinkCollection) this.rpgHelpSupport.ItemLinks).Add(this.bbiContactSupport);
      this.rpgHelpSupport.Name = "rpgHelpSupport";
      this.rpgHelpSupport.ShowCaptionButton = false;
      resources.ApplyResources(this.rpgHelpSupport, "rpgHelpSupport");
      resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
      this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
      this.repositoryItemApplicationComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(
          ((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject(
            "repositoryItemApplicationComboBox.Buttons")))),
      });
      this.repositoryItemApplicationComboBox.Name = "repositoryItemApplicationComboBox";
      resources.ApplyResources(this.repositoryItemUserComboBox, "repositoryItemUserComboBox");
      this.repositoryItemUserComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(
          ((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject(
            "repositoryItemUserComboBox.Buttons")))),
      });
      this.repositoryItemUserComboBox.Name = "repositoryItemUserComboBox";
      resources.ApplyResources(this.repositoryItemMachineComboBox, "repositoryItemMachineComboBox");
      this.repositoryItemMachineComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
      {
        new DevExpress.XtraEditors.Controls.EditorButton(
          ((DevExpress.XtraEditors.Controls.ButtonPredefines) (resources.GetObject(
            "repositoryItemMachineComboBox.Buttons")))),
      });
      this.repositoryItemMachineComboBox.Name = "repositoryItemMachineComboBox";
      this.ribbonStatusBar.ItemLinks.Add(this.statusBarStaticItem);
      this.ribbonStatusBar.ItemLinks.Add(this.beiDataProgress);
      this.ribbonStatusBar.ItemLinks.Add(this.beiMarqueeProgress);
      this.ribbonStatusBar.ItemLinks.Add(this.beiCustomRuleMarqueeProgress);
      // 
      // ribbonStatusBar
      // 
      resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
      this.ribbonStatusBar.Name = "ribbonStatusBar";
      this.ribbonStatusBar.Ribbon = this.mainRibbon;
      // 
      // addAccessibleItemPopupMenu
      // 
      this.addAccessibleItemPopupMenu.ItemLinks.Add(this.bbiAddAccessibleFile);
      this.addAccessibleItemPopupMenu.ItemLinks.Add(this.bbiAddAccessibleFolder);
      this.addAccessibleItemPopupMenu.ItemLinks.Add(this.bbiAddAccessibleDrive);
      this.addAccessibleItemPopupMenu.Name = "addAccessibleItemPopupMenu";
      this.addAccessibleItemPopupMenu.Ribbon = this.mainRibbon;
      // 
      // addProhibitedItemPopupMenu
      // 
      this.addProhibitedItemPopupMenu.ItemLinks.Add(this.bbiAddProhibitedFile);
      this.addProhibitedItemPopupMenu.ItemLinks.Add(this.bbiAddProhibitedFolder);
      this.addProhibitedItemPopupMenu.ItemLinks.Add(this.bbiAddProhibitedDrive);
      this.addProhibitedItemPopupMenu.Name = "addProhibitedItemPopupMenu";
      this.addProhibitedItemPopupMenu.Ribbon = this.mainRibbon;
      // 
      // RibbonManager
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.ribbonStatusBar);
      this.Controls.Add(this.mainRibbon);
      this.Name = "RibbonManager";
      this.Load += new System.EventHandler(this.RibbonManager_Load);
      ((System.ComponentModel.ISupportInitialize) (this.mainRibbon)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addRulePopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addCertificatePopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addAPItemsPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addEndpointPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.repositoryItemProgressBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.popupMenuAddClientDevice)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addURMPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.URMAddApplicationPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.SelfElevationPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.popupMenuURMSystemControls)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.AppGroupsPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addProcessPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.URMAddComponentPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addMachinePopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.repositoryItemMarqueeProgressBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.enableAuditingRepositoryItemCheckEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.sortPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addUrlRedirectionPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.repositoryItemCheckEdit1)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.repositoryItemCheckEdit2)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.repositoryItemApplicationComboBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.repositoryItemUserComboBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.repositoryItemMachineComboBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addAccessibleItemPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize) (this.addProhibitedItemPopupMenu)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
