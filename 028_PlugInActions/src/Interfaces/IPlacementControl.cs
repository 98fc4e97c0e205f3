using UEM;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// Rule controls the left right up down logic.
    /// </summary>
    public interface IPlacementControl
    {
        /// <summary>
        /// Action here is UEM.Action, and each check concerns only the selected action.
        /// </summary>
        bool CanMoveDown(Action selectedAction);
        bool CanMoveLeft(Action selectedAction);
        bool CanMoveRight(Action selectedAction);
        bool CanMoveUp(Action selectedAction);
    }
}
