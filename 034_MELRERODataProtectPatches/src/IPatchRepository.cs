/*
 * Declares patch lookups with or without a set of unique patch ids, and one method that builds a
 * PatchUpdateModel from two cutoff dates.
 */
using System;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Scans.DbAccess;

namespace MELRERO.Data.Protect.Patches
{
   public interface IPatchRepository : IRepository
   {
      Task<IReadOnlyList<Patch>> FindAsync(
            ICatalogPatchModel windowsPatchData,
            CancellationToken cancellationToken);

      Task<IReadOnlyList<Patch>> FindAsync(
            IEnumerable<Int32> uniquePatchIds,
            ICatalogPatchModel windowsPatchData,
            CancellationToken cancellationToken);

      /// <summary>
      /// Both cutoffs are non-nullable here, unlike the nullable dates that
      /// PatchDetailPersistManager.SelectPatchesByScannedInventoryAndDateAsync takes, so callers
      /// must always supply both.
      /// </summary>
      Task<PatchUpdateModel> FindUpdateModelAsync(
         ICatalogPatchModel windowsPatchData,
         DateTime scanCutoff,
         DateTime catalogCutoff,
         CancellationToken cancellationToken);
   }
}
