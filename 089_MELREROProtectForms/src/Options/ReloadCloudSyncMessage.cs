/*
 * Message with no payload; its type alone carries the meaning.
 */
using MELRERO.Core.Messaging;
namespace MELRERO.Protect.Forms.Options
{
    public sealed class ReloadCloudSyncMessage : Message
    {
        public ReloadCloudSyncMessage()
        {
        }
    }
}
