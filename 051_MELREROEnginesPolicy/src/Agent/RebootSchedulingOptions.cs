using System;
using MELRERO.Engines.Policy.SafeReboot;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Contains safe reboot options scheduling information for the agent update process.
    /// </summary>
    public class RebootSchedulingOptions
    {
        private readonly SafeRebootOptions _rebootOptions;
        private readonly RebootAction _rebootWhen;
        private readonly ScheduleType _scheduleType;
        private readonly DateTime? _scheduledDateTime;

        /// <summary>
        /// Creates a RebootSchedulingOptions with the specified reboot options.
        /// </summary>
        /// <param name="rebootWhen">When the client's safe reboot engine should evaluate the need to reboot the computer.</param>
        /// <param name="rebootOptions">The reboot options to use if the reboot should occur.</param>
        /// <param name="scheduleType">When the reboot should occur.</param>
        /// <param name="scheduleTime">When the reboot should occur.</param>
        public RebootSchedulingOptions(RebootAction rebootWhen, SafeRebootOptions rebootOptions, ScheduleType scheduleType, DateTime? scheduleTime)
        {
            // When the action is Never, the reboot options and schedule time may both be null.
            // Callers must check RebootWhen before using them.
            _rebootWhen = rebootWhen;
            if (rebootWhen != RebootAction.Never && rebootOptions == null)
                throw new ArgumentNullException("rebootOptions");
            // The Immediately schedule type does not need a time. The other schedule types need
            // one unless the reboot is Never.
            if (rebootWhen != RebootAction.Never && !scheduleTime.HasValue && scheduleType != ScheduleType.Immediately)
                throw new ArgumentNullException("scheduleTime");

            _scheduleType = scheduleType;
            _scheduledDateTime = scheduleTime;
            _rebootOptions = rebootOptions;
        }

        /// <summary>
        /// Gets when the client's safe reboot engine should evaluate the need to reboot the computer.
        /// </summary>
        public RebootAction RebootWhen
        {
            get { return _rebootWhen; }
        }

        /// <summary>
        /// Gets the reboot options to use if the reboot should occur.
        /// </summary>
        public SafeRebootOptions RebootOptions
        {
            get { return _rebootOptions; }
        }

        /// <summary>
        /// Gets the time the computer should be rebooted, if that time is specified.
        /// </summary>
        public DateTime? ScheduledDateTime
        {
            get { return _scheduledDateTime; }
        }

        /// <summary>
        /// Gets the type of specific time and date the reboot should occur.
        /// </summary>
        public ScheduleType ScheduleType
        {
            get { return _scheduleType; }
        }
    }
}
