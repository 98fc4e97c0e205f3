using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Console.Power;

namespace MELRERO.UI.Controllers.Power
{
    /// <summary>
    /// Presentation messaging for when a <see cref="PowerStateMessage"/> has been received.
    /// </summary>
    public sealed class PowerStateStatusMessage : Message
    {
        /// <summary>
        /// Always non-null; the internal constructor enforces it.
        /// </summary>
        private readonly PowerStateMessage _message;

        /// <summary>
        /// Presentation messaging for when a <see cref="PowerStateMessage"/> has been received.
        /// </summary>
        internal PowerStateStatusMessage(PowerStateMessage message)
        {
            // A null message throws here, so subscribers never need a null check on Message.
            Argument.NotNull(message, nameof(message));
            _message = message;
        }

        /// <summary>
        /// The current status of the policy.
        /// </summary>
        public PowerStateMessage Message
        {
            get { return _message; }
        }
    }
}
