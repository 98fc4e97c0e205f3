/*
 * Holds a weekly run slot made of a day of the week and a time of day. TimeToRun defaults to
 * 23:00, and _dayOfWeek starts at the enum's zero value, Sunday.
 */
using System;

using MELRERO.Data.Services.Properties;

namespace MELRERO.Data.Services.Maintenance
{
    public sealed class SchedulingSettings
    {
        public static readonly TimeSpan DefaultTimeToRun = TimeSpan.FromHours(23.0);
        public static readonly TimeSpan DefaultACEventMaintenanceTimeToRun = TimeSpan.FromHours(3.0);
        public const DayOfWeek DefaultDayOfWeek = DayOfWeek.Sunday;

        public DayOfWeek DayOfWeek
        {
            get { return _dayOfWeek; }
            set { _dayOfWeek = value; }
        }

        public TimeSpan TimeToRun
        {
            get { return _timeToRun; }
            set
            {
                // Only times within one day are accepted, from zero (midnight) up to but not
                // including 24 hours; for example, 23:59 passes and exactly 24 hours throws.
                if (value < TimeSpan.Zero || value >= TimeSpan.FromDays(1.0))
                    throw new ArgumentOutOfRangeException(nameof(value), value, Resources.TimeSpanMustBeWithinADay);

                _timeToRun = value;
            }
        }

        private DayOfWeek _dayOfWeek;
        private TimeSpan _timeToRun = DefaultTimeToRun;
    }
}
