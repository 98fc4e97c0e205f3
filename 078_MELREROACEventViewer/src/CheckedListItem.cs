using System.Globalization;

namespace MELRERO.AC.EventViewer
{
    /// <summary>
    /// One entry in the event selection list, pairing an event id with its description.
    /// </summary>
    internal sealed class CheckedListItem
    {
        #region Construction
        /// <summary>
        /// Constructs an instance of <see cref="CheckedListItem"/>.
        /// </summary>
        /// <param name="eventId">The event id for this item.</param>
        /// <param name="eventDescription">The description for this event id.</param>
        public CheckedListItem(int eventId, string eventDescription)
        {
            EventId = eventId;
            EventDescription = eventDescription;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets/sets the event description.
        /// </summary>
        public string EventDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/sets the event id.
        /// </summary>
        public int EventId
        {
            get;
            set;
        }
        #endregion

        #region Method: ToString
        /// <summary>
        /// Gets a string representation of this <see cref="CheckedListItem"/>.
        /// </summary>
        /// <returns>A string representation of this <see cref="CheckedListItem"/>.</returns>
        public override string ToString()
        {
            // The checked list box displays this text, so each entry reads as the id followed by
            // the description.
            return string.Format(CultureInfo.CurrentCulture, "{0} {1}", EventId, EventDescription);
        }
        #endregion
    }
}
