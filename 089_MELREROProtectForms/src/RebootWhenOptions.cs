/*
 * Holds when the reboot happens: a schedule type, a time, whether the reboot-when UI is shown and
 * the text for the immediate choice. A new instance shows the UI and schedules an exact time one
 * day ahead, in local time.
 */
namespace MELRERO.Protect.Forms
{
    using System;
    using MELRERO.Data.Protect.Policies;

    /// <summary>
    /// The options controlling just the reboot when options UI.
    /// </summary>
    public sealed class RebootWhenOptions
    {
        private DateTime _rebootWhenTime;
        private ScheduleType _scheduleType;
        private bool _showRebootWhen;
        /// <summary>
        /// Starts null; PowerSafeRebootOptions sets it to an empty string.
        /// </summary>
        private string _textImmediately;

        public RebootWhenOptions()
        {
            _showRebootWhen = true;
            _rebootWhenTime = DateTime.Now.AddDays(1);
            _scheduleType = ScheduleType.ExactDateTime;
        }

        public DateTime RebootWhenTime
        {
            get => _rebootWhenTime;
            set => _rebootWhenTime = value;
        }

        public ScheduleType ScheduleType
        {
            get => _scheduleType;
            set => _scheduleType = value;
        }

        public bool ShowRebootWhen
        {
            get => _showRebootWhen;
            set => _showRebootWhen = value;
        }

        public string TextImmediately
        {
            get => _textImmediately;
            set => _textImmediately = value;
        }
    }
}
