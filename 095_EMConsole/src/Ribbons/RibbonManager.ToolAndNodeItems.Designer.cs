namespace EMConsole.Ribbons
{
  public partial class RibbonManager : DevExpress.XtraEditors.XtraUserControl, UIFramework.Interfaces.IRibbonManager
  {
    private void InitializeComponentPart3()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonManager));
      // 
      // bbiImportExport
      // 
            this.bbiImportExport.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiImportExport.ImageOptions.DisabledLargeImage")));
            this.bbiImportExport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiImportExport.ImageOptions.Image")));
            this.bbiImportExport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiImportExport.ImageOptions.LargeImage")));
            this.bbiImportExport.Name = "bbiImportExport";
      // 
      // importExportMenu
      // 
            this.importExportMenu.ItemLinks.Add(this.bbiImport);
            this.importExportMenu.ItemLinks.Add(this.bbiExport);
            this.importExportMenu.Name = "importExportMenu";
            this.importExportMenu.Ribbon = this.ribbonControl;
      // 
      // bbiImport
      // 
            resources.ApplyResources(this.bbiImport, "bbiImport");
            this.bbiImport.Id = 109;
            this.bbiImport.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiImport.ImageOptions.DisabledImage")));
            this.bbiImport.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiImport.ImageOptions.DisabledLargeImage")));
            this.bbiImport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiImport.ImageOptions.Image")));
            this.bbiImport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiImport.ImageOptions.LargeImage")));
            this.bbiImport.Name = "bbiImport";
      // 
      // bbiExport
      // 
            resources.ApplyResources(this.bbiExport, "bbiExport");
            this.bbiExport.Id = 110;
            this.bbiExport.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiExport.ImageOptions.DisabledImage")));
            this.bbiExport.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiExport.ImageOptions.DisabledLargeImage")));
            this.bbiExport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiExport.ImageOptions.Image")));
            this.bbiExport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiExport.ImageOptions.LargeImage")));
            this.bbiExport.Name = "bbiExport";
      // 
      // bbiRunConditions
      // 
            this.bbiRunConditions.ActAsDropDown = true;
      this.bbiRunConditions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiRunConditions, "bbiRunConditions");
            this.bbiRunConditions.Id = 112;
            this.bbiRunConditions.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiRunConditions.ImageOptions.DisabledImage")));
            this.bbiRunConditions.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiRunConditions.ImageOptions.DisabledLargeImage")));
            this.bbiRunConditions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiRunConditions.ImageOptions.Image")));
            this.bbiRunConditions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiRunConditions.ImageOptions.LargeImage")));
            this.bbiRunConditions.Name = "bbiRunConditions";
      this.bbiRunConditions.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText)));
      // 
      // bbiProfileAnalysis
      // 
            resources.ApplyResources(this.bbiProfileAnalysis, "bbiProfileAnalysis");
            this.bbiProfileAnalysis.Id = 113;
            this.bbiProfileAnalysis.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiProfileAnalysis.ImageOptions.DisabledImage")));
            this.bbiProfileAnalysis.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiProfileAnalysis.ImageOptions.DisabledLargeImage")));
            this.bbiProfileAnalysis.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiProfileAnalysis.ImageOptions.Image")));
            this.bbiProfileAnalysis.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiProfileAnalysis.ImageOptions.LargeImage")));
            this.bbiProfileAnalysis.Name = "bbiProfileAnalysis";
      // 
      // bbiSIWizard
      // 
            resources.ApplyResources(this.bbiSIWizard, "bbiSIWizard");
            this.bbiSIWizard.Id = 114;
            this.bbiSIWizard.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSIWizard.ImageOptions.Image")));
            this.bbiSIWizard.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSIWizard.ImageOptions.LargeImage")));
            this.bbiSIWizard.Name = "bbiSIWizard";
      // 
      // bbiHelpLinkEditor
      // 
            resources.ApplyResources(this.bbiHelpLinkEditor, "bbiHelpLinkEditor");
            this.bbiHelpLinkEditor.Id = 115;
            this.bbiHelpLinkEditor.Name = "bbiHelpLinkEditor";
      // 
      // bbiEnvironmentVariable
      // 
            resources.ApplyResources(this.bbiEnvironmentVariable, "bbiEnvironmentVariable");
            this.bbiEnvironmentVariable.Id = 116;
            this.bbiEnvironmentVariable.Name = "bbiEnvironmentVariable";
      // 
      // bbiConfigureUserPersonalization
      // 
            resources.ApplyResources(this.bbiConfigureUserPersonalization, "bbiConfigureUserPersonalization");
            this.bbiConfigureUserPersonalization.Id = 118;
            this.bbiConfigureUserPersonalization.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiConfigureUserPersonalization.ImageOptions.Image")));
      this.bbiConfigureUserPersonalization.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiConfigureUserPersonalization.ImageOptions.LargeImage")));
      this.bbiConfigureUserPersonalization.Name = "bbiConfigureUserPersonalization";
      // 
      // bbiQuickSave
      // 
            resources.ApplyResources(this.bbiQuickSave, "bbiQuickSave");
            this.bbiQuickSave.Id = 119;
            this.bbiQuickSave.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiQuickSave.ImageOptions.DisabledImage")));
            this.bbiQuickSave.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiQuickSave.ImageOptions.DisabledLargeImage")));
            this.bbiQuickSave.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiQuickSave.ImageOptions.Image")));
            this.bbiQuickSave.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiQuickSave.ImageOptions.LargeImage")));
            this.bbiQuickSave.Name = "bbiQuickSave";
      // 
      // statusBarLocation
      // 
            resources.ApplyResources(this.statusBarLocation, "statusBarLocation");
            this.statusBarLocation.Id = 123;
            this.statusBarLocation.Name = "statusBarLocation";
      // 
      // statusBarConfigurationVersion
      // 
      this.statusBarConfigurationVersion.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.statusBarConfigurationVersion, "statusBarConfigurationVersion");
            this.statusBarConfigurationVersion.Id = 124;
            this.statusBarConfigurationVersion.Name = "statusBarConfigurationVersion";
      // 
      // bbiAuditingDefinitions
      // 
            resources.ApplyResources(this.bbiAuditingDefinitions, "bbiAuditingDefinitions");
            this.bbiAuditingDefinitions.Id = 130;
            this.bbiAuditingDefinitions.Name = "bbiAuditingDefinitions";
      // 
      // bbiAddApplicationGroup
      // 
            resources.ApplyResources(this.bbiAddApplicationGroup, "bbiAddApplicationGroup");
            this.bbiAddApplicationGroup.Id = 131;
            this.bbiAddApplicationGroup.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAddApplicationGroup.ImageOptions.DisabledImage")));
            this.bbiAddApplicationGroup.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddApplicationGroup.ImageOptions.DisabledLargeImage")));
            this.bbiAddApplicationGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAddApplicationGroup.ImageOptions.Image")));
            this.bbiAddApplicationGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddApplicationGroup.ImageOptions.LargeImage")));
            this.bbiAddApplicationGroup.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.bbiAddApplicationGroup.Name = "bbiAddApplicationGroup";
      // 
      // bbiAddProfileGroup
      // 
            resources.ApplyResources(this.bbiAddProfileGroup, "bbiAddProfileGroup");
            this.bbiAddProfileGroup.Id = 133;
            this.bbiAddProfileGroup.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAddProfileGroup.ImageOptions.DisabledImage")));
            this.bbiAddProfileGroup.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddProfileGroup.ImageOptions.DisabledLargeImage")));
            this.bbiAddProfileGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAddProfileGroup.ImageOptions.Image")));
            this.bbiAddProfileGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddProfileGroup.ImageOptions.LargeImage")));
            this.bbiAddProfileGroup.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.bbiAddProfileGroup.Name = "bbiAddProfileGroup";
      // 
      // bbiAddServer
      // 
            resources.ApplyResources(this.bbiAddServer, "bbiAddServer");
            this.bbiAddServer.Id = 134;
            this.bbiAddServer.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAddServer.ImageOptions.DisabledImage")));
            this.bbiAddServer.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddServer.ImageOptions.DisabledLargeImage")));
            this.bbiAddServer.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAddServer.ImageOptions.Image")));
            this.bbiAddServer.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddServer.ImageOptions.LargeImage")));
            this.bbiAddServer.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Insert)));
            this.bbiAddServer.Name = "bbiAddServer";
      // 
      // bbiAddSite
      // 
            resources.ApplyResources(this.bbiAddSite, "bbiAddSite");
            this.bbiAddSite.Id = 135;
            this.bbiAddSite.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAddSite.ImageOptions.DisabledImage")));
            this.bbiAddSite.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddSite.ImageOptions.DisabledLargeImage")));
            this.bbiAddSite.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAddSite.ImageOptions.Image")));
            this.bbiAddSite.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddSite.ImageOptions.LargeImage")));
            this.bbiAddSite.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Insert);
            this.bbiAddSite.Name = "bbiAddSite";
      // 
      // bbiRefresh
      // 
            resources.ApplyResources(this.bbiRefresh, "bbiRefresh");
            this.bbiRefresh.Id = 137;
            this.bbiRefresh.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiRefresh.ImageOptions.DisabledImage")));
            this.bbiRefresh.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiRefresh.ImageOptions.DisabledLargeImage")));
            this.bbiRefresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiRefresh.ImageOptions.Image")));
            this.bbiRefresh.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiRefresh.ImageOptions.LargeImage")));
            this.bbiRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.bbiRefresh.Name = "bbiRefresh";
      // 
      // bbiShortcut
      // 
            this.bbiShortcut.ActAsDropDown = true;
      this.bbiShortcut.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiShortcut, "bbiShortcut");
            this.bbiShortcut.Id = 141;
            this.bbiShortcut.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiShortcut.ImageOptions.DisabledImage")));
            this.bbiShortcut.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiShortcut.ImageOptions.DisabledLargeImage")));
            this.bbiShortcut.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiShortcut.ImageOptions.Image")));
            this.bbiShortcut.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiShortcut.ImageOptions.LargeImage")));
            this.bbiShortcut.Name = "bbiShortcut";
      this.bbiShortcut.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText)));
      // 
      // bbiEditAction
      // 
            resources.ApplyResources(this.bbiEditAction, "bbiEditAction");
            this.bbiEditAction.Id = 145;
            this.bbiEditAction.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiEditAction.ImageOptions.DisabledImage")));
            this.bbiEditAction.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiEditAction.ImageOptions.DisabledLargeImage")));
            this.bbiEditAction.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiEditAction.ImageOptions.Image")));
            this.bbiEditAction.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiEditAction.ImageOptions.LargeImage")));
            this.bbiEditAction.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Return);
            this.bbiEditAction.Name = "bbiEditAction";
      // 
      // bbiAuthorizedUsers
      // 
            resources.ApplyResources(this.bbiAuthorizedUsers, "bbiAuthorizedUsers");
            this.bbiAuthorizedUsers.Id = 146;
            this.bbiAuthorizedUsers.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAuthorizedUsers.ImageOptions.DisabledImage")));
            this.bbiAuthorizedUsers.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAuthorizedUsers.ImageOptions.DisabledLargeImage")));
            this.bbiAuthorizedUsers.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAuthorizedUsers.ImageOptions.Image")));
            this.bbiAuthorizedUsers.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAuthorizedUsers.ImageOptions.LargeImage")));
            this.bbiAuthorizedUsers.Name = "bbiAuthorizedUsers";
      // 
      // bbiContextHelp
      // 
            resources.ApplyResources(this.bbiContextHelp, "bbiContextHelp");
            this.bbiContextHelp.CloseSubMenuOnClick = false;
            this.bbiContextHelp.Id = 147;
            this.bbiContextHelp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiContextHelp.ImageOptions.Image")));
      this.bbiContextHelp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiContextHelp.ImageOptions.LargeImage")));
      this.bbiContextHelp.Name = "bbiContextHelp";
      // 
      // bbiConfigurationProfiler
      // 
            resources.ApplyResources(this.bbiConfigurationProfiler, "bbiConfigurationProfiler");
            this.bbiConfigurationProfiler.Id = 152;
            this.bbiConfigurationProfiler.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiConfigurationProfiler.ImageOptions.DisabledImage")));
            this.bbiConfigurationProfiler.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiConfigurationProfiler.ImageOptions.DisabledLargeImage")));
            this.bbiConfigurationProfiler.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiConfigurationProfiler.ImageOptions.Image")));
            this.bbiConfigurationProfiler.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiConfigurationProfiler.ImageOptions.LargeImage")));
            this.bbiConfigurationProfiler.Name = "bbiConfigurationProfiler";
      // 
      // bbiAbout
      // 
            resources.ApplyResources(this.bbiAbout, "bbiAbout");
            this.bbiAbout.Id = 153;
            this.bbiAbout.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAbout.ImageOptions.DisabledImage")));
            this.bbiAbout.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAbout.ImageOptions.DisabledLargeImage")));
            this.bbiAbout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAbout.ImageOptions.Image")));
            this.bbiAbout.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAbout.ImageOptions.LargeImage")));
            this.bbiAbout.Name = "bbiAbout";
      // 
      // bbiHiddenUserActions
      // 
            this.bbiHiddenUserActions.ActAsDropDown = true;
      this.bbiHiddenUserActions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiHiddenUserActions, "bbiHiddenUserActions");
            this.bbiHiddenUserActions.Id = 154;
            this.bbiHiddenUserActions.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenUserActions.ImageOptions.DisabledImage")));
            this.bbiHiddenUserActions.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenUserActions.ImageOptions.DisabledLargeImage")));
            this.bbiHiddenUserActions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiHiddenUserActions.ImageOptions.Image")));
            this.bbiHiddenUserActions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenUserActions.ImageOptions.LargeImage")));
            this.bbiHiddenUserActions.Name = "bbiHiddenUserActions";
      // 
      // bbiHiddenComputerActions
      // 
            this.bbiHiddenComputerActions.ActAsDropDown = true;
      this.bbiHiddenComputerActions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiHiddenComputerActions, "bbiHiddenComputerActions");
            this.bbiHiddenComputerActions.Id = 155;
            this.bbiHiddenComputerActions.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenComputerActions.ImageOptions.DisabledImage")));
            this.bbiHiddenComputerActions.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenComputerActions.ImageOptions.DisabledLargeImage")));
            this.bbiHiddenComputerActions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiHiddenComputerActions.ImageOptions.Image")));
            this.bbiHiddenComputerActions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenComputerActions.ImageOptions.LargeImage")));
            this.bbiHiddenComputerActions.Name = "bbiHiddenComputerActions";
      // 
      // bbiNodeMoveUp
      // 
            resources.ApplyResources(this.bbiNodeMoveUp, "bbiNodeMoveUp");
            this.bbiNodeMoveUp.Id = 156;
            this.bbiNodeMoveUp.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeMoveUp.ImageOptions.DisabledImage")));
            this.bbiNodeMoveUp.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeMoveUp.ImageOptions.DisabledLargeImage")));
            this.bbiNodeMoveUp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNodeMoveUp.ImageOptions.Image")));
            this.bbiNodeMoveUp.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeMoveUp.ImageOptions.LargeImage")));
            this.bbiNodeMoveUp.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.bbiNodeMoveUp.Name = "bbiNodeMoveUp";
      // 
      // bbiNodeMoveDown
      // 
            resources.ApplyResources(this.bbiNodeMoveDown, "bbiNodeMoveDown");
            this.bbiNodeMoveDown.Id = 157;
            this.bbiNodeMoveDown.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeMoveDown.ImageOptions.DisabledImage")));
            this.bbiNodeMoveDown.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeMoveDown.ImageOptions.DisabledLargeImage")));
            this.bbiNodeMoveDown.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNodeMoveDown.ImageOptions.Image")));
            this.bbiNodeMoveDown.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeMoveDown.ImageOptions.LargeImage")));
            this.bbiNodeMoveDown.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.bbiNodeMoveDown.Name = "bbiNodeMoveDown";
      // 
      // bbiNodesDelete
      // 
            resources.ApplyResources(this.bbiNodesDelete, "bbiNodesDelete");
            this.bbiNodesDelete.Id = 158;
            this.bbiNodesDelete.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesDelete.ImageOptions.DisabledImage")));
            this.bbiNodesDelete.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesDelete.ImageOptions.DisabledLargeImage")));
            this.bbiNodesDelete.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNodesDelete.ImageOptions.Image")));
            this.bbiNodesDelete.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesDelete.ImageOptions.LargeImage")));
            this.bbiNodesDelete.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
            this.bbiNodesDelete.Name = "bbiNodesDelete";
      // 
      // loadProgressBarEditItem
      // 
      this.loadProgressBarEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.loadProgressBarEditItem, "loadProgressBarEditItem");
      this.loadProgressBarEditItem.Edit = this.repositoryItemProgressBar1;
            this.loadProgressBarEditItem.Id = 160;
            this.loadProgressBarEditItem.Name = "loadProgressBarEditItem";
      this.loadProgressBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // repositoryItemProgressBar1
      // 
      this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
      // 
      // bbiHiddenADActions
      // 
            this.bbiHiddenADActions.ActAsDropDown = true;
      this.bbiHiddenADActions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiHiddenADActions, "bbiHiddenADActions");
            this.bbiHiddenADActions.Id = 161;
            this.bbiHiddenADActions.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenADActions.ImageOptions.DisabledImage")));
            this.bbiHiddenADActions.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenADActions.ImageOptions.DisabledLargeImage")));
            this.bbiHiddenADActions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiHiddenADActions.ImageOptions.Image")));
            this.bbiHiddenADActions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenADActions.ImageOptions.LargeImage")));
            this.bbiHiddenADActions.Name = "bbiHiddenADActions";
      // 
      // bbiHiddenSessionConditions
      // 
            this.bbiHiddenSessionConditions.ActAsDropDown = true;
      this.bbiHiddenSessionConditions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiHiddenSessionConditions, "bbiHiddenSessionConditions");
            this.bbiHiddenSessionConditions.Id = 161;
            this.bbiHiddenSessionConditions.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenSessionConditions.ImageOptions.DisabledImage")));
            this.bbiHiddenSessionConditions.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenSessionConditions.ImageOptions.DisabledLargeImage")));
            this.bbiHiddenSessionConditions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiHiddenSessionConditions.ImageOptions.Image")));
            this.bbiHiddenSessionConditions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHiddenSessionConditions.ImageOptions.LargeImage")));
            this.bbiHiddenSessionConditions.Name = "bbiHiddenSessionConditions";
      // 
      // bbiViolationsIndicator
      // 
      this.bbiViolationsIndicator.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.bbiViolationsIndicator, "bbiViolationsIndicator");
            this.bbiViolationsIndicator.Id = 162;
            this.bbiViolationsIndicator.Name = "bbiViolationsIndicator";
      this.bbiViolationsIndicator.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
      this.bbiViolationsIndicator.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // bbiHiddenAddApplication
      // 
            resources.ApplyResources(this.bbiHiddenAddApplication, "bbiHiddenAddApplication");
            this.bbiHiddenAddApplication.Id = 163;
            this.bbiHiddenAddApplication.Name = "bbiHiddenAddApplication";
      // 
      // bbiHiddenAddApplicationGroup
      // 
            resources.ApplyResources(this.bbiHiddenAddApplicationGroup, "bbiHiddenAddApplicationGroup");
            this.bbiHiddenAddApplicationGroup.Id = 164;
            this.bbiHiddenAddApplicationGroup.Name = "bbiHiddenAddApplicationGroup";
      // 
      // bbiEncryptedVariableLibrary
      // 
            resources.ApplyResources(this.bbiEncryptedVariableLibrary, "bbiEncryptedVariableLibrary");
            this.bbiEncryptedVariableLibrary.Id = 165;
            this.bbiEncryptedVariableLibrary.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiEncryptedVariableLibrary.ImageOptions.DisabledImage")));
            this.bbiEncryptedVariableLibrary.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiEncryptedVariableLibrary.ImageOptions.DisabledLargeImage")));
            this.bbiEncryptedVariableLibrary.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiEncryptedVariableLibrary.ImageOptions.Image")));
            this.bbiEncryptedVariableLibrary.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiEncryptedVariableLibrary.ImageOptions.LargeImage")));
            this.bbiEncryptedVariableLibrary.Name = "bbiEncryptedVariableLibrary";
      // 
      // bbiFlowControl
      // 
            this.bbiFlowControl.ActAsDropDown = true;
      this.bbiFlowControl.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiFlowControl, "bbiFlowControl");
            this.bbiFlowControl.Id = 166;
            this.bbiFlowControl.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiFlowControl.ImageOptions.DisabledImage")));
            this.bbiFlowControl.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiFlowControl.ImageOptions.DisabledLargeImage")));
            this.bbiFlowControl.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiFlowControl.ImageOptions.Image")));
            this.bbiFlowControl.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiFlowControl.ImageOptions.LargeImage")));
            this.bbiFlowControl.Name = "bbiFlowControl";
      this.bbiFlowControl.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText)));
      // 
      // bbiGlobalSettings
      // 
            resources.ApplyResources(this.bbiGlobalSettings, "bbiGlobalSettings");
      this.bbiGlobalSettings.GroupIndex = 2;
            this.bbiGlobalSettings.Id = 167;
            this.bbiGlobalSettings.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiGlobalSettings.ImageOptions.DisabledImage")));
            this.bbiGlobalSettings.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiGlobalSettings.ImageOptions.DisabledLargeImage")));
            this.bbiGlobalSettings.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiGlobalSettings.ImageOptions.Image")));
            this.bbiGlobalSettings.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiGlobalSettings.ImageOptions.LargeImage")));
            this.bbiGlobalSettings.Name = "bbiGlobalSettings";
      // 
      // bbiSIDRefresh
      // 
            resources.ApplyResources(this.bbiSIDRefresh, "bbiSIDRefresh");
            this.bbiSIDRefresh.Id = 168;
            this.bbiSIDRefresh.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiSIDRefresh.ImageOptions.DisabledImage")));
            this.bbiSIDRefresh.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSIDRefresh.ImageOptions.DisabledLargeImage")));
            this.bbiSIDRefresh.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSIDRefresh.ImageOptions.Image")));
            this.bbiSIDRefresh.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSIDRefresh.ImageOptions.LargeImage")));
            this.bbiSIDRefresh.Name = "bbiSIDRefresh";
      // 
      // bbiAddVirtualHost
      // 
            resources.ApplyResources(this.bbiAddVirtualHost, "bbiAddVirtualHost");
            this.bbiAddVirtualHost.Id = 169;
            this.bbiAddVirtualHost.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAddVirtualHost.ImageOptions.DisabledImage")));
            this.bbiAddVirtualHost.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddVirtualHost.ImageOptions.DisabledLargeImage")));
            this.bbiAddVirtualHost.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAddVirtualHost.ImageOptions.Image")));
            this.bbiAddVirtualHost.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddVirtualHost.ImageOptions.LargeImage")));
            this.bbiAddVirtualHost.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Insert)));
            this.bbiAddVirtualHost.Name = "bbiAddVirtualHost";
      // 
      // bbiOldStyleConfig
      // 
            resources.ApplyResources(this.bbiOldStyleConfig, "bbiOldStyleConfig");
            this.bbiOldStyleConfig.Id = 172;
            this.bbiOldStyleConfig.Name = "bbiOldStyleConfig";
      // 
      // bbiConvertSchema
      // 
            resources.ApplyResources(this.bbiConvertSchema, "bbiConvertSchema");
            this.bbiConvertSchema.Id = 173;
            this.bbiConvertSchema.Name = "bbiConvertSchema";
      // 
      // bbiSessionData
      // 
            resources.ApplyResources(this.bbiSessionData, "bbiSessionData");
            this.bbiSessionData.Id = 174;
            this.bbiSessionData.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiSessionData.ImageOptions.Image")));
      this.bbiSessionData.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiSessionData.ImageOptions.LargeImage")));
      this.bbiSessionData.Name = "bbiSessionData";
      // 
      // bbiEnvironment
      // 
            this.bbiEnvironment.ActAsDropDown = true;
      this.bbiEnvironment.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiEnvironment, "bbiEnvironment");
            this.bbiEnvironment.Id = 180;
            this.bbiEnvironment.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiEnvironment.ImageOptions.DisabledImage")));
            this.bbiEnvironment.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiEnvironment.ImageOptions.DisabledLargeImage")));
            this.bbiEnvironment.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiEnvironment.ImageOptions.Image")));
            this.bbiEnvironment.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiEnvironment.ImageOptions.LargeImage")));
            this.bbiEnvironment.Name = "bbiEnvironment";
      this.bbiEnvironment.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText)));
      // 
      // bbiNodeRunNode
      // 
            this.bbiNodeRunNode.ActAsDropDown = true;
      this.bbiNodeRunNode.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiNodeRunNode, "bbiNodeRunNode");
            this.bbiNodeRunNode.Id = 177;
            this.bbiNodeRunNode.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeRunNode.ImageOptions.DisabledImage")));
            this.bbiNodeRunNode.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeRunNode.ImageOptions.DisabledLargeImage")));
            this.bbiNodeRunNode.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNodeRunNode.ImageOptions.Image")));
            this.bbiNodeRunNode.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodeRunNode.ImageOptions.LargeImage")));
            this.bbiNodeRunNode.Name = "bbiNodeRunNode";
      // 
      // bbiAddMultiNode
      // 
            resources.ApplyResources(this.bbiAddMultiNode, "bbiAddMultiNode");
            this.bbiAddMultiNode.Id = 178;
            this.bbiAddMultiNode.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAddMultiNode.ImageOptions.DisabledImage")));
            this.bbiAddMultiNode.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddMultiNode.ImageOptions.DisabledLargeImage")));
            this.bbiAddMultiNode.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAddMultiNode.ImageOptions.Image")));
            this.bbiAddMultiNode.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddMultiNode.ImageOptions.LargeImage")));
            this.bbiAddMultiNode.Name = "bbiAddMultiNode";
      // 
      // bbiFileFolder
      // 
            this.bbiFileFolder.ActAsDropDown = true;
      this.bbiFileFolder.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiFileFolder, "bbiFileFolder");
            this.bbiFileFolder.Id = 179;
            this.bbiFileFolder.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiFileFolder.ImageOptions.DisabledImage")));
            this.bbiFileFolder.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiFileFolder.ImageOptions.DisabledLargeImage")));
            this.bbiFileFolder.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiFileFolder.ImageOptions.Image")));
            this.bbiFileFolder.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiFileFolder.ImageOptions.LargeImage")));
            this.bbiFileFolder.Name = "bbiFileFolder";
      this.bbiFileFolder.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
      // 
      // bbiRegConditions
      // 
            this.bbiRegConditions.ActAsDropDown = true;
      this.bbiRegConditions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiRegConditions, "bbiRegConditions");
            this.bbiRegConditions.Id = 180;
            this.bbiRegConditions.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiRegConditions.ImageOptions.DisabledImage")));
            this.bbiRegConditions.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiRegConditions.ImageOptions.DisabledLargeImage")));
            this.bbiRegConditions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiRegConditions.ImageOptions.Image")));
            this.bbiRegConditions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiRegConditions.ImageOptions.LargeImage")));
            this.bbiRegConditions.Name = "bbiRegConditions";
      this.bbiRegConditions.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
      // 
      // bbiNodesAddGroup
      // 
            this.bbiNodesAddGroup.ActAsDropDown = true;
      this.bbiNodesAddGroup.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.bbiNodesAddGroup, "bbiNodesAddGroup");
            this.bbiNodesAddGroup.Id = 182;
            this.bbiNodesAddGroup.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesAddGroup.ImageOptions.DisabledImage")));
            this.bbiNodesAddGroup.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesAddGroup.ImageOptions.DisabledLargeImage")));
            this.bbiNodesAddGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiNodesAddGroup.ImageOptions.Image")));
            this.bbiNodesAddGroup.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiNodesAddGroup.ImageOptions.LargeImage")));
            this.bbiNodesAddGroup.Name = "bbiNodesAddGroup";
      // 
      // bbiPersonalizationImport
      // 
            resources.ApplyResources(this.bbiPersonalizationImport, "bbiPersonalizationImport");
            this.bbiPersonalizationImport.Id = 193;
            this.bbiPersonalizationImport.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiPersonalizationImport.ImageOptions.DisabledImage")));
            this.bbiPersonalizationImport.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiPersonalizationImport.ImageOptions.DisabledLargeImage")));
            this.bbiPersonalizationImport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiPersonalizationImport.ImageOptions.Image")));
            this.bbiPersonalizationImport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiPersonalizationImport.ImageOptions.LargeImage")));
            this.bbiPersonalizationImport.Name = "bbiPersonalizationImport";
      // 
      // bbiPersonalizationExport
      // 
            resources.ApplyResources(this.bbiPersonalizationExport, "bbiPersonalizationExport");
            this.bbiPersonalizationExport.Id = 194;
            this.bbiPersonalizationExport.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiPersonalizationExport.ImageOptions.DisabledImage")));
            this.bbiPersonalizationExport.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiPersonalizationExport.ImageOptions.DisabledLargeImage")));
            this.bbiPersonalizationExport.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiPersonalizationExport.ImageOptions.Image")));
            this.bbiPersonalizationExport.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiPersonalizationExport.ImageOptions.LargeImage")));
            this.bbiPersonalizationExport.Name = "bbiPersonalizationExport";
      // 
      // bbiAddManagedFolder
      // 
            resources.ApplyResources(this.bbiAddManagedFolder, "bbiAddManagedFolder");
            this.bbiAddManagedFolder.Id = 196;
            this.bbiAddManagedFolder.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAddManagedFolder.ImageOptions.DisabledImage")));
            this.bbiAddManagedFolder.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddManagedFolder.ImageOptions.DisabledLargeImage")));
            this.bbiAddManagedFolder.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAddManagedFolder.ImageOptions.Image")));
            this.bbiAddManagedFolder.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddManagedFolder.ImageOptions.LargeImage")));
            this.bbiAddManagedFolder.Name = "bbiAddManagedFolder";
      // 
      // bbiCustomGlobalSettings
      // 
            resources.ApplyResources(this.bbiCustomGlobalSettings, "bbiCustomGlobalSettings");
            this.bbiCustomGlobalSettings.Id = 212;
            this.bbiCustomGlobalSettings.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiCustomGlobalSettings.ImageOptions.DisabledImage")));
            this.bbiCustomGlobalSettings.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiCustomGlobalSettings.ImageOptions.DisabledLargeImage")));
            this.bbiCustomGlobalSettings.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiCustomGlobalSettings.ImageOptions.Image")));
            this.bbiCustomGlobalSettings.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiCustomGlobalSettings.ImageOptions.LargeImage")));
            this.bbiCustomGlobalSettings.Name = "bbiCustomGlobalSettings";
      // 
      // bbiHelpPersonalization
      // 
            resources.ApplyResources(this.bbiHelpPersonalization, "bbiHelpPersonalization");
            this.bbiHelpPersonalization.Id = 217;
            this.bbiHelpPersonalization.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiHelpPersonalization.ImageOptions.DisabledImage")));
            this.bbiHelpPersonalization.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHelpPersonalization.ImageOptions.DisabledLargeImage")));
            this.bbiHelpPersonalization.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiHelpPersonalization.ImageOptions.Image")));
            this.bbiHelpPersonalization.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiHelpPersonalization.ImageOptions.LargeImage")));
            this.bbiHelpPersonalization.Name = "bbiHelpPersonalization";
      // 
      // bbiAboutPersonalization
      // 
            resources.ApplyResources(this.bbiAboutPersonalization, "bbiAboutPersonalization");
            this.bbiAboutPersonalization.Id = 218;
            this.bbiAboutPersonalization.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAboutPersonalization.ImageOptions.DisabledImage")));
            this.bbiAboutPersonalization.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAboutPersonalization.ImageOptions.DisabledLargeImage")));
            this.bbiAboutPersonalization.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAboutPersonalization.ImageOptions.Image")));
            this.bbiAboutPersonalization.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAboutPersonalization.ImageOptions.LargeImage")));
            this.bbiAboutPersonalization.Name = "bbiAboutPersonalization";
      // 
      // bbiVisitWebsitePersonalization
      // 
            resources.ApplyResources(this.bbiVisitWebsitePersonalization, "bbiVisitWebsitePersonalization");
            this.bbiVisitWebsitePersonalization.Id = 219;
            this.bbiVisitWebsitePersonalization.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiVisitWebsitePersonalization.ImageOptions.DisabledImage")));
            this.bbiVisitWebsitePersonalization.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiVisitWebsitePersonalization.ImageOptions.DisabledLargeImage")));
            this.bbiVisitWebsitePersonalization.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiVisitWebsitePersonalization.ImageOptions.Image")));
            this.bbiVisitWebsitePersonalization.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiVisitWebsitePersonalization.ImageOptions.LargeImage")));
            this.bbiVisitWebsitePersonalization.Name = "bbiVisitWebsitePersonalization";
      // 
      // bbiContactSupportPersonalization
      // 
            resources.ApplyResources(this.bbiContactSupportPersonalization, "bbiContactSupportPersonalization");
            this.bbiContactSupportPersonalization.Id = 220;
            this.bbiContactSupportPersonalization.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiContactSupportPersonalization.ImageOptions.DisabledImage")));
            this.bbiContactSupportPersonalization.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiContactSupportPersonalization.ImageOptions.DisabledLargeImage")));
            this.bbiContactSupportPersonalization.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiContactSupportPersonalization.ImageOptions.Image")));
            this.bbiContactSupportPersonalization.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiContactSupportPersonalization.ImageOptions.LargeImage")));
            this.bbiContactSupportPersonalization.Name = "bbiContactSupportPersonalization";
      // 
      // bbiConfigureEndPoints
      // 
            resources.ApplyResources(this.bbiConfigureEndPoints, "bbiConfigureEndPoints");
            this.bbiConfigureEndPoints.Id = 222;
            this.bbiConfigureEndPoints.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiConfigureEndPoints.ImageOptions.Image")));
            this.bbiConfigureEndPoints.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiConfigureEndPoints.ImageOptions.LargeImage")));
      this.bbiConfigureEndPoints.Name = "bbiConfigureEndPoints";
            this.bbiConfigureEndPoints.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      // 
      // bbiAddKey
      // 
            resources.ApplyResources(this.bbiAddKey, "bbiAddKey");
            this.bbiAddKey.Id = 237;
            this.bbiAddKey.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiAddKey.ImageOptions.DisabledImage")));
            this.bbiAddKey.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddKey.ImageOptions.DisabledLargeImage")));
            this.bbiAddKey.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiAddKey.ImageOptions.Image")));
            this.bbiAddKey.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiAddKey.ImageOptions.LargeImage")));
            this.bbiAddKey.Name = "bbiAddKey";
      // 
      // bbiLayerAddUpdate
      // 
            resources.ApplyResources(this.bbiLayerAddUpdate, "bbiLayerAddUpdate");
            this.bbiLayerAddUpdate.Id = 240;
            this.bbiLayerAddUpdate.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiLayerAddUpdate.ImageOptions.DisabledImage")));
            this.bbiLayerAddUpdate.ImageOptions.DisabledLargeImage = ((System.Drawing.Image)(resources.GetObject("bbiLayerAddUpdate.ImageOptions.DisabledLargeImage")));
            this.bbiLayerAddUpdate.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("bbiLayerAddUpdate.ImageOptions.Image")));
            this.bbiLayerAddUpdate.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("bbiLayerAddUpdate.ImageOptions.LargeImage")));
            this.bbiLayerAddUpdate.Name = "bbiLayerAddUpdate";
      // 
      // bbiLayerManage
      // 
            resources.ApplyResources(this.bbiLayerManage, "bbiLayerManage");
            this.bbiLayerManage.Id = 241;
            this.bbiLayerManage.ImageOptions.DisabledImage = ((System.Drawing.Image)(resources.GetObject("bbiLayerManage.ImageOptions.DisabledImage")));
    }
  }
}
