using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Emails
{
    /// <summary>
    /// Reserved recipient kinds, stored by number.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public enum EmailRecordReserved
    {
        /// <summary>
        /// StandardUser is the zero default.
        /// </summary>
        StandardUser = 0,
        MachineOwner = 1,
        MachineAdministrator = 2,
        Administrator = 3,
        // The names the data layer's callers use for the same values.
        None = StandardUser,
        // The names the console's forms use.
        AdhocAdmin = 4,
        SendToAll = 5,
        SystemAdministrator = Administrator,
    }
}
