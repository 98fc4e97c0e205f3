namespace MELRERO.Protect.Forms.OperationsMonitor {

    partial class OperationsMonitorControl {
        private MELRERO.UI.UserControls.STBarManager bm;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.Bar bar;
        private DevExpress.XtraBars.BarButtonItem btnClearCompleted;
        private DevExpress.XtraBars.StandaloneBarDockControl sb;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MELRERO.UI.UserControls.STTabControl navTasks;
        private DevExpress.XtraTab.XtraTabPage tpAgentInstallations;
        private AgentInstallation agentInstallation;
        private DevExpress.XtraTab.XtraTabPage tpTracker;
        private MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment.TrackerView uxTrackerView;
        private DevExpress.XtraTab.XtraTabPage tpPowerStateTasks;
        private PowerStateView powerStateTasks;
        private DevExpress.XtraTab.XtraTabPage tpAgentCommandResults;
        private AgentCommandResultView agentCommandResults;
        private DevExpress.XtraTab.XtraTabPage tpDownloads;
        private AsyncDownloadManager downloadManager;
        private DevExpress.XtraBars.BarButtonItem btnHide;

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationsMonitorControl));
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.btnHide = new DevExpress.XtraBars.BarButtonItem();
            this.btnClearCompleted = new DevExpress.XtraBars.BarButtonItem();
            this.sb = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.navTasks = new MELRERO.UI.UserControls.STTabControl();
            this.tpTracker = new DevExpress.XtraTab.XtraTabPage();
            this.uxTrackerView = new MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment.TrackerView();
            this.tpAgentInstallations = new DevExpress.XtraTab.XtraTabPage();
            this.agentInstallation = new AgentInstallation();
            this.tpPowerStateTasks = new DevExpress.XtraTab.XtraTabPage();
            this.powerStateTasks = new PowerStateView();
            this.tpAgentCommandResults = new DevExpress.XtraTab.XtraTabPage();
            this.agentCommandResults = new AgentCommandResultView();
            this.tpDownloads = new DevExpress.XtraTab.XtraTabPage();
            this.downloadManager = new AsyncDownloadManager();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navTasks)).BeginInit();
            this.navTasks.SuspendLayout();
            this.tpTracker.SuspendLayout();
            this.tpAgentInstallations.SuspendLayout();
            this.tpPowerStateTasks.SuspendLayout();
            this.tpAgentCommandResults.SuspendLayout();
            this.tpDownloads.SuspendLayout();
            this.SuspendLayout();
            // 
            // bm
            // 
            this.bm.AllowCustomization = false;
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.sb);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnClearCompleted,
            this.btnHide});
            this.bm.MaxItemId = 9;
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHide),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnClearCompleted, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar.OptionsBar.AllowQuickCustomization = false;
            this.bar.OptionsBar.DisableClose = true;
            this.bar.OptionsBar.DisableCustomization = true;
            this.bar.OptionsBar.DrawDragBorder = false;
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            this.bar.StandaloneBarDockControl = this.sb;
            resources.ApplyResources(this.bar, "bar");
            // 
            // btnHide
            // 
            resources.ApplyResources(this.btnHide, "btnHide");
            this.btnHide.Id = 8;
            this.btnHide.Name = "btnHide";
            this.btnHide.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnHideItemClick);
            // 
            // btnClearCompleted
            // 
            resources.ApplyResources(this.btnClearCompleted, "btnClearCompleted");
            this.btnClearCompleted.Id = 3;
            this.btnClearCompleted.Name = "btnClearCompleted";
            // 
            // sb
            // 
            resources.ApplyResources(this.sb, "sb");
            this.sb.CausesValidation = false;
            this.sb.Manager = this.bm;
            this.sb.Name = "sb";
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
            // navTasks
            // 
            resources.ApplyResources(this.navTasks, "navTasks");
            this.navTasks.Name = "navTasks";
            this.navTasks.SelectedTabPage = this.tpTracker;
            this.navTasks.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpTracker,
            this.tpDownloads,
            this.tpAgentCommandResults,
            this.tpAgentInstallations,
            this.tpPowerStateTasks});
            // 
            // tpTracker
            // 
            this.tpTracker.Controls.Add(this.uxTrackerView);
            this.tpTracker.Name = "tpTracker";
            resources.ApplyResources(this.tpTracker, "tpTracker");
            // 
            // uxTrackerView
            // 
            resources.ApplyResources(this.uxTrackerView, "uxTrackerView");
            this.uxTrackerView.Name = "uxTrackerView";
            // 
            // tpAgentInstallations
            // 
            this.tpAgentInstallations.Controls.Add(this.agentInstallation);
            this.tpAgentInstallations.Name = "tpAgentInstallations";
            resources.ApplyResources(this.tpAgentInstallations, "tpAgentInstallations");
            // 
            // agentInstallation
            // 
            resources.ApplyResources(this.agentInstallation, "agentInstallation");
            this.agentInstallation.Name = "agentInstallation";
            // 
            // tpPowerStateTasks
            // 
            this.tpPowerStateTasks.Controls.Add(this.powerStateTasks);
            this.tpPowerStateTasks.Name = "tpPowerStateTasks";
            resources.ApplyResources(this.tpPowerStateTasks, "tpPowerStateTasks");
            // 
            // powerStateTasks
            // 
            resources.ApplyResources(this.powerStateTasks, "powerStateTasks");
            this.powerStateTasks.Name = "powerStateTasks";
            // 
            // tpAgentCommandResults
            // 
            this.tpAgentCommandResults.Controls.Add(this.agentCommandResults);
            this.tpAgentCommandResults.Name = "tpAgentCommandResults";
            resources.ApplyResources(this.tpAgentCommandResults, "tpAgentCommandResults");
            // 
            // agentCommandResults
            // 
            resources.ApplyResources(this.agentCommandResults, "agentCommandResults");
            this.agentCommandResults.Name = "agentCommandResults";
            // 
            // tpDownloads
            // 
            this.tpDownloads.Controls.Add(this.downloadManager);
            this.tpDownloads.Name = "tpDownloads";
            resources.ApplyResources(this.tpDownloads, "tpDownloads");
            // 
            // downloadManager
            // 
            resources.ApplyResources(this.downloadManager, "downloadManager");
            this.downloadManager.Name = "downloadManager";
            // 
            // OperationsMonitorControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.navTasks);
            this.Controls.Add(this.sb);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "OperationsMonitorControl";
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navTasks)).EndInit();
            this.navTasks.ResumeLayout(false);
            this.tpTracker.ResumeLayout(false);
            this.tpAgentInstallations.ResumeLayout(false);
            this.tpPowerStateTasks.ResumeLayout(false);
            this.tpAgentCommandResults.ResumeLayout(false);
            this.tpDownloads.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
