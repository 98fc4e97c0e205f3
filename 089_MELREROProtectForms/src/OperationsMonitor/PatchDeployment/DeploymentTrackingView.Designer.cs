namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
    partial class DeploymentTrackingView
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeploymentTrackingView));
            pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            gdPatches = new TrackerItemGrid();
            gvPatches = new MELRERO.UI.UserControls.STGridView();
            colPatchMachineName = new MELRERO.UI.UserControls.STGridColumn();
            colPatchState = new MELRERO.UI.UserControls.STGridColumn();
            colPatchStatusChanged = new MELRERO.UI.UserControls.STGridColumn();
            colPatchDescription = new MELRERO.UI.UserControls.STGridColumn();
            colPatchErrorCode = new MELRERO.UI.UserControls.STGridColumn();
            colPatchDeploymentTime = new MELRERO.UI.UserControls.STGridColumn();
            colPatchIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            colPatchScheduled = new MELRERO.UI.UserControls.STGridColumn();
            colPatchBulletinId = new MELRERO.UI.UserControls.STGridColumn();
            colPatchKB = new MELRERO.UI.UserControls.STGridColumn();
            colPatchStarted = new MELRERO.UI.UserControls.STGridColumn();
            colPatchFinished = new MELRERO.UI.UserControls.STGridColumn();
            colPatchDomain = new MELRERO.UI.UserControls.STGridColumn();
            gdMachines = new MELRERO.Protect.Forms.SummaryViews.DeploymentMachineGrid();
            gvMachines = new MELRERO.UI.UserControls.STGridView();
            colMachineName = new MELRERO.UI.UserControls.STGridColumn();
            colMachineIPAddress = new MELRERO.UI.UserControls.STGridColumn();
            colMachineTotalPatches = new MELRERO.UI.UserControls.STGridColumn();
            colMachinePatchProgress = new MELRERO.UI.UserControls.STGridColumn();
            colMachineStatus = new MELRERO.UI.UserControls.STGridColumn();
            colMachineStartTime = new MELRERO.UI.UserControls.STGridColumn();
            colMachineEndTime = new MELRERO.UI.UserControls.STGridColumn();
            Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcPatches = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcPatchGrid = new DevExpress.XtraLayout.LayoutControlItem();
            grpMachines = new MELRERO.UI.UserControls.STLayoutControlGroup();
            lcMachineGrid = new DevExpress.XtraLayout.LayoutControlItem();
            splitter = new DevExpress.XtraLayout.SplitterItem();
            tt = new DevExpress.Utils.DefaultToolTipController(components);
            bm = new MELRERO.UI.UserControls.STBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            miExportSelectedMachines = new DevExpress.XtraBars.BarButtonItem();
            miPatchesExportSelected = new DevExpress.XtraBars.BarButtonItem();
            miPatchesExportErrors = new DevExpress.XtraBars.BarButtonItem();
            miMachinesCancelDeployment = new DevExpress.XtraBars.BarButtonItem();
            cmMachines = new DevExpress.XtraBars.PopupMenu(components);
            cmPatches = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(pnlBackground)).BeginInit();
            pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gdPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gdMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gvMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcPatchGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(grpMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lcMachineGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmPatches)).BeginInit();
            SuspendLayout();
            // 
            // pnlBackground
            // 
            pnlBackground.AllowCustomization = false;
            pnlBackground.Controls.Add(gdPatches);
            pnlBackground.Controls.Add(gdMachines);
            resources.ApplyResources(pnlBackground, "pnlBackground");
            pnlBackground.Name = "pnlBackground";
            pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2063, 937, 498, 460);
            pnlBackground.OptionsView.ItemBorderColor = System.Drawing.Color.Empty;
            pnlBackground.Root = Root;
            // 
            // gdPatches
            // 
            resources.ApplyResources(gdPatches, "gdPatches");
            gdPatches.MainView = gvPatches;
            gdPatches.Name = "gdPatches";
            gdPatches.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gvPatches});
            // 
            // gvPatches
            // 
            gvPatches.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colPatchMachineName,
            colPatchState,
            colPatchStatusChanged,
            colPatchDescription,
            colPatchErrorCode,
            colPatchDeploymentTime,
            colPatchIPAddress,
            colPatchScheduled,
            colPatchBulletinId,
            colPatchKB,
            colPatchStarted,
            colPatchFinished,
            colPatchDomain});
            gvPatches.GridControl = gdPatches;
            gvPatches.Name = "gvPatches";
            gvPatches.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colPatchState, DevExpress.Data.ColumnSortOrder.Descending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colPatchMachineName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colPatchStatusChanged, DevExpress.Data.ColumnSortOrder.Descending)});
            gvPatches.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(GvPatchesCustomDrawCell);
            gvPatches.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(GvPatchesCustomDrawGroupRow);
            gvPatches.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(GvPatchesCustomColumnSort);
            // 
            // colPatchMachineName
            // 
            resources.ApplyResources(colPatchMachineName, "colPatchMachineName");
            colPatchMachineName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchMachineName.Name = "colPatchMachineName";
            colPatchMachineName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchState
            // 
            resources.ApplyResources(colPatchState, "colPatchState");
            colPatchState.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchState.Name = "colPatchState";
            colPatchState.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchStatusChanged
            // 
            resources.ApplyResources(colPatchStatusChanged, "colPatchStatusChanged");
            colPatchStatusChanged.DisplayFormat.FormatString = "G";
            colPatchStatusChanged.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colPatchStatusChanged.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchStatusChanged.Name = "colPatchStatusChanged";
            colPatchStatusChanged.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchDescription
            // 
            resources.ApplyResources(colPatchDescription, "colPatchDescription");
            colPatchDescription.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchDescription.Name = "colPatchDescription";
            colPatchDescription.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchErrorCode
            // 
            resources.ApplyResources(colPatchErrorCode, "colPatchErrorCode");
            colPatchErrorCode.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchErrorCode.Name = "colPatchErrorCode";
            colPatchErrorCode.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchDeploymentTime
            // 
            resources.ApplyResources(colPatchDeploymentTime, "colPatchDeploymentTime");
            colPatchDeploymentTime.DisplayFormat.FormatString = "G";
            colPatchDeploymentTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colPatchDeploymentTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchDeploymentTime.Name = "colPatchDeploymentTime";
            colPatchDeploymentTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchIPAddress
            // 
            resources.ApplyResources(colPatchIPAddress, "colPatchIPAddress");
            colPatchIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchIPAddress.Name = "colPatchIPAddress";
            colPatchIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colPatchIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchScheduled
            // 
            resources.ApplyResources(colPatchScheduled, "colPatchScheduled");
            colPatchScheduled.DisplayFormat.FormatString = "G";
            colPatchScheduled.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colPatchScheduled.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchScheduled.Name = "colPatchScheduled";
            colPatchScheduled.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchBulletinId
            // 
            resources.ApplyResources(colPatchBulletinId, "colPatchBulletinId");
            colPatchBulletinId.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchBulletinId.Name = "colPatchBulletinId";
            colPatchBulletinId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchKB
            // 
            resources.ApplyResources(colPatchKB, "colPatchKB");
            colPatchKB.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchKB.Name = "colPatchKB";
            colPatchKB.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchStarted
            // 
            resources.ApplyResources(colPatchStarted, "colPatchStarted");
            colPatchStarted.DisplayFormat.FormatString = "G";
            colPatchStarted.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colPatchStarted.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchStarted.Name = "colPatchStarted";
            colPatchStarted.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchFinished
            // 
            resources.ApplyResources(colPatchFinished, "colPatchFinished");
            colPatchFinished.DisplayFormat.FormatString = "G";
            colPatchFinished.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colPatchFinished.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchFinished.Name = "colPatchFinished";
            colPatchFinished.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colPatchDomain
            // 
            resources.ApplyResources(colPatchDomain, "colPatchDomain");
            colPatchDomain.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colPatchDomain.Name = "colPatchDomain";
            colPatchDomain.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // gdMachines
            // 
            resources.ApplyResources(gdMachines, "gdMachines");
            gdMachines.MainView = gvMachines;
            gdMachines.Name = "gdMachines";
            gdMachines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            gvMachines});
            // 
            // gvMachines
            // 
            gvMachines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            colMachineName,
            colMachineIPAddress,
            colMachineTotalPatches,
            colMachinePatchProgress,
            colMachineStatus,
            colMachineStartTime,
            colMachineEndTime});
            gvMachines.GridControl = gdMachines;
            gvMachines.Name = "gvMachines";
            gvMachines.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(GvMachinesCustomDrawCell);
            gvMachines.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(GvMachinesCustomDrawGroupRow);
            // 
            // colMachineName
            // 
            resources.ApplyResources(colMachineName, "colMachineName");
            colMachineName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineName.Name = "colMachineName";
            colMachineName.OptionsColumn.AllowEdit = false;
            colMachineName.OptionsColumn.AllowFocus = false;
            colMachineName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colMachineName.OptionsColumn.ReadOnly = true;
            colMachineName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineIPAddress
            // 
            resources.ApplyResources(colMachineIPAddress, "colMachineIPAddress");
            colMachineIPAddress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineIPAddress.Name = "colMachineIPAddress";
            colMachineIPAddress.OptionsColumn.AllowEdit = false;
            colMachineIPAddress.OptionsColumn.AllowFocus = false;
            colMachineIPAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colMachineIPAddress.OptionsColumn.ReadOnly = true;
            colMachineIPAddress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineTotalPatches
            // 
            resources.ApplyResources(colMachineTotalPatches, "colMachineTotalPatches");
            colMachineTotalPatches.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineTotalPatches.Name = "colMachineTotalPatches";
            colMachineTotalPatches.OptionsColumn.AllowEdit = false;
            colMachineTotalPatches.OptionsColumn.AllowFocus = false;
            colMachineTotalPatches.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colMachineTotalPatches.OptionsColumn.ReadOnly = true;
            colMachineTotalPatches.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachinePatchProgress
            // 
            resources.ApplyResources(colMachinePatchProgress, "colMachinePatchProgress");
            colMachinePatchProgress.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachinePatchProgress.Name = "colMachinePatchProgress";
            colMachinePatchProgress.OptionsColumn.AllowEdit = false;
            colMachinePatchProgress.OptionsColumn.AllowFocus = false;
            colMachinePatchProgress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colMachinePatchProgress.OptionsColumn.ReadOnly = true;
            colMachinePatchProgress.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineStatus
            // 
            resources.ApplyResources(colMachineStatus, "colMachineStatus");
            colMachineStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineStatus.Name = "colMachineStatus";
            colMachineStatus.OptionsColumn.AllowEdit = false;
            colMachineStatus.OptionsColumn.AllowFocus = false;
            colMachineStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colMachineStatus.OptionsColumn.ReadOnly = true;
            colMachineStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineStartTime
            // 
            resources.ApplyResources(colMachineStartTime, "colMachineStartTime");
            colMachineStartTime.DisplayFormat.FormatString = "G";
            colMachineStartTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colMachineStartTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineStartTime.Name = "colMachineStartTime";
            colMachineStartTime.OptionsColumn.AllowEdit = false;
            colMachineStartTime.OptionsColumn.AllowFocus = false;
            colMachineStartTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colMachineStartTime.OptionsColumn.ReadOnly = true;
            colMachineStartTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colMachineEndTime
            // 
            resources.ApplyResources(colMachineEndTime, "colMachineEndTime");
            colMachineEndTime.DisplayFormat.FormatString = "G";
            colMachineEndTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            colMachineEndTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            colMachineEndTime.Name = "colMachineEndTime";
            colMachineEndTime.OptionsColumn.AllowEdit = false;
            colMachineEndTime.OptionsColumn.AllowFocus = false;
            colMachineEndTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            colMachineEndTime.OptionsColumn.ReadOnly = true;
            colMachineEndTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // Root
            // 
            resources.ApplyResources(Root, "Root");
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcPatches,
            grpMachines,
            splitter});
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            Root.Size = new System.Drawing.Size(913, 512);
            Root.TextVisible = false;
            // 
            // lcPatches
            // 
            resources.ApplyResources(lcPatches, "lcPatches");
            lcPatches.ExpandButtonVisible = true;
            lcPatches.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcPatchGrid});
            lcPatches.Location = new System.Drawing.Point(0, 250);
            lcPatches.Name = "lcPatches";
            lcPatches.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            lcPatches.Size = new System.Drawing.Size(911, 260);
            // 
            // lcPatchGrid
            // 
            lcPatchGrid.Control = gdPatches;
            lcPatchGrid.Location = new System.Drawing.Point(0, 0);
            lcPatchGrid.Name = "lcPatchGrid";
            lcPatchGrid.Size = new System.Drawing.Size(907, 237);
            lcPatchGrid.TextSize = new System.Drawing.Size(0, 0);
            lcPatchGrid.TextVisible = false;
            // 
            // grpMachines
            // 
            resources.ApplyResources(grpMachines, "grpMachines");
            grpMachines.ExpandButtonVisible = true;
            grpMachines.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            lcMachineGrid});
            grpMachines.Location = new System.Drawing.Point(0, 0);
            grpMachines.Name = "grpMachines";
            grpMachines.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            grpMachines.Size = new System.Drawing.Size(911, 245);
            // 
            // lcMachineGrid
            // 
            lcMachineGrid.Control = gdMachines;
            lcMachineGrid.Location = new System.Drawing.Point(0, 0);
            lcMachineGrid.Name = "lcMachineGrid";
            lcMachineGrid.Size = new System.Drawing.Size(907, 222);
            lcMachineGrid.TextSize = new System.Drawing.Size(0, 0);
            lcMachineGrid.TextVisible = false;
            // 
            // splitter
            // 
            splitter.AllowHotTrack = true;
            splitter.Location = new System.Drawing.Point(0, 245);
            splitter.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
            splitter.Name = "splitter";
            splitter.Size = new System.Drawing.Size(911, 5);
            // 
            // bm
            // 
            bm.DockControls.Add(barDockControlTop);
            bm.DockControls.Add(barDockControlBottom);
            bm.DockControls.Add(barDockControlLeft);
            bm.DockControls.Add(barDockControlRight);
            bm.Form = this;
            bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            miExportSelectedMachines,
            miPatchesExportSelected,
            miPatchesExportErrors,
            miMachinesCancelDeployment});
            bm.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = bm;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = bm;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = bm;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = bm;
            // 
            // miExportSelectedMachines
            // 
            resources.ApplyResources(miExportSelectedMachines, "miExportSelectedMachines");
            miExportSelectedMachines.Id = 0;
            miExportSelectedMachines.Name = "miExportSelectedMachines";
            miExportSelectedMachines.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MiExportMachinesClick);
            // 
            // miPatchesExportSelected
            // 
            resources.ApplyResources(miPatchesExportSelected, "miPatchesExportSelected");
            miPatchesExportSelected.Id = 3;
            miPatchesExportSelected.Name = "miPatchesExportSelected";
            miPatchesExportSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MiExportSelectedClick);
            // 
            // miPatchesExportErrors
            // 
            resources.ApplyResources(miPatchesExportErrors, "miPatchesExportErrors");
            miPatchesExportErrors.Id = 4;
            miPatchesExportErrors.Name = "miPatchesExportErrors";
            miPatchesExportErrors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MiExportErrorsClick);
            // 
            // miMachinesCancelDeployment
            // 
            resources.ApplyResources(miMachinesCancelDeployment, "miMachinesCancelDeployment");
            miMachinesCancelDeployment.Id = 5;
            miMachinesCancelDeployment.Name = "miMachinesCancelDeployment";
            miMachinesCancelDeployment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(MiMachinesCancelDeploymentItemClick);
            // 
            // cmMachines
            // 
            cmMachines.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(miMachinesCancelDeployment),
            new DevExpress.XtraBars.LinkPersistInfo(miExportSelectedMachines, true)});
            cmMachines.Manager = bm;
            cmMachines.Name = "cmMachines";
            // 
            // cmPatches
            // 
            cmPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(miPatchesExportSelected),
            new DevExpress.XtraBars.LinkPersistInfo(miPatchesExportErrors)});
            cmPatches.Manager = bm;
            cmPatches.Name = "cmPatches";
            // 
            // DeploymentTrackingView
            // 
            tt.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
            resources.ApplyResources(this, "$this");
            Controls.Add(pnlBackground);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "DeploymentTrackingView";
            ((System.ComponentModel.ISupportInitialize)(pnlBackground)).EndInit();
            pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gdPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gdMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gvMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcPatchGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(grpMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lcMachineGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmPatches)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private MELRERO.UI.UserControls.STLayoutControl pnlBackground;
        private MELRERO.UI.UserControls.STLayoutControlGroup Root;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpMachines;
        private MELRERO.UI.UserControls.STLayoutControlGroup lcPatches;
        private DevExpress.Utils.DefaultToolTipController tt;
        private MELRERO.Protect.Forms.SummaryViews.DeploymentMachineGrid gdMachines;
        private MELRERO.UI.UserControls.STGridView gvMachines;
        private MELRERO.UI.UserControls.STGridColumn colMachineName;
        private MELRERO.UI.UserControls.STGridColumn colMachineIPAddress;
        private MELRERO.UI.UserControls.STGridColumn colMachineTotalPatches;
        private MELRERO.UI.UserControls.STGridColumn colMachinePatchProgress;
        private MELRERO.UI.UserControls.STGridColumn colMachineStatus;
        private MELRERO.UI.UserControls.STGridColumn colMachineStartTime;
        private MELRERO.UI.UserControls.STGridColumn colMachineEndTime;
        private DevExpress.XtraLayout.LayoutControlItem lcMachineGrid;
        private TrackerItemGrid gdPatches;
        private MELRERO.UI.UserControls.STGridView gvPatches;
        private MELRERO.UI.UserControls.STGridColumn colPatchState;
        private MELRERO.UI.UserControls.STGridColumn colPatchMachineName;
        private MELRERO.UI.UserControls.STGridColumn colPatchStatusChanged;
        private MELRERO.UI.UserControls.STGridColumn colPatchDescription;
        private MELRERO.UI.UserControls.STGridColumn colPatchDeploymentTime;
        private MELRERO.UI.UserControls.STGridColumn colPatchIPAddress;
        private MELRERO.UI.UserControls.STGridColumn colPatchScheduled;
        private MELRERO.UI.UserControls.STGridColumn colPatchBulletinId;
        private MELRERO.UI.UserControls.STGridColumn colPatchKB;
        private MELRERO.UI.UserControls.STGridColumn colPatchStarted;
        private MELRERO.UI.UserControls.STGridColumn colPatchFinished;
        private MELRERO.UI.UserControls.STGridColumn colPatchDomain;
        private DevExpress.XtraLayout.LayoutControlItem lcPatchGrid;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem miExportSelectedMachines;
        private DevExpress.XtraBars.PopupMenu cmMachines;
        private DevExpress.XtraBars.BarButtonItem miPatchesExportSelected;
        private DevExpress.XtraBars.BarButtonItem miPatchesExportErrors;
        private DevExpress.XtraBars.PopupMenu cmPatches;
        private DevExpress.XtraBars.BarButtonItem miMachinesCancelDeployment;
        private DevExpress.XtraLayout.SplitterItem splitter;
        private MELRERO.UI.UserControls.STGridColumn colPatchErrorCode;
    }
}
