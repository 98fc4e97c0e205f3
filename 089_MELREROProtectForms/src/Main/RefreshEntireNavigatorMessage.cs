/*
 * Message type with no data; receivers act on its type alone.
 */
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms.Main
{
    public sealed class RefreshEntireNavigatorMessage : Message
    {
    }
}
