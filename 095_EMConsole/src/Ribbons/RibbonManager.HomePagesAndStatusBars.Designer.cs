namespace EMConsole.Ribbons
{
	/// <summary>
	/// Ribbon manager class
	/// </summary>
	public partial class RibbonManager : DevExpress.XtraEditors.XtraUserControl, UIFramework.Interfaces.IRibbonManager
	{
		private void InitializeComponentPart5()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EMConsole.Ribbons.RibbonManager));
            // 
            // ribbonPageGroup19
            // 
            this.ribbonPageGroup19.Name = "ribbonPageGroup19";
            this.ribbonPageGroup19.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup19, "ribbonPageGroup19");
            // 
            // ribbonPageGroup15
            // 
            this.ribbonPageGroup15.AllowTextClipping = false;
            this.ribbonPageGroup15.ItemLinks.Add(this.bbiNodeMoveUp);
            this.ribbonPageGroup15.ItemLinks.Add(this.bbiNodeMoveDown);
            this.ribbonPageGroup15.Name = "ribbonPageGroup15";
            this.ribbonPageGroup15.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup15, "ribbonPageGroup15");
            // 
            // rpManage
            // 
            this.rpManage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup25,
            this.ribbonPageGroup4,
            this.ribbonPageGroup37});
            this.rpManage.Name = "rpManage";
            resources.ApplyResources(this.rpManage, "rpManage");
            // 
            // ribbonPageGroup25
            // 
            this.ribbonPageGroup25.AllowTextClipping = false;
            this.ribbonPageGroup25.ItemLinks.Add(this.bbiAddKey);
            this.ribbonPageGroup25.ItemLinks.Add(this.bbiAddAppDropDown);
            this.ribbonPageGroup25.ItemLinks.Add(this.bbiAddFolder);
            this.ribbonPageGroup25.ItemLinks.Add(this.bbiAddFile);
            this.ribbonPageGroup25.ItemLinks.Add(this.bbiAddManagedFolder);
            this.ribbonPageGroup25.Name = "ribbonPageGroup25";
            this.ribbonPageGroup25.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup25, "ribbonPageGroup25");
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.AllowTextClipping = false;
            this.ribbonPageGroup4.ItemLinks.Add(this.bbiAddDesktopSettingGroup);
            this.ribbonPageGroup4.ItemLinks.Add(this.bbiDesktopSettingClone);
            this.ribbonPageGroup4.ItemLinks.Add(this.bbiCustomDesktopSetting);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup4, "ribbonPageGroup4");
            // 
            // ribbonPageGroup37
            // 
            this.ribbonPageGroup37.AllowTextClipping = false;
            this.ribbonPageGroup37.ItemLinks.Add(this.bbiAddApplicationGroup);
            this.ribbonPageGroup37.ItemLinks.Add(this.bbiAddProfileGroup);
            this.ribbonPageGroup37.Name = "ribbonPageGroup37";
            this.ribbonPageGroup37.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup37, "ribbonPageGroup37");
            // 
            // rpGlobal
            // 
            this.rpGlobal.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.rpGlobal.Name = "rpGlobal";
            resources.ApplyResources(this.rpGlobal, "rpGlobal");
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.AllowTextClipping = false;
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiAuthorizedUsers);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiGlobalSettings);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiBlacklist);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiDataCollectionSettings);
            this.ribbonPageGroup1.ItemLinks.Add(this.bbiGlobalApplicationSettings);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            // 
            // rpTools
            // 
            this.rpTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup10,
            this.ribbonPageGroup8});
            this.rpTools.Name = "rpTools";
            resources.ApplyResources(this.rpTools, "rpTools");
            // 
            // ribbonPageGroup10
            // 
            this.ribbonPageGroup10.AllowTextClipping = false;
            this.ribbonPageGroup10.ItemLinks.Add(this.bbiProfileAnalysis);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup10, "ribbonPageGroup10");
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.bbiPersonalizationImport);
            this.ribbonPageGroup8.ItemLinks.Add(this.bbiPersonalizationExport);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup8, "ribbonPageGroup8");
            // 
            // viewRibbon
            // 
            this.viewRibbon.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup38});
            this.viewRibbon.Name = "viewRibbon";
            resources.ApplyResources(this.viewRibbon, "viewRibbon");
            // 
            // ribbonPageGroup38
            // 
            this.ribbonPageGroup38.AllowTextClipping = false;
            this.ribbonPageGroup38.ItemLinks.Add(this.showAndOrLabels);
            this.ribbonPageGroup38.ItemLinks.Add(this.useColorIndicators);
            this.ribbonPageGroup38.ItemLinks.Add(this.bbiSplashScreen);
            this.ribbonPageGroup38.ItemLinks.Add(this.resetPreferences);
            this.ribbonPageGroup38.Name = "ribbonPageGroup38";
            this.ribbonPageGroup38.ShowCaptionButton = false;
            // 
            // ribbonPageHome
            // 
            this.ribbonPageHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup11});
            this.ribbonPageHome.Name = "ribbonPageHome";
            resources.ApplyResources(this.ribbonPageHome, "ribbonPageHome");
            // 
            // ribbonPageGroup11
            // 
            this.ribbonPageGroup11.ItemLinks.Add(this.bbiHelp);
            this.ribbonPageGroup11.ItemLinks.Add(this.bbiAbout);
            this.ribbonPageGroup11.ItemLinks.Add(this.bbiVisitWebsite);
            this.ribbonPageGroup11.ItemLinks.Add(this.bbiContactSupport);
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            this.ribbonPageGroup11.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup11, "ribbonPageGroup11");
            // 
            // rpPersonalizationHome
            // 
            this.rpPersonalizationHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup27});
            this.rpPersonalizationHome.Name = "rpPersonalizationHome";
            resources.ApplyResources(this.rpPersonalizationHome, "rpPersonalizationHome");
            // 
            // ribbonPageGroup27
            // 
            this.ribbonPageGroup27.AllowTextClipping = false;
            this.ribbonPageGroup27.ItemLinks.Add(this.bbiHelpPersonalization);
            this.ribbonPageGroup27.ItemLinks.Add(this.bbiAboutPersonalization);
            this.ribbonPageGroup27.ItemLinks.Add(this.bbiVisitWebsitePersonalization);
            this.ribbonPageGroup27.ItemLinks.Add(this.bbiContactSupportPersonalization);
            this.ribbonPageGroup27.Name = "ribbonPageGroup27";
            this.ribbonPageGroup27.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup27, "ribbonPageGroup27");
            // 
            // rpDeveloper
            // 
            this.rpDeveloper.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup13,
            this.ribbonPageGroup16,
            this.ribbonPageGroup18,
            this.ribbonPageGroup17,
            this.ribbonPageGroup20});
            this.rpDeveloper.Name = "rpDeveloper";
            resources.ApplyResources(this.rpDeveloper, "rpDeveloper");
            // 
            // ribbonPageGroup13
            // 
            this.ribbonPageGroup13.ItemLinks.Add(this.bbiGenericUI);
            this.ribbonPageGroup13.ItemLinks.Add(this.bbiUndoRedoStackView);
            this.ribbonPageGroup13.ItemLinks.Add(this.bbiLiveXmlView);
            this.ribbonPageGroup13.ItemLinks.Add(this.bbiCreateRegNone);
            this.ribbonPageGroup13.ItemLinks.Add(this.btnDeletePrefs);
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            this.ribbonPageGroup13.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup13, "ribbonPageGroup13");
            // 
            // ribbonPageGroup16
            // 
            this.ribbonPageGroup16.ItemLinks.Add(this.bbiExportSuperTips);
            this.ribbonPageGroup16.ItemLinks.Add(this.bbiImportSuperTips);
            this.ribbonPageGroup16.ItemLinks.Add(this.bbiEditSuperTips, true);
            this.ribbonPageGroup16.Name = "ribbonPageGroup16";
            this.ribbonPageGroup16.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup16, "ribbonPageGroup16");
            // 
            // ribbonPageGroup18
            // 
            this.ribbonPageGroup18.ItemLinks.Add(this.bbiAuditingDefinitions);
            this.ribbonPageGroup18.Name = "ribbonPageGroup18";
            this.ribbonPageGroup18.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup18, "ribbonPageGroup18");
            // 
            // ribbonPageGroup17
            // 
            this.ribbonPageGroup17.ItemLinks.Add(this.bbiHelpLinkEditor);
            this.ribbonPageGroup17.Name = "ribbonPageGroup17";
            this.ribbonPageGroup17.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup17, "ribbonPageGroup17");
            // 
            // ribbonPageGroup20
            // 
            this.ribbonPageGroup20.ItemLinks.Add(this.bbiOldStyleConfig);
            this.ribbonPageGroup20.ItemLinks.Add(this.bbiConvertSchema);
            this.ribbonPageGroup20.Name = "ribbonPageGroup20";
            resources.ApplyResources(this.ribbonPageGroup20, "ribbonPageGroup20");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.AutoWidth = true;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.AutoWidth = true;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.statusBarLocation);
            this.ribbonStatusBar1.ItemLinks.Add(this.bbiViolationsIndicator);
            this.ribbonStatusBar1.ItemLinks.Add(this.statusBarConfigurationVersion);
            this.ribbonStatusBar1.ItemLinks.Add(this.loadProgressBarEditItem, true);
            resources.ApplyResources(this.ribbonStatusBar1, "ribbonStatusBar1");
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl;
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.statusBarLocation);
            this.ribbonStatusBar.ItemLinks.Add(this.statusBarConfigurationVersion);
            this.ribbonStatusBar.ItemLinks.Add(this.loadProgressBarEditItem);
            this.ribbonStatusBar.ItemLinks.Add(this.bbiViolationsIndicator);
            resources.ApplyResources(this.ribbonStatusBar, "ribbonStatusBar");
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            // 
            // snippetsMenu
            // 
            this.snippetsMenu.Name = "snippetsMenu";
            this.snippetsMenu.Ribbon = this.ribbonControl;
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Name = "ribbonPage2";
            resources.ApplyResources(this.ribbonPage2, "ribbonPage2");
            // 
            // ribbonPage3
            // 
            this.ribbonPage3.Name = "ribbonPage3";
            resources.ApplyResources(this.ribbonPage3, "ribbonPage3");
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.ribbonGalleryBarItem1);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            resources.ApplyResources(this.ribbonPageGroup5, "ribbonPageGroup5");
            // 
            // ribbonPageGroupPlugIns
            // 
            this.ribbonPageGroupPlugIns.ItemLinks.Add(this.bbiPluginActions);
            this.ribbonPageGroupPlugIns.Name = "ribbonPageGroupPlugIns";
            this.ribbonPageGroupPlugIns.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroupPlugIns, "ribbonPageGroupPlugIns");
            // 
            // ribbonPageGroup30
            // 
            this.ribbonPageGroup30.Name = "ribbonPageGroup30";
            this.ribbonPageGroup30.ShowCaptionButton = false;
            resources.ApplyResources(this.ribbonPageGroup30, "ribbonPageGroup30");
            // 
            // RibbonManager
            // 
            this.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("RibbonManager.Appearance.ForeColor")));
            this.Appearance.Options.UseForeColor = true;
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl);
            this.DoubleBuffered = true;
            this.Name = "RibbonManager";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cloneMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.importExportMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.snippetsMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
