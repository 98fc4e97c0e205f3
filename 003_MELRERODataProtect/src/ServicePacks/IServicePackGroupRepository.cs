/*
 * Manages service pack groups: add, update and remove them, look them up by int id, by owner
 * security identifier or all at once, and find the policies that use a group.
 */
using MELRERO.Data.Protect.Policies;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.ServicePacks
{
    public interface IServicePackGroupRepository : IRepository
    {
        #region Methods

        Task AddAsync(ServicePackGroup group, CancellationToken cancellationToken);

        Task<IReadOnlyList<ServicePackGroup>> FindAllAsync(CancellationToken cancellationToken);

        Task<ServicePackGroup> FindAsync(int id, CancellationToken cancellationToken);

        Task<IReadOnlyList<ServicePackGroup>> FindAsync(SecurityIdentifier owner,
                                                        CancellationToken cancellationToken);

        /// <summary>
        /// Lists the policies that reference the group, keyed by its int id.
        /// </summary>
        Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int groupId,
                                                             CancellationToken cancellationToken);

        /// <summary>
        /// Removal takes only the group's id, while update takes the whole entity.
        /// </summary>
        Task RemoveAsync(int groupId,
                         CancellationToken cancellationToken);

        Task UpdateAsync(ServicePackGroup entity,
                         CancellationToken cancellationToken);

        #endregion
    } //End interface IServicePackGroupRepository
}
