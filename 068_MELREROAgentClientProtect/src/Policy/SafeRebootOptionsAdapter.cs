using MELRERO.Data.Protect.Policies;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Agent.Client.Protect.Policy
{
    /// <summary>
    /// Defines a mechanism for finding (or creating) the agent specific reboot options related methods.
    /// </summary>
    internal static class SafeRebootOptionsAdapter
    {
        #region Internal Methods

        /// <summary>
        /// Creates a safe reboot options object based on the agent object.
        /// </summary>
        /// <param name="agentRebootOptions">The agent reboot options to transform.</param>
        /// <returns>The transformed safe reboot options.</returns>
        internal static SafeRebootOptions CreateSafeRebootOptions(RebootOptionsPart agentRebootOptions)
        {
            // Options that are never nullable are copied straight across.
            var options = new SafeRebootOptions
            {
                InteractionType = (MELRERO.Engines.Policy.SafeReboot.InteractionType)agentRebootOptions.InteractionType,
                InteractiveCutoff = agentRebootOptions.InteractiveCutoff,
                IsCancelRebootAllowed = agentRebootOptions.IsCancelRebootAllowed,
                IsCancelTimeoutAllowed = agentRebootOptions.IsCancelTimeoutAllowed,
                IsExtendAllowed = agentRebootOptions.IsExtendAllowed,
                RebootAction = (MELRERO.Engines.Policy.SafeReboot.RebootAction)agentRebootOptions.RebootAction,
                ShutdownDialogSeconds = agentRebootOptions.ShutdownDialogSeconds,
                TargetPowerState = (MELRERO.Engines.Policy.SafeReboot.TargetPowerState)agentRebootOptions.TargetPowerState
            };

            // Nullable values are set only when present, so an absent value keeps the default from
            // SafeRebootOptions instead of being overwritten.
            if (agentRebootOptions.ExtendIncrementMinutes.HasValue)
            {
                options.ExtendIncrementMinutes = agentRebootOptions.ExtendIncrementMinutes.Value;
            }

            if (agentRebootOptions.InitialCountdown.HasValue)
            {
                options.InitialCountdown = agentRebootOptions.InitialCountdown.Value;
            }

            if (agentRebootOptions.Timeout.HasValue)
            {
                options.Timeout = agentRebootOptions.Timeout.Value;
            }

            return options;
        }
        #endregion
    }
}
