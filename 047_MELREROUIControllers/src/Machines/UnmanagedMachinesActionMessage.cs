using System.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Policies;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Message for one or more machines sent from Unmanaged Machines workflow. May either be installing agents, or policy assignment.
    /// </summary>
    public sealed class UnmanagedMachinesActionMessage : Message
    {
        // For installing the agent - either direct or via console
        private readonly IReadOnlyCollection<MachineResolutionResultItem> _machinesInstall;
        /// <summary>
        /// Both fields are stored as given with no null check, so either may be null.
        /// </summary>
        private readonly Policy _policyToAssign;

        /// <summary>
        /// Constructs an UnmanagedMachinesActionMessage with the specified policy and machine results.
        /// </summary>
        public UnmanagedMachinesActionMessage(IReadOnlyCollection<MachineResolutionResultItem> machinesForInstall, Policy policy)
        {
            // The collection is kept by reference rather than copied, so later changes to it by
            // the sender show through Machines.
            _machinesInstall = machinesForInstall;
            _policyToAssign = policy;
        }

        /// <summary>
        /// Gets the machines that the action applies to.
        /// </summary>
        public IReadOnlyCollection<MachineResolutionResultItem> Machines => _machinesInstall;

        /// <summary>
        /// Gets the policy you wish to assign to the agent(s).
        /// </summary>
        public Policy PolicyToAssign => _policyToAssign;
    }
}
