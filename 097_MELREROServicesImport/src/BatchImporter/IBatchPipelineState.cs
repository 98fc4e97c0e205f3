namespace MELRERO.Services.Import.BatchImporter
{
	using System.Collections.Generic;

	/// <summary>
	/// Files lists the result files that make up this batch.
	/// </summary>
	public interface IBatchPipelineState
	{
		IEnumerable<ResultFile> Files { get; }

		/// <summary>
		/// Only called if the entire batch pipeline worked...
		/// </summary>
		PendingResultBatch PrepareBatchPipelineState( IQueueManager owningQueue );
	}
}
