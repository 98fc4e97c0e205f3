/*
 * Covers smart filter groups: list those of one GroupType, or update or remove a group by passing
 * the whole group object.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.SmartFilters
{
    public interface ISmartFilterGroupRepository : IRepository
    {
        #region Methods

        Task<IReadOnlyList<SmartFilterGroup>> FindAsync(GroupType groupType, CancellationToken cancellationToken);

        Task RemoveAsync(SmartFilterGroup smartFilterGroup, CancellationToken cancellationToken);

        Task UpdateAsync(SmartFilterGroup smartFilterGroup, CancellationToken cancellationToken);

        #endregion
    }
}
