/*
 * Manages role users, looked up singly by SAM-compatible user name or all at once, plus a
 * per-console switch for the roles feature.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Roles
{
    public interface IRoleRepository : IRepository
    {
        Task AddAsync(RoleUser user, CancellationToken cancellationToken);
        /// <summary>
        /// Sets the roles switch for a single console, identified by its Guid.
        /// </summary>
        Task EnableRolesAsync(Guid consoleId, bool enabled, CancellationToken cancellationToken);
        Task<IReadOnlyList<RoleUser>> FindAsync(CancellationToken cancellationToken);
        Task<RoleUser> FindAsync(string samCompatibleUserName, CancellationToken cancellationToken);
        Task<bool> IsFeatureEnabledAsync(Guid consoleId, CancellationToken cancellationToken);
        Task RemoveAsync(RoleUser user, CancellationToken cancellationToken);
        Task UpdateAsync(RoleUser user, CancellationToken cancellationToken);
    }
}
