using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Services.Interfaces.Console.Power;

namespace MELRERO.UI.Controllers.Power
{
    /// <summary>
    /// Presentation messaging for when a <see cref="PowerStateDeployMessage"/> has been received.
    /// </summary>
    public sealed class PowerStateDeployStatusMessage : Message
    {
        /// <summary>
        /// Wrapped payload; always non-null because the constructor rejects null.
        /// </summary>
        private readonly PowerStateDeployMessage _message;

        /// <summary>
        /// Presentation messaging for when a <see cref="PowerStateDeployMessage"/> has been received.
        /// </summary>
        internal PowerStateDeployStatusMessage(PowerStateDeployMessage message)
        {
            // Construction is limited to this assembly, and a null payload throws.
            Argument.NotNull(message, nameof(message));
            _message = message;
        }

        /// <summary>
        /// The current status of the policy.
        /// </summary>
        public PowerStateDeployMessage Message
        {
            get { return _message; }
        }
    }
}
