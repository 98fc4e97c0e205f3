/*
 * Holds width and height constants in pairs, one pair for each message kind. Because they are
 * const, their values are copied into the code that reads them at compile time. Changing one
 * therefore means rebuilding that code.
 */
namespace AMConsole.MessageBoxSettings
{
    /// <summary>
    /// MessageBox default settings.
    /// </summary>
    internal static class MessageBoxDefaults
    {
        /// <summary>
        /// Every width here is 510 except SelfAuthorizationMessageWidth, so most kinds differ only
        /// in height.
        /// </summary>
        internal const int AccessDeniedMessageWidth = 510;
        internal const int AccessDeniedMessageHeight = 400;
        internal const int AccessRestrictedMessageWidth = 510;
        internal const int AccessRestrictedMessageHeight = 275;
        internal const int ApplicationLimitsExceededMessageWidth = 510;
        internal const int ApplicationLimitsExceededMessageHeight = 327;
        internal const int TimeLimitsWarningMessageWidth = 510;
        internal const int TimeLimitsWarningMessageHeight = 365;
        internal const int TimeLimitsDeniedMessageWidth = 510;
        internal const int TimeLimitsDeniedMessageHeight = 327;
        /// <summary>
        /// This is the only wider entry at 530, and it is paired with the tallest height, 500.
        /// </summary>
        internal const int SelfAuthorizationMessageWidth = 530;
        internal const int SelfAuthorizationMessageHeight = 500;
        /// <summary>
        /// 510 by 295 is shared by the self-authorization response, uninstall control and all three
        /// terminate variants below.
        /// </summary>
        internal const int SelfAuthorizationResponseWidth = 510;
        internal const int SelfAuthorizationResponseHeight = 295;
        internal const int SelfElevationWidth = 510;
        internal const int SelfElevationHeight = 420;
        internal const int UninstallControlWidth = 510;
        internal const int UninstallControlHeight = 295;
        internal const int EventLogControlWidth = 510;
        internal const int EventLogControlHeight = 310;
        /// <summary>
        /// The config-applied, IP-address-changed and connecting-device-changed kinds use identical
        /// sizes: 510 by 330 for warnings and 510 by 295 for the terminate variants.
        /// </summary>
        internal const int ConfigAppliedWarningWidth = 510;
        internal const int ConfigAppliedWarningHeight = 330;
        internal const int ConfigAppliedTerminateWidth = 510;
        internal const int ConfigAppliedTerminateHeight = 295;
        internal const int IPAddressChangedWarningWidth = 510;
        internal const int IPAddressChangedWarningHeight = 330;
        internal const int IPAddressChangedTerminateWidth = 510;
        internal const int IPAddressChangedTerminateHeight = 295;
        internal const int ConnectingDeviceChangedWarningWidth = 510;
        internal const int ConnectingDeviceChangedWarningHeight = 330;
        internal const int ConnectingDeviceChangedTerminateWidth = 510;
        internal const int ConnectingDeviceChangedTerminateHeight = 295;
    }
}
