/*
 * Runs one agent push-deployment operation and tracks its progress for API callers. Start launches
 * a background task that, under a run-as identity, resolves the target machines from the input,
 * builds deployment contexts and queues one deploy job per context on a dispatcher capped at 16
 * concurrent jobs. Progress comes back through the Report overloads: deployment events move each
 * machine's AgentStatus through its states, and after a successful push the machine is handed to
 * an AgentStatusMonitor whose reports settle the final install result. One lock guards the
 * per-machine status dictionaries, and the overall OperationStatus is rebuilt as a new object on
 * each change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Http;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Protect.Agent;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.Agent;
using MELRERO.Services.Interfaces.Console.Deployment;

// ReSharper disable AsyncConverter.AsyncAwaitMayBeElidedHighlighting

namespace MELRERO.Services.Api.Protect.Agent
{
    using AgentInstallStatus = MELRERO.Services.Api.Protect.Models.Agent.AgentInstallStatus;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Serves three roles: an IOperation that the API polls and cancels, an IDeploymentProgress
    /// sink for per-machine deployment events, and an IProgress sink for batches of monitored
    /// install statuses from its own AgentStatusMonitor.
    /// </summary>
    internal sealed class AgentDeploymentManager : IOperation, IDeploymentProgress, IProgress<IReadOnlyCollection<MonitoredAgentInstallStatus>>
    {
        /// <summary>
        /// Static, so every manager shares one adapter; StartDeploymentAsync uses it to get the
        /// CredentialUser for the run-as identity.
        /// </summary>
        private static readonly IUserCertificateManagerAdapter _userCertificateManager = UserCertificateManagerAdapter.Create();
        /// <summary>
        /// Holds every machine registered through AddAgentOperationStatus, keyed by AgentStatus.Id.
        /// The same Guid is looked up as a context's MachineId, as its install activation key and
        /// as the monitor's install package cookie.
        /// </summary>
        private readonly Dictionary<Guid, AgentStatus> _agentOperationStatus;
        /// <summary>
        /// Temporary .cer file holding the exported chain root certificate; its path is passed into
        /// every deployment context.
        /// </summary>
        private readonly TemporaryFile _chainRootCertFile;

        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        private readonly CancellationTokenSource _cts;
        private readonly object _lock = new object();
        private readonly Guid _id;
        /// <summary>
        /// Temporary shell script written by ProtectCatalog; its path is passed into every
        /// deployment context alongside the certificate path.
        /// </summary>
        private readonly TemporaryFile _linuxConfigurationCheckerFile;
        private readonly BoundedTaskDispatcher _taskDispatcher;
        private readonly WindowsIdentity _windowsIdentity;
        /// <summary>
        /// Created in QueueAgentDeploymentAsync and disposed and cleared either by its
        /// OnDeploymentComplete callback or by Dispose, both under _lock.
        /// </summary>
        private DeploymentRequest _activeDeploymentRequest;
        private Task _agentDeploymentTask;
        /// <summary>
        /// Set by CancelAsync or when the last pending install request reaches a final state; once
        /// true, PercentComplete returns 100.
        /// </summary>
        private bool _deploymentComplete;
        private OperationStatus _knownOperationStatus;
        private DateTime _latestStatusTime;
        /// <summary>
        /// Subset of _agentOperationStatus still waiting for a final result. It stays null until
        /// QueueAgentDeploymentAsync finds at least one context.
        /// </summary>
        private Dictionary<Guid, AgentStatus> _remainingInstallRequests;
        private AgentStatusMonitor _statusMonitor;
        /// <summary>
        /// Passed to BoundedTaskDispatcher as the limit on deploy jobs that run at once.
        /// </summary>
        private const int MaxAgentDeploymentThreads = 16;

        /// <summary>
        /// Builds all per-operation resources up front, so the certificate file and script exist
        /// before any context that refers to them is created.
        /// </summary>
        internal AgentDeploymentManager(WindowsIdentity windowsIdentity)
        {
            _id = Guid.NewGuid();
            _cts = new CancellationTokenSource();
            _chainRootCertFile = new TemporaryFile("cer");
            // The identity is cloned so this manager owns a copy that it can dispose in Dispose
            // without affecting the caller's instance.
            _windowsIdentity = (WindowsIdentity)windowsIdentity.Clone();

            _agentOperationStatus = new Dictionary<Guid, AgentStatus>();
            _taskDispatcher = new BoundedTaskDispatcher(MaxAgentDeploymentThreads, _cts.Token);

            using (var certificate = ConsoleCertificateManager.FindChainRoot())
            {
                // X509ContentType.Cert exports only the public certificate in DER form, so no
                // private key is written to the temporary file.
                File.WriteAllBytes(_chainRootCertFile.FilePath, certificate.Export(X509ContentType.Cert));
            }

            _linuxConfigurationCheckerFile = new TemporaryFile("sh");
            ProtectCatalog.WriteLinuxConfigurationCheckerScript(_linuxConfigurationCheckerFile.FilePath);

            var now = DateTime.UtcNow;
            // Created and last-update times both start at now; the state starts as Running until
            // SetOperationStatus or the empty-context path replaces it.
            _knownOperationStatus = new OperationStatus(Operation.AgentDeployment, now, now, OperationState.Running);

            // The monitor gets this object as its progress sink, a ten-second TimeSpan and the
            // environment's registration and check-in timeouts; machines are added to it later
            // through AddFilter.
            _statusMonitor = new AgentStatusMonitor(this, TimeSpan.FromSeconds(10), STEnvironment.AgentRegistrationTimeout, STEnvironment.AgentCheckInTimeout);
        }

        internal Guid Id => _id;

        public void Dispose()
        {
            // The request is released under _lock because OnDeploymentComplete disposes and clears
            // the same field from a deployment callback.
            lock (_lock)
            {
                if (_activeDeploymentRequest != null)
                {
                    _activeDeploymentRequest.Dispose();
                    _activeDeploymentRequest = null;
                }
            }

            DisposeStatusMonitor();
            _chainRootCertFile.Dispose();
            _linuxConfigurationCheckerFile.Dispose();
            _cts.Dispose();
            _agentDeploymentTask?.Dispose();
            _windowsIdentity.Dispose();
        }

        /// <summary>
        /// Marks the operation complete and Canceled before signalling the token. Because
        /// SetOperationStatus keeps Canceled, the Canceled or Failed results set later by the
        /// background task cannot overwrite it.
        /// </summary>
        public Task CancelAsync(ApiController controller, Guid? runAsCredentialId, CancellationToken cancellationToken)
        {
            _deploymentComplete = true;
            SetOperationStatus(OperationState.Canceled);
            _cts?.Cancel();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds a fresh status snapshot under _lock. Example: Succeeded with a controller gives a
        /// link to route v1.0_AgentsDeployment_Id for this Id; a Running operation or a null
        /// controller gives no link.
        /// </summary>
        public Task<OperationStatus> ToOperationStatusAsync(ApiController controller, CancellationToken cancellationToken)
        {
            lock (_lock)
            {
                return Task.FromResult(new OperationStatus(_knownOperationStatus.Operation,
                    _knownOperationStatus.Created,
                    _latestStatusTime,
                    _knownOperationStatus.Status,
                    PercentComplete(),
                    _knownOperationStatus.Status != OperationState.Running && controller != null
                        ? new Uri(controller.Url.Link("v1.0_AgentsDeployment_Id", new { id = _id }))
                        : null));
            }
        }

        /// <summary>
        /// File-level deployment progress is not tracked by this manager.
        /// </summary>
        public void Report(DeploymentFileStatus value) { }

        /// <summary>
        /// Converts deployment events into machine states. For example, UploadComplete marks the
        /// machine as Install, and the three failure events all take the failure path with the
        /// reported error.
        /// </summary>
        public void Report(DeploymentStatus value)
        {
            Argument.NotNull(value, nameof(value));
            // Written outside _lock; this time becomes the last-updated value in later status
            // snapshots.
            _latestStatusTime = DateTime.UtcNow;

            switch (value.EventId)
            {
                // Preparation being done means the machine enters the Delay state before its
                // upload starts.
                case DeploymentStatusId.PreparationComplete:
                    OnStateUpdate(MachineDeploymentState.Delay, value.DeploymentContext);
                    break;

                case DeploymentStatusId.UploadStarted:
                    OnStateUpdate(MachineDeploymentState.Upload, value.DeploymentContext);
                    break;

                case DeploymentStatusId.UploadComplete:
                    OnStateUpdate(MachineDeploymentState.Install, value.DeploymentContext);
                    break;

                case DeploymentStatusId.DeployComplete:
                    OnStateUpdate(MachineDeploymentState.Installed, value.DeploymentContext);
                    break;

                // A finished push is not yet a successful install; OnMachineDeploymentSuccess
                // queues the machine to wait for agent registration.
                case DeploymentStatusId.DeploymentCompleted:
                    OnMachineDeploymentSuccess(value.DeploymentContext);
                    break;

                // Failure Cases
                case DeploymentStatusId.PreparationFailed:
                case DeploymentStatusId.UploadFailed:
                case DeploymentStatusId.DeploymentFailed:
                    OnMachineDeploymentFailed(value.DeploymentContext, value.Error);
                    break;
            }
        }

        /// <summary>
        /// Applies a batch of monitored results to the pending requests under _lock. An unknown
        /// cookie ends the whole call, so later entries in the batch and the completion check below
        /// are not processed.
        /// </summary>
        public void Report(IReadOnlyCollection<MonitoredAgentInstallStatus> value)
        {
            Argument.NotNull(value, nameof(value));

            lock (_lock)
            {
                foreach (var installStatus in value)
                {
                    if (!_remainingInstallRequests.TryGetValue(installStatus.InstallPackageCookie, out AgentStatus status))
                    {
                        Trace.Out().Error("{0} not found", installStatus.InstallPackageCookie);
                        return;
                    }

                    if (installStatus.HasFailed)
                    {
                        _remainingInstallRequests[installStatus.InstallPackageCookie].SetOperationStatus(AgentStatus.ToAgentInstallStatus(installStatus),
                            new OperationError(installStatus.DetailedErrorMessage));
                    }
                    else
                    {
                        _remainingInstallRequests[installStatus.InstallPackageCookie].SetOperationStatus(AgentStatus.ToAgentInstallStatus(installStatus),
                            installStatus.HasFailed ? new OperationError(installStatus.DetailedErrorMessage) : null);
                    }

                    // remove when we know it's done
                    if (installStatus.HasFailed || installStatus.HasSucceeded)
                    {
                        _remainingInstallRequests.Remove(installStatus.InstallPackageCookie);
                    }

                    // Mark deployment complete when we know it's no longer needed.
                    if (_remainingInstallRequests.Count == 0)
                    {
                        _deploymentComplete = true;
                    }
                }
            }

            // Only when every request has finished: a single machine not in Succeeded makes the
            // whole operation Failed. Example: three machines, two Succeeded and one Failed, gives
            // Failed.
            if (_deploymentComplete)
            {
                OperationState operationState = OperationState.Succeeded;

                if (_agentOperationStatus.Values.Any(item => item.Status != AgentInstallStatus.Succeeded))
                {
                    operationState = OperationState.Failed;
                }

                SetOperationStatus(operationState);
            }
        }

        /// <summary>
        /// Dictionary.Add throws if a status with the same Id is already registered.
        /// </summary>
        internal void AddAgentOperationStatus(AgentStatus operationStatus)
        {
            _agentOperationStatus.Add(operationStatus.Id, operationStatus);
        }

        /// <summary>
        /// Runs the deployment on the thread pool so the caller returns at once. Failures are
        /// recorded in the operation status by StartDeploymentAsync rather than surfaced through
        /// this call.
        /// </summary>
        internal void Start(AgentInput agentInput, bool isLocal)
        {
            _agentDeploymentTask = Task.Run(() => StartDeploymentAsync(agentInput, isLocal));
        }

        /// <summary>
        /// Combines the overall snapshot with a copy of every machine's status into the API model.
        /// </summary>
        internal async Task<AgentDeploymentStatus> ToAgentDeploymentOperationStatusAsync(ApiController controller, CancellationToken cancellationToken)
        {
            OperationStatus operationStatus = await ToOperationStatusAsync(controller, cancellationToken).ConfigureAwait(false);
            return AgentDeploymentStatus.ToModel(controller, _id, operationStatus, _agentOperationStatus.Values.ToArray());
        }

        /// <summary>
        /// Ids not registered through AddAgentOperationStatus are ignored.
        /// </summary>
        internal void UpdateAgentOperationStatus(Guid id, AgentInstallStatus agentInstallStatus)
        {
            lock (_lock)
            {
                if (_agentOperationStatus.TryGetValue(id, out AgentStatus status))
                {
                    status.UpdateMachine(agentInstallStatus);
                }
            }
        }

        private void DisposeStatusMonitor()
        {
            if (_statusMonitor != null)
            {
                _statusMonitor.Dispose();
                _statusMonitor = null;
            }

            Trace.Out().Verbose("Disposed");
        }

        /// <summary>
        /// Moves a pushed machine to WaitingRegistration and hands it to the monitor. The status
        /// check means a machine already at or past that state is not written to the database again
        /// or added to the monitor twice.
        /// </summary>
        private void MarkDeploymentSucceeded(Guid installPackageCookie, string machineName)
        {
            // OnMachineDeploymentSuccess calls this while holding _lock; Monitor locks are
            // reentrant, so taking it again on the same thread does not block.
            lock (_lock)
            {
                if (!_remainingInstallRequests.TryGetValue(installPackageCookie, out var status))
                {
                    return;
                }

                if (status.Status < AgentInstallStatus.WaitingRegistration)
                {
                    _remainingInstallRequests[installPackageCookie].SetOperationStatus(AgentInstallStatus.WaitingRegistration);

                    try
                    {
                        // Records in the database that the install finished and is waiting for the
                        // agent to make contact, committed in its own transaction.
                        using (var transaction = TransactionFactory.CreateCommittableTransaction())
                        using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
                        {
                            connection.Open(transaction);

                            var installRepository = RepositoryFactory.Current.CreateInstance<IAgentPushInstallRepository>(connection);
                            installRepository.SetState(installPackageCookie, AgentInstallState.CompleteRequestingContact);

                            transaction.Commit();
                        }
                    }
                    catch (DbAccessLayerException exception)
                    {
                        Trace.Out().Error(exception, "Failure to set agent deploy status to complete awaiting contact for machine '{0}'.", machineName);
                    }
                    catch (TransactionException exception)
                    {
                        Trace.Out().Error(exception, "Failed to set the agent deployment to complete awaiting contact for machine '{0}'.", machineName);
                    }

                    // Runs even when the database update failed and was logged, so the machine is
                    // still watched for registration.
                    _statusMonitor.AddFilter(installPackageCookie, machineName);
                }
            }
        }

        /// <summary>
        /// Callback from DeploymentRequest once every machine is marked complete. If installs are
        /// still waiting for registration the state stays Running, and the monitor's Report decides
        /// the final result later.
        /// </summary>
        private void OnDeploymentComplete(Guid deploymentId)
        {
            lock (_lock)
            {
                _activeDeploymentRequest.Dispose();
                _activeDeploymentRequest = null;
            }

            OperationState operationState = OperationState.Running;

            lock (_lock)
            {
                // A null pending set counts as not finished, so the operation is left Running.
                if (_remainingInstallRequests != null && _remainingInstallRequests.Count == 0)
                {
                    operationState = _agentOperationStatus.Values.Any(item => item.Status != AgentInstallStatus.Succeeded)
                        ? OperationState.Failed
                        : OperationState.Succeeded;
                }
            }

            SetOperationStatus(operationState);

            Trace.Out().Verbose("Marked deployment '{0}' complete.", deploymentId);
        }

        /// <summary>
        /// Removes the machine from the pending set before updating it, so the monitor's completion
        /// count does not wait on a machine that will never register.
        /// </summary>
        private void OnMachineDeploymentFailed(DeploymentContext deploymentData, Exception error)
        {
            Trace.Out().Verbose("Attempting to update machine {0} status Failed", deploymentData.ApplicationData.SelectValue<string>("MachineName"));

            Guid machineId = deploymentData.ApplicationData.SelectValue<Guid>("MachineId");
            lock (_lock)
            {
                _remainingInstallRequests.Remove(machineId);
            }

            lock (_lock)
            {
                if (_agentOperationStatus.TryGetValue(machineId, out var status))
                {
                    status.UpdateMachine(MachineDeploymentState.Failed, error);
                    // Tells the active request this machine is finished; this can lead to the
                    // OnDeploymentComplete callback.
                    _activeDeploymentRequest?.MarkMachineComplete(machineId);
                    return;
                }
            }

            Trace.Out().Verbose("Unknown machine {0}", deploymentData.ApplicationData.SelectValue<string>("MachineName"));
        }

        /// <summary>
        /// Only machines registered in _agentOperationStatus move on to registration monitoring;
        /// anything else is only logged.
        /// </summary>
        private void OnMachineDeploymentSuccess(DeploymentContext deploymentData)
        {
            Trace.Out().Verbose("Attempting to update machine {0} status Success", deploymentData.ApplicationData.SelectValue<string>("MachineName"));

            lock (_lock)
            {
                Guid machineId = deploymentData.ApplicationData.SelectValue<Guid>("MachineId");
                if (_agentOperationStatus.TryGetValue(machineId, out var status))
                {
                    MarkDeploymentSucceeded(machineId, deploymentData.ApplicationData.SelectValue<string>("MachineName"));
                    _activeDeploymentRequest?.MarkMachineComplete(machineId);
                    return;
                }
            }

            Trace.Out().Verbose("Unknown machine {0}", deploymentData.ApplicationData.SelectValue<string>("MachineName"));
        }

        /// <summary>
        /// Applies an intermediate state such as Upload or Install to a registered machine; unknown
        /// machines are only logged.
        /// </summary>
        private void OnStateUpdate(MachineDeploymentState state, DeploymentContext deploymentData)
        {
            Trace.Out().Verbose("Attempting to update machine {0} status {1}", deploymentData.ApplicationData.SelectValue<string>("MachineName"), state);

            lock (_lock)
            {
                if (_agentOperationStatus.TryGetValue(deploymentData.ApplicationData.SelectValue<Guid>("MachineId"), out var status))
                {
                    status.UpdateMachine(state);
                    return;
                }
            }

            Trace.Out().Verbose("Unknown machine {0}", deploymentData.ApplicationData.SelectValue<string>("MachineName"));
        }

        /// <summary>
        /// Integer average of the per-machine percentages. Example: 100, 50 and 0 give 150 / 3 =
        /// 50. A null entry adds nothing to Sum but still counts in the divisor, so 100 and null
        /// give 50.
        /// </summary>
        private int? PercentComplete()
        {
            if (_deploymentComplete)
            {
                return 100;
            }

            int? percentComplete = 0;
            if (_agentOperationStatus.Count > 0)
            {
                percentComplete = _agentOperationStatus.Values.Select(item => item.PercentComplete).Sum() / _agentOperationStatus.Count;
            }

            return percentComplete;
        }

        /// <summary>
        /// Only requests flagged IsUnique become deployment contexts. The returned task completes
        /// once jobs are queued, not when they finish.
        /// </summary>
        private Task QueueAgentDeploymentAsync(IReadOnlyList<AgentDeployRequest> agentRequests, CancellationToken cancellationToken)
        {
            try
            {
                AgentDeploymentData[] deploymentData = agentRequests.Where(i => i.IsUnique)
                                                                    .Select(item => item.Configuration)
                                                                    .ToArray();
                AgentDeploymentContext[] contexts = AgentDeploymentContextAdapter.ToAgentDeploymentContext(_id, deploymentData,
                    _chainRootCertFile.FilePath, _linuxConfigurationCheckerFile.FilePath);

                // The request is created even when there are no contexts, so Dispose still has an
                // object to release.
                _activeDeploymentRequest = new DeploymentRequest(_id, contexts.Select(agentDeployContext => agentDeployContext.InstallActivationKey).ToArray(), OnDeploymentComplete);

                // Zero contexts means nothing can be deployed, so the operation becomes Failed
                // directly, bypassing SetOperationStatus and its Canceled check.
                if (contexts.Length == 0)
                {
                    DateTime now = DateTime.UtcNow;
                    _knownOperationStatus = new OperationStatus(Operation.AgentDeployment, now, now, OperationState.Failed);
                    return Task.CompletedTask;
                }

                HashSet<Guid> remainingDeploymentContextIds = contexts.Select(i => i.InstallActivationKey).ToHashSet();

                // The pending set contains only statuses whose Id matches a context's install
                // activation key. Registered machines without a context are not waited on.
                _remainingInstallRequests = _agentOperationStatus.Values.Where(a =>
                                                                                {
                                                                                    return remainingDeploymentContextIds.Contains(a.Id);
                                                                                })
                                                                 .ToDictionary(item => item.Id);

                foreach (AgentDeploymentContext agentDeployContext in contexts)
                {
                    // Each job reports back through this object's Report overloads and stops when
                    // the shared token is cancelled.
                    _taskDispatcher.Add(() => AgentDeployment.DeployAgentAsync(agentDeployContext, this, cancellationToken));
                }

                return Task.CompletedTask;
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Replaces the snapshot while keeping Canceled. Example: if the status is Canceled and
        /// Succeeded is requested, it stays Canceled; if the status is Running, it becomes
        /// Succeeded.
        /// </summary>
        private void SetOperationStatus(OperationState operationState)
        {
            _latestStatusTime = DateTime.UtcNow;

            _knownOperationStatus = new OperationStatus(
                _knownOperationStatus.Operation,
                _knownOperationStatus.Created,
                _latestStatusTime,
                _knownOperationStatus.Status == OperationState.Canceled
                    ? OperationState.Canceled
                    : operationState,
                _knownOperationStatus.PercentComplete,
                _knownOperationStatus.ResourceLocation);
        }

        /// <summary>
        /// Same rules as the state overload, but the result is Failed with the exception message
        /// attached as the error, unless the operation is already Canceled.
        /// </summary>
        private void SetOperationStatus(Exception ex)
        {
            _latestStatusTime = DateTime.UtcNow;

            _knownOperationStatus = new OperationStatus(
                _knownOperationStatus.Operation,
                _knownOperationStatus.Created,
                _latestStatusTime,
                _knownOperationStatus.Status == OperationState.Canceled
                    ? OperationState.Canceled
                    : OperationState.Failed,
                _knownOperationStatus.PercentComplete,
                _knownOperationStatus.ResourceLocation,
                new OperationError(ex.Message));
        }

        /// <summary>
        /// After cancellation, only machines still in Starting become Canceled; machines that got
        /// further keep their last state.
        /// </summary>
        private void SetStartingJobsToCanceled()
        {
            // Mark all jobs that were starting as canceled
            lock (_lock)
            {
                foreach (var status in _agentOperationStatus.Values.Where(s => s.Status == AgentInstallStatus.Starting))
                {
                    status.SetOperationStatus(AgentInstallStatus.Canceled);
                }
            }
        }

        /// <summary>
        /// Runs the whole pipeline under the cloned identity. Cancellation becomes Canceled, and
        /// other non-critical exceptions become Failed with their message; exceptions that
        /// IsCritical reports as critical are left to fault the task.
        /// </summary>
        private async Task StartDeploymentAsync(AgentInput agentInput, bool isLocal)
        {
            try
            {
                using (var context = RunAsContext.Create(_windowsIdentity, isLocal, null))
                {
                    await StartDeploymentInternalAsync(agentInput, _userCertificateManager.GetFor(context.RunAsIdentity), context.RunAsIdentity, _cts.Token)
                        .ConfigureAwait(false);
                }
            }
            catch (OperationCanceledException)
            {
                SetOperationStatus(OperationState.Canceled);
                SetStartingJobsToCanceled();
            }
            catch (Exception ex) when (!ex.IsCritical())
            {
                SetOperationStatus(ex);
                Trace.Out().Error(ex);
            }
        }

        /// <summary>
        /// Resolves the discovery input into targets, turns them into per-machine deploy requests
        /// using the policy and assigned group, then queues those requests for deployment.
        /// </summary>
        private async Task StartDeploymentInternalAsync(AgentInput agentInput, CredentialUser credentialUser, WindowsIdentity identity, CancellationToken cancellationToken)
        {
            // Resolve the entities that will be installed with agents
            DiscoveryFilterResult discoveryResult = await ScanInputResolver.ToResolverGroupInputsAsync(_connectionString, agentInput, credentialUser, identity, cancellationToken)
                                                                           .ConfigureAwait(false);

            IReadOnlyList<AgentDeployRequest> agentRequests = await AgentDeploymentResolver.ResolveAsync(_connectionString, discoveryResult,
                                                                  agentInput.PolicyId, agentInput.AssignedGroup, this, _cts.Token)
                                                              .ConfigureAwait(false);

            await QueueAgentDeploymentAsync(agentRequests, _cts.Token).ConfigureAwait(false);
        }
    }
}
