/*
 * Stores, lists and deletes versions of an application control configuration. Versions are keyed
 * by int, while their parent configuration is keyed by Guid.
 */
using MELRERO.Data.Protect.Policies;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Policies.ApplicationControl
{
    public interface IACConfigurationVersionRepository : IRepository
    {
        #region Methods

        Task AddOrUpdateAsync(ACConfigurationVersion version,
            CancellationToken cancellationToken);

        /// <summary>
        /// Deletes a batch of versions in one call, given their int ids.
        /// </summary>
        Task DeleteAsync(IReadOnlyList<int> acVersionIds,
            CancellationToken cancellationToken);

        Task<IReadOnlyList<ACConfigurationVersion>> FindAllVersionsByACConfigurationIdAsync(
            Guid acConfigurationId, CancellationToken cancellationToken);

        Task<ACConfigurationVersion> FindAsync(int acConfigurationVersionId,
            CancellationToken cancellationToken);

        #endregion
    }
}
