using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Scans
{
    public interface IScanMachineRepository : IRepository
    {
        /// <summary>
        /// Returns the distinct domains seen in scans.
        /// </summary>
        Task<IReadOnlyList<string>> FindAllDomainsFromScansAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Takes many ids at once to avoid one lookup per machine.
        /// </summary>
        Task<IReadOnlyList<ScanMachineModel>> FindByScanMachineIdsAsync(IReadOnlyCollection<int> scanMachineIds, CancellationToken cancellationToken);

        /// <summary>
        /// Find number of ScanMachine ("scannable" machines) since a certain timestamp.
        /// </summary>
        /// <param name="since">The date to limit the scan result</param>
        /// <returns>Return number of ScanMachine since the defined timestamp.</returns>
        Task<int> FindCountSinceAsync(System.DateTime since, CancellationToken cancellationToken);

        /// <summary>
        /// Given the ScanMachine.ScanMachineId find the corresponding ManagedMachine.ManagedMachineId.
        /// </summary>
        /// <param name="scanMachineId">The scan machine id to look up.</param>
        Task<int?> FindManagedMachineIdAsync(int scanMachineId, CancellationToken cancellationToken);
    }
}
