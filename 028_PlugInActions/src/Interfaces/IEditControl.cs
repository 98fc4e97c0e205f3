namespace PlugInActions.Interfaces
{
    /// <summary>
    /// Used to configure the visibility actions related to the edit menu.
    /// </summary>
    public interface IEditControl
    {
        /// <summary>
        /// If this is set to false the following will not be able to change enabled status from this action.
        /// Any contained actions will NOT be able to change their status either.
        ///  
        /// </summary>
        bool CanChangeEnabledState { get; }

        /// <summary>
        /// If this is set to false the following will not be able to change stop if fails status from this action.
        /// Any contained actions will NOT be able to change their status either.
        /// </summary>
        bool CanChangeStopIfFailsState { get; }

        /// <summary>
        /// If this is set to false the menu option to copy will be disabled for this action.
        /// At this time is not checked for child actions, and child action can be copied.
        /// </summary>
        bool CanCopy { get; }

        /// <summary>
        /// Only For Environment Manager use. If false it will not allow this action to be copied to a reusable condition.
        /// </summary>
        bool CanCopyToReusableCondition { get; }

        /// <summary>
        /// If this is set to false the menu option to copy and delete will be disabled for this action.
        /// At this time is not checked for child actions, and child action can be copied.
        /// </summary>
        bool CanCut { get; }

        /// <summary>
        /// If this is set to false the menu option to  will be disabled for this action.
        /// At this time is not checked for child actions, and child action can be copied.
        /// </summary>
        bool CanDelete { get; }
    }
}
