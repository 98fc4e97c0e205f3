/*
 * Tracks virtual machine deployments in progress, keyed by server and inventory path, rebuilt from
 * persisted state at startup, and limits how many run at once on each host through per-host
 * EsxGate objects. A one-shot timer polls the active deployments, expires or aborts overdue ones,
 * and lets each admitted deployment's state machine run its current step. StartExecutionAsync
 * connects to the virtual server, records the host and converts templates, then parks the
 * deployment waiting for a gate; StartJobAsync admits it and moves it to the snapshot step.
 * Completion or abort removes the deployment, deletes its persisted state, reports to the tracking
 * client, frees its gate slot and starts the oldest deployment waiting on that host. _lock guards
 * both dictionaries.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Net;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Deployment.Tracking;
using MELRERO.Engines;
using MELRERO.Virtual.Vim;
using VMware.Vim;
using Task = System.Threading.Tasks.Task;

#endregion

namespace MELRERO.Services.VirtualDeployment
{
    /// <summary>
    /// A single process-wide instance: the constructor is private, Create builds it and
    /// VirtualDeployment hands it out.
    /// </summary>
    public sealed class VirtualDeploymentManager : IDisposable
    {
        /// <summary>
        /// Grace period past MaxDeploymentMinutes for deployments already past the gate. With
        /// MaxDeploymentMinutes 60 and StartTime 10:00 UTC, such a deployment is overdue after
        /// 11:00 but aborted only after 11:10.
        /// </summary>
        private static readonly TimeSpan AbortTimeout = TimeSpan.FromMinutes(10.0);
        /// <summary>
        /// Milliseconds. Used as the due time of a timer whose period is Infinite, so each tick is
        /// armed again only after the previous check finishes and checks do not overlap.
        /// </summary>
        private const int TimerTimeout = 10000;
        /// <summary>
        /// Replaced on each Create call.
        /// </summary>
        private static VirtualDeploymentManager _virtualDeployment;
        /// <summary>
        /// Keys come from CreateVirtualMachineStateKey and compare case-insensitively, so two paths
        /// differing only in letter case share one entry.
        /// </summary>
        private readonly Dictionary<string, VirtualMachineState> _activeDeployments = new Dictionary<string, VirtualMachineState>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// One gate per host name, created on first use and never removed; host names compare
        /// case-insensitively here.
        /// </summary>
        private readonly Dictionary<string, EsxGate> _esxGates = new Dictionary<string, EsxGate>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Guards _activeDeployments and _esxGates; the code releases it before any await.
        /// </summary>
        private readonly object _lock = new object();
        private readonly ITrackingClient _trackingClient;
        private Timer _checkDeploymentsTimer;

        /// <summary>
        /// The timer starts before the persisted states are loaded, but its first tick is due 10
        /// seconds later.
        /// </summary>
        private VirtualDeploymentManager(ITrackingClient trackingClient)
        {
            _trackingClient = trackingClient;
            _checkDeploymentsTimer = new Timer(OnTimerElapsed, null, TimerTimeout, Timeout.Infinite);

            foreach (KeyValuePair<string, VirtualMachineState> vmStateKvp in VirtualMachineState.RetrievePersisted())
            {
                // The key is rebuilt from the state's own server and path. Dictionary.Add throws
                // if two persisted states produce the same key.
                _activeDeployments.Add(CreateVirtualMachineStateKey(vmStateKvp.Value.VirtualServer, vmStateKvp.Value.VirtualMachineInventoryPath), vmStateKvp.Value);
            }

            // Restored deployments that had already passed their gate take their slots again, so
            // gate counts include work already in flight before new jobs are admitted.
            StartGatedJobsOnStartup();
        }

        /// <summary>
        /// Null until Create has run.
        /// </summary>
        internal static VirtualDeploymentManager VirtualDeployment => _virtualDeployment;

        public static void Create(ITrackingClient trackingClient)
        {
            Argument.NotNull(trackingClient, nameof(trackingClient));

            // Each call builds a new manager and replaces the static instance.
            _virtualDeployment = new VirtualDeploymentManager(trackingClient);
        }

        /// <summary>
        /// Only the timer is released; the active deployments and gates stay as they are.
        /// </summary>
        public void Dispose()
        {
            // Stop the check deployments timer 
            if (_checkDeploymentsTimer != null)
            {
                _checkDeploymentsTimer.Dispose();
                _checkDeploymentsTimer = null;
            }
        }

        /// <summary>
        /// Connects on port 443 with the state's thumbprint and credential, finds the VM by
        /// inventory path, takes the snapshots named in SnapshotNames and prunes them by count and
        /// then by age. Non-critical failures are logged and swallowed, so the caller never sees
        /// them.
        /// </summary>
        internal static async Task CleanupSnapshotsAsync(VirtualMachineState virtualMachineState)
        {
            try
            {
                using (var virtualServer = new VirtualInventoryModel(virtualMachineState.VirtualServer, virtualMachineState.GetCertificateThumbprint(), virtualMachineState.VirtualServerCredential, 443))
                {
                    await virtualServer.ConnectAsync(CancellationToken.None).ConfigureAwait(false);

                    var virtualMachine = virtualServer.FindVmByInventoryPath(virtualMachineState.VirtualMachineInventoryPath);

                    var snapshots = virtualMachine.GetSnapshotTree(false).GetSnapshotCollection(virtualMachineState.SnapshotNames);
                    // The count limit is applied before the age limit, and each one only when it
                    // is set.
                    if (virtualMachineState.MaxSnapshots.HasValue)
                    {
                        snapshots.Remove(virtualMachineState.MaxSnapshots.Value);
                    }
                    if (virtualMachineState.MaxSnapshotAgeMinutes.HasValue)
                    {
                        // The cutoff uses local time. With MaxSnapshotAgeMinutes 120 at 14:00, the
                        // cutoff is 12:00.
                        snapshots.Remove(DateTime.Now.AddMinutes(-1 * virtualMachineState.MaxSnapshotAgeMinutes.Value));
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions that IsCritical flags are rethrown; everything else ends at the log
                // call.
                if (e.IsCritical())
                {
                    throw;
                }

                Trace.Out().Error(e, "{0} {1}", virtualMachineState.VirtualServer, virtualMachineState.VirtualMachineInventoryPath);
            }
        }

        /// <summary>
        /// Reports twice. First the specific code goes out, still carrying the earlier overall
        /// tracker state, because OverallTrackerState becomes Error only afterwards. Then TsError
        /// goes out with patch status TsError. Last, the deployment is removed, which also frees
        /// its gate slot if it held one.
        /// </summary>
        internal async Task DeploymentAbortedAsync(TrackerStatus code, VirtualMachineState virtualMachineState, string reason)
        {
            Argument.NotNull(virtualMachineState, nameof(virtualMachineState));

            Trace.Out().Error("{0}", reason);

            // Send code
            await SendMachineDeploymentStatusAsync(virtualMachineState, code).ConfigureAwait(false);

            // Send close virtual deployment
            virtualMachineState.Workflow.OverallTrackerState = OverallTrackerState.Error;
            await SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.TsError, TrackerStatus.TsError).ConfigureAwait(false);

            // Remove state from active list and persisted store
            await RemoveActiveDeploymentAsync(virtualMachineState, "Aborted").ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a single TsErrorAgent status that carries the exception's HResult and message,
        /// with no patch status, and then removes the deployment.
        /// </summary>
        internal async Task DeploymentAbortedAsync(VirtualMachineState virtualMachineState, Exception ex)
        {
            Argument.NotNull(virtualMachineState, nameof(virtualMachineState));

            Trace.Out().Error("{0}", ex.Message);

            // Send failed
            virtualMachineState.Workflow.OverallTrackerState = OverallTrackerState.Error;

            await SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.TsErrorAgent, ex, null).ConfigureAwait(false);

            // Remove state from active list and persisted store
            await RemoveActiveDeploymentAsync(virtualMachineState, "Aborted").ConfigureAwait(false);
        }

        /// <summary>
        /// Aborted, Failed and Expired close as errors. Any other major state reports
        /// TsCleanupComplete with patch status TsComplete. Removal follows in both cases.
        /// </summary>
        internal async Task DeploymentCompletedAsync(VirtualMachineState virtualMachineState)
        {
            Argument.NotNull(virtualMachineState, nameof(virtualMachineState));

            switch (virtualMachineState.Workflow.MajorState)
            {
                case MajorState.Aborted:
                case MajorState.Failed:
                case MajorState.Expired:
                    virtualMachineState.Workflow.OverallTrackerState = OverallTrackerState.Error;
                    await SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.TsError, TrackerStatus.TsError).ConfigureAwait(false);
                    break;
                default:
                    await SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.TsCleanupComplete, TrackerStatus.TsComplete).ConfigureAwait(false);
                    break;
            }

            // Remove state from active list and persisted store
            await RemoveActiveDeploymentAsync(virtualMachineState, "Completed").ConfigureAwait(false);
        }

        /// <summary>
        /// Drops only the dictionary entry. Unlike RemoveActiveDeploymentAsync, it leaves the
        /// persisted state and any gate slot untouched.
        /// </summary>
        internal void Remove(string virtualServer, string virtualMachine)
        {
            Argument.NotNullOrEmpty(virtualServer, nameof(virtualServer));
            Argument.NotNullOrEmpty(virtualMachine, nameof(virtualMachine));

            lock (_lock)
            {
                _activeDeployments.Remove(CreateVirtualMachineStateKey(virtualServer, virtualMachine));
            }
        }

        /// <summary>
        /// The check and the add happen under one lock, so of two concurrent reservations for the
        /// same server and VM only one returns true. An existing entry is never replaced.
        /// </summary>
        internal bool ReserveDeployment(VirtualMachineState virtualMachineState)
        {
            var key = CreateVirtualMachineStateKey(virtualMachineState.VirtualServer, virtualMachineState.VirtualMachineInventoryPath);
            var added = false;

            lock (_lock)
            {
                if (!_activeDeployments.ContainsKey(key))
                {
                    _activeDeployments.Add(key, virtualMachineState);
                    added = true;
                }
            }

            return added;
        }

        internal async Task SendMachineDeploymentStatusAsync(VirtualMachineState virtualMachineState, TrackerStatus status)
        {
            await SendMachineDeploymentStatusAsync(virtualMachineState, status, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Each status uses the workflow's next sequence number and a UTC timestamp, and has no
        /// error code or message.
        /// </summary>
        internal async Task SendMachineDeploymentStatusAsync(VirtualMachineState virtualMachineState, TrackerStatus status, TrackerStatus? patchStatus)
        {
            var machineDeploymentStatus = new MachineDeploymentStatus(virtualMachineState.DeploymentId, virtualMachineState.MachineId, status, null, null, virtualMachineState.Workflow.OverallTrackerState, virtualMachineState.Workflow.NextSequence(), DateTime.UtcNow, patchStatus);

            await SendMachineDeploymentStatusAsync(new[] { machineDeploymentStatus }).ConfigureAwait(false);
        }

        /// <summary>
        /// Timeout and communication failures are logged and dropped, so a tracking outage does not
        /// fail the deployment. Any other exception type propagates.
        /// </summary>
        internal async Task SendMachineDeploymentStatusAsync(IEnumerable<MachineDeploymentStatus> machineDeploymentStatuses)
        {
            try
            {
                await _trackingClient.UpdateDeploymentStatusAsync(machineDeploymentStatuses, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e) when (e is TimeoutException || e is CommunicationException)
            {
                Trace.Out().Error(e);
            }
            catch (AggregateException e)
            {
                Trace.Out().Error(e);
                // Only the first inner exception of the flattened set decides. An aggregate whose
                // first inner is a TimeoutException is swallowed even if later ones are of other
                // kinds.
                var aggregated = e.Flatten().InnerExceptions[0];
                if (!(aggregated is TimeoutException || aggregated is CommunicationException))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Like the overload above, but the status carries the exception's HResult and message.
        /// Failures are handled the same way as in the collection overload.
        /// </summary>
        internal async Task SendMachineDeploymentStatusAsync(VirtualMachineState virtualMachineState, TrackerStatus status, Exception ex, TrackerStatus? patchStatus)
        {
            var machineDeploymentStatus = new MachineDeploymentStatus(virtualMachineState.DeploymentId, virtualMachineState.MachineId, status, ex.HResult, ex.Message, virtualMachineState.Workflow.OverallTrackerState, virtualMachineState.Workflow.NextSequence(), DateTime.UtcNow, patchStatus);

            try
            {
                await _trackingClient.UpdateDeploymentStatusAsync(new[] { machineDeploymentStatus }, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e) when (e is TimeoutException || e is CommunicationException)
            {
                Trace.Out().Error(e);
            }
            catch (AggregateException e)
            {
                Trace.Out().Error(e);
                var aggregated = e.Flatten().InnerExceptions[0];
                if (!(aggregated is TimeoutException || aggregated is CommunicationException))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Patch statuses go through the same tracking call, with the same exception handling as
        /// machine statuses.
        /// </summary>
        internal async Task SendPatchDeploymentStatusAsync(IEnumerable<PatchDeploymentStatus> patchDeployments)
        {
            try
            {
                await _trackingClient.UpdateDeploymentStatusAsync(patchDeployments, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e) when (e is TimeoutException || e is CommunicationException)
            {
                Trace.Out().Error(e);
            }
            catch (AggregateException e)
            {
                Trace.Out().Error(e);
                var aggregated = e.Flatten().InnerExceptions[0];
                if (!(aggregated is TimeoutException || aggregated is CommunicationException))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Needs a deployment already reserved under this server and path. If none is found, it
        /// logs and returns without sending any status.
        /// </summary>
        internal async Task StartExecutionAsync(string virtualServer, string virtualMachine)
        {
            Argument.NotNullOrEmpty(virtualServer, nameof(virtualServer));
            Argument.NotNullOrEmpty(virtualMachine, nameof(virtualMachine));

            Trace.Out().Information("{0}, {1}", virtualServer, virtualMachine);

            var key = CreateVirtualMachineStateKey(virtualServer, virtualMachine);
            VirtualMachineState virtualMachineState;
            lock (_lock)
            {
                // Only the lookup holds the lock; the network calls below run without it.
                if (!_activeDeployments.TryGetValue(key, out virtualMachineState))
                {
                    Trace.Out().Error("Not found - {0} {1}.", virtualServer, virtualMachine);
                    return;
                }
            }

            try
            {
                using (var virtualServerModel = new VirtualInventoryModel(virtualMachineState.VirtualServer, virtualMachineState.GetCertificateThumbprint(), virtualMachineState.VirtualServerCredential, 443))
                {
                    await virtualServerModel.ConnectAsync(CancellationToken.None).ConfigureAwait(false);
                    Trace.Out().Verbose("Connected - {0}.", virtualMachineState.VirtualMachineInventoryPath);

                    var virtualMachineObject = virtualServerModel.FindVmByInventoryPath(virtualMachineState.VirtualMachineInventoryPath);

                    // HostName chooses the gate later on, so it has to be set before the
                    // deployment starts waiting for one.
                    virtualMachineState.HostName = virtualMachineObject.HostName;

                    // If the machine is a template, mark it as a VM
                    if (virtualMachineObject.Config.Template)
                    {
                        try
                        {
                            virtualMachineObject.MarkAsVirtualMachine();
                        }
                        catch (VimException vimException)
                        {
                            // A failed conversion reports TsErrorVirtualDeployment, drops the
                            // deployment from the active list and returns without throwing.
                            await HandleStartExecutionExceptionAsync(virtualMachineState, TrackerStatus.TsErrorVirtualDeployment, $"{vimException.Message}").ConfigureAwait(false);
                            return;
                        }
                        catch (WebException webException)
                        {
                            await HandleStartExecutionExceptionAsync(virtualMachineState, TrackerStatus.TsErrorVirtualDeployment, $"{webException.Message}").ConfigureAwait(false);
                            return;
                        }

                        // Set only after a successful conversion.
                        virtualMachineState.IsTemplate = true;

                        Trace.Out().Verbose("Converted to vm - {0}.", virtualMachineState.VirtualMachineInventoryPath);
                    }
                }
            }
            catch (VirtualServerConnectionException e)
            {
                // A connection failure is reported and the deployment is dropped, with no rethrow.
                await HandleStartExecutionExceptionAsync(virtualMachineState, TrackerStatus.TsErrorVirtualDeploymentConnection, $"{e.Message}").ConfigureAwait(false);
                return;
            }
            catch (Exception e)
            {
                // Any other failure, including a Vim or web exception raised outside the
                // conversion, is reported with the connection status, the deployment is dropped,
                // and the exception is rethrown.
                await HandleStartExecutionExceptionAsync(virtualMachineState, TrackerStatus.TsErrorVirtualDeploymentConnection, $"{e.Message}").ConfigureAwait(false);
                throw;
            }

            // Runs after HostName and IsTemplate are set and before the transition below.
            virtualMachineState.Persist();

            virtualMachineState.TransitionTo(MajorState.PostDeploy, WorkflowState.WaitingForGate);
            // This starts the oldest deployment waiting on the host, which need not be this one.
            // If the gate is full, this deployment keeps waiting.
            await StartGatedJobsAsync(virtualMachineState.HostName).ConfigureAwait(false);
        }

        private async Task CheckDeploymentsAsync()
        {
            if (_activeDeployments.Count == 0)
                return;

            var deploymentsToAbort = new Collection<VirtualMachineState>();
            var deploymentsWaitingForGates = new Collection<VirtualMachineState>();

            // Deployments are sorted into lists under the lock, and the awaiting work runs after
            // it is released, because C# does not allow await inside a lock statement.
            lock (_lock)
            {
                foreach (var value in _activeDeployments)
                {
                    var invokeVirtualMachineState = true;

                    // Overdue once StartTime plus MaxDeploymentMinutes has passed. For example,
                    // StartTime 10:00 UTC with 30 minutes becomes overdue after 10:30.
                    if (value.Value.StartTime.AddMinutes(value.Value.MaxDeploymentMinutes) < DateTime.UtcNow)
                    {
                        // An overdue deployment that never got a gate but has a host is not aborted here. It is
                        // marked Expired and handed to StartJobAsync with the gate count
                        // overridden, so it still gets its turn.
                        if (value.Value.Workflow.State == WorkflowState.PreDeploy || value.Value.Workflow.State == WorkflowState.WaitingForGate)
                        {
                            // Mark expired and return a deployment waiting for a gate
                            value.Value.Workflow.MajorState = MajorState.Expired;
                            // Without a host name no gate can be chosen, so the deployment is
                            // aborted.
                            if (value.Value.HostName == null)
                            {
                                deploymentsToAbort.Add(value.Value);
                            }
                            else
                            {
                                deploymentsWaitingForGates.Add(value.Value);
                            }
                        }
                        else if (value.Value.StartTime.AddMinutes(value.Value.MaxDeploymentMinutes).Add(AbortTimeout) < DateTime.UtcNow)
                        {
                            invokeVirtualMachineState = false;
                            deploymentsToAbort.Add(value.Value);
                        }
                    }

                    // Relies on the order of the WorkflowState values: only states at or after
                    // ManagePreDeploySnapshot run here. Earlier states move forward through the
                    // gate calls instead.
                    if (invokeVirtualMachineState && value.Value.Workflow.State >= WorkflowState.ManagePreDeploySnapshot)
                    {
                        value.Value.RunIfTime(VirtualDeploymentStateMachine.RunCurrentStateAsync);
                    }
                }
            }

            foreach (var deployment in deploymentsWaitingForGates)
            {
                // Start the deployments waiting for gate
                await StartJobAsync(deployment, true).ConfigureAwait(false);
            }

            foreach (var deployment in deploymentsToAbort)
            {
                // Every deployment collected for abort is reported with TsErrorDeploymentTimeout.
                await DeploymentAbortedAsync(TrackerStatus.TsErrorDeploymentTimeout, deployment, "Abort time exceeded").ConfigureAwait(false);
            }
        }

        /// <summary>
        /// For example, server "esx01" and path "/dc/vm/web1" give the key "esx01 /dc/vm/web1".
        /// </summary>
        private static string CreateVirtualMachineStateKey(string server, string virtualMachine)
        {
            return server + " " + virtualMachine;
        }

        /// <summary>
        /// Used before the deployment has entered a gate. It removes only the dictionary entry,
        /// touching neither the persisted state nor any gate, and sends one status with the overall
        /// state set to Error.
        /// </summary>
        private async Task HandleStartExecutionExceptionAsync(VirtualMachineState virtualMachineState, TrackerStatus trackerStatus, string reason)
        {
            Trace.Out().Error("Virtual deployment failed to start. {0} {1} {2}", virtualMachineState.VirtualServer, virtualMachineState.VirtualMachineInventoryPath, reason);

            virtualMachineState.Workflow.OverallTrackerState = OverallTrackerState.Error;

            var key = CreateVirtualMachineStateKey(virtualMachineState.VirtualServer, virtualMachineState.VirtualMachineInventoryPath);
            lock (_lock)
            {
                _activeDeployments.Remove(key);
            }

            await SendMachineDeploymentStatusAsync(virtualMachineState, trackerStatus).ConfigureAwait(false);
        }

        /// <summary>
        /// Non-critical failures are logged and the timer is armed again. A critical one is
        /// rethrown from this async void method before the timer is re-armed.
        /// </summary>
        private async void OnTimerElapsed(object state)
        {
            try
            {
                await CheckDeploymentsAsync().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                if (e.IsCritical())
                {
                    throw;
                }
            }
            // Arms the next single tick, TimerTimeout after this check has finished.
            _checkDeploymentsTimer.Change(TimerTimeout, Timeout.Infinite);
        }

        private async Task RemoveActiveDeploymentAsync(VirtualMachineState virtualMachineState, string reason)
        {
            string hostName = null;

            // Remove state from active list and persisted store
            lock (_lock)
            {
                var key = CreateVirtualMachineStateKey(virtualMachineState.VirtualServer, virtualMachineState.VirtualMachineInventoryPath);
                // TryGetValue overwrites virtualMachineState with the instance stored in the
                // dictionary, so the code below acts on the stored instance.
                if (_activeDeployments.TryGetValue(key, out virtualMachineState))
                {
                    Trace.Out().Information("{0} {1} {2}", reason, virtualMachineState.VirtualMachineInventoryPath, _activeDeployments.Count);

                    _activeDeployments.Remove(CreateVirtualMachineStateKey(virtualMachineState.VirtualServer, virtualMachineState.VirtualMachineInventoryPath));
                    virtualMachineState.DeletePersisted();

                    // Only deployments past PreDeploy and WaitingForGate hold a gate slot, so only
                    // they release one.
                    if ((virtualMachineState.Workflow.State != WorkflowState.WaitingForGate) && (virtualMachineState.Workflow.State != WorkflowState.PreDeploy))
                    {
                        EsxGate esxGate;
                        if (_esxGates.TryGetValue(virtualMachineState.HostName, out esxGate))
                        {
                            esxGate.ExitGate();
                            hostName = virtualMachineState.HostName;
                        }
                        else
                        {
                            Trace.Out().Error("No gate for {0} {1}.", virtualMachineState.HostName, virtualMachineState.VirtualMachineInventoryPath);
                        }
                    }
                }
                else
                {
                    Trace.Out().Warning("{0} {1} not found {2}.", reason, key, _activeDeployments.Count);
                }
            }

            // If the machine came from a gate, then free up the gate for a new connection
            if (hostName != null)
            {
                // Start the next job waiting for the gate
                await StartGatedJobsAsync(hostName).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Collects the deployments that are waiting on this host and sorted by StartTime, then
        /// starts only the earliest one. For waiting start times 10:05 and 10:02, the 10:02
        /// deployment goes first.
        /// </summary>
        private async Task StartGatedJobsAsync(string hostName)
        {
            var sortedGatedDeployments = new SortedList<DateTime, VirtualMachineState>();

            lock (_lock)
            {
                foreach (var value in _activeDeployments)
                {
                    // Host names compare ordinally and case-sensitively here, unlike the
                    // dictionary keys. If two deployments share a StartTime, only the first one
                    // met is kept on this pass.
                    if ((string.Compare(value.Value.HostName, hostName, StringComparison.Ordinal) == 0) && (value.Value.Workflow.State == WorkflowState.WaitingForGate) && (!sortedGatedDeployments.ContainsKey(value.Value.StartTime)))
                    {
                        sortedGatedDeployments.Add(value.Value.StartTime, value.Value);
                    }
                }

                Trace.Out().Verbose("sortedGatedDeployments {0}, count({1}).", hostName, sortedGatedDeployments.Count);
            }

            if (sortedGatedDeployments.Count > 0)
            {
                // Start the next job waiting for the gate
                await StartJobAsync(sortedGatedDeployments.Values[0], false).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Runs under the lock from the constructor. EnterGate(true) counts each restored
        /// deployment that had passed its gate, whatever the gate's limit.
        /// </summary>
        private void StartGatedJobsOnStartup()
        {
            lock (_lock)
            {
                foreach (var value in _activeDeployments)
                {
                    if ((value.Value.Workflow.State != WorkflowState.WaitingForGate) && (value.Value.Workflow.State != WorkflowState.PreDeploy))
                    {
                        EsxGate esxGate;
                        if (!_esxGates.TryGetValue(value.Value.HostName, out esxGate))
                        {
                            Trace.Out().Verbose("Add new dictionary '{0}'.", value.Value.HostName);
                            esxGate = new EsxGate(value.Value.HostName);
                            _esxGates.Add(value.Value.HostName, esxGate);
                        }

                        esxGate.EnterGate(true);
                    }
                }
            }
        }

        /// <summary>
        /// overrideGateCount is true only for expired deployments from CheckDeploymentsAsync;
        /// gate-driven starts pass false.
        /// </summary>
        private async Task StartJobAsync(VirtualMachineState virtualMachineState, bool overrideGateCount)
        {
            EsxGate esxGate;
            // The gates dictionary is read and written here under _lock.
            lock (_lock)
            {
                if (!_esxGates.TryGetValue(virtualMachineState.HostName, out esxGate))
                {
                    Trace.Out().Verbose("Add new dictionary '{0}'.", virtualMachineState.HostName);
                    esxGate = new EsxGate(virtualMachineState.HostName);
                    _esxGates.Add(virtualMachineState.HostName, esxGate);
                }
            }

            // Gate entry happens outside the lock.
            if (esxGate.EnterGate(overrideGateCount))
            {
                Trace.Out().Verbose(virtualMachineState.VirtualMachineInventoryPath);

                switch (virtualMachineState.Workflow.MajorState)
                {
                    // A failed deployment keeps the slot it entered until it is removed, and no
                    // transition is made.
                    case MajorState.Failed:
                        break;
                    case MajorState.PostDeploy:
                        // Moves the deployment to ManagePreDeploySnapshot, which makes it eligible
                        // for the timer's RunIfTime pass.
                        virtualMachineState.TransitionTo(WorkflowState.ManagePreDeploySnapshot);
                        break;
                    // Anything other than PostDeploy or Failed at this point, including Expired,
                    // is aborted. The gate slot is released here, because
                    // RemoveActiveDeploymentAsync releases none for a deployment still waiting.
                    default:
                        lock (_lock)
                        {
                            esxGate.ExitGate();
                        }
                        await DeploymentAbortedAsync(TrackerStatus.TsErrorInvalidWorkflowState, virtualMachineState, string.Format(CultureInfo.CurrentCulture, "Invalid state ({0})", virtualMachineState.Workflow.MajorState)).ConfigureAwait(false);
                        // Since the slot was freed, the next waiting deployment on this host gets
                        // a turn, which can chain through further aborts.
                        await StartGatedJobsAsync(virtualMachineState.HostName).ConfigureAwait(false);
                        break;
                }
            }
            else
            {
                // The gate is full. The deployment stays WaitingForGate and gets its turn when a
                // slot is freed on its host.
                await SendMachineDeploymentStatusAsync(virtualMachineState, TrackerStatus.TsDeploymentInProgress).ConfigureAwait(false);
                Trace.Out().Verbose("Failed to enter gate '{0}'.", virtualMachineState.VirtualMachineInventoryPath);
            }
        }
    }
}
