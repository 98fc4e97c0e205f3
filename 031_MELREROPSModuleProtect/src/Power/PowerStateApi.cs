/*
 * Queues power-state operations on machines and relays their progress to a caller-supplied monitor
 * proxy. `QueueDeployment` works from an `OperationInput`. It resolves target machines, picks a
 * reboot-options template (the system template when no name is given), builds a scheduler
 * specification from the console configuration, and enqueues a run-immediate deployment command
 * with the orchestrator. `QueueWakeOnLan` splits endpoints into IP addresses and names, looks up
 * matching machine summaries, and enqueues a wake-on-LAN command. Both paths first open a status
 * listener monitor at the receiver URI and attach it to the proxy, and only then enqueue. If
 * anything fails after the monitor exists, it is cancelled and disposed. `PowerStateDeployMonitor`
 * is the listener for deployments: each status callback resets its activity timeout and forwards
 * the message to the progress callback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Power;
using MELRERO.BusinessObjects.Scans;
using MELRERO.BusinessObjects.Security;
using MELRERO.Console.Client.Engines;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Policies;
using MELRERO.Deployment.Protect;
using MELRERO.Deployment.Protect.Power;
using MELRERO.Deployment.Scheduling;
using MELRERO.Engines;
using MELRERO.Engines.Client.Power;
using MELRERO.Engines.Workflow.Power;
using MELRERO.PSModule.Protect.Properties;
using MELRERO.Services.Interfaces.Console.Power;

namespace MELRERO.PSModule.Protect.Power
{
    internal static class PowerStateApi
    {
        /// <summary>
        /// Blocks until the deployment is queued, not until it finishes. Progress after that
        /// arrives through the monitor proxy.
        /// </summary>
        internal static void QueueDeployment(OperationInput input, PowerStateDeployMonitorProxy monitorProxy)
        {
            try
            {
                using (var t = QueueDeploymentAsync(input, monitorProxy, CancellationToken.None))
                    t.Wait();
            }
            catch (AggregateException ex)
            {
                Trace.Error(ex.InnerException);

                // Unwraps the task's `AggregateException` so the caller sees the original
                // exception and stack trace.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        internal static void QueueWakeOnLan(string[] endpoints, RemotePowerStateMonitorProxy monitorProxy)
        {
            try
            {
                using (var t = QueueWakeOnLanAsync(endpoints == null ? null : endpoints.ToTrimmedArray(), monitorProxy, CancellationToken.None))
                    t.Wait();
            }
            catch (AggregateException ex)
            {
                Trace.Error(ex.InnerException);

                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private static async Task<SchedulerSpecification> CreateSchedulerSpecificationAsync(CancellationToken cancellationToken)
        {
            var configuration = await RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>()
                .FindAsync(STEnvironment.ConsoleId, cancellationToken)
                .ConfigureAwait(false);

            // The scheduler lifetime is converted through its integer value. This relies on the
            // two enum types sharing numeric values.
            return new SchedulerSpecification(
                configuration.SchedulerType,
                configuration.SchedulerPort,
                (CalvavexSchedulerDisposition)(int)configuration.SchedulerLifetime);
        }

        private static async Task<PowerRebootOptionsPart> FindDefaultPowerTemplateAsync(CancellationToken cancellationToken)
        {
            var templates = await RepositoryFactory.Current.CreateInstance<IPowerStateTemplateRepository>()
                .FindNonAgentRebootOptionsAsync(cancellationToken)
                .ConfigureAwait(false);

            // Yields null when no system template exists. `QueueDeploymentAsync` then reports it
            // as an invalid template name.
            return templates.FirstOrDefault(t => t.IsSystem);
        }

        private static Task<PowerRebootOptionsPart> GetTemplateAsync(String name, CancellationToken cancellationToken)
        {
            // A null or empty name selects the system default template rather than looking up a
            // named one.
            if (string.IsNullOrEmpty(name))
                return FindDefaultPowerTemplateAsync(cancellationToken);

            var repository = RepositoryFactory.Current.CreateInstance<IPowerStateTemplateRepository>();
            // The user-supplied name is mapped through the localized-name translation before
            // lookup, so the repository receives the stored form of the name.
            var localizedName = DataLocalizedResources.FromLocalizedWindowsPatchScanTemplateName(name);

            return repository.FindAsync(localizedName, cancellationToken);
        }

        private static async Task QueueDeploymentAsync(OperationInput input, PowerStateDeployMonitorProxy monitorProxy, CancellationToken cancellationToken)
        {
            // Target resolution comes first, so invalid machine input fails before any template or
            // scheduler lookup.
            var resolvableEntityResult = await OperationInput.ToResolverGroupInputsAsync(input, cancellationToken).ConfigureAwait(false);
            var template = await GetTemplateAsync(input.TemplateName, cancellationToken).ConfigureAwait(false);

            // With no template name given, this message is formatted with a null or empty name.
            if (template == null)
                throw new ArgumentException(
                    String.Format(CultureInfo.CurrentCulture, Resources.InvalidTemplateName_1, input.TemplateName));

            var schedulerSpecification = await CreateSchedulerSpecificationAsync(cancellationToken).ConfigureAwait(false);
            var deploymentSpecification =
                new PowerStateDeploySpecification(
                    input.Name, 
                    template.PartId, 
                    schedulerSpecification, 
                    CalvavexSchedule.CreateRunImmediate(), 
                    template);

            var receiverLocation = STEnvironment.BuildPowerStateStatusReceiverUri();

            Trace.Information("receiver uri {0}", receiverLocation);

            var command = await 
                PowerStateDeployCommandAdapter.CreatePowerStateDeployCommandAsync(
                    deploymentSpecification, 
                    SourceType.Sql, 
                    resolvableEntityResult,
                    UserRegistryConfigurationSettings.UseGlobalExclusion, 
                    receiverLocation, 
                    cancellationToken)
                .ConfigureAwait(false);

            // Each queued command gets a fresh id. The monitor is created with the same id as the
            // enqueued command.
            var commandId = Guid.NewGuid();
            var environmentSettings = await STEnvironment.LoadEnvironmentSettingsAsync(CancellationToken.None).ConfigureAwait(false);
            // Creating the monitor opens its status listener, so it is ready at the receiver URI
            // before the command is enqueued and no early status is missed.
            var monitor = await 
                PowerStateDeployMonitor.CreateAsync(
                    commandId, 
                    receiverLocation, 
                    environmentSettings.PowerShellSettings.ApiTimeout, 
                    monitorProxy.OnProgress)
                .ConfigureAwait(false);

            try
            {
                // Attaching before enqueueing lets the proxy observe progress from the first
                // callback.
                monitorProxy.Attach(monitor);

                // The enqueue is tied to the monitor's cancellation token. Its returned disposable
                // is released immediately because only queuing is awaited here. On success the
                // monitor is left open and attached to the proxy.
                using (await Orchestrator.EnqueueCommandAsync(commandId, PowerStateDeployEngine.EngineId, command, monitor.CancellationToken).ConfigureAwait(false))
                {
                }
            }
            catch (Exception)
            {
                // Cancel runs before Dispose so the monitor stops before its listener is released.
                // The original exception is then rethrown.
                monitor.Cancel();
                monitor.Dispose();

                throw;
            }
        }

        private static async Task QueueWakeOnLanAsync(IEnumerable<string> endpoints, RemotePowerStateMonitorProxy monitorProxy, CancellationToken cancellationToken)
        {
            var ipAddresses = new List<IPAddress>();
            var names = new List<string>();

            foreach (var input in endpoints)
            {
                IPAddress ip;

                // Anything that parses as an IP address is matched by address. Everything else,
                // such as "host01", is matched by name.
                if (IPAddress.TryParse(input, out ip))
                    ipAddresses.Add(ip);
                else
                    names.Add(input);
            }

            var adapter = UserCertificateManagerAdapter.Create();
            var summaries = 
                await RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>().FindAsync(
                    names,
                    ipAddresses,
                    adapter.GetCurrent(),
                    cancellationToken)
                .ConfigureAwait(false);

            // Fails before any listener is opened or command is built when no endpoint matches a
            // known machine.
            if (summaries == null || summaries.Count == 0) 
                throw new ArgumentException(Resources.NoMachinesFound);

            var receiverLocation = STEnvironment.BuildPowerStateStatusReceiverUri();

            Trace.Information("Receiver URI: {0}", receiverLocation);

            var command = await WakeOnLanCommandAdapter.CreateWakeOnLanCommandAsync(summaries, receiverLocation).ConfigureAwait(false);
            var commandId = Guid.NewGuid();
            var environmentSettings = await STEnvironment.LoadEnvironmentSettingsAsync(CancellationToken.None).ConfigureAwait(false);
            // Unlike the deployment monitor, this monitor is given the resolved machine summaries
            // along with the timeout and progress callback.
            var monitor = await 
                RemotePowerStateMonitor.CreateAsync(
                    commandId, 
                    receiverLocation, 
                    summaries, 
                    environmentSettings.PowerShellSettings.ApiTimeout,
                    monitorProxy.OnProgress)
                .ConfigureAwait(false);

            try
            {
                monitorProxy.Attach(monitor);

                using (await Orchestrator.EnqueueCommandAsync(commandId, WakeOnLanEngine.EngineId, command, monitor.CancellationToken).ConfigureAwait(false))
                {
                }
            }
            catch (Exception)
            {
                monitor.Cancel();
                monitor.Dispose();

                throw;
            }
        }
    }

    /// <summary>
    /// WCF hosts a single instance with multiple concurrency, so one monitor receives every status
    /// call for its command, possibly on several threads at once. The progress callback must
    /// tolerate concurrent invocation.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Protect/Power", ConcurrencyMode = ConcurrencyMode.Multiple, InstanceContextMode = InstanceContextMode.Single)]
    public sealed class PowerStateDeployMonitor : StatusListenerOperationMonitor, IPowerStateDeployStatus
    {
        private readonly Action<PowerStateDeployEventArgs> _onProgress;

        /// <summary>
        /// Private, so instances come only from `CreateAsync` with the status listener already
        /// open.
        /// </summary>
        private PowerStateDeployMonitor(Guid commandId, Uri receiverUri, TimeSpan operationTimeout, Action<PowerStateDeployEventArgs> onProgress)
            :
                base(commandId, operationTimeout, receiverUri)
        {
            _onProgress = onProgress;
        }

        public void OnComplete(Guid contextId)
        {
            // The context id is ignored; completion is signalled on the base monitor.
            OnComplete();
        }

        public void OnResolutionComplete(Guid contextId)
        {
            // Resolution completion counts as activity and keeps the operation from timing out,
            // but it is not forwarded as progress.
            ResetActivityTimeout();
        }

        public void OnStatus(PowerStateDeployMessage data)
        {
            // A null message is rejected before the timeout is reset or progress is reported.
            Argument.NotNull(data, "data");

            ResetActivityTimeout();
            _onProgress(new PowerStateDeployEventArgs(data));
        }

        internal static async Task<PowerStateDeployMonitor> CreateAsync(Guid comandId, Uri receiverUri, TimeSpan operationTimeout, Action<PowerStateDeployEventArgs> onProgress)
        {
            var monitor = new PowerStateDeployMonitor(comandId, receiverUri, operationTimeout, onProgress);

            try
            {
                // If opening the listener fails, the monitor is disposed before rethrowing, so a
                // half-opened monitor never reaches the caller.
                await monitor.OpenStatusListenerAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                monitor.Dispose();
                throw;
            }

            return monitor;
        }
    }
}
