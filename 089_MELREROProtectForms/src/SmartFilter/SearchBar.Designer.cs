using System.ComponentModel;
using System.Windows.Forms;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SmartFilter
{
    public sealed partial class SearchBar
    {
        private STBarManager bm;
        private DevExpress.XtraBars.BarButtonItem btnReloadAll;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repoSmartFilters;
        private DevExpress.XtraBars.BarEditItem cboSmartFilters;
        private DevExpress.XtraBars.BarButtonItem btnNew;
        private DevExpress.XtraBars.BarButtonItem btnEdit;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar tsSearchBar;
        private DevExpress.XtraBars.BarEditItem txtSearch;

        private IContainer components;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl repoSearch;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchBar));
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.tsSearchBar = new DevExpress.XtraBars.Bar();
            this.btnReloadAll = new DevExpress.XtraBars.BarButtonItem();
            this.txtSearch = new DevExpress.XtraBars.BarEditItem();
            this.repoSearch = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.cboSmartFilters = new DevExpress.XtraBars.BarEditItem();
            this.repoSmartFilters = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnNew = new DevExpress.XtraBars.BarButtonItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoSmartFilters)).BeginInit();
            base.SuspendLayout();
            // 
            // bm
            // 
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tsSearchBar});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnReloadAll, this.cboSmartFilters, this.btnNew, this.btnEdit, this.btnDelete, this.btnHelp,
            this.txtSearch});
            this.bm.MaxItemId = 20;
            this.bm.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repoSmartFilters,
            this.repoSearch});
            // 
            // tsSearchBar
            // 
            this.tsSearchBar.BarName = "Search";
            this.tsSearchBar.DockCol = 0;
            this.tsSearchBar.DockRow = 0;
            this.tsSearchBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tsSearchBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReloadAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width, this.txtSearch, "", false, true, true, 258, null, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle | DevExpress.XtraBars.BarLinkUserDefines.Width, this.cboSmartFilters, "", false, false, true, 329, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.btnNew, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.btnEdit, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.btnDelete, "", false, false, true, 0),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, this.btnHelp, "", true, false, true, 0)});
            this.tsSearchBar.OptionsBar.DisableCustomization = true;
            this.tsSearchBar.OptionsBar.DrawDragBorder = false;
            this.tsSearchBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.tsSearchBar, "tsSearchBar");
            // 
            // btnReloadAll
            // 
            this.btnReloadAll.Id = 1;
            this.btnReloadAll.Name = "btnReloadAll";
            this.btnReloadAll.ItemClick += this.BtnReloadAllItemClick;
            // 
            // txtSearch
            // 
            resources.ApplyResources(this.txtSearch, "txtSearch");
            this.txtSearch.Edit = this.repoSearch;
            this.txtSearch.EditValue = "";
            this.txtSearch.Id = 18;
            this.txtSearch.Name = "txtSearch";
            // 
            // repoSearch
            // 
            resources.ApplyResources(this.repoSearch, "repoSearch");
            this.repoSearch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(), new DevExpress.XtraEditors.Repository.SearchButton()});
            this.repoSearch.Name = "repoSearch";
            // 
            // cboSmartFilters
            // 
            resources.ApplyResources(this.cboSmartFilters, "cboSmartFilters");
            this.cboSmartFilters.Edit = this.repoSmartFilters;
            this.cboSmartFilters.Id = 7;
            this.cboSmartFilters.Name = "cboSmartFilters";
            this.cboSmartFilters.EditValueChanged += this.CboSmartFiltersSelectedIndexChanged;
            // 
            // repoSmartFilters
            // 
            resources.ApplyResources(this.repoSmartFilters, "repoSmartFilters");
            this.repoSmartFilters.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repoSmartFilters.Buttons"))});
            this.repoSmartFilters.DropDownRows = 15;
            this.repoSmartFilters.Name = "repoSmartFilters";
            this.repoSmartFilters.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Id = 8;
            this.btnNew.Name = "btnNew";
            this.btnNew.ItemClick += this.BtnNewItemClick;
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Id = 9;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ItemClick += this.BtnEditItemClick;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Id = 10;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += this.BtnDeleteItemClick;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Id = 11;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += this.BtnHelpItemClick;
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
            // SearchBar
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SearchBar";
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repoSmartFilters)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }
    }
}
