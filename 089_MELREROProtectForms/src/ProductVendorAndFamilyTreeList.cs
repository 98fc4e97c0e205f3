/*
 * Shows a checkable three-level tree of vendors, families and product versions, optionally under
 * one "All" root node, and turns the checked state into a PatchSearchInput. Bind, SelectFilters,
 * CheckAll and UncheckAll change checks with the AfterCheckNode handler detached, then raise
 * SearchInputChanged once; user clicks on nodes raise it through that handler. Every walk over
 * vendors goes through SelectVendorNodes, so the _showAllParentNode flag decides whether vendors
 * sit at the tree root or under the first root node. Set the flag before Bind, because
 * DisplayVendors reads it when building nodes.
 */
namespace MELRERO.Protect.Forms {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Data;
    using DevExpress.XtraTreeList.Nodes;
    using MELRERO.Core;
    using MELRERO.Data.CatalogData.Assessment;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Engines.Policy.Capabilities.Patch;
    using ProductFilterType = MELRERO.Data.Protect.Scans.ProductFilterType;
    using MELRERO.UI.Controllers.Patches;
    using MELRERO.UI.UserControls;

    public sealed class ProductVendorAndFamilyTreeList : STUserControl {
        /// <summary>
        /// Read by DisplayVendors, SelectVendorNodes and IsAllParentNodeChecked; changing it after
        /// Bind without rebinding makes SelectVendorNodes read the wrong tree level.
        /// </summary>
        private bool _showAllParentNode;
        /// <summary>
        /// Gates only the raising of SearchInputChanged in OnSearchInputChanged; check states in
        /// the tree still change while it is false.
        /// </summary>
        private bool _allowSearchInputChanged = true;

        private IContainer components;
        private STLayoutControl pnlVendorAndFamilies;
        private STSimpleButton btnVendorFamilyUncheckAll;
        private STSimpleButton btnVendorFamilyCheckAll;
        private STLayoutControlGroup Root;
        private LayoutControlItem lcBtnVendorFamilyCheckAll;
        private LayoutControlItem lcBtnVendorFamilyUncheckAll;
        private EmptySpaceItem emptySpaceItem1;
        private STTreeList tlVendorFamily;
        private LayoutControlItem lcTlVendorFamily;
        private TreeListColumn colProduct;
        private TreeListColumn colCatalogs;

        public ProductVendorAndFamilyTreeList() {
            InitializeComponent();
        }

        /// <summary>
        /// Carries a freshly built filter from GetSelectedFilters, raised after Bind, CheckAll,
        /// UncheckAll, SelectFilters and each user check.
        /// </summary>
        internal event EventHandler<GenericEventArgs<PatchSearchInput>> SearchInputChanged;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool AllowSearchInputChanged { get => _allowSearchInputChanged; set => _allowSearchInputChanged = value; }

        /// <summary>
        /// The short-circuit means Nodes[0] is read only when the "All" node was built, so it is
        /// that node's check state.
        /// </summary>
        public bool IsAllParentNodeChecked => _showAllParentNode && tlVendorFamily.Nodes[0].Checked;

        public bool ShowAllParentNode {get => _showAllParentNode; set => _showAllParentNode = value; }

        protected override Task OnLoadAsync() {
            tlVendorFamily.SetDefaultAppearance();
            tlVendorFamily.SetDefaultColumnValues();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Rebuilds the whole tree with every node checked, then reports the resulting filter once.
        /// </summary>
        internal void Bind(IReadOnlyList<ProductVendorHierarchy> vendors) {
            Argument.NotNull(vendors, nameof(vendors));

            DisplayVendors(vendors);
            OnSearchInputChanged(GetSelectedFilters());
        }

        internal void CheckAll() {
            // Detaching the handler keeps the bulk check from raising one event per node; a single
            // event follows at the end.
            tlVendorFamily.AfterCheckNode -= TlVendorFamilyAfterCheck;
            tlVendorFamily.CheckAll();
            tlVendorFamily.AfterCheckNode += TlVendorFamilyAfterCheck;
            OnSearchInputChanged(GetSelectedFilters());
        }


        /// <summary>
        /// Each list holds only nodes whose direct parent is unchecked: vendors are listed when
        /// checked, families only under unchecked vendors, versions only under unchecked families.
        /// Example: vendor A checked, vendor B unchecked with family F checked and family G
        /// unchecked holding checked version P, gives Vendors [A], Families [F], Versions [P].
        /// </summary>
        internal PatchSearchInput GetSelectedFilters() {
            var patchSearchInput = GetSelectedPatchTypes();
            patchSearchInput.Vendors = GetSelectedVendors();
            patchSearchInput.Families = GetSelectedFamilies();
            patchSearchInput.Versions = GetSelectedProductVersions();

            return patchSearchInput;
        }

        /// <summary>
        /// Adds checks to the current state without clearing earlier ones. Filters are split by
        /// type into id sets, then each vendor is walked bottom-up: versions, then families
        /// (cascading to their children), then the vendor itself.
        /// </summary>
        internal void SelectFilters(IReadOnlyList<ProductHierarchyFilter> filters) {
            Argument.NotNull(filters, nameof(filters));

            var vendorIds = new HashSet<int>(filters.Where(f => f.FilterType == ProductFilterType.Vendor).Select(f => f.CatalogId));
            var familyIds = new HashSet<int>(filters.Where(f => f.FilterType == ProductFilterType.Family).Select(f => f.CatalogId));
            var productIds = new HashSet<int>(filters.Where(f => f.FilterType == ProductFilterType.Product).Select(f => f.CatalogId));

            tlVendorFamily.BeginUpdate();
            tlVendorFamily.AfterCheckNode -= TlVendorFamilyAfterCheck;

            // Collects the nodes that are expanded after the update so matched entries become
            // visible.
            var touched = new HashSet<TreeListNode>();
            foreach (var vendor in SelectVendorNodes()) {
                foreach (TreeListNode family in vendor.Nodes) {
                    foreach (TreeListNode productNode in family.Nodes) {
                        // Version-level Tags hold the ProductVersion set in
                        // BuildFamilyNodesTreeList, so this cast matches how the tree was built.
                        var curProduct = (ProductVersion)productNode.Tag;
                        if (!productIds.Contains(curProduct.Id)) {
                            continue;
                        }

                        productNode.Checked = true;
                        ControlExtensions.AccumulateNodeAndParents(productNode, touched, 2);
                    }

                    if (familyIds.Contains(((Family)family.Tag).Id)) {
                        family.Checked = true;
                        tlVendorFamily.CheckChildrenBasedOnParent(family, null);
                        ControlExtensions.AccumulateNodeAndParents(family, touched, 1);
                    }
                }

                if (vendorIds.Contains(((ProductVendorHierarchy)vendor.Tag).Id)) {
                    vendor.Checked = true;
                    tlVendorFamily.CheckChildrenBasedOnParent(vendor, null);
                    touched.Add(vendor);
                }
            }

            // The handler is reattached before EndUpdate and expansion runs after it, so expansion
            // happens on the finished tree.
            tlVendorFamily.AfterCheckNode += TlVendorFamilyAfterCheck;
            tlVendorFamily.EndUpdate();
            foreach (var node in touched) {
                node.ExpandAll();
            }

            // Clearing focus leaves no node highlighted after the programmatic selection.
            tlVendorFamily.FocusedNode = null;

            OnSearchInputChanged(GetSelectedFilters());
        }

        internal void UncheckAll() {
            tlVendorFamily.AfterCheckNode -= TlVendorFamilyAfterCheck;
            tlVendorFamily.UncheckAll();
            tlVendorFamily.AfterCheckNode += TlVendorFamilyAfterCheck;
            OnSearchInputChanged(GetSelectedFilters());
        }

        /// <summary>
        /// Takes checked families whose vendor is unchecked, so a fully checked vendor is reported
        /// as the vendor alone.
        /// </summary>
        private static void AddFamilies(TreeListNode vendor, List<Family> selected) {
            selected.AddRange(vendor.Nodes.Where(family => family.Checked && !family.ParentNode.Checked).Select(family => (Family)family.Tag));
        }

        /// <summary>
        /// Same rule one level down: a checked version counts only when its family is unchecked.
        /// </summary>
        private static void AddProducts(TreeListNode vendor, List<ProductVersion> selected) {
            foreach (TreeListNode family in vendor.Nodes) {
                selected.AddRange(family.Nodes.Where(productVersion => productVersion.Checked && !productVersion.ParentNode.Checked).Select(productVersion => (ProductVersion)productVersion.Tag));
            }
        }

        private void BtnVendorFamilyCheckAllClick(object sender, EventArgs e) => CheckAll();

        private void BtnVendorFamilyUncheckAllClick(object sender, EventArgs e) => UncheckAll();

        /// <summary>
        /// Families with no versions and versions with no products get no node. Siblings are
        /// ordered by LogicalStringComparer, and each node's Tag keeps the domain object that the
        /// Get* methods cast back.
        /// </summary>
        private void BuildFamilyNodesTreeList(TreeListNode vendorNode, ProductVendorHierarchy vendor) {
            foreach (var family in vendor.Families
                                         .Where(f => f.Versions.Count > 0)
                                         .OrderBy(f => f.Name, LogicalStringComparer.Default)) {
                var familyNode = tlVendorFamily.AppendNode(new object[] {family.Name}, vendorNode, family);
                familyNode.SelectImageIndex = familyNode.ImageIndex = DetermineImageIndex(family);

                foreach (var productVersion in family.Versions
                                                     .Where(p => p.Products.Count > 0)
                                                     .OrderBy(f => f.Alias, LogicalStringComparer.Default)) {
                    var productVersionNode = tlVendorFamily.AppendNode(new object[] {productVersion.Alias}, familyNode, productVersion);
                    productVersionNode.SelectImageIndex = productVersionNode.ImageIndex = DetermineImageIndex(productVersion);
                }
            }
        }

        private static int DetermineImageIndex(ProductVersion productVersion) => productVersion.GetHashCode();

        private static int DetermineImageIndex(Family productVersion) => productVersion.GetHashCode();

        private static int DetermineImageIndex(ProductVendorHierarchy vendor) => vendor.GetHashCode();

        /// <summary>
        /// Clears and rebuilds the tree inside BeginUpdate/EndUpdate. The optional "All" node has
        /// no Tag and image index 0, and every vendor hangs below it.
        /// </summary>
        private void DisplayVendors(IEnumerable<ProductVendorHierarchy> vendors) {
            tlVendorFamily.AfterCheckNode -= TlVendorFamilyAfterCheck;
            tlVendorFamily.BeginUpdate();
            tlVendorFamily.Nodes.Clear();

            TreeListNode parent = null;
            if (_showAllParentNode) {
                parent = tlVendorFamily.AppendNode(new object[] { FormResources.All, FormResources.All }, null);
                parent.SelectImageIndex = parent.ImageIndex = 0;
            }
            foreach (var vendor in vendors.OrderBy(v => v.Name, LogicalStringComparer.Default)) {
                var vendorNode = tlVendorFamily.AppendNode(new object[] {vendor.Name}, parent, vendor);
                vendorNode.SelectImageIndex = vendorNode.ImageIndex = DetermineImageIndex(vendor);

                BuildFamilyNodesTreeList(vendorNode, vendor);
            }

            // Collapsing everything and then expanding only the "All" node leaves just the vendor
            // level visible.
            tlVendorFamily.CollapseAll();
            if (_showAllParentNode) {
                tlVendorFamily.Nodes[0].Expand();
            }
            // A fresh binding starts with every node checked; no event fires here because the
            // handler is still detached.
            tlVendorFamily.CheckAll();
            tlVendorFamily.EndUpdate();
            tlVendorFamily.AfterCheckNode += TlVendorFamilyAfterCheck;
        }

        private IReadOnlyList<Family> GetSelectedFamilies() {
            var selected = new List<Family>();

            foreach (var vendor in SelectVendorNodes()) {
                AddFamilies(vendor, selected);
            }

            return selected.AsReadOnly();
        }

        /// <summary>
        /// Builds a new PatchSearchInput on every call; the service pack setting is read from
        /// configuration each time, so later changes to it show up on the next event.
        /// </summary>
        private static PatchSearchInput GetSelectedPatchTypes() =>
            new PatchSearchInput(
                0,
                new PatchSeverity[1],
                new PatchSeverity[1],
                false,
                MELRERO.UI.Controllers.Configuration.Protect.PatchViewShowServicePacks);

        private IReadOnlyList<ProductVersion> GetSelectedProductVersions() {
            var selected = new List<ProductVersion>();

            foreach (var vendor in SelectVendorNodes()) {
                AddProducts(vendor, selected);
            }

            return selected.AsReadOnly();
        }

        /// <summary>
        /// Only the check state matters here; parent state is not consulted for vendors.
        /// </summary>
        private IReadOnlyList<ProductVendorHierarchy> GetSelectedVendors() =>
            SelectVendorNodes()
                .Where(vendor => vendor.Checked)
                .Select(vendor => (ProductVendorHierarchy)vendor.Tag)
                .ToArray();

        /// <summary>
        /// SearchInputChanged is invoked only when it has subscribers and AllowSearchInputChanged
        /// is true.
        /// </summary>
        private void OnSearchInputChanged(PatchSearchInput patchSearchInput) {
            if (_allowSearchInputChanged) {
                SearchInputChanged?.Invoke(this, GenericEventArgs.Create(patchSearchInput));
            }
        }

        /// <summary>
        /// With the "All" node shown, that node itself is never returned; its state is reported
        /// only through IsAllParentNodeChecked.
        /// </summary>
        private IEnumerable<TreeListNode> SelectVendorNodes() {
            if (!_showAllParentNode) {
                return tlVendorFamily.Nodes;
            }

            return tlVendorFamily.Nodes[0].Nodes;
        }

        /// <summary>
        /// Fires after each user check, recomputing the whole filter rather than applying the
        /// single node's change.
        /// </summary>
        private void TlVendorFamilyAfterCheck(object sender, NodeEventArgs e) => OnSearchInputChanged(GetSelectedFilters());

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the Check all and Uncheck all buttons in a top row with empty space to their
        /// right and the tree filling the area below, and wires the two buttons to CheckAll and
        /// UncheckAll.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(ProductVendorAndFamilyTreeList));
            pnlVendorAndFamilies = new STLayoutControl();
            tlVendorFamily = new STTreeList();
            colProduct = new TreeListColumn();
            colCatalogs = new TreeListColumn();
            btnVendorFamilyUncheckAll = new STSimpleButton();
            btnVendorFamilyCheckAll = new STSimpleButton();
            Root = new STLayoutControlGroup();
            lcBtnVendorFamilyCheckAll = new LayoutControlItem();
            lcBtnVendorFamilyUncheckAll = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lcTlVendorFamily = new LayoutControlItem();
            ((ISupportInitialize)pnlVendorAndFamilies).BeginInit();
            pnlVendorAndFamilies.SuspendLayout();
            ((ISupportInitialize)tlVendorFamily).BeginInit();
            ((ISupportInitialize)Root).BeginInit();
            ((ISupportInitialize)lcBtnVendorFamilyCheckAll).BeginInit();
            ((ISupportInitialize)lcBtnVendorFamilyUncheckAll).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcTlVendorFamily).BeginInit();
            SuspendLayout();

            pnlVendorAndFamilies.AllowCustomization = false;
            pnlVendorAndFamilies.Controls.Add(tlVendorFamily);
            pnlVendorAndFamilies.Controls.Add(btnVendorFamilyUncheckAll);
            pnlVendorAndFamilies.Controls.Add(btnVendorFamilyCheckAll);
            resources.ApplyResources(pnlVendorAndFamilies, "pnlVendorAndFamilies");
            pnlVendorAndFamilies.Name = "pnlVendorAndFamilies";
            pnlVendorAndFamilies.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(807, 107, 250, 350);
            pnlVendorAndFamilies.Root = Root;

            tlVendorFamily.Columns.AddRange(new TreeListColumn[] { colProduct, colCatalogs });
            resources.ApplyResources(tlVendorFamily, "tlVendorFamily");
            tlVendorFamily.Name = "tlVendorFamily";
            tlVendorFamily.OptionsView.BestFitMaxNodeCount = 1000;
            tlVendorFamily.OptionsView.BestFitMode = TreeListBestFitMode.Fast;
            tlVendorFamily.OptionsView.BestFitNodes = TreeListBestFitNodes.All;
            tlVendorFamily.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
            tlVendorFamily.OptionsView.RootCheckBoxStyle = NodeCheckBoxStyle.Check;
            tlVendorFamily.OptionsView.ShowIndicator = false;

            resources.ApplyResources(colProduct, "colProduct");
            colProduct.FieldName = "Product";
            colProduct.Name = "colProduct";
            colProduct.UnboundType = UnboundColumnType.String;

            resources.ApplyResources(colCatalogs, "colCatalogs");
            colCatalogs.FieldName = "Applicable OS types";
            colCatalogs.Name = "colCatalogs";
            colCatalogs.UnboundType = UnboundColumnType.String;

            btnVendorFamilyUncheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnVendorFamilyUncheckAll, "btnVendorFamilyUncheckAll");
            btnVendorFamilyUncheckAll.Name = "btnVendorFamilyUncheckAll";
            btnVendorFamilyUncheckAll.StyleController = pnlVendorAndFamilies;
            btnVendorFamilyUncheckAll.Click += BtnVendorFamilyUncheckAllClick;

            btnVendorFamilyCheckAll.AutoWidthInLayoutControl = true;
            resources.ApplyResources(btnVendorFamilyCheckAll, "btnVendorFamilyCheckAll");
            btnVendorFamilyCheckAll.Name = "btnVendorFamilyCheckAll";
            btnVendorFamilyCheckAll.StyleController = pnlVendorAndFamilies;
            btnVendorFamilyCheckAll.Click += BtnVendorFamilyCheckAllClick;

            resources.ApplyResources(Root, "Root");
            Root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new BaseLayoutItem[] { lcBtnVendorFamilyCheckAll, lcBtnVendorFamilyUncheckAll, emptySpaceItem1, lcTlVendorFamily });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            Root.Size = new Size(369, 320);
            Root.TextVisible = false;

            lcBtnVendorFamilyCheckAll.Control = btnVendorFamilyCheckAll;
            lcBtnVendorFamilyCheckAll.Location = new Point(0, 0);
            lcBtnVendorFamilyCheckAll.Name = "lcBtnVendorFamilyCheckAll";
            lcBtnVendorFamilyCheckAll.Size = new Size(79, 27);
            lcBtnVendorFamilyCheckAll.TextSize = new Size(0, 0);
            lcBtnVendorFamilyCheckAll.TextVisible = false;

            lcBtnVendorFamilyUncheckAll.Control = btnVendorFamilyUncheckAll;
            lcBtnVendorFamilyUncheckAll.Location = new Point(79, 0);
            lcBtnVendorFamilyUncheckAll.Name = "lcBtnVendorFamilyUncheckAll";
            lcBtnVendorFamilyUncheckAll.Size = new Size(79, 27);
            lcBtnVendorFamilyUncheckAll.TextSize = new Size(0, 0);
            lcBtnVendorFamilyUncheckAll.TextVisible = false;

            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(158, 0);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(211, 27);
            emptySpaceItem1.TextSize = new Size(0, 0);

            lcTlVendorFamily.Control = tlVendorFamily;
            lcTlVendorFamily.Location = new Point(0, 27);
            lcTlVendorFamily.Name = "lcTlVendorFamily";
            lcTlVendorFamily.Size = new Size(369, 293);
            lcTlVendorFamily.TextSize = new Size(0, 0);
            lcTlVendorFamily.TextVisible = false;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlVendorAndFamilies);
            Name = "ProductVendorAndFamilyTreeList";

            ((ISupportInitialize)pnlVendorAndFamilies).EndInit();
            pnlVendorAndFamilies.ResumeLayout(false);
            ((ISupportInitialize)tlVendorFamily).EndInit();
            ((ISupportInitialize)Root).EndInit();
            ((ISupportInitialize)lcBtnVendorFamilyCheckAll).EndInit();
            ((ISupportInitialize)lcBtnVendorFamilyUncheckAll).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcTlVendorFamily).EndInit();
            ResumeLayout(false);
        }
    }
}
