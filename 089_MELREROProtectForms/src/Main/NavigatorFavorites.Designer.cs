namespace MELRERO.Protect.Forms.Main
{
    partial class NavigatorFavorites
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList treeImages;
        private STTreeView tvFavorites;
        private UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarButtonItem miFavoritesCopy;
        private DevExpress.XtraBars.BarButtonItem miFavoritesDelete;
        private DevExpress.XtraBars.BarButtonItem miFavoritesRename;
        private DevExpress.XtraBars.BarButtonItem miFavoritesScan;
        private DevExpress.XtraBars.PopupMenu cmFavorites;
        private DevExpress.XtraBars.BarButtonItem miFavoritesNew;
        private DevExpress.XtraBars.BarButtonItem miFavoritesEdit;

        #region Component Designer generated code

        /// <summary>
        /// Component Designer generated code
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorFavorites));
            this.treeImages = new System.Windows.Forms.ImageList();
            this.tvFavorites = new STTreeView();
            this.bm = new MELRERO.UI.UserControls.STBarManager();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.miFavoritesCopy = new DevExpress.XtraBars.BarButtonItem();
            this.miFavoritesDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miFavoritesRename = new DevExpress.XtraBars.BarButtonItem();
            this.miFavoritesScan = new DevExpress.XtraBars.BarButtonItem();
            this.miFavoritesNew = new DevExpress.XtraBars.BarButtonItem();
            this.miFavoritesEdit = new DevExpress.XtraBars.BarButtonItem();
            this.cmFavorites = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmFavorites)).BeginInit();
            this.SuspendLayout();
            // 
            // treeImages
            // 
            this.treeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.treeImages, "treeImages");
            this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tvFavorites
            // 
            this.tvFavorites.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvFavorites.DidRightClick = false;
            resources.ApplyResources(this.tvFavorites, "tvFavorites");
            this.tvFavorites.FullRowSelect = true;
            this.tvFavorites.HideSelection = false;
            this.tvFavorites.Name = "tvFavorites";
            this.tvFavorites.ShowLines = false;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControl1);
            this.bm.DockControls.Add(this.barDockControl2);
            this.bm.DockControls.Add(this.barDockControl3);
            this.bm.DockControls.Add(this.barDockControl4);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miFavoritesCopy,
            this.miFavoritesDelete,
            this.miFavoritesRename,
            this.miFavoritesScan,
            this.miFavoritesNew,
            this.miFavoritesEdit});
            this.bm.MaxItemId = 36;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            this.barDockControl1.Manager = this.bm;
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            this.barDockControl2.Manager = this.bm;
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            this.barDockControl3.Manager = this.bm;
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            this.barDockControl4.Manager = this.bm;
            // 
            // miFavoritesCopy
            // 
            resources.ApplyResources(this.miFavoritesCopy, "miFavoritesCopy");
            this.miFavoritesCopy.Id = 29;
            this.miFavoritesCopy.Name = "miFavoritesCopy";
            this.miFavoritesCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiFavoritesCopyClick);
            // 
            // miFavoritesDelete
            // 
            resources.ApplyResources(this.miFavoritesDelete, "miFavoritesDelete");
            this.miFavoritesDelete.Id = 30;
            this.miFavoritesDelete.Name = "miFavoritesDelete";
            this.miFavoritesDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiFavoritesDeleteClick);
            // 
            // miFavoritesRename
            // 
            resources.ApplyResources(this.miFavoritesRename, "miFavoritesRename");
            this.miFavoritesRename.Id = 31;
            this.miFavoritesRename.Name = "miFavoritesRename";
            this.miFavoritesRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiFavoritesRenameClick);
            // 
            // miFavoritesScan
            // 
            resources.ApplyResources(this.miFavoritesScan, "miFavoritesScan");
            this.miFavoritesScan.Id = 32;
            this.miFavoritesScan.Name = "miFavoritesScan";
            this.miFavoritesScan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiFavoritesScanClick);
            // 
            // miFavoritesNew
            // 
            resources.ApplyResources(this.miFavoritesNew, "miFavoritesNew");
            this.miFavoritesNew.Id = 33;
            this.miFavoritesNew.Name = "miFavoritesNew";
            this.miFavoritesNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiFavoritesNewItemClick);
            // 
            // miFavoritesEdit
            // 
            resources.ApplyResources(this.miFavoritesEdit, "miFavoritesEdit");
            this.miFavoritesEdit.Id = 35;
            this.miFavoritesEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miFavoritesEdit.ItemAppearance.Normal.FontStyleDelta")));
            this.miFavoritesEdit.ItemAppearance.Normal.Options.UseFont = true;
            this.miFavoritesEdit.Name = "miFavoritesEdit";
            this.miFavoritesEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiFavoritesEditClick);
            // 
            // cmFavorites
            // 
            this.cmFavorites.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miFavoritesEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miFavoritesCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miFavoritesDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miFavoritesRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.miFavoritesScan, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miFavoritesNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.cmFavorites.Manager = this.bm;
            this.cmFavorites.Name = "cmFavorites";
            // 
            // NavigatorFavorites
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvFavorites);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "NavigatorFavorites";
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmFavorites)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
