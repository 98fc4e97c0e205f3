using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    using TaskIntervalType = MELRERO.Data.Protect.Policies.ScheduleIntervalType;

    /// <summary>
    /// A class defining the parameters for invoking an operation on calendar days: selected days of
    /// the week, a day of the month, or a relative day (e.g. the second Tuesday) of the month.
    /// </summary>
    [XmlRoot(ElementName = "CalendarTrigger", Namespace = "http://schemas.microsoft.com/windows/2004/02/mit/task")]
    public sealed class CalendarTrigger : Trigger
    {
        private static readonly string[] RelativeWeeks = { "1", "2", "3", "4", "Last" };

        private static readonly string[] Months =
        {
            "January", "February", "March", "April", "May", "June",
            "July", "August", "September", "October", "November", "December"
        };

        private readonly TimeSpan? _randomDelay;
        private readonly TaskIntervalType _intervalType;
        private readonly SelectedWeekdays? _weekdays;
        private readonly short[] _monthDays;
        private readonly short? _relativeDayOffset;
        private readonly int? _relativeDayAdditionalDays;

        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarTrigger"/> class.
        /// </summary>
        /// <param name="start">The starting time for the start boundary; its time of day is the time of invocation.</param>
        /// <param name="interval">The interval between subsequent invocations on the same day.</param>
        /// <param name="randomDelay">The maximum amount of a delay to apply before operation invocation.</param>
        /// <param name="intervalType">Weekly, Monthly (day of month) or MonthlyDOW (relative day of month).</param>
        /// <param name="weekdays">The days of the week the operation runs on.</param>
        /// <param name="monthDays">The days of the month the operation runs on.</param>
        /// <param name="relativeDayOffset">The week of the month (0 is the first, 4 the last) for a relative day.</param>
        /// <param name="relativeDayAdditionalDays">The days added after the relative day.</param>
        public CalendarTrigger(
            DateTime start,
            TimeSpan? interval,
            TimeSpan? randomDelay,
            TaskIntervalType intervalType,
            SelectedWeekdays? weekdays,
            IEnumerable<short> monthDays,
            short? relativeDayOffset,
            int? relativeDayAdditionalDays)
            : base(start, interval)
        {
            if (intervalType != TaskIntervalType.Weekly
             && intervalType != TaskIntervalType.Monthly
             && intervalType != TaskIntervalType.MonthlyDOW)
            {
                throw new ArgumentOutOfRangeException(nameof(intervalType), intervalType, null);
            }

            _randomDelay = randomDelay;
            _intervalType = intervalType;
            _weekdays = weekdays;
            _monthDays = (monthDays ?? Enumerable.Empty<short>()).ToArray();
            _relativeDayOffset = relativeDayOffset;
            _relativeDayAdditionalDays = relativeDayAdditionalDays;
        }

        private CalendarTrigger()
        {
        }

        /// <summary>
        /// Gets a duration for the maximum amount of a delay to apply before operation invocation.
        /// </summary>
        public Duration RandomDelay => _randomDelay == null ? null : new Duration(_randomDelay.Value);

        /// <summary>
        /// Gets the days added after the relative day of the month.
        /// </summary>
        public int? RelativeDayAdditionalDays => _relativeDayAdditionalDays;

        /// <inheritdoc/>
        public override void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            base.WriteXml(writer);

            if (RandomDelay != null)
            {
                writer.WriteElementString("RandomDelay", RandomDelay.ToString());
            }

            if (_intervalType == TaskIntervalType.Weekly)
            {
                writer.WriteStartElement("ScheduleByWeek");
                writer.WriteElementString("WeeksInterval", "1");
                WriteDaysOfWeek(writer);
                writer.WriteEndElement();
            }
            else if (_intervalType == TaskIntervalType.Monthly)
            {
                writer.WriteStartElement("ScheduleByMonth");
                writer.WriteStartElement("DaysOfMonth");
                foreach (short day in _monthDays)
                {
                    writer.WriteElementString("Day", day.ToString(CultureInfo.InvariantCulture));
                }

                writer.WriteEndElement();
                WriteMonths(writer);
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteStartElement("ScheduleByMonthDayOfWeek");
                writer.WriteStartElement("Weeks");
                int week = Math.Min(Math.Max((int)_relativeDayOffset.GetValueOrDefault(), 0), RelativeWeeks.Length - 1);
                writer.WriteElementString("Week", RelativeWeeks[week]);
                writer.WriteEndElement();
                WriteDaysOfWeek(writer);
                WriteMonths(writer);
                writer.WriteEndElement();
            }
        }

        private void WriteDaysOfWeek(XmlWriter writer)
        {
            writer.WriteStartElement("DaysOfWeek");
            SelectedWeekdays weekdays = _weekdays.GetValueOrDefault();
            foreach (SelectedWeekdays day in new[]
            {
                SelectedWeekdays.Sunday, SelectedWeekdays.Monday, SelectedWeekdays.Tuesday, SelectedWeekdays.Wednesday,
                SelectedWeekdays.Thursday, SelectedWeekdays.Friday, SelectedWeekdays.Saturday
            })
            {
                if ((weekdays & day) == day)
                {
                    writer.WriteElementString(day.ToString(), string.Empty);
                }
            }

            writer.WriteEndElement();
        }

        private static void WriteMonths(XmlWriter writer)
        {
            writer.WriteStartElement("Months");
            foreach (string month in Months)
            {
                writer.WriteElementString(month, string.Empty);
            }

            writer.WriteEndElement();
        }
    }
}
