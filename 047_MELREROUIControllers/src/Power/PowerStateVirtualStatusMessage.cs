using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Console.Power;

namespace MELRERO.UI.Controllers.Power
{
    /// <summary>
    /// Presentation messaging for when a <see cref="VirtualPowerMessage"/> has been received.
    /// </summary>
    public sealed class PowerStateVirtualStatusMessage : Message
    {
        /// <summary>
        /// Holds the virtual power payload; the constructor guarantees it is never null.
        /// </summary>
        private readonly VirtualPowerMessage _message;

        /// <summary>
        /// Presentation messaging for when a <see cref="VirtualPowerMessage"/> has been received.
        /// </summary>
        internal PowerStateVirtualStatusMessage(VirtualPowerMessage message)
        {
            // Only this assembly can raise the message, and a null payload is rejected.
            Argument.NotNull(message, nameof(message));
            _message = message;
        }

        /// <summary>
        /// The current status of the policy.
        /// </summary>
        public VirtualPowerMessage Message
        {
            get { return _message; }
        }
    }
}
