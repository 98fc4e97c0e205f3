/*
 * Handles vCenter server records, scoped by owner security identifier: add or update them, list
 * all for an owner, find one by name, and remove them.
 */
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Virtual
{
    public interface IVCenterServerRepository : IRepository
    {
        Task AddOrUpdateAsync(VCenterServer entity,
                              SecurityIdentifier owner, CancellationToken cancellationToken);

        Task<IReadOnlyList<VCenterServer>> FindAsync(SecurityIdentifier owner, CancellationToken cancellationToken);

        /// <summary>
        /// A lookup by name also needs the owner identifier.
        /// </summary>
        Task<VCenterServer> FindAsync(string name,
                                   SecurityIdentifier owner, CancellationToken cancellationToken);

        Task RemoveAsync(VCenterServer entity,
                         SecurityIdentifier owner, CancellationToken cancellationToken);
    }
}
