namespace MELRERO.Protect.Forms.Download {
  partial class DownloadPatchesByLanguage {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadPatchesByLanguage));
      this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
      this.barPatches = new DevExpress.XtraBars.StandaloneBarDockControl();
      this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.miDownload = new DevExpress.XtraBars.BarButtonItem();
      this.miDelete = new DevExpress.XtraBars.BarButtonItem();
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.gdPatches = new MELRERO.Protect.Forms.Download.DownloadablePatchItemGrid();
      this.gvPatches = new MELRERO.UI.UserControls.STGridView();
      this.colCulture = new MELRERO.UI.UserControls.STGridColumn();
      this.colFileName = new MELRERO.UI.UserControls.STGridColumn();
      this.colStatus = new MELRERO.UI.UserControls.STGridColumn();
      this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
      this.lcPatches = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
      this.cmPatches = new DevExpress.XtraBars.PopupMenu(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
      this.pnlBackground.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gdPatches)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvPatches)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcPatches)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmPatches)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlBackground
      // 
      this.pnlBackground.AllowCustomization = false;
      this.pnlBackground.Controls.Add(this.barPatches);
      this.pnlBackground.Controls.Add(this.gdPatches);
      resources.ApplyResources(this.pnlBackground, "pnlBackground");
      this.pnlBackground.Name = "pnlBackground";
      this.pnlBackground.Root = this.root;
      // 
      // barPatches
      // 
      this.barPatches.CausesValidation = false;
      resources.ApplyResources(this.barPatches, "barPatches");
      this.barPatches.Manager = this.bm;
      this.barPatches.Name = "barPatches";
      // 
      // bm
      // 
      this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
      this.bm.DockControls.Add(this.barDockControlTop);
      this.bm.DockControls.Add(this.barDockControlBottom);
      this.bm.DockControls.Add(this.barDockControlLeft);
      this.bm.DockControls.Add(this.barDockControlRight);
      this.bm.DockControls.Add(this.barPatches);
      this.bm.Form = this;
      this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miDownload,
            this.miDelete});
      this.bm.MaxItemId = 2;
      // 
      // bar1
      // 
      this.bar1.BarName = "Custom 2";
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 0;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
      this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miDownload),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete)});
      this.bar1.OptionsBar.AllowQuickCustomization = false;
      this.bar1.OptionsBar.DisableClose = true;
      this.bar1.OptionsBar.DisableCustomization = true;
      this.bar1.OptionsBar.DrawDragBorder = false;
      this.bar1.OptionsBar.UseWholeRow = true;
      this.bar1.StandaloneBarDockControl = this.barPatches;
      resources.ApplyResources(this.bar1, "bar1");
      // 
      // miDownload
      // 
      resources.ApplyResources(this.miDownload, "miDownload");
      this.miDownload.Id = 0;
      this.miDownload.Name = "miDownload";
      this.miDownload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDownloadItemClick);
      // 
      // miDelete
      // 
      resources.ApplyResources(this.miDelete, "miDelete");
      this.miDelete.Id = 1;
      this.miDelete.Name = "miDelete";
      this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeleteItemClick);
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
      this.gdPatches.MainView = this.gvPatches;
      this.gdPatches.Name = "gdPatches";
      this.gdPatches.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPatches});
      this.gdPatches.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GdPatchesMouseUp);
      // 
      // gvPatches
      // 
      this.gvPatches.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCulture,
            this.colFileName,
            this.colStatus});
      this.gvPatches.GridControl = this.gdPatches;
      this.gvPatches.Name = "gvPatches";
      this.gvPatches.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCulture, DevExpress.Data.ColumnSortOrder.Ascending)});
      this.gvPatches.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GvPatchesCustomDrawCell);
      this.gvPatches.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GvPatchesCustomDrawGroupRow);
      this.gvPatches.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GvPatchesSelectionChanged);
      // 
      // colCulture
      // 
      resources.ApplyResources(this.colCulture, "colCulture");
      this.colCulture.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
      this.colCulture.Name = "colCulture";
      this.colCulture.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      // 
      // colFileName
      // 
      resources.ApplyResources(this.colFileName, "colFileName");
      this.colFileName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
      this.colFileName.Name = "colFileName";
      this.colFileName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      // 
      // colStatus
      // 
      resources.ApplyResources(this.colStatus, "colStatus");
      this.colStatus.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
      this.colStatus.Name = "colStatus";
      this.colStatus.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
      // 
      // root
      // 
      resources.ApplyResources(this.root, "root");
      this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.root.GroupBordersVisible = false;
      this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPatches,
            this.layoutControlItem1});
      this.root.Name = "root";
      this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.root.Size = new System.Drawing.Size(738, 353);
      // 
      // lcPatches
      // 
      this.lcPatches.Control = this.gdPatches;
      this.lcPatches.Location = new System.Drawing.Point(0, 33);
      this.lcPatches.Name = "lcPatches";
      this.lcPatches.Size = new System.Drawing.Size(738, 320);
      resources.ApplyResources(this.lcPatches, "lcPatches");
      this.lcPatches.TextLocation = DevExpress.Utils.Locations.Right;
      this.lcPatches.TextSize = new System.Drawing.Size(231, 13);
      // 
      // layoutControlItem1
      // 
      this.layoutControlItem1.Control = this.barPatches;
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Size = new System.Drawing.Size(738, 33);
      this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem1.TextVisible = false;
      // 
      // cmPatches
      // 
      this.cmPatches.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miDownload),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete)});
      this.cmPatches.Manager = this.bm;
      this.cmPatches.Name = "cmPatches";
      // 
      // DownloadPatchesByLanguage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlBackground);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.MinimizeBox = false;
      this.Name = "DownloadPatchesByLanguage";
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
      this.pnlBackground.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gdPatches)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvPatches)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcPatches)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmPatches)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private UI.UserControls.STLayoutControl pnlBackground;
    private UI.UserControls.STLayoutControlGroup root;
    private MELRERO.Protect.Forms.Download.DownloadablePatchItemGrid gdPatches;
    private UI.UserControls.STGridView gvPatches;
    private UI.UserControls.STGridColumn colCulture;
    private UI.UserControls.STGridColumn colFileName;
    private UI.UserControls.STGridColumn colStatus;
    private DevExpress.XtraLayout.LayoutControlItem lcPatches;
    private DevExpress.XtraBars.StandaloneBarDockControl barPatches;
    private UI.UserControls.STBarManager bm;
    private DevExpress.XtraBars.Bar bar1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem miDownload;
    private DevExpress.XtraBars.BarButtonItem miDelete;
    private DevExpress.XtraBars.PopupMenu cmPatches;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
  }
}
