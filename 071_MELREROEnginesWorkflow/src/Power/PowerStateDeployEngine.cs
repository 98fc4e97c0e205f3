namespace MELRERO.Engines.Workflow.Power
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Text;
    using System.Globalization;
    using System.Security.Cryptography.X509Certificates;

    using MELRERO.Deployment;
    using MELRERO.Deployment.Scheduling;
    using MELRERO.Deployment.Distribution;
    using MELRERO.Deployment.Workflow;
    using MELRERO.CA;
    using MELRERO.Core;
    using MELRERO.Core.Net;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.MachineResolver;
    using MELRERO.Engines.MachineResolver;
    using MELRERO.Engines.ResultEntities;
    using MELRERO.Engines.Client.Power;
    using MELRERO.Engines.Policy.SafeReboot;
    using MELRERO.Engines.MachineResolver.VMware;
    using MELRERO.Engines.Serialization;
    using MELRERO.Services.Interfaces.Engines;
    using MELRERO.Services.Interfaces.Console.Power;
    using Properties;
    using ResolvableMachineGroup = MELRERO.Engines.MachineResolver.ResolvableMachineGroup;
    using Trace = MELRERO.Engines.Workflow.Trace;
    using ContainerResolutionResult = MELRERO.Engines.MachineResolver.ContainerResolutionResult;
    using MachineResolutionResult = MELRERO.Engines.MachineResolver.MachineResolutionResult;
    using VMwareServerResolutionResult = MELRERO.Engines.MachineResolver.VMware.VMwareServerResolutionResult;
    using ResolutionResultCodeDto = MELRERO.Engines.ResultEntities.ResolutionResultCodeDto;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

    /// <summary>
    /// An engine which deploys power state changes to target machines.
    /// </summary>
    public sealed class PowerStateDeployEngine : IWorkFlowResolverResult, IDisposable
    {
        /// <summary>
        /// Well known ID for the PowerStateDeployEngine engine.
        /// </summary>
        public static readonly Guid EngineId = new Guid(0x6567706E, 0xCEBC, 0x455C, 0x99, 0xC0, 0x17, 0x62, 0xCD, 0x33, 0xAA, 0x29);

        /// <summary>
        /// The parsed command; its scheduler, safe-reboot and common options are read for every
        /// machine deployed in this run.
        /// </summary>
        private readonly PowerStateDeployCommand _command;
        private readonly Guid _runId;

        // Used to report status messages, progress, and completion.
        private PowerStateDeployStatusHandler _powerStateDeployExecution;

        /// <summary>
        /// Created only inside the private RunAsync; every Resolved callback and
        /// SubmitContainerErrors depends on it, so they must not run before that method starts or
        /// after it disposes the limiter.
        /// </summary>
        private TaskLimiter _taskLimiter;

        private PowerStateDeployEngine(PowerStateDeployCommand command, Guid runId)
        {
            _command = command;
            _runId = runId;
            // The status handler lives as long as the engine and is released in Dispose, after all
            // queued work has been awaited.
            _powerStateDeployExecution = new PowerStateDeployStatusHandler(command.ReceiverUri);
        }

        /// <summary>
        /// Discovers the set of machines specified by the discovery and deploys the power state change.
        /// </summary>
        /// <param name="serializedCommand">The serialized command provided by the calling client.</param>
        /// <param name="runId">The run ID for this execution of the engine.</param>
        public static async Task RunAsync(byte[] serializedCommand, Guid runId, CancellationToken cancellationToken)
        {
            Argument.NotNull(serializedCommand, "serializedCommand");
            Argument.NotEmpty(runId, "runId");

            // Parse the serialized command.
            var command = CommandSerializer.ParseMessage<PowerStateDeployCommand>(serializedCommand);

            // Deploy the change to each target.
            using (var deployEngine = new PowerStateDeployEngine(command, runId))
            {
                // Groups are converted up front into an array so the resolver gets a fixed,
                // indexable list.
                var groups =
                    command.CommonOptions.MachineGroups.Select(group => group.ToResolvableMachineGroup()).ToArray();
                // Awaited inside the using block so the status handler is not disposed while
                // queued reports are still being sent.
                await deployEngine.RunAsync(groups, cancellationToken).ConfigureAwait(false);
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="PowerStateDeployEngine"/> 
        /// and optionally releases the managed resources.
        /// </summary>
        public void Dispose()
        {
            // The null check and reset make Dispose safe to call more than once.
            if (_powerStateDeployExecution != null)
            {
                _powerStateDeployExecution.Dispose();
                _powerStateDeployExecution = null;
            }
        }

        #endregion

        #region IWorkFlowResolverResult Members

        /// <summary>
        /// Called by the engine when a container resolution result has been completed.
        /// </summary>
        /// <param name="containerResolutionResult">The container resolution result.</param>
        public void Resolved(ContainerResolutionResult containerResolutionResult, CancellationToken cancellationToken)
        {
            Argument.NotNull(containerResolutionResult, "containerResolutionResult");

            // Reporting is queued through the limiter rather than sent inline, so the resolver is
            // not blocked on a pipe call and the number of concurrent reports stays within
            // MaxEngineOperationCount.
            _taskLimiter.Add(() => Task.Run(() =>
                {
                    _powerStateDeployExecution.Report(
                        new PowerStateDeployMessage(
                            PowerStateDeployStatusType.Failed, 
                            _runId, 
                            Guid.NewGuid(), 
                            string.Empty, 
                            containerResolutionResult.ExtendedProperties.SelectValue("DiscoveryFilterName", string.Empty), 
                            null, 
                            containerResolutionResult.ToLocalizedMessage()));
                }, cancellationToken));
        }

        /// <summary>
        /// Called by the engine when a machine resolution result has been completed.
        /// </summary>
        /// <param name="machineResolutionResult">The machine resolution result.</param>
        public void Resolved(MachineResolutionResult machineResolutionResult, CancellationToken cancellationToken)
        {
            Argument.NotNull(machineResolutionResult, "machineResolutionResult");

            // A machine that failed to resolve is reported as an error and never deployed to.
            if (machineResolutionResult.Error != null)
            {
                Trace.Out().Error(machineResolutionResult.Error);

                // Only a ResolutionException carries a localized message; any other error falls
                // back to its raw Message text.
                var resolutionException = machineResolutionResult.Error as ResolutionException;

                _taskLimiter.Add(() => Task.Run(() =>
                    {
                        _powerStateDeployExecution.Report(new PowerStateDeployMessage(
                            PowerStateDeployStatusType.Failed, 
                            _runId, 
                            Guid.NewGuid(),
                            machineResolutionResult.Machine.DomainName,
                            machineResolutionResult.Machine.MachineName, 
                            machineResolutionResult.Machine.IPAddress,
                            resolutionException != null
                                ? resolutionException.ToLocalizedMessage()
                                : machineResolutionResult.Error.Message));
                }, cancellationToken));
                
                return;
            }
            
            // The deployment is wrapped in Task.Run so the limiter slot stays occupied until the
            // whole DeployAsync chain completes.
            _taskLimiter.Add(() => Task.Run(() => DeployAsync(machineResolutionResult.Machine, cancellationToken), cancellationToken));
        }

        /// <summary>
        /// Called by the engine when a virtual server resolution result has been completed.
        /// </summary>
        /// <param name="serverResolutionResult">The server resolution result.</param>
        public void Resolved(VMwareServerResolutionResult serverResolutionResult, CancellationToken cancellationToken)
        {
            Argument.NotNull(serverResolutionResult, "serverResolutionResult");

            // Both the hosted-machine error and the real-machine error are checked before
            // deploying; either one alone is enough to stop the deployment and report an error.
            if (serverResolutionResult.HostedMachineError != null)
            {
                Trace.Out().Error(serverResolutionResult.HostedMachineError);

                var resolutionException = serverResolutionResult.HostedMachineError as ResolutionException;

                _taskLimiter.Add(() => Task.Run(() =>
                    {
                        _powerStateDeployExecution.Report(new PowerStateDeployMessage(
                            PowerStateDeployStatusType.Failed, 
                            _runId, 
                            Guid.NewGuid(),
                            serverResolutionResult.Machine.DomainName,
                            serverResolutionResult.Machine.MachineName, 
                            serverResolutionResult.Machine.IPAddress,
                            resolutionException != null
                                ? resolutionException.ToLocalizedMessage()
                                : serverResolutionResult.HostedMachineError.Message));
                    }, cancellationToken));

                return;
            }

            // This error is reported against the real machine's name and address, not the hosted
            // machine's.
            if (serverResolutionResult.HostedMachine.RealMachineError != null)
            {
                Trace.Out().Error(serverResolutionResult.HostedMachine.RealMachineError);

                var resolutionException = serverResolutionResult.HostedMachine.RealMachineError as ResolutionException;

                _taskLimiter.Add(() => Task.Run(() =>
                    {
                        _powerStateDeployExecution.Report(new PowerStateDeployMessage(
                            PowerStateDeployStatusType.Failed, 
                            _runId, 
                            Guid.NewGuid(),
                            serverResolutionResult.HostedMachine.RealMachine.DomainName,
                            serverResolutionResult.HostedMachine.RealMachine.MachineName, 
                            serverResolutionResult.HostedMachine.RealMachine.IPAddress,
                            resolutionException != null
                                ? resolutionException.ToLocalizedMessage()
                                : serverResolutionResult.HostedMachine.RealMachineError.Message));
                    }, cancellationToken));

                return;
            }
            
            _taskLimiter.Add(() => Task.Run(() => DeployAsync(serverResolutionResult.Machine, cancellationToken), cancellationToken));
        }

        /// <summary>
        /// Called by the engine when a virtual workstation resolution result has been completed.
        /// </summary>
        /// <remarks>
        /// Power Management doesn't support virtual workstations. Report a resolution error for it.
        /// </remarks>
        /// <param name="vmWareWorkStationResult">The virtual workstation resolution result.</param>
        public void Resolved(VMwareWorkstationResolutionResult vmWareWorkStationResult, CancellationToken cancellationToken)
        {
            Argument.NotNull(vmWareWorkStationResult, "vmWareWorkStationResult");

            // Virtual workstations are never deployed to; each one produces exactly one error
            // report.
            _taskLimiter.Add(() => Task.Run(() =>
                {
                    _powerStateDeployExecution.Report(new PowerStateDeployMessage(
                            PowerStateDeployStatusType.Failed, 
                            _runId, 
                            Guid.NewGuid(),
                            vmWareWorkStationResult.Machine.DomainName,
                            vmWareWorkStationResult.Machine.MachineName, 
                            vmWareWorkStationResult.Machine.IPAddress,
                            Resources.WorkstationMachinesNotSupported));
                }, cancellationToken));
        }

        #endregion

        #region Private Members

        // Deploys the power state change to the machine.
        private Task DeployAsync(RealMachine realMachine, CancellationToken cancellationToken)
        {
            // Work queued before cancellation may still start; returning here skips both the
            // Pending report and the deployment.
            if (cancellationToken.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            // This id ties the Pending, Started and Success or Error messages for one machine
            // together, because the handler reads it back from the machine data.
            var machineUid = Guid.NewGuid();

            _powerStateDeployExecution.Report(
                new PowerStateDeployMessage(
                    PowerStateDeployStatusType.MachineResolved, 
                    _runId, 
                    machineUid, 
                    realMachine.DomainName, 
                    realMachine.MachineName, 
                    realMachine.IPAddress));

            // We will only use the managed scheduler when the command dictates as such.
            bool useCalvavexScheduler = _command.SchedulerOptions.CalvavexScheduler;

            // If the machine is the local machine, we will disable use of the calvavex scheduler regardless of other settings.
            if (!string.IsNullOrEmpty(realMachine.NameOrAddress) && realMachine.NameOrAddress.IsLocalMachine())
            {
                // The local machine always bypasses the calvavex scheduler, even when the command
                // requests it.
                useCalvavexScheduler = false;
            }           

            // The address is determined by the connection method associated with the machine.
            var address = realMachine.ConnectionMethod == ConnectionMethod.StName
                ? (string.IsNullOrWhiteSpace(realMachine.FullyQualifiedDomainName) ? (string.IsNullOrEmpty(realMachine.NameOrAddress) && realMachine.IPAddress != null ? realMachine.IPAddress.ToString() : realMachine.NameOrAddress) : realMachine.FullyQualifiedDomainName)
                : (realMachine.IPAddress != null ? realMachine.IPAddress.ToString() : realMachine.NameOrAddress);

            // With StName the FQDN is preferred, falling back to NameOrAddress; otherwise the IP
            // is used, falling back to NameOrAddress.
            var physicalTarget = new PhysicalTarget(address, realMachine.MachineName, realMachine.Credential);

            var schedule = STSchedule.CreateFromManagedSchedule(_command.SchedulerOptions.Schedule);
            
            // The window of 10 minutes is written into the -ss argument only for schedule types
            // other than Now and Scheduled.
            var safeRebootCommand = BuildSafeRebootParameterString(_command.SafeRebootOptions, SafeRebootRequestor.PowerStateChange, schedule, 10);

            // The machine data that will be passed through the deployment workflow. This data
            // will be passed to the deployment progress handler methods.
            var machineData = new PropertyBag();
            // These keys must match the ones the status handler reads back with SelectValue,
            // including their types: Guid for MachineUid and IPAddress for MachineIPAddress.
            machineData.AddOrUpdate("MachineDomain", realMachine.DomainName);
            machineData.AddOrUpdate("MachineName", realMachine.MachineName);
            machineData.AddOrUpdate("MachineUid", machineUid);
            machineData.AddOrUpdate("MachineIPAddress", realMachine.IPAddress);

            var deploymentContext = new DeploymentContext(this._runId, STEnvironment.DataFilesDirectory, machineData);

            // The certificate is looked up only when the calvavex scheduler is in use; otherwise
            // null is passed.
            return Task.Run(() => SafeRebootDeployment.Deploy(
                // Basic deployment info.
                    physicalTarget,
                    deploymentContext,

                // Job scheduling properties.
                    _command.SchedulerOptions.JobName,
                    _command.SchedulerOptions.SchedulerPort,
                    realMachine.ConnectionMethod,
                    taskFolderPath: @"\Quamenia\Security Controls\Deployments",

                // Agent deployment scheduling.
                    schedule,
                    (SchedulerDisposition)_command.SchedulerOptions.SchedulerDisposition,

                    safeRebootCommand,
                    useCalvavexScheduler ? ConsoleCertificateManager.FindConsoleCertificate() : null,
                // Only the status client will receive updates about the deployment.
                    _powerStateDeployExecution,

                    cancellationToken),
                cancellationToken);
        }

        // Performs the specified deployment for the list of computers and parses results and ends the process.
        private async Task RunAsync(IReadOnlyList<ResolvableMachineGroup> resolverGroups, CancellationToken cancellationToken)
        {
            // The limiter is assigned to the field here so that callbacks made during Resolve can
            // queue work; it is disposed when this block exits.
            using (_taskLimiter = new TaskLimiter(_command.CommonOptions.MaxEngineOperationCount, cancellationToken))
            {
                // Submit any container errors to the client
                SubmitContainerErrors(_command.CommonOptions.ContainerResults, cancellationToken);

                // Resolve the machine groups.
                try
                {
                    // Resolve calls back into the Resolved overloads for each group result; they
                    // only queue work, so all deployments are still pending when it returns.
                    new WorkflowResolver().Resolve(
                        this,
                        resolverGroups, 
                        _command.CommonOptions.UseGlobalExclusion,
                        _command.CommonOptions.ConnectionTimeout, 
                        _command.CommonOptions.NixConnectionTimeout, 
                        cancellationToken);

                    // This is sent only if resolution finished without cancellation; a cancelled
                    // run skips it but still reports completion below.
                    _powerStateDeployExecution.ReportResolutionComplete(_runId);
                }
                catch (OperationCanceledException)
                {
                }

                // All queued reports and deployments must finish before completion is reported, or
                // the console could receive ReportComplete before late machine statuses.
                await _taskLimiter.WaitForCompletionAsync().ConfigureAwait(false);

                _powerStateDeployExecution.ReportComplete(_runId);
            }
        }

        /// <summary>
        /// Of the precomputed container results, only those with VirtualServerCredentialNotSet are
        /// reported; all other codes are ignored here.
        /// </summary>
        private void SubmitContainerErrors(IReadOnlyList<ResolutionResultDto> containerResults, CancellationToken cancellationToken)
        {
            // Submit any container errors to the client
            foreach (ResolutionResultDto result in containerResults.Where(ce => ce.Code == ResolutionResultCodeDto.VirtualServerCredentialNotSet))
            {
                _taskLimiter.Add(() => Task.Run(() =>
                    {
                        _powerStateDeployExecution.Report(new PowerStateDeployMessage(
                            PowerStateDeployStatusType.Failed,
                            _runId,
                            Guid.NewGuid(),
                            string.Empty,
                            result.ExtendedProperties.FirstOrDefault(ep => ep.Name == "DiscoveryFilterName")?.Value as string ?? string.Empty,
                            null,
                            Properties.Resources.VirtualServerCredentialNotSet));
                    }, cancellationToken));
            }
        }

        private static string BuildSafeRebootParameterString(SafeRebootOptions options, SafeRebootRequestor requestor, STSchedule schedule, int windowInMinutes)
        {
            // This method formats the string we want to pass to the STAGENT.EXE, e.g. -s ... etc.
            var requestorCommandString = new StringBuilder(options.BuildSafeRebootParameterString(requestor));

            // We're currently only doing two types of scheduling; NOW or "SCHEDULE AT"
            // We don't need the extra -ss to denote a schedule if we aren't putting anything in each time.

            if ((schedule.RunType != STScheduleRunType.Now) && (schedule.RunType != STScheduleRunType.Scheduled))
            {
                // The nine comma-separated fields must stay in this order. The date uses the
                // invariant "u" format, for example "2024-01-05 13:00:00Z", so the result does not
                // depend on the culture.
                requestorCommandString.AppendFormat(
                    CultureInfo.InvariantCulture,
                    " -ss \"{0},{1},{2},{3},{4},{5},{6},{7},{8}\"",
                    windowInMinutes,
                    (int)schedule.RunType,
                    schedule.Day,
                    schedule.DaysToRun,
                    schedule.Duration,
                    schedule.Interval,
                    schedule.MonthlyDayOfWeek,
                    (int)schedule.MonthlyWeek,
                    schedule.RunDateTime.ToString("u", CultureInfo.InvariantCulture));
            }

            // For Now and Scheduled, only the requestor options are returned, with no -ss
            // argument.
            return requestorCommandString.ToString();
        }

        #endregion
    }
}
