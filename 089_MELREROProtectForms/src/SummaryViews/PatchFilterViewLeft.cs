/*
 * Builds the left-hand patch filter panel, which combines a checkable patch-type tree (severity
 * children under the security and non-security categories) with a vendor/family/version tree. On
 * load it fetches vendors and patch types under an overlay, binds and builds both trees, publishes
 * the starting filters once through SearchInputChanged, and only then listens to the vendor tree.
 * After that, any check change in either tree rebuilds one combined PatchSearchInput through
 * GetSelectedFilters and raises the event again. The panel layout is restored and stored through
 * pnlBackground.
 */
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.CatalogData;
using ProtectConfiguration = MELRERO.UI.Controllers.Configuration.Protect;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed partial class PatchFilterViewLeft : STUserControl
    {
        /// <summary>
        /// Non-security groups start with no severity checked, so the first search leaves those
        /// patches out.
        /// </summary>
        private static readonly IReadOnlyCollection<PatchSeverity> _defaultNonSecurityPatchesMask = Array.Empty<PatchSeverity>();

        /// <summary>
        /// Security groups, and the None category, start with only Critical and Important checked.
        /// </summary>
        private static readonly IReadOnlyCollection<PatchSeverity> _defaultSecurityPatchesMask =
            new[] { PatchSeverity.Critical, PatchSeverity.Important };

        public PatchFilterViewLeft()
        { 
            InitializeComponent();
        }

        /// <summary>
        /// Raised with the combined filters once on load and again after every check change in
        /// either tree.
        /// </summary>
        internal event EventHandler<GenericEventArgs<PatchSearchInput>> SearchInputChanged;

        protected override void LoadLayout()
        {
            pnlBackground.LoadLayout(LayoutConfigurationStore.PatchFilterViewLeft);
        }

        protected override async Task OnLoadAsync()
        {
            // The overlay covers the control through both awaited fetches and is removed when the
            // using block ends, including when a fetch throws.
            using (new Overlay(this))
            {
                // ConfigureAwait(true) resumes on the captured UI context, which Bind and the tree
                // building that follows rely on.
                var vendors = await CatalogDataController.SelectVendorsAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);

                uxProductVendors.Bind(vendors);

                var patchTypesToShow = await PatchScanTemplatePresenter.SelectPatchTypesAsync(StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
                DisplayPatchTypes(patchTypesToShow);

                // Publishes the starting selection so listeners have a search before the user
                // changes anything.
                OnSearchInputChanged(GetSelectedFilters());

                // Subscribed last, so the vendor tree is relayed only for changes made after the
                // initial filters were published.
                this.uxProductVendors.SearchInputChanged += UxProductVendorsSearchInputChanged;
            }
        }

        protected override void SaveLayout()
        {
            pnlBackground.SaveLayout();
        }

        /// <summary>
        ///     Returns the selected patch filters which includes patch types, severities and vendor/family/version selections
        /// </summary>
        /// <returns><see cref="PatchSearchInput"/> instance with selected patch filters</returns>
        internal PatchSearchInput GetSelectedFilters()
        {
            // The patch-type half creates the result object; only Vendors, Families and Versions
            // are copied onto it from the vendor tree's result.
            var patchTypeFilters = GetSelectedPatchTypes();
            var vendorFamilyFilters = uxProductVendors.GetSelectedFilters();

            patchTypeFilters.Vendors = vendorFamilyFilters.Vendors;
            patchTypeFilters.Families = vendorFamilyFilters.Families;
            patchTypeFilters.Versions = vendorFamilyFilters.Versions;

            return patchTypeFilters;
        }

        private static void AddNode(TreeNode parent, ICollection<PatchSeverity> setFlags, PatchSeverity severity, string nodeText)
        {
            // Checked is set from membership in the mask, e.g. Moderate under the security mask
            // {Critical, Important} is left unchecked.
            var node = new PatchScanTemplateSeverityTreeNode(severity, nodeText);
            parent.Nodes.Add(node);
            node.Checked = setFlags.Contains(severity);
        }

        private void AddVendorSeverityNodes(TreeNode parent, IReadOnlyCollection<PatchSeverity> severityFlags)
        {
            // A set gives constant-time Contains checks for the five lookups below.
            var flagSet = new HashSet<PatchSeverity>(severityFlags);
            AddNode(parent, flagSet, PatchSeverity.Critical, FormResources.Critical);
            AddNode(parent, flagSet, PatchSeverity.Important, FormResources.Important);
            AddNode(parent, flagSet, PatchSeverity.Moderate, FormResources.Moderate);
            AddNode(parent, flagSet, PatchSeverity.Low, FormResources.Low);
            AddNode(parent, flagSet, PatchSeverity.Unassigned, FormResources.Unassigned);

            // The parent is checked only when all five children are; the security mask checks 2 of
            // 5 and the empty mask 0, so both parents start unchecked.
            parent.Checked = tvPatchTypeFilter.SelectCheckedNodes(parent.Nodes).Count == 5;
        }

        private void DisplayPatchTypes(IEnumerable<PatchTypeItem> patchTypes)
        {

            // Detached during the rebuild so the Checked assignments below do not run
            // TvPatchTypeFilterAfterCheck or publish half-built filters; it is attached again at
            // the end.
            tvPatchTypeFilter.AfterCheck -= TvPatchTypeFilterAfterCheck;

            tvPatchTypeFilter.BeginUpdate();

            tvPatchTypeFilter.ShowPlusMinus = true;
            tvPatchTypeFilter.Nodes.Clear();

            // Display order follows each item's Bit value, not the order the items arrive in.
            var patchTypeNodes = patchTypes.OrderBy(pt => pt.Bit).Select(PatchTypeItemTreeNode.Create);

            foreach (var patchTypeNode in patchTypeNodes)
            {
                tvPatchTypeFilter.Nodes.Add(patchTypeNode);
                // None and SecurityPatches share the security mask; any other category gets no
                // severity children and starts unchecked.
                switch (patchTypeNode.PatchTypeValue)
                {
                    case PatchCategory.None:
                    case PatchCategory.SecurityPatches:
                        AddVendorSeverityNodes(patchTypeNode, _defaultSecurityPatchesMask);
                        break;

                    case PatchCategory.NonSecurityPatches:
                        AddVendorSeverityNodes(patchTypeNode, _defaultNonSecurityPatchesMask);
                        break;

                    default:
                        patchTypeNode.Checked = false;
                        break;
                }
            }

            tvPatchTypeFilter.ExpandAll();
            tvPatchTypeFilter.Nodes[0].EnsureVisible();

            tvPatchTypeFilter.EndUpdate();

            tvPatchTypeFilter.AfterCheck += TvPatchTypeFilterAfterCheck;
        }

        private PatchSearchInput GetSelectedPatchTypes()
        {
            var severities = new List<PatchSeverity>();
            var developmentSeverities = new List<PatchSeverity>();
            // Bit mask built only from SecurityTools and DriverUpdates; with both checked it holds
            // the OR of their two values.
            short patchTypes = 0;
            bool isSoftwarePackagesChecked = false;

            foreach (PatchTypeItemTreeNode node in tvPatchTypeFilter.Nodes.OfType<PatchTypeItemTreeNode>().ToArray())
            {
                // we must read all the existing nodes to see if they are checked
                switch (node.PatchTypeValue)
                {
                    // Deployment-agent nodes add nothing to the search input.
                    case PatchCategory.DeploymentAgentOnly:
                        break;
                    case PatchCategory.SoftwarePackages:
                        // Software packages travel as a separate flag, not as a bit in patchTypes.
                        isSoftwarePackagesChecked = node.Checked;
                        break;
                    case PatchCategory.SecurityTools:
                    case PatchCategory.DriverUpdates:
                        if (node.Checked)
                        {
                            patchTypes |= (short)node.PatchTypeValue;
                        }
                        break;
                    case PatchCategory.None:
                    // Checked severities under None or SecurityPatches go to severities; if both
                    // categories are present, a severity checked under each is added twice.
                    case PatchCategory.SecurityPatches:

                        foreach (PatchScanTemplateSeverityTreeNode severityNode in node.Nodes.OfType<PatchScanTemplateSeverityTreeNode>())
                        {
                            if (severityNode.Checked)
                            {
                                var patchType = severityNode.Severity;

                                severities.Add(patchType);
                            }
                        }

                        break;
                    case PatchCategory.NonSecurityPatches:
                        // Severities under NonSecurityPatches are collected separately as
                        // developmentSeverities.
                        foreach (PatchScanTemplateSeverityTreeNode child in node.Nodes.OfType<PatchScanTemplateSeverityTreeNode>())
                        {
                            if (child.Checked)
                            {
                                developmentSeverities.Add(child.Severity);
                            }
                        }

                        break;
                }
            }

            // The service-pack option comes from configuration on every call, not from either
            // tree.
            return new PatchSearchInput(patchTypes, severities, developmentSeverities, isSoftwarePackagesChecked, ProtectConfiguration.PatchViewShowServicePacks);
        }

        private void OnSearchInputChanged(PatchSearchInput patchSearchInput)
        {
            SearchInputChanged?.Invoke(this, GenericEventArgs.Create(patchSearchInput));
        }

        private void TvPatchTypeFilterAfterCheck(object sender, TreeViewEventArgs e)
        {
            // The handler itself is passed along with the event data; afterwards the filters are
            // recomputed from both trees and published.
            tvPatchTypeFilter.CheckChildrenBasedOnParent(e, TvPatchTypeFilterAfterCheck);
            OnSearchInputChanged(GetSelectedFilters());
        }

        private void UxProductVendorsSearchInputChanged(object sender, GenericEventArgs<PatchSearchInput> e)
        {
            // The vendor tree's own event data is not used; the filters are rebuilt from both
            // trees so the current patch-type selection is kept.
            OnSearchInputChanged(GetSelectedFilters());
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the vendor tree before the designer components and the base control
            // are disposed.
            this.uxProductVendors.SearchInputChanged -= UxProductVendorsSearchInputChanged;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
