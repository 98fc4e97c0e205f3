namespace UEM.Helpers
{
    /// <summary>
    /// Extension methods that decide which action kinds may run outside the normal event flow.
    /// </summary>
    public static class ActionTypeFlagExtension
    {
        /// <summary>
        /// Determines whether the specified action type flags is pre trigger action allowed for the given event type.
        /// </summary>
        /// <param name="actionTypeFlags">The action type flags.</param>
        /// <param name="eventType">Type of the event.</param>
        /// <returns>
        ///   <c>true</c> if the specified action type flags is allowed pretrigger; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPreTriggerActionAllowed(this ActionTypeFlags actionTypeFlags, EventType eventType)
        {
            // The test is an exact equality, so a flags value that combines environment variables
            // with any other bit returns false; the event type does not affect the result.
            return actionTypeFlags == ActionTypeFlags.EnvironmentVariables;
        }

        /// <summary>
        /// Determines whether the specified action type flags is allowed pre session.
        /// </summary>
        /// <param name="actionTypeFlags">The action type flags.</param>
        /// <returns>
        ///   <c>true</c> if the specified action type flags is allowed pre session; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsPreSessionActionAllowed(this ActionTypeFlags actionTypeFlags)
        {
            // Check for Registry Hive Actions
            if ((actionTypeFlags & (ActionTypeFlags.Registry | ActionTypeFlags.HiveRegistry | ActionTypeFlags.RegistryImportWizard)) != 0)
            {
                // This is a mask test, so a value that carries any registry bit is allowed, even
                // when other bits are also set.
                return true;
            }

            // Check for Policies
            if ((actionTypeFlags & (ActionTypeFlags.ADMPolicies | ActionTypeFlags.ADMXPolicies)) != 0)
            {
                // Any policy bit is enough, and other bits in the same value do not change the
                // result.
                return true;
            }

            // Check for EnvironmentVariables
            if (actionTypeFlags == ActionTypeFlags.EnvironmentVariables)
            {
                // Unlike the mask tests above, environment variables must be the only flag set.
                return true;
            }

            // Check if it is one of the conditional actions
            if (EventActionControl.IsActionConditional(actionTypeFlags))
            {
                // The conditional check is left to EventActionControl, so the set of conditional
                // kinds is defined in one place.
                return true;
            }

            return false;
        }
    }
}
