/*
 * Supplies the policy data items for the Protect agent's user interface. The constructor stores a
 * user-capabilities item that must be non-null. Each call to BuildDataItems returns a new list
 * holding a task map built from the given capabilities, followed by that same stored item.
 */
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Engines.Policy;

namespace MELRERO.Agent.Client.Protect.Policy
{
    internal sealed class ProtectAgentUserInterface : AgentUserInterface
    {
        private readonly UserInterfaceUserCapabilities _userInterfaceUserCapabilities;

        internal ProtectAgentUserInterface(UserInterfaceUserCapabilities userInterfaceUserCapabilities) : base("Protect Agent User Interface")
        {
            // Checking here at construction means every list that BuildDataItems returns carries a
            // non-null capabilities item.
            Argument.NotNull(userInterfaceUserCapabilities, nameof(userInterfaceUserCapabilities));

            _userInterfaceUserCapabilities = userInterfaceUserCapabilities;
        }

        public override IReadOnlyList<PolicyDataItemWriter> BuildDataItems(IEnumerable<Capability> capabilities)
        {
            Argument.NotNull(capabilities, nameof(capabilities));

            // The same stored user-capabilities instance goes into every returned list, always
            // after the task map.
            List<PolicyDataItemWriter> dataItems = new List<PolicyDataItemWriter>
                                                   {
                                                       new UserInterfaceTaskMap(capabilities),

                                                       _userInterfaceUserCapabilities
                                                   };
            return dataItems;
        }
    }
}
