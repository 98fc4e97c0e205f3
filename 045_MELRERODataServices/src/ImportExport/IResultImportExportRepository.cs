/*
 * Tracks result documents through import and export: adds them, fetches them by Guid, selects a
 * bounded batch not yet exported, and records the export time for results sent.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace MELRERO.Data.Services.ImportExport
{
	public interface IResultImportExportRepository : IRepository
	{
		Task AddAsync(IEnumerable<ResultImportExport> entities, CancellationToken cancellationToken);

		/// <summary>
		/// The only synchronous member, so it takes no cancellation token.
		/// </summary>
		IReadOnlyList<ResultImportExport> Find(IEnumerable<Guid> ids);

		Task<IReadOnlyList<ResultImportExport>> FindNonExportedAsync(int count, ResultDocumentType resultDocumentType, TimeSpan maxIncompleteDeploymentAge, TimeSpan maxResultAge, CancellationToken cancellationToken);

		/// <summary>
		/// Adds a related document type alongside the incomplete-age and result-age limits.
		/// </summary>
		Task<IReadOnlyList<ResultImportExport>> FindNonExportedAsync(int count, ResultDocumentType resultDocumentType, ResultDocumentType relatedResultDocumentType, TimeSpan maxIncompleteAge, TimeSpan maxResultAge, CancellationToken cancellationToken);

		Task RecordIncrementalExportAsync(DateTime exportedOn, IEnumerable<ResultImportExport> exportedResults, CancellationToken cancellationToken);
	}
}
