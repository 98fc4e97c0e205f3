using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    partial class NavigatorVirtualInfrastructure
    {
        private IContainer components;
        private ImageList treeImages;
        private STBarManager bm;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private STTreeView tvVirtual;
        private BarButtonItem miVirtualEditRefreshCertificate;
        private BarButtonItem miVirtualRemove;
        private BarButtonItem miVirtualScan;
        private PopupMenu cmVirtual;
        private BarButtonItem miAddServer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NavigatorVirtualInfrastructure));
            this.treeImages = new ImageList(this.components);
            this.bm = new STBarManager(this.components);
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.miVirtualEditRefreshCertificate = new BarButtonItem();
            this.miVirtualRemove = new BarButtonItem();
            this.miVirtualScan = new BarButtonItem();
            this.miAddServer = new BarButtonItem();
            this.tvVirtual = new STTreeView();
            this.cmVirtual = new PopupMenu(this.components);
            ((ISupportInitialize)(this.bm)).BeginInit();
            ((ISupportInitialize)(this.cmVirtual)).BeginInit();
            this.SuspendLayout();
            // 
            // treeImages
            // 
            this.treeImages.ColorDepth = ColorDepth.Depth32Bit;
            resources.ApplyResources(this.treeImages, "treeImages");
            this.treeImages.TransparentColor = Color.Transparent;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new BarItem[] {
            this.miVirtualEditRefreshCertificate,
            this.miVirtualRemove,
            this.miVirtualScan,
            this.miAddServer});
            this.bm.MaxItemId = 4;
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
            // miVirtualEditRefreshCertificate
            // 
            resources.ApplyResources(this.miVirtualEditRefreshCertificate, "miVirtualEditRefreshCertificate");
            this.miVirtualEditRefreshCertificate.Id = 0;
            this.miVirtualEditRefreshCertificate.Name = "miVirtualEditRefreshCertificate";
            // 
            // miVirtualRemove
            // 
            resources.ApplyResources(this.miVirtualRemove, "miVirtualRemove");
            this.miVirtualRemove.Id = 1;
            this.miVirtualRemove.Name = "miVirtualRemove";
            // 
            // miVirtualScan
            // 
            resources.ApplyResources(this.miVirtualScan, "miVirtualScan");
            this.miVirtualScan.Id = 2;
            this.miVirtualScan.Name = "miVirtualScan";
            // 
            // miAddServer
            // 
            resources.ApplyResources(this.miAddServer, "miAddServer");
            this.miAddServer.Id = 3;
            this.miAddServer.Name = "miAddServer";
            this.miAddServer.ItemClick += new ItemClickEventHandler(this.MiAddServerItemClick);
            // 
            // tvVirtual
            // 
            this.tvVirtual.BorderStyle = BorderStyle.None;
            this.tvVirtual.DidRightClick = false;
            resources.ApplyResources(this.tvVirtual, "tvVirtual");
            this.tvVirtual.FullRowSelect = true;
            this.tvVirtual.HideSelection = false;
            this.tvVirtual.Name = "tvVirtual";
            this.tvVirtual.ShowLines = false;
            // 
            // cmVirtual
            // 
            this.cmVirtual.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.miVirtualEditRefreshCertificate),
            new LinkPersistInfo(this.miVirtualRemove),
            new LinkPersistInfo(this.miVirtualScan, true),
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, this.miAddServer, BarItemPaintStyle.CaptionGlyph)});
            this.cmVirtual.Manager = this.bm;
            this.cmVirtual.Name = "cmVirtual";
            // 
            // NavigatorVirtualInfrastructure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tvVirtual);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NavigatorVirtualInfrastructure";
            ((ISupportInitialize)(this.bm)).EndInit();
            ((ISupportInitialize)(this.cmVirtual)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
