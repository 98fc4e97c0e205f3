/*
 * Declares a lookup of asset scan machine summaries for one scan id, with a nullable DateTime age
 * cutoff, so callers can pass null for it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.AssetInventory.DbAccess;

namespace MELRERO.Data.Protect.AssetInventory
{
    public interface IAssetScanMachineRepository : IRepository
    {
        Task<IReadOnlyList<AssetScanMachineSummary>> FindByScanIdAgeCutoffAsync(int scanId, DateTime? cutoffAge, CancellationToken cancellationToken);
    }
}
