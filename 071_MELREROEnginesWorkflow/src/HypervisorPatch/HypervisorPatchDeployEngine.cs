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
    /// Provides a command entry point for installing hypervisor patches. This is the engine entry
    /// point if you want to use this engine as the backend for a console. This engine includes the
    /// scanning operation and the install operation. This console target should only use one
    /// serialized command and that is the <see cref="HypervisorPatchDeployCommand" />.
    /// </summary>
    public static class HypervisorPatchDeployEngine
    {
        /// <summary>
        /// Gets the id of the Hypervisor patch deploy engine for creating a run.
        /// </summary>
        public static readonly Guid EngineId = new Guid("1929A383-3089-4065-94E6-1FF83717490D");

        /// <summary>
        /// Runs a Hypervisor patch deployment in a fire-and-forget semantic that immediatly returns control
        /// to the caller. This method will create an instance of the <see cref="HypervisorPatchDeployCommand" /> from the serialized command
        /// and run the deployment operation. This method returns a <see cref="Task" /> that
        /// encapsulates the completion of the deploy operation.
        /// </summary>
        /// <param name="serializedCommand">A serialized <see cref="HypervisorPatchDeployCommand" />.</param>
        /// <param name="runId">The id of the console run created for this engine.</param>
        /// <returns>
        /// A <see cref="Task" /> that encapsulates the completion of the deploy operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"><paramref name="serializedCommand" /> is null or empty.</exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="serializedCommand" /> is not a valid serialized command.
        /// </exception>
        public static Task RunAsync(byte[] serializedCommand, Guid runId, CancellationToken cancellationToken)
        {
            // Throws before parsing when the command is null or has no bytes.
            Argument.NotNullOrEmpty(serializedCommand, "serializedCommand");
            // Parsing throws ArgumentException for bytes that are not a valid deploy command, so
            // nothing is started.
            var command = CommandSerializer.ParseMessage<HypervisorPatchDeployCommand>(serializedCommand);

            // Scan and deploy run as a single operation. Results go to a local sink and the run is
            // labelled by the HypervisorPatchDeploy resource string. The returned task ends when
            // the deployment ends, so callers that do not await it get fire-and-forget behaviour.
            return HypervisorPatchOperation.ScanAndDeployAsync(command.EngineInput, ResultSink.CreateLocal(), runId, Resources.HypervisorPatchDeploy, cancellationToken);
        }
    }
}
