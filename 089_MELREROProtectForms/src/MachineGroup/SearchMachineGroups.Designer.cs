namespace MELRERO.Protect.Forms.MachineGroup
{
    public sealed partial class SearchMachineGroups
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchMachineGroups));
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.tbResults = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bm = new MELRERO.UI.UserControls.STBarManager();
            this.barResults = new DevExpress.XtraBars.Bar();
            this.btnRemoveSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnInclude = new DevExpress.XtraBars.BarButtonItem();
            this.btnExclude = new DevExpress.XtraBars.BarButtonItem();
            this.btnOpenMachineGroupEditor = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gdDiscoveryFilters = new ManagedGroupMemberItemGrid();
            this.gvDiscoveryFilters = new MELRERO.UI.UserControls.STGridView();
            this.colSourceMachineGroup = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterType = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterName = new MELRERO.UI.UserControls.STGridColumn();
            this.repoText = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDiscoveryFilterWhenScanning = new MELRERO.UI.UserControls.STGridColumn();
            this.colDiscoveryFilterNote = new MELRERO.UI.UserControls.STGridColumn();
            this.repoLink = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.uxSearch = new MELRERO.UI.UserControls.STSearchControl();
            this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcSearch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDiscoveryFilters = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBar = new DevExpress.XtraLayout.LayoutControlItem();
            this.uxNoItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.cmResults = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdDiscoveryFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDiscoveryFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDiscoveryFilters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmResults)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.tbResults);
            this.pnlBackground.Controls.Add(this.gdDiscoveryFilters);
            this.pnlBackground.Controls.Add(this.uxSearch);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1011, 265, 250, 350);
            this.pnlBackground.Root = this.Root;
            // 
            // tbResults
            // 
            this.tbResults.CausesValidation = false;
            resources.ApplyResources(this.tbResults, "tbResults");
            this.tbResults.Manager = this.bm;
            this.tbResults.Name = "tbResults";
            // 
            // bm
            // 
            this.bm.AllowCustomization = false;
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barResults});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tbResults);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnRemoveSelected,
            this.btnInclude,
            this.btnExclude,
            this.btnOpenMachineGroupEditor});
            this.bm.MaxItemId = 13;
            // 
            // barResults
            // 
            this.barResults.BarName = "Results";
            this.barResults.DockCol = 0;
            this.barResults.DockRow = 0;
            this.barResults.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barResults.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInclude, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExclude),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenMachineGroupEditor, true)});
            this.barResults.OptionsBar.AllowQuickCustomization = false;
            this.barResults.OptionsBar.DisableClose = true;
            this.barResults.OptionsBar.DisableCustomization = true;
            this.barResults.OptionsBar.DrawDragBorder = false;
            this.barResults.OptionsBar.UseWholeRow = true;
            this.barResults.StandaloneBarDockControl = this.tbResults;
            resources.ApplyResources(this.barResults, "barResults");
            // 
            // btnRemoveSelected
            // 
            resources.ApplyResources(this.btnRemoveSelected, "btnRemoveSelected");
            this.btnRemoveSelected.Enabled = false;
            this.btnRemoveSelected.Id = 8;
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnRemoveSelectedItemClick);
            // 
            // btnInclude
            // 
            resources.ApplyResources(this.btnInclude, "btnInclude");
            this.btnInclude.Enabled = false;
            this.btnInclude.Id = 9;
            this.btnInclude.Name = "btnInclude";
            this.btnInclude.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnIncludeItemClick);
            // 
            // btnExclude
            // 
            resources.ApplyResources(this.btnExclude, "btnExclude");
            this.btnExclude.Enabled = false;
            this.btnExclude.Id = 10;
            this.btnExclude.Name = "btnExclude";
            this.btnExclude.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnExcludeItemClick);
            // 
            // btnOpenMachineGroupEditor
            // 
            resources.ApplyResources(this.btnOpenMachineGroupEditor, "btnOpenMachineGroupEditor");
            this.btnOpenMachineGroupEditor.Enabled = false;
            this.btnOpenMachineGroupEditor.Id = 11;
            this.btnOpenMachineGroupEditor.Name = "btnOpenMachineGroupEditor";
            this.btnOpenMachineGroupEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnOpenMachineGroupEditorItemClick);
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
            // gdDiscoveryFilters
            // 
            resources.ApplyResources(this.gdDiscoveryFilters, "gdDiscoveryFilters");
            this.gdDiscoveryFilters.MainView = this.gvDiscoveryFilters;
            this.gdDiscoveryFilters.MenuManager = this.bm;
            this.gdDiscoveryFilters.Name = "gdDiscoveryFilters";
            this.gdDiscoveryFilters.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoLink,
            this.repoText});
            this.gdDiscoveryFilters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDiscoveryFilters});
            // 
            // gvDiscoveryFilters
            // 
            this.gvDiscoveryFilters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSourceMachineGroup,
            this.colDiscoveryFilterType,
            this.colDiscoveryFilterName,
            this.colDiscoveryFilterWhenScanning,
            this.colDiscoveryFilterNote});
            this.gvDiscoveryFilters.GridControl = this.gdDiscoveryFilters;
            this.gvDiscoveryFilters.Name = "gvDiscoveryFilters";
            this.gvDiscoveryFilters.OptionsFind.AllowFindPanel = false;
            this.gvDiscoveryFilters.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvDiscoveryFilters.OptionsView.ShowGroupPanel = false;
            this.gvDiscoveryFilters.OptionsView.ShowIndicator = false;
            this.gvDiscoveryFilters.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDiscoveryFilterWhenScanning, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSourceMachineGroup, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDiscoveryFilterType, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDiscoveryFilterNote, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDiscoveryFilterName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvDiscoveryFilters.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvDiscoveryFiltersCustomDrawCell);
            this.gvDiscoveryFilters.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvDiscoveryFiltersCustomDrawGroupRow);
            this.gvDiscoveryFilters.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GvDiscoveryFiltersCustomRowCellEdit);
            this.gvDiscoveryFilters.ShownEditor += new System.EventHandler(this.GvDiscoveryFiltersShownEditor);
            this.gvDiscoveryFilters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GvDiscoveryFiltersMouseDown);
            // 
            // colSourceMachineGroup
            // 
            resources.ApplyResources(this.colSourceMachineGroup, "colSourceMachineGroup");
            this.colSourceMachineGroup.Name = "colSourceMachineGroup";
            // 
            // colDiscoveryFilterType
            // 
            resources.ApplyResources(this.colDiscoveryFilterType, "colDiscoveryFilterType");
            this.colDiscoveryFilterType.Name = "colDiscoveryFilterType";
            // 
            // colDiscoveryFilterName
            // 
            resources.ApplyResources(this.colDiscoveryFilterName, "colDiscoveryFilterName");
            this.colDiscoveryFilterName.ColumnEdit = this.repoText;
            this.colDiscoveryFilterName.Name = "colDiscoveryFilterName";
            this.colDiscoveryFilterName.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // repoText
            // 
            resources.ApplyResources(this.repoText, "repoText");
            this.repoText.Name = "repoText";
            this.repoText.ReadOnly = true;
            this.repoText.UseReadOnlyAppearance = false;
            // 
            // colDiscoveryFilterWhenScanning
            // 
            resources.ApplyResources(this.colDiscoveryFilterWhenScanning, "colDiscoveryFilterWhenScanning");
            this.colDiscoveryFilterWhenScanning.Name = "colDiscoveryFilterWhenScanning";
            // 
            // colDiscoveryFilterNote
            // 
            resources.ApplyResources(this.colDiscoveryFilterNote, "colDiscoveryFilterNote");
            this.colDiscoveryFilterNote.Name = "colDiscoveryFilterNote";
            // 
            // repoLink
            // 
            resources.ApplyResources(this.repoLink, "repoLink");
            this.repoLink.Name = "repoLink";
            this.repoLink.ReadOnly = true;
            this.repoLink.SingleClick = true;
            this.repoLink.UseReadOnlyAppearance = false;
            // 
            // uxSearch
            // 
            resources.ApplyResources(this.uxSearch, "uxSearch");
            this.uxSearch.MenuManager = this.bm;
            this.uxSearch.Name = "uxSearch";
            this.uxSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.uxSearch.Properties.EditValueChangedDelay = 1000;
            this.uxSearch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.uxSearch.StyleController = this.pnlBackground;
            this.uxSearch.EditValueChanged += new System.EventHandler(this.UxSearchEditValueChanged);
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcSearch,
            this.lcDiscoveryFilters,
            this.lcBar});
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(884, 461);
            this.Root.TextVisible = false;
            // 
            // lcSearch
            // 
            this.lcSearch.Control = this.uxSearch;
            this.lcSearch.Location = new System.Drawing.Point(0, 0);
            this.lcSearch.Name = "lcSearch";
            this.lcSearch.Size = new System.Drawing.Size(884, 24);
            resources.ApplyResources(this.lcSearch, "lcSearch");
            this.lcSearch.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcSearch.TextSize = new System.Drawing.Size(195, 13);
            // 
            // lcDiscoveryFilters
            // 
            this.lcDiscoveryFilters.Control = this.gdDiscoveryFilters;
            this.lcDiscoveryFilters.Location = new System.Drawing.Point(0, 57);
            this.lcDiscoveryFilters.Name = "lcDiscoveryFilters";
            this.lcDiscoveryFilters.Size = new System.Drawing.Size(884, 404);
            resources.ApplyResources(this.lcDiscoveryFilters, "lcDiscoveryFilters");
            this.lcDiscoveryFilters.TextLocation = DevExpress.Utils.Locations.Right;
            this.lcDiscoveryFilters.TextSize = new System.Drawing.Size(195, 13);
            // 
            // lcBar
            // 
            this.lcBar.Control = this.tbResults;
            this.lcBar.Location = new System.Drawing.Point(0, 24);
            this.lcBar.Name = "lcBar";
            this.lcBar.Size = new System.Drawing.Size(884, 33);
            this.lcBar.TextSize = new System.Drawing.Size(0, 0);
            this.lcBar.TextVisible = false;
            // 
            // uxNoItems
            // 
            resources.ApplyResources(this.uxNoItems, "uxNoItems");
            this.uxNoItems.Name = "uxNoItems";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            // 
            // cmResults
            // 
            this.cmResults.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveSelected),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInclude, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExclude),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOpenMachineGroupEditor, true)});
            this.cmResults.Manager = this.bm;
            this.cmResults.Name = "cmResults";
            // 
            // SearchMachineGroups
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.uxNoItems);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = false;
            this.Name = "SearchMachineGroups";
            this.SizeChanged += new System.EventHandler(this.SearchMachineGroupsSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdDiscoveryFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDiscoveryFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDiscoveryFilters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MELRERO.UI.UserControls.NoItemsMessageContainer uxNoItems;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MELRERO.UI.UserControls.STLayoutControl pnlBackground;
        private MELRERO.UI.UserControls.STLayoutControlGroup Root;
        private MELRERO.UI.UserControls.STSearchControl uxSearch;
        private DevExpress.XtraLayout.LayoutControlItem lcSearch;
        private ManagedGroupMemberItemGrid gdDiscoveryFilters;
        private MELRERO.UI.UserControls.STGridView gvDiscoveryFilters;
        private MELRERO.UI.UserControls.STGridColumn colDiscoveryFilterType;
        private MELRERO.UI.UserControls.STGridColumn colDiscoveryFilterWhenScanning;
        private MELRERO.UI.UserControls.STGridColumn colDiscoveryFilterNote;
        private DevExpress.XtraLayout.LayoutControlItem lcDiscoveryFilters;
        private MELRERO.UI.UserControls.STGridColumn colSourceMachineGroup;
        private DevExpress.XtraBars.StandaloneBarDockControl tbResults;
        private DevExpress.XtraBars.Bar barResults;
        private DevExpress.XtraLayout.LayoutControlItem lcBar;
        private DevExpress.XtraBars.BarButtonItem btnRemoveSelected;
        private DevExpress.XtraBars.BarButtonItem btnInclude;
        private DevExpress.XtraBars.BarButtonItem btnExclude;
        private DevExpress.XtraBars.BarButtonItem btnOpenMachineGroupEditor;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private DevExpress.XtraBars.PopupMenu cmResults;
        private MELRERO.UI.UserControls.STGridColumn colDiscoveryFilterName;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repoLink;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repoText;
    }
}
