/*
 * Declares one query returning software assets for a sequence of machine summaries, the same input
 * the device asset repository takes alongside its category filter.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.DbAccess;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Data.Protect.AssetInventory.Software
{
    public interface ISoftwareAssetRepository : IRepository
    {
        Task<IReadOnlyList<SoftwareAsset>> FindAsync(IEnumerable<MachineSummary> machineSummaries, CancellationToken cancellationToken);
    }
}
