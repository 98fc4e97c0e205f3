/*
 * Declares reading and writing of detected software: a read keyed by a sequence of scan machine
 * ids, and a bulk add that takes a sequence of records and completes with no result.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.DbAccess;

namespace MELRERO.Data.Protect.AssetInventory.Software
{
    public interface IDetectedSoftwareRepository : IRepository
    {
        Task<IReadOnlyList<DetectedSoftware>> FindByScanMachineIdsAsync(IEnumerable<int> scanMachineIds, CancellationToken cancellationToken);
        Task AddAsync(IEnumerable<DetectedSoftware> detectedSoftware, CancellationToken cancellationToken);
    }
}
