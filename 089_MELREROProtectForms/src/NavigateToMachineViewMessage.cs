/*
 * Wraps one of two targets, a machine group or a named view, in a message object.
 */
namespace MELRERO.Protect.Forms {
    using MELRERO.Core.Messaging;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.UI.Controllers;

    public sealed class NavigateToMachineViewMessage : Message {
        /// <summary>
        /// Each constructor sets only its own property and leaves the other at its default value.
        /// </summary>
        internal NavigateToMachineViewMessage(ManagedGroupDetails machineGroup) => this.MachineGroup = machineGroup;
        internal NavigateToMachineViewMessage(NamedItem namedView) => this.NamedView = namedView;

        internal ManagedGroupDetails MachineGroup { get; }
        internal NamedItem NamedView { get; }
    }
}
