/*
 * Hosts the console-facing agent deployment endpoint. A client queues a batch of target machines
 * under a deployment id, subscribes a callback channel to that id, and then receives per-machine
 * state changes and a final completion notice. Queued requests are split by operating system.
 * Linux ones are reported as failed when the Linux checker script cannot be written, and the rest
 * become deployment contexts run on a task dispatcher. Each context reports back through Report,
 * which turns status events into callback messages and, for terminal events, removes the machine
 * from the per-deployment DeploymentRequest. A DeploymentRequest fires completion when its pending
 * set empties or its timer lapses, after which the request and all subscriptions for the id are
 * dropped.
 */
namespace MELRERO.Services.Deployment
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.Configuration;
    using MELRERO.BusinessObjects.FileDownload;
    using MELRERO.Core;
    using MELRERO.Core.Diagnostics;
    using MELRERO.Core.Security;
    using MELRERO.Core.Threading.Tasks;
    using MELRERO.Data.CatalogData;
    using MELRERO.Deployment;
    using MELRERO.Deployment.Distribution;
    using MELRERO.Deployment.Protect.Agent;
    using MELRERO.Engines;
    using MELRERO.Services.Interfaces.Console;
    using MELRERO.Services.Interfaces.Console.Deployment;
    using MELRERO.Services.Deployment.Properties;
    using MELRERO.CA;

    /// <summary>
    /// Supports agent deployment initiated by the administrative console application.
    /// </summary>
    [ServiceBehavior(Namespace = "http://schemas.calvavex.com/Services/Protect/Deployment", InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class DeploymentService : IMachineDeployment, IDisposable, IDeploymentProgress
    {
        /// <summary>
        /// Passed as the limit to the task dispatcher below; every queued machine becomes one work
        /// item on it.
        /// </summary>
        private const int MaxAgentDeploymentThreads = 16;

        /// <summary>
        /// Static, so it is shared by every session's service instance; it maps a deployment id to
        /// each callback channel subscribed to it, and one id can have several subscribers.
        /// </summary>
        private static readonly EditableLookup<Guid, IDeploymentStatus> _deploymentUpdateMap =
            new EditableLookup<Guid, IDeploymentStatus>();

        /// <summary>
        /// Holds the chain root certificate exported in the constructor; its path goes into every
        /// deployment context this instance builds.
        /// </summary>
        private readonly TemporaryFile _chainRootCertFile;
        /// <summary>
        /// Taken around every use of _activeRequests and of the Linux checker file fields.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Taken around every read or write of _deploymentUpdateMap.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Built with CancellationToken.None, so nothing passed here cancels queued deployments.
        /// </summary>
        private readonly BoundedTaskDispatcher _taskDispatcher =
            new BoundedTaskDispatcher(MaxAgentDeploymentThreads, CancellationToken.None);

        /// <summary>
        /// Pending deployments of this instance, keyed by deployment id; Dispose sets it to null,
        /// after which MarkMachineComplete ignores late reports.
        /// </summary>
        private Dictionary<Guid, DeploymentRequest> _activeRequests;
        private TemporaryFile _linuxConfigurationCheckerFile;
        /// <summary>
        /// Becomes true only after a successful write, so a batch that found the catalog missing or
        /// corrupt leaves the next Linux batch to try again.
        /// </summary>
        private bool _linuxConfigurationCheckerWritten;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentService"/> class.
        /// </summary>
        public DeploymentService()
        {
            _activeRequests = new Dictionary<Guid, DeploymentRequest>();
            _chainRootCertFile = new TemporaryFile("cer");
            // The certificate is exported as DER bytes (X509ContentType.Cert) and disposed once
            // those bytes are on disk.
            using (var rootCertificate = ConsoleCertificateManager.FindChainRoot())
            {
                File.WriteAllBytes(_chainRootCertFile.FilePath, rootCertificate.Export(X509ContentType.Cert));
            }
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        public void Dispose()
        {
            // Each pending request is disposed, which disposes its timeout timer, and the map is
            // then dropped.
            lock (_lock)
            {
                if (_activeRequests != null)
                {
                    foreach (var workItem in _activeRequests.Values)
                    {
                        workItem.Dispose();
                    }

                    _activeRequests.Clear();
                    _activeRequests = null;
                }
            }

            // The temporary files are disposed outside the lock; the checker file exists only if
            // QueueAgentDeploymentAsync has run at least once.
            _chainRootCertFile.Dispose();

            if (_linuxConfigurationCheckerFile != null)
            {
                _linuxConfigurationCheckerFile.Dispose();
            }
        }

        /// <summary>
        /// Initiates agent deployment.
        /// </summary>
        public Task QueueAgentDeploymentAsync(AgentDeploymentData[] agentRequests, Guid deployId)
        {
            // Validation, the platform split and dispatch all finish before an already completed
            // task is returned; the deployments themselves run later on the dispatcher and report
            // through Report.
            try
            {
                Argument.NotNullOrEmpty(agentRequests, "agentRequests");
                Argument.NotEmpty(deployId, "deployId");

                (var linuxDeployRequests, var windowsDeployRequests) = SegmentByPlatform(agentRequests);
                var hasLinuxRequests = linuxDeployRequests.Count > 0;
                var deployRequests = agentRequests;
                // Stays true when the batch has no Linux requests or an earlier call already wrote
                // the script, so the whole batch is deployed; it turns false only when this call
                // fails to produce the script.
                var linuxConfigurationCheckerScriptExists = true;

                lock (_lock)
                {
                    // The checker file is created on the first call to this instance and written
                    // by the first call that has Linux requests; later calls reuse it.
                    if (_linuxConfigurationCheckerFile == null)
                    {
                        _linuxConfigurationCheckerFile = new TemporaryFile("sh");
                    }

                    if (hasLinuxRequests && !_linuxConfigurationCheckerWritten)
                    {
                        if (File.Exists(ProtectCatalog.LinuxScriptsCatalogPath))
                        {
                            try
                            {
                                ProtectCatalog.WriteLinuxConfigurationCheckerScript(_linuxConfigurationCheckerFile.FilePath);
                                _linuxConfigurationCheckerWritten = true;
                            }
                            catch (InvalidDataException exception)
                            {
                                // A catalog that exists but cannot yield the script is reported
                                // like a missing file, wrapped with the corrupt-file message.
                                linuxConfigurationCheckerScriptExists = false;
                                AbortLinuxDeployments(
                                    linuxDeployRequests,
                                    deployId,
                                    new FileNotFoundException(Resources.CorruptRequiredCoreFile, exception));
                            }
                        }
                        else
                        {
                            // A missing catalog fails every Linux request in this batch.
                            linuxConfigurationCheckerScriptExists = false;
                            AbortLinuxDeployments(
                                linuxDeployRequests,
                                deployId,
                                new FileNotFoundException(
                                    String.Format(CultureInfo.CurrentCulture, Resources.MissingRequiredCoreFile_1, ProtectCatalog.LinuxScriptsCatalogPath)));
                        }
                    }
                }

                // Example: 3 Linux and 2 Windows requests with a missing catalog give 3 failure
                // reports and only the 2 Windows contexts.
                var agentDeploymentRequests = linuxConfigurationCheckerScriptExists ? deployRequests : windowsDeployRequests;
                var deploymentContexts = ToAgentDeploymentContext(
                    deployId,
                    agentDeploymentRequests,
                    _chainRootCertFile.FilePath,
                    _linuxConfigurationCheckerFile.FilePath);
                // Registered before any work item starts, so that a fast machine's completion
                // finds its DeploymentRequest. Each context's InstallActivationKey becomes a
                // pending id, and a repeated deployId adds to the existing request.
                AddActiveDeploymentRequest(deployId, deploymentContexts.Select(agentDeployContext => agentDeployContext.InstallActivationKey));
                foreach (var agentDeployContext in deploymentContexts)
                {
                    _taskDispatcher.Add(() =>
                        AgentDeployment.DeployAgentAsync(agentDeployContext, this, CancellationToken.None));
                }

                return Task.CompletedTask;
            }
            catch (Exception exception)
            {
                // Any failure is logged and then rethrown, so it also reaches the client.
                Trace.Out().Error(exception);
                throw;
            }
        }

        /// <summary>
        /// Provides a subscription endpoint for callbacks that return agent deployment status.
        /// </summary>
        /// <param name="deployId">
        /// The exposed agent deployment identifier.
        /// </param>
        /// <remarks>
        /// The administrative console application uses this during agent deployment (not
        /// deploylet activation).
        /// </remarks>
        public void SubscribeToDeployment(Guid deployId)
        {
            try
            {
                Argument.NotEmpty(deployId, "deployId");
                // The stored value is the calling session's callback channel, so the subscription
                // belongs to that client's connection.
                var context = OperationContext.Current.GetCallbackChannel<IDeploymentStatus>();

                lock (_sync)
                {
                    _deploymentUpdateMap.Add(deployId, context);
                }
            }
            catch (Exception exception)
            {
                Trace.Out().Error(exception);
                throw;
            }
        }

        /// <summary>
        /// Provides an unsubscription endpoint for callbacks that return agent deployment status.
        /// </summary>
        /// <param name="deployId">
        /// The exposed agent deployment identifier.
        /// </param>
        /// <remarks>
        /// The administrative console application uses this during agent deployment (not
        /// deploylet activation).
        /// </remarks>
        public void UnsubscribeToDeployment(Guid deployId)
        {
            try
            {
                Argument.NotEmpty(deployId, "deployId");
                var context = OperationContext.Current.GetCallbackChannel<IDeploymentStatus>();

                lock (_sync)
                {
                    // This overload passes the caller's channel, unlike RemoveSubscriptions, which
                    // passes only the id.
                    _deploymentUpdateMap.SafeRemove(deployId, context);
                }
            }
            catch (Exception exception)
            {
                Trace.Out().Error(exception);
                throw;
            }
        }

        /// <summary>
        /// Report progress for a <see cref="DeploymentFileStatus"/>.
        /// </summary>
        /// <param name="value">
        /// The <see cref="DeploymentFileStatus"/> to report.
        /// </param>
        public void Report(DeploymentFileStatus value)
        {
        }

        /// <summary>
        /// Report progress for a <see cref="DeploymentStatus"/>.
        /// </summary>
        /// <param name="value">
        /// The <see cref="DeploymentStatus"/> to report.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="value"/> is null.
        /// </exception>
        public void Report(DeploymentStatus value)
        {
            // Maps each status event to a callback message. AgentDeploySuccess and the failure
            // events also count the machine as done, while the other listed events only report a
            // state.
            Argument.NotNull(value, "value");

            // Event ids not listed below are ignored.
            switch (value.EventId)
            {
                case DeploymentStatusId.FileCopyStarted:
                    OnStateUpdate(MachineDeploymentState.Installing, value.DeploymentContext);
                    break;

                case DeploymentStatusId.FileCopyComplete:
                    OnStateUpdate(MachineDeploymentState.CopyingFiles, value.DeploymentContext);
                    break;

                case DeploymentStatusId.FileCopyFailed:
                    OnStateUpdate(MachineDeploymentState.Starting, value.DeploymentContext);
                    break;

                case DeploymentStatusId.AgentDeployComplete:
                    OnStateUpdate(MachineDeploymentState.CheckingConfiguration, value.DeploymentContext);
                    break;

                case DeploymentStatusId.AgentDeploySuccess:
                    OnMachineDeploymentSuccess(value.DeploymentContext);
                    break;

                // All three failure kinds are reported as Failed, with the error's message and the
                // details.
                case DeploymentStatusId.CredentialFailed:
                case DeploymentStatusId.ConfigurationCheckFailed:
                case DeploymentStatusId.Exception:
                    OnMachineDeploymentFailed(value.DeploymentContext, value.Error, value.ErrorDetails);
                    break;
            }
        }

        /// <summary>
        /// Builds contexts only to carry the deployment id, machine name and machine id into the
        /// failure reports; the checker path is null because the script is unavailable. Each
        /// request goes through Report as an Exception event, so its subscribers see it as Failed.
        /// </summary>
        private void AbortLinuxDeployments(
            IReadOnlyCollection<AgentDeploymentData> linuxRequests,
            Guid deployId,
            Exception ex)
        {
            Trace.Out().Error("Could not find linux scripts at '{0}', halting linux agent deployments", ProtectCatalog.LinuxScriptsCatalogPath);

            var deploymentContexts = ToAgentDeploymentContext(deployId, linuxRequests, _chainRootCertFile.FilePath, null);

            foreach (var deploymentContext in deploymentContexts)
            {
                Report(new DeploymentStatus(deploymentContext.TargetMachine, deploymentContext.DeploymentContext, ex, ex.Message, DeploymentStatusId.Exception));
            }
        }

        /// <summary>
        /// A second batch under the same deployId merges into the existing request and restarts its
        /// timer; a machine id already pending there throws InvalidOperationException.
        /// </summary>
        private void AddActiveDeploymentRequest(Guid deployId, IEnumerable<Guid> machineIds)
        {
            lock (_lock)
            {
                DeploymentRequest workItem;
                if (_activeRequests.TryGetValue(deployId, out workItem))
                {
                    workItem.AddWorkItems(machineIds);
                    return;
                }

                _activeRequests.Add(deployId, new DeploymentRequest(deployId, machineIds, OnDeploymentComplete));
            }
        }

        /// <summary>
        /// Returns without effect after Dispose, or when no request exists for the context's id.
        /// </summary>
        private void MarkMachineComplete(DeploymentContext data)
        {
            lock (_lock)
            {
                if (_activeRequests == null)
                {
                    return;
                }

                DeploymentRequest workItem;

                if (_activeRequests.TryGetValue(data.ContextId, out workItem))
                {
                    // The id removed is read from the context's MachineId application data.
                    workItem.MarkMachineComplete(data.ApplicationData.SelectValue<Guid>("MachineId"));
                }
            }
        }

        /// <summary>
        /// Runs once the last machine finishes or the timeout lapses. The request is removed and
        /// disposed under _lock, subscribers are read under _sync, and the callbacks run with
        /// neither lock held.
        /// </summary>
        private void OnDeploymentComplete(Guid deploymentId)
        {
            DeploymentRequest target;
            IReadOnlyCollection<IDeploymentStatus> subscribers;

            lock (_lock)
            {
                if (_activeRequests.TryGetValue(deploymentId, out target))
                {
                    _activeRequests.Remove(deploymentId);
                    target.Dispose();
                }
            }

            lock (_sync)
            {
                _deploymentUpdateMap.TryGetValue(deploymentId, out subscribers);
            }

            if (subscribers == null)
            {
                Trace.Out().Warning("No IDeploymentStatus subscribers for deployment '{0}'.", deploymentId);
            }
            else
            {
                // A CommunicationException from one subscriber is logged and the loop goes on, so
                // a dropped client does not stop notices to the rest.
                foreach (var subscriber in subscribers)
                {
                    try
                    {
                        subscriber.DeploymentComplete(deploymentId);
                    }
                    catch (CommunicationException exception)
                    {
                        Trace.Out().Error(exception);
                    }
                }
            }

            // Every subscription for the id is dropped after the final notice, so later updates
            // for it find no subscribers and only log a warning.
            RemoveSubscriptions(deploymentId);
            Trace.Out().Verbose("Marked deployment '{0}' complete.", deploymentId);
        }

        /// <summary>
        /// Reads the subscribers under _sync and calls them after releasing it; a deployment with
        /// no subscribers only logs a warning.
        /// </summary>
        private void OnDeploymentUpdate(MachineDeploymentStatus data)
        {
            IReadOnlyCollection<IDeploymentStatus> subscribers;

            lock (_sync)
            {
                _deploymentUpdateMap.TryGetValue(data.DeploymentId, out subscribers);
            }

            if (subscribers == null)
            {
                Trace.Out().Warning("No IDeploymentStatus subscribers for deployment '{0}'.", data.DeploymentId);
                return;
            }

            foreach (var subscriber in subscribers)
            {
                try
                {
                    subscriber.DeploymentStatus(data);
                }
                catch (CommunicationException exception)
                {
                    Trace.Out().Error(exception);
                }
            }
        }

        /// <summary>
        /// The Failed update goes to subscribers before the machine is marked complete, so it is
        /// sent ahead of any completion notice that marking triggers.
        /// </summary>
        private void OnMachineDeploymentFailed(DeploymentContext deploymentData, Exception error, string errorDetails)
        {
            var status = new MachineDeploymentStatus(
                deploymentData.ContextId,
                deploymentData.ApplicationData.SelectValue<string>("MachineName"),
                deploymentData.ApplicationData.SelectValue<Guid>("MachineId"),
                MachineDeploymentState.Failed,
                error.Message,
                errorDetails);

            OnDeploymentUpdate(status);
            MarkMachineComplete(deploymentData);
        }

        /// <summary>
        /// Same order as the failure path: the Succeeded update goes out first, then the machine
        /// leaves the pending set.
        /// </summary>
        private void OnMachineDeploymentSuccess(DeploymentContext deploymentData)
        {
            var status = new MachineDeploymentStatus(
                deploymentData.ContextId,
                deploymentData.ApplicationData.SelectValue<string>("MachineName"),
                deploymentData.ApplicationData.SelectValue<Guid>("MachineId"),
                MachineDeploymentState.Succeeded);

            OnDeploymentUpdate(status);
            MarkMachineComplete(deploymentData);
        }

        /// <summary>
        /// Reports a non-terminal state without touching the pending set.
        /// </summary>
        private void OnStateUpdate(MachineDeploymentState state, DeploymentContext deploymentData)
        {
            var status = new MachineDeploymentStatus(
                deploymentData.ContextId,
                deploymentData.ApplicationData.SelectValue<string>("MachineName"),
                deploymentData.ApplicationData.SelectValue<Guid>("MachineId"),
                state);

            OnDeploymentUpdate(status);
        }

        private void RemoveSubscriptions(Guid deployId)
        {
            lock (_sync)
            {
                _deploymentUpdateMap.SafeRemove(deployId);
            }
        }

        private static (IReadOnlyList<AgentDeploymentData> LinuxDeployRequests, IReadOnlyList<AgentDeploymentData> WindowsDeployRequests) SegmentByPlatform(AgentDeploymentData[] agentRequests)
        {
            var linuxDeployRequests = new List<AgentDeploymentData>();
            var windowsDeployRequests = new List<AgentDeploymentData>();

            foreach (var request in agentRequests)
            {
                if (request.Platform.OSType == OSType.Linux)
                {
                    linuxDeployRequests.Add(request);
                }
                else
                {
                    windowsDeployRequests.Add(request);
                }
            }

            return (linuxDeployRequests, windowsDeployRequests);
        }

        /// <summary>
        /// Every context shares the deployment id, the certificate and checker paths and the data
        /// files directory; installerName is null when the catalog returns no installer for the
        /// platform.
        /// </summary>
        private static AgentDeploymentContext[] ToAgentDeploymentContext(
            Guid deploymentId,
            IReadOnlyCollection<AgentDeploymentData> agentDeploymentRequests,
            string chainRootCertificateFilePath,
            string linuxConfigurationCheckerFilePath)
        {
            return
                agentDeploymentRequests
                    .Select(agentRequest =>
                        {
                            var physicalTarget = ToPhysicalTarget(agentRequest);
                            var installerName = ProtectCatalog.GetPlatformAgentInstaller(agentRequest.Platform)?.Name;
                            return new AgentDeploymentContext(
                                deploymentId,
                                physicalTarget,
                                agentRequest.InstallActivationKey,
                                agentRequest.Platform,
                                chainRootCertificateFilePath,
                                linuxConfigurationCheckerFilePath,
                                STEnvironment.DataFilesDirectory,
                                installerName);
                        })
                    .ToArray();
        }

        /// <summary>
        /// The clear-text password array is zeroed once it has been copied into a SecureString. A
        /// null password gives a null credential, even when a user name is set.
        /// </summary>
        private static PhysicalTarget ToPhysicalTarget(AgentDeploymentData agentRequest)
        {
            SecureData secureDataPassword = null;
            if (agentRequest.Password != null)
            {
                using (SecureString secureStringPassword = agentRequest.Password.FromClearTextCharArray())
                {
                    Array.Clear(agentRequest.Password, 0, agentRequest.Password.Length);
                    secureDataPassword = secureStringPassword.ToSecureData();
                }
            }

            var credential = secureDataPassword == null ? null : new Credential(agentRequest.User, secureDataPassword);
            return new PhysicalTarget(agentRequest.NameOrAddress, agentRequest.MachineName, credential);
        }

        /// <summary>
        /// Tracks the machine ids still pending for one deployment id, and calls the completion
        /// delegate once the set empties or the timer lapses.
        /// </summary>
        private sealed class DeploymentRequest : IDisposable
        {
            private readonly Guid _deployId;
            private readonly HashSet<Guid> _machineIds;
            private readonly Action<Guid> _onDeploymentComplete;
            private readonly object _sync = new object();

            /// <summary>
            /// One-shot timer, since its period is InfiniteTimeSpan; Dispose sets it to null.
            /// </summary>
            private Timer _deployTimeout;

            internal DeploymentRequest(Guid deployId, IEnumerable<Guid> machineIds, Action<Guid> onDeploymentComplete)
            {
                _deployId = deployId;
                // The HashSet constructor silently drops duplicate ids in the first batch, whereas
                // AddWorkItems throws on them.
                _machineIds = new HashSet<Guid>(machineIds);
                _onDeploymentComplete = onDeploymentComplete;

                var timeSpan = GetMachineRelativeTimeoutMs();
                _deployTimeout = new Timer(OnDeployTimeoutElapsed, null, timeSpan, Timeout.InfiniteTimeSpan);
            }

            public void Dispose()
            {
                if (_deployTimeout != null)
                {
                    _deployTimeout.Dispose();
                    _deployTimeout = null;
                }
            }

            internal void AddWorkItems(IEnumerable<Guid> machineIds)
            {
                lock (_sync)
                {
                    foreach (var machineId in machineIds)
                    {
                        // Ids added before the duplicate stay in the set when the exception is
                        // thrown.
                        if (!_machineIds.Add(machineId))
                        {
                            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.DuplicateMachineId_1, machineId));
                        }
                    }

                    // The timer restarts from now, with a span computed from the whole pending
                    // set.
                    _deployTimeout.Change(GetMachineRelativeTimeoutMs(), Timeout.InfiniteTimeSpan);
                }
            }

            internal void MarkMachineComplete(Guid machineId)
            {
                lock (_sync)
                {
                    // Removing an id that is not pending changes nothing, but the empty-set check
                    // still runs.
                    _machineIds.Remove(machineId);
                    if (_machineIds.Count == 0)
                    {
                        _deployTimeout.Change(-1, -1);
                        // Completion is queued through BeginInvoke instead of running on this
                        // thread while _sync is held.
                        _onDeploymentComplete.BeginInvoke(_deployId, null, null);
                    }
                }
            }

            private TimeSpan GetMachineRelativeTimeoutMs()
            {
                // Ten minutes plus six seconds per pending machine: 25 machines give 2.5 + 10 =
                // 12.5 minutes, and an empty set gives 10.
                return TimeSpan.FromMinutes((_machineIds.Count / 10f) + 10f);
            }

            /// <summary>
            /// Stops the timer and clears the pending ids under _sync, then calls completion on the
            /// timer's thread after releasing the lock.
            /// </summary>
            private void OnDeployTimeoutElapsed(object state)
            {
                Trace.Out().Warning("The deployment has timed out.");
                lock (_sync)
                {
                    _deployTimeout.Change(-1, -1);
                    _machineIds.Clear();
                }

                _onDeploymentComplete(_deployId);
            }
        }
    }
}
