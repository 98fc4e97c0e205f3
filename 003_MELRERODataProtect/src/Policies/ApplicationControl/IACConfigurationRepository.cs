/*
 * Stores and looks up application control configurations by Guid or by name, and finds the
 * policies that refer to them. Writes go through AddOrUpdateAsync and DeleteAsync. Every method is
 * asynchronous and takes a cancellation token.
 */
using MELRERO.Data.Protect.Policies;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Policies.ApplicationControl
{
    public interface IACConfigurationRepository : IRepository
    {
        #region Methods

        Task AddOrUpdateAsync(ACConfiguration configuration,
            CancellationToken cancellationToken);

        Task DeleteAsync(Guid id,
            CancellationToken cancellationToken);

        Task<IReadOnlyList<Policy>> FindAllRelatedPoliciesAsync(Guid configurationId,
            CancellationToken cancellationToken);

        /// <summary>
        /// This overload adds a configuration version number and a flag to the Guid-only overload
        /// above.
        /// </summary>
        Task<IReadOnlyList<Policy>> FindAllRelatedPoliciesAsync(Guid configurationId,
            int configVersion, bool usePreviousVersionId,
            CancellationToken cancellationToken);

        Task<IReadOnlyList<ACConfiguration>> FindAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Because versionId is nullable, a lookup can be made without naming a version.
        /// </summary>
        Task<ACConfiguration> FindAsync(Guid acUid, int? versionId,
            CancellationToken cancellationToken);

        Task<ACConfiguration> FindAsync(string name,
            CancellationToken cancellationToken);

        Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(Guid configurationId,
            CancellationToken cancellationToken);

        #endregion
    }
}
