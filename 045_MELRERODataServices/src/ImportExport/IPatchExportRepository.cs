/*
 * Reads patch results for export starting from a Bookmark, filtered by a scan type byte, document
 * types and an optional earliest recording time. It returns machine state keys and results
 * together.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace MELRERO.Data.Services.ImportExport
{
	public interface IPatchExportRepository : IRepository
	{
		Task<(IReadOnlyList<MachineStateKey> MachineStates, IReadOnlyList<ResultImportExport> Results)> FindAsync(Bookmark bookmark, byte scanType, IReadOnlyList<ResultDocumentType> documentTypes, System.DateTime? recordedOnOrAfter, CancellationToken cancellationToken);
	}
}
