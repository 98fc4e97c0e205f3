/*
 * Declares two reads of device assets, each returned as a read-only list: one filtered by a
 * sequence of machine summaries and a category string, the other by a sequence of scan machine
 * ids.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.DbAccess;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Data.Protect.AssetInventory.Device
{
    public interface IDeviceAssetRepository : IRepository
    {
        Task<IReadOnlyList<DeviceAsset>> FindAsync(IEnumerable<MachineSummary> machineSummaries, string category, CancellationToken cancellationToken);
        Task<IReadOnlyList<DeviceAsset>> FindByScanMachineIdsAsync(IEnumerable<int> scanMachineIds, CancellationToken cancellationToken);
    }
}
