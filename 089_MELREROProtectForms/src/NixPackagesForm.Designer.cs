using System.ComponentModel;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms {
    partial class NixPackagesForm {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components = null;


        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Only managed cleanup disposes the container; during finalization the components may
            // already have been collected.
            if (disposing && components != null) {
                components.Dispose();
            }
            // The base call must run even when the container is null, so the form's own handle and
            // controls are still released.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELRERO.Protect.Forms.NixPackagesForm));
            this.pnlPackagesForm = new MELRERO.UI.UserControls.STLayoutControl();
            this.uxSearch = new MELRERO.UI.UserControls.STSearchControl();
            this.gdPackages = new MELRERO.Protect.Forms.NixPackageGrid();
            this.gvPackages = new MELRERO.UI.UserControls.STGridView();
            this.colPackageName = new MELRERO.UI.UserControls.STGridColumn();
            this.colNotificationsName = new MELRERO.UI.UserControls.STGridColumn();
            this.colPlatformName = new MELRERO.UI.UserControls.STGridColumn();
            this.colDistributionName = new MELRERO.UI.UserControls.STGridColumn();
            this.colPatchName = new MELRERO.UI.UserControls.STGridColumn();
            this.colArchitecture = new MELRERO.UI.UserControls.STGridColumn();
            this.colPackageVersion = new MELRERO.UI.UserControls.STGridColumn();
            this.colPackageUpdated = new MELRERO.UI.UserControls.STGridColumn();
            this.bm = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miExportSelected = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
            this.btnClose = new MELRERO.UI.UserControls.STSimpleButton();
            this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcPackages = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSearch = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.cmPackages = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPackagesForm)).BeginInit();
            this.pnlPackagesForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmPackages)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPackagesForm
            // 
            this.pnlPackagesForm.AllowCustomization = false;
            this.pnlPackagesForm.Controls.Add(this.uxSearch);
            this.pnlPackagesForm.Controls.Add(this.btnHelp);
            this.pnlPackagesForm.Controls.Add(this.gdPackages);
            this.pnlPackagesForm.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlPackagesForm, "pnlPackagesForm");
            this.pnlPackagesForm.Name = "pnlPackagesForm";
            this.pnlPackagesForm.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(792, 201, 650, 400);
            this.pnlPackagesForm.Root = this.grpRoot;
            // 
            // uxSearch
            // 
            this.uxSearch.Client = this.gdPackages;
            resources.ApplyResources(this.uxSearch, "uxSearch");
            this.uxSearch.MenuManager = this.bm;
            this.uxSearch.Name = "uxSearch";
            this.uxSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.uxSearch.Properties.Client = this.gdPackages;
            this.uxSearch.Properties.EditValueChangedDelay = 1000;
            this.uxSearch.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.uxSearch.StyleController = this.pnlPackagesForm;
            // 
            // gdPackages
            // 
            resources.ApplyResources(this.gdPackages, "gdPackages");
            this.gdPackages.MainView = this.gvPackages;
            this.gdPackages.Name = "gdPackages";
            this.gdPackages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPackages});
            this.gdPackages.KeyUp += this.GdPackagesKeyUp;
            this.gdPackages.MouseUp += this.GdPackagesMouseUp;
            // 
            // gvPackages
            // 
            this.gvPackages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPackageName,
            this.colNotificationsName,
            this.colPlatformName,
            this.colDistributionName,
            this.colPatchName,
            this.colArchitecture,
            this.colPackageVersion,
            this.colPackageUpdated});
            this.gvPackages.GridControl = this.gdPackages;
            this.gvPackages.GroupCount = 1;
            this.gvPackages.Name = "gvPackages";
            this.gvPackages.OptionsBehavior.AutoExpandAllGroups = true;
            this.gvPackages.OptionsView.ColumnAutoWidth = false;
            this.gvPackages.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.gvPackages.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colPackageName, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colPackageName
            // 
            resources.ApplyResources(this.colPackageName, "colPackageName");
            this.colPackageName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colPackageName.Name = "colPackageName";
            this.colPackageName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colNotificationsName
            // 
            resources.ApplyResources(this.colNotificationsName, "colNotificationsName");
            this.colNotificationsName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colNotificationsName.Name = "colNotificationsName";
            this.colNotificationsName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colPlatformName
            // 
            resources.ApplyResources(this.colPlatformName, "colPlatformName");
            this.colPlatformName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colPlatformName.Name = "colPlatformName";
            this.colPlatformName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colDistributionName
            // 
            resources.ApplyResources(this.colDistributionName, "colDistributionName");
            this.colDistributionName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colDistributionName.Name = "colDistributionName";
            this.colDistributionName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colPatchName
            // 
            resources.ApplyResources(this.colPatchName, "colPatchName");
            this.colPatchName.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colPatchName.Name = "colPatchName";
            this.colPatchName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colArchitecture
            // 
            resources.ApplyResources(this.colArchitecture, "colArchitecture");
            this.colArchitecture.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colArchitecture.Name = "colArchitecture";
            this.colArchitecture.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colPackageVersion
            // 
            resources.ApplyResources(this.colPackageVersion, "colPackageVersion");
            this.colPackageVersion.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colPackageVersion.Name = "colPackageVersion";
            this.colPackageVersion.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // colPackageUpdated
            // 
            resources.ApplyResources(this.colPackageUpdated, "colPackageUpdated");
            this.colPackageUpdated.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Alphabetical;
            this.colPackageUpdated.Name = "colPackageUpdated";
            this.colPackageUpdated.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miExportSelected});
            this.bm.MaxItemId = 2;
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
            // miExportSelected
            // 
            resources.ApplyResources(this.miExportSelected, "miExportSelected");
            this.miExportSelected.Id = 1;
            this.miExportSelected.Name = "miExportSelected";
            this.miExportSelected.ItemClick += this.MiExportSelected;
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.pnlPackagesForm;
            this.btnHelp.Click += this.BtnHelpClick;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleController = this.pnlPackagesForm;
            this.btnClose.Click += this.BtnCloseClick;
            // 
            // grpRoot
            // 
            resources.ApplyResources(this.grpRoot, "grpRoot");
            this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.grpRoot.GroupBordersVisible = false;
            this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcClose,
            this.emptySpaceItem1,
            this.lcPackages,
            this.lcHelp,
            this.lcSearch,
            this.emptySpaceItem2});
            this.grpRoot.Name = "grpRoot";
            this.grpRoot.Size = new System.Drawing.Size(1047, 438);
            this.grpRoot.TextVisible = false;
            // 
            // lcClose
            // 
            this.lcClose.Control = this.btnClose;
            this.lcClose.Location = new System.Drawing.Point(951, 392);
            this.lcClose.MaxSize = new System.Drawing.Size(76, 26);
            this.lcClose.MinSize = new System.Drawing.Size(76, 26);
            this.lcClose.Name = "lcClose";
            this.lcClose.Size = new System.Drawing.Size(76, 26);
            this.lcClose.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcClose.TextSize = new System.Drawing.Size(0, 0);
            this.lcClose.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 392);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(951, 26);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcPackages
            // 
            this.lcPackages.Control = this.gdPackages;
            this.lcPackages.Location = new System.Drawing.Point(0, 28);
            this.lcPackages.Name = "lcPackages";
            this.lcPackages.Size = new System.Drawing.Size(1027, 364);
            this.lcPackages.TextSize = new System.Drawing.Size(0, 0);
            this.lcPackages.TextVisible = false;
            // 
            // lcHelp
            // 
            this.lcHelp.Control = this.btnHelp;
            this.lcHelp.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelp.Location = new System.Drawing.Point(999, 0);
            this.lcHelp.Name = "lcHelp";
            this.lcHelp.Size = new System.Drawing.Size(28, 28);
            this.lcHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelp.TextVisible = false;
            // 
            // lcSearch
            // 
            this.lcSearch.Control = this.uxSearch;
            this.lcSearch.Location = new System.Drawing.Point(0, 0);
            this.lcSearch.Name = "lcSearch";
            this.lcSearch.Size = new System.Drawing.Size(254, 28);
            this.lcSearch.TextSize = new System.Drawing.Size(0, 0);
            this.lcSearch.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(254, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(745, 28);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // cmPackages
            //
            this.cmPackages.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miExportSelected)});
            this.cmPackages.Manager = this.bm;
            this.cmPackages.Name = "cmPackages";
            // 
            // NixPackagesForm
            // 
            this.AcceptButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.pnlPackagesForm);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = false;
            this.Name = "NixPackagesForm";
            this.KeyDown += this.PackagesFormKeyDown;
            ((System.ComponentModel.ISupportInitialize)(this.pnlPackagesForm)).EndInit();
            this.pnlPackagesForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPackages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmPackages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Fields are declared in no fixed order; InitializeComponent creates them all and sets
        /// each one's initial state.
        /// </summary>
        private MELRERO.UI.UserControls.STLayoutControl pnlPackagesForm;
        private MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
        private MELRERO.UI.UserControls.STSimpleButton btnClose;
        private DevExpress.XtraLayout.LayoutControlItem lcClose;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// The grid is the custom NixPackageGrid rather than a stock grid, because the form relies
        /// on its Bind, layout and selection helpers.
        /// </summary>
        private NixPackageGrid gdPackages;
        private MELRERO.UI.UserControls.STGridView gvPackages;
        private MELRERO.UI.UserControls.STGridColumn colPackageName;
        private MELRERO.UI.UserControls.STGridColumn colPatchName;
        private MELRERO.UI.UserControls.STGridColumn colDistributionName;
        private DevExpress.XtraLayout.LayoutControlItem lcPackages;
        private MELRERO.UI.UserControls.STGridColumn colArchitecture;
        private MELRERO.UI.UserControls.STGridColumn colPackageVersion;
        private DevExpress.XtraBars.PopupMenu cmPackages;
        /// <summary>
        /// The bar manager owns the popup menu and its export item; both reach it only through this
        /// manager.
        /// </summary>
        private DevExpress.XtraBars.BarManager bm;
        private DevExpress.XtraBars.BarButtonItem miExportSelected;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private MELRERO.UI.UserControls.STHelpButton btnHelp;
        private DevExpress.XtraLayout.LayoutControlItem lcHelp;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private MELRERO.UI.UserControls.STGridColumn colNotificationsName;
        private MELRERO.UI.UserControls.STGridColumn colPlatformName;
        private MELRERO.UI.UserControls.STSearchControl uxSearch;
        private DevExpress.XtraLayout.LayoutControlItem lcSearch;
        private MELRERO.UI.UserControls.STGridColumn colPackageUpdated;
    }
}
