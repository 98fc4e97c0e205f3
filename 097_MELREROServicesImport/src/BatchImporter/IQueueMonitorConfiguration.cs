namespace MELRERO.Services.Import.BatchImporter
{
	using System.Collections.Generic;

	using MELRERO.Core.Sockets;

	/// <summary>
	/// Queue monitor configuration.
	/// </summary>
	public interface IQueueMonitorConfiguration
	{
		/// <summary>
		/// Gets the queue polling interval. This is used initially and again after no data is found.
		/// </summary>
		int InitialPollTime { get; }

		/// <summary>
		/// Gets the queue polling interval in seconds.
		/// </summary>
		int PollingInterval { get; }

		/// <summary>
		/// Gets the queue monitor definitions.
		/// </summary>
		IEnumerable<QueueMonitorDefinition> QueueMonitorDefinitions { get; }
	}
}
