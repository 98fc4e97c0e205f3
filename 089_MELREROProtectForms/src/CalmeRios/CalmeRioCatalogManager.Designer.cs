namespace MELRERO.Protect.Forms.CalmeRios
{
    sealed partial class CalmeRioCatalogManager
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
            this.SetCanceled();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalmeRioCatalogManager));
            this.btnClose = new System.Windows.Forms.Button();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnImportScripts = new DevExpress.XtraBars.BarButtonItem();
            this.btnScriptsApprove = new DevExpress.XtraBars.BarButtonItem();
            this.btnScriptsDisapprove = new DevExpress.XtraBars.BarButtonItem();
            this.btnScriptsDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.txtSearchValue0 = new DevExpress.XtraBars.BarEditItem();
            this.txtSearchValue = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.gdScripts = new CalmeRioItemGrid();
            this.gvScripts = new MELRERO.UI.UserControls.STGridView();
            this.colCategory = new MELRERO.UI.UserControls.STGridColumn();
            this.colName = new MELRERO.UI.UserControls.STGridColumn();
            this.colVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colAuthor = new MELRERO.UI.UserControls.STGridColumn();
            this.colImported = new MELRERO.UI.UserControls.STGridColumn();
            this.colTargetType = new MELRERO.UI.UserControls.STGridColumn();
            this.colApproved = new MELRERO.UI.UserControls.STGridColumn();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miApprove = new DevExpress.XtraBars.BarButtonItem();
            this.miDisapprove = new DevExpress.XtraBars.BarButtonItem();
            this.miDelete = new DevExpress.XtraBars.BarButtonItem();
            this.pnlScriptsCatalog = new MELRERO.UI.UserControls.STLayoutControl();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcGdScripts = new DevExpress.XtraLayout.LayoutControlItem();
            this.grpDetails = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.cmScripts = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdScripts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScripts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScriptsCatalog)).BeginInit();
            this.pnlScriptsCatalog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdScripts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScripts)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.TabStop = false;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnImportScripts,
            this.btnScriptsApprove,
            this.btnScriptsDisapprove,
            this.btnScriptsDelete,
            this.btnHelp,
            this.txtSearchValue0,
            this.miApprove,
            this.miDisapprove,
            this.miDelete});
            this.bm.MaxItemId = 16;
            this.bm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.txtSearchValue});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnImportScripts, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnScriptsApprove, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnScriptsDisapprove, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnScriptsDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtSearchValue0)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            // 
            // btnImportScripts
            // 
            resources.ApplyResources(this.btnImportScripts, "btnImportScripts");
            this.btnImportScripts.Id = 1;
            this.btnImportScripts.Name = "btnImportScripts";
            this.btnImportScripts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnImportScriptsClick);
            // 
            // btnScriptsApprove
            // 
            resources.ApplyResources(this.btnScriptsApprove, "btnScriptsApprove");
            this.btnScriptsApprove.Id = 2;
            this.btnScriptsApprove.Name = "btnScriptsApprove";
            this.btnScriptsApprove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnScriptsApproveItemClick);
            // 
            // btnScriptsDisapprove
            // 
            resources.ApplyResources(this.btnScriptsDisapprove, "btnScriptsDisapprove");
            this.btnScriptsDisapprove.Id = 3;
            this.btnScriptsDisapprove.Name = "btnScriptsDisapprove";
            this.btnScriptsDisapprove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnScriptsDisapproveItemClick);
            // 
            // btnScriptsDelete
            // 
            resources.ApplyResources(this.btnScriptsDelete, "btnScriptsDelete");
            this.btnScriptsDelete.Id = 4;
            this.btnScriptsDelete.Name = "btnScriptsDelete";
            this.btnScriptsDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnScriptsDeleteItemClick);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnHelp.Id = 8;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnHelpItemClick);
            // 
            // txtSearchValue0
            // 
            resources.ApplyResources(this.txtSearchValue0, "txtSearchValue0");
            this.txtSearchValue0.Edit = this.txtSearchValue;
            this.txtSearchValue0.Id = 10;
            this.txtSearchValue0.Name = "txtSearchValue0";
            // 
            // txtSearchValue
            // 
            resources.ApplyResources(this.txtSearchValue, "txtSearchValue");
            this.txtSearchValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.txtSearchValue.Client = this.gdScripts;
            this.txtSearchValue.Name = "txtSearchValue";
            // 
            // gdScripts
            // 
            resources.ApplyResources(this.gdScripts, "gdScripts");
            this.gdScripts.MainView = this.gvScripts;
            this.gdScripts.MenuManager = this.bm;
            this.gdScripts.Name = "gdScripts";
            this.gdScripts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvScripts});
            // 
            // gvScripts
            // 
            this.gvScripts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCategory,
            this.colName,
            this.colVersion,
            this.colAuthor,
            this.colImported,
            this.colTargetType,
            this.colApproved});
            this.gvScripts.GridControl = this.gdScripts;
            this.gvScripts.Name = "gvScripts";
            this.gvScripts.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colCategory
            // 
            this.colCategory.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            resources.ApplyResources(this.colCategory, "colCategory");
            this.colCategory.ImagePadding = 3;
            this.colCategory.Name = "colCategory";
            this.colCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colName
            // 
            this.colName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            resources.ApplyResources(this.colName, "colName");
            this.colName.ImagePadding = 3;
            this.colName.Name = "colName";
            this.colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colVersion
            // 
            this.colVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            resources.ApplyResources(this.colVersion, "colVersion");
            this.colVersion.ImagePadding = 3;
            this.colVersion.Name = "colVersion";
            this.colVersion.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colAuthor
            // 
            this.colAuthor.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            resources.ApplyResources(this.colAuthor, "colAuthor");
            this.colAuthor.ImagePadding = 3;
            this.colAuthor.Name = "colAuthor";
            this.colAuthor.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colImported
            // 
            this.colImported.DisplayFormat.FormatString = "G";
            this.colImported.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colImported.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            resources.ApplyResources(this.colImported, "colImported");
            this.colImported.ImagePadding = 3;
            this.colImported.Name = "colImported";
            this.colImported.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colTargetType
            // 
            this.colTargetType.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            resources.ApplyResources(this.colTargetType, "colTargetType");
            this.colTargetType.ImagePadding = 3;
            this.colTargetType.Name = "colTargetType";
            this.colTargetType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // colApproved
            // 
            this.colApproved.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DisplayText;
            resources.ApplyResources(this.colApproved, "colApproved");
            this.colApproved.ImagePadding = 3;
            this.colApproved.Name = "colApproved";
            this.colApproved.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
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
            // miApprove
            // 
            resources.ApplyResources(this.miApprove, "miApprove");
            this.miApprove.Id = 11;
            this.miApprove.Name = "miApprove";
            this.miApprove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiScriptsApproveClick);
            // 
            // miDisapprove
            // 
            resources.ApplyResources(this.miDisapprove, "miDisapprove");
            this.miDisapprove.Id = 12;
            this.miDisapprove.Name = "miDisapprove";
            this.miDisapprove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiScriptsDisapproveClick);
            // 
            // miDelete
            // 
            resources.ApplyResources(this.miDelete, "miDelete");
            this.miDelete.Id = 13;
            this.miDelete.Name = "miDelete";
            this.miDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiScriptsDeleteClick);
            // 
            // pnlScriptsCatalog
            // 
            this.pnlScriptsCatalog.AllowCustomization = false;
            this.pnlScriptsCatalog.Controls.Add(this.gdScripts);
            resources.ApplyResources(this.pnlScriptsCatalog, "pnlScriptsCatalog");
            this.pnlScriptsCatalog.Name = "pnlScriptsCatalog";
            this.pnlScriptsCatalog.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1282, 368, 250, 350);
            this.pnlScriptsCatalog.OptionsView.ItemBorderColor = System.Drawing.Color.Empty;
            this.pnlScriptsCatalog.Root = this.root;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGdScripts,
            this.grpDetails});
            this.root.Name = "Root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(839, 537);
            this.root.TextVisible = false;
            // 
            // lcGdScripts
            // 
            this.lcGdScripts.Control = this.gdScripts;
            this.lcGdScripts.Location = new System.Drawing.Point(0, 0);
            this.lcGdScripts.Name = "lcGdScripts";
            this.lcGdScripts.Size = new System.Drawing.Size(839, 266);
            this.lcGdScripts.TextSize = new System.Drawing.Size(0, 0);
            this.lcGdScripts.TextVisible = false;
            // 
            // grpDetails
            // 
            resources.ApplyResources(this.grpDetails, "grpDetails");
            this.grpDetails.Location = new System.Drawing.Point(0, 266);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpDetails.Size = new System.Drawing.Size(839, 271);
            // 
            // cmScripts
            // 
            this.cmScripts.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miApprove),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDisapprove),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDelete)});
            this.cmScripts.Manager = this.bm;
            this.cmScripts.Name = "cmScripts";
            // 
            // CalmeRioCatalogManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.pnlScriptsCatalog);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "CalmeRioCatalogManager";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdScripts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvScripts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScriptsCatalog)).EndInit();
            this.pnlScriptsCatalog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGdScripts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmScripts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnImportScripts;
        private DevExpress.XtraBars.BarButtonItem btnScriptsApprove;
        private DevExpress.XtraBars.BarButtonItem btnScriptsDisapprove;
        private DevExpress.XtraBars.BarButtonItem btnScriptsDelete;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private MELRERO.UI.UserControls.STLayoutControl pnlScriptsCatalog;
        private MELRERO.UI.UserControls.STLayoutControlGroup root;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpDetails;
        private CalmeRioItemGrid gdScripts;
        private MELRERO.UI.UserControls.STGridView gvScripts;
        private MELRERO.UI.UserControls.STGridColumn colCategory;
        private MELRERO.UI.UserControls.STGridColumn colName;
        private MELRERO.UI.UserControls.STGridColumn colVersion;
        private MELRERO.UI.UserControls.STGridColumn colAuthor;
        private MELRERO.UI.UserControls.STGridColumn colImported;
        private MELRERO.UI.UserControls.STGridColumn colTargetType;
        private MELRERO.UI.UserControls.STGridColumn colApproved;
        private DevExpress.XtraLayout.LayoutControlItem lcGdScripts;
        private DevExpress.XtraBars.BarEditItem txtSearchValue0;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl txtSearchValue;
        private DevExpress.XtraBars.BarButtonItem miApprove;
        private DevExpress.XtraBars.BarButtonItem miDisapprove;
        private DevExpress.XtraBars.BarButtonItem miDelete;
        private DevExpress.XtraBars.PopupMenu cmScripts;
    }
}
