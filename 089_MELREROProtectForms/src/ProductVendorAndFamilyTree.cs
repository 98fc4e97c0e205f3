/*
 * A user control that shows a checkable tree of vendors, their families and product versions, and
 * turns the checked nodes into a PatchSearchInput raised through SearchInputChanged. Bind builds
 * the tree and checks everything. SelectFilters, CheckAll, UncheckAll and user clicks then change
 * the checks, and each ends by raising the event unless AllowSearchInputChanged is false. The
 * AfterCheck handler is detached around every bulk change so that checks made in code do not
 * trigger it node by node. ShowAllParentNode decides whether Nodes[0] is an "All" root, and both
 * the tree build and the vendor lookups read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect.Scans;
using MELRERO.Protect.Forms.SummaryViews;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers.Patches;

namespace MELRERO.Protect.Forms
{
    public sealed partial class ProductVendorAndFamilyTree : STUserControl
    {
        #region Private Fields

        /// <summary>
        /// Read by DisplayVendors, SelectVendorNodes and IsAllParentNodeChecked. If it changes
        /// after Bind without a rebind, the lookups treat the tree as having a shape it was not
        /// built with.
        /// </summary>
        private bool _showAllParentNode;
        
        #endregion

        #region Constructors
        public ProductVendorAndFamilyTree()
        {
            InitializeComponent();
        }
        #endregion

        #region Internal Events

        /// <summary>
        /// Raised with the current filters after a bind, a bulk change or a user check, but only
        /// while AllowSearchInputChanged is true.
        /// </summary>
        internal event EventHandler<GenericEventArgs<PatchSearchInput>> SearchInputChanged;

        #endregion

        #region Public Properties

        /// <summary>
        /// When false, OnSearchInputChanged drops every event, while the tree itself still changes.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool AllowSearchInputChanged { get; set; } = true;

        /// <summary>
        /// False whenever there is no All root. Otherwise it reads the check on Nodes[0], which is
        /// the All node only after Bind has built the tree with the flag set.
        /// </summary>
        public bool IsAllParentNodeChecked => this._showAllParentNode && tvVendorFamily.Nodes[0].Checked;

        public bool ShowAllParentNode
        {
            get { return this._showAllParentNode; }
            set { this._showAllParentNode = value; }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// DisplayVendors leaves every node checked, so the single event raised here carries the
        /// fully checked filters.
        /// </summary>
        internal void Bind(IReadOnlyList<ProductVendorHierarchy> vendors)
        {
            Argument.NotNull(vendors, nameof(vendors));
            DisplayVendors(vendors);
            OnSearchInputChanged(GetSelectedFilters());
        }

        internal void CheckAll()
        {
            // Detaching stops CheckAll from firing the handler once per node. A single event is
            // raised after the handler is reattached.
            tvVendorFamily.AfterCheck -= TvVendorFamilyAfterCheck;
            tvVendorFamily.CheckAll();
            tvVendorFamily.AfterCheck += TvVendorFamilyAfterCheck;
            OnSearchInputChanged(GetSelectedFilters());
        }

        /// <summary>
        /// GetSelectedPatchTypes supplies the base input, and the three lists then record the
        /// checks. A node is listed only where its parent is unchecked: if vendor V and its family
        /// F are both checked, only V appears, under Vendors.
        /// </summary>
        internal PatchSearchInput GetSelectedFilters()
        {
            var filter = GetSelectedPatchTypes();
            filter.Vendors = GetSelectedVendors();
            filter.Families = GetSelectedFamilies();
            filter.Versions = GetSelectedProductVersions();
            return filter;
        }

        internal void SelectFilters(IReadOnlyList<ProductHierarchyFilter> filters)
        {
            Argument.NotNull(filters, nameof(filters));

            // Splits the filters into id sets by type. Duplicate ids collapse, and filters of any
            // other type are ignored.
            var vendorFilters = new HashSet<int>(filters.Where(f => f.FilterType == ProductFilterType.Vendor)
                .Select(f => f.CatalogId));
            var familyFilters = new HashSet<int>(filters.Where(f => f.FilterType == ProductFilterType.Family)
                .Select(f => f.CatalogId));
            var versionFilters = new HashSet<int>(filters.Where(f => f.FilterType == ProductFilterType.Version)
                .Select(f => f.CatalogId));

            tvVendorFamily.BeginUpdate();
            tvVendorFamily.AfterCheck -= TvVendorFamilyAfterCheck;

            // Nodes touched by a filter are collected here so they can be expanded after
            // EndUpdate. The set keeps an ancestor shared by several matches only once.
            var itemsToExpand = new HashSet<TreeNode>();
            // Checks are only added here, so a node that matches no filter keeps the check it
            // already had. Within a vendor, versions are handled first, then families, then the
            // vendor itself.
            foreach (VendorTreeNode vendor in SelectVendorNodes())
            {
                foreach (FamilyTreeNode family in vendor.Nodes.OfType<FamilyTreeNode>())
                {
                    foreach (ProductVersionTreeNode productVersion in family.Nodes.OfType<ProductVersionTreeNode>())
                    {
                        if (versionFilters.Contains(productVersion.ProductVersion.Id))
                        {
                            productVersion.Checked = true;
                            productVersion.AccumulateNodeAndParents(itemsToExpand, 2);
                        }
                    }

                    if (familyFilters.Contains(family.Family.Id))
                    {
                        family.Checked = true;
                        tvVendorFamily.CheckChildrenBasedOnParent(family, null);
                        family.AccumulateNodeAndParents(itemsToExpand, 1);
                    }
                }

                if (vendorFilters.Contains(vendor.Vendor.Id))
                {
                    vendor.Checked = true;
                    tvVendorFamily.CheckChildrenBasedOnParent(vendor, null);
                    itemsToExpand.Add(vendor);
                }
            }

            tvVendorFamily.AfterCheck += TvVendorFamilyAfterCheck;
            tvVendorFamily.EndUpdate();

            foreach (TreeNode item in itemsToExpand)
            {
                item.ExpandAll();
            }

            // Scrolls back to the first root after the expansions. The guard covers a tree that
            // has no nodes yet.
            if (tvVendorFamily.Nodes.Count > 0)
            {
                tvVendorFamily.TopNode = tvVendorFamily.Nodes[0];
            }

            tvVendorFamily.ScrollToLeft();
            tvVendorFamily.SelectedNode = null;
            OnSearchInputChanged(GetSelectedFilters());
        }

        internal void UncheckAll()
        {
            tvVendorFamily.AfterCheck -= TvVendorFamilyAfterCheck;
            tvVendorFamily.UncheckAll();
            tvVendorFamily.AfterCheck += TvVendorFamilyAfterCheck;
            OnSearchInputChanged(GetSelectedFilters());
        }

        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// A family is listed only when it is checked and its vendor is not, so a checked vendor is
        /// reported once in Vendors and not again through each family.
        /// </summary>
        private static void AddFamilies(TreeNode vendor, List<Family> selected)
        {
            selected.AddRange(vendor.Nodes.OfType<FamilyTreeNode>()
                .Where(family => family.Checked && !family.Parent.Checked).Select(family => family.Family));
        }

        /// <summary>
        /// The same rule one level down: a checked version is listed only when its family node is
        /// unchecked.
        /// </summary>
        private static void AddProducts(TreeNode vendor, List<ProductVersion> selected)
        {
            foreach (FamilyTreeNode family in vendor.Nodes.OfType<FamilyTreeNode>())
            {
                selected.AddRange(family.Nodes.OfType<ProductVersionTreeNode>()
                    .Where(productVersion => productVersion.Checked && !productVersion.Parent.Checked)
                    .Select(productVersion => productVersion.ProductVersion));
            }
        }

        private void BtnVendorFamilyCheckAllClick(object sender, EventArgs e)
        {
            CheckAll();
        }

        private void BtnVendorFamilyUncheckAllClick(object sender, EventArgs e)
        {
            UncheckAll();
        }

        /// <summary>
        /// Families without versions are skipped before any node is built. A family whose versions
        /// all lack products ends up with no children and is dropped, so every family node shown
        /// has at least one version. Families are ordered by name with LogicalStringComparer.
        /// </summary>
        private static void BuildFamilyNodes(VendorTreeNode vendor)
        {
            foreach (FamilyTreeNode family in vendor.Vendor.Families.Where(f => f.Versions.Count > 0)
                .OrderBy(f => f.Name, LogicalStringComparer.Default)
                .Select(FamilyTreeNode.Create))
            {
                BuildProductVersionNodes(family);
                if (family.Nodes.Count == 0)
                {
                    continue;
                }

                vendor.Nodes.Add(family);
            }
        }

        /// <summary>
        /// Only versions with at least one product become nodes, ordered by Alias.
        /// </summary>
        private static void BuildProductVersionNodes(FamilyTreeNode family)
        {
            foreach (ProductVersionTreeNode productVersion in family.Family.Versions
                .Where(p => p.Products.Count > 0)
                .OrderBy(f => f.Alias, LogicalStringComparer.Default)
                .Select(ProductVersionTreeNode.Create))
            {
                family.Nodes.Add(productVersion);
            }
        }

        /// <summary>
        /// The handler is detached before the clear and reattached only after CheckAll and
        /// EndUpdate, so building the tree and the initial full check trigger no AfterCheck
        /// handling. Bind then raises the single event.
        /// </summary>
        private void DisplayVendors(IEnumerable<ProductVendorHierarchy> vendors)
        {
            tvVendorFamily.AfterCheck -= TvVendorFamilyAfterCheck;
            tvVendorFamily.BeginUpdate();
            tvVendorFamily.ShowPlusMinus = true;
            tvVendorFamily.Nodes.Clear();

            // With ShowAllParentNode set, one node whose key and text are FormResources.All
            // becomes the only root and holds every vendor. Otherwise the vendors are the roots. A
            // vendor left with no families still gets a node.
            TreeNode all = null;
            if (_showAllParentNode)
            {
                all = tvVendorFamily.Nodes.Add(FormResources.All, FormResources.All);
            }

            foreach (VendorTreeNode vendor in vendors.OrderBy(v => v.Name, LogicalStringComparer.Default)
                .Select(VendorTreeNode.Create))
            {
                if (all is object)
                {
                    all.Nodes.Add(vendor);
                }
                else
                {
                    tvVendorFamily.Nodes.Add(vendor);
                }

                BuildFamilyNodes(vendor);
            }

            // Everything collapses first. Then only the All node is reopened, so the vendors show
            // one level down.
            tvVendorFamily.CollapseAll();
            if (_showAllParentNode)
            {
                tvVendorFamily.Nodes[0].Expand();
            }

            if (tvVendorFamily.Nodes.Count > 0)
            {
                tvVendorFamily.Nodes[0].EnsureVisible();
            }

            tvVendorFamily.CheckAll();
            tvVendorFamily.EndUpdate();
            tvVendorFamily.AfterCheck += TvVendorFamilyAfterCheck;
        }

        private IReadOnlyList<Family> GetSelectedFamilies()
        {
            var selected = new List<Family>();
            foreach (VendorTreeNode vendor in SelectVendorNodes())
            {
                AddFamilies(vendor, selected);
            }

            return selected.AsReadOnly();
        }

        /// <summary>
        /// Builds the base input with 0, two one-element PatchSeverity arrays, false and the
        /// configured service-pack setting. GetSelectedFilters fills in the vendor, family and
        /// version lists afterwards.
        /// </summary>
        private static PatchSearchInput GetSelectedPatchTypes()
        {
            return new PatchSearchInput(
                0,
                new MELRERO.Engines.Policy.Capabilities.Patch.PatchSeverity[1],
                new MELRERO.Engines.Policy.Capabilities.Patch.PatchSeverity[1],
                false, 
                UI.Controllers.Configuration.Protect.PatchViewShowServicePacks);
        }

        private IReadOnlyList<ProductVersion> GetSelectedProductVersions()
        {
            var selected = new List<ProductVersion>();
            foreach (VendorTreeNode vendor in SelectVendorNodes())
            {
                AddProducts(vendor, selected);
            }

            return selected.AsReadOnly();
        }

        /// <summary>
        /// A vendor is listed whenever it is checked, whatever the state of its children.
        /// </summary>
        private IReadOnlyList<ProductVendorHierarchy> GetSelectedVendors()
        {
            return SelectVendorNodes().Where(vendor => vendor.Checked)
                .Select(vendor => vendor.Vendor)
                .ToArray();
        }

        private void OnSearchInputChanged(PatchSearchInput patchSearchInput)
        {
            if (AllowSearchInputChanged)
            {
                SearchInputChanged?.Invoke(this, GenericEventArgs.Create(patchSearchInput));
            }
        }

        /// <summary>
        /// With the All root, the vendors are the children of Nodes[0]. Otherwise they are the root
        /// nodes. OfType skips any node that is not a VendorTreeNode.
        /// </summary>
        private IEnumerable<VendorTreeNode> SelectVendorNodes()
        {
            if (this._showAllParentNode)
            {
                return tvVendorFamily.Nodes[0].Nodes.OfType<VendorTreeNode>();
            }
            else
            {
                return tvVendorFamily.Nodes.OfType<VendorTreeNode>();
            }
          
        }

        /// <summary>
        /// Runs on each check change. It passes itself to CheckChildrenBasedOnParent, then rebuilds
        /// the filters and raises them once for the change.
        /// </summary>
        private void TvVendorFamilyAfterCheck(object sender, TreeViewEventArgs e)
        {
            tvVendorFamily.CheckChildrenBasedOnParent(e, TvVendorFamilyAfterCheck);

            OnSearchInputChanged(GetSelectedFilters());
        }

        /// <summary>
        /// When disposing, the handler is unhooked and the nodes are cleared before the designer
        /// components and the base control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tvVendorFamily.AfterCheck -= TvVendorFamilyAfterCheck;
                tvVendorFamily.Nodes.Clear();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
