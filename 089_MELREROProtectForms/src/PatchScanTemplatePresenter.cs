/*
 * Helper routines for patch scan templates. They build severity check nodes for a filter tree and
 * turn a search configuration into product hierarchy filters. They load catalog data such as
 * software distribution product titles and patch types. They also create new templates by copying
 * the system template found by its well-known ID, and open templates for viewing or editing. Path
 * updates reload the template and compare its revision before saving, so a change made elsewhere
 * is reported instead of being overwritten.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.Core.Messaging;
    using MELRERO.Data.CatalogData.Assessment;
    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.UI.BrandingResources;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Patches;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.UserControls;
    using MELRERO.CatalogData;
    using MELRERO.Engines.Policy.Capabilities.Patch;
    using ProductFilterType = MELRERO.Data.Protect.Scans.ProductFilterType;
    using MELRERO.BusinessObjects;

    internal static class PatchScanTemplatePresenter
    {
        // Well-known ID of the system policy part
        private static readonly Guid _securityScanTemplatePartId = new Guid ("{4C7069EB-6E1C-4352-91FC-04D4D8ABC07B}");

        internal static void AddNode (TreeNode parent, ICollection <PatchSeverity> setFlags, PatchSeverity severity, string nodeText)
        {
            var node = new PatchScanTemplateSeverityTreeNode (severity, nodeText);
            parent.Nodes.Add (node);
            // Each node is checked only when its severity is in setFlags.
            node.Checked = setFlags.Contains (severity);

            return;
        }

        internal static void AddVendorSeverityNodes (STBaseTreeView filterTree, TreeNode parent,
            IReadOnlyCollection <PatchSeverity> severityFlags)
        {
            // A null flag collection becomes an empty set, so all five nodes start unchecked.
            var setFlags = severityFlags != null ? severityFlags.ToHashSet() : new HashSet <PatchSeverity> ();

            AddNode (parent, setFlags, PatchSeverity.Critical, FormResources.Critical);
            AddNode (parent, setFlags, PatchSeverity.Important, FormResources.Important);
            AddNode (parent, setFlags, PatchSeverity.Moderate, FormResources.Moderate);
            AddNode (parent, setFlags, PatchSeverity.Low, FormResources.Low);
            AddNode (parent, setFlags, PatchSeverity.Unassigned, FormResources.Unassigned);

            // The parent is checked only when all five severity children are reported as checked.
            // For example, flags {Critical, Low} check two children and leave the parent
            // unchecked.
            parent.Checked = filterTree.SelectCheckedNodes (parent.Nodes).Count == 5;

            return;
        }

        internal static async Task <HashSet <string>> BuildSoftwareDistributionStringAsync()
        {
            var swdProducts = await CatalogDataController.SelectAllSoftwareDistributionProductsAsync
            (
                StateEventAggregator.Default, CancellationToken.None
            ).ConfigureAwait (continueOnCapturedContext: false);

            // The logical comparer merges duplicate titles. When the catalog returns no products,
            // the set holds only the NoItem text, so callers never get an empty set.
            var hashSet = new HashSet <string> (LogicalStringComparer.Default);

            if (swdProducts.Count > 0)
            {
                foreach (var product in swdProducts)
                {
                    hashSet.Add (product.Title);
                }
            }
            else
            {
                hashSet.Add (FormResources.NoItem);
            }

            return hashSet;
        }

        internal static void ConvertFilters (PatchSearchInput configuration, ProductHierarchyFilterSet filters,
            bool isIncluded)
        {
            // Filters are added in this order: vendors, then families, then versions, each with
            // the same isIncluded flag. For example, 2 vendors, 1 family and no versions add 3
            // filters.
            foreach (var vendor in configuration.Vendors)
            {
                filters.Add (new ProductHierarchyFilter (vendor.Id, ProductFilterType.Vendor, isIncluded));
            }

            foreach (var family in configuration.Families)
            {
                filters.Add (new ProductHierarchyFilter (family.Id, ProductFilterType.Family, isIncluded));
            }

            foreach (var version in configuration.Versions)
            {
                filters.Add (new ProductHierarchyFilter (version.Id, ProductFilterType.Version, isIncluded));
            }

            return;
        }

        internal static async Task <PatchScanTemplate> CreateNewTemplateAsync()
        {
            var system = await PatchScanTemplateController.FindAsync
            (
                _securityScanTemplatePartId
            ).ConfigureAwait (false);

            // A new template is a copy of the system template with an empty name and a cleared
            // description.
            var template = system.Copy (String.Empty, false, false);
            template.Description = String.Empty;

            return template;
        }

        internal static async Task EditTemplateAsync (IWin32Window owner, PatchScanTemplate template, string [] paths)
        {
            using (var editor = new PatchScanTemplateEditor())
            {
                // System templates can only be viewed, so they never reach EditTemplate and no
                // paths are loaded for them.
                if (template.IsSystem == true)
                {
                    editor.ViewTemplate (owner, template);
                    return;
                }

                if (paths == null)
                {
                    // Paths are loaded only when the caller passes none. ConfigureAwait(true)
                    // brings the code back to the captured context before the editor is shown.
                    paths = await FindPathsAsync (CancellationToken.None).ConfigureAwait (true);
                }

                editor.EditTemplate (owner, template, paths);
            }
        }

        internal static async Task <string []> FindPathsAsync (CancellationToken cancellationToken)
        {
            var templates = await PatchScanTemplateController.FindAllAsync (cancellationToken).ConfigureAwait (true);

            // Only paths of non-system templates are kept. Duplicates are removed ignoring case,
            // and a null path is kept. So "Servers", "servers" and null reduce to two entries
            // before sorting.
            return templates.Where (g => g.IsSystem == false).Select (g => g.Path).ToHashSet (skipNulls: false, StringComparer.OrdinalIgnoreCase).ToSortedArray();
        }

        internal static async Task <IReadOnlyList <PatchTypeItem>> SelectPatchTypesAsync (IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            var catalog = await CatalogDataController.FindWindowsPatchCatalogAsync 
            (
                eventAggregator, cancellationToken
            ).ConfigureAwait (false);

            // Each patch type in the Windows patch catalog is wrapped in a PatchTypeItem.
            return catalog.PatchTypes.Select(p => new PatchTypeItem(p)).AsReadOnlyList();
        }

        internal static async Task <bool> UpdatePathAsync (IWin32Window owner, PatchScanTemplate template, string path)
        {
            // The revision is saved before the reload, so a change made elsewhere since the
            // template was read can be detected.
            long revisionId   = template.RevisionId;
            // The template parameter now points to a freshly loaded copy, so the object the caller
            // passed in never gets the new path.
            template          = await PatchScanTemplateController.FindAsync (template.Id, CancellationToken.None).ConfigureAwait (true);
            var success       = false;

            if (template != null)
            {
                if (template.RevisionId != revisionId)
                {
                    UserPrompt.StaleVersionNotification (owner, FormResources.ScanTemplate, template.Name);
                    // When the revisions differ, the user sees a stale-version notice and nothing
                    // is saved; the method returns true.
                    return true;
                }

                template.SetPath (path);

                if (MultiUserPresenter.TrySave (owner, template.Save, FormResources.ScanTemplate, template.Name))
                {
                    success = true;
                }
            }

            // The result is false when the template no longer exists or when TrySave fails.
            return success;
        }
    }
}
