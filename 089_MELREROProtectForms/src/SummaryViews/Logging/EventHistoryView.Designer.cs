namespace MELRERO.Protect.Forms.SummaryViews.Logging {
    partial class EventHistoryView {

        private global::System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(EventHistoryView));
            this.uxEventHistory = new MELRERO.Protect.Forms.SummaryViews.Logging.EventHistoryLogItemView();
            this.pnlInput = new MELRERO.UI.UserControls.STLayoutControl();
            this.numDays = new MELRERO.UI.UserControls.STNumericUpDown();
            this.lblLogWarning = new MELRERO.UI.UserControls.STLabel();
            this.grpInput = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcNumDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchBar = new MELRERO.Protect.Forms.SmartFilter.SearchBar();
            this.uxNoItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.pnlNoneSelected = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.uxSteps = new MELRERO.Protect.Forms.SummaryViews.Logging.EventHistoryLogStepItemView();
            this.loading = new MELRERO.UI.UserControls.WhiteoutSpinner();
            this.pnlEventHistoryView = new MELRERO.UI.UserControls.STLayoutControl();
            this.pnlTop = new MELRERO.UI.UserControls.STPanel();
            this.pnlBottom = new MELRERO.UI.UserControls.STPanel();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.splitter = new DevExpress.XtraLayout.SplitterItem();
            this.lcPnlBottom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPnlTop = new DevExpress.XtraLayout.LayoutControlItem();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miStepsExport = new DevExpress.XtraBars.BarButtonItem();
            this.miTopExport = new DevExpress.XtraBars.BarButtonItem();
            this.miOpsExportAll = new DevExpress.XtraBars.BarButtonItem();
            this.miEventsAcknowledge = new DevExpress.XtraBars.BarButtonItem();
            this.cmOperationSteps = new DevExpress.XtraBars.PopupMenu(this.components);
            this.cmOperationsTop = new DevExpress.XtraBars.PopupMenu(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.pnlInput)).BeginInit();
            this.pnlInput.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.numDays.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.grpInput)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lcNumDays)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lcWarning)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.pnlEventHistoryView)).BeginInit();
            this.pnlEventHistoryView.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lcPnlBottom)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lcPnlTop)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmOperationSteps)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmOperationsTop)).BeginInit();
            this.SuspendLayout();
            // 
            // uxEventHistory
            // 
            resources.ApplyResources(this.uxEventHistory, "uxEventHistory");
            this.uxEventHistory.Name = "uxEventHistory";
            this.uxEventHistory.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.UxOperationsMouseUp);
            // 
            // pnlInput
            // 
            this.pnlInput.AllowCustomization = false;
            resources.ApplyResources(this.pnlInput, "pnlInput");
            this.pnlInput.Controls.Add(this.numDays);
            this.pnlInput.Controls.Add(this.lblLogWarning);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Root = this.grpInput;
            // 
            // numDays
            // 
            resources.ApplyResources(this.numDays, "numDays");
            this.numDays.Name = "numDays";
            this.numDays.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton()});
            this.numDays.Properties.IsFloatValue = false;
            this.numDays.Properties.Mask.EditMask = resources.GetString("numDays.Properties.Mask.EditMask");
            this.numDays.Properties.MaxValue = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.numDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDays.StyleController = this.pnlInput;
            this.numDays.Value = 1D;
            this.numDays.EditValueChanged += new global::System.EventHandler(this.SearchValueChanged);
            this.numDays.KeyUp += new global::System.Windows.Forms.KeyEventHandler(this.SearchValueKeyUp);
            // 
            // lblLogWarning
            // 
            resources.ApplyResources(this.lblLogWarning, "lblLogWarning");
            this.lblLogWarning.Name = "lblLogWarning";
            this.lblLogWarning.StyleController = this.pnlInput;
            // 
            // grpInput
            // 
            resources.ApplyResources(this.grpInput, "grpInput");
            this.grpInput.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.grpInput.GroupBordersVisible = false;
            this.grpInput.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcNumDays,
            this.lcWarning});
            this.grpInput.Name = "grpInput";
            this.grpInput.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0);
            this.grpInput.Size = new global::System.Drawing.Size(1214, 24);
            this.grpInput.TextVisible = false;
            // 
            // lcNumDays
            // 
            this.lcNumDays.ContentVertAlignment = global::DevExpress.Utils.VertAlignment.Center;
            this.lcNumDays.Control = this.numDays;
            this.lcNumDays.Location = new global::System.Drawing.Point(0, 0);
            this.lcNumDays.Name = "lcNumDays";
            this.lcNumDays.Size = new global::System.Drawing.Size(258, 24);
            resources.ApplyResources(this.lcNumDays, "lcNumDays");
            this.lcNumDays.TextSize = new global::System.Drawing.Size(151, 13);
            // 
            // lcWarning
            // 
            this.lcWarning.ContentVertAlignment = global::DevExpress.Utils.VertAlignment.Center;
            this.lcWarning.Control = this.lblLogWarning;
            resources.ApplyResources(this.lcWarning, "lcWarning");
            this.lcWarning.Location = new global::System.Drawing.Point(258, 0);
            this.lcWarning.Name = "lcWarning";
            this.lcWarning.Size = new global::System.Drawing.Size(956, 24);
            this.lcWarning.TextSize = new global::System.Drawing.Size(0, 0);
            this.lcWarning.TextVisible = false;
            this.lcWarning.Visibility = global::DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // searchBar
            // 
            resources.ApplyResources(this.searchBar, "searchBar");
            this.searchBar.Name = "searchBar";
            // 
            // uxNoItems
            // 
            resources.ApplyResources(this.uxNoItems, "uxNoItems");
            this.uxNoItems.Name = "uxNoItems";
            // 
            // pnlNoneSelected
            // 
            resources.ApplyResources(this.pnlNoneSelected, "pnlNoneSelected");
            this.pnlNoneSelected.Name = "pnlNoneSelected";
            // 
            // uxSteps
            // 
            resources.ApplyResources(this.uxSteps, "uxSteps");
            this.uxSteps.Name = "uxSteps";
            this.uxSteps.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.UxStepsMouseUp);
            // 
            // loading
            // 
            resources.ApplyResources(this.loading, "loading");
            this.loading.Name = "loading";
            // 
            // pnlEventHistoryView
            // 
            this.pnlEventHistoryView.AllowCustomization = false;
            this.pnlEventHistoryView.Controls.Add(this.pnlTop);
            this.pnlEventHistoryView.Controls.Add(this.pnlBottom);
            resources.ApplyResources(this.pnlEventHistoryView, "pnlEventHistoryView");
            this.pnlEventHistoryView.Name = "pnlEventHistoryView";
            this.pnlEventHistoryView.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new global::System.Drawing.Rectangle(1740, 641, 677, 350);
            this.pnlEventHistoryView.Root = this.grpRoot;
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.uxEventHistory);
            this.pnlTop.Controls.Add(this.uxNoItems);
            this.pnlTop.Controls.Add(this.pnlInput);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBottom.Controls.Add(this.pnlNoneSelected);
            this.pnlBottom.Controls.Add(this.uxSteps);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitter,
            this.lcPnlBottom,
            this.lcPnlTop});
            this.grpRoot.Name = "Root";
            this.grpRoot.Padding = new global::DevExpress.XtraLayout.Utils.Padding(0);
            this.grpRoot.Size = new global::System.Drawing.Size(1218, 437);
            this.grpRoot.TextVisible = false;
            // 
            // splitter
            // 
            this.splitter.AllowHotTrack = true;
            this.splitter.IsCollapsible = global::DevExpress.Utils.DefaultBoolean.True;
            this.splitter.Location = new global::System.Drawing.Point(0, 232);
            this.splitter.Name = "splitter";
            this.splitter.ShowSplitGlyph = global::DevExpress.Utils.DefaultBoolean.True;
            this.splitter.Size = new global::System.Drawing.Size(1218, 10);
            // 
            // lcPnlBottom
            // 
            this.lcPnlBottom.Control = this.pnlBottom;
            this.lcPnlBottom.Location = new global::System.Drawing.Point(0, 242);
            this.lcPnlBottom.Name = "lcPnlBottom";
            this.lcPnlBottom.Size = new global::System.Drawing.Size(1218, 195);
            this.lcPnlBottom.TextSize = new global::System.Drawing.Size(0, 0);
            this.lcPnlBottom.TextVisible = false;
            // 
            // lcPnlTop
            // 
            this.lcPnlTop.Control = this.pnlTop;
            this.lcPnlTop.Location = new global::System.Drawing.Point(0, 0);
            this.lcPnlTop.Name = "lcPnlTop";
            this.lcPnlTop.Size = new global::System.Drawing.Size(1218, 232);
            this.lcPnlTop.TextSize = new global::System.Drawing.Size(0, 0);
            this.lcPnlTop.TextVisible = false;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new global::DevExpress.XtraBars.BarItem[] {
            this.miStepsExport,
            this.miTopExport,
            this.miOpsExportAll,
            this.miEventsAcknowledge});
            this.bm.MaxItemId = 9;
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
            // miStepsExport
            // 
            resources.ApplyResources(this.miStepsExport, "miStepsExport");
            this.miStepsExport.Id = 1;
            this.miStepsExport.Name = "miStepsExport";
            this.miStepsExport.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.MiUxStepsExportClick);
            // 
            // miTopExport
            // 
            resources.ApplyResources(this.miTopExport, "miTopExport");
            this.miTopExport.Id = 4;
            this.miTopExport.Name = "miTopExport";
            this.miTopExport.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.MiUxOperationsExportClick);
            // 
            // miOpsExportAll
            // 
            resources.ApplyResources(this.miOpsExportAll, "miOpsExportAll");
            this.miOpsExportAll.Id = 7;
            this.miOpsExportAll.Name = "miOpsExportAll";
            // 
            // miEventsAcknowledge
            // 
            resources.ApplyResources(this.miEventsAcknowledge, "miEventsAcknowledge");
            this.miEventsAcknowledge.Id = 8;
            this.miEventsAcknowledge.Name = "miEventsAcknowledge";
            this.miEventsAcknowledge.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.MiEventsAcknowledgeItemClick);
            // 
            // cmOperationSteps
            // 
            this.cmOperationSteps.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.miStepsExport)});
            this.cmOperationSteps.Manager = this.bm;
            this.cmOperationSteps.Name = "cmOperationSteps";
            // 
            // cmOperationsTop
            // 
            this.cmOperationsTop.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.miEventsAcknowledge),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.miTopExport)});
            this.cmOperationsTop.Manager = this.bm;
            this.cmOperationsTop.Name = "cmOperationsTop";
            // 
            // EventHistoryView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlEventHistoryView);
            this.Controls.Add(this.loading);
            this.Controls.Add(this.searchBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EventHistoryView";
            this.SizeChanged += new global::System.EventHandler(this.EventHistoryViewSizeChanged);
            ((global::System.ComponentModel.ISupportInitialize)(this.pnlInput)).EndInit();
            this.pnlInput.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.numDays.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.grpInput)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lcNumDays)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lcWarning)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.pnlEventHistoryView)).EndInit();
            this.pnlEventHistoryView.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lcPnlBottom)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.lcPnlTop)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmOperationSteps)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.cmOperationsTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private global::MELRERO.UI.UserControls.WhiteoutSpinner loading;
        private global::MELRERO.Protect.Forms.SmartFilter.SearchBar searchBar;
        private global::MELRERO.Protect.Forms.SummaryViews.Logging.EventHistoryLogItemView uxEventHistory;
        private global::MELRERO.Protect.Forms.SummaryViews.Logging.EventHistoryLogStepItemView uxSteps;
        private global::MELRERO.UI.UserControls.NoItemsMessageContainer pnlNoneSelected;
        private global::MELRERO.UI.UserControls.STNumericUpDown numDays;
        private global::MELRERO.UI.UserControls.STLabel lblLogWarning;
        private global::MELRERO.UI.UserControls.NoItemsMessageContainer uxNoItems;
        private global::MELRERO.UI.UserControls.STLayoutControl pnlInput;
        private global::MELRERO.UI.UserControls.STLayoutControlGroup grpInput;
        private global::DevExpress.XtraLayout.LayoutControlItem lcNumDays;
        private global::DevExpress.XtraLayout.LayoutControlItem lcWarning;
        private global::MELRERO.UI.UserControls.STLayoutControl pnlEventHistoryView;
        private global::MELRERO.UI.UserControls.STPanel pnlBottom;
        private global::MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
        private global::DevExpress.XtraLayout.SplitterItem splitter;
        private global::DevExpress.XtraLayout.LayoutControlItem lcPnlBottom;
        private global::MELRERO.UI.UserControls.STPanel pnlTop;
        private global::DevExpress.XtraLayout.LayoutControlItem lcPnlTop;
        private global::MELRERO.UI.UserControls.STBarManager bm;
        private global::DevExpress.XtraBars.BarDockControl barDockControlTop;
        private global::DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private global::DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private global::DevExpress.XtraBars.BarDockControl barDockControlRight;
        private global::DevExpress.XtraBars.BarButtonItem miStepsExport;
        private global::DevExpress.XtraBars.PopupMenu cmOperationSteps;
        private global::DevExpress.XtraBars.PopupMenu cmOperationsTop;
        private global::DevExpress.XtraBars.BarButtonItem miTopExport;
        private global::DevExpress.XtraBars.BarButtonItem miOpsExportAll;
        private global::DevExpress.XtraBars.BarButtonItem miEventsAcknowledge;
    }
}
