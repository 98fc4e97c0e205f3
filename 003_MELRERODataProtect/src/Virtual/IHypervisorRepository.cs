/*
 * Handles hypervisor records, where add or update, find by name and remove all take an owner
 * security identifier alongside the entity or name.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Virtual
{
    public interface IHypervisorRepository : IRepository
    {
        Task AddOrUpdateAsync(Hypervisor entity,
                              SecurityIdentifier owner, CancellationToken cancellationToken);

        /// <summary>
        /// Takes a required cutoff and returns two unnamed counts.
        /// </summary>
        Task<(int, int)> DeleteHistoricalAsync(DateTime cutoff, CancellationToken cancellationToken);

        Task<Hypervisor> FindAsync(string name,
                                   SecurityIdentifier owner, CancellationToken cancellationToken);

        /// <summary>
        /// Looks up hypervisor results in a batch, by a sequence of int ids.
        /// </summary>
        Task<IReadOnlyList<HypervisorResult>> FindResultByIdsAsync(IEnumerable<int> hypervisorIds, CancellationToken cancellationToken);

        Task RemoveAsync(Hypervisor entity,
                         SecurityIdentifier owner, CancellationToken cancellationToken);
    }
}
