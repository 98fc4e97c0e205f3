namespace MELRERO.Engines.Workflow.HypervisorPatch
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Console.Client.Results;
    using MELRERO.Core;
    using MELRERO.Engines.Client;
    using MELRERO.Engines.Serialization;
    using MELRERO.Services.Engines.HypervisorPatch;
    using MELRERO.Engines.Workflow.Properties;

    /// <summary>
    /// Provides a command entry point for the scan operation. This is the method you use if you want
    /// to use this engine as the backend for a console. This engine contains just the scanning operation and it
    /// expects only one serialized command in <see cref="RunAsync(byte[], Guid, CancellationToken)" />, the
    /// <see cref="HypervisorPatchScanCommand" />.
    /// </summary>
    public static class HypervisorPatchScanEngine
    {
        /// <summary>
        /// Gets the id of the Hypervisor patch scan engine for creating a run.
        /// </summary>
        public static readonly Guid EngineId = new Guid("BCC11BFE-D3F1-4099-AEA6-EE9F2F22AAE6");

        /// <summary>
        /// Runs a Hypervisor patch scan in a fire-and-forget semantic that immediatly returns control
        /// to the caller. This method will create an instance of the <see cref="HypervisorPatchScanCommand" /> from the serialized command
        /// and run the scan operation. This method returns a <see cref="Task" /> that
        /// encapsulates the completion of the scan operation.
        /// </summary>
        /// <param name="serializedCommand">A serialized <see cref="HypervisorPatchScanCommand" />.</param>
        /// <param name="runId">The id of the console run created for this engine.</param>
        /// <returns>
        /// A <see cref="Task" /> that encapsulates the completion of the scan operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="serializedCommand" /> is null or empty.</exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="serializedCommand" /> is not a valid serialized command.
        /// </exception>
        public static Task RunAsync(byte[] serializedCommand, Guid runId, CancellationToken cancellationToken)
        {
            // Null or zero-length input is rejected before any parsing or scanning starts.
            Argument.NotNullOrEmpty(serializedCommand, "serializedCommand");
            // Throws ArgumentException when the bytes are not a valid scan command, so no scan
            // task is ever created.
            var command = CommandSerializer.ParseMessage<HypervisorPatchScanCommand>(serializedCommand);

            // Runs only the inventory scan, with results sent to a local sink and labelled by the
            // HypervisorPatchScan resource string. The returned task ends when the scan ends, so
            // callers that do not await it get fire-and-forget behaviour.
            return HypervisorPatchOperation.ScanInventoryAsync(command.EngineInput, ResultSink.CreateLocal(), runId, Resources.HypervisorPatchScan, cancellationToken);
        }
    }
}
