namespace MELRERO.AC.EventViewer
{
    internal sealed partial class MainView
    {
        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STLayoutControl pnlMainView;
        private MELRERO.UI.UserControls.STLayoutControlGroup lcRootLayoutGroup;
        private EventQueryEditor eventQueryEditor;
        private DevExpress.XtraLayout.LayoutControlItem lciEventQueryEditor;
        private EventsGridView eventsGridView;
        private DevExpress.XtraLayout.LayoutControlItem lciEventsGridView;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnHelp;
        private MELRERO.UI.UserControls.STLayoutControlGroup lcTopGroup;
        private MELRERO.UI.UserControls.STSimpleButton btnExportData;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnExportData;
        private MELRERO.UI.UserControls.STSimpleButton btnChooseColumns;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnChooseColumns;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STSimpleButton btnShowFilterEditor;
        private DevExpress.XtraLayout.LayoutControlItem lciBtnShowFilterEditor;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.pnlMainView = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnShowFilterEditor = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnChooseColumns = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnExportData = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.lcRootLayoutGroup = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTopGroup = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lciBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnExportData = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnChooseColumns = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciBtnShowFilterEditor = new DevExpress.XtraLayout.LayoutControlItem();
            this.eventsGridView = new EventsGridView();
            this.eventQueryEditor = new EventQueryEditor();
            this.lciEventsGridView = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciEventQueryEditor = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainView)).BeginInit();
            this.pnlMainView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTopGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnExportData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnChooseColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnShowFilterEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEventsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEventQueryEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMainView
            // 
            this.pnlMainView.AllowCustomization = false;
            this.pnlMainView.Controls.Add(this.btnShowFilterEditor);
            this.pnlMainView.Controls.Add(this.btnChooseColumns);
            this.pnlMainView.Controls.Add(this.btnExportData);
            this.pnlMainView.Controls.Add(this.btnHelp);
            this.pnlMainView.Controls.Add(this.eventsGridView);
            this.pnlMainView.Controls.Add(this.eventQueryEditor);
            resources.ApplyResources(this.pnlMainView, "pnlMainView");
            this.pnlMainView.Name = "pnlMainView";
            this.pnlMainView.Root = this.lcRootLayoutGroup;
            // 
            // btnShowFilterEditor
            // 
            this.btnShowFilterEditor.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnShowFilterEditor, "btnShowFilterEditor");
            this.btnShowFilterEditor.Name = "btnShowFilterEditor";
            this.btnShowFilterEditor.StyleController = this.pnlMainView;
            // 
            // btnChooseColumns
            // 
            resources.ApplyResources(this.btnChooseColumns, "btnChooseColumns");
            this.btnChooseColumns.AutoWidthInLayoutControl = true;
            this.btnChooseColumns.Name = "btnChooseColumns";
            this.btnChooseColumns.StyleController = this.pnlMainView;
            // 
            // btnExportData
            // 
            this.btnExportData.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnExportData, "btnExportData");
            this.btnExportData.Name = "btnExportData";
            this.btnExportData.StyleController = this.pnlMainView;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlMainView;
            // 
            // lcRootLayoutGroup
            // 
            resources.ApplyResources(this.lcRootLayoutGroup, "lcRootLayoutGroup");
            this.lcRootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcRootLayoutGroup.GroupBordersVisible = false;
            this.lcRootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciEventsGridView,
            this.lcTopGroup,
            this.lciBtnExportData,
            this.lciBtnChooseColumns,
            this.emptySpaceItem1,
            this.lciBtnShowFilterEditor});
            this.lcRootLayoutGroup.Name = "lcRootLayoutGroup";
            this.lcRootLayoutGroup.Size = new System.Drawing.Size(960, 586);
            this.lcRootLayoutGroup.TextVisible = false;
            // 
            // lcTopGroup
            // 
            resources.ApplyResources(this.lcTopGroup, "lcTopGroup");
            this.lcTopGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciEventQueryEditor,
            this.lciBtnHelp});
            this.lcTopGroup.Location = new System.Drawing.Point(0, 0);
            this.lcTopGroup.Name = "lcTopGroup";
            this.lcTopGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcTopGroup.Size = new System.Drawing.Size(940, 235);
            this.lcTopGroup.TextVisible = false;
            // 
            // lciBtnHelp
            // 
            this.lciBtnHelp.Control = this.btnHelp;
            this.lciBtnHelp.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lciBtnHelp.Location = new System.Drawing.Point(801, 0);
            this.lciBtnHelp.Name = "lciBtnHelp";
            this.lciBtnHelp.Size = new System.Drawing.Size(133, 229);
            resources.ApplyResources(this.lciBtnHelp, "lciBtnHelp");
            this.lciBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnHelp.TextVisible = false;
            // 
            // lciBtnExportData
            // 
            this.lciBtnExportData.Control = this.btnExportData;
            this.lciBtnExportData.Location = new System.Drawing.Point(0, 539);
            this.lciBtnExportData.Name = "lciBtnExportData";
            this.lciBtnExportData.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lciBtnExportData, "lciBtnExportData");
            this.lciBtnExportData.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnExportData.TextVisible = false;
            // 
            // lciBtnChooseColumns
            // 
            this.lciBtnChooseColumns.Control = this.btnChooseColumns;
            this.lciBtnChooseColumns.Location = new System.Drawing.Point(848, 539);
            this.lciBtnChooseColumns.Name = "lciBtnChooseColumns";
            this.lciBtnChooseColumns.Size = new System.Drawing.Size(92, 27);
            this.lciBtnChooseColumns.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnChooseColumns.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(79, 539);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(479, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciBtnShowFilterEditor
            // 
            this.lciBtnShowFilterEditor.Control = this.btnShowFilterEditor;
            this.lciBtnShowFilterEditor.Location = new System.Drawing.Point(751, 539);
            this.lciBtnShowFilterEditor.Name = "lciBtnShowFilterEditor";
            this.lciBtnShowFilterEditor.Size = new System.Drawing.Size(97, 27);
            this.lciBtnShowFilterEditor.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnShowFilterEditor.TextVisible = false;
            // 
            // eventsGridView
            // 
            resources.ApplyResources(this.eventsGridView, "eventsGridView");
            this.eventsGridView.Name = "eventsGridView";
            // 
            // eventQueryEditor
            // 
            resources.ApplyResources(this.eventQueryEditor, "eventQueryEditor");
            this.eventQueryEditor.Name = "eventQueryEditor";
            // 
            // lciEventsGridView
            // 
            this.lciEventsGridView.Control = this.eventsGridView;
            this.lciEventsGridView.Location = new System.Drawing.Point(0, 235);
            this.lciEventsGridView.Name = "lciEventsGridView";
            this.lciEventsGridView.Size = new System.Drawing.Size(940, 304);
            resources.ApplyResources(this.lciEventsGridView, "lciEventsGridView");
            this.lciEventsGridView.TextSize = new System.Drawing.Size(0, 0);
            this.lciEventsGridView.TextVisible = false;
            // 
            // lciEventQueryEditor
            // 
            this.lciEventQueryEditor.Control = this.eventQueryEditor;
            this.lciEventQueryEditor.Location = new System.Drawing.Point(0, 0);
            this.lciEventQueryEditor.Name = "lciEventQueryEditor";
            this.lciEventQueryEditor.Size = new System.Drawing.Size(801, 229);
            resources.ApplyResources(this.lciEventQueryEditor, "lciEventQueryEditor");
            this.lciEventQueryEditor.TextSize = new System.Drawing.Size(0, 0);
            this.lciEventQueryEditor.TextVisible = false;
            // 
            // MainView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMainView);
            this.Name = "MainView";
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainView)).EndInit();
            this.pnlMainView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcRootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTopGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnExportData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnChooseColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnShowFilterEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEventsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciEventQueryEditor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
