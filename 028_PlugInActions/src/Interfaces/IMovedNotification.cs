using UEM;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// Action here is UEM.Action, since only UEM is imported.
    /// </summary>
    public interface IMovedNotification
    {
        /// <summary>
        /// Called by an item being moved left to implement actions to be take upon being moved
        /// </summary>
        /// <param name="action"></param>
        void MoveLeftComplete(Action action);

    }
}
