/*
 * Sends commands to a set of listening agents and gathers each agent's outcome into an
 * AgentCommandResults tagged with this controller's id. The CreateAsync overloads turn machines
 * into agents through the agent repository and take the concurrency limit from environment
 * settings. SendRequestsAsync is the entry point: it builds a controller, then routes to a task or
 * command method. Those methods share one sequence: pick the target agents, announce the command
 * through the event aggregator when one exists, wait, run it through AgentCommands, then fold the
 * results.
 */
using MELRERO.Agent.Client.Protect;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.UI.Controllers.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Machines
{
    using Agent = MELRERO.Data.Services.Agents.Agent;
    public sealed class AgentCommandController
    {
        /// <summary>
        /// Fixed at construction and read by every send method; it can be empty, and most send
        /// methods then return an empty result without announcing anything.
        /// </summary>
        private readonly IReadOnlyCollection<IListeningAgent> _agents;

        /// <summary>
        /// May be null; the machines-only factory passes null, and SendAgentCommandAsync then
        /// publishes nothing and skips the delay.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Stamped on every AgentCommandMessage and AgentCommandResults this instance creates,
        /// tying announcements and results to the same controller.
        /// </summary>
        private readonly Guid _id = Guid.NewGuid();

        /// <summary>
        /// Limit handed to each AgentCommands; it comes from ConsoleThreadPoolCount, except for the
        /// empty controller, which gets 0.
        /// </summary>
        private readonly int _maxConcurrency;

        /// <summary>
        /// Pause after an announcement, before the command starts running on the agents.
        /// </summary>
        private readonly TimeSpan _delayAfterClientStateMessage = TimeSpan.FromSeconds(3.0);

        /// <summary>
        /// Private, so instances come only from the CreateAsync overloads, which resolve the agents
        /// and concurrency limit first.
        /// </summary>
        private AgentCommandController(IReadOnlyCollection<IListeningAgent> agents, IEventAggregator eventAggregator, int maxConcurrency)
        {
            _agents = agents;
            _eventAggregator = eventAggregator;
            _maxConcurrency = maxConcurrency;
        }

        /// <summary>
        /// Environment settings are read anew on every call to get the concurrency limit;
        /// eventAggregator is not checked and may be null.
        /// </summary>
        public static async Task<AgentCommandController> CreateAsync(IReadOnlyCollection<Agent> agents, IEventAggregator eventAggregator)
        {
            Argument.NotNull(agents, "agents");
            EnvironmentSettingsController environmentSettingsController = await EnvironmentSettingsController.CreateAsync(System.Threading.CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false);
            return new AgentCommandController(agents, eventAggregator, environmentSettingsController.ConsoleThreadPoolCount);
        }

        /// <summary>
        /// Machines whose HasAgent is false are dropped, so three machines with one lacking an
        /// agent yield two ids; the repository is queried even when no ids remain.
        /// </summary>
        public static async Task<AgentCommandController> CreateAsync(IReadOnlyCollection<Machine> machines, IEventAggregator eventAggregator)
        {
            Argument.NotNull(machines, "machines");
            int[] managedMachineIds = (from machine in machines
                        where machine.HasAgent
                        select machine.ManagedMachineId).ToArray();
            IReadOnlyCollection<Agent> agents = await RepositoryFactory.Current.CreateInstance<IAgentRepository>().FindAsync(managedMachineIds, System.Threading.CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false);
            return await CreateAsync(agents, eventAggregator).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Without an aggregator, commands from this controller are neither announced nor delayed.
        /// </summary>
        public static async Task<AgentCommandController> CreateAsync(IReadOnlyCollection<Machine> machines)
        {
            Argument.NotNull(machines, "machines");
            int[] managedMachineIds = (from m in machines
                        where m.HasAgent
                        select m.ManagedMachineId).ToArray();
            // With no agent-bearing machines, the repository and environment settings are never
            // touched.
            if (managedMachineIds.Length == 0)
            {
                return new AgentCommandController(Array.Empty<IListeningAgent>(), null, 0);
            }
            IReadOnlyCollection<Agent> agents = await RepositoryFactory.Current.CreateInstance<IAgentRepository>().FindAsync(managedMachineIds, System.Threading.CancellationToken.None).ConfigureAwait(continueOnCapturedContext: false);
            return await CreateAsync(agents, null).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// An empty agent set returns empty results at once, without an announcement.
        /// </summary>
        public async Task<AgentCommandResults> SendCheckInRequestAsync()
        {
            if (_agents.Count == 0)
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.CheckIn, _agents).ConfigureAwait(continueOnCapturedContext: false);
            IReadOnlyList<AgentCommandResult> commands = await new AgentCommands(_agents, _maxConcurrency).ExecuteCheckInCommandAsync().ConfigureAwait(continueOnCapturedContext: false);
            return BuildAgentCommandResults(AgentCommand.CheckIn, commands);
        }

        /// <summary>
        /// Machines win over Agents when both are filled, and TaskToRun wins over Command; returns
        /// null when neither list has entries.
        /// </summary>
        public static async Task<AgentCommandResults> SendRequestsAsync(MachineActionMessage message, IEventAggregator eventAggregator)
        {
            Argument.NotNull(message, "message");
            AgentCommandController agentCommandController = null;
            if (message.Machines.Count > 0)
            {
                agentCommandController = await CreateAsync(message.Machines, eventAggregator).ConfigureAwait(continueOnCapturedContext: false);
            }
            else if (message.Agents.Count > 0)
            {
                agentCommandController = await CreateAsync(message.Agents, eventAggregator).ConfigureAwait(continueOnCapturedContext: false);
            }
            if (agentCommandController == null)
            {
                Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\ST.UI.Controllers\\Machines\\AgentCommandController.cs", 163).Warning("No machines for action={0}, command={1}", message.Action, message.Command);
                // Callers must handle this null result, which differs from the empty
                // AgentCommandResults that the send methods return.
                return null;
            }
            if (message.TaskToRun != null)
            {
                return await agentCommandController.SendRunTaskRequestAsync(message.TaskToRun).ConfigureAwait(continueOnCapturedContext: false);
            }
            // UpdatePatchData and CollectEvents load policies through a fresh PolicyController on
            // each call; any unmapped command throws NotImplementedException.
            return message.Command switch
            {
                AgentCommand.CheckIn => await agentCommandController.SendCheckInRequestAsync().ConfigureAwait(continueOnCapturedContext: false),
                AgentCommand.ClearRetryCount => await agentCommandController.SendClearRetryCountRequestAsync().ConfigureAwait(continueOnCapturedContext: false),
                AgentCommand.UpdatePatchData => await agentCommandController.SendUpdatePatchDataRequestAsync((await PolicyController.CreatePolicyControllerAsync().ConfigureAwait(continueOnCapturedContext: false)).Policies).ConfigureAwait(continueOnCapturedContext: false),
                AgentCommand.UpdateBinaries => await agentCommandController.SendUpdateBinariesRequestAsync().ConfigureAwait(continueOnCapturedContext: false),
                AgentCommand.CollectEvents => await agentCommandController.SendCollectEventsRequestAsync((await PolicyController.CreatePolicyControllerAsync().ConfigureAwait(continueOnCapturedContext: false)).Policies).ConfigureAwait(continueOnCapturedContext: false),
                _ => throw new NotImplementedException("Action not mapped: " + message.Command.ToString()),
            };
        }

        /// <summary>
        /// Each result is recorded under the same lastCommand along with its agent and exception,
        /// in the order the list gives them.
        /// </summary>
        private AgentCommandResults BuildAgentCommandResults(AgentCommand lastCommand, IReadOnlyList<AgentCommandResult> commands)
        {
            AgentCommandResults agentCommandResults = new AgentCommandResults(_id, _eventAggregator);
            foreach (AgentCommandResult command in commands)
            {
                agentCommandResults.AddAgentCommandResult(command.Agent, lastCommand, command.Exception);
            }
            return agentCommandResults;
        }

        /// <summary>
        /// Announcing first means listeners learn of the command, with its targets and this
        /// controller's id, before execution begins; the delay then holds execution back three
        /// seconds.
        /// </summary>
        private async Task SendAgentCommandAsync(AgentCommand agentCommand, IReadOnlyCollection<IListeningAgent> agentsTargetedForCommand)
        {
            if (_eventAggregator == null)
            {
                return;
            }
            _eventAggregator.Send(new AgentCommandMessage(_id, agentCommand, agentsTargetedForCommand));
            await Task.Delay(_delayAfterClientStateMessage).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Windows and UNIX retry counts are cleared in separate batches, each a new AgentCommands
        /// over the full agent list, with Windows results first; two Windows and one UNIX agent
        /// trigger both batches.
        /// </summary>
        private async Task<AgentCommandResults> SendClearRetryCountRequestAsync()
        {
            if (_agents.Count == 0)
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.ClearRetryCount, _agents).ConfigureAwait(continueOnCapturedContext: false);
            List<AgentCommandResult> results = new List<AgentCommandResult>();
            // The null-conditional makes an agent without a Platform fail both checks, so if no
            // agent is Windows or UNIX the result is empty.
            if (_agents.Any((IListeningAgent agent) => agent.Platform?.OSType == MELRERO.Engines.OSType.Win))
            {
                results.AddRange(await new AgentCommands(_agents, _maxConcurrency).ClearWindowsRetryCountCommandAsync().ConfigureAwait(continueOnCapturedContext: false));
            }
            if (_agents.Any((IListeningAgent agent) => agent.Platform?.OSType == MELRERO.Engines.OSType.UNIX))
            {
                results.AddRange(await new AgentCommands(_agents, _maxConcurrency).ClearLinuxRetryCountCommandAsync().ConfigureAwait(continueOnCapturedContext: false));
            }
            return BuildAgentCommandResults(AgentCommand.ClearRetryCount, results);
        }

        private async Task<AgentCommandResults> SendCollectEventsRequestAsync(IReadOnlyCollection<Policy> policies)
        {
            // The validator splits the agents by whether event collection is enabled for them
            // under the given policies.
            AgentCommandValidator agentCommandValidator = new AgentCommandValidator(_agents, policies);
            IReadOnlyList<IListeningAgent> agentsCollectEvents = await agentCommandValidator.SelectAgentsCollectEventTasks(isEventCollectionEnabled: true).ConfigureAwait(continueOnCapturedContext: false);
            IReadOnlyList<IListeningAgent> agentsNoCollectEvents = await agentCommandValidator.SelectAgentsCollectEventTasks(isEventCollectionEnabled: false).ConfigureAwait(continueOnCapturedContext: false);
            // Agents with collection disabled only receive a NoCollectEvents announcement; nothing
            // is executed on them and they add no results.
            if (agentsNoCollectEvents.Any())
            {
                await SendAgentCommandAsync(AgentCommand.NoCollectEvents, agentsNoCollectEvents).ConfigureAwait(continueOnCapturedContext: false);
            }
            // An empty enabled group still returns empty results, even after the disabled group
            // was announced.
            if (!agentsCollectEvents.Any())
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.CollectEvents, agentsCollectEvents).ConfigureAwait(continueOnCapturedContext: false);
            // Only the enabled group runs the command, so the results cover just those agents.
            IReadOnlyList<AgentCommandResult> commands = await new AgentCommands(agentsCollectEvents, _maxConcurrency).ExecuteCollectEventsCommandAsync().ConfigureAwait(continueOnCapturedContext: false);
            return BuildAgentCommandResults(AgentCommand.CollectEvents, commands);
        }

        /// <summary>
        /// Only the task's name reaches the agents; the full agent set is targeted, with no
        /// filtering by platform or policy.
        /// </summary>
        private async Task<AgentCommandResults> SendRunAssetTaskRequestAsync(PolicyTask task)
        {
            if (_agents.Count == 0)
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.RunAssetTask, _agents).ConfigureAwait(continueOnCapturedContext: false);
            IReadOnlyList<AgentCommandResult> commands = await new AgentCommands(_agents, _maxConcurrency).ExecuteAssetTaskCommandAsync(task.Name).ConfigureAwait(continueOnCapturedContext: false);
            return BuildAgentCommandResults(AgentCommand.RunAssetTask, commands);
        }

        /// <summary>
        /// Announced as RunPatchTask, the same command the Windows patch path uses; only the
        /// execution call differs.
        /// </summary>
        private async Task<AgentCommandResults> SendRunLinuxPatchTaskRequestAsync(PolicyTask task)
        {
            if (_agents.Count == 0)
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.RunPatchTask, _agents).ConfigureAwait(continueOnCapturedContext: false);
            IReadOnlyList<AgentCommandResult> commands = await new AgentCommands(_agents, _maxConcurrency).ExecuteLinuxPatchTaskCommandAsync(task.Name).ConfigureAwait(continueOnCapturedContext: false);
            return BuildAgentCommandResults(AgentCommand.RunPatchTask, commands);
        }

        /// <summary>
        /// Follows the same empty check, announce, execute and fold sequence as the other task
        /// methods, passing only the task name.
        /// </summary>
        private async Task<AgentCommandResults> SendRunPowerTaskRequestAsync(PolicyTask task)
        {
            if (_agents.Count == 0)
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.RunPowerTask, _agents).ConfigureAwait(continueOnCapturedContext: false);
            IReadOnlyList<AgentCommandResult> commands = await new AgentCommands(_agents, _maxConcurrency).ExecutePowerTaskCommandAsync(task.Name).ConfigureAwait(continueOnCapturedContext: false);
            return BuildAgentCommandResults(AgentCommand.RunPowerTask, commands);
        }

        /// <summary>
        /// Not async; it returns the chosen method's task directly, and an unknown TaskType yields
        /// a completed empty result with a null aggregator, without announcing or executing
        /// anything.
        /// </summary>
        private Task<AgentCommandResults> SendRunTaskRequestAsync(PolicyTask taskToRun)
        {
            return taskToRun.TaskType switch
            {
                PolicyTaskType.LinuxUpdate => SendRunLinuxPatchTaskRequestAsync(taskToRun), 
                PolicyTaskType.Update => SendRunWindowsPatchTaskRequestAsync(taskToRun), 
                PolicyTaskType.Power => SendRunPowerTaskRequestAsync(taskToRun), 
                PolicyTaskType.Asset => SendRunAssetTaskRequestAsync(taskToRun), 
                _ => Task.FromResult(new AgentCommandResults(_id, null)), 
            };
        }

        /// <summary>
        /// Recorded as RunPatchTask, so the results do not say whether the Windows or the Linux
        /// path ran.
        /// </summary>
        private async Task<AgentCommandResults> SendRunWindowsPatchTaskRequestAsync(PolicyTask task)
        {
            if (_agents.Count == 0)
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.RunPatchTask, _agents).ConfigureAwait(continueOnCapturedContext: false);
            IReadOnlyList<AgentCommandResult> commands = await new AgentCommands(_agents, _maxConcurrency).ExecuteWindowsPatchTaskCommandAsync(task.Name).ConfigureAwait(continueOnCapturedContext: false);
            return BuildAgentCommandResults(AgentCommand.RunPatchTask, commands);
        }

        /// <summary>
        /// Targets every agent without filtering; an empty set returns empty results before any
        /// announcement.
        /// </summary>
        private async Task<AgentCommandResults> SendUpdateBinariesRequestAsync()
        {
            if (_agents.Count == 0)
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.UpdateBinaries, _agents).ConfigureAwait(continueOnCapturedContext: false);
            IReadOnlyList<AgentCommandResult> commands = await new AgentCommands(_agents, _maxConcurrency).ExecuteUpdateBinariesCommandAsync().ConfigureAwait(continueOnCapturedContext: false);
            return BuildAgentCommandResults(AgentCommand.UpdateBinaries, commands);
        }

        /// <summary>
        /// Only agents the validator selects as having patch tasks under the policies are announced
        /// and executed.
        /// </summary>
        private async Task<AgentCommandResults> SendUpdatePatchDataRequestAsync(IReadOnlyCollection<Policy> policies)
        {
            AgentCommandValidator agentCommandValidator = new AgentCommandValidator(_agents, policies);
            // The selection is synchronous here, unlike the awaited event-collection selection.
            IReadOnlyList<IListeningAgent> agentsPatch = agentCommandValidator.SelectAgentsWithPatchTasks();
            // With no selected agents, nothing is announced and empty results come back.
            if (agentsPatch.Count == 0)
            {
                return new AgentCommandResults(_id, _eventAggregator);
            }
            await SendAgentCommandAsync(AgentCommand.UpdatePatchData, agentsPatch).ConfigureAwait(continueOnCapturedContext: false);
            IReadOnlyList<AgentCommandResult> commands = await new AgentCommands(agentsPatch, _maxConcurrency).ExecuteUpdatePatchDataCommandAsync().ConfigureAwait(continueOnCapturedContext: false);
            return BuildAgentCommandResults(AgentCommand.UpdatePatchData, commands);
        }
    }
}
