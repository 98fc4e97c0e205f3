/*
 * Shows which scan templates and policies use a patch group, each as text in a read-only memo.
 * LoadAsync asks PatchGroupPresenter for the templates and fills their memo. Only then does it ask
 * for the policies and fill theirs, so a failure in the second query leaves the templates already
 * shown.
 */
using MELRERO.Data.Protect.Patches;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed partial class PatchGroupUsedBy : STUserControl
    {
        public PatchGroupUsedBy()
        {
            InitializeComponent();
        }

        internal async Task LoadAsync(PatchGroupDetail patchGroup)
        {
            // No cancellation is passed, and ConfigureAwait(true) keeps the memo updates that
            // follow on the UI thread.
            var affectedScanTemplates = await PatchGroupPresenter.SelectAffectedScanTemplatesAsync(patchGroup, CancellationToken.None)
                .ConfigureAwait(true);
            PopulateUsedByScanTemplates(affectedScanTemplates);

            var relatedPolicies = await PatchGroupPresenter.FindRelatedPoliciesAsync(patchGroup, CancellationToken.None)
                .ConfigureAwait(true);
            PopulateUsedByPolicies(relatedPolicies);
        }

        private void PopulateUsedByPolicies(IReadOnlyCollection<MELRERO.Data.Protect.INamedEntity> policies)
        {
            lbPolicies.Text = null; // reset
            // An empty collection shows FormResources.NoItem instead of a blank memo.
            lbPolicies.Text = policies.Count > 0 ? policies.FormatNameWithNewLines() : FormResources.NoItem;
        }

        private void PopulateUsedByScanTemplates(IReadOnlyCollection<MELRERO.Data.Protect.INamedEntity> scanTemplates)
        {
            lblScanTemplates.Text = null; // reset
            lblScanTemplates.Text = scanTemplates.Count > 0 ? scanTemplates.FormatNameWithNewLines() : FormResources.NoItem;
        }
    }
}
