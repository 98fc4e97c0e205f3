/*
 * Translates reboot settings stored in a policy (RebootOptionsPart) into the SafeReboot engine
 * types: either RebootSchedulingOptions, or PreDeployReboot, where the action collapses to a yes
 * or no. Both conversions share the helpers for the safe reboot options, schedule type and
 * schedule time. Enum values are carried across by numeric cast, so the two sides' enums must keep
 * matching numbers.
 */
using System;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// Converts <see cref="ST.Data.Protect.Policies.RebootOptionsPart"/> into <see cref="RebootSchedulingOptions"/> or <see cref="PreDeployReboot" />
    /// </summary>
    public static class RebootOptionsAdapter
    {
        /// <summary>
        /// Converts the specified <see cref="ST.Data.Protect.Policies.RebootOptionsPart"/>. into <see cref="RebootSchedulingOptions"/>
        /// </summary>
        public static RebootSchedulingOptions Create(RebootOptionsPart rebootOptions)
        {
            // A missing part means no reboot: action None, default safe reboot options, Immediate,
            // and no scheduled time.
            if (rebootOptions == null)
            {
                return new RebootSchedulingOptions(MELRERO.Engines.Policy.SafeReboot.RebootAction.None, new SafeRebootOptions(), MELRERO.Engines.Policy.SafeReboot.ScheduleType.Immediate, null);
            }

            return new RebootSchedulingOptions(
                MapRebootAction(rebootOptions.RebootAction),
                MapSafeRebootOptions(rebootOptions),
                MapScheduleType(rebootOptions.ScheduleType),
                MapScheduleTime(rebootOptions));
        }

        /// <summary>
        /// Converts the specified <see cref="ST.Data.Protect.Policies.RebootOptionsPart"/>. into <see cref="PreDeployReboot"/>
        /// </summary>
        public static PreDeployReboot CreatePreRebootOptions(RebootOptionsPart rebootOptions)
        {
            // Uses the same defaults as Create, with the reboot flag false.
            if (rebootOptions == null)
            {
                return new PreDeployReboot(false, new SafeRebootOptions(), MELRERO.Engines.Policy.SafeReboot.ScheduleType.Immediate, null);
            }

            // Any reboot action other than None turns the pre-deploy reboot on.
            return new PreDeployReboot(
                rebootOptions.RebootAction != MELRERO.Data.Protect.Policies.RebootAction.None,
                MapSafeRebootOptions(rebootOptions),
                MapScheduleType(rebootOptions.ScheduleType),
                MapScheduleTime(rebootOptions));
        }

        /// <summary>
        /// Maps the safe reboot options.
        /// </summary>
        /// <param name="rebootOptions">The reboot options.</param>
        public static SafeRebootOptions MapSafeRebootOptions(RebootOptionsPart rebootOptions)
        {
            // Create and CreatePreRebootOptions have already ruled out null, so this check matters
            // only for direct callers.
            Argument.NotNull(rebootOptions, "rebootOptions");

            // A missing extend increment, countdown or timeout becomes 0 or TimeSpan.Zero. A cast
            // that has no matching member is passed on without error, since C# enum casts do not
            // check range.
            var safeRebootOptions = new SafeRebootOptions
            {
                ExtendIncrementMinutes = rebootOptions.ExtendIncrementMinutes ?? 0,
                InitialCountdown = rebootOptions.InitialCountdown ?? TimeSpan.Zero,
                InteractionType = (MELRERO.Engines.Policy.SafeReboot.InteractionType)rebootOptions.InteractionType,
                InteractiveCutoff = rebootOptions.InteractiveCutoff,
                IsCancelRebootAllowed = rebootOptions.IsCancelRebootAllowed,
                IsCancelTimeoutAllowed = rebootOptions.IsCancelTimeoutAllowed,
                IsExtendAllowed = rebootOptions.IsExtendAllowed,
                RebootAction = MapRebootAction(rebootOptions.RebootAction),
                ShutdownDialogSeconds = rebootOptions.ShutdownDialogSeconds,
                TargetPowerState = (MELRERO.Engines.Policy.SafeReboot.TargetPowerState)rebootOptions.TargetPowerState,
                Timeout = rebootOptions.Timeout ?? TimeSpan.Zero
            };

            return safeRebootOptions;
        }

        static DateTime? MapScheduleTime(RebootOptionsPart rebootOptions)
        {
            switch (rebootOptions.ScheduleType)
            {
                // Immediate carries no time, matching the null used for the defaults.
                case MELRERO.Data.Protect.Policies.ScheduleType.Immediate:
                    return null;
                case MELRERO.Data.Protect.Policies.ScheduleType.AtSpecifiedTime:
                case MELRERO.Data.Protect.Policies.ScheduleType.AtDeviceSpecifiedTime:
                    // Reading Value throws InvalidOperationException when ScheduledDateTime is
                    // null, so both timed schedule types need a stored time.
                    return rebootOptions.ScheduledDateTime.Value;
                default:
                    // Any other schedule type fails the whole conversion, even though
                    // MapScheduleType alone would cast it.
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidScheduleType_1, rebootOptions.ScheduleType));
            }
        }

        static MELRERO.Engines.Policy.SafeReboot.RebootAction MapRebootAction(MELRERO.Data.Protect.Policies.RebootAction rebootAction)
        {
            // A plain numeric cast: for example, underlying value 2 on one side becomes 2 on the
            // other, whatever the member names are.
            return (MELRERO.Engines.Policy.SafeReboot.RebootAction)rebootAction; //1:1
        }

        static MELRERO.Engines.Policy.SafeReboot.ScheduleType MapScheduleType(MELRERO.Data.Protect.Policies.ScheduleType scheduleType)
        {
            return (MELRERO.Engines.Policy.SafeReboot.ScheduleType)scheduleType; //1:1
        }
    }
}
