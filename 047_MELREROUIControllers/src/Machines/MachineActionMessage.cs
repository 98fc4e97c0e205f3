/*
 * Carries a request to act on a set of machines, pairing one machine collection with exactly one
 * payload: a policy to assign, an agent command, a machine action, a policy task, or, in the last
 * constructor, a virtual machine collection with an action. Payload fields a constructor does not
 * set keep their default values, so consumers tell the request kind apart by which payload is set.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Agents;
using MELRERO.Virtual.Vim;
using System.Collections.Generic;

namespace MELRERO.UI.Controllers.Machines
{
    using Agent = MELRERO.Data.Services.Agents.Agent;
    public sealed class MachineActionMessage : Message
    {
        private readonly MachineAction _action;
        /// <summary>
        /// Field initializers run before each constructor body, so whichever collection a
        /// constructor does not assign stays an empty array rather than null.
        /// </summary>
        private readonly IReadOnlyCollection<Agent> _agents = System.Array.Empty<Agent>();
        private readonly AgentCommand _command;
        private readonly IReadOnlyCollection<Machine> _machines = System.Array.Empty<Machine>();
        private readonly Policy _policy;
        private readonly PolicyTask _taskToRun;
        private readonly IReadOnlyCollection<VirtualMachine> _virtualMachines = System.Array.Empty<VirtualMachine>();

        public MachineActionMessage(IReadOnlyCollection<Machine> machines, Policy actionData)
        {
            Argument.NotNull(machines, nameof(machines));
            Argument.NotNull(actionData, nameof(actionData));
            _machines = machines;
            _policy = actionData;
        }

        public MachineActionMessage(IReadOnlyCollection<Machine> machines, AgentCommand command)
        {
            Argument.NotNull(machines, nameof(machines));
            _machines = machines;
            _command = command;
        }

        public MachineActionMessage(IReadOnlyCollection<Machine> machines, MachineAction action)
        {
            Argument.NotNull(machines, nameof(machines));
            _machines = machines;
            _action = action;
        }

        public MachineActionMessage(IReadOnlyCollection<Machine> machines, PolicyTask taskToRun)
        {
            Argument.NotNull(machines, nameof(machines));
            Argument.NotNull(taskToRun, nameof(taskToRun));
            _machines = machines;
            _taskToRun = taskToRun;
        }

        /// <summary>
        /// This overload leaves Machines empty, so handlers must read VirtualMachines for requests
        /// built this way.
        /// </summary>
        public MachineActionMessage(IReadOnlyCollection<VirtualMachine> virtualMachines, MachineAction action)
        {
            Argument.NotNull(virtualMachines, nameof(virtualMachines));
            _virtualMachines = virtualMachines;
            _action = action;
        }

        public MachineAction Action => _action;

        public IReadOnlyCollection<Agent> Agents => _agents;

        public AgentCommand Command => _command;

        /// <summary>
        /// Counts both kinds of target together; for example, a message built from 3 machines
        /// reports 3 + 0 = 3, and one built from 2 virtual machines reports 0 + 2 = 2.
        /// </summary>
        public int MachineCount => (_machines?.Count ?? 0) + (_virtualMachines?.Count ?? 0);

        public IReadOnlyCollection<Machine> Machines => _machines;

        public Policy PolicyToAssign => _policy;

        public PolicyTask TaskToRun => _taskToRun;

        public IReadOnlyCollection<VirtualMachine> VirtualMachines => _virtualMachines;
    }
}
