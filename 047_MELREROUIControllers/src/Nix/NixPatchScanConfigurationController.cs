/*
 * Fetches patch scan configurations and the policies that use them from the scan configuration
 * repository, which is resolved again from RepositoryFactory.Current on every call and run through
 * ThreadingExtensions.RunOnDefaultAsync. The list queries pass
 * Configuration.Protect.UserNameForCreatedItems to the repository, wrap each result in a
 * PatchScanConfigurationItem and sort with SortEntities. The user-only query filters that same
 * sorted list with SelectUserCreated. FindRelatedPoliciesAsync returns an empty list for ids below
 * 1 without querying.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers.Sorters;

namespace MELRERO.UI.Controllers.Nix
{
    /// <summary>Controller for Patch Scan Configurations.</summary>
    public static class NixPatchScanConfigurationController
    {
        public static Task<IReadOnlyList<PatchScanConfigurationItem>> FindAllAsync(CancellationToken cancellationToken)
            => ThreadingExtensions.RunOnDefaultAsync(() => FindAllnternalAsync(cancellationToken));

        public static Task<PatchScanConfiguration> FindAsync(int configurationId, CancellationToken cancellationToken)
            => ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>().FindAsync(configurationId, cancellationToken));

        /// <summary>
        /// This overload takes no token and passes CancellationToken.None, so the caller cannot
        /// cancel the lookup.
        /// </summary>
        public static Task<PatchScanConfiguration> FindAsync(System.Guid scanTemplatePartId)
            => ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>().FindAsync(scanTemplatePartId, CancellationToken.None));

        /// <summary>
        /// Runs the same repository query as FindRelatedPoliciesAsync but has no id check, so ids
        /// of 0 or less still reach the repository.
        /// </summary>
        public static Task<IReadOnlyList<Policy>> FindEntitiesAffectedByDeleteAsync(int configurationId, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>().FindRelatedPoliciesAsync(configurationId, cancellationToken));
        }

        public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int configurationId, CancellationToken cancellationToken)
        {
            // An id of 0 or less returns an already completed task holding an empty array, and no
            // repository instance is created.
            if (configurationId < 1)
            {
                return Task.FromResult((IReadOnlyList<Policy>) System.Array.Empty<Policy>());
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>().FindRelatedPoliciesAsync(configurationId, cancellationToken));
        }

        /// <summary>
        /// Not wrapped in RunOnDefaultAsync. The internal method starts on the caller's thread, and
        /// ConfigureAwait(false) lets SelectUserCreated run on a pool thread.
        /// </summary>
        public static async Task<IReadOnlyList<PatchScanConfigurationItem>> FindUserScanConfigurationsAsync(CancellationToken cancellationToken)
            => (await FindAllnternalAsync(cancellationToken).ConfigureAwait(false)).SelectUserCreated();

        private static async Task<IReadOnlyList<PatchScanConfigurationItem>> FindAllnternalAsync(CancellationToken cancellationToken)
        {
            var scanConfigs = await RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>().FindAllAsync(
                Configuration.Protect.UserNameForCreatedItems,
                cancellationToken).ConfigureAwait(false);

            // Sorting runs on the wrapped items, so it sees names already converted by
            // PatchScanConfigurationItem.
            return scanConfigs.Select(s => new PatchScanConfigurationItem(s)).SortEntities();
        }
    }
}
