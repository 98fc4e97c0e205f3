using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    ///     This message is for retrieving Virtual system information in background.
    /// </summary>
    public sealed class BackgroundRefreshVirtualInventoryMessage : Message
    {
    }
}
