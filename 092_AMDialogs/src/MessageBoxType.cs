/*
 * Lists sixteen message box kinds, with AccessDenied as the zero default value.
 */
namespace AM.Dialogs
{
    public enum MessageBoxType
    { 
        AccessDenied,
        TimeLimitsWarning, 
        TimeLimitsDenied, 
        ApplicationLimits, 
        /// <summary>
        /// Each ApplicationTermination cause comes as a Warning member followed directly by its
        /// Termination member.
        /// </summary>
        ApplicationTerminationConfigAppliedWarning, 
        ApplicationTerminationConfigAppliedTermination,
        ApplicationTerminationIPAddressWarning,
        ApplicationTerminationIPAddressTermination,
        ApplicationTerminationConnectingDeviceWarning,
        ApplicationTerminationConnectingDeviceTermination,
        SelfAuthorizationMessage,
        SelfAuthorizationResponse,
        PrivilegesRestricted,
        SelfElevation,
        UninstallControls,
        EventLogControls
    }
}
