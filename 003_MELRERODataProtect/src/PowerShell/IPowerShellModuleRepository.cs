/*
 * Handles PowerShell module records: add one, update one, or read them all. It offers no lookup by
 * key and no removal.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.PowerShell
{
    public interface IPowerShellModuleRepository : IRepository
    {
        #region Methods

        Task AddAsync(PowerShellModule entity,
                      CancellationToken cancellationToken);

        Task<IReadOnlyList<PowerShellModule>> FindAsync(CancellationToken cancellationToken);

        Task UpdateAsync(PowerShellModule entity,
                         CancellationToken cancellationToken);

        #endregion
    }
}
