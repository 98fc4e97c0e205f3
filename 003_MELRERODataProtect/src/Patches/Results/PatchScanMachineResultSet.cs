/*
 * A scan machine result set for patches. It treats as unreferenced every associated result whose
 * import audit document type is neither Patch nor StatePatch.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Services.ImportExport;

namespace MELRERO.Data.Protect.Patches.Results
{
    internal sealed class PatchScanMachineResultSet : ScanMachineResultSet
    {
        protected override IEnumerable<AssociatedResult> FindUnreferencedResults(IEnumerable<AssociatedResult> associatedResults)
        {
            return associatedResults.Where(result => result.ImportAudit.DocumentType != ResultDocumentType.Patch &&
                                                     result.ImportAudit.DocumentType != ResultDocumentType.StatePatch);
        }
    }
}
