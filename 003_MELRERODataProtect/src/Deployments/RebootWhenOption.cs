using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// Numbers are kept for the policy schema.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public enum RebootWhenOption
    {
        /// <summary>
        /// NoReboot is the zero default.
        /// </summary>
        NoReboot = 0,

        /// <summary>
        /// Legacy scheduling option for "system default setting".
        /// This remains in-place for compatibility with a policy schema change, but is
        /// no longer offered in the UI.
        /// This is the historical default.
        /// </summary>
        Immediate = 1,

        /// <summary>
        /// Reboots at a time of day; compare the date and time option at 3.
        /// </summary>
        ScheduledTime = 2,

        /// <summary>
        /// Reboots at a specific date and time.
        /// </summary>
        ScheduledDateTime = 3,

        /// <summary>
        /// 'Not a change to reboot settings, not a maximum reboot delay'
        /// </summary>
        ImmediateIfRequired = 4,

        /// <summary>
        /// 'Not a change to reboot settings'
        /// </summary>
        ScheduledTimeIfRequired = 5,

        /// <summary>
        /// Reboots at a date and time, but only when a reboot is required.
        /// </summary>
        ScheduledDateTimeIfRequired = 6,
        Never,
        // The names the web API uses.
        UseMinimumTime = 8,
        SpecifiedTime = 9,
        SpecifiedTimeRemindUser = 10,
        ConfirmTime = 11,
        ConfirmTimeRemindUser = 12,
        None = 13,
        OnLoggedInUserOnly = 14,
        // The names the console's forms use.
        AtNextOccurrence = 15,
        AutomaticReboot = 16,
        BeforeNextOccurrence = 17,
        Daily = 18,
        DoNotReboot = 19,
        Immediately = 20,
        ImmediatelyNoTimeout = 21,
        LatestSpecifiedTime = 22,
        LogOnUser = 23,
        MaximumElapsedTime = 24,
        MaximumElapsedTimeOrDaily = 25,
        MaximumElapsedTimeOrWeekly = 26,
        OnSpecificDate = 27,
        RebootAfter = 28,
        RebootIfRequired = 29,
        RebootIfRequiredAfter = 30,
        RebootIfRequiredLogOnUser = 31,
        RebootImmediate = 32,
        RebootNever = 33,
        RebootSafeImmediate = 34,
        RebootSafeTime = 35,
        RebootSafeTimeSpan = 36,
        RebootTime = 37,
        RebootTimeSpan = 38,
        Weekly = 39,
    }
}
