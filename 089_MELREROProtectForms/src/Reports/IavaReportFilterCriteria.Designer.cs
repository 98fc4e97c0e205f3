namespace MELRERO.Protect.Forms.Reports
{
    internal sealed partial class IavaReportFilterCriteria
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IavaReportFilterCriteria));
            this.pnlCombos = new MELRERO.UI.UserControls.STLayoutControl();
            this.txtTitle = new MELRERO.UI.UserControls.STTextBox();
            this.chkLatestResultsOnly = new MELRERO.UI.UserControls.STCheckBox();
            this.chkSort = new MELRERO.UI.UserControls.STCheckBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSort = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.btnSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.tsPatches = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.gdPatches = new MELRERO.UI.UserControls.STGrid();
            this.gv = new MELRERO.UI.UserControls.STGridView();
            this.colInclude = new MELRERO.UI.UserControls.STGridColumn();
            this.repoCheck = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIavaId = new MELRERO.UI.UserControls.STGridColumn();
            this.colBulletinId = new MELRERO.UI.UserControls.STGridColumn();
            this.colKB = new MELRERO.UI.UserControls.STGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCombos)).BeginInit();
            this.pnlCombos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLatestResultsOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCombos
            // 
            this.pnlCombos.AllowCustomization = false;
            resources.ApplyResources(this.pnlCombos, "pnlCombos");
            this.pnlCombos.Controls.Add(this.txtTitle);
            this.pnlCombos.Controls.Add(this.chkLatestResultsOnly);
            this.pnlCombos.Controls.Add(this.chkSort);
            this.pnlCombos.Name = "pnlCombos";
            this.pnlCombos.Root = this.layoutControlGroup1;
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.MaxLength = 30;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Properties.MaxLength = 30;
            this.txtTitle.StyleController = this.pnlCombos;
            this.txtTitle.UseSystemPasswordChar = false;
            // 
            // chkLatestResultsOnly
            // 
            this.chkLatestResultsOnly.AutoSizeInLayoutControl = true;
            this.chkLatestResultsOnly.CausesValidation = false;
            resources.ApplyResources(this.chkLatestResultsOnly, "chkLatestResultsOnly");
            this.chkLatestResultsOnly.Name = "chkLatestResultsOnly";
            this.chkLatestResultsOnly.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkLatestResultsOnly.Properties.Caption = resources.GetString("chkLatestResultsOnly.Properties.Caption");
            this.chkLatestResultsOnly.StyleController = this.pnlCombos;
            // 
            // chkSort
            // 
            this.chkSort.AutoSizeInLayoutControl = true;
            this.chkSort.CausesValidation = false;
            resources.ApplyResources(this.chkSort, "chkSort");
            this.chkSort.Name = "chkSort";
            this.chkSort.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSort.Properties.Caption = resources.GetString("chkSort.Properties.Caption");
            this.chkSort.StyleController = this.pnlCombos;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.lcSort,
            this.lcTitle});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(440, 64);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.chkLatestResultsOnly;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(115, 24);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // lcSort
            // 
            this.lcSort.Control = this.chkSort;
            this.lcSort.Location = new System.Drawing.Point(115, 0);
            this.lcSort.Name = "lcSort";
            this.lcSort.Size = new System.Drawing.Size(325, 24);
            this.lcSort.TextSize = new System.Drawing.Size(0, 0);
            this.lcSort.TextVisible = false;
            // 
            // lcTitle
            // 
            this.lcTitle.Control = this.txtTitle;
            this.lcTitle.Location = new System.Drawing.Point(0, 24);
            this.lcTitle.Name = "lcTitle";
            this.lcTitle.Size = new System.Drawing.Size(440, 40);
            resources.ApplyResources(this.lcTitle, "lcTitle");
            this.lcTitle.TextLocation = DevExpress.Utils.Locations.Top;
            this.lcTitle.TextSize = new System.Drawing.Size(58, 13);
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsPatches);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSelectAll,
            this.btnDeselectAll,
            this.btnHelp,
            this.barStaticItem1});
            this.bm.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(574, 283);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeselectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.tsPatches;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 3;
            this.barStaticItem1.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barStaticItem1.ItemAppearance.Normal.FontStyleDelta")));
            this.barStaticItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Id = 0;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnSelectAllItemClick);
            // 
            // btnDeselectAll
            // 
            resources.ApplyResources(this.btnDeselectAll, "btnDeselectAll");
            this.btnDeselectAll.Id = 1;
            this.btnDeselectAll.Name = "btnDeselectAll";
            this.btnDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnDeselectAllItemClick);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Id = 2;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnHelpItemClick);
            // 
            // tsPatches
            // 
            resources.ApplyResources(this.tsPatches, "tsPatches");
            this.tsPatches.CausesValidation = false;
            this.tsPatches.Manager = this.bm;
            this.tsPatches.Name = "tsPatches";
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
            // gdPatches
            // 
            resources.ApplyResources(this.gdPatches, "gdPatches");
            this.gdPatches.MainView = this.gv;
            this.gdPatches.MenuManager = this.bm;
            this.gdPatches.Name = "gdPatches";
            this.gdPatches.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoCheck});
            this.gdPatches.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});
            // 
            // gv
            // 
            this.gv.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colInclude,
            this.colIavaId,
            this.colBulletinId,
            this.colKB});
            this.gv.GridControl = this.gdPatches;
            this.gv.Name = "gv";
            this.gv.OptionsBehavior.AutoPopulateColumns = false;
            this.gv.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gv.OptionsSelection.MultiSelect = true;
            this.gv.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gv.OptionsView.ShowGroupPanel = false;
            this.gv.OptionsView.ShowIndicator = false;
            this.gv.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colIavaId, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colInclude
            // 
            resources.ApplyResources(this.colInclude, "colInclude");
            this.colInclude.ColumnEdit = this.repoCheck;
            this.colInclude.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colInclude.ImagePadding = 3;
            this.colInclude.Name = "colInclude";
            this.colInclude.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // repoCheck
            // 
            resources.ApplyResources(this.repoCheck, "repoCheck");
            this.repoCheck.Name = "repoCheck";
            this.repoCheck.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repoCheck.EditValueChanged += new System.EventHandler(this.RepoCheckEditValueChanged);
            // 
            // colIavaId
            // 
            resources.ApplyResources(this.colIavaId, "colIavaId");
            this.colIavaId.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colIavaId.ImagePadding = 3;
            this.colIavaId.Name = "colIavaId";
            this.colIavaId.OptionsColumn.AllowEdit = false;
            this.colIavaId.OptionsColumn.AllowFocus = false;
            this.colIavaId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colIavaId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colIavaId.OptionsColumn.AllowMove = false;
            this.colIavaId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colBulletinId
            // 
            resources.ApplyResources(this.colBulletinId, "colBulletinId");
            this.colBulletinId.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colBulletinId.ImagePadding = 3;
            this.colBulletinId.Name = "colBulletinId";
            this.colBulletinId.OptionsColumn.AllowEdit = false;
            this.colBulletinId.OptionsColumn.AllowFocus = false;
            this.colBulletinId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colBulletinId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colBulletinId.OptionsColumn.AllowMove = false;
            this.colBulletinId.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colKB
            // 
            resources.ApplyResources(this.colKB, "colKB");
            this.colKB.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            this.colKB.ImagePadding = 3;
            this.colKB.Name = "colKB";
            this.colKB.OptionsColumn.AllowEdit = false;
            this.colKB.OptionsColumn.AllowFocus = false;
            this.colKB.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colKB.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colKB.OptionsColumn.AllowMove = false;
            this.colKB.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // IavaReportFilterCriteria
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdPatches);
            this.Controls.Add(this.pnlCombos);
            this.Controls.Add(this.tsPatches);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "IavaReportFilterCriteria";
            ((System.ComponentModel.ISupportInitialize)(this.pnlCombos)).EndInit();
            this.pnlCombos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkLatestResultsOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoCheck)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MELRERO.UI.UserControls.STCheckBox chkLatestResultsOnly;
        private MELRERO.UI.UserControls.STTextBox txtTitle;
        private MELRERO.UI.UserControls.STCheckBox chkSort;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem btnSelectAll;
        private DevExpress.XtraBars.BarButtonItem btnDeselectAll;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.StandaloneBarDockControl tsPatches;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MELRERO.UI.UserControls.STLayoutControl pnlCombos;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcSort;
        private DevExpress.XtraLayout.LayoutControlItem lcTitle;
        private MELRERO.UI.UserControls.STGrid gdPatches;
        private MELRERO.UI.UserControls.STGridView gv;
        private MELRERO.UI.UserControls.STGridColumn colInclude;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repoCheck;
        private MELRERO.UI.UserControls.STGridColumn colIavaId;
        private MELRERO.UI.UserControls.STGridColumn colBulletinId;
        private MELRERO.UI.UserControls.STGridColumn colKB;
    }
}
