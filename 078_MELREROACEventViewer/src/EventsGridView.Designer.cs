namespace MELRERO.AC.EventViewer
{
    partial class EventsGridView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventsGridView));
            this.pnlEventsGridView = new MELRERO.UI.UserControls.STLayoutControl();
            this.gdEvents = new MELRERO.UI.UserControls.STGrid();
            this.gvEvents = new MELRERO.UI.UserControls.STGridView();
            this.lcRootLayoutGroup = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lciGdEvents = new DevExpress.XtraLayout.LayoutControlItem();
            this.bm = new MELRERO.UI.UserControls.STBarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miCopyEvent = new DevExpress.XtraBars.BarButtonItem();
            this.cmOptions = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEventsGridView)).BeginInit();
            this.pnlEventsGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGdEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlEventsGridView
            // 
            this.pnlEventsGridView.AllowCustomization = false;
            this.pnlEventsGridView.Controls.Add(this.gdEvents);
            resources.ApplyResources(this.pnlEventsGridView, "pnlEventsGridView");
            this.pnlEventsGridView.Name = "pnlEventsGridView";
            this.pnlEventsGridView.Root = this.lcRootLayoutGroup;
            // 
            // gdEvents
            // 
            resources.ApplyResources(this.gdEvents, "gdEvents");
            this.gdEvents.MainView = this.gvEvents;
            this.gdEvents.Name = "gdEvents";
            this.gdEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEvents});
            // 
            // gvEvents
            // 
            this.gvEvents.Appearance.Row.Options.UseTextOptions = true;
            this.gvEvents.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gvEvents.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gvEvents.GridControl = this.gdEvents;
            this.gvEvents.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvEvents.GroupSummary"))), resources.GetString("gvEvents.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvEvents.GroupSummary2"))), resources.GetString("gvEvents.GroupSummary3"))});
            this.gvEvents.Name = "gvEvents";
            this.gvEvents.OptionsBehavior.AutoPopulateColumns = false;
            this.gvEvents.OptionsBehavior.Editable = false;
            this.gvEvents.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvEvents.OptionsSelection.MultiSelect = true;
            this.gvEvents.OptionsView.ColumnAutoWidth = false;
            this.gvEvents.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Default;
            this.gvEvents.OptionsView.ShowIndicator = false;
            // 
            // lcRootLayoutGroup
            // 
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciGdEvents});
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(500, 300);
            this.lcRootLayoutGroup.TextVisible = false;
            // 
            // lciGdEvents
            // 
            this.lciGdEvents.Control = this.gdEvents;
            this.lciGdEvents.Location = new System.Drawing.Point(0, 0);
            this.lciGdEvents.Name = "lciGdEvents";
            this.lciGdEvents.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lciGdEvents.Size = new System.Drawing.Size(500, 300);
            resources.ApplyResources(this.lciGdEvents, "lciGdEvents");
            this.lciGdEvents.TextSize = new System.Drawing.Size(0, 0);
            this.lciGdEvents.TextVisible = false;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miCopyEvent});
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
            // miCopyEvent
            // 
            resources.ApplyResources(this.miCopyEvent, "miCopyEvent");
            this.miCopyEvent.Id = 0;
            this.miCopyEvent.Name = "miCopyEvent";
            this.miCopyEvent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCopyEventClick);
            // 
            // cmOptions
            // 
            this.cmOptions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miCopyEvent)});
            this.cmOptions.Manager = this.bm;
            this.cmOptions.Name = "cmOptions";
            // 
            // EventsGridView
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlEventsGridView);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EventsGridView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlEventsGridView)).EndInit();
            this.pnlEventsGridView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciGdEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmOptions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MELRERO.UI.UserControls.STLayoutControl pnlEventsGridView;
        private MELRERO.UI.UserControls.STGrid gdEvents;
        private MELRERO.UI.UserControls.STGridView gvEvents;
        private MELRERO.UI.UserControls.STLayoutControlGroup lcRootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem lciGdEvents;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem miCopyEvent;
        private DevExpress.XtraBars.PopupMenu cmOptions;
    }
}
