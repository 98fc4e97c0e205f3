using System.Xml.Linq;
using UEM;
using UEM.Helpers;

namespace PlugInActions.Interfaces
{
    /// <summary>
    /// Used to disable or enable add to cilpboard pocket functionality.
    /// </summary>
    public interface IActionPermissionControl
    {
        /// <summary>
        /// If the item has children.
        /// For use only by group items
        /// </summary>
        bool CanContainActions { get; }

        /// <summary>
        /// For items that do not contain event types, i.e. common groups
        /// </summary>
        /// <param name="targetEventType"></param>
        bool IsActionAllowed(UEM.EventType targetEventType);

        /// <summary>
        /// The other overload takes UEM.EventType, not PlugInActions.EventType. This one judges a
        /// serialized action element instead.
        /// </summary>
        bool IsActionAllowed(XElement targetAction);
        /// <summary>
        /// Checks by action type group rather than by a single action or event type.
        /// </summary>
        bool IsActionGroupAllowed(ActionTypeFlags actionType);
    }
}
