/*
 * Describes when a deployment runs and works out its next run time. The static factories check
 * their input and fill the private constructor, which sets the fields a kind does not use to
 * neutral values (MinValue, zero, None, no weekdays). NextRun switches on RunType and reads only
 * the fields that kind set. Recurring kinds search forward from the given local time, day by day
 * or month by month, and return the first matching moment. It returns null when the search finds
 * none or the kind has no clock time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace MELRERO.Deployment.Scheduling
{
    /// <summary>
    /// When a deployment runs on its targets: right away, once, at the next boot, or recurring
    /// (weekly on given weekdays, monthly on a date, or monthly on a weekday of a given week).
    /// Times of day are offsets from midnight in the target's local time.
    /// </summary>
    [DataContract]
    public sealed class CalvavexSchedule
    {
        /// <summary>
        /// Weekdays are kept sorted and without repeats, and the DaysOfWeek getter exposes this
        /// same array as a read-only list.
        /// </summary>
        [DataMember]
        private readonly DayOfWeek[] _daysOfWeek;

        private CalvavexSchedule(ScheduleRunType runType, DateTime runOnceAt, TimeSpan interval, TimeSpan startTime, IEnumerable<DayOfWeek> daysOfWeek,
            ScheduleWeekOfMonth weekOfMonth, int dayOfMonth)
        {
            RunType = runType;
            RunOnceAt = runOnceAt;
            Interval = interval;
            StartTime = startTime;
            // Null becomes an empty array, and duplicates are dropped and the days sorted, so {
            // Friday, Monday, Friday } is stored as { Monday, Friday }.
            _daysOfWeek = daysOfWeek?.Distinct().OrderBy(d => d).ToArray() ?? Array.Empty<DayOfWeek>();
            WeekOfMonth = weekOfMonth;
            DayOfMonth = dayOfMonth;
        }

        [DataMember]
        public ScheduleRunType RunType { get; private set; }

        /// <summary>The local time of a one-time run; MinValue for other kinds.</summary>
        [DataMember]
        public DateTime RunOnceAt { get; private set; }

        /// <summary>Time between recurring runs.</summary>
        [DataMember]
        public TimeSpan Interval { get; private set; }

        /// <summary>Time of day of recurring runs.</summary>
        [DataMember]
        public TimeSpan StartTime { get; private set; }

        public IReadOnlyList<DayOfWeek> DaysOfWeek => _daysOfWeek;

        [DataMember]
        public ScheduleWeekOfMonth WeekOfMonth { get; private set; }

        /// <summary>Day of month (1-31) of a monthly-by-date schedule; 0 otherwise.</summary>
        [DataMember]
        public int DayOfMonth { get; private set; }

        /// <summary>
        /// Immediate, next-boot and one-time schedules are not recurring.
        /// </summary>
        public bool IsRecurring => RunType == ScheduleRunType.Weekly || RunType == ScheduleRunType.Monthly || RunType == ScheduleRunType.NthDayOfWeekOfMonth;

        public static CalvavexSchedule CreateRunImmediate() =>
            new CalvavexSchedule(ScheduleRunType.DeployAndRunOnAdHoc, DateTime.MinValue, TimeSpan.Zero, TimeSpan.Zero, null, ScheduleWeekOfMonth.None, 0);

        public static CalvavexSchedule CreateRunAtNextBoot() =>
            new CalvavexSchedule(ScheduleRunType.DeployAndRunAtNextBoot, DateTime.MinValue, TimeSpan.Zero, TimeSpan.Zero, null, ScheduleWeekOfMonth.None, 0);

        /// <summary>
        /// The kind is set to Local without shifting the clock value, and the time of day is also
        /// copied into StartTime.
        /// </summary>
        public static CalvavexSchedule CreateRunOnceAtLocal(DateTime localTime) =>
            new CalvavexSchedule(ScheduleRunType.DeployAndRunOnce, DateTime.SpecifyKind(localTime, DateTimeKind.Local), TimeSpan.Zero, localTime.TimeOfDay, null, ScheduleWeekOfMonth.None, 0);

        /// <summary>Recurs every <paramref name="interval"/> (whole days) at <paramref name="startTime"/> on the given weekdays.</summary>
        public static CalvavexSchedule CreateRecurringNotMonthly(TimeSpan interval, TimeSpan startTime, IEnumerable<DayOfWeek> daysOfWeek)
        {
            // Anything under a day is refused, including zero and negative spans.
            if (interval < TimeSpan.FromDays(1))
                throw new ArgumentOutOfRangeException(nameof(interval), "The interval must be at least one day.");
            CheckTimeOfDay(startTime, nameof(startTime));
            var days = daysOfWeek?.ToArray() ?? Array.Empty<DayOfWeek>();
            if (days.Length == 0)
                throw new ArgumentException("At least one weekday is needed.", nameof(daysOfWeek));
            return new CalvavexSchedule(ScheduleRunType.Weekly, DateTime.MinValue, interval, startTime, days, ScheduleWeekOfMonth.None, 0);
        }

        /// <summary>Recurs monthly; the days of <paramref name="dayAndTime"/> give the day of month, the rest the time of day.</summary>
        public static CalvavexSchedule CreateRecurringMonthlyByDate(TimeSpan dayAndTime)
        {
            // Days is the whole-day part, so a span of 15.08:30 gives day 15 and, once those days
            // are subtracted, a StartTime of 08:30.
            int day = dayAndTime.Days;
            if (day < 1 || day > 31)
                throw new ArgumentOutOfRangeException(nameof(dayAndTime), "The day of month must be from 1 to 31.");
            return new CalvavexSchedule(ScheduleRunType.Monthly, DateTime.MinValue, TimeSpan.Zero, dayAndTime - TimeSpan.FromDays(day), null, ScheduleWeekOfMonth.None, day);
        }

        public static CalvavexSchedule CreateRecurringMonthlyByDayWeek(TimeSpan startTime, IEnumerable<DayOfWeek> daysOfWeek, ScheduleWeekOfMonth weekOfMonth)
        {
            CheckTimeOfDay(startTime, nameof(startTime));
            var days = daysOfWeek?.ToArray() ?? Array.Empty<DayOfWeek>();
            if (days.Length == 0)
                throw new ArgumentException("At least one weekday is needed.", nameof(daysOfWeek));
            if (weekOfMonth == ScheduleWeekOfMonth.None)
                throw new ArgumentOutOfRangeException(nameof(weekOfMonth));
            return new CalvavexSchedule(ScheduleRunType.NthDayOfWeekOfMonth, DateTime.MinValue, TimeSpan.Zero, startTime, days, weekOfMonth, 0);
        }

        /// <summary>The next local time at or after <paramref name="fromLocal"/> this schedule runs; null for immediate and boot runs.</summary>
        public DateTime? NextRun(DateTime fromLocal)
        {
            switch (RunType)
            {
                case ScheduleRunType.DeployAndRunOnce:
                    // A one-time run that lies in the past gives null; DateTime comparison uses
                    // the clock value only and ignores Kind.
                    return RunOnceAt >= fromLocal ? RunOnceAt : (DateTime?)null;
                case ScheduleRunType.Weekly:
                    // Eight days cover today plus a full week, so a listed weekday whose start
                    // time has already passed today is found again seven days later. For example,
                    // from Monday 10:00 with StartTime 09:00 and only Monday listed, i = 7 returns
                    // the next Monday at 09:00.
                    for (int i = 0; i < 8; i++)
                    {
                        DateTime candidate = fromLocal.Date.AddDays(i) + StartTime;
                        if (candidate >= fromLocal && _daysOfWeek.Contains(candidate.DayOfWeek))
                            return candidate;
                    }
                    return null;
                case ScheduleRunType.Monthly:
                    // Thirteen months reach the same month a year on, and months shorter than
                    // DayOfMonth are skipped, so day 31 searched from 5 April finds 31 May and
                    // never an April date.
                    for (int i = 0; i < 13; i++)
                    {
                        DateTime month = new DateTime(fromLocal.Year, fromLocal.Month, 1).AddMonths(i);
                        if (DayOfMonth > DateTime.DaysInMonth(month.Year, month.Month))
                            continue;
                        // This is the first of the month plus DayOfMonth - 1 days; for example,
                        // day 15 adds 14 days.
                        DateTime candidate = month.AddDays(DayOfMonth - 1) + StartTime;
                        if (candidate >= fromLocal)
                            return candidate;
                    }
                    return null;
                case ScheduleRunType.NthDayOfWeekOfMonth:
                    for (int i = 0; i < 13; i++)
                    {
                        DateTime month = new DateTime(fromLocal.Year, fromLocal.Month, 1).AddMonths(i);
                        // Only days in the chosen week of this month whose weekday is listed are
                        // tried, earliest first.
                        foreach (DateTime day in DaysInWeekOfMonth(month).Where(d => _daysOfWeek.Contains(d.DayOfWeek)).OrderBy(d => d))
                        {
                            DateTime candidate = day + StartTime;
                            if (candidate >= fromLocal)
                                return candidate;
                        }
                    }
                    return null;
                default:
                    return null;
            }
        }

        private IEnumerable<DateTime> DaysInWeekOfMonth(DateTime firstOfMonth)
        {
            // Builds every date of the month, then picks the week's block of seven; Last takes the
            // final seven days, such as days 24 to 30 of a 30-day month.
            int days = DateTime.DaysInMonth(firstOfMonth.Year, firstOfMonth.Month);
            var all = Enumerable.Range(0, days).Select(d => firstOfMonth.AddDays(d)).ToArray();
            if (WeekOfMonth == ScheduleWeekOfMonth.Last)
                return all.Skip(days - 7);
            // A WeekOfMonth value of n selects days 7(n-1)+1 to 7n, and a block that runs past the
            // month's end yields only the days that exist.
            int week = (int)WeekOfMonth - 1;
            return all.Skip(week * 7).Take(7);
        }

        private static void CheckTimeOfDay(TimeSpan time, string name)
        {
            // Accepts 0:00 up to, but not including, 24:00.
            if (time < TimeSpan.Zero || time >= TimeSpan.FromDays(1))
                throw new ArgumentOutOfRangeException(name, "The time of day must be from 0:00 to 23:59.");
        }
    }
}
