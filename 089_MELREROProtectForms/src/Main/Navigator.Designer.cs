namespace MELRERO.Protect.Forms.Main
{
    partial class Navigator
    {
        private System.ComponentModel.IContainer components;
        private NavigatorMachineGroups uxMachineGroups;
        private NavigatorVirtualInfrastructure uxVirtualInfrastructure;
        private NavigatorPatchTemplatesAndGroups uxPatchTemplatesAndGroups;
        private NavigatorAgentPolicies uxPoliciesAndSpGroups;
        private NavigatorAssetTemplatesAndOperations uxAssetTemplatesAndOperations;
        private NavigatorFavorites uxFavorites;
        private NavigatorResults uxResults;
        private NavigatorAppControlConfigurations uxAppControlConfigs;
        private NavigatorNixPatchConfigurationsAndGroups uxNixPatchConfigurationsAndGroups;
        private DevExpress.XtraBars.PopupMenu pmNav;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.Bar barNav;
        private DevExpress.XtraBars.StandaloneBarDockControl barNavBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MELRERO.UI.UserControls.STPanel pnlNavigatorContainer;
        private DevExpress.XtraEditors.DropDownButton btnNavTop2;
        private MELRERO.UI.UserControls.STPanel pnlNavBackground;
        private DevExpress.XtraEditors.SeparatorControl sepRightOfNav;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Navigator));
            this.uxMachineGroups = new NavigatorMachineGroups();
            this.uxVirtualInfrastructure = new NavigatorVirtualInfrastructure();
            this.uxPatchTemplatesAndGroups = new NavigatorPatchTemplatesAndGroups();
            this.uxPoliciesAndSpGroups = new NavigatorAgentPolicies();
            this.uxAssetTemplatesAndOperations = new NavigatorAssetTemplatesAndOperations();
            this.uxFavorites = new NavigatorFavorites();
            this.uxResults = new NavigatorResults();
            this.uxAppControlConfigs = new NavigatorAppControlConfigurations();
            this.uxNixPatchConfigurationsAndGroups = new NavigatorNixPatchConfigurationsAndGroups();
            this.pmNav = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barNav = new DevExpress.XtraBars.Bar();
            this.barNavBottom = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnNavTop2 = new DevExpress.XtraEditors.DropDownButton();
            this.pnlNavigatorContainer = new MELRERO.UI.UserControls.STPanel();
            this.sepRightOfNav = new DevExpress.XtraEditors.SeparatorControl();
            this.pnlNavBackground = new MELRERO.UI.UserControls.STPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pmNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigatorContainer)).BeginInit();
            this.pnlNavigatorContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sepRightOfNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavBackground)).BeginInit();
            this.pnlNavBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxMachineGroups
            // 
            resources.ApplyResources(this.uxMachineGroups, "uxMachineGroups");
            this.uxMachineGroups.Name = "uxMachineGroups";
            // 
            // uxVirtualInfrastructure
            // 
            resources.ApplyResources(this.uxVirtualInfrastructure, "uxVirtualInfrastructure");
            this.uxVirtualInfrastructure.Name = "uxVirtualInfrastructure";
            // 
            // uxPatchTemplatesAndGroups
            // 
            resources.ApplyResources(this.uxPatchTemplatesAndGroups, "uxPatchTemplatesAndGroups");
            this.uxPatchTemplatesAndGroups.Name = "uxPatchTemplatesAndGroups";
            // 
            // uxPoliciesAndSpGroups
            // 
            resources.ApplyResources(this.uxPoliciesAndSpGroups, "uxPoliciesAndSpGroups");
            this.uxPoliciesAndSpGroups.Name = "uxPoliciesAndSpGroups";
            // 
            // uxAssetTemplatesAndOperations
            // 
            resources.ApplyResources(this.uxAssetTemplatesAndOperations, "uxAssetTemplatesAndOperations");
            this.uxAssetTemplatesAndOperations.Name = "uxAssetTemplatesAndOperations";
            // 
            // uxFavorites
            // 
            resources.ApplyResources(this.uxFavorites, "uxFavorites");
            this.uxFavorites.Name = "uxFavorites";
            // 
            // uxResults
            // 
            resources.ApplyResources(this.uxResults, "uxResults");
            this.uxResults.Name = "uxResults";
            // 
            // uxAppControlConfigs
            // 
            resources.ApplyResources(this.uxAppControlConfigs, "uxAppControlConfigs");
            this.uxAppControlConfigs.Name = "uxAppControlConfigs";
            // 
            // uxNixPatchConfigurationsAndGroups
            // 
            resources.ApplyResources(this.uxNixPatchConfigurationsAndGroups, "uxNixPatchConfigurationsAndGroups");
            this.uxNixPatchConfigurationsAndGroups.Name = "uxNixPatchConfigurationsAndGroups";
            // 
            // pmNav
            // 
            this.pmNav.Manager = this.bm;
            this.pmNav.Name = "pmNav";
            // 
            // bm
            // 
            this.bm.AllowCustomization = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barNav});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.barNavBottom);
            this.bm.Form = this;
            this.bm.MaxItemId = 82;
            // 
            // barNav
            // 
            this.barNav.BarName = "Navigator";
            this.barNav.DockCol = 0;
            this.barNav.DockRow = 0;
            this.barNav.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barNav.OptionsBar.AllowQuickCustomization = false;
            this.barNav.OptionsBar.DisableClose = true;
            this.barNav.OptionsBar.DisableCustomization = true;
            this.barNav.OptionsBar.DrawDragBorder = false;
            this.barNav.OptionsBar.MultiLine = true;
            this.barNav.OptionsBar.UseWholeRow = true;
            this.barNav.StandaloneBarDockControl = this.barNavBottom;
            resources.ApplyResources(this.barNav, "barNav");
            // 
            // barNavBottom
            // 
            resources.ApplyResources(this.barNavBottom, "barNavBottom");
            this.barNavBottom.CausesValidation = false;
            this.barNavBottom.IsVertical = true;
            this.barNavBottom.Manager = this.bm;
            this.barNavBottom.Name = "barNavBottom";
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
            // btnNavTop2
            // 
            this.btnNavTop2.Appearance.Options.UseTextOptions = true;
            this.btnNavTop2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnNavTop2, "btnNavTop2");
            this.btnNavTop2.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.btnNavTop2.DropDownControl = this.pmNav;
            this.btnNavTop2.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnNavTop2.ImageOptions.ImageToTextIndent = 8;
            this.btnNavTop2.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnNavTop2.MenuManager = this.bm;
            this.btnNavTop2.Name = "btnNavTop2";
            // 
            // pnlNavigatorContainer
            // 
            this.pnlNavigatorContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNavigatorContainer.Controls.Add(this.uxAppControlConfigs);
            this.pnlNavigatorContainer.Controls.Add(this.uxMachineGroups);
            this.pnlNavigatorContainer.Controls.Add(this.uxVirtualInfrastructure);
            this.pnlNavigatorContainer.Controls.Add(this.uxFavorites);
            this.pnlNavigatorContainer.Controls.Add(this.uxPoliciesAndSpGroups);
            this.pnlNavigatorContainer.Controls.Add(this.uxResults);
            this.pnlNavigatorContainer.Controls.Add(this.uxNixPatchConfigurationsAndGroups);
            this.pnlNavigatorContainer.Controls.Add(this.uxPatchTemplatesAndGroups);
            this.pnlNavigatorContainer.Controls.Add(this.uxAssetTemplatesAndOperations);
            resources.ApplyResources(this.pnlNavigatorContainer, "pnlNavigatorContainer");
            this.pnlNavigatorContainer.Name = "pnlNavigatorContainer";
            // 
            // sepRightOfNav
            // 
            this.sepRightOfNav.AutoSizeMode = true;
            resources.ApplyResources(this.sepRightOfNav, "sepRightOfNav");
            this.sepRightOfNav.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.sepRightOfNav.Name = "sepRightOfNav";
            // 
            // pnlNavBackground
            // 
            this.pnlNavBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNavBackground.Controls.Add(this.pnlNavigatorContainer);
            this.pnlNavBackground.Controls.Add(this.btnNavTop2);
            this.pnlNavBackground.Controls.Add(this.barNavBottom);
            resources.ApplyResources(this.pnlNavBackground, "pnlNavBackground");
            this.pnlNavBackground.Name = "pnlNavBackground";
            // 
            // Navigator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlNavBackground);
            this.Controls.Add(this.sepRightOfNav);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "Navigator";
            ((System.ComponentModel.ISupportInitialize)(this.pmNav)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavigatorContainer)).EndInit();
            this.pnlNavigatorContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sepRightOfNav)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNavBackground)).EndInit();
            this.pnlNavBackground.ResumeLayout(false);
            this.pnlNavBackground.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
