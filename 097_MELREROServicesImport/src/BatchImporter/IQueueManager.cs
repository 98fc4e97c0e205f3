namespace MELRERO.Services.Import.BatchImporter
{
	using System.Collections.Generic;

	using MELRERO.Core.Sockets;

	/// <summary>
	/// Types implementing this interface participate in producing
	/// a stream of batches from a one time data source.
	/// </summary>
	/// <remarks>
	/// There is no drop policy support.
	/// </remarks>
	public interface IQueueManager
	{
		/// <summary>
		/// Called with files that have finished processing so the source can remove them.
		/// </summary>
		void Cleanup( IEnumerable<ResultFile> resultFiles );

		/// <summary>
		/// The source is read once, so each file should be returned a single time.
		/// </summary>
		IEnumerable<ResultFile> FindNewFiles();
	}
}
