/*
 * Turns a deployment schedule into a job schedule for the scheduler service. A switch on the run
 * kind picks the job kind and fills only the fields that kind uses, leaving the others at their
 * defaults. Recurring kinds start at today's date plus the schedule's start time. Weekday sets
 * become bit flags through ToFlags.
 */
using System;
using System.Linq;

namespace MELRERO.Deployment.Scheduling
{
    /// <summary>A job schedule of the product's own scheduler service on a target.</summary>
    public sealed class STSchedule
    {
        public STScheduleRunType RunType { get; set; }

        /// <summary>Local time of the (first) run.</summary>
        public DateTime RunDateTime { get; set; }

        /// <summary>Day of month for monthly-by-date jobs.</summary>
        public int Day { get; set; }

        /// <summary>Weekday flags (Sunday = 1, Monday = 2, ... Saturday = 64) for monthly-by-weekday jobs.</summary>
        public int MonthlyDayOfWeek { get; set; }

        public STScheduleWeekOfMonth MonthlyWeek { get; set; }

        /// <summary>Runs every this many periods (days or weeks).</summary>
        public int Interval { get; set; }

        /// <summary>How many periods the job keeps recurring.</summary>
        public int Duration { get; set; }

        /// <summary>Weekday flags (Sunday = 1 ... Saturday = 64) for weekly jobs.</summary>
        public int DaysToRun { get; set; }

        /// <summary>The scheduler job for a deployment schedule.</summary>
        public static STSchedule CreateFromManagedSchedule(CalvavexSchedule schedule)
        {
            if (schedule == null)
                throw new ArgumentNullException(nameof(schedule));
            switch (schedule.RunType)
            {
                case ScheduleRunType.DeployAndRunOnAdHoc:
                    return new STSchedule { RunType = STScheduleRunType.Immediate };
                case ScheduleRunType.DeployAndRunAtNextBoot:
                    return new STSchedule { RunType = STScheduleRunType.AtReboot };
                case ScheduleRunType.DeployAndRunOnce:
                    return new STSchedule { RunType = STScheduleRunType.Once, RunDateTime = schedule.RunOnceAt };
                case ScheduleRunType.Weekly:
                    // The day interval becomes whole weeks, rounded down and at least 1: 14 days
                    // gives 2, 10 days gives 1, and 3 days gives 0, raised to 1. Duration is
                    // always 52 periods.
                    return new STSchedule
                    {
                        RunType = STScheduleRunType.Weekly,
                        RunDateTime = DateTime.Today + schedule.StartTime,
                        Interval = Math.Max(1, (int)(schedule.Interval.TotalDays / 7)),
                        Duration = 52,
                        DaysToRun = ToFlags(schedule.DaysOfWeek),
                    };
                case ScheduleRunType.Monthly:
                    // The day of month is copied as given, with no range check here.
                    return new STSchedule { RunType = STScheduleRunType.MonthlyByDate, RunDateTime = DateTime.Today + schedule.StartTime, Day = schedule.DayOfMonth };
                case ScheduleRunType.NthDayOfWeekOfMonth:
                    // First to Fourth share the values 1 to 4 in both enums, so a cast maps them.
                    // Last is 5 here but 6 in the job enum, so it is mapped by name.
                    return new STSchedule
                    {
                        RunType = STScheduleRunType.MonthlyByWeekday,
                        RunDateTime = DateTime.Today + schedule.StartTime,
                        MonthlyDayOfWeek = ToFlags(schedule.DaysOfWeek),
                        MonthlyWeek = schedule.WeekOfMonth == ScheduleWeekOfMonth.Last ? STScheduleWeekOfMonth.Last : (STScheduleWeekOfMonth)(int)schedule.WeekOfMonth,
                    };
                default:
                    // Reached by any value outside the six named kinds, such as an integer cast to
                    // the enum.
                    throw new ArgumentOutOfRangeException(nameof(schedule), schedule.RunType, "The schedule kind is not known.");
            }
        }

        /// <summary>
        /// Each weekday sets bit 1 &lt;&lt; its number, so Sunday (0) gives 1 and Saturday (6)
        /// gives 64. Monday and Friday give 2 | 32 = 34. An empty set gives 0, and a repeated day
        /// adds nothing.
        /// </summary>
        internal static int ToFlags(System.Collections.Generic.IEnumerable<DayOfWeek> days) => days.Aggregate(0, (flags, day) => flags | (1 << (int)day));
    }
}
