using AMConsole.Models;

namespace AMConsole.Helper_Classes
{
    /// <summary>
    /// A control that implements this is asked first whether a drop is allowed, and only then gets
    /// the dropped event data.
    /// </summary>
    public interface IACEventDragDropHandler
    {
        /// <summary>
        /// Returns whether event data being dragged into this UI control is handled appropriately.
        /// </summary>
        /// <returns>Whether allowed.</returns>
        bool ACEventDataDropAllowed();

        /// <summary>
        /// Called when event data has been dragged into this UI control.
        /// </summary>
        /// <param name="eventData">The event data.</param>
        void ACEventDataDropped(ACEventDataModelSelection eventData);
    }
}
