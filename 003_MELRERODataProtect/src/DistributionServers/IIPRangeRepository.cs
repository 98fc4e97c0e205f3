/*
 * Declares add, list, update and remove for IPRange entities. Every call takes either the entity
 * itself or only a token, with no lookup by id and no single-item find.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DistributionServers.DbAccess;

namespace MELRERO.Data.Protect.DistributionServers
{
    public interface IIPRangeRepository : IRepository
    {
        Task AddAsync(IPRange ipRange, CancellationToken cancellationToken);
        Task<IReadOnlyList<IPRange>> FindAsync(CancellationToken cancellationToken);
        Task RemoveAsync(IPRange ipRange, CancellationToken cancellationToken);
        Task UpdateAsync(IPRange entity, CancellationToken cancellationToken);
    }
}
