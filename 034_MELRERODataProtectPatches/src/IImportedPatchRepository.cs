/*
 * Declares a single Patch lookup against a catalog model, with the same signature as the first
 * IPatchRepository.FindAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.CatalogData.Patch;
using System.Collections.Generic;


namespace MELRERO.Data.Protect.Patches
{
   public interface IImportedPatchRepository : IRepository
   {
      Task<IReadOnlyList<Patch>> FindAsync(
            ICatalogPatchModel windowsPatchData,
            CancellationToken cancellationToken);
   }
}
