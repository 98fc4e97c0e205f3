namespace MELRERO.AC.EventViewer
{
    /// <summary>
    /// Creates a type that is accepted by the event type grid.
    /// </summary>
    internal sealed class EventTypeGridRecord
    {
        /// <summary>
        /// Creates a new <see cref="EventTypeGridRecord"/>
        /// </summary>
        /// <param name="eventId">The event type ID.</param>
        /// <param name="eventName">The event type name.</param>
        public EventTypeGridRecord(int eventId, string eventName)
        {
            // The ID and name are stored as given; nothing checks that they match.
            this.EventId = eventId;
            // A null name is kept as is and shows as an empty cell in the grid.
            this.EventName = eventName;
        }

        /// <summary>
        /// Gets the event type ID.
        /// </summary>
        public int EventId { get;  }

        /// <summary>
        /// Gets the event type name.
        /// </summary>
        public string EventName { get;  }
    }
}
