namespace MELRERO.Protect.Forms.SummaryViews
{
    public sealed partial class ScriptResultsView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null)
                {
                    _presenter.Dispose();
                    _presenter = null;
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScriptResultsView));
            this.dtpResultsSince = new MELRERO.UI.UserControls.STDateTimePicker();
            this.pnlResults = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxResults = new ScriptResultsGridView();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcResultsSince = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcResults = new DevExpress.XtraLayout.LayoutControlItem();
            this.loadingEvents = new MELRERO.UI.UserControls.WhiteoutSpinner();
            this.searchBar = new MELRERO.Protect.Forms.SmartFilter.SearchBar();
            this.uxNoItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miOpenRunOutputFolder = new DevExpress.XtraBars.BarButtonItem();
            this.miViewRunOutput = new DevExpress.XtraBars.BarButtonItem();
            this.miViewRunErrors = new DevExpress.XtraBars.BarButtonItem();
            this.miOpenMachineOutputFolder = new DevExpress.XtraBars.BarButtonItem();
            this.miViewMachineOutput = new DevExpress.XtraBars.BarButtonItem();
            this.miViewMachineErrors = new DevExpress.XtraBars.BarButtonItem();
            this.miDeleteRunResults = new DevExpress.XtraBars.BarButtonItem();
            this.miExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.cmResults = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dtpResultsSince.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpResultsSince.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlResults)).BeginInit();
            this.pnlResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcResultsSince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmResults)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpResultsSince
            // 
            resources.ApplyResources(this.dtpResultsSince, "dtpResultsSince");
            this.dtpResultsSince.Name = "dtpResultsSince";
            this.dtpResultsSince.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtpResultsSince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpResultsSince.Properties.Buttons"))))});
            this.dtpResultsSince.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtpResultsSince.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpResultsSince.Properties.MinValue = new System.DateTime(1990, 1, 1, 0, 0, 0, 0);
            this.dtpResultsSince.Properties.NullDate = new System.DateTime(1990, 1, 1, 8, 48, 8, 0);
            this.dtpResultsSince.StyleController = this.pnlResults;
            // 
            // pnlResults
            // 
            this.pnlResults.AllowCustomization = false;
            this.pnlResults.Controls.Add(this.uxResults);
            this.pnlResults.Controls.Add(this.dtpResultsSince);
            resources.ApplyResources(this.pnlResults, "pnlResults");
            this.pnlResults.Name = "pnlResults";
            this.pnlResults.Root = this.root;
            // 
            // uxResults
            // 
            resources.ApplyResources(this.uxResults, "uxResults");
            this.uxResults.Name = "uxResults";
            this.uxResults.ColumnFilterChanged += new System.EventHandler(this.UxResultsColumnFilterChanged);
            this.uxResults.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UxResultsKeyUp);
            this.uxResults.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UxResultsMouseDoubleClick);
            this.uxResults.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UxResultsMouseUp);
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcResultsSince,
            this.lcResults});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.root.Size = new System.Drawing.Size(1029, 580);
            this.root.TextVisible = false;
            // 
            // lcResultsSince
            // 
            this.lcResultsSince.Control = this.dtpResultsSince;
            this.lcResultsSince.Location = new System.Drawing.Point(0, 0);
            this.lcResultsSince.Name = "lcResultsSince";
            this.lcResultsSince.Size = new System.Drawing.Size(1029, 24);
            resources.ApplyResources(this.lcResultsSince, "lcResultsSince");
            this.lcResultsSince.TextSize = new System.Drawing.Size(55, 13);
            // 
            // lcResults
            // 
            this.lcResults.Control = this.uxResults;
            this.lcResults.Location = new System.Drawing.Point(0, 24);
            this.lcResults.Name = "lcResults";
            this.lcResults.Size = new System.Drawing.Size(1029, 556);
            this.lcResults.TextSize = new System.Drawing.Size(0, 0);
            this.lcResults.TextVisible = false;
            // 
            // loadingEvents
            // 
            resources.ApplyResources(this.loadingEvents, "loadingEvents");
            this.loadingEvents.Name = "loadingEvents";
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
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miOpenRunOutputFolder,
            this.miViewRunOutput,
            this.miViewRunErrors,
            this.miOpenMachineOutputFolder,
            this.miViewMachineOutput,
            this.miViewMachineErrors,
            this.miDeleteRunResults,
            this.miExportSelected});
            this.bm.MaxItemId = 8;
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
            // miOpenRunOutputFolder
            // 
            resources.ApplyResources(this.miOpenRunOutputFolder, "miOpenRunOutputFolder");
            this.miOpenRunOutputFolder.Id = 0;
            this.miOpenRunOutputFolder.Name = "miOpenRunOutputFolder";
            this.miOpenRunOutputFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiOpenRunOutputFolderClick);
            // 
            // miViewRunOutput
            // 
            resources.ApplyResources(this.miViewRunOutput, "miViewRunOutput");
            this.miViewRunOutput.Id = 1;
            this.miViewRunOutput.Name = "miViewRunOutput";
            this.miViewRunOutput.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiViewRunOutputClick);
            // 
            // miViewRunErrors
            // 
            resources.ApplyResources(this.miViewRunErrors, "miViewRunErrors");
            this.miViewRunErrors.Id = 2;
            this.miViewRunErrors.Name = "miViewRunErrors";
            this.miViewRunErrors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiViewRunErrorsClick);
            // 
            // miOpenMachineOutputFolder
            // 
            resources.ApplyResources(this.miOpenMachineOutputFolder, "miOpenMachineOutputFolder");
            this.miOpenMachineOutputFolder.Id = 3;
            this.miOpenMachineOutputFolder.Name = "miOpenMachineOutputFolder";
            this.miOpenMachineOutputFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiOpenMachineOutputFolderClick);
            // 
            // miViewMachineOutput
            // 
            resources.ApplyResources(this.miViewMachineOutput, "miViewMachineOutput");
            this.miViewMachineOutput.Id = 4;
            this.miViewMachineOutput.Name = "miViewMachineOutput";
            this.miViewMachineOutput.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiViewMachineOutputClick);
            // 
            // miViewMachineErrors
            // 
            resources.ApplyResources(this.miViewMachineErrors, "miViewMachineErrors");
            this.miViewMachineErrors.Id = 5;
            this.miViewMachineErrors.Name = "miViewMachineErrors";
            this.miViewMachineErrors.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiViewMachineErrorsClick);
            // 
            // miDeleteRunResults
            // 
            resources.ApplyResources(this.miDeleteRunResults, "miDeleteRunResults");
            this.miDeleteRunResults.Id = 6;
            this.miDeleteRunResults.Name = "miDeleteRunResults";
            this.miDeleteRunResults.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeleteRunResultsClick);
            // 
            // miExportSelected
            // 
            resources.ApplyResources(this.miExportSelected, "miExportSelected");
            this.miExportSelected.Id = 7;
            this.miExportSelected.Name = "miExportSelected";
            this.miExportSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiExportSelectedClick);
            // 
            // cmResults
            // 
            this.cmResults.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miOpenRunOutputFolder),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewRunOutput),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewRunErrors),
            new DevExpress.XtraBars.LinkPersistInfo(this.miOpenMachineOutputFolder, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewMachineOutput),
            new DevExpress.XtraBars.LinkPersistInfo(this.miViewMachineErrors),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeleteRunResults, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelected, true)});
            this.cmResults.Manager = this.bm;
            this.cmResults.Name = "cmResults";
            // 
            // ScriptResultsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlResults);
            this.Controls.Add(this.uxNoItems);
            this.Controls.Add(this.loadingEvents);
            this.Controls.Add(this.searchBar);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ScriptResultsView";
            this.SizeChanged += new System.EventHandler(this.ScriptResultsViewSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dtpResultsSince.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpResultsSince.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlResults)).EndInit();
            this.pnlResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcResultsSince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private MELRERO.UI.UserControls.WhiteoutSpinner loadingEvents;
        private SmartFilter.SearchBar searchBar;
        private ScriptResultsGridView uxResults;
        private MELRERO.UI.UserControls.STDateTimePicker dtpResultsSince;
        private MELRERO.UI.UserControls.NoItemsMessageContainer uxNoItems;
        private MELRERO.UI.UserControls.STLayoutControl pnlResults;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private DevExpress.XtraLayout.LayoutControlItem lcResultsSince;
        private DevExpress.XtraLayout.LayoutControlItem lcResults;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu cmResults;
        private DevExpress.XtraBars.BarButtonItem miOpenRunOutputFolder;
        private DevExpress.XtraBars.BarButtonItem miViewRunOutput;
        private DevExpress.XtraBars.BarButtonItem miViewRunErrors;
        private DevExpress.XtraBars.BarButtonItem miOpenMachineOutputFolder;
        private DevExpress.XtraBars.BarButtonItem miViewMachineOutput;
        private DevExpress.XtraBars.BarButtonItem miViewMachineErrors;
        private DevExpress.XtraBars.BarButtonItem miDeleteRunResults;
        private DevExpress.XtraBars.BarButtonItem miExportSelected;
    }
}
