/*
 * Fetches patch deployment configurations and the policies that use them from the deployment
 * configuration repository, which is resolved from RepositoryFactory.Current on every call and run
 * through ThreadingExtensions.RunOnDefaultAsync. The list queries pass
 * Configuration.Protect.UserNameForCreatedItems, wrap each result in a
 * PatchDeploymentConfigurationItem and sort with SortEntities. The user-only query applies
 * SelectUserCreated to that sorted list. FindRelatedPoliciesAsync skips the repository for ids
 * below 1.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Data;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.UI.Controllers.Sorters;

namespace MELRERO.UI.Controllers.Nix
{
    public static class PatchDeploymentConfigurationController
    {
        /// <summary>
        /// Two layers of RunOnDefaultAsync are involved, because FindAllnternalAsync already runs
        /// the repository call that way.
        /// </summary>
        public static Task<IReadOnlyList<PatchDeploymentConfigurationItem>> FindAllAsync(CancellationToken cancellationToken)
            => ThreadingExtensions.RunOnDefaultAsync(() => FindAllnternalAsync(cancellationToken));

        public static Task<PatchDeploymentConfiguration> FindAsync(int configurationId, CancellationToken cancellationToken)
            => ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>().FindAsync(configurationId, cancellationToken));

        /// <summary>
        /// There is no token parameter, and CancellationToken.None is passed, so the lookup cannot
        /// be cancelled.
        /// </summary>
        public static Task<PatchDeploymentConfiguration> FindAsync(System.Guid deploymentTemplatePartId)
            => ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>().FindAsync(deploymentTemplatePartId, CancellationToken.None));

        /// <summary>
        /// Unlike FindRelatedPoliciesAsync there is no id check, so an id of 0 or less is still
        /// sent to the repository.
        /// </summary>
        public static Task<IReadOnlyList<Policy>> FindEntitiesAffectedByDeleteAsync(int configurationId, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>().FindRelatedPoliciesAsync(configurationId, cancellationToken));
        }

        /// <summary>
        /// The token is optional. When it is omitted, the default value cannot be cancelled.
        /// </summary>
        public static Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int configurationId, CancellationToken cancellationToken = default)
        {
            if (configurationId < 1)
            {
                // An id of 0 or less gives a completed task with an empty array, and no repository
                // instance is created.
                return Task.FromResult((IReadOnlyList<Policy>) System.Array.Empty<Policy>());
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>().FindRelatedPoliciesAsync(configurationId, cancellationToken));
        }

        public static async Task<IReadOnlyList<PatchDeploymentConfigurationItem>> FindUserDeploymentConfigurationsAsync(CancellationToken cancellationToken)
            => (await FindAllnternalAsync(cancellationToken).ConfigureAwait(false)).SelectUserCreated();

        private static async Task<IReadOnlyList<PatchDeploymentConfigurationItem>> FindAllnternalAsync(CancellationToken cancellationToken)
        {
            // Only the repository call runs inside RunOnDefaultAsync. Mapping to items and sorting
            // happen after the await, on a pool thread because of ConfigureAwait(false).
            return (await ThreadingExtensions.RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>().FindAllAsync(Configuration.Protect.UserNameForCreatedItems, cancellationToken)).ConfigureAwait(false))
                .Select(s => new PatchDeploymentConfigurationItem(s))
                .SortEntities();
        }
    }
}
