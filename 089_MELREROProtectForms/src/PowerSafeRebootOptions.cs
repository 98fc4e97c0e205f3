/*
 * Configures Safe Reboot options for power-state tasks. All force-reboot choices and the
 * reboot-when UI are hidden, and the target power state choice is shown. The policy part is bound
 * using the base class's three-group defaults.
 */
namespace MELRERO.Protect.Forms
{
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Deployment.Packaging;

    internal sealed class PowerSafeRebootOptions : ConfigSafeRebootOptions
    {
        public PowerSafeRebootOptions(RebootOptionsPart part)
            : base(SafeRebootRequestor.Power)
        {
            ForceRebootOptions.RebootAction = RebootAction.AlwaysReboot;
            ForceRebootOptions.ShowAlways = false;
            ForceRebootOptions.ShowNever = false;
            ForceRebootOptions.ShowWhenRequired = false;
            InteractionOptions.InteractionType = InteractionType.Interactive;
            PowerStateOptions.ShowTargetPowerStateOptions = true;
            RebootWhenOptions.ScheduleType = ScheduleType.RelativeDateTime;
            RebootWhenOptions.ShowRebootWhen = false;
            RebootWhenOptions.TextImmediately = string.Empty;

            Bind(part);

            // Bind copies RebootAction and ScheduleType from the part, so these are set again to
            // force AlwaysReboot and a relative schedule.
            ForceRebootOptions.RebootAction = RebootAction.AlwaysReboot;
            RebootWhenOptions.ScheduleType = ScheduleType.RelativeDateTime;
            PowerStateOptions.ShowTargetPowerStateOptions = true;
        }
    }
}
