using System;
using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// A message that encapsulates the request to navigate to the event history.
    /// </summary>
    public sealed class NavigateToEventHistoryMessage : Message
    {
        /// <summary>
        /// Create an instance.
        /// </summary>
        /// <param name="startTime">Beginning of the date range.</param>
        internal NavigateToEventHistoryMessage(DateTime startTime)
        {
            // The value is stored as given, so its Kind is whatever the caller passed. Nothing
            // here converts it to local time.
            this._startTime = startTime;
        }

        /// <summary>
        /// The requested beginning of the date range (in local time).
        /// </summary>
        public DateTime StartTime => this._startTime;

        /// <summary>
        /// Readonly, so the start time cannot change after the message is sent.
        /// </summary>
        readonly DateTime _startTime;
    }
}
