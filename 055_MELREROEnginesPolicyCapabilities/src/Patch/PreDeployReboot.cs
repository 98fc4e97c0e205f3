using System;
using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Represents reboot options.
    /// </summary>
    public sealed class PreDeployReboot : RebootSchedulingOptions
    {
        /// <summary>
        /// Initialize a new instance of the PreDeployReboot class.
        /// </summary>
        /// <param name="enabled">Reboot enabled state.</param>
        /// <param name="rebootOptions">Safe reboot options.</param>
        /// <param name="scheduleType">Reboot schedule type.</param>
        /// <param name="scheduleTime">Schedule time.</param>
        public PreDeployReboot(bool enabled, SafeRebootOptions rebootOptions, ScheduleType scheduleType, DateTime? scheduleTime)
            : base(enabled ? RebootAction.Always : RebootAction.Never, rebootOptions, scheduleType, scheduleTime)
        {
            // Marks the shared safe-reboot options as a pre-deployment reboot; this changes the
            // object that was passed in, not a copy.
            if (this.RebootOptions != null)
            {
                this.RebootOptions.PreReboot = true;
            }
        }

        /// <summary>
        /// Enabled reflects only RebootAction.Always, which the constructor sets when enabled is
        /// true.
        /// </summary>
        public bool Enabled => this.RebootWhen == RebootAction.Always;
    }
}
