/*
 * Persists operation logs and their steps with both synchronous and asynchronous add and update
 * for each type. It also supports a filtered query, acknowledgement of items, and removal by a
 * cutoff time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

#nullable enable

namespace MELRERO.Data.Services.Logging
{
	public interface IOperationLogRepository : IRepository
	{
		Task AcknowledgeItemsAsync(IReadOnlyCollection<OperationLog> itemsToAcknowledge, CancellationToken cancellationToken);

		void Add(OperationLog entity);

		void Add(OperationLogStep entity);

		Task AddAsync(OperationLog entity, CancellationToken cancellationToken);

		Task AddAsync(OperationLogStep entity, CancellationToken cancellationToken);

		Task<IReadOnlyList<OperationLog>> FindAsync(OperationLogFilters filters, CancellationToken cancellationToken);

		/// <summary>
		/// Returns the number of removed log entries and removed step entries separately, as a
		/// named tuple.
		/// </summary>
		Task<(int LogEntriesRemoved, int LogStepEntriesRemoved)> RemoveAsync(DateTime cutoff, CancellationToken cancellationToken);

		void Update(OperationLog entity);

		void Update(OperationLogStep entity);

		Task UpdateAsync(OperationLog entity, CancellationToken cancellationToken);

		Task UpdateAsync(OperationLogStep entity, CancellationToken cancellationToken);
	}
}
