using DevExpress.LookAndFeel;

namespace MELRERO.Protect.Forms.Main
{
    partial class NavigatorAppControlConfigurations
    {
        private System.ComponentModel.IContainer components;
        private STTreeView tvAppControlConfigs;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarButtonItem miAppControlConfigurationCopy;
        private DevExpress.XtraBars.BarButtonItem miAppControlConfigurationDelete;
        private DevExpress.XtraBars.BarButtonItem miAppControlConfigurationRename;
        private DevExpress.XtraBars.PopupMenu cmAppControlConfigurations;
        private System.Windows.Forms.ImageList treeImages;
        private DevExpress.XtraBars.BarButtonItem miAppControlConfigurationNew;
        private DevExpress.XtraBars.BarButtonItem miAppControlConfigurationExport;
        private DevExpress.XtraBars.BarButtonItem miAppControlConfigurationEdit;
        private DevExpress.XtraBars.BarButtonItem miAppControlConfigurationManage;
        private DevExpress.XtraBars.BarButtonItem miAppControlCompareConfigurations;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorAppControlConfigurations));
            this.tvAppControlConfigs = new STTreeView();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miAppControlConfigurationCopy = new DevExpress.XtraBars.BarButtonItem();
            this.miAppControlConfigurationDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miAppControlConfigurationRename = new DevExpress.XtraBars.BarButtonItem();
            this.miAppControlConfigurationNew = new DevExpress.XtraBars.BarButtonItem();
            this.miAppControlConfigurationExport = new DevExpress.XtraBars.BarButtonItem();
            this.miAppControlConfigurationEdit = new DevExpress.XtraBars.BarButtonItem();
            this.miAppControlConfigurationManage = new DevExpress.XtraBars.BarButtonItem();
            this.miAppControlCompareConfigurations = new DevExpress.XtraBars.BarButtonItem();
            this.cmAppControlConfigurations = new DevExpress.XtraBars.PopupMenu(this.components);
            this.treeImages = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmAppControlConfigurations)).BeginInit();
            this.SuspendLayout();
            // 
            // tvAppControlConfigs
            // 
            this.tvAppControlConfigs.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvAppControlConfigs.DidRightClick = false;
            resources.ApplyResources(this.tvAppControlConfigs, "tvAppControlConfigs");
            this.tvAppControlConfigs.FullRowSelect = true;
            this.tvAppControlConfigs.HideSelection = false;
            this.tvAppControlConfigs.Name = "tvAppControlConfigs";
            this.tvAppControlConfigs.ShowLines = false;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miAppControlConfigurationCopy,
            this.miAppControlConfigurationDelete,
            this.miAppControlConfigurationRename,
            this.miAppControlConfigurationNew,
            this.miAppControlConfigurationExport,
            this.miAppControlConfigurationEdit,
            this.miAppControlConfigurationManage,
            this.miAppControlCompareConfigurations});
            this.bm.MaxItemId = 9;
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
            // miAppControlConfigurationCopy
            // 
            resources.ApplyResources(this.miAppControlConfigurationCopy, "miAppControlConfigurationCopy");
            this.miAppControlConfigurationCopy.Id = 0;
            this.miAppControlConfigurationCopy.Name = "miAppControlConfigurationCopy";
            this.miAppControlConfigurationCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAppControlConfigurationCopyClick);
            // 
            // miAppControlConfigurationDelete
            // 
            resources.ApplyResources(this.miAppControlConfigurationDelete, "miAppControlConfigurationDelete");
            this.miAppControlConfigurationDelete.Id = 1;
            this.miAppControlConfigurationDelete.Name = "miAppControlConfigurationDelete";
            this.miAppControlConfigurationDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAppControlConfigurationDeleteClick);
            // 
            // miAppControlConfigurationRename
            // 
            resources.ApplyResources(this.miAppControlConfigurationRename, "miAppControlConfigurationRename");
            this.miAppControlConfigurationRename.Id = 2;
            this.miAppControlConfigurationRename.Name = "miAppControlConfigurationRename";
            this.miAppControlConfigurationRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAppControlConfigurationRenameClick);
            // 
            // miAppControlConfigurationNew
            // 
            resources.ApplyResources(this.miAppControlConfigurationNew, "miAppControlConfigurationNew");
            this.miAppControlConfigurationNew.Id = 3;
            this.miAppControlConfigurationNew.Name = "miAppControlConfigurationNew";
            this.miAppControlConfigurationNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAppControlConfigurationNewItemClick);
            // 
            // miAppControlConfigurationExport
            // 
            resources.ApplyResources(this.miAppControlConfigurationExport, "miAppControlConfigurationExport");
            this.miAppControlConfigurationExport.Id = 4;
            this.miAppControlConfigurationExport.Name = "miAppControlConfigurationExport";
            this.miAppControlConfigurationExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAppControlConfigurationExportClick);
            // 
            // miAppControlConfigurationEdit
            // 
            resources.ApplyResources(this.miAppControlConfigurationEdit, "miAppControlConfigurationEdit");
            this.miAppControlConfigurationEdit.Id = 6;
            this.miAppControlConfigurationEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miAppControlConfigurationEdit.ItemAppearance.Normal.FontStyleDelta")));
            this.miAppControlConfigurationEdit.ItemAppearance.Normal.Options.UseFont = true;
            this.miAppControlConfigurationEdit.Name = "miAppControlConfigurationEdit";
            this.miAppControlConfigurationEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAppControlConfigurationEditClick);
            // 
            // miAppControlConfigurationManage
            // 
            resources.ApplyResources(this.miAppControlConfigurationManage, "miAppControlConfigurationManage");
            this.miAppControlConfigurationManage.Id = 7;
            this.miAppControlConfigurationManage.Name = "miAppControlConfigurationManage";
            this.miAppControlConfigurationManage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAppControlConfigurationManageClick);
            // 
            // miAppControlCompareConfigurations
            // 
            resources.ApplyResources(this.miAppControlCompareConfigurations, "miAppControlCompareConfigurations");
            this.miAppControlCompareConfigurations.Id = 8;
            this.miAppControlCompareConfigurations.Name = "miAppControlCompareConfigurations";
            this.miAppControlCompareConfigurations.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAppControlCompareConfigurationsItemClick);
            // 
            // cmAppControlConfigurations
            // 
            this.cmAppControlConfigurations.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAppControlConfigurationEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAppControlConfigurationCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAppControlConfigurationDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAppControlConfigurationRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAppControlConfigurationManage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAppControlCompareConfigurations),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAppControlConfigurationExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miAppControlConfigurationNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.cmAppControlConfigurations.Manager = this.bm;
            this.cmAppControlConfigurations.Name = "cmAppControlConfigurations";
            // 
            // treeImages
            // 
            this.treeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.treeImages, "treeImages");
            this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // NavigatorAppControlConfigurations
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvAppControlConfigs);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NavigatorAppControlConfigurations";
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmAppControlConfigurations)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
