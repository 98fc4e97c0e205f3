/*
 * Holds the result ids of one import batch with a map from operation Guid to result Guid. Both
 * constructors copy the ids into a new list. The public one starts with an empty map, while the
 * internal one keeps the caller's dictionary itself, so later changes to it show through
 * OperationToResultMap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Services.Import
{
	public sealed class ResultImportExportFilter
	{
		private readonly Dictionary<Guid, Guid> _operationToResultMap;
		private readonly IReadOnlyList<Guid> _resultIdsInBatch;

		public ResultImportExportFilter(IEnumerable<Guid> resultIdsInBatch)
		{
			Argument.NotNull(resultIdsInBatch, nameof(resultIdsInBatch));

			_resultIdsInBatch = resultIdsInBatch.ToList();
			_operationToResultMap = new Dictionary<Guid, Guid>();
		}
		internal ResultImportExportFilter(IEnumerable<Guid> resultIdsInBatch, Dictionary<Guid, Guid> operationToResultMap)
		{
			Argument.NotNull(resultIdsInBatch, nameof(resultIdsInBatch));
			Argument.NotNull(operationToResultMap, nameof(operationToResultMap));

			_resultIdsInBatch = resultIdsInBatch.ToList();
			_operationToResultMap = operationToResultMap;
		}
		internal IDictionary<Guid, Guid> OperationToResultMap => _operationToResultMap;

		internal IReadOnlyList<Guid> ResultIdsInBatch => _resultIdsInBatch;
	}
}
