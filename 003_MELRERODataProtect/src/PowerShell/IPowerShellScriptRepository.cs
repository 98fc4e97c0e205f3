/*
 * Manages PowerShell scripts: add, update and remove them, look them up by int id, by Guid or all
 * at once, and raise or lower a usage count kept per script.
 */
using MELRERO.Engines.Policy.Capabilities;
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.PowerShell
{
    public interface IPowerShellScriptRepository : IRepository
    {
        #region Methods

        Task AddAsync(PowerShellScript script, CancellationToken cancellationToken);

        Task<PowerShellScript> FindAsync(int id, CancellationToken cancellationToken);

        Task<PowerShellScript> FindAsync(Guid uid, CancellationToken cancellationToken);

        Task<IReadOnlyList<PowerShellScript>> FindAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Increment and Decrement address the script by Guid, not by int id, so a caller holding
        /// only the int id must look the script up first.
        /// </summary>
        Task IncrementUsageCountAsync(Guid uid, CancellationToken cancellationToken);

        Task DecrementUsageCountAsync(Guid uid, CancellationToken cancellationToken);

        Task RemoveAsync(PowerShellScript script,
                         CancellationToken cancellationToken);

        Task UpdateAsync(PowerShellScript entity,
                         CancellationToken cancellationToken);

        #endregion
    }
}
