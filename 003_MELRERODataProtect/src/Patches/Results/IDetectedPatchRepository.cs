/*
 * Reads a detected patch by long id and the detected product cultures as int values. It also reads
 * a PatchExportModel for result import/export records, either alone or together with machine state
 * keys.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Services.ImportExport;

namespace MELRERO.Data.Protect.Patches.Results
{
	public interface IDetectedPatchRepository : IRepository
	{
		Task<DetectedPatch> FindAsync(long id, CancellationToken cancellationToken);

		Task<IReadOnlyList<int>> FindDetectedProductCulturesAsync(CancellationToken cancellationToken);

		Task<PatchExportModel> FindModelAsync(IEnumerable<ResultImportExport> resultImportExports, CancellationToken cancellationToken);

		Task<PatchExportModel> FindModelAsync(IReadOnlyCollection<MachineStateKey> machineStateKeys, IReadOnlyCollection<ResultImportExport> resultImportExportAudits, CancellationToken cancellationToken);
	}
}
