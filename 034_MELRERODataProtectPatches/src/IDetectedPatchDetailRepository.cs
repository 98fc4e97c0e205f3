/*
 * Declares async lookups that return read-only lists of DetectedPatchDetail for scanned machines,
 * and one write that sets a user comment on patches; the lookup overloads differ only in how the
 * machines and scans are identified.
 */
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Protect.Scans.DbAccess;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Patches
{
   public interface IDetectedPatchDetailRepository : IRepository
   {
      /// <summary>
      /// Machine id comes before scan id here, the reverse of
      /// PatchDetailPersistManager.SelectMachineScanPatchItemsAsync, so swapping the two Int32
      /// arguments still compiles.
      /// </summary>
      Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(
         Int32 machineId,
         Int32 scanId,
         ICatalogPatchModel windowsPatchData,
         CancellationToken cancellationToken);
      /// <summary>
      /// Identifies the scan by its Guid and the machine by a scan-machine id rather than a
      /// managed-machine id.
      /// </summary>
      Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(
         Guid scanUid,
         Int32 scanMachineId,
         ICatalogPatchModel windowsPatchData,
         CancellationToken cancellationToken);
      Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(
         IReadOnlyCollection<MachineSummary> machineSummaries,
         ICatalogPatchModel windowsPatchData,
         CancellationToken cancellationToken);
      Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(
         IReadOnlyCollection<MachineSummary> machineSummaries,
         Int32 scanId,
         ICatalogPatchModel windowsPatchData,
         CancellationToken cancellationToken);
      Task<IReadOnlyList<DetectedPatchDetail>> FindAsync(
         IReadOnlyCollection<ScanMachineSummary> machineSummaries,
         ICatalogPatchModel windowsPatchData,
         CancellationToken cancellationToken);
      Task UpdateCommentAsync(
         IReadOnlyCollection<Int32> uniquePatchIds,
         String userComment,
         CancellationToken cancellationToken);
   }
}
