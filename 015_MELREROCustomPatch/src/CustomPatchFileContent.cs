/*
 * Shows a CustomPatchFile as a tree: one root node for the file, three fixed group nodes for
 * patches, products and bulletins, and one child per named item in each group. Bind attaches a
 * file, subscribes to its name and collection events and calls Render to rebuild the tree. Add and
 * remove events from a collection rebuild only that group and then adjust the selection. The
 * context menus change no data; they raise add and delete events for the host to handle, and
 * selecting a node raises ItemSelected with that node's Tag.
 */
#region ADA USING

using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

using MELRERO.Core;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

#endregion

namespace MELRERO.CustomPatch
{
    internal sealed class CustomPatchFileContent : STUserControl
    {
        #region ADA FIELDS

        /// <summary>
        /// Group nodes are created once and kept for the control's lifetime; Render clears and
        /// re-attaches them under a new root each time, and the collection handlers refill them in
        /// place.
        /// </summary>
        private readonly TreeNode _bulletinsNode;
        private readonly TreeNode _patchesNode;
        private readonly TreeNode _productsNode;

        /// <summary>
        /// File currently shown; null means an empty tree. Its events are subscribed only while it
        /// is held here.
        /// </summary>
        private CustomPatchFile? _file;
        /// <summary>
        /// Point of the last right mouse press, used by the delete menu to find the clicked node;
        /// (-1,-1) marks it as already consumed.
        /// </summary>
        private Point            _mouseDownLocation;

        private STBaseTreeView                         tvFileContentView;
        private STContextMenuStrip                     cmPatches;
        private ToolStripMenuItem                      miAddPatches;
        private STContextMenuStrip                     cmProducts;
        private STContextMenuStrip                     cmBulletins;
        private ToolStripMenuItem                      miAddProduct;
        private ToolStripMenuItem                      miAddBulletin;
        private STContextMenuStrip                     cmItems;
        private ToolStripMenuItem                      miDeleteItems;
        private ImageList                              _images;
        private STBarManager                           bm;
        private DevExpress.XtraBars.BarDockControl     barDockControlTop;
        private DevExpress.XtraBars.BarDockControl     barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl     barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl     barDockControlRight;

        #endregion

        #region ADA CTOR

        /// <summary>
        /// Group nodes are built only outside design mode. Their Name is set to the display text so
        /// that TreeNodeCollection.Find in SelectItemByName can locate them by name. Image index 0
        /// is the closed-folder icon added by SetResources.
        /// </summary>
        public CustomPatchFileContent()
        {
            InitializeComponent();

            if (!IsActuallyDesignMode())
            {
                _patchesNode                   = new TreeNode(FormResources.CustomPatches, 0, 0);
                _patchesNode.Name              = FormResources.CustomPatches;
                _patchesNode.ContextMenuStrip  = cmPatches;
                _productsNode                  = new TreeNode(FormResources.CustomProducts, 0, 0);
                _productsNode.Name             = FormResources.CustomProducts;
                _productsNode.ContextMenuStrip = cmProducts;
                _bulletinsNode                 = new TreeNode(FormResources.CustomBulletins, 0, 0);
                _bulletinsNode.Name            = FormResources.CustomBulletins;
                _bulletinsNode.ContextMenuStrip = cmBulletins;
            }
        }

        #endregion

        #region ADA EVENTS

        /// <summary>
        /// Raised from the context menus and the tree; the item events carry the Tag of the
        /// affected node, which can be the file, a collection or a NamedItem.
        /// </summary>
        internal event EventHandler? BulletinAddClicked;
        internal event EventHandler<GenericEventArgs<object?>>? ItemDeleteClicked;
        internal event EventHandler<GenericEventArgs<object?>>? ItemSelected;
        internal event EventHandler? PatchAddClicked;
        internal event EventHandler? ProductAddClicked;

        #endregion

        #region ADA METHODS

        /// <summary>
        /// Scales every menu and tree icon to the shared glyph size. The order of the Images.Add
        /// calls fixes the indexes used elsewhere: 0 closed folder and 1 open folder for groups, 2
        /// patch, 3 product, 4 bulletin, 5 the file root.
        /// </summary>
        protected override void SetResources()
        {
            Size s = STUserLookAndFeel.DefaultGlyphSize;
            cmBulletins.ImageScalingSize =  s;
            cmPatches.ImageScalingSize   =  s;
            cmProducts.ImageScalingSize =   s;
            cmItems.ImageScalingSize =      s;
            miAddPatches.Image           =  SvgImages.ConvertToImage(SvgImages.PatchWindows, s);
            miAddProduct.Image          =   SvgImages.ConvertToImage(SvgImages.ProductLevel, s);
            miAddBulletin.Image          =  SvgImages.ConvertToImage(SvgImages.Bulletin, s);
            miDeleteItems.Image         =   SvgImages.ConvertToImage(SvgImages.Delete, s);
            tvFileContentView.ImageList =   _images;
            _images.ImageSize            =  s;
            _images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.Folder, s));
            _images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.Folder, s));
            _images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.Edit, s));
            _images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.ProductLevel, s));
            _images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.Bulletin, s));
            _images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.Document, s));
            _images.Images.Add(string.Empty, SvgImages.ConvertToImage(SvgImages.CheckGreen, s));
        }

        /// <summary>
        /// Old subscriptions are removed before _file is replaced, so the previous file's events
        /// stop reaching this control. Selecting the top node afterwards raises AfterSelect, which
        /// reports the file through ItemSelected.
        /// </summary>
        internal void Bind(CustomPatchFile? value)
        {
            UnsubscribeEvents();
            _file = value;
            SubscribeEvents();
            Render();

            if (tvFileContentView.TopNode is not null)
                tvFileContentView.SelectedNode = tvFileContentView.TopNode;
        }

        /// <summary>
        /// BeginUpdate/EndUpdate hold back repainting while the whole tree is rebuilt. Each group
        /// node's Tag is set to its collection, so selecting a group reports the collection itself.
        /// With a null file the tree is left empty.
        /// </summary>
        internal void Render()
        {
            tvFileContentView.BeginUpdate();
            tvFileContentView.Nodes.Clear();
            _patchesNode.Nodes.Clear();
            _productsNode.Nodes.Clear();
            _bulletinsNode.Nodes.Clear();

            if (_file is not null)
            {
                TreeNode root = new TreeNode(_file.FileName, 5, 5)
                              {
                                  Tag  = _file,
                                  Name = _file.FileName
                              };

                _patchesNode.Tag   = _file.Patches;
                _productsNode.Tag  = _file.Products;
                _bulletinsNode.Tag = _file.Bulletins;
                UpdateCollection(_patchesNode, _file.Patches);
                UpdateCollection(_productsNode, _file.Products);
                UpdateCollection(_bulletinsNode, _file.Bulletins);
                root.Nodes.Add(_patchesNode);
                root.Nodes.Add(_productsNode);
                root.Nodes.Add(_bulletinsNode);
                tvFileContentView.Nodes.Add(root);
            }

            tvFileContentView.EndUpdate();
            tvFileContentView.TopNode?.Expand();
        }

        /// <summary>
        /// Searches every node below the root, group nodes included, and selects the first whose
        /// Name matches. The parent is expanded first so the selected node is visible.
        /// </summary>
        internal void SelectItemByName(string name)
        {
            TreeNode? nodeToBeFound = null;
            TreeNode[] nodes        = tvFileContentView.Nodes[0].Nodes.Find(name, true);

            if (nodes.Length > 0)
                nodeToBeFound = nodes[0];

            if (nodeToBeFound is not null)
            {
                nodeToBeFound.Parent?.Expand();
                tvFileContentView.SelectedNode = nodeToBeFound;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void addNewBulletinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BulletinAddClicked?.Invoke(sender, e);
        }

        private void addNewProductToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProductAddClicked?.Invoke(sender, e);
        }

        private void addPatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PatchAddClicked?.Invoke(sender, e);
        }

        /// <summary>
        /// Runs only if someone listens. The node is taken from the stored right-click point rather
        /// than from SelectedNode. Example: right-click at (40,12), then Delete reports the Tag of
        /// the node at (40,12) and resets the point to (-1,-1), so a second Delete with no new
        /// right-click reports nothing.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ItemDeleteClicked is null)
                return;

            if (_mouseDownLocation.X != -1 || _mouseDownLocation.Y != -1)
            {
                TreeNode? n     = tvFileContentView.GetNodeAt(_mouseDownLocation);
                object?   delOb = null;

                if (n is not null)
                    delOb = n.Tag;

                _mouseDownLocation.X = -1;
                _mouseDownLocation.Y = -1;
                ItemDeleteClicked?.Invoke(this, GenericEventArgs.Create(delOb));
            }
        }

        /// <summary>
        /// Maps an item to its icon index (2 patch, 3 product, 4 bulletin), or -1 for any other
        /// type; UpdateCollection then builds the node without an icon.
        /// </summary>
        private static int GetImageIndex(object obj)
        {
            int           result     = -1;
            UserGeneratedPatch? cp    = obj as UserGeneratedPatch;
            CustomBulletin?     cb    = obj as CustomBulletin;
            CustomProduct? ct = obj as CustomProduct;

            if (cp is not null)
                result = 2;
            else if (ct is not null)
                result = 3;
            else if (cb is not null)
                result = 4;

            return result;
        }

        /// <summary>
        /// Only right presses are stored, because they are the ones that open the item context
        /// menu.
        /// </summary>
        private void m_FileContentView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                _mouseDownLocation = e.Location;
        }

        private void OnBulletinCollectionItemChange(object? sender, CollectionChangeEventArgs<CustomBulletin?> args)
        {
            ProcessCollectionItemChange(_bulletinsNode, _file.Bulletins, args);
        }

        private void OnFileNameChanged(object? sender, EventArgs e)
        {
            if (tvFileContentView.Nodes.Count > 0 && _file is not null)
            {
                tvFileContentView.Nodes[0].Name = _file.FileName;
                tvFileContentView.Nodes[0].Text = _file.FileName;
            }
        }

        /// <summary>
        /// When the renamed item is the selected node, that node is updated directly. Otherwise the
        /// group matching the sender's type is searched for nodes whose Tag is the same instance,
        /// and each one gets the new name.
        /// </summary>
        private void OnItemNameChanged(object? sender, EventArgs args)
        {
            NamedItem? named = sender as NamedItem;

            if (named is null)
                return;

            if (tvFileContentView.SelectedNode is not null && sender == tvFileContentView.SelectedNode.Tag as NamedItem)
            {
                tvFileContentView.SelectedNode.Text = named.Name;
                tvFileContentView.SelectedNode.Name = named.Name;
            }
            else
            {
                TreeNode? node = null;

                if (sender is CustomBulletin)
                    node = _bulletinsNode;

                if (sender is CustomProduct)
                    node = _productsNode;

                if (sender is UserGeneratedPatch)
                    node = _patchesNode;

                if (node is not null)
                    foreach (TreeNode nameNode in node.Nodes.Cast<TreeNode>().Where(tn => sender == tn.Tag as NamedItem))
                    {
                        nameNode.Text = named.Name;
                        nameNode.Name = named.Name;
                    }
            }
        }

        private void OnPatchCollectionItemChange(object? sender, CollectionChangeEventArgs<UserGeneratedPatch?> args)
        {
            ProcessCollectionItemChange(_patchesNode, _file.Patches, args);
        }

        private void OnProductCollectionItemChange(object? sender, CollectionChangeEventArgs<CustomProduct?> args)
        {
            ProcessCollectionItemChange(_productsNode, _file.Products, args);
        }

        /// <summary>
        /// Whether the selection lies inside this group must be worked out before UpdateCollection
        /// clears the group's children, because the selected child is gone after that. On an add
        /// that replaced such a selection, focus moves to the group node itself. On a remove, the
        /// tree is searched for a node that still has the removed item's name, and it is selected
        /// if one is found.
        /// </summary>
        private void ProcessCollectionItemChange<T>(TreeNode collectionNode, IEnumerable? collection, CollectionChangeEventArgs<T> args)
        {
            bool reset = ResetFocusToCollection(collectionNode) && args.Change == ChangeType.ItemAdded;
            UpdateCollection(collectionNode, collection);

            if (reset)
                SelectItemByName(collectionNode.Name);

            if (args.Change == ChangeType.ItemRemoved && args.Item is NamedItem deletedItem)
                SelectItemByName(deletedItem.Name);
        }

        /// <summary>
        /// True only when the selected node is a direct child of the given group node.
        /// </summary>
        private bool ResetFocusToCollection(TreeNode collectionNode)
            => tvFileContentView.SelectedNode is not null && tvFileContentView.SelectedNode.Parent == collectionNode;

        private void SendOnItemSelected(object itemSelected)
        {
            ItemSelected?.Invoke(this, GenericEventArgs.Create(itemSelected));
        }

        /// <summary>
        /// Collections that are null are skipped, so only those present get handlers;
        /// UnsubscribeEvents mirrors these same checks so each handler is removed from the object
        /// it was added to.
        /// </summary>
        private void SubscribeEvents()
        {
            if (_file is null)
                return;

            _file.FileNameChanged += OnFileNameChanged;

            if (_file.Patches is not null)
            {
                _file.Patches.CustomPatchAdded += OnPatchCollectionItemChange;
                _file.Patches.CustomPatchRemoved += OnPatchCollectionItemChange;
            }

            if (_file.Products is not null)
            {
                _file.Products.CustomProductAdded += OnProductCollectionItemChange;
                _file.Products.CustomProductRemoved += OnProductCollectionItemChange;
            }

            if (_file.Bulletins is not null)
            {
                _file.Bulletins.CustomBulletinAdded += OnBulletinCollectionItemChange;
                _file.Bulletins.CustomBulletinRemoved += OnBulletinCollectionItemChange;
            }
        }

        /// <summary>
        /// Tag may be the file, a collection or a NamedItem, depending on the level of the node.
        /// </summary>
        private void TvFileContentViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            SendOnItemSelected(e.Node.Tag);
        }

        /// <summary>
        /// Only the three group nodes swap icons: index 0 (closed folder) before they collapse,
        /// index 1 (open folder) before they expand.
        /// </summary>
        private void TvFileContentViewBeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == _patchesNode || e.Node == _productsNode || e.Node == _bulletinsNode)
            {
                e.Node.ImageIndex         = 0;
                e.Node.SelectedImageIndex = 0;
            }
        }

        private void TvFileContentViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == _patchesNode || e.Node == _productsNode || e.Node == _bulletinsNode)
            {
                e.Node.ImageIndex         = 1;
                e.Node.SelectedImageIndex = 1;
            }
        }

        private void UnsubscribeEvents()
        {
            if (_file is not null)
            {
                _file.FileNameChanged -= OnFileNameChanged;

                if (_file.Patches is not null)
                {
                    _file.Patches.CustomPatchAdded -= OnPatchCollectionItemChange;
                    _file.Patches.CustomPatchRemoved -= OnPatchCollectionItemChange;
                }

                if (_file.Products is not null)
                {
                    _file.Products.CustomProductAdded -= OnProductCollectionItemChange;
                    _file.Products.CustomProductRemoved -= OnProductCollectionItemChange;
                }

                if (_file.Bulletins is not null)
                {
                    _file.Bulletins.CustomBulletinAdded -= OnBulletinCollectionItemChange;
                    _file.Bulletins.CustomBulletinRemoved -= OnBulletinCollectionItemChange;
                }
            }
        }

        /// <summary>
        /// Rebuilds the group's children from the collection, keeping only NamedItem entries. Each
        /// child holds the item in Tag, uses its name for both Name and Text, gets the delete menu,
        /// and the item's NamedChanged is hooked to keep the label current. The group's earlier
        /// expanded state is restored only if it still has children; an empty group is collapsed.
        /// </summary>
        private void UpdateCollection(TreeNode collectionNode, IEnumerable? collection)
        {
            bool itemExpanded = collectionNode.IsExpanded;
            collectionNode.Nodes.Clear();

            foreach (object item in collection)
            {
                NamedItem? named = item as NamedItem;

                if (named is not null)
                {
                    int      imageIndex = GetImageIndex(named);

                    TreeNode n          = imageIndex > 0
                                              ? new TreeNode(named.Name, imageIndex, imageIndex)
                                              : new TreeNode(named.Name);

                    n.Tag = named;
                    n.Name = named.Name;
                    n.ContextMenuStrip = cmItems;
                    collectionNode.Nodes.Add(n);
                    named.NamedChanged += OnItemNameChanged;
                }
            }

            if (itemExpanded && collectionNode.Nodes.Count > 0)
                collectionNode.Expand();
            else
                collectionNode.Collapse();
        }

        /// <summary>
        /// Creates the tree, the four context menus with their single items, the image list and the
        /// bar docking controls, applies the localized resources and wires the event handlers
        /// above. Layout stays suspended until every control is configured.
        /// </summary>
        private void InitializeComponent()
        {
            var resources       = new System.ComponentModel.ComponentResourceManager(typeof(CustomPatchFileContent));
            this.tvFileContentView = new MELRERO.UI.UserControls.STBaseTreeView();
            this.cmPatches      = new STContextMenuStrip();
            this.miAddPatches   = new System.Windows.Forms.ToolStripMenuItem();
            this.cmProducts     = new STContextMenuStrip();
            this.miAddProduct  = new System.Windows.Forms.ToolStripMenuItem();
            this.cmBulletins   = new STContextMenuStrip();
            this.miAddBulletin = new System.Windows.Forms.ToolStripMenuItem();
            this.cmItems        = new STContextMenuStrip();
            this.miDeleteItems  = new System.Windows.Forms.ToolStripMenuItem();
            this._images       = new System.Windows.Forms.ImageList();
            this.bm = new MELRERO.UI.UserControls.STBarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.cmPatches.SuspendLayout();
            this.cmProducts.SuspendLayout();
            this.cmBulletins.SuspendLayout();
            this.cmItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bm).BeginInit();
            this.SuspendLayout();
            //
            // tvFileContentView
            //
            resources.ApplyResources(this.tvFileContentView, "tvFileContentView");
            this.tvFileContentView.DidRightClick = false;
            this.tvFileContentView.FullRowSelect = true;
            this.tvFileContentView.HideSelection = false;
            this.tvFileContentView.Name          = "tvFileContentView";
            this.tvFileContentView.ShowLines     = false;
            this.tvFileContentView.BeforeCollapse +=
                new System.Windows.Forms.TreeViewCancelEventHandler(this.TvFileContentViewBeforeCollapse);
            this.tvFileContentView.BeforeExpand +=
                new System.Windows.Forms.TreeViewCancelEventHandler(this.TvFileContentViewBeforeExpand);
            this.tvFileContentView.AfterSelect +=
                new System.Windows.Forms.TreeViewEventHandler(this.TvFileContentViewAfterSelect);
            this.tvFileContentView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_FileContentView_MouseDown);
            //
            // m_PatchesMenu
            //
            this.cmPatches.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                          {
                                              this.miAddPatches
                                          });
            this.cmPatches.Name = "m_PatchesMenu";
            resources.ApplyResources(this.cmPatches, "cmPatches");
            //
            // miAddPatches
            //
            this.miAddPatches.Name = "miAddPatches";
            resources.ApplyResources(this.miAddPatches, "miAddPatches");
            this.miAddPatches.Click += new System.EventHandler(this.addPatchToolStripMenuItem_Click);
            //
            // m_ProductsMenu
            //
            this.cmProducts.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                        {
                                            this.miAddProduct
                                        });
            this.cmProducts.Name = "m_ProductsMenu";
            resources.ApplyResources(this.cmProducts, "cmProducts");
            //
            // miAddProduct
            //
            this.miAddProduct.Name = "miAddProduct";
            resources.ApplyResources(this.miAddProduct, "miAddProduct");
            this.miAddProduct.Click += new System.EventHandler(this.addNewProductToolStripMenuItem_Click);
            //
            // m_BulletinsMenu
            //
            this.cmBulletins.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                           {
                                               this.miAddBulletin
                                           });
            this.cmBulletins.Name = "m_BulletinsMenu";
            resources.ApplyResources(this.cmBulletins, "cmBulletins");
            //
            // miAddBulletin
            //
            this.miAddBulletin.Name = "miAddBulletin";
            resources.ApplyResources(this.miAddBulletin, "miAddBulletin");
            this.miAddBulletin.Click += new System.EventHandler(this.addNewBulletinToolStripMenuItem_Click);
            //
            // m_ItemsMenu
            //
            this.cmItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                        {
                                            this.miDeleteItems
                                        });
            this.cmItems.Name = "m_ItemsMenu";
            resources.ApplyResources(this.cmItems, "cmItems");
            //
            // miDeleteItems
            //
            this.miDeleteItems.Name = "miDeleteItems";
            resources.ApplyResources(this.miDeleteItems, "miDeleteItems");
            this.miDeleteItems.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            //
            // _images
            //
            this._images.ColorDepth        = System.Windows.Forms.ColorDepth.Depth32Bit;
            this._images.TransparentColor  = System.Drawing.Color.Transparent;
            resources.ApplyResources(this._images, "_images");
            //
            // bm
            //
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            //
            // barDockControlTop
            //
            this.barDockControlTop.CausesValidation = true;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            //
            // barDockControlBottom
            //
            this.barDockControlBottom.CausesValidation = true;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            //
            // barDockControlLeft
            //
            this.barDockControlLeft.CausesValidation = true;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            //
            // barDockControlRight
            //
            this.barDockControlRight.CausesValidation = true;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            //
            // CustomPatchFileContent
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvFileContentView);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "CustomPatchFileContent";
            this.cmPatches.ResumeLayout(false);
            this.cmProducts.ResumeLayout(false);
            this.cmBulletins.ResumeLayout(false);
            this.cmItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.bm).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        #endregion
    }
}
