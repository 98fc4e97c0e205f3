/*
 * Runs a shutdown or restart command against groups of machines and reports each machine's outcome
 * over the status channel. The static RunAsync deserializes the command, builds an engine and
 * calls the private group RunAsync. That method first queues the container credential errors, then
 * hands itself to a WorkflowResolver; the Resolved overloads either report a Failed message or
 * queue a power-change task. All queued tasks share the _tasks list and are awaited together
 * before the single completion message. The RemotePowerStateExecution created in the constructor
 * carries every message and is released by Dispose.
 */
namespace MELRERO.Engines.Workflow.Power
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    using Client.Power;
    using MELRERO.Core;
    using MELRERO.Engines.Serialization;
    using MachineResolver;
    using MachineResolver.VMware;
    using ResultEntities;
    using Services.Interfaces.Console.Power;
    using BusinessObjects.Configuration;
    using BusinessObjects.MachineResolver;
    using Trace = MELRERO.Engines.Workflow.Trace;

    /// <summary>
    /// A class used to perform a shutdown or restart operation against a group of machines.
    /// </summary>
    public sealed class ShutdownRestartEngine : IWorkFlowResolverResult, IDisposable
    {
        #region static readonly

        /// <summary>
        /// The engine ID
        /// </summary>
        public static readonly Guid EngineId = new Guid(0x10217FD2, 0x896D, 0x4318, 0x8A, 0x6C, 0xB2, 0xAE, 0x52, 0xEA, 0x88, 0x19);

        #endregion
        #region Fields

        /// <summary>
        /// Filled by SubmitContainerErrors and the Resolved overloads, then awaited in one
        /// Task.WhenAll.
        /// </summary>
        private readonly List<Task> _tasks = new List<Task>();

        private readonly PowerStateCommand _command;
        /// <summary>
        /// Not readonly so Dispose can clear it once it has been released.
        /// </summary>
        private RemotePowerStateExecution _remotePowerStateExecution;
        /// <summary>
        /// Used as the context id in every status message and in ReportComplete, and as the
        /// deployment id of each ShutdownOrRestartInfo.
        /// </summary>
        private readonly Guid _runId;

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ShutdownRestartEngine"/> class.
        /// </summary>
        /// <param name="command">OrchestrationCommand</param>
        /// <param name="runId">The Orchestration Id</param>
        private ShutdownRestartEngine(PowerStateCommand command, Guid runId)
        {
            _command = command;
            // The receiver URI becomes the named-pipe endpoint used for all status messages of
            // this run.
            _remotePowerStateExecution = new RemotePowerStateExecution(command.ReceiverUri);
            this._runId = runId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs a Shutdown/Restart Command Asynchronously
        /// </summary>
        /// <param name="serializedCommand">Command to run as an Array of bytes</param>
        /// <param name="runId">Orchestration ID associated with the Command</param>
        /// <param name="cancellationToken">cancellationToken</param>
        /// <returns>An awaitable task</returns>
        public static async Task RunAsync(byte[] serializedCommand, Guid runId, CancellationToken cancellationToken)
        {
            MELRERO.Core.Argument.NotNull(serializedCommand, "serializedCommand");

            // The parsed command supplies the machine groups here and the action, container
            // results, exclusion and timeout settings used later.
            var powerCommand = CommandSerializer.ParseMessage<PowerStateCommand>(serializedCommand);

            // The using block disposes the status client only after the group RunAsync has sent
            // its completion message.
            using (var powerStateEngine = new ShutdownRestartEngine(powerCommand, runId))
            {
                await powerStateEngine.RunAsync(
                    powerCommand.MachineGroups.Select(group => group.ToResolvableMachineGroup()).ToArray(),
                    cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Releases resources owned by the <see cref="ShutdownRestartEngine"/> object.
        /// </summary>
        public void Dispose()
        {
            if (_remotePowerStateExecution == null)
                return;

            // Setting the field to null afterwards makes repeated Dispose calls return early.
            _remotePowerStateExecution.Dispose();
            _remotePowerStateExecution = null;
        }

        /// <summary>
        /// Process a container resolution result.
        /// </summary>
        /// <param name="containerResolutionResult">Machine resolution result</param>
        /// <param name="cancellationToken">cancellationToken</param>
        public void Resolved(ContainerResolutionResult containerResolutionResult, CancellationToken cancellationToken)
        {
            MELRERO.Core.Argument.NotNull(containerResolutionResult, "containerResolutionResult");

            // Every container result ends in this exception, carrying the resolution error as the
            // inner exception; container problems in the command are reported through
            // SubmitContainerErrors instead.
            throw new InvalidOperationException(Properties.Resources.InvalidContainer, containerResolutionResult.Error);
        }

        /// <summary>
        /// Process a machine resolution result.
        /// </summary>
        /// <param name="machineResolutionResult">Machine resolution result</param>
        /// <param name="cancellationToken">cancellationToken</param>
        public void Resolved(MachineResolutionResult machineResolutionResult, CancellationToken cancellationToken)
        {
            MELRERO.Core.Argument.NotNull(machineResolutionResult, "machineResolutionResult");

            if (machineResolutionResult.Error != null)
            {
                Trace.Out().Error(machineResolutionResult.Error);

                // A ResolutionException supplies a localized message; any other error falls back
                // to its Message.
                var resolutionException = machineResolutionResult.Error as ResolutionException;
                // The machine id comes from the machine's extended properties, so a failure is
                // still tied to a managed machine even though resolution did not succeed.
                _remotePowerStateExecution.Report(new PowerStateMessage(PowerStateStatusType.Failed, _runId, machineResolutionResult.Machine.ExtendedProperties.SelectValue<int>("ManagedMachineId"),
                    resolutionException?.ToLocalizedMessage() ?? machineResolutionResult.Error.Message));
            }
            else
            {
                // Only machines that resolved without error get a power-change task.
                _tasks.Add(RunAsync(machineResolutionResult.Machine, cancellationToken));
            }
        }

        /// <summary>
        /// Process a vmWare server resolution result.
        /// </summary>
        /// <param name="serverResolutionResult">vmWare server resolution result</param>
        /// <param name="cancellationToken">cancellationToken</param>
        public void Resolved(VMwareServerResolutionResult serverResolutionResult, CancellationToken cancellationToken)
        {
            MELRERO.Core.Argument.NotNull(serverResolutionResult, "serverResolutionResult");

            // The host error is checked before the hosted machine's own error, so at most one
            // Failed message is sent per result.
            if (serverResolutionResult.HostedMachineError != null)
            {
                Trace.Out().Error(serverResolutionResult.HostedMachineError);

                var resolutionException = serverResolutionResult.HostedMachineError as ResolutionException;
                _remotePowerStateExecution.Report(new PowerStateMessage(PowerStateStatusType.Failed, _runId, serverResolutionResult.Machine.ExtendedProperties.SelectValue<int>("ManagedMachineId"),
                    resolutionException?.ToLocalizedMessage() ?? serverResolutionResult.HostedMachineError.Message));
            }
            else if (serverResolutionResult.HostedMachine.RealMachineError != null)
            {
                Trace.Out().Error(serverResolutionResult.HostedMachine.RealMachineError);

                var resolutionException = serverResolutionResult.HostedMachine.RealMachineError as ResolutionException;
                _remotePowerStateExecution.Report(new PowerStateMessage(PowerStateStatusType.Failed, _runId, serverResolutionResult.Machine.ExtendedProperties.SelectValue<int>("ManagedMachineId"),
                    resolutionException?.ToLocalizedMessage() ?? serverResolutionResult.HostedMachine.RealMachineError.Message));
            }
            else
            {
                // The power change runs against serverResolutionResult.Machine, with the same path
                // as a plain real machine.
                _tasks.Add(RunAsync(serverResolutionResult.Machine, cancellationToken));
            }
        }

        /// <summary>
        /// Process a vmWare workstation resolution result.
        /// </summary>
        /// <param name="vmWareWorkStationResult">vmWare workstation result</param>
        /// <param name="cancellationToken">cancellationToken</param>
        public void Resolved(VMwareWorkstationResolutionResult vmWareWorkStationResult, CancellationToken cancellationToken)
        {
            MELRERO.Core.Argument.NotNull(vmWareWorkStationResult, "vmWareWorkStationResult");

            // Workstation-hosted machines always get a Failed message and never get a task.
            _remotePowerStateExecution.Report(new PowerStateMessage(PowerStateStatusType.Failed, _runId, vmWareWorkStationResult.Machine.ExtendedProperties.SelectValue<int>("ManagedMachineId"),
                Properties.Resources.WorkstationMachinesNotSupported));
        }

        /// <summary>
        /// Resolves and assigns tasks to do the power state changes.
        /// </summary>
        /// <param name="resolverGroups">Collection of machines to process.</param>
        /// <param name="cancellationToken">cancellationToken</param>
        private async Task RunAsync(IReadOnlyList<ResolvableMachineGroup> resolverGroups, CancellationToken cancellationToken)
        {
            // Container errors are queued first so their tasks are in _tasks before Task.WhenAll
            // is reached.
            SubmitContainerErrors(_command.ContainerResults, cancellationToken);

            new WorkflowResolver().Resolve(this, resolverGroups, _command.UseGlobalExclusion, _command.ConnectionTimeout, cancellationToken);
            // If a task ends cancelled or faulted, the await throws and ReportComplete below is
            // not reached.
            await Task.WhenAll(_tasks).ConfigureAwait(false);

            // Let the console now we are done
            _remotePowerStateExecution.ReportComplete(_runId);
        }

        private Task RunAsync(RealMachine realMachine, CancellationToken cancellationToken)
        {
            // A cancelled run skips the machine entirely, so no Start, Success or Failed message
            // is sent for it.
            if (cancellationToken.IsCancellationRequested)
                return Task.CompletedTask;

            // The connection name is chosen inside CreateRestartInfo: for example, with Push the
            // FQDN wins, otherwise the IP address is preferred over the name.
            var deploymentData = ShutdownOrRestartInfo.CreateRestartInfo(
                _command.Action,
                realMachine.NameOrAddress,
                realMachine.FullyQualifiedDomainName,
                realMachine.ExtendedProperties.SelectValue<int>("ManagedMachineId"),
                realMachine.Credential,
                _runId,
                realMachine.IPAddress,
                realMachine.ConnectionMethod);

            // ChangeSinglePowerState catches non-critical exceptions and reports them as Failed,
            // so this task faults only on critical exceptions; a token cancelled before start
            // leaves the task cancelled.
            return Task.Run(() => _remotePowerStateExecution.ChangeSinglePowerState(deploymentData), cancellationToken);
        }

        private void SubmitContainerErrors(IEnumerable<ResolutionResultDto> containerResults, CancellationToken cancellationToken)
        {
            // Submit any container errors
            foreach (var containerResult in containerResults.Where(cr => cr.Code == ResolutionResultCodeDto.RealMachineCredentialsNotSet))
            {
                // Entries without a ManagedMachineId property, or whose value is not an int, give
                // null and are skipped.
                var managedMachineId = containerResult.ExtendedProperties.FirstOrDefault(ep => ep.Name == "ManagedMachineId")?.Value as int?;

                if (managedMachineId != null)
                {
                    // Queued as a task so the report is awaited with the machine tasks before the
                    // completion message.
                    _tasks.Add(Task.Run(() =>
                    {
                        _remotePowerStateExecution.Report(new PowerStateMessage(PowerStateStatusType.Failed, _runId, managedMachineId.Value,
                            Properties.Resources.VirtualServerCredentialNotSet));
                    }, cancellationToken));
                }
            }
        }
        #endregion
    }
}
