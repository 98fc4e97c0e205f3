/*
 * Tracks the progress of commands sent to agents by building one result item per targeted agent
 * and then repeatedly comparing incomplete items with freshly reloaded machine and agent records.
 * Items are created by CreateViewItemsAsync or CreateViewItem, each with a cutoff time and a
 * suggested poll interval; FindInterval averages those intervals into a single polling interval.
 * On each poll, FindMachineStatusAsync loads a MonitoredMachineInformation snapshot, and
 * CompareAndUpdate marks each item complete, marks it failed once its cutoff has passed, or queues
 * its machine for another check-in. RequestUpdatedStatusAsync then drains that queue and sends one
 * check-in request, so CompareAndUpdate must run first for a poll to send anything. The queue is
 * the only instance state and is guarded by a lock on the set itself.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data;
    using MELRERO.Data.Services.Agents;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.UserControls;
    using Trace = MELRERO.Protect.Forms.Trace;
    internal sealed class AgentCommandResultPresenter
    {
        /// <summary>
        /// Machines still waiting on a result, filled by EnqueueStatusCheck and drained by
        /// RequestUpdatedStatusInternalAsync; as a set it holds a machine once per round even when
        /// several of its items are pending, using Machine's own equality.
        /// </summary>
        private readonly HashSet<Machine> _machinesToCheckStatus =
            new HashSet<Machine>();

        /// <summary>
        /// Items whose machine or agent is missing from the snapshot are traced and skipped, so
        /// they keep their state unchanged and their machine is not queued for a check-in this
        /// round.
        /// </summary>
        internal void CompareAndUpdate(
            IEnumerable<AgentCommandResultItem> incompleteItems,
            MonitoredMachineInformation latestMachineInformation)
        {
            foreach (var item in incompleteItems)
            {
                var machine = latestMachineInformation.FindMachine(item.ManagedMachineId);
                if (machine == null)
                {
                    Trace.Error(
                        "Machine named {0} with managed machine id {1} is not loaded and it should be",
                        item.MachineName,
                        item.ManagedMachineId);

                    continue;
                }

                var agent = latestMachineInformation.FindAgent(item.ManagedMachineId);
                if (agent == null)
                {
                    Trace.Error(
                        "Agent named {0} with managed machine id {1} is not loaded and it should be",
                        item.MachineName,
                        item.ManagedMachineId);

                    continue;
                }

                this.CompareAndUpdate(item, machine, agent);
            }
        }

        /// <summary>
        /// Builds an item for a command that already failed: it is created like a normal item for
        /// the agent named in the message and then given the error, or null when that agent's
        /// machine is not in latestMachines.
        /// </summary>
        internal static AgentCommandResultItem CreateViewItem(
            IReadOnlyDictionary<int, Machine> latestMachines,
            AgentCommandErrorMessage message)
        {
            return Create(latestMachines, message.Agent, message);
        }

        /// <summary>
        /// Machine records for all targeted agents are loaded in one call, with repeated ids
        /// collapsed by the set; agents whose machine is not found produce null and are filtered
        /// out, so the result can be shorter than the target list.
        /// </summary>
        internal static async Task<IList<AgentCommandResultItem>> CreateViewItemsAsync(
            AgentCommandMessage message)
        {
            var ids =
                message
                    .AgentsTargetedForCommand
                    .Select(agent => agent.ManagedMachineId)
                    .ToHashSet();

            var machineState =
                await FindMachineInformationAsync(ids, CancellationToken.None)
                    .ConfigureAwait(false);

            return
                message
                    .AgentsTargetedForCommand
                    .Select(agent => Create(machineState, agent, message))
                    .Where(item => item != null)
                    .ToArray();
        }

        /// <summary>
        /// Averages the suggested intervals, e.g. items of 15, 45 and 30 seconds give (15 + 45 +
        /// 30) / 3 = 30 seconds; a DeleteCollectionTask item adds zero and pulls the average down.
        /// </summary>
        internal static TimeSpan FindInterval(
            IReadOnlyCollection<AgentCommandResultItem> items)
        {
            // Without this guard an empty collection would compute 0 / 0 = NaN, which
            // TimeSpan.FromSeconds rejects; InfiniteTimeSpan instead means no polling.
            if (items.IsEmpty())
            {
                return Timeout.InfiniteTimeSpan;
            }

            return
                TimeSpan.FromSeconds(
                    items.Sum(r => r.SuggestedPollInterval.TotalSeconds)
                        / items.Count);
        }

        /// <summary>
        /// Lookups elsewhere index the result by managed machine id, so that is the key the callers
        /// rely on.
        /// </summary>
        internal static Task<IReadOnlyDictionary<int, Machine>> FindMachineInformationAsync(
            ISet<int> machineIds,
            CancellationToken cancellationToken)
        {
            return
                MachineController
                    .FindMachinesWithLookupAsync(
                        machineIds,
                        StateEventAggregator.Default,
                        cancellationToken);
        }

        /// <summary>
        /// Ids may repeat when a machine has several items; ReloadLatestMachineInformationAsync
        /// de-duplicates them for both loads.
        /// </summary>
        internal static Task<MonitoredMachineInformation> FindMachineStatusAsync(
            IEnumerable<AgentCommandResultItem> incompleteItems)
        {
            var ids =
                incompleteItems
                    .Select(incompleteItem => incompleteItem.ManagedMachineId)
                    .ToArray();

            return
                ReloadLatestMachineInformationAsync(ids);
        }

        internal static async Task<MonitoredMachineInformation> ReloadLatestMachineInformationAsync(
            IReadOnlyList<int> machinesToMonitor)
        {
            // Both loads start before the await so they run concurrently; reading Result
            // afterwards does not block, and if either load faults WhenAll rethrows and no
            // snapshot is built.
            var agentLoad = FindAgentInformationAsync(machinesToMonitor);

            var machineLoad =
                FindMachineInformationAsync(machinesToMonitor.ToHashSet(), CancellationToken.None);

            await
              Task.WhenAll(
                  agentLoad,
                  machineLoad)
                    .ConfigureAwait(false);

            return new MonitoredMachineInformation(
                agentLoad.Result,
                machineLoad.Result);
        }

        /// <summary>
        /// Sends one check-in request covering every machine queued by CompareAndUpdate since the
        /// last call, and completes at once when none were queued.
        /// </summary>
        internal Task RequestUpdatedStatusAsync()
        {
            return RequestUpdatedStatusInternalAsync();
        }

        private void CompareAndUpdate(
            AgentCommandResultItem item,
            Machine machine,
            IListeningAgent agent)
        {
            // Each cast relies on CreateInternal having built the matching item type for that
            // command; an item of another type would throw InvalidCastException here.
            switch (item.CommandValue)
            {
                case AgentCommand.UpdatePatchData:
                    CompareAndUpdatePatchData((UpdatePatchDataCommandResultItem)item, machine, agent);
                    break;

                case AgentCommand.UpdateAgentBinaries:
                    CompareAndUpdateAgentBinaries((UpdateAgentBinariesCommandResultItem)item, machine, agent);
                    break;

                case AgentCommand.CheckIn:
                    this.CompareAndUpdateCheckin((CheckInCommandResultItem)item, machine);
                    break;

                case AgentCommand.RunPatchScan:
                case AgentCommand.RunAssetScan:
                    this.CompareAndUpdateScan((RunScanCommandResultItem)item, machine);
                    break;

                case AgentCommand.ClearRetryCount:
                    // No useful status to report here.
                    break;

                case AgentCommand.RunCollectionTask:
                    this.CompareAndUpdateCollectEvents((CollectEventsTaskCommandResultItem)item, machine);
                    break;

                // Delete-collection items are failed with the not-configured message on their
                // first comparison.
                case AgentCommand.DeleteCollectionTask:
                    ((NoCollectEventsTaskCommandResultItem)item).SetError(FormResources.CollectEventsNotConfigured);
                    break;

                case AgentCommand.Power:
                    // No way to tell if it's worked or not.
                    break;

                // An unhandled command throws, which ends the loop in the public CompareAndUpdate
                // and leaves the remaining items unchecked this round.
                default:
                    throw new NotImplementedException(item.CommandValue.ToString());
            }
        }

        /// <summary>
        /// Same three-way rule as the other comparers: complete when the current value matches the
        /// target, fail once the item's last update has reached its cutoff, otherwise queue the
        /// machine for another check-in.
        /// </summary>
        private void CompareAndUpdateAgentBinaries(
            UpdateAgentBinariesCommandResultItem item,
            Machine machine,
            IListeningAgent agent)
        {
            // The item was created with the agent manifest version for this agent's platform, and
            // IsDesiredValue judges the current framework version against it.
            item.CurrentValue = agent.FrameworkVersion;

            if (item.IsDesiredValue)
            {
                item.SetComplete(FormResources.SuccessfullyUpdatedAgentBinaries);
                return;
            }

            // For agent binaries the cutoff is 20 minutes after the item was created.
            if (item.LastUpdate >= item.CutoffTime)
            {
                item.SetError(FormResources.AgentHasntRespondedStoppingChecks);
                return;
            }

            this.EnqueueStatusCheck(machine);
        }

        private void CompareAndUpdateCheckin(
            CheckInCommandResultItem item,
            Machine machine)
        {
            // The item holds the earliest valid completion time, one millisecond after the
            // check-in recorded when the command was sent.
            item.CurrentValue = machine.LastAgentCheckIn;

            if (item.IsDesiredValue)
            {
                item.SetComplete(FormResources.SuccessfullyCheckedIn);
                return;
            }

            if (item.LastUpdate >= item.CutoffTime)
            {
                item.SetError(FormResources.AgentHasntRespondedStoppingChecks);
                return;
            }

            this.EnqueueStatusCheck(machine);
        }

        private void CompareAndUpdateCollectEvents(
            CollectEventsTaskCommandResultItem item,
            Machine machine)
        {
            // Event collection is judged by the machine's local upload time of events; the cutoff
            // is 10 minutes after creation.
            item.CurrentValue = machine.ACEventsLastUploadedLocalTime;

            if (item.IsDesiredValue)
            {
                item.SetComplete(FormResources.Completed);
                return;
            }

            if (item.LastUpdate >= item.CutoffTime)
            {
                item.SetError(FormResources.AgentHasntRespondedStoppingChecks);
                return;
            }

            this.EnqueueStatusCheck(machine);
        }

        /// <summary>
        /// Same rule as the binaries comparer, but against the patch catalog manifest version, with
        /// a 10-minute cutoff.
        /// </summary>
        private void CompareAndUpdatePatchData(
            UpdatePatchDataCommandResultItem item,
            Machine machine,
            IListeningAgent agent)
        {
            item.CurrentValue = agent.PatchDefinitionVersion;

            if (item.IsDesiredValue)
            {
                item.SetComplete(FormResources.SuccessfullyUpdatedPatchData);
                return;
            }

            if (item.LastUpdate >= item.CutoffTime)
            {
                item.SetError(FormResources.AgentHasntRespondedStoppingChecks);
                return;
            }

            this.EnqueueStatusCheck(machine);
        }

        private void CompareAndUpdateScan(
            RunScanCommandResultItem item,
            Machine machine)
        {
            // One item type serves both scans, so the command decides which scan date is read;
            // only these two commands are routed here.
            switch (item.CommandValue)
            {
                case AgentCommand.RunPatchScan:
                    item.CurrentValue = machine.LatestPatchScanDate;
                    break;

                case AgentCommand.RunAssetScan:
                    item.CurrentValue = machine.LatestAssetScanDate;
                    break;
            }

            if (item.IsDesiredValue)
            {
                // Scan completion carries no message, unlike the other comparers.
                item.SetComplete();
                return;
            }

            if (item.LastUpdate >= item.CutoffTime)
            {
                item.SetError(FormResources.AgentHasntRespondedStoppingChecks);
                return;
            }

            this.EnqueueStatusCheck(machine);
        }

        /// <summary>
        /// SetError is applied only when an item was built; a null item, meaning the machine was
        /// not loaded, is passed back unchanged.
        /// </summary>
        private static AgentCommandResultItem Create(
            IReadOnlyDictionary<int, Machine> latestMachines,
            IListeningAgent agent,
            AgentCommandErrorMessage message)
        {
            var item =
                CreateInternal(latestMachines, agent, message.CommandIssued, message.ControllerId);

            item?.SetError(message);

            return item;
        }

        private static AgentCommandResultItem Create(
            IReadOnlyDictionary<int, Machine> latestMachines,
            IListeningAgent agent,
            AgentCommandMessage message)
        {
            return CreateInternal(latestMachines, agent, message.CommandIssued, message.ControllerId);
        }

        /// <summary>
        /// Returns null when the machine cannot be found, and a null latestMachines skips the
        /// lookup, leaves machine null and so also returns null, through the second branch.
        /// </summary>
        private static AgentCommandResultItem CreateInternal(
            IReadOnlyDictionary<int, Machine> latestMachines,
            IListeningAgent agent,
            AgentCommand commandIssued,
            Guid id)
        {
            Machine machine = null;
            if (latestMachines != null && !latestMachines.TryGetValue(agent.ManagedMachineId, out machine))
            {
                Trace.Error(
                    "Machine named {0} with managed machine id {1} is not loaded and it should be",
                    agent.MachineName,
                    agent.ManagedMachineId);

                return null;
            }

            if (machine == null)
            {
                Trace.Error(
                    "Agent named {0} with managed machine id {1} is not loaded and it should be",
                    agent.MachineName,
                    agent.ManagedMachineId);

                return null;
            }

            // Buffers in minutes set each command's cutoff from local DateTime.Now; polling
            // intervals in seconds become the item's suggested interval.
            const int CheckinReconnectTimeInMinutes = 6;
            const int UpdateAgentBinariesBufferTimeInMinutes = 20;
            const int UpdatePatchDataBufferTimeInMinutes = 10;
            const int RunPatchScanBufferTimeInMinutes = 2 * 60;
            const int RunAssetScanBufferTimeInMinutes = 10;
            const int RunCollectionTaskInMinutes = 10;

            const double CheckinCommandPollingIntervalInSeconds = 15;
            const double UpdateAgentBinariesPollingIntervalInSeconds = 45;
            const double UpdatePatchDataCommandPollingIntervalInSeconds = 40;
            const double RunPatchScanIntervalInSeconds = 25;
            const double RunAssetScanIntervalInSeconds = 15;
            const double ClearRetryCountPollingIntervalInSeconds = 15;
            const double PowerTaskIntervalInSeconds = 30;
            const double RunCollectionTaskPollingIntervalInSeconds = 15;

            DateTime cutoffTime;

            switch (commandIssued)
            {
                // A check-in sent at 10:00 is given until 10:06, and the machine's current
                // check-in time is stored as the starting value.
                case AgentCommand.CheckIn:
                    cutoffTime = DateTime.Now.AddMinutes(CheckinReconnectTimeInMinutes);
                    var checkInTime = DetermineEarliestValidCompletionTime(machine.LastAgentCheckIn);

                    return new CheckInCommandResultItem(
                        id,
                        agent,
                        commandIssued,
                        checkInTime,
                        machine.LastAgentCheckIn,
                        cutoffTime,
                        TimeSpan.FromSeconds(CheckinCommandPollingIntervalInSeconds));

                case AgentCommand.UpdateAgentBinaries:
                    cutoffTime = DateTime.Now.AddMinutes(UpdateAgentBinariesBufferTimeInMinutes);
                    // The target version comes from the definition version store for the agent's
                    // platform and the starting value from the agent's current framework version.
                    return new UpdateAgentBinariesCommandResultItem(
                        id,
                        agent,
                        commandIssued,
                        DefinitionVersionStore.FindAgentManifestVersion(agent.Platform),
                        agent.FrameworkVersion,
                        cutoffTime,
                        TimeSpan.FromSeconds(UpdateAgentBinariesPollingIntervalInSeconds));

                case AgentCommand.UpdatePatchData:
                    cutoffTime = DateTime.Now.AddMinutes(UpdatePatchDataBufferTimeInMinutes);
                    return new UpdatePatchDataCommandResultItem(
                        id,
                        agent,
                        commandIssued,
                        DefinitionVersionStore.FindPatchCatalogManifestVersion(agent.Platform),
                        agent.PatchDefinitionVersion,
                        cutoffTime,
                        TimeSpan.FromSeconds(UpdatePatchDataCommandPollingIntervalInSeconds));

                case AgentCommand.RunAssetScan:
                    cutoffTime = DateTime.Now.AddMinutes(RunAssetScanBufferTimeInMinutes);
                    // scanTime is declared here and reused by the patch-scan case, since both
                    // cases share the switch scope.
                    var scanTime = DetermineEarliestValidCompletionTime(machine.LatestAssetScanDate);

                    return new RunScanCommandResultItem(
                        id,
                        agent,
                        commandIssued,
                        scanTime,
                        machine.LatestAssetScanDate,
                        cutoffTime,
                        TimeSpan.FromSeconds(RunAssetScanIntervalInSeconds));

                case AgentCommand.RunPatchScan:
                    // The patch-scan buffer is 2 * 60 = 120 minutes, so a scan sent at 10:00 is
                    // watched until 12:00.
                    cutoffTime = DateTime.Now.AddMinutes(RunPatchScanBufferTimeInMinutes);
                    scanTime = DetermineEarliestValidCompletionTime(machine.LatestPatchScanDate);

                    return new RunScanCommandResultItem(
                        id,
                        agent,
                        commandIssued,
                        scanTime,
                        machine.LatestPatchScanDate,
                        cutoffTime,
                        TimeSpan.FromSeconds(RunPatchScanIntervalInSeconds));

                // Power and ClearRetryCount items receive no cutoff or target value, only a poll
                // interval, and CompareAndUpdate never changes them.
                case AgentCommand.Power:
                    return new PowerTaskCommandResultItem(
                        id,
                        agent,
                        commandIssued,
                        TimeSpan.FromSeconds(PowerTaskIntervalInSeconds));

                case AgentCommand.ClearRetryCount:
                    return new ClearRetryCountResultItem(
                        id,
                        agent,
                        commandIssued,
                        TimeSpan.FromSeconds(ClearRetryCountPollingIntervalInSeconds));

                case AgentCommand.RunCollectionTask:
                    cutoffTime = DateTime.Now.AddMinutes(RunCollectionTaskInMinutes);

                    return new CollectEventsTaskCommandResultItem(
                        id,
                        agent,
                        commandIssued,
                        cutoffTime,
                        TimeSpan.FromSeconds(RunCollectionTaskPollingIntervalInSeconds));

                // A zero interval is passed, and CompareAndUpdate marks this item failed on its
                // first pass.
                case AgentCommand.DeleteCollectionTask:

                    return new NoCollectEventsTaskCommandResultItem(
                        id,
                        agent,
                        commandIssued,
                        TimeSpan.Zero);

                // An unknown command throws here; inside CreateViewItemsAsync this escapes the
                // ToArray call and fails the whole batch.
                default:
                    throw new NotImplementedException("Command: " + commandIssued);
            }
        }

        /// <summary>
        /// Example: a previous time of 09:30:00.000 yields 09:30:00.001, while null yields local
        /// midnight at the start of yesterday.
        /// </summary>
        private static DateTime DetermineEarliestValidCompletionTime(DateTime? previousTime)
        {
            // We expect the data to have changed staring with the next millisecond
            // following the last check. Subsequent checks will return a valid time
            // by adding a millisecond. If no prior run status, use yesterday, since
            // that'll always validate.
            return
                previousTime == null
                    ? DateTime.Today.AddDays(-1) // Yesterday.
                    : previousTime.GetValueOrDefault().AddMilliseconds(1);
        }

        /// <summary>
        /// Locked because RequestUpdatedStatusInternalAsync snapshots and clears the same set; an
        /// add must not interleave with that.
        /// </summary>
        private void EnqueueStatusCheck(Machine machine)
        {
            lock (this._machinesToCheckStatus)
            {
                this._machinesToCheckStatus.Add(machine);
            }
        }

        /// <summary>
        /// Ids are de-duplicated before the query; ToDictionary would throw if the repository
        /// returned two agents with the same managed machine id.
        /// </summary>
        private static async Task<IReadOnlyDictionary<int, Agent>> FindAgentInformationAsync(IEnumerable<int> machinesToMonitor)
        {
            var machineIds = machinesToMonitor.Distinct().ToArray();

            var agents =
                await RepositoryFactory
                    .Current
                    .CreateInstance<IAgentRepository>()
                    .FindAsync(machineIds, CancellationToken.None)
                    .ConfigureAwait(false);

            return agents.ToDictionary(agent => agent.ManagedMachineId);
        }

        /// <summary>
        /// The set is copied and cleared under the lock, and the send happens outside it so the
        /// lock is not held across the await; if the send fails these machines are not re-queued
        /// until a later CompareAndUpdate adds them again.
        /// </summary>
        private Task RequestUpdatedStatusInternalAsync()
        {
            Machine[] targets;
            lock (this._machinesToCheckStatus)
            {
                if (this._machinesToCheckStatus.Count == 0)
                    return Task.CompletedTask;

                targets = this._machinesToCheckStatus.ToArray();
                this._machinesToCheckStatus.Clear();
            }

            return SendCheckinToAgentsWithPendingCommandAsync(targets);
        }

        /// <summary>
        /// Builds one command controller for all the given machines and sends a single check-in
        /// request through it.
        /// </summary>
        private static async Task SendCheckinToAgentsWithPendingCommandAsync(IReadOnlyCollection<Machine> machines)
        {
            Trace.Verbose("SendCheckinToAgentsWithPendingCommandAsync count: {0}", machines.Count);

            var controller =
                await AgentCommandController
                    .CreateAsync(machines)
                    .ConfigureAwait(false);

            await controller
                .SendCheckInRequestAsync()
                .ConfigureAwait(false);
        }
    }
}
