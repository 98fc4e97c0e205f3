namespace MELRERO.Protect.Forms.OperationsMonitor
{
    partial class AgentCommandResultView
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem miStopWaiting;
        private DevExpress.XtraBars.PopupMenu cmCommands;
        private MELRERO.UI.UserControls.STLayoutControl pnlAgentCommands;
        private MELRERO.UI.UserControls.CircleProgressIndicator buildingPackagesProgressIndicator;
        private MELRERO.UI.UserControls.STLabel lblMachinesDone;
        private MELRERO.UI.UserControls.STLabel lblMachinesActive;
        private MELRERO.UI.UserControls.STLabel lblMachinesError;
        private MELRERO.UI.UserControls.STLabel lblOverallProgress;
        private AgentCommandResultGrid gdCommands;
        private MELRERO.UI.UserControls.STGridView gvCommands;
        private MELRERO.UI.UserControls.STGridColumn colStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repoStatus;
        private MELRERO.UI.UserControls.STGridColumn colMachineName;
        private MELRERO.UI.UserControls.STGridColumn colCommand;
        private MELRERO.UI.UserControls.STGridColumn colStatusMessage;
        private MELRERO.UI.UserControls.STGridColumn colCurrentValue;
        private MELRERO.UI.UserControls.STGridColumn colTargetValue;
        private MELRERO.UI.UserControls.STGridColumn colStartTime;
        private MELRERO.UI.UserControls.STGridColumn colLastUpdate;
        private MELRERO.UI.UserControls.STGridColumn colCutoffTime;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcLblOverallProgress;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesActive;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesError;
        private DevExpress.XtraLayout.LayoutControlItem lcLblMachinesDone;
        private DevExpress.XtraLayout.LayoutControlItem lcBuildingPackagesProgressIndicator;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcGdCommands;
        private MELRERO.UI.UserControls.NoItemsMessageContainer uxNoItems;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SetCanceled();

                lock (_pollerLock)
                {
                    if (_poller != null)
                    {
                        _poller.Dispose();
                        _poller = null;
                    }
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentCommandResultView));
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miStopWaiting = new DevExpress.XtraBars.BarButtonItem();
            this.cmCommands = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gdCommands = new AgentCommandResultGrid();
            this.gvCommands = new MELRERO.UI.UserControls.STGridView();
            this.colStatus = new MELRERO.UI.UserControls.STGridColumn();
            this.repoStatus = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.colMachineName = new MELRERO.UI.UserControls.STGridColumn();
            this.colCommand = new MELRERO.UI.UserControls.STGridColumn();
            this.colStatusMessage = new MELRERO.UI.UserControls.STGridColumn();
            this.colCurrentValue = new MELRERO.UI.UserControls.STGridColumn();
            this.colTargetValue = new MELRERO.UI.UserControls.STGridColumn();
            this.colStartTime = new MELRERO.UI.UserControls.STGridColumn();
            this.colLastUpdate = new MELRERO.UI.UserControls.STGridColumn();
            this.colCutoffTime = new MELRERO.UI.UserControls.STGridColumn();
            this.lblOverallProgress = new MELRERO.UI.UserControls.STLabel();
            this.pnlAgentCommands = new MELRERO.UI.UserControls.STLayoutControl();
            this.buildingPackagesProgressIndicator = new MELRERO.UI.UserControls.CircleProgressIndicator();
            this.lblMachinesDone = new MELRERO.UI.UserControls.STLabel();
            this.lblMachinesActive = new MELRERO.UI.UserControls.STLabel();
            this.lblMachinesError = new MELRERO.UI.UserControls.STLabel();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblOverallProgress = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesActive = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesError = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLblMachinesDone = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBuildingPackagesProgressIndicator = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcGdCommands = new DevExpress.XtraLayout.LayoutControlItem();
            this.uxNoItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAgentCommands)).BeginInit();
            this.pnlAgentCommands.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblOverallProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesActive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesDone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBuildingPackagesProgressIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdCommands)).BeginInit();
            this.SuspendLayout();
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miStopWaiting});
            this.bm.MaxItemId = 1;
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
            // miStopWaiting
            // 
            resources.ApplyResources(this.miStopWaiting, "miStopWaiting");
            this.miStopWaiting.Id = 0;
            this.miStopWaiting.Name = "miStopWaiting";
            this.miStopWaiting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiStopWaitingClick);
            // 
            // cmCommands
            // 
            this.cmCommands.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miStopWaiting)});
            this.cmCommands.Manager = this.bm;
            this.cmCommands.Name = "cmCommands";
            // 
            // gdCommands
            // 
            resources.ApplyResources(this.gdCommands, "gdCommands");
            this.gdCommands.MainView = this.gvCommands;
            this.gdCommands.Name = "gdCommands";
            this.gdCommands.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoStatus});
            this.gdCommands.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCommands});
            // 
            // gvCommands
            // 
            this.gvCommands.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colMachineName,
            this.colCommand,
            this.colStatusMessage,
            this.colCurrentValue,
            this.colTargetValue,
            this.colStartTime,
            this.colLastUpdate,
            this.colCutoffTime});
            this.gvCommands.CustomizationFormBounds = new System.Drawing.Rectangle(1332, 472, 216, 183);
            this.gvCommands.GridControl = this.gdCommands;
            this.gvCommands.Name = "gvCommands";
            this.gvCommands.OptionsView.ColumnAutoWidth = false;
            this.gvCommands.OptionsView.ShowGroupPanel = false;
            this.gvCommands.OptionsView.ShowIndicator = false;
            this.gvCommands.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GvSelectionChanged);
            this.gvCommands.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GvKeyUp);
            this.gvCommands.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GvMouseUp);
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.ColumnEdit = this.repoStatus;
            this.colStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            this.colStatus.OptionsColumn.AllowFocus = false;
            this.colStatus.OptionsColumn.ReadOnly = true;
            this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repoStatus
            // 
            resources.ApplyResources(this.repoStatus, "repoStatus");
            this.repoStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repoStatus.Buttons"))))});
            this.repoStatus.Name = "repoStatus";
            // 
            // colMachineName
            // 
            resources.ApplyResources(this.colMachineName, "colMachineName");
            this.colMachineName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colMachineName.Name = "colMachineName";
            this.colMachineName.OptionsColumn.AllowEdit = false;
            this.colMachineName.OptionsColumn.AllowFocus = false;
            this.colMachineName.OptionsColumn.ReadOnly = true;
            this.colMachineName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCommand
            // 
            resources.ApplyResources(this.colCommand, "colCommand");
            this.colCommand.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCommand.Name = "colCommand";
            this.colCommand.OptionsColumn.AllowEdit = false;
            this.colCommand.OptionsColumn.AllowFocus = false;
            this.colCommand.OptionsColumn.ReadOnly = true;
            this.colCommand.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStatusMessage
            // 
            resources.ApplyResources(this.colStatusMessage, "colStatusMessage");
            this.colStatusMessage.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colStatusMessage.Name = "colStatusMessage";
            this.colStatusMessage.OptionsColumn.AllowEdit = false;
            this.colStatusMessage.OptionsColumn.AllowFocus = false;
            this.colStatusMessage.OptionsColumn.ReadOnly = true;
            this.colStatusMessage.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCurrentValue
            // 
            resources.ApplyResources(this.colCurrentValue, "colCurrentValue");
            this.colCurrentValue.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCurrentValue.Name = "colCurrentValue";
            this.colCurrentValue.OptionsColumn.AllowEdit = false;
            this.colCurrentValue.OptionsColumn.AllowFocus = false;
            this.colCurrentValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colCurrentValue.OptionsColumn.ReadOnly = true;
            this.colCurrentValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colTargetValue
            // 
            resources.ApplyResources(this.colTargetValue, "colTargetValue");
            this.colTargetValue.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colTargetValue.Name = "colTargetValue";
            this.colTargetValue.OptionsColumn.AllowEdit = false;
            this.colTargetValue.OptionsColumn.AllowFocus = false;
            this.colTargetValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colTargetValue.OptionsColumn.ReadOnly = true;
            this.colTargetValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colStartTime
            // 
            resources.ApplyResources(this.colStartTime, "colStartTime");
            this.colStartTime.DisplayFormat.FormatString = "T";
            this.colStartTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colStartTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.OptionsColumn.AllowEdit = false;
            this.colStartTime.OptionsColumn.AllowFocus = false;
            this.colStartTime.OptionsColumn.ReadOnly = true;
            this.colStartTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colLastUpdate
            // 
            resources.ApplyResources(this.colLastUpdate, "colLastUpdate");
            this.colLastUpdate.DisplayFormat.FormatString = "T";
            this.colLastUpdate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colLastUpdate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colLastUpdate.Name = "colLastUpdate";
            this.colLastUpdate.OptionsColumn.AllowEdit = false;
            this.colLastUpdate.OptionsColumn.AllowFocus = false;
            this.colLastUpdate.OptionsColumn.ReadOnly = true;
            this.colLastUpdate.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colCutoffTime
            // 
            resources.ApplyResources(this.colCutoffTime, "colCutoffTime");
            this.colCutoffTime.DisplayFormat.FormatString = "T";
            this.colCutoffTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colCutoffTime.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colCutoffTime.Name = "colCutoffTime";
            this.colCutoffTime.OptionsColumn.AllowEdit = false;
            this.colCutoffTime.OptionsColumn.AllowFocus = false;
            this.colCutoffTime.OptionsColumn.ReadOnly = true;
            this.colCutoffTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // lblOverallProgress
            // 
            resources.ApplyResources(this.lblOverallProgress, "lblOverallProgress");
            this.lblOverallProgress.Name = "lblOverallProgress";
            this.lblOverallProgress.StyleController = this.pnlAgentCommands;
            // 
            // pnlAgentCommands
            // 
            this.pnlAgentCommands.AllowCustomization = false;
            this.pnlAgentCommands.Controls.Add(this.buildingPackagesProgressIndicator);
            this.pnlAgentCommands.Controls.Add(this.lblMachinesDone);
            this.pnlAgentCommands.Controls.Add(this.lblMachinesActive);
            this.pnlAgentCommands.Controls.Add(this.lblMachinesError);
            this.pnlAgentCommands.Controls.Add(this.lblOverallProgress);
            this.pnlAgentCommands.Controls.Add(this.gdCommands);
            resources.ApplyResources(this.pnlAgentCommands, "pnlAgentCommands");
            this.pnlAgentCommands.Name = "pnlAgentCommands";
            this.pnlAgentCommands.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1520, 199, 250, 350);
            this.pnlAgentCommands.Root = this.layoutControlGroup1;
            // 
            // buildingPackagesProgressIndicator
            // 
            resources.ApplyResources(this.buildingPackagesProgressIndicator, "buildingPackagesProgressIndicator");
            this.buildingPackagesProgressIndicator.AutoHeight = true;
            this.buildingPackagesProgressIndicator.AutoWidth = true;
            this.buildingPackagesProgressIndicator.Name = "buildingPackagesProgressIndicator";
            this.buildingPackagesProgressIndicator.RingAnimationDiameter = 22;
            this.buildingPackagesProgressIndicator.ShowCaption = false;
            this.buildingPackagesProgressIndicator.ShowDescription = false;
            this.buildingPackagesProgressIndicator.ShowToolTips = false;
            this.buildingPackagesProgressIndicator.StyleController = this.pnlAgentCommands;
            this.buildingPackagesProgressIndicator.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
            // 
            // lblMachinesDone
            // 
            resources.ApplyResources(this.lblMachinesDone, "lblMachinesDone");
            this.lblMachinesDone.Name = "lblMachinesDone";
            this.lblMachinesDone.StyleController = this.pnlAgentCommands;
            // 
            // lblMachinesActive
            // 
            resources.ApplyResources(this.lblMachinesActive, "lblMachinesActive");
            this.lblMachinesActive.Name = "lblMachinesActive";
            this.lblMachinesActive.StyleController = this.pnlAgentCommands;
            // 
            // lblMachinesError
            // 
            resources.ApplyResources(this.lblMachinesError, "lblMachinesError");
            this.lblMachinesError.Name = "lblMachinesError";
            this.lblMachinesError.StyleController = this.pnlAgentCommands;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblOverallProgress,
            this.lcLblMachinesActive,
            this.lcLblMachinesError,
            this.lcLblMachinesDone,
            this.lcBuildingPackagesProgressIndicator,
            this.emptySpaceItem1,
            this.lcGdCommands});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(921, 407);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcLblOverallProgress
            // 
            this.lcLblOverallProgress.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblOverallProgress.Control = this.lblOverallProgress;
            resources.ApplyResources(this.lcLblOverallProgress, "lcLblOverallProgress");
            this.lcLblOverallProgress.Location = new System.Drawing.Point(0, 0);
            this.lcLblOverallProgress.Name = "lcLblOverallProgress";
            this.lcLblOverallProgress.Size = new System.Drawing.Size(87, 28);
            this.lcLblOverallProgress.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblOverallProgress.TextVisible = false;
            // 
            // lcLblMachinesActive
            // 
            this.lcLblMachinesActive.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMachinesActive.Control = this.lblMachinesActive;
            resources.ApplyResources(this.lcLblMachinesActive, "lcLblMachinesActive");
            this.lcLblMachinesActive.Location = new System.Drawing.Point(87, 0);
            this.lcLblMachinesActive.Name = "lcLblMachinesActive";
            this.lcLblMachinesActive.Size = new System.Drawing.Size(40, 28);
            this.lcLblMachinesActive.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesActive.TextVisible = false;
            // 
            // lcLblMachinesError
            // 
            this.lcLblMachinesError.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMachinesError.Control = this.lblMachinesError;
            resources.ApplyResources(this.lcLblMachinesError, "lcLblMachinesError");
            this.lcLblMachinesError.Location = new System.Drawing.Point(127, 0);
            this.lcLblMachinesError.Name = "lcLblMachinesError";
            this.lcLblMachinesError.Size = new System.Drawing.Size(58, 28);
            this.lcLblMachinesError.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesError.TextVisible = false;
            // 
            // lcLblMachinesDone
            // 
            this.lcLblMachinesDone.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcLblMachinesDone.Control = this.lblMachinesDone;
            resources.ApplyResources(this.lcLblMachinesDone, "lcLblMachinesDone");
            this.lcLblMachinesDone.Location = new System.Drawing.Point(185, 0);
            this.lcLblMachinesDone.Name = "lcLblMachinesDone";
            this.lcLblMachinesDone.Size = new System.Drawing.Size(67, 28);
            this.lcLblMachinesDone.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblMachinesDone.TextVisible = false;
            // 
            // lcBuildingPackagesProgressIndicator
            // 
            this.lcBuildingPackagesProgressIndicator.Control = this.buildingPackagesProgressIndicator;
            resources.ApplyResources(this.lcBuildingPackagesProgressIndicator, "lcBuildingPackagesProgressIndicator");
            this.lcBuildingPackagesProgressIndicator.Location = new System.Drawing.Point(867, 0);
            this.lcBuildingPackagesProgressIndicator.Name = "lcBuildingPackagesProgressIndicator";
            this.lcBuildingPackagesProgressIndicator.Size = new System.Drawing.Size(54, 28);
            this.lcBuildingPackagesProgressIndicator.TextSize = new System.Drawing.Size(0, 0);
            this.lcBuildingPackagesProgressIndicator.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.emptySpaceItem1.Location = new System.Drawing.Point(252, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(615, 28);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcGdCommands
            // 
            this.lcGdCommands.Control = this.gdCommands;
            this.lcGdCommands.Location = new System.Drawing.Point(0, 28);
            this.lcGdCommands.Name = "lcGdCommands";
            this.lcGdCommands.Size = new System.Drawing.Size(921, 379);
            resources.ApplyResources(this.lcGdCommands, "lcGdCommands");
            this.lcGdCommands.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcGdCommands.TextSize = new System.Drawing.Size(169, 13);
            // 
            // uxNoItems
            // 
            resources.ApplyResources(this.uxNoItems, "uxNoItems");
            this.uxNoItems.Name = "uxNoItems";
            // 
            // AgentCommandResultView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxNoItems);
            this.Controls.Add(this.pnlAgentCommands);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "AgentCommandResultView";
            this.SizeChanged += new System.EventHandler(this.AgentCommandResultViewSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAgentCommands)).EndInit();
            this.pnlAgentCommands.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblOverallProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesActive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblMachinesDone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBuildingPackagesProgressIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdCommands)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
