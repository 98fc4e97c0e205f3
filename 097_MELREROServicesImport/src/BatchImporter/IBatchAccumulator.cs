/*
 * Defines the contract for gathering result files into batches; completed batches and unusable
 * files are reported through events.
 */
namespace MELRERO.Services.Import.BatchImporter
{
	using System;

	using MELRERO.Core;

	public interface IBatchAccumulator : IDisposable
	{
		event EventHandler<GenericEventArgs<IBatchPipelineState>> BatchReady;
		event EventHandler<GenericEventArgs<ResultFile>> InvalidFileEncountered;

		void AddResultFile( ResultFile resultToProcess );
	}
}
