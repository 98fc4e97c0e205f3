using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// A message that encapsulates the request to navigate to the security event history for application control.
    /// </summary>
    public sealed class NavigateToApplicationControlEventsMessage : Message
    {
        /// <summary>
        /// Create an instance.
        /// </summary>
        public NavigateToApplicationControlEventsMessage()
        {
        }
    }
}
