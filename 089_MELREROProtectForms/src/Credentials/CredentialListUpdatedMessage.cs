/*
 * A messaging notice that the credential list was updated, carrying the non-null object that
 * raised it so receivers can read it through Sender.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed class CredentialListUpdatedMessage : Message
    {
        public CredentialListUpdatedMessage(object sender)
        {
            Argument.NotNull(sender, nameof(sender));

            _sender = sender;
        }

        public object Sender
        {
            get
            {
                return _sender;
            }
        }

        private readonly object _sender;
    }
}
