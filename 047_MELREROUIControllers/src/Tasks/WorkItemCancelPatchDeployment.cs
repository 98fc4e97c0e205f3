/*
 * Cancels scheduled patch deployments on target machines, either for one deployment given by its
 * id or for every deployment tied to a selected set of machines. RunAsync picks the path by
 * whether a positive deployment id was supplied. Both paths load the deployments and machines,
 * publish a per-machine list of cancel items, remove any staged schedule for each deployment, then
 * resolve the machines and try to delete the scheduled task on each one concurrently. The items
 * are published through the event aggregator under the operation id taken from the state bag, and
 * their statuses are updated in place as deletion proceeds.
 */
#pragma warning disable 1591

namespace MELRERO.UI.Controllers.Tasks
{
    using PatchDeployment = MELRERO.Data.Protect.Deployments.PatchDeployment;
    using MELRERO.Engines.Workflow.Deployment;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.BusinessObjects;
    using MELRERO.BusinessObjects.MachineResolver;
    using MELRERO.Core;
    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.Console;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Deployment.Protect;
    using MELRERO.Deployment.Protect.Scheduling;
    using MELRERO.Deployment.Tracking;
    using MELRERO.Engines.MachineResolver;
    using MELRERO.Services.Interfaces.Console.Scheduler;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Credentials;
    using MELRERO.UI.Controllers.Deploy;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers.Scheduling;
    using static MELRERO.UI.UserControls.ControlExtensions;
    using CancelDeploymentItems = System.Collections.Generic.IReadOnlyList<MELRERO.UI.Controllers.Deploy.CancelDeploymentMachineItem>;
    using ConsoleConfigurationStore = MELRERO.UI.Controllers.Configuration.ConsoleController;
    using Credentials = MELRERO.UI.Controllers.Credentials.CredentialController;
    using Diagnostics = MELRERO.UI.Controllers;
    using Resources = MELRERO.UI.Controllers.Properties.Resources;

    internal sealed class WorkItemCancelPatchDeployment : WorkItem
    {
        /// <summary>
        /// Handed to the machine resolver as its default credentials; neither constructor checks it
        /// for null.
        /// </summary>
        private readonly EnvelopedCmsUserCredential _defaultCredentials;
        /// <summary>
        /// Stays zero when the object is built from machines, which is what sends RunAsync down the
        /// machine-selection path.
        /// </summary>
        private readonly int _deploymentId;
        /// <summary>
        /// Empty for the id constructor, so only the machine-selection path reads it.
        /// </summary>
        private readonly IReadOnlyCollection<MachineDeploymentStatusItem> _machines;
        /// <summary>
        /// Read from the state bag at the start of RunAsync and carried by every
        /// CancelDeploymentOperationMessage this class publishes.
        /// </summary>
        private System.Guid _operationId;

        internal WorkItemCancelPatchDeployment(int deploymentId, EnvelopedCmsUserCredential defaultCredentials)
            : base("workItem.deploy.cancel.byId")
        {
            // Rejects zero and negative ids, so a positive value reliably marks this constructor
            // in RunAsync.
            Argument.Positive(deploymentId, "deploymentId");

            _deploymentId = deploymentId;
            _defaultCredentials = defaultCredentials;
            _machines = Array.Empty<MachineDeploymentStatusItem>();
        }

        /// <summary>
        /// An empty collection is accepted; the machine-selection path then finds no deployments
        /// and publishes an empty item list.
        /// </summary>
        internal WorkItemCancelPatchDeployment(IReadOnlyCollection<MachineDeploymentStatusItem> machines, EnvelopedCmsUserCredential defaultCredentials)
            : base("workItem.deploy.cancel.byMachines")
        {
            Argument.NotNull(machines, "machines");
            _defaultCredentials = defaultCredentials;
            _machines = machines;
        }

        public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
        {
            Argument.NotNull(state, "state");

            // Falls back to Guid.Empty when the state holds no value under ControllerId.
            _operationId = state.SelectValue(ControllerId, Guid.Empty);
            SetOperationId(state, _operationId);
            // Registration happens before the cancellation check, so a run whose token is already
            // canceled still registers and then reports Canceled.
            Register(cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                Cancel();
                return Result = ActionResult.Canceled;
            }

            // Only the id constructor sets a positive id; the machines constructor leaves it at
            // zero.
            if (_deploymentId > 0)
            {
                await DeleteScheduledTasksForASingleDeploymentAsync(cancellationToken).ConfigureAwait(false);
            }
            else
            {
                await DeleteScheduledTasksBasedOnMachineSelectionAsync(cancellationToken).ConfigureAwait(false);
            }

            // Reached only when the chosen path does not throw; failures on single machines are
            // kept in their item statuses, not in this result.
            return Result = ActionResult.Completed;
        }

        /// <summary>
        /// Rebuilds the cancel items from resolver results by matching each result's
        /// ManagedMachineId extended property against the items. Failed machines and resolved
        /// machines without an IP address become Completed, so they are not sent to a scheduler.
        /// Resolved machines with an address get a queued status and stay open. An item whose
        /// machine appears in no result is dropped. Example: machine 7 carrying items for
        /// deployments A and B that fails resolution yields two Completed items with the same error
        /// text.
        /// </summary>
        private static CancelDeploymentItems Combine(IReadOnlyCollection<CancelDeploymentMachineItem> cancelItems, TargetMachineResolverResults results)
        {
            // A lookup, because one machine can carry several items, one per deployment; a key
            // with no items yields an empty sequence.
            var affectedMachinesByUniqueId = cancelItems.ToLookup(ci => ci.ManagedMachineId);

            var items = new List<CancelDeploymentMachineItem>();
            foreach (var machine in results.FailedMachines)
            {
                var name = machine.Machine.MachineName;
                var domainName = machine.Machine.DomainName;
                var ip = machine.Machine.IPAddress;
                // Resolution errors get their localized text; any other error shows its raw
                // message.
                var errorMessage = (machine.Error is ResolutionException exception) ? exception.ToLocalizedMessage() : machine.Error.Message;

                var managedMachineId = machine.Machine.ExtendedProperties.SelectValue<int>("ManagedMachineId");
                foreach (var affectedMachine in affectedMachinesByUniqueId[managedMachineId])
                {
                    var updated = CancelDeploymentMachineItem.Create(affectedMachine, name, domainName, ip, errorMessage);
                    updated.Completed = true;
                    items.Add(updated);
                }
            }

            // A machine resolved without an IP address cannot be contacted, so its items are
            // closed as not supported.
            foreach (var machine in results.ResolvedMachines.Where(rm => rm.IPAddress == null))
            {
                var name = machine.Machine.MachineName;
                var domainName = machine.Machine.DomainName;
                var ip = machine.Machine.IPAddress;

                var managedMachineId = machine.Machine.ExtendedProperties.SelectValue<int>("ManagedMachineId");
                foreach (var affectedMachine in affectedMachinesByUniqueId[managedMachineId])
                {
                    var updated = CancelDeploymentMachineItem.Create(affectedMachine, name, domainName, ip, Resources.MachineNotSupported);
                    updated.Completed = true;
                    items.Add(updated);
                }
            }

            // Only items built here leave Combine not Completed, so only these reach a scheduler
            // unless their deployment was staged.
            foreach (var resolved in results.ResolvedMachines.Where(rm => rm.IPAddress != null).Select(r => r.Machine))
            {
                var managedMachineId = resolved.ExtendedProperties.SelectValue<int>("ManagedMachineId");
                var previousTasks = affectedMachinesByUniqueId[managedMachineId];
                items.AddRange(previousTasks.Select(previous => CancelDeploymentMachineItem.Create(previous, resolved.MachineName, resolved.DomainName, resolved.IPAddress, Resources.SuccessfullyResolvedCancelQueued)));
            }

            return items;
        }

        /// <summary>
        /// Expands the selected machines into one cancel item per machine and associated
        /// deployment, then hands them to ResolveAndTryDeleteAsync.
        /// </summary>
        private async Task DeleteScheduledTasksBasedOnMachineSelectionAsync(CancellationToken cancellationToken)
        {
            // Collapses repeated identities when several selected machines share a deployment, so
            // each deployment is fetched and checked for a staged schedule once.
            var distinctDeployIds = new HashSet<DeploymentIdentity>(_machines.SelectMany(m => m.AssociatedDeploymentIds));
            // Keyed by Uid; deployments that no longer exist are left out, and their items are
            // skipped below.
            var deployments = new Dictionary<System.Guid, PatchDeployment>();

            foreach (var idPair in distinctDeployIds)
            {
                var deployment = await Deploy.DeploymentController.FindPatchDeploymentAsync(idPair.Uid, cancellationToken).ConfigureAwait(false);
                if (deployment == null)
                {
                    Diagnostics.Trace.Warning("Deployment with ID {0} no longer exists; cannot delete scheduled tasks.", idPair.Uid);
                }
                else
                {
                    deployments[idPair.Uid] = deployment;
                }
            }

            // The selection must not repeat a UniqueId, since ToDictionary throws on duplicate
            // keys.
            var machineIds = _machines.ToDictionary(dt => dt.UniqueId, dt => dt.ScanMachineId);
            var machines = await MachineController.FindMachinesAsync(machineIds.Keys.ToHashSet(), EventAggregator, cancellationToken).ConfigureAwait(false);
            var cancelItems = new List<CancelDeploymentMachineItem>();

            var machinesByUniqueId = machines.ToLookup(m => m.ManagedMachineId);
            foreach (var unsupported in _machines)
            {
                // Every selected machine must come back from FindMachinesAsync under its UniqueId;
                // First throws when none matches.
                var machine = machinesByUniqueId[unsupported.UniqueId].First();

                foreach (var idPair in unsupported.AssociatedDeploymentIds)
                {
                    if (!deployments.TryGetValue(idPair.Uid, out var deployment))
                    {
                        continue;
                    }

                    // The display name joins the local-time general date string and the deployment
                    // name with " - ".
                    var name = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", deployment.Date.ToLocalTime().ToGeneralDateString(), deployment.Name);

                    // The scan machine id comes from the selection, looked up by the managed id
                    // that matched the UniqueId above.
                    cancelItems.Add(new CancelDeploymentMachineItem(machine, machineIds[machine.ManagedMachineId], deployment.Uid, deployment.Id, name, Resources.Resolving));
                }
            }

            Diagnostics.Trace.Verbose("Selected '{0}' machines, expanded to '{1}' tasks across those machines.", _machines.Count, cancelItems.Count);
            // This first publication shows every item as resolving before any network work. The
            // token is checked only afterwards, so a canceled run still publishes the list and
            // then throws out of RunAsync.
            EventAggregator.Publish(new CancelDeploymentOperationMessage(_operationId, cancelItems));
            cancellationToken.ThrowIfCancellationRequested();

            var stagedDeploymentUids = new HashSet<Guid>();
            foreach (var idPair in distinctDeployIds)
            {
                // Each deployment that had a staged schedule is recorded, so only its own items
                // take the staged path.
                if (await TryRemoveStagedDeploymentAsync(idPair.Uid, cancellationToken).ConfigureAwait(false))
                {
                    stagedDeploymentUids.Add(idPair.Uid);
                }
            }

            // The staged set travels with the items so TryDeleteTaskAsync can skip the scheduler
            // for those deployments.
            await ResolveAndTryDeleteAsync(machines, cancelItems, stagedDeploymentUids, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds one cancel item per machine tracked for the given deployment, then hands them to
        /// ResolveAndTryDeleteAsync.
        /// </summary>
        private async Task DeleteScheduledTasksForASingleDeploymentAsync(CancellationToken cancellationToken)
        {
            var deployment = await Deploy.DeploymentController.FindPatchDeploymentAsync(_deploymentId, cancellationToken).ConfigureAwait(false);
            if (deployment == null)
            {
                // Returning here leaves no items published, and RunAsync still reports Completed.
                Diagnostics.Trace.Warning("Deployment with ID {0} no longer exists; cannot delete scheduled tasks.", _deploymentId);
                return;
            }

            var deploymentUid = deployment.Uid;
            var deploymentName = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", deployment.Date.ToLocalTime().ToGeneralDateString(), deployment.Name);

            var deployTracker = await Deploy.DeploymentController.FindDeploymentTrackingModelAsync(deploymentUid, cancellationToken).ConfigureAwait(false);
            // The tracker must not list a ManagedMachineId twice, since ToDictionary throws on
            // duplicate keys.
            var machineIds = deployTracker.Machines.ToDictionary(dt => dt.ManagedMachineId, dt => dt.ScanMachineId);

            var machines = await MachineController.FindMachinesAsync(machineIds.Keys.ToHashSet(), EventAggregator, cancellationToken).ConfigureAwait(false);
            // Machines in the tracker that FindMachinesAsync does not return get no item.
            var cancelItems = machines.Select(machine => new CancelDeploymentMachineItem(machine, machineIds[machine.ManagedMachineId], deploymentUid, _deploymentId, deploymentName, Resources.Resolving)).ToArray();

            EventAggregator.Publish(new CancelDeploymentOperationMessage(_operationId, cancelItems));
            cancellationToken.ThrowIfCancellationRequested();

            // Yields a one-element array when a staged schedule was found and removed, otherwise
            // an empty one.
            var stagedDeploymentUids = await TryRemoveStagedDeploymentAsync(deploymentUid, cancellationToken).ConfigureAwait(false) ? new[] { deploymentUid } : Array.Empty<Guid>();

            await ResolveAndTryDeleteAsync(machines, cancelItems, stagedDeploymentUids, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Ordinal, case-sensitive substring test with a space on each side, so text containing "
        /// 2003 " matches while text that ends in "2003" with no trailing space does not.
        /// </summary>
        private static bool IsOldSchedulerPlatform(CancelDeploymentMachineItem machine)
        {
            return machine.OperatingSystem.Contains(" XP ") || machine.OperatingSystem.Contains(" 2000 ") || machine.OperatingSystem.Contains(" 2003 ");
        }

        /// <summary>
        /// Closes hosted virtual machines as unsupported, resolves the rest, publishes the merged
        /// statuses, then deletes tasks on up to sixteen machines at a time.
        /// </summary>
        private async Task ResolveAndTryDeleteAsync(IReadOnlyCollection<Machine> machines, IReadOnlyCollection<CancelDeploymentMachineItem> cancelItems, ICollection<Guid> stagedDeploymentUids, CancellationToken cancellationToken)
        {
            var allCancelItems = new List<CancelDeploymentMachineItem>();

            //Filter out machines that are not supported for deployment i.e. ESX/Hosted VMs, basically anything that's not Virtual Center
            foreach (var machine in cancelItems.Where(ci => ci.Machine.IsHostedVirtualMachine))
            {
                // Their machines are also kept out of the resolver below, so Combine drops these
                // items and they never reach the deletion step; the domain name is shown as null.
                var updated = CancelDeploymentMachineItem.Create(machine, machine.Machine.MachineName, null, machine.Machine.IPAddress, Resources.MachineNotSupported);
                updated.Completed = true;
                allCancelItems.Add(updated);
            }

            // Only machines that are not hosted virtual machines are resolved.
            var stops = new TargetMachines(machines.Where(m => !m.IsHostedVirtualMachine).ToArray());
            var resolver = await TargetMachineResolver.CreateAsync(stops, _defaultCredentials, cancellationToken).ConfigureAwait(false);
            var results = await resolver.ResolveAsync(false, cancellationToken).ConfigureAwait(false);

            var updatedCancelItems = Combine(cancelItems, results);
            allCancelItems.AddRange(updatedCancelItems);
            // This second publication replaces the first list with resolved statuses, including
            // the hosted virtual machine items.
            EventAggregator.Publish(new CancelDeploymentOperationMessage(_operationId, allCancelItems));

            var deployStore = await ConsoleConfigurationStore.SelectConsoleConfigurationAsync(cancellationToken).ConfigureAwait(false);
            // The console's scheduler port is used only by the client tried first in
            // TryDeleteTaskInternalAsync.
            var defaultSchedulerPort = deployStore.SchedulerPort;

            const int MaximumOpenSockets = 4 * 4;
            using (var blocker = new SemaphoreSlim(MaximumOpenSockets, MaximumOpenSockets))
            {
#pragma warning disable VSTHRD110 // Observe result of async calls
                // Only items not yet Completed are passed on, unless their deployment was staged, in
                // which case every item is passed on, including those already marked failed or not
                // supported. The non-short-circuit | evaluates both operands, which has no side
                // effect here. Each item waits on the shared semaphore, so at most sixteen
                // scheduler connections are open at once.
                await Task.WhenAll(updatedCancelItems.Where(i => !(i.Completed) | stagedDeploymentUids.Contains(i.DeploymentUid)).Select(uci => TryDeleteTaskAsync(blocker, uci, defaultSchedulerPort, stagedDeploymentUids.Contains(uci.DeploymentUid), cancellationToken))).ConfigureAwait(false);
#pragma warning restore VSTHRD110 // Observe result of async calls
            }
        }

        /// <summary>
        /// A result array of exactly one entry is read as failure and shows that entry's error;
        /// null or any other length counts as success and records the machine as Cancelled.
        /// Recoverable exceptions are recorded on the item and end in default(ActionResult); others
        /// are rethrown and fail the whole WhenAll.
        /// </summary>
        private async Task<ActionResult> TryDeleteTaskAndRecordStateAsync(CancelDeploymentMachineItem machine, MicrosoftSchedulerClient msClient, string taskId, CancellationToken cancellationToken)
        {
            try
            {
                var result = await msClient.DeleteTaskAsync(taskId, cancellationToken).ConfigureAwait(false);
                if (result != null && result.Length == 1)
                {
                    machine.SetStatus(result[0].Error, ImageDescriptor.TrackerFailure);
                    return Result = ActionResult.Failed;
                }

                machine.SetStatus(Resources.DeletedScheduledTask, ImageDescriptor.TrackerDone);
                await StatusRecorder.MachineStatusAsync(TrackerStatus.Cancelled, machine.DeploymentUid, machine.ScanMachineId, cancellationToken).ConfigureAwait(false);
                return Result = ActionResult.Completed;
            }
            catch (Exception error)
            {
                var existing = RecoverableExceptionChecker.Check(error);
                machine.SetStatus(string.Format(CultureInfo.CurrentCulture, Resources.FailedToCancelDeployment_1, existing.UserViewableErrorMessage), ImageDescriptor.TrackerFailure);
                if (!existing.Recoverable)
                {
                    throw;
                }
            }

            return Result = default(ActionResult);
        }

        /// <summary>
        /// Same flow as the other overload, but any non-null result counts as failure and its
        /// Message is shown.
        /// </summary>
        private async Task<ActionResult> TryDeleteTaskAndRecordStateAsync(CancelDeploymentMachineItem machine, STSchedulerClient stClient, string taskId, CancellationToken cancellationToken)
        {
            try
            {
                var result = await stClient.DeleteTaskAsync(taskId, cancellationToken).ConfigureAwait(false);
                if (result != null)
                {
                    machine.SetStatus(result.Message, ImageDescriptor.TrackerFailure);
                    return Result = ActionResult.Failed;
                }

                machine.SetStatus(Resources.DeletedScheduledTask, ImageDescriptor.TrackerDone);
                await StatusRecorder.MachineStatusAsync(TrackerStatus.Cancelled, machine.DeploymentUid, machine.ScanMachineId, cancellationToken).ConfigureAwait(false);
                return Result = ActionResult.Completed;
            }
            catch (Exception error)
            {
                var existing = RecoverableExceptionChecker.Check(error);
                machine.SetStatus(string.Format(CultureInfo.CurrentCulture, Resources.FailedToCancelDeployment_1, existing.UserViewableErrorMessage), ImageDescriptor.TrackerFailure);
                if (!existing.Recoverable)
                {
                    throw;
                }
            }

            return Result = default(ActionResult);
        }

        /// <summary>
        /// Cancellation before the semaphore is acquired propagates to Task.WhenAll without a
        /// Release; cancellation after acquiring is swallowed, and the finally block returns the
        /// slot.
        /// </summary>
        private async Task TryDeleteTaskAsync(SemaphoreSlim blocker, CancelDeploymentMachineItem machine, int defaultSchedulerPort, bool isStaged, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            await blocker.WaitAsync(cancellationToken).ConfigureAwait(false);
            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                // For a staged deployment no scheduler is contacted; the item is shown as deleted
                // and recorded as Cancelled even if resolution had marked it failed, and Completed
                // is left as it was.
                if (isStaged)
                {
                    machine.SetStatus(Resources.DeletedScheduledTask, ImageDescriptor.TrackerDone);
                    await StatusRecorder.MachineStatusAsync(TrackerStatus.Cancelled, machine.DeploymentUid, machine.ScanMachineId, cancellationToken).ConfigureAwait(false);
                    return;
                }

                await TryDeleteTaskInternalAsync(machine, defaultSchedulerPort, cancellationToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                //Do nothing
            }
            finally
            {
                blocker.Release();
            }
        }

        /// <summary>
        /// Tries the scheduler client that uses the console port first, and falls back to the
        /// Microsoft scheduler client when that task is missing or its deletion does not complete,
        /// except on older platforms.
        /// </summary>
        private async Task TryDeleteTaskInternalAsync(CancelDeploymentMachineItem machine, int defaultSchedulerPort, CancellationToken cancellationToken)
        {
            var details = await MachineController.FindDetailsAsync(machine.ManagedMachineId, cancellationToken).ConfigureAwait(false);
            // A machine whose details are missing keeps Completed unchanged and only gets a
            // failure status and a trace warning.
            if (details == null)
            {
                var error = string.Format(CultureInfo.CurrentCulture, Resources.MachineNotFound_2, machine.Name, machine.ManagedMachineId);
                machine.SetStatus(error, ImageDescriptor.TrackerFailure);
                Diagnostics.Trace.Warning(error);
                return;
            }

            cancellationToken.ThrowIfCancellationRequested();

            var credentials = Credentials.Create();
            var credential = await credentials.FindMachineCredentialAsync(details.Id, cancellationToken).ConfigureAwait(false);
            var stClient = new STSchedulerClient(new ManagedMachineDetailsItem(details, machine.IPAddress), machine.IPAddress.ToString(), defaultSchedulerPort, credential, EventAggregator);

            var stTasks = await stClient.FindTasksAsync(cancellationToken).ConfigureAwait(false);
            // The task is matched by the job name derived from the deployment Uid, ignoring case.
            var stTask = stTasks.FirstOrDefault(t => string.Equals(t.TaskName, PatchDeployCommandAdapter.ScheduledJobName(machine.DeploymentUid), StringComparison.OrdinalIgnoreCase));
            if (stTask != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var stResult = await TryDeleteTaskAndRecordStateAsync(machine, stClient, stTask.TaskId, cancellationToken).ConfigureAwait(false);
                // Failed or a swallowed error falls through to the Microsoft scheduler attempt,
                // with the failure status left in place unless that attempt overwrites it.
                if (stResult == ActionResult.Completed)
                {
                    machine.Completed = true;
                    return;
                }
            }

            // Older platforms are never tried with the Microsoft scheduler client; they are closed
            // with a not-found-or-unsupported failure.
            if (IsOldSchedulerPlatform(machine))
            {
                machine.Completed = true;
                machine.SetStatus(Resources.TaskNotFoundOrUnsupported, ImageDescriptor.TrackerFailure);
                return;
            }

            // This client takes no port, unlike the first one.
            var msClient = new MicrosoftSchedulerClient(new ManagedMachineDetailsItem(details, machine.IPAddress), machine.IPAddress.ToString(), credential);
            var msTasks = await msClient.FindTasksAsync(cancellationToken).ConfigureAwait(false);
            var msTask = msTasks.FirstOrDefault(t => string.Compare(t.TaskName, PatchDeployCommandAdapter.ScheduledJobName(machine.DeploymentUid), StringComparison.OrdinalIgnoreCase) == 0);
            if (msTask != null)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var msResult = await TryDeleteTaskAndRecordStateAsync(machine, msClient, msTask.TaskId, cancellationToken).ConfigureAwait(false);
                // A failed deletion leaves the item open, with its failure status already set.
                if (msResult == ActionResult.Completed)
                {
                    machine.Completed = true;
                }
            }
            else
            {
                // A task missing from both schedulers closes the item with a not-found failure.
                machine.Completed = true;
                machine.SetStatus(Resources.ScheduledDeploymentNotFound, ImageDescriptor.TrackerFailure);
            }
        }

        /// <summary>
        /// Fetches every scheduled deployment on each call and removes only the first whose staged
        /// record carries this Uid. Entries without a staged record never match because of the
        /// null-conditional. Returns whether one was found, which marks the deployment as staged
        /// for the deletion step.
        /// </summary>
        private async Task<bool> TryRemoveStagedDeploymentAsync(Guid deploymentUid, CancellationToken cancellationToken)
        {
            var schedule = (await SchedulerController.FindScheduledDeploymentsAsync(EventAggregator, cancellationToken).ConfigureAwait(false)).FirstOrDefault(scd => scd.ScheduledStagedDeploymentDto?.DeploymentUid == deploymentUid);
            bool isStaged = schedule != null;
            if (isStaged)
            {
                await SchedulerController.RemoveAsync(new[] { schedule }, EventAggregator, cancellationToken).ConfigureAwait(false);
            }

            return isStaged;
        }
    }
}
