using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
    partial class EditorForm
    {
        private STPanel pnlRenderHost;
        private CustomPatchFileContent customPatchFileContent;
        private BulletinRenderer bulletinRenderer;
        private CollectionRenderer collectionRenderer;
        private FileRenderer fileRenderer;
        private ProductRenderer productRenderer;
        private PatchRenderer patchRenderer;
        private NoFileLoadedRenderer noFileLoadedRenderer;
        private STBarManager bm;
        private Bar menu;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem miFile;
        private BarButtonItem miFileNew;
        private BarButtonItem miFileOpen;
        private BarButtonItem miFileClose;
        private BarButtonItem miFileSave;
        private BarButtonItem miFileSaveAs;
        private BarButtonItem miFileExit;
        private BarSubItem miInsert;
        private BarButtonItem miInsertAddPatch;
        private BarButtonItem miInsertAddProduct;
        private BarButtonItem miInsertAddBulletin;
        private BarSubItem miHelp;
        private BarButtonItem miHelpContents;
        private Bar toolbar;
        private BarButtonItem btnNew;
        private BarButtonItem btnOpen;
        private BarButtonItem btnSave;
        private BarButtonItem btnAddPatch;
        private BarButtonItem btnAddProduct;
        private BarButtonItem btnAddBulletin;
        private BarButtonItem btnHelp;
        private BarStaticItem m_FileNameStatusField;
        private STLayoutControl pnlMain;
        private STLayoutControlGroup root;
        private SplitterItem splitterItem1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _state.CustomFileClosed -= StateOnCustomFileClosed;
                _state.CalvavexDataLoaded -= CurrentState_OnCalvavexDataLoaded;
                collectionRenderer.CollectionItemSelected -= CollectionRendererOnCollectionItemSelected;
                collectionRenderer.CollectionItemActivated -= CollectionRendererOnCollectionItemActivated;
                noFileLoadedRenderer.NewFileExecuted -= NoFileLoadedRendererNewFileExecuted;
                noFileLoadedRenderer.OpenExistingExecuted -= NoFileLoadedRendererOpenExistingExecuted;
                customPatchFileContent.ItemSelected -= CustomPatchFileContentOnItemSelected;
                foreach (STUserControl renderer in _renderers)
                {
                    renderer.Dispose();
                }

                _renderers.Clear();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditorForm));
            this.customPatchFileContent = new CustomPatchFileContent();
            this.pnlRenderHost = new STPanel();
            this.noFileLoadedRenderer = new NoFileLoadedRenderer();
            this.productRenderer = new ProductRenderer();
            this.patchRenderer = new PatchRenderer();
            this.bulletinRenderer = new BulletinRenderer();
            this.collectionRenderer = new CollectionRenderer();
            this.fileRenderer = new FileRenderer();
            this.bm = new STBarManager(this.components);
            this.menu = new Bar();
            this.miFile = new BarSubItem();
            this.miFileNew = new BarButtonItem();
            this.miFileOpen = new BarButtonItem();
            this.miFileClose = new BarButtonItem();
            this.miFileSave = new BarButtonItem();
            this.miFileSaveAs = new BarButtonItem();
            this.miFileExit = new BarButtonItem();
            this.miInsert = new BarSubItem();
            this.miInsertAddPatch = new BarButtonItem();
            this.miInsertAddProduct = new BarButtonItem();
            this.miInsertAddBulletin = new BarButtonItem();
            this.miHelp = new BarSubItem();
            this.miHelpContents = new BarButtonItem();
            this.bar3 = new Bar();
            this.m_FileNameStatusField = new BarStaticItem();
            this.toolbar = new Bar();
            this.btnNew = new BarButtonItem();
            this.btnOpen = new BarButtonItem();
            this.btnSave = new BarButtonItem();
            this.btnAddPatch = new BarButtonItem();
            this.btnAddProduct = new BarButtonItem();
            this.btnAddBulletin = new BarButtonItem();
            this.btnHelp = new BarButtonItem();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.pnlMain = new STLayoutControl();
            this.root = new STLayoutControlGroup();
            this.splitterItem1 = new SplitterItem();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            ((ISupportInitialize)(this.pnlRenderHost)).BeginInit();
            this.pnlRenderHost.SuspendLayout();
            ((ISupportInitialize)(this.bm)).BeginInit();
            ((ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.root)).BeginInit();
            ((ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // customPatchFileContent
            // 
            resources.ApplyResources(this.customPatchFileContent, "customPatchFileContent");
            this.customPatchFileContent.Name = "customPatchFileContent";
            // 
            // pnlRenderHost
            // 
            this.pnlRenderHost.BorderStyle = BorderStyles.NoBorder;
            this.pnlRenderHost.Controls.Add(this.noFileLoadedRenderer);
            this.pnlRenderHost.Controls.Add(this.productRenderer);
            this.pnlRenderHost.Controls.Add(this.patchRenderer);
            this.pnlRenderHost.Controls.Add(this.bulletinRenderer);
            this.pnlRenderHost.Controls.Add(this.collectionRenderer);
            this.pnlRenderHost.Controls.Add(this.fileRenderer);
            resources.ApplyResources(this.pnlRenderHost, "pnlRenderHost");
            this.pnlRenderHost.Name = "pnlRenderHost";
            // 
            // noFileLoadedRenderer
            // 
            resources.ApplyResources(this.noFileLoadedRenderer, "noFileLoadedRenderer");
            this.noFileLoadedRenderer.Name = "noFileLoadedRenderer";
            // 
            // productRenderer
            // 
            resources.ApplyResources(this.productRenderer, "productRenderer");
            this.productRenderer.Name = "productRenderer";
            // 
            // patchRenderer
            // 
            resources.ApplyResources(this.patchRenderer, "patchRenderer");
            this.patchRenderer.Name = "patchRenderer";
            // 
            // bulletinRenderer
            // 
            resources.ApplyResources(this.bulletinRenderer, "bulletinRenderer");
            this.bulletinRenderer.Name = "bulletinRenderer";
            // 
            // collectionRenderer
            // 
            resources.ApplyResources(this.collectionRenderer, "collectionRenderer");
            this.collectionRenderer.Name = "collectionRenderer";
            // 
            // fileRenderer
            // 
            resources.ApplyResources(this.fileRenderer, "fileRenderer");
            this.fileRenderer.Name = "fileRenderer";
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new Bar[] { this.menu, this.bar3, this.toolbar });
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new BarItem[]
            {
                this.miFile,
                this.miFileNew,
                this.miFileOpen,
                this.miFileClose,
                this.miFileSave,
                this.miFileSaveAs,
                this.miFileExit,
                this.miInsert,
                this.miInsertAddPatch,
                this.miInsertAddProduct,
                this.miInsertAddBulletin,
                this.miHelp,
                this.miHelpContents,
                this.btnOpen,
                this.btnNew,
                this.btnSave,
                this.btnAddPatch,
                this.btnAddProduct,
                this.btnAddBulletin,
                this.btnHelp,
                this.m_FileNameStatusField
            });
            this.bm.MainMenu = this.menu;
            this.bm.MaxItemId = 24;
            this.bm.StatusBar = this.bar3;
            // 
            // menu
            // 
            this.menu.BarName = "Main menu";
            this.menu.DockCol = 0;
            this.menu.DockRow = 0;
            this.menu.DockStyle = BarDockStyle.Top;
            this.menu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.miFile),
                new LinkPersistInfo(this.miInsert),
                new LinkPersistInfo(this.miHelp)
            });
            this.menu.OptionsBar.AllowQuickCustomization = false;
            this.menu.OptionsBar.DisableClose = true;
            this.menu.OptionsBar.DisableCustomization = true;
            this.menu.OptionsBar.DrawDragBorder = false;
            this.menu.OptionsBar.MultiLine = true;
            this.menu.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.menu, "menu");
            // 
            // miFile
            // 
            resources.ApplyResources(this.miFile, "miFile");
            this.miFile.Id = 0;
            this.miFile.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.miFileNew),
                new LinkPersistInfo(this.miFileOpen, true),
                new LinkPersistInfo(this.miFileClose),
                new LinkPersistInfo(this.miFileSave),
                new LinkPersistInfo(this.miFileSaveAs),
                new LinkPersistInfo(this.miFileExit, true)
            });
            this.miFile.Name = "miFile";
            // 
            // miFileNew
            // 
            resources.ApplyResources(this.miFileNew, "miFileNew");
            this.miFileNew.Id = 1;
            this.miFileNew.ItemShortcut = new BarShortcut(Keys.Control | Keys.N);
            this.miFileNew.Name = "miFileNew";
            this.miFileNew.ItemClick += new ItemClickEventHandler(this.NewToolStripMenuItemClick);
            // 
            // miFileOpen
            // 
            resources.ApplyResources(this.miFileOpen, "miFileOpen");
            this.miFileOpen.Id = 2;
            this.miFileOpen.ItemShortcut = new BarShortcut(Keys.Control | Keys.O);
            this.miFileOpen.Name = "miFileOpen";
            this.miFileOpen.ItemClick += new ItemClickEventHandler(this.OpenToolStripMenuItemClick);
            // 
            // miFileClose
            // 
            resources.ApplyResources(this.miFileClose, "miFileClose");
            this.miFileClose.Id = 3;
            this.miFileClose.Name = "miFileClose";
            this.miFileClose.ItemClick += new ItemClickEventHandler(this.CloseToolStripMenuItemClick);
            // 
            // miFileSave
            // 
            resources.ApplyResources(this.miFileSave, "miFileSave");
            this.miFileSave.Id = 4;
            this.miFileSave.ItemShortcut = new BarShortcut(Keys.Control | Keys.S);
            this.miFileSave.Name = "miFileSave";
            this.miFileSave.ItemClick += new ItemClickEventHandler(this.SaveToolStripMenuItem1Click);
            // 
            // miFileSaveAs
            // 
            resources.ApplyResources(this.miFileSaveAs, "miFileSaveAs");
            this.miFileSaveAs.Id = 5;
            this.miFileSaveAs.Name = "miFileSaveAs";
            this.miFileSaveAs.ItemClick += new ItemClickEventHandler(this.SaveAsToolStripMenuItemClick);
            // 
            // miFileExit
            // 
            resources.ApplyResources(this.miFileExit, "miFileExit");
            this.miFileExit.Id = 6;
            this.miFileExit.Name = "miFileExit";
            this.miFileExit.ItemClick += new ItemClickEventHandler(this.ExitToolStripMenuItemClick);
            // 
            // miInsert
            // 
            resources.ApplyResources(this.miInsert, "miInsert");
            this.miInsert.Id = 7;
            this.miInsert.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.miInsertAddPatch),
                new LinkPersistInfo(this.miInsertAddProduct),
                new LinkPersistInfo(this.miInsertAddBulletin)
            });
            this.miInsert.Name = "miInsert";
            // 
            // miInsertAddPatch
            // 
            resources.ApplyResources(this.miInsertAddPatch, "miInsertAddPatch");
            this.miInsertAddPatch.Id = 8;
            this.miInsertAddPatch.Name = "miInsertAddPatch";
            this.miInsertAddPatch.ItemClick += new ItemClickEventHandler(this.AddPatchToolStripMenuItemClick);
            // 
            // miInsertAddProduct
            // 
            resources.ApplyResources(this.miInsertAddProduct, "miInsertAddProduct");
            this.miInsertAddProduct.Id = 9;
            this.miInsertAddProduct.Name = "miInsertAddProduct";
            this.miInsertAddProduct.ItemClick += new ItemClickEventHandler(this.AddProductToolStripMenuItemClick);
            // 
            // miInsertAddBulletin
            // 
            resources.ApplyResources(this.miInsertAddBulletin, "miInsertAddBulletin");
            this.miInsertAddBulletin.Id = 10;
            this.miInsertAddBulletin.Name = "miInsertAddBulletin";
            this.miInsertAddBulletin.ItemClick += new ItemClickEventHandler(this.AddBulletinToolStripMenuItemClick);
            // 
            // miHelp
            // 
            resources.ApplyResources(this.miHelp, "miHelp");
            this.miHelp.Id = 11;
            this.miHelp.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.miHelpContents)
            });
            this.miHelp.Name = "miHelp";
            // 
            // miHelpContents
            // 
            resources.ApplyResources(this.miHelpContents, "miHelpContents");
            this.miHelpContents.Id = 12;
            this.miHelpContents.Name = "miHelpContents";
            this.miHelpContents.ItemClick += new ItemClickEventHandler(this.ContentsToolStripMenuItemClick);
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.m_FileNameStatusField)
            });
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // m_FileNameStatusField
            // 
            resources.ApplyResources(this.m_FileNameStatusField, "m_FileNameStatusField");
            this.m_FileNameStatusField.Id = 20;
            this.m_FileNameStatusField.Name = "m_FileNameStatusField";
            // 
            // toolbar
            // 
            this.toolbar.BarName = "Custom 4";
            this.toolbar.DockCol = 0;
            this.toolbar.DockRow = 1;
            this.toolbar.DockStyle = BarDockStyle.Top;
            this.toolbar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.btnNew),
                new LinkPersistInfo(this.btnOpen),
                new LinkPersistInfo(this.btnSave),
                new LinkPersistInfo(this.btnAddPatch, true),
                new LinkPersistInfo(this.btnAddProduct),
                new LinkPersistInfo(this.btnAddBulletin),
                new LinkPersistInfo(this.btnHelp, true)
            });
            this.toolbar.OptionsBar.AllowQuickCustomization = false;
            this.toolbar.OptionsBar.DisableClose = true;
            this.toolbar.OptionsBar.DisableCustomization = true;
            this.toolbar.OptionsBar.DrawDragBorder = false;
            this.toolbar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.toolbar, "toolbar");
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.Id = 14;
            this.btnNew.Name = "btnNew";
            this.btnNew.ItemClick += new ItemClickEventHandler(this.NewToolStripMenuItemClick);
            // 
            // btnOpen
            // 
            resources.ApplyResources(this.btnOpen, "btnOpen");
            this.btnOpen.Id = 13;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.ItemClick += new ItemClickEventHandler(this.OpenToolStripMenuItemClick);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Id = 15;
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new ItemClickEventHandler(this.SaveToolStripMenuItem1Click);
            // 
            // btnAddPatch
            // 
            resources.ApplyResources(this.btnAddPatch, "btnAddPatch");
            this.btnAddPatch.Id = 16;
            this.btnAddPatch.Name = "btnAddPatch";
            this.btnAddPatch.ItemClick += new ItemClickEventHandler(this.AddPatchToolStripMenuItemClick);
            // 
            // btnAddProduct
            // 
            resources.ApplyResources(this.btnAddProduct, "btnAddProduct");
            this.btnAddProduct.Id = 17;
            this.btnAddProduct.Name = "btnAddProduct";
            this.btnAddProduct.ItemClick += new ItemClickEventHandler(this.AddProductToolStripMenuItemClick);
            // 
            // btnAddBulletin
            // 
            resources.ApplyResources(this.btnAddBulletin, "btnAddBulletin");
            this.btnAddBulletin.Id = 18;
            this.btnAddBulletin.Name = "btnAddBulletin";
            this.btnAddBulletin.ItemClick += new ItemClickEventHandler(this.AddBulletinToolStripMenuItemClick);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Id = 19;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new ItemClickEventHandler(this.ContentsToolStripMenuItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            // 
            // pnlMain
            // 
            this.pnlMain.AllowCustomization = false;
            this.pnlMain.Controls.Add(this.pnlRenderHost);
            this.pnlMain.Controls.Add(this.customPatchFileContent);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1828, 354, 508, 466);
            this.pnlMain.Root = this.root;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new BaseLayoutItem[]
            {
                this.splitterItem1,
                this.layoutControlItem1,
                this.layoutControlItem2
            });
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new Size(776, 471);
            this.root.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem1, "splitterItem1");
            this.splitterItem1.Location = new Point(189, 0);
            this.splitterItem1.ShowSplitGlyph = DefaultBoolean.True;
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new Size(5, 471);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.customPatchFileContent;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(189, 471);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.pnlRenderHost;
            this.layoutControlItem2.Location = new Point(194, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(582, 471);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // EditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditorForm";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.pnlRenderHost)).EndInit();
            this.pnlRenderHost.ResumeLayout(false);
            ((ISupportInitialize)(this.bm)).EndInit();
            ((ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)(this.root)).EndInit();
            ((ISupportInitialize)(this.splitterItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
