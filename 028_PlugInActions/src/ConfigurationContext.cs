using System;
using ValroTro.Aom;
using UEM;

namespace PlugInActions
{
    /// <summary>
    /// Configuration context.
    /// </summary>
    public class ConfigurationContext
    {
        private readonly NodeBase _branch;

        /// <summary>
        /// With a null branch, EventType returns None but GeneralEventType throws.
        /// </summary>
        public ConfigurationContext(NodeBase branch)
        {
            _branch = branch;
        }

        /// <summary>
        /// Gets type of the event.
        /// </summary>
        public UEM.EventType EventType
        {
            get
            {
                return GetActionEvent(_branch);
            }
        }

        /// <summary>
        /// Gets current action event as a general type.
        /// </summary>
        public PlugInActions.EventType GeneralEventType
        {
            get
            {
                return GetCurrentActionEvent(_branch);
            }
        }

        /// <summary>
        /// Gets value indicating whether configuration type is reusable.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                // Configuration and Group nodes are reusable; every other event type is not.
                return EventType == UEM.EventType.ReusableNodes || EventType == UEM.EventType.ReusableConditions;
            }
        }

        /// <summary>
        /// Gets current action event as a general type.
        /// </summary>
        /// <param name="config">Configuration.</param>
        /// <returns>Type of event.</returns>
        public PlugInActions.EventType GetCurrentActionEvent(AomObjectBase config)
        {
            // Starts from the owner, so config itself is never tested. The nearest UserEvents or
            // ComputerEvents ancestor decides; if there is neither, the result is None.
            for (AomObjectBase branch = config.Owner; branch != null; branch = branch.Owner)
            {
                if (branch is UserEvents)
                {
                    return PlugInActions.EventType.User;
                }
                else if (branch is ComputerEvents)
                {
                    return PlugInActions.EventType.Computer;
                }
            }

            return PlugInActions.EventType.None;
        }

        /// <summary>
        /// Gets action event type.
        /// </summary>
        /// <param name="config">Branch to get event.</param>
        /// <returns>Event type.</returns>
        private UEM.EventType GetActionEvent(AomObjectBase config)
        {
            // Starts at config itself. The first NodeBase whose type is not None wins, so a nearer
            // typed node overrides its ancestors.
            for (AomObjectBase branch = config; branch != null; branch = branch.Owner)
            {
                if (branch is NodeBase)
                {
                    if (!((NodeBase)branch).EventType.Equals(UEM.EventType.None))
                    {
                        return ((NodeBase)branch).EventType;
                    }
                }
            }
            return UEM.EventType.None;
        }
    }
}
