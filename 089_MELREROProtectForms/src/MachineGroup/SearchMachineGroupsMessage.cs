using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms.MachineGroup
{
    /// <summary>
    ///     A simple 'Marker' Message type.
    /// </summary>
    public sealed class SearchMachineGroupsMessage : Message
    {
    }
}
