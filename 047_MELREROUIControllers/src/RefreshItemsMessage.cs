using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Defines a message to publish to refresh items of certain type.
    /// </summary>
    public sealed class RefreshItemsMessage : Message
    {
        private readonly NamedItem _namedItem;
        private readonly SummaryMessage _summaryMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshItemsMessage"/> class.
        /// </summary>
        /// <param name="namedItem">The type of items to refresh.</param>
        public RefreshItemsMessage(NamedItem namedItem)
        {
            // Summary message stays null with this constructor.
            _namedItem = namedItem;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshItemsMessage"/> class.
        /// </summary>
        /// <param name="namedItem">The type of items to refresh.</param>
        /// <param name="summaryMessage">An optional message to log that captures the session activity</param>
        public RefreshItemsMessage(NamedItem namedItem, SummaryMessage summaryMessage) : this(namedItem)
        {
            // The summary message is optional overall, but when this overload is used it must be
            // non-null.
            Argument.NotNull(summaryMessage, "summaryMessage");

            _summaryMessage = summaryMessage;
        }

        /// <summary>
        /// Gets the type of item to refresh.
        /// </summary>
        public NamedItem NamedItem
        {
            get { return _namedItem; }
        }

        /// <summary>
        /// Gets the message to log.
        /// </summary>
        public SummaryMessage SummaryMessage
        {
            get { return _summaryMessage; }
        }
    }
}
