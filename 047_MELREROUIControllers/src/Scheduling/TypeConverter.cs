using MELRERO.Core;
using MELRERO.Deployment.Scheduling;
using MELRERO.Services.Interfaces.Console.Scheduler;
using System;
using System.Collections.Generic;

namespace MELRERO.UI.Controllers.Scheduling
{
    /// <summary>
    /// Type converter
    /// </summary>
    public static class TypeConverter
    {
        /// <summary>
        /// Converts the last run time into a date time value based on the status of the task run
        /// </summary>
        /// <param name="task">The task.</param>
        public static DateTime? BuildLastRuntime(this ScheduledTaskDto task)
        {
            Argument.NotNull(task, nameof(task));

            if (!task.LastRuntime.HasValue)
            {
                return null;
            }

            //if the last run time is less let say 2 years from current year will be an un executed task
            if (task.LastRuntime.Value.Year < DateTime.UtcNow.Year - 2)
            {
                return null;
            }

            // Only UTC values are converted; Local and Unspecified values are returned as they
            // are, on the assumption that they already hold local time.
            var lastRuntime = task.LastRuntime.Value.Kind != DateTimeKind.Utc
                ? task.LastRuntime.Value
                : task.LastRuntime.Value.ToLocalTime();

            return lastRuntime;
        }

        /// <summary>
        /// Builds the next run time.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns></returns>
        public static DateTime? BuildNextRuntime(this ScheduledTaskDto task)
        {
            Argument.NotNull(task, nameof(task));

            // For one-time tasks the start boundary takes precedence over NextRuntime.
            if (task.IntervalType == IntervalTypeDto.RunOnce && task.StartBoundary.HasValue)
            {
                return task.StartBoundary.Value.Kind != DateTimeKind.Utc ?
                    task.StartBoundary.Value :
                    task.StartBoundary.Value.ToLocalTime();
            }

            if (task.NextRuntime.HasValue)
            {
                return task.NextRuntime.Value.Kind != DateTimeKind.Utc ?
                    task.NextRuntime.Value :
                    task.NextRuntime.Value.ToLocalTime();
            }

            return null;
        }

        /// <summary>
        /// Converts the specified days of week flags to an array of <see cref="DayOfWeek"/> values.
        /// </summary>
        /// <param name="daysOfWeekDto">The <see cref="DaysOfWeekDto"/> value to convert.</param>
        /// <returns>The matching <see cref="DayOfWeek"/> values.</returns>
        public static DayOfWeek[] ToDayOfWeek(this DaysOfWeekDto daysOfWeekDto)
        {
            // The output follows DayOfWeek order, Sunday first, whatever order the flags are in;
            // None gives an empty array.
            var result = new List<DayOfWeek>();

            if ((daysOfWeekDto & DaysOfWeekDto.Sunday) == DaysOfWeekDto.Sunday)
            {
                result.Add(DayOfWeek.Sunday);
            }

            if ((daysOfWeekDto & DaysOfWeekDto.Monday) == DaysOfWeekDto.Monday)
            {
                result.Add(DayOfWeek.Monday);
            }

            if ((daysOfWeekDto & DaysOfWeekDto.Tuesday) == DaysOfWeekDto.Tuesday)
            {
                result.Add(DayOfWeek.Tuesday);
            }

            if ((daysOfWeekDto & DaysOfWeekDto.Wednesday) == DaysOfWeekDto.Wednesday)
            {
                result.Add(DayOfWeek.Wednesday);
            }

            if ((daysOfWeekDto & DaysOfWeekDto.Thursday) == DaysOfWeekDto.Thursday)
            {
                result.Add(DayOfWeek.Thursday);
            }

            if ((daysOfWeekDto & DaysOfWeekDto.Friday) == DaysOfWeekDto.Friday)
            {
                result.Add(DayOfWeek.Friday);
            }

            if ((daysOfWeekDto & DaysOfWeekDto.Saturday) == DaysOfWeekDto.Saturday)
            {
                result.Add(DayOfWeek.Saturday);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Converts WeeksOfMonthDto to WeekOfMonth
        /// </summary>
        /// <param name="weeksOfMonth">The <see cref="WeeksOfMonthDto"/> value to convert.</param>
        /// <returns>A <see cref="ScheduleWeekOfMonth"/> equivalent.</returns>
        public static ScheduleWeekOfMonth ToScheduleWeekOfMonth(this WeeksOfMonthDto weeksOfMonth)
        {
            switch (weeksOfMonth)
            {
                case WeeksOfMonthDto.First:
                    return ScheduleWeekOfMonth.First;

                case WeeksOfMonthDto.Second:
                    return ScheduleWeekOfMonth.Second;

                case WeeksOfMonthDto.Third:
                    return ScheduleWeekOfMonth.Third;

                case WeeksOfMonthDto.Fourth:
                    return ScheduleWeekOfMonth.Fourth;

                case WeeksOfMonthDto.Last:
                    return ScheduleWeekOfMonth.Last;

                default:
                    // None and any value not listed above map to None rather than throwing.
                    return ScheduleWeekOfMonth.None;
            }
        }

        /// <summary>
        /// Converts WeeksOfMonthDto to STScheduleWeekOfMonth
        /// </summary>
        /// <param name="weeksOfMonth">The <see cref="WeeksOfMonthDto"/> value to convert.</param>
        /// <returns>A <see cref="STScheduleWeekOfMonth"/> equivalent.</returns>
        public static STScheduleWeekOfMonth ToSTScheduleWeekOfMonth(this WeeksOfMonthDto weeksOfMonth)
        {
            switch (weeksOfMonth)
            {
                case WeeksOfMonthDto.First:
                    return STScheduleWeekOfMonth.First;

                case WeeksOfMonthDto.Second:
                    return STScheduleWeekOfMonth.Second;

                case WeeksOfMonthDto.Third:
                    return STScheduleWeekOfMonth.Third;

                case WeeksOfMonthDto.Fourth:
                    return STScheduleWeekOfMonth.Fourth;

                case WeeksOfMonthDto.Last:
                    return STScheduleWeekOfMonth.Last;

                default:
                    return STScheduleWeekOfMonth.None;
            }
        }

        /// <summary>
        /// Converts schedule week of month to weeks of month
        /// </summary>
        /// <param name="scheduleWeek">the <see cref="STScheduleWeekOfMonth"/> value to convert</param>
        /// <returns>a <see cref="WeeksOfMonthDto"/> equivalent</returns>
        public static WeeksOfMonthDto ToWeeksOfMonth(this STScheduleWeekOfMonth scheduleWeek)
        {
            switch (scheduleWeek)
            {
                case STScheduleWeekOfMonth.First:
                    return WeeksOfMonthDto.First;

                case STScheduleWeekOfMonth.Second:
                    return WeeksOfMonthDto.Second;

                case STScheduleWeekOfMonth.Third:
                    return WeeksOfMonthDto.Third;

                case STScheduleWeekOfMonth.Fourth:
                    return WeeksOfMonthDto.Fourth;

                case STScheduleWeekOfMonth.Last:
                    return WeeksOfMonthDto.Last;

                default:
                    return WeeksOfMonthDto.None;
            }
        }
    }
}
