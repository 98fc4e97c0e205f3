using System;
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// A bitmask; options combine with OR and each occupies one bit.
    /// </summary>
    [Flags]
    [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "Encapsulating permission bits")]
    public enum RebootInteractionOptions
    {
        /// <summary>
        /// None gives the user no control over the reboot.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// TRUE if the user can extend the reboot interaction window.
        /// Only used if PowerStatusOption is not 'None'.
        /// </summary>
        AllowExtension = 0x1,

        /// <summary>
        /// TRUE if the user can cancel reboot window / dialog.
        /// Only used if PowerStatusOption is not 'None'.
        /// </summary>
        AllowCancelTimeout = 0x2,

        /// <summary>
        /// TRUE if the user can cancel reboot altogether.
        /// Only used if PowerStatusOption is not 'None'.
        /// </summary>
        AllowCancelReboot = 0x4,

        /// <summary>
        /// TRUE if the reboot interaction window does not time-out as long as the
        /// logged on user is active.
        /// Only used if PowerStatusOption is not 'None'.
        /// </summary>
        AllowNoTimeout = 0x8,

        /// <summary>
        /// TRUE if the agent should do everything except issue an OS restart.
        /// This means the restart actions should be as if reboot happened,
        /// but the option to actually 'presend' the reboot is skipped.
        /// Only used if PowerStatusOption is not 'None'.
        /// </summary>
        NoRestart = 0x10,
        // The names the web API uses.
        UseSafetyDialogs = 0x20,
        RebootDoneWithNoDialog = 0x40,
        RebootHiddenWithoutUserSetting = 0x80,
        RebootVisibleWithoutUserSetting = 0x100,
        // The names the console's forms use.
        AllowExtend = AllowExtension,
        Extend = AllowExtension,
        ExtendReboot = AllowExtension,
        CancelTimeout = AllowCancelTimeout,
        Timeout = AllowCancelTimeout,
        AllowCancel = AllowCancelReboot,
        Cancel = AllowCancelReboot,
        CancelReboot = AllowCancelReboot,
        NoTimeout = AllowNoTimeout,
        IndefiniteCountdown = AllowNoTimeout,
        AllowCancelAppliesToLogoff = 0x200,
        Simulate = 0x400,
    }
}
