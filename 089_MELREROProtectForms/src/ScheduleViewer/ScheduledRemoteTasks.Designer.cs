namespace MELRERO.Protect.Forms.ScheduleViewer {
	partial class ScheduledRemoteTasks {
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduledRemoteTasks));
			this.bm = new MELRERO.UI.UserControls.STBarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.btnRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
			this.lblSchedulerService = new DevExpress.XtraBars.BarStaticItem();
			this.miMachinesSchedulerInstall = new DevExpress.XtraBars.BarButtonItem();
			this.miMachinesSchedulerUninstall = new DevExpress.XtraBars.BarButtonItem();
			this.btnClearLog = new DevExpress.XtraBars.BarButtonItem();
			this.tsMachines = new DevExpress.XtraBars.StandaloneBarDockControl();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.miTasksDelete = new DevExpress.XtraBars.BarButtonItem();
			this.miTasksRunNow = new DevExpress.XtraBars.BarButtonItem();
			this.miTasksCopy = new DevExpress.XtraBars.BarButtonItem();
			this.miTasksReschedule = new DevExpress.XtraBars.BarButtonItem();
			this.navTasks = new MELRERO.UI.UserControls.STTabControl();
			this.tpTasks = new DevExpress.XtraTab.XtraTabPage();
			this.pnlTasks = new MELRERO.UI.UserControls.STLayoutControl();
			this.gdTasks = new TaskGrid();
			this.gvTasks = new MELRERO.UI.UserControls.STGridView();
			this.colSource = new MELRERO.UI.UserControls.STGridColumn();
			this.colMachine = new MELRERO.UI.UserControls.STGridColumn();
			this.colDomain = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskName = new MELRERO.UI.UserControls.STGridColumn();
			this.colNextTime = new MELRERO.UI.UserControls.STGridColumn();
			this.colComment = new MELRERO.UI.UserControls.STGridColumn();
			this.coLastTime = new MELRERO.UI.UserControls.STGridColumn();
			this.colConsole = new MELRERO.UI.UserControls.STGridColumn();
			this.txtScheduledFromMachine = new MELRERO.UI.UserControls.STTextBox();
			this.txtScheduledByUser = new MELRERO.UI.UserControls.STTextBox();
			this.txtUserRunAs = new MELRERO.UI.UserControls.STTextBox();
			this.txtConfiguration = new MELRERO.UI.UserControls.STTextBox();
			this.txtParameters = new MELRERO.UI.UserControls.STTextBox();
			this.txtCommand = new MELRERO.UI.UserControls.STTextBox();
			this.txtTaskId = new MELRERO.UI.UserControls.STTextBox();
			this.txtWorkingDirectory = new MELRERO.UI.UserControls.STTextBox();
			this.txtLastTimeTarget = new MELRERO.UI.UserControls.STTextBox();
			this.txtTaskName = new MELRERO.UI.UserControls.STTextBox();
			this.txtNextTimeTarget = new MELRERO.UI.UserControls.STTextBox();
			this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.layoutControlGroup2 = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.grpJobs = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcTasks = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitter = new DevExpress.XtraLayout.SplitterItem();
			this.grpBottom = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.grpTask = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcTaskName = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcTaskId = new DevExpress.XtraLayout.LayoutControlItem();
			this.grpConfiguration = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcConfiguration = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCommand = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcParameters = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcWorkingDirectory = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcUserRunAs = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcScheduledByUser = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcScheduledFromMachine = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.grpSchedule = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcNextTimeTarget = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLastTimeTarget = new DevExpress.XtraLayout.LayoutControlItem();
			this.tpLog = new DevExpress.XtraTab.XtraTabPage();
			this.pnlLog = new MELRERO.UI.UserControls.STLayoutControl();
			this.gdLogs = new LogGrid();
			this.gvLogs = new MELRERO.UI.UserControls.STGridView();
			this.colTask = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskId = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskSchedule = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskRunTime = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskStatus = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskConsole = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskCreator = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskRanAs = new MELRERO.UI.UserControls.STGridColumn();
			this.colTaskCommand = new MELRERO.UI.UserControls.STGridColumn();
			this.stLayoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcLog = new DevExpress.XtraLayout.LayoutControlItem();
			this.images = new System.Windows.Forms.ImageList();
			this.cmTasks = new DevExpress.XtraBars.PopupMenu();
			((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navTasks)).BeginInit();
			this.navTasks.SuspendLayout();
			this.tpTasks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlTasks)).BeginInit();
			this.pnlTasks.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScheduledFromMachine.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScheduledByUser.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUserRunAs.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConfiguration.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtParameters.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCommand.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTaskId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWorkingDirectory.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLastTimeTarget.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTaskName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNextTimeTarget.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpJobs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTasks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpTask)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTaskName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTaskId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpConfiguration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConfiguration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCommand)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcParameters)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcWorkingDirectory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcUserRunAs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScheduledByUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScheduledFromMachine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSchedule)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcNextTimeTarget)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLastTimeTarget)).BeginInit();
			this.tpLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlLog)).BeginInit();
			this.pnlLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdLogs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvLogs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmTasks)).BeginInit();
			this.SuspendLayout();
			// 
			// bm
			// 
			this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1});
			this.bm.DockControls.Add(this.barDockControlTop);
			this.bm.DockControls.Add(this.barDockControlBottom);
			this.bm.DockControls.Add(this.barDockControlLeft);
			this.bm.DockControls.Add(this.barDockControlRight);
			this.bm.DockControls.Add(this.tsMachines);
			this.bm.Form = this;
			this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.btnRefresh,
			this.btnHelp,
			this.miTasksDelete,
			this.miTasksRunNow,
			this.miTasksCopy,
			this.miTasksReschedule,
			this.miMachinesSchedulerInstall,
			this.miMachinesSchedulerUninstall,
			this.lblSchedulerService,
			this.btnClearLog});
			this.bm.MaxItemId = 17;
			// 
			// bar1
			// 
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
			this.bar1.FloatLocation = new System.Drawing.Point(460, 250);
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.btnRefresh),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.lblSchedulerService, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.miMachinesSchedulerInstall),
			new DevExpress.XtraBars.LinkPersistInfo(this.miMachinesSchedulerUninstall),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnClearLog)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.StandaloneBarDockControl = this.tsMachines;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// btnRefresh
			// 
			resources.ApplyResources(this.btnRefresh, "btnRefresh");
			this.btnRefresh.Id = 1;
			this.btnRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R));
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiMachinesRefreshClick);
			// 
			// btnHelp
			// 
			this.btnHelp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.btnHelp.Id = 2;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnHelpItemClick);
			// 
			// lblSchedulerService
			// 
			resources.ApplyResources(this.lblSchedulerService, "lblSchedulerService");
			this.lblSchedulerService.Id = 15;
			this.lblSchedulerService.Name = "lblSchedulerService";
			// 
			// miMachinesSchedulerInstall
			// 
			resources.ApplyResources(this.miMachinesSchedulerInstall, "miMachinesSchedulerInstall");
			this.miMachinesSchedulerInstall.Id = 11;
			this.miMachinesSchedulerInstall.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I));
			this.miMachinesSchedulerInstall.Name = "miMachinesSchedulerInstall";
			this.miMachinesSchedulerInstall.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiMachinesSchedulerInstallClick);
			// 
			// miMachinesSchedulerUninstall
			// 
			resources.ApplyResources(this.miMachinesSchedulerUninstall, "miMachinesSchedulerUninstall");
			this.miMachinesSchedulerUninstall.Id = 14;
			this.miMachinesSchedulerUninstall.Name = "miMachinesSchedulerUninstall";
			this.miMachinesSchedulerUninstall.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiMachinesSchedulerUninstallClick);
			// 
			// btnClearLog
			// 
			resources.ApplyResources(this.btnClearLog, "btnClearLog");
			this.btnClearLog.Id = 16;
			this.btnClearLog.Name = "btnClearLog";
			this.btnClearLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnClearLogClick);
			// 
			// tsMachines
			// 
			resources.ApplyResources(this.tsMachines, "tsMachines");
			this.tsMachines.CausesValidation = false;
			this.tsMachines.Manager = this.bm;
			this.tsMachines.Name = "tsMachines";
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
			// miTasksDelete
			// 
			resources.ApplyResources(this.miTasksDelete, "miTasksDelete");
			this.miTasksDelete.Id = 3;
			this.miTasksDelete.Name = "miTasksDelete";
			this.miTasksDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiTasksDeleteClick);
			// 
			// miTasksRunNow
			// 
			resources.ApplyResources(this.miTasksRunNow, "miTasksRunNow");
			this.miTasksRunNow.Id = 4;
			this.miTasksRunNow.Name = "miTasksRunNow";
			this.miTasksRunNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiTasksRunNowClick);
			// 
			// miTasksCopy
			// 
			resources.ApplyResources(this.miTasksCopy, "miTasksCopy");
			this.miTasksCopy.Id = 5;
			this.miTasksCopy.Name = "miTasksCopy";
			this.miTasksCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiTasksCopyClick);
			// 
			// miTasksReschedule
			// 
			resources.ApplyResources(this.miTasksReschedule, "miTasksReschedule");
			this.miTasksReschedule.Id = 6;
			this.miTasksReschedule.Name = "miTasksReschedule";
			this.miTasksReschedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiTasksRescheduleClick);
			// 
			// navTasks
			// 
			resources.ApplyResources(this.navTasks, "navTasks");
			this.navTasks.Name = "navTasks";
			this.navTasks.SelectedTabPage = this.tpTasks;
			this.navTasks.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.tpTasks,
			this.tpLog});
			// 
			// tpTasks
			// 
			this.tpTasks.Controls.Add(this.pnlTasks);
			this.tpTasks.Name = "tpTasks";
			resources.ApplyResources(this.tpTasks, "tpTasks");
			// 
			// pnlTasks
			// 
			this.pnlTasks.AllowCustomization = false;
			this.pnlTasks.Controls.Add(this.gdTasks);
			this.pnlTasks.Controls.Add(this.txtScheduledFromMachine);
			this.pnlTasks.Controls.Add(this.txtScheduledByUser);
			this.pnlTasks.Controls.Add(this.txtUserRunAs);
			this.pnlTasks.Controls.Add(this.txtConfiguration);
			this.pnlTasks.Controls.Add(this.txtParameters);
			this.pnlTasks.Controls.Add(this.txtCommand);
			this.pnlTasks.Controls.Add(this.txtTaskId);
			this.pnlTasks.Controls.Add(this.txtWorkingDirectory);
			this.pnlTasks.Controls.Add(this.txtLastTimeTarget);
			this.pnlTasks.Controls.Add(this.txtTaskName);
			this.pnlTasks.Controls.Add(this.txtNextTimeTarget);
			resources.ApplyResources(this.pnlTasks, "pnlTasks");
			this.pnlTasks.Name = "pnlTasks";
			this.pnlTasks.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1919, 458, 809, 757);
			this.pnlTasks.Root = this.root;
			// 
			// gdTasks
			// 
			resources.ApplyResources(this.gdTasks, "gdTasks");
			this.gdTasks.MainView = this.gvTasks;
			this.gdTasks.MenuManager = this.bm;
			this.gdTasks.Name = "gdTasks";
			this.gdTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvTasks});
			// 
			// gvTasks
			// 
			this.gvTasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colSource,
			this.colMachine,
			this.colDomain,
			this.colTaskName,
			this.colNextTime,
			this.colComment,
			this.coLastTime,
			this.colConsole});
			this.gvTasks.GridControl = this.gdTasks;
			this.gvTasks.Name = "gvTasks";
			// 
			// colSource
			// 
			resources.ApplyResources(this.colSource, "colSource");
			this.colSource.Name = "colSource";
			this.colSource.OptionsColumn.AllowEdit = false;
			this.colSource.OptionsColumn.AllowFocus = false;
			this.colSource.OptionsColumn.ReadOnly = true;
			// 
			// colMachine
			// 
			resources.ApplyResources(this.colMachine, "colMachine");
			this.colMachine.Name = "colMachine";
			this.colMachine.OptionsColumn.AllowEdit = false;
			this.colMachine.OptionsColumn.AllowFocus = false;
			this.colMachine.OptionsColumn.ReadOnly = true;
			// 
			// colDomain
			// 
			resources.ApplyResources(this.colDomain, "colDomain");
			this.colDomain.Name = "colDomain";
			this.colDomain.OptionsColumn.AllowEdit = false;
			this.colDomain.OptionsColumn.AllowFocus = false;
			this.colDomain.OptionsColumn.ReadOnly = true;
			// 
			// colTaskName
			// 
			resources.ApplyResources(this.colTaskName, "colTaskName");
			this.colTaskName.Name = "colTaskName";
			this.colTaskName.OptionsColumn.AllowEdit = false;
			this.colTaskName.OptionsColumn.AllowFocus = false;
			this.colTaskName.OptionsColumn.ReadOnly = true;
			// 
			// colNextTime
			// 
			resources.ApplyResources(this.colNextTime, "colNextTime");
			this.colNextTime.DisplayFormat.FormatString = "G";
			this.colNextTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colNextTime.Name = "colNextTime";
			this.colNextTime.OptionsColumn.AllowEdit = false;
			this.colNextTime.OptionsColumn.AllowFocus = false;
			this.colNextTime.OptionsColumn.ReadOnly = true;
			// 
			// colComment
			// 
			resources.ApplyResources(this.colComment, "colComment");
			this.colComment.Name = "colComment";
			this.colComment.OptionsColumn.AllowEdit = false;
			this.colComment.OptionsColumn.AllowFocus = false;
			this.colComment.OptionsColumn.ReadOnly = true;
			// 
			// coLastTime
			// 
			resources.ApplyResources(this.coLastTime, "coLastTime");
			this.coLastTime.DisplayFormat.FormatString = "G";
			this.coLastTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.coLastTime.Name = "coLastTime";
			this.coLastTime.OptionsColumn.AllowEdit = false;
			this.coLastTime.OptionsColumn.AllowFocus = false;
			this.coLastTime.OptionsColumn.ReadOnly = true;
			// 
			// colConsole
			// 
			resources.ApplyResources(this.colConsole, "colConsole");
			this.colConsole.Name = "colConsole";
			this.colConsole.OptionsColumn.AllowEdit = false;
			this.colConsole.OptionsColumn.AllowFocus = false;
			this.colConsole.OptionsColumn.ReadOnly = true;
			// 
			// txtScheduledFromMachine
			// 
			resources.ApplyResources(this.txtScheduledFromMachine, "txtScheduledFromMachine");
			this.txtScheduledFromMachine.MaxLength = 0;
			this.txtScheduledFromMachine.Name = "txtScheduledFromMachine";
			this.txtScheduledFromMachine.Properties.ReadOnly = true;
			this.txtScheduledFromMachine.StyleController = this.pnlTasks;
			this.txtScheduledFromMachine.UseSystemPasswordChar = false;
			// 
			// txtScheduledByUser
			// 
			resources.ApplyResources(this.txtScheduledByUser, "txtScheduledByUser");
			this.txtScheduledByUser.MaxLength = 0;
			this.txtScheduledByUser.Name = "txtScheduledByUser";
			this.txtScheduledByUser.Properties.ReadOnly = true;
			this.txtScheduledByUser.StyleController = this.pnlTasks;
			this.txtScheduledByUser.UseSystemPasswordChar = false;
			// 
			// txtUserRunAs
			// 
			resources.ApplyResources(this.txtUserRunAs, "txtUserRunAs");
			this.txtUserRunAs.MaxLength = 0;
			this.txtUserRunAs.Name = "txtUserRunAs";
			this.txtUserRunAs.Properties.ReadOnly = true;
			this.txtUserRunAs.StyleController = this.pnlTasks;
			this.txtUserRunAs.UseSystemPasswordChar = false;
			// 
			// txtConfiguration
			// 
			resources.ApplyResources(this.txtConfiguration, "txtConfiguration");
			this.txtConfiguration.MaxLength = 0;
			this.txtConfiguration.Name = "txtConfiguration";
			this.txtConfiguration.Properties.ReadOnly = true;
			this.txtConfiguration.StyleController = this.pnlTasks;
			this.txtConfiguration.UseSystemPasswordChar = false;
			// 
			// txtParameters
			// 
			resources.ApplyResources(this.txtParameters, "txtParameters");
			this.txtParameters.MaxLength = 0;
			this.txtParameters.Name = "txtParameters";
			this.txtParameters.Properties.ReadOnly = true;
			this.txtParameters.StyleController = this.pnlTasks;
			this.txtParameters.UseSystemPasswordChar = false;
			// 
			// txtCommand
			// 
			resources.ApplyResources(this.txtCommand, "txtCommand");
			this.txtCommand.MaxLength = 0;
			this.txtCommand.Name = "txtCommand";
			this.txtCommand.Properties.ReadOnly = true;
			this.txtCommand.StyleController = this.pnlTasks;
			this.txtCommand.UseSystemPasswordChar = false;
			// 
			// txtTaskId
			// 
			resources.ApplyResources(this.txtTaskId, "txtTaskId");
			this.txtTaskId.MaxLength = 0;
			this.txtTaskId.Name = "txtTaskId";
			this.txtTaskId.Properties.ReadOnly = true;
			this.txtTaskId.StyleController = this.pnlTasks;
			this.txtTaskId.UseSystemPasswordChar = false;
			// 
			// txtWorkingDirectory
			// 
			resources.ApplyResources(this.txtWorkingDirectory, "txtWorkingDirectory");
			this.txtWorkingDirectory.MaxLength = 0;
			this.txtWorkingDirectory.Name = "txtWorkingDirectory";
			this.txtWorkingDirectory.Properties.ReadOnly = true;
			this.txtWorkingDirectory.StyleController = this.pnlTasks;
			this.txtWorkingDirectory.UseSystemPasswordChar = false;
			// 
			// txtLastTimeTarget
			// 
			resources.ApplyResources(this.txtLastTimeTarget, "txtLastTimeTarget");
			this.txtLastTimeTarget.MaxLength = 0;
			this.txtLastTimeTarget.Name = "txtLastTimeTarget";
			this.txtLastTimeTarget.Properties.ReadOnly = true;
			this.txtLastTimeTarget.StyleController = this.pnlTasks;
			this.txtLastTimeTarget.UseSystemPasswordChar = false;
			// 
			// txtTaskName
			// 
			resources.ApplyResources(this.txtTaskName, "txtTaskName");
			this.txtTaskName.MaxLength = 0;
			this.txtTaskName.Name = "txtTaskName";
			this.txtTaskName.Properties.ReadOnly = true;
			this.txtTaskName.StyleController = this.pnlTasks;
			this.txtTaskName.UseSystemPasswordChar = false;
			// 
			// txtNextTimeTarget
			// 
			resources.ApplyResources(this.txtNextTimeTarget, "txtNextTimeTarget");
			this.txtNextTimeTarget.MaxLength = 0;
			this.txtNextTimeTarget.Name = "txtNextTimeTarget";
			this.txtNextTimeTarget.Properties.ReadOnly = true;
			this.txtNextTimeTarget.StyleController = this.pnlTasks;
			this.txtNextTimeTarget.UseSystemPasswordChar = false;
			// 
			// root
			// 
			resources.ApplyResources(this.root, "root");
			this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.root.GroupBordersVisible = false;
			this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlGroup2,
			this.splitter,
			this.grpBottom});
			this.root.Location = new System.Drawing.Point(0, 0);
			this.root.Name = "Root";
			this.root.Size = new System.Drawing.Size(1083, 691);
			this.root.TextVisible = false;
			// 
			// layoutControlGroup2
			// 
			resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
			this.layoutControlGroup2.GroupBordersVisible = false;
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.grpJobs});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup2.Size = new System.Drawing.Size(1063, 220);
			// 
			// grpJobs
			// 
			resources.ApplyResources(this.grpJobs, "grpJobs");
			this.grpJobs.GroupBordersVisible = false;
			this.grpJobs.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcTasks});
			this.grpJobs.Location = new System.Drawing.Point(0, 0);
			this.grpJobs.Name = "grpJobs";
			this.grpJobs.Size = new System.Drawing.Size(1063, 220);
			this.grpJobs.TextVisible = false;
			// 
			// lcTasks
			// 
			this.lcTasks.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcTasks.AppearanceItemCaption.FontStyleDelta")));
			this.lcTasks.AppearanceItemCaption.Options.UseFont = true;
			this.lcTasks.Control = this.gdTasks;
			this.lcTasks.Location = new System.Drawing.Point(0, 0);
			this.lcTasks.Name = "lcTasks";
			this.lcTasks.Size = new System.Drawing.Size(1063, 220);
			resources.ApplyResources(this.lcTasks, "lcTasks");
			this.lcTasks.TextLocation = DevExpress.Utils.Locations.Top;
			this.lcTasks.TextSize = new System.Drawing.Size(14, 13);
			// 
			// splitter
			// 
			this.splitter.AllowHotTrack = true;
			this.splitter.Location = new System.Drawing.Point(0, 220);
			this.splitter.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(1063, 5);
			// 
			// grpBottom
			// 
			resources.ApplyResources(this.grpBottom, "grpBottom");
			this.grpBottom.GroupBordersVisible = false;
			this.grpBottom.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.grpTask,
			this.grpConfiguration,
			this.grpSchedule});
			this.grpBottom.Location = new System.Drawing.Point(0, 225);
			this.grpBottom.Name = "grpBottom";
			this.grpBottom.Size = new System.Drawing.Size(1063, 446);
			this.grpBottom.TextVisible = false;
			// 
			// grpTask
			// 
			resources.ApplyResources(this.grpTask, "grpTask");
			this.grpTask.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcTaskName,
			this.lcTaskId});
			this.grpTask.Location = new System.Drawing.Point(0, 0);
			this.grpTask.Name = "grpTask";
			this.grpTask.Size = new System.Drawing.Size(1063, 90);
			// 
			// lcTaskName
			// 
			this.lcTaskName.Control = this.txtTaskName;
			this.lcTaskName.Location = new System.Drawing.Point(0, 24);
			this.lcTaskName.Name = "lcTaskName";
			this.lcTaskName.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcTaskName, "lcTaskName");
			this.lcTaskName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcTaskName.TextSize = new System.Drawing.Size(31, 13);
			this.lcTaskName.TextToControlDistance = 5;
			// 
			// lcTaskId
			// 
			this.lcTaskId.Control = this.txtTaskId;
			this.lcTaskId.Location = new System.Drawing.Point(0, 0);
			this.lcTaskId.Name = "lcTaskId";
			this.lcTaskId.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcTaskId, "lcTaskId");
			this.lcTaskId.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcTaskId.TextSize = new System.Drawing.Size(15, 13);
			this.lcTaskId.TextToControlDistance = 5;
			// 
			// grpConfiguration
			// 
			resources.ApplyResources(this.grpConfiguration, "grpConfiguration");
			this.grpConfiguration.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcConfiguration,
			this.lcCommand,
			this.lcParameters,
			this.lcWorkingDirectory,
			this.lcUserRunAs,
			this.lcScheduledByUser,
			this.lcScheduledFromMachine,
			this.emptySpaceItem1});
			this.grpConfiguration.Location = new System.Drawing.Point(0, 180);
			this.grpConfiguration.Name = "grpConfiguration";
			this.grpConfiguration.Size = new System.Drawing.Size(1063, 266);
			// 
			// lcConfiguration
			// 
			this.lcConfiguration.Control = this.txtConfiguration;
			this.lcConfiguration.Location = new System.Drawing.Point(0, 0);
			this.lcConfiguration.Name = "lcConfiguration";
			this.lcConfiguration.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcConfiguration, "lcConfiguration");
			this.lcConfiguration.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcConfiguration.TextSize = new System.Drawing.Size(69, 13);
			this.lcConfiguration.TextToControlDistance = 5;
			// 
			// lcCommand
			// 
			this.lcCommand.Control = this.txtCommand;
			this.lcCommand.Location = new System.Drawing.Point(0, 24);
			this.lcCommand.Name = "lcCommand";
			this.lcCommand.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcCommand, "lcCommand");
			this.lcCommand.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcCommand.TextSize = new System.Drawing.Size(51, 13);
			this.lcCommand.TextToControlDistance = 5;
			// 
			// lcParameters
			// 
			this.lcParameters.Control = this.txtParameters;
			this.lcParameters.Location = new System.Drawing.Point(0, 48);
			this.lcParameters.Name = "lcParameters";
			this.lcParameters.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcParameters, "lcParameters");
			this.lcParameters.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcParameters.TextSize = new System.Drawing.Size(59, 13);
			this.lcParameters.TextToControlDistance = 5;
			// 
			// lcWorkingDirectory
			// 
			this.lcWorkingDirectory.Control = this.txtWorkingDirectory;
			this.lcWorkingDirectory.Location = new System.Drawing.Point(0, 72);
			this.lcWorkingDirectory.Name = "lcWorkingDirectory";
			this.lcWorkingDirectory.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcWorkingDirectory, "lcWorkingDirectory");
			this.lcWorkingDirectory.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcWorkingDirectory.TextSize = new System.Drawing.Size(89, 13);
			this.lcWorkingDirectory.TextToControlDistance = 5;
			// 
			// lcUserRunAs
			// 
			this.lcUserRunAs.Control = this.txtUserRunAs;
			this.lcUserRunAs.Location = new System.Drawing.Point(0, 96);
			this.lcUserRunAs.Name = "lcUserRunAs";
			this.lcUserRunAs.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcUserRunAs, "lcUserRunAs");
			this.lcUserRunAs.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcUserRunAs.TextSize = new System.Drawing.Size(72, 13);
			this.lcUserRunAs.TextToControlDistance = 5;
			// 
			// lcScheduledByUser
			// 
			this.lcScheduledByUser.Control = this.txtScheduledByUser;
			this.lcScheduledByUser.Location = new System.Drawing.Point(0, 120);
			this.lcScheduledByUser.Name = "lcScheduledByUser";
			this.lcScheduledByUser.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcScheduledByUser, "lcScheduledByUser");
			this.lcScheduledByUser.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcScheduledByUser.TextSize = new System.Drawing.Size(92, 13);
			this.lcScheduledByUser.TextToControlDistance = 5;
			// 
			// lcScheduledFromMachine
			// 
			this.lcScheduledFromMachine.Control = this.txtScheduledFromMachine;
			this.lcScheduledFromMachine.Location = new System.Drawing.Point(0, 144);
			this.lcScheduledFromMachine.Name = "lcScheduledFromMachine";
			this.lcScheduledFromMachine.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcScheduledFromMachine, "lcScheduledFromMachine");
			this.lcScheduledFromMachine.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcScheduledFromMachine.TextSize = new System.Drawing.Size(120, 13);
			this.lcScheduledFromMachine.TextToControlDistance = 5;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 168);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(1039, 56);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// grpSchedule
			// 
			resources.ApplyResources(this.grpSchedule, "grpSchedule");
			this.grpSchedule.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcNextTimeTarget,
			this.lcLastTimeTarget});
			this.grpSchedule.Location = new System.Drawing.Point(0, 90);
			this.grpSchedule.Name = "grpSchedule";
			this.grpSchedule.Size = new System.Drawing.Size(1063, 90);
			// 
			// lcNextTimeTarget
			// 
			this.lcNextTimeTarget.Control = this.txtNextTimeTarget;
			this.lcNextTimeTarget.Location = new System.Drawing.Point(0, 0);
			this.lcNextTimeTarget.Name = "lcNextTimeTarget";
			this.lcNextTimeTarget.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcNextTimeTarget, "lcNextTimeTarget");
			this.lcNextTimeTarget.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcNextTimeTarget.TextSize = new System.Drawing.Size(91, 13);
			this.lcNextTimeTarget.TextToControlDistance = 5;
			// 
			// lcLastTimeTarget
			// 
			this.lcLastTimeTarget.Control = this.txtLastTimeTarget;
			this.lcLastTimeTarget.Location = new System.Drawing.Point(0, 24);
			this.lcLastTimeTarget.Name = "lcLastTimeTarget";
			this.lcLastTimeTarget.Size = new System.Drawing.Size(1039, 24);
			resources.ApplyResources(this.lcLastTimeTarget, "lcLastTimeTarget");
			this.lcLastTimeTarget.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcLastTimeTarget.TextSize = new System.Drawing.Size(88, 13);
			this.lcLastTimeTarget.TextToControlDistance = 5;
			// 
			// tpLog
			// 
			this.tpLog.Controls.Add(this.pnlLog);
			this.tpLog.Name = "tpLog";
			resources.ApplyResources(this.tpLog, "tpLog");
			// 
			// pnlLog
			// 
			this.pnlLog.AllowCustomization = false;
			this.pnlLog.Controls.Add(this.gdLogs);
			resources.ApplyResources(this.pnlLog, "pnlLog");
			this.pnlLog.Name = "pnlLog";
			this.pnlLog.Root = this.stLayoutControlGroup1;
			// 
			// gdLogs
			// 
			resources.ApplyResources(this.gdLogs, "gdLogs");
			this.gdLogs.MainView = this.gvLogs;
			this.gdLogs.MenuManager = this.bm;
			this.gdLogs.Name = "gdLogs";
			this.gdLogs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvLogs});
			// 
			// gvLogs
			// 
			this.gvLogs.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colTask,
			this.colTaskId,
			this.colTaskSchedule,
			this.colTaskRunTime,
			this.colTaskStatus,
			this.colTaskConsole,
			this.colTaskCreator,
			this.colTaskRanAs,
			this.colTaskCommand});
			this.gvLogs.GridControl = this.gdLogs;
			this.gvLogs.Name = "gvLogs";
			// 
			// colTask
			// 
			resources.ApplyResources(this.colTask, "colTask");
			this.colTask.Name = "colTask";
			this.colTask.OptionsColumn.AllowEdit = false;
			this.colTask.OptionsColumn.AllowFocus = false;
			this.colTask.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTask.OptionsColumn.ReadOnly = true;
			this.colTask.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colTaskId
			// 
			resources.ApplyResources(this.colTaskId, "colTaskId");
			this.colTaskId.Name = "colTaskId";
			this.colTaskId.OptionsColumn.AllowEdit = false;
			this.colTaskId.OptionsColumn.AllowFocus = false;
			this.colTaskId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTaskId.OptionsColumn.ReadOnly = true;
			// 
			// colTaskSchedule
			// 
			resources.ApplyResources(this.colTaskSchedule, "colTaskSchedule");
			this.colTaskSchedule.Name = "colTaskSchedule";
			this.colTaskSchedule.OptionsColumn.AllowEdit = false;
			this.colTaskSchedule.OptionsColumn.AllowFocus = false;
			this.colTaskSchedule.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTaskSchedule.OptionsColumn.ReadOnly = true;
			// 
			// colTaskRunTime
			// 
			resources.ApplyResources(this.colTaskRunTime, "colTaskRunTime");
			this.colTaskRunTime.DisplayFormat.FormatString = "G";
			this.colTaskRunTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colTaskRunTime.Name = "colTaskRunTime";
			this.colTaskRunTime.OptionsColumn.AllowEdit = false;
			this.colTaskRunTime.OptionsColumn.AllowFocus = false;
			this.colTaskRunTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTaskRunTime.OptionsColumn.ReadOnly = true;
			// 
			// colTaskStatus
			// 
			resources.ApplyResources(this.colTaskStatus, "colTaskStatus");
			this.colTaskStatus.Name = "colTaskStatus";
			this.colTaskStatus.OptionsColumn.AllowEdit = false;
			this.colTaskStatus.OptionsColumn.AllowFocus = false;
			this.colTaskStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTaskStatus.OptionsColumn.ReadOnly = true;
			// 
			// colTaskConsole
			// 
			resources.ApplyResources(this.colTaskConsole, "colTaskConsole");
			this.colTaskConsole.Name = "colTaskConsole";
			this.colTaskConsole.OptionsColumn.AllowEdit = false;
			this.colTaskConsole.OptionsColumn.AllowFocus = false;
			this.colTaskConsole.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTaskConsole.OptionsColumn.ReadOnly = true;
			// 
			// colTaskCreator
			// 
			resources.ApplyResources(this.colTaskCreator, "colTaskCreator");
			this.colTaskCreator.Name = "colTaskCreator";
			this.colTaskCreator.OptionsColumn.AllowEdit = false;
			this.colTaskCreator.OptionsColumn.AllowFocus = false;
			this.colTaskCreator.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTaskCreator.OptionsColumn.ReadOnly = true;
			// 
			// colTaskRanAs
			// 
			resources.ApplyResources(this.colTaskRanAs, "colTaskRanAs");
			this.colTaskRanAs.Name = "colTaskRanAs";
			this.colTaskRanAs.OptionsColumn.AllowEdit = false;
			this.colTaskRanAs.OptionsColumn.AllowFocus = false;
			this.colTaskRanAs.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTaskRanAs.OptionsColumn.ReadOnly = true;
			// 
			// colTaskCommand
			// 
			resources.ApplyResources(this.colTaskCommand, "colTaskCommand");
			this.colTaskCommand.Name = "colTaskCommand";
			this.colTaskCommand.OptionsColumn.AllowEdit = false;
			this.colTaskCommand.OptionsColumn.AllowFocus = false;
			this.colTaskCommand.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.colTaskCommand.OptionsColumn.ReadOnly = true;
			// 
			// stLayoutControlGroup1
			// 
			resources.ApplyResources(this.stLayoutControlGroup1, "stLayoutControlGroup1");
			this.stLayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.stLayoutControlGroup1.GroupBordersVisible = false;
			this.stLayoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcLog});
			this.stLayoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.stLayoutControlGroup1.Name = "stLayoutControlGroup1";
			this.stLayoutControlGroup1.Size = new System.Drawing.Size(1083, 691);
			this.stLayoutControlGroup1.TextVisible = false;
			// 
			// lcLog
			// 
			this.lcLog.AppearanceItemCaption.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lcLog.AppearanceItemCaption.FontStyleDelta")));
			this.lcLog.AppearanceItemCaption.Options.UseFont = true;
			this.lcLog.Control = this.gdLogs;
			this.lcLog.Location = new System.Drawing.Point(0, 0);
			this.lcLog.Name = "lcLog";
			this.lcLog.Size = new System.Drawing.Size(1063, 671);
			resources.ApplyResources(this.lcLog, "lcLog");
			this.lcLog.TextLocation = DevExpress.Utils.Locations.Top;
			this.lcLog.TextSize = new System.Drawing.Size(14, 13);
			// 
			// images
			// 
			this.images.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.images, "images");
			this.images.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmTasks
			// 
			this.cmTasks.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.miTasksDelete),
			new DevExpress.XtraBars.LinkPersistInfo(this.miTasksCopy),
			new DevExpress.XtraBars.LinkPersistInfo(this.miTasksRunNow, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.miTasksReschedule)});
			this.cmTasks.Manager = this.bm;
			this.cmTasks.Name = "cmTasks";
			// 
			// ScheduledRemoteTasks
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.navTasks);
			this.Controls.Add(this.tsMachines);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ScheduledRemoteTasks";
			((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.navTasks)).EndInit();
			this.navTasks.ResumeLayout(false);
			this.tpTasks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlTasks)).EndInit();
			this.pnlTasks.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScheduledFromMachine.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScheduledByUser.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtUserRunAs.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConfiguration.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtParameters.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCommand.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTaskId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtWorkingDirectory.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLastTimeTarget.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTaskName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtNextTimeTarget.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpJobs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTasks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpTask)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTaskName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcTaskId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpConfiguration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcConfiguration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCommand)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcParameters)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcWorkingDirectory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcUserRunAs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScheduledByUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScheduledFromMachine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSchedule)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcNextTimeTarget)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLastTimeTarget)).EndInit();
			this.tpLog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlLog)).EndInit();
			this.pnlLog.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdLogs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvLogs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stLayoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmTasks)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private MELRERO.UI.UserControls.STTextBox txtLastTimeTarget;
		private MELRERO.UI.UserControls.STTextBox txtNextTimeTarget;
		private MELRERO.UI.UserControls.STTextBox txtConfiguration;
		private MELRERO.UI.UserControls.STTextBox txtParameters;
		private MELRERO.UI.UserControls.STTextBox txtTaskId;
		private MELRERO.UI.UserControls.STTextBox txtTaskName;
		private MELRERO.UI.UserControls.STTextBox txtScheduledFromMachine;
		private MELRERO.UI.UserControls.STTextBox txtScheduledByUser;
		private MELRERO.UI.UserControls.STTextBox txtUserRunAs;
		private MELRERO.UI.UserControls.STTextBox txtWorkingDirectory;
		private MELRERO.UI.UserControls.STTextBox txtCommand;
		private System.Windows.Forms.ImageList images;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private MELRERO.UI.UserControls.STBarManager bm;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.StandaloneBarDockControl tsMachines;
		private DevExpress.XtraBars.BarButtonItem btnRefresh;
		private MELRERO.UI.UserControls.STTabControl navTasks;
		private DevExpress.XtraTab.XtraTabPage tpTasks;
		private DevExpress.XtraTab.XtraTabPage tpLog;
		private DevExpress.XtraBars.BarButtonItem btnHelp;
		private MELRERO.UI.UserControls.STLayoutControl pnlTasks;
		private MELRERO.UI.UserControls.STLayoutControlGroup root;
		private DevExpress.XtraLayout.LayoutControlItem lcTaskId;
		private DevExpress.XtraLayout.LayoutControlItem lcNextTimeTarget;
		private DevExpress.XtraLayout.LayoutControlItem lcLastTimeTarget;
		private DevExpress.XtraLayout.LayoutControlItem lcConfiguration;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpSchedule;
		private DevExpress.XtraLayout.LayoutControlItem lcCommand;
		private DevExpress.XtraLayout.LayoutControlItem lcParameters;
		private DevExpress.XtraLayout.LayoutControlItem lcWorkingDirectory;
		private DevExpress.XtraLayout.LayoutControlItem lcUserRunAs;
		private DevExpress.XtraLayout.LayoutControlItem lcScheduledByUser;
		private DevExpress.XtraLayout.LayoutControlItem lcScheduledFromMachine;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpConfiguration;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup2;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpJobs;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpBottom;
		private LogGrid gdLogs;
		private MELRERO.UI.UserControls.STGridView gvLogs;
		private MELRERO.UI.UserControls.STGridColumn colTask;
		private MELRERO.UI.UserControls.STGridColumn colTaskId;
		private MELRERO.UI.UserControls.STGridColumn colTaskSchedule;
		private MELRERO.UI.UserControls.STGridColumn colTaskRunTime;
		private MELRERO.UI.UserControls.STGridColumn colTaskStatus;
		private MELRERO.UI.UserControls.STGridColumn colTaskConsole;
		private MELRERO.UI.UserControls.STGridColumn colTaskCreator;
		private MELRERO.UI.UserControls.STGridColumn colTaskRanAs;
		private MELRERO.UI.UserControls.STGridColumn colTaskCommand;
		private TaskGrid gdTasks;
		private MELRERO.UI.UserControls.STGridView gvTasks;
		private MELRERO.UI.UserControls.STGridColumn colMachine;
		private MELRERO.UI.UserControls.STGridColumn colDomain;
		private MELRERO.UI.UserControls.STGridColumn colTaskName;
		private MELRERO.UI.UserControls.STGridColumn colNextTime;
		private MELRERO.UI.UserControls.STGridColumn colComment;
		private MELRERO.UI.UserControls.STGridColumn coLastTime;
		private MELRERO.UI.UserControls.STGridColumn colConsole;
		private DevExpress.XtraLayout.LayoutControlItem lcTasks;
		private DevExpress.XtraBars.BarButtonItem miTasksDelete;
		private DevExpress.XtraBars.BarButtonItem miTasksRunNow;
		private DevExpress.XtraBars.BarButtonItem miTasksCopy;
		private DevExpress.XtraBars.BarButtonItem miTasksReschedule;
		private DevExpress.XtraBars.PopupMenu cmTasks;
		private DevExpress.XtraBars.BarButtonItem miMachinesSchedulerInstall;
		private DevExpress.XtraBars.BarButtonItem miMachinesSchedulerUninstall;
		private DevExpress.XtraBars.BarStaticItem lblSchedulerService;
		private MELRERO.UI.UserControls.STGridColumn colSource;
		private DevExpress.XtraBars.BarButtonItem btnClearLog;
		private MELRERO.UI.UserControls.STLayoutControl pnlLog;
		private MELRERO.UI.UserControls.STLayoutControlGroup stLayoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem lcLog;
		private DevExpress.XtraLayout.LayoutControlItem lcTaskName;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpTask;
		private DevExpress.XtraLayout.SplitterItem splitter;
	}
}
