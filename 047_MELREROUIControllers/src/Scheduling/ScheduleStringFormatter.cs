/*
 * Builds localized, human-readable descriptions of schedules for two schedule models: the
 * scheduler task item and the scheduled task DTO. Each public or internal Format entry point
 * switches on the schedule kind and hands off to private helpers. Those helpers decode weekday and
 * day-of-month bit flags, map week-of-month and single weekday values to resource strings, and
 * fill resource format templates using the current culture. The class holds no state, so calls can
 * come in any order. It also turns a command value into its label and reduces a day-of-month flag
 * set to its lowest day number.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Core;
using MELRERO.Deployment.Protect.Scheduling;
using MELRERO.Deployment.Scheduling;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace MELRERO.UI.Controllers.Scheduling
{
    /// <summary>
    ///  Provide the desctiption for schedules
    /// </summary>
    public static class ScheduleStringFormatter
    {
        /// <summary>
        /// Formats the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">item</exception>
        /// <exception cref="System.InvalidOperationException">Unsupported schedule type</exception>
        public static string Format(TaskItem item)
        {
            Argument.NotNull(item, "item");

            // Monthly and Weekly share one weekday-list description, and any kind not listed
            // throws with the kind's value in the message.
            switch (item.ScheduleTypeValue)
            {
                case STScheduleRunType.None:
                    return Resources.Now;
                case STScheduleRunType.OnBootup:
                    return Resources.AtReboot;
                case STScheduleRunType.Daily:
                    return UpdateRecurringDaysView(item);
                case STScheduleRunType.Minutes:
                    return UpdateRecurringMinutesView(item);
                case STScheduleRunType.Monthly:
                case STScheduleRunType.Weekly:
                    return UpdateRecurringWeeksView(item);
                case STScheduleRunType.MonthlyByDate:
                    return UpdateRecurringMonthlyByDateView(item);
                case STScheduleRunType.MonthlyByWeekDay:
                    return UpdateRecurringMonthlyByWeekDayView(item);
                default:
                    throw new InvalidOperationException("Unsupported schedule type: " + item.ScheduleTypeValue);
            }
        }

        /// <summary>
        /// Method to convert a Bitwise days of the month to real day of month value
        /// </summary>
        /// <param name="daysOfMonth">days of the month</param>
        /// <returns>day of the month</returns>
        public static int GetOrdinalDayOfMonth(DaysOfMonth daysOfMonth)
        {
            // Bit 0 stands for day 1, so the mask walks day by day from the lowest bit upward.
            int daysFlag = 1;

            for (int i = 1; i <= 31; i++)
            {
                if((daysFlag & (int)daysOfMonth) != 0)
                {
                    // The lowest set bit wins, so a flag set holding days 3 and 10 (bits 2 and 9)
                    // yields 3.
                    return i;
                }

                daysFlag <<= 1;
            }

            // Reached only when none of the low 31 bits is set, and it returns the raw numeric
            // value, so an empty flag set gives 0.
            return (int)daysOfMonth;
        }

        internal static string Format(ScheduledTaskDto task)
        {
            Argument.NotNull(task, "task");

            // Unlike the task item overload, an unrecognized interval type does not throw; the
            // default branch falls back to the enum value's own name.
            switch (task.IntervalType)
            {
                case IntervalTypeDto.RunOnce:
                    return Resources.Once;
                case IntervalTypeDto.DailyOnSpecifiedDays:
                    return Daily(task);
                case IntervalTypeDto.MonthlyOnSpecificDaysOfMonth:
                    return SpecificDays(task);
                case IntervalTypeDto.MonthlyOnRelativeDaysOfMonth:
                    return RelativeDays(task);
                case IntervalTypeDto.FromTimeOfDay:
                    return FromTimeOfDay(task);
                case IntervalTypeDto.MonthlyDayOfWeekPlusX:
                    return MonthlyDayOfWeekPlusX(task);
                // A task that runs at boot is described with the same text as a reboot run.
                case IntervalTypeDto.AtBoot:
                    return Resources.AtReboot;
                default:
                    return task.IntervalType.ToString();
            }
        }

        internal static string ToLocalizedString(this BusinessObjects.Command command)
        {
            // A command not listed here yields an empty string, and several commands share one
            // label (both scan pairs).
            switch (command)
            {
                case BusinessObjects.Command.OfflinePatchScan:
                case BusinessObjects.Command.DarkPatchScan:
                    return Resources.AssetScan;
                case BusinessObjects.Command.VirtualMachinePatchInstall:
                    return Resources.HostedVMPatchDeployment;
                case BusinessObjects.Command.ITAutomation:
                    return Resources.CalmeRio;
                case BusinessObjects.Command.PatchScan:
                case BusinessObjects.Command.OnlineScan:
                    return Resources.PatchScan;
                case BusinessObjects.Command.PowerStatusScan:
                    return Resources.PowerStatusScan;
                case BusinessObjects.Command.WakeOnLan:
                    return Resources.WakeOnLan;
                default:
                    return string.Empty;
            }
        }

        private static string Daily(ScheduledTaskDto task)
        {
            var daysOfWeek = task.DaysOfWeek;
            // Each weekday flag contributes its name or an empty string, and the set collapses the
            // repeated empty placeholders into a single entry before the names are joined with ",
            // ".
            var days = new HashSet<string>
            {
                ((daysOfWeek & DaysOfWeekDto.Monday) == DaysOfWeekDto.Monday) ? Resources.Monday : string.Empty,
                ((daysOfWeek & DaysOfWeekDto.Tuesday) == DaysOfWeekDto.Tuesday) ? Resources.Tuesday : string.Empty,
                ((daysOfWeek & DaysOfWeekDto.Wednesday) == DaysOfWeekDto.Wednesday) ? Resources.Wednesday : string.Empty,
                ((daysOfWeek & DaysOfWeekDto.Thursday) == DaysOfWeekDto.Thursday) ? Resources.Thursday : string.Empty,
                ((daysOfWeek & DaysOfWeekDto.Friday) == DaysOfWeekDto.Friday) ? Resources.Friday : string.Empty,
                ((daysOfWeek & DaysOfWeekDto.Saturday) == DaysOfWeekDto.Saturday) ? Resources.Saturday : string.Empty,
                ((daysOfWeek & DaysOfWeekDto.Sunday) == DaysOfWeekDto.Sunday) ? Resources.Sunday : string.Empty
            };

            return string.Format(
                CultureInfo.CurrentCulture,
                Resources.EveryDaysAtTime_2,
                days.JoinNotNullOrWhiteSpace(", "),
                task.TimeOfDay);
        }

        private static string FromTimeOfDay(ScheduledTaskDto task)
        {
            // A missing interval counts as zero, and the cast truncates fractional hours, so 90
            // minutes becomes 1 and picks the singular text while 30 minutes becomes 0 and uses
            // the plural template with 0.
            var hours = (int)(task.Interval ?? TimeSpan.Zero).TotalHours;
            var hourText = hours == 1
                ? Resources.Every1HourLower
                : string.Format(CultureInfo.CurrentCulture, Resources.ThenEveryXHoursLower, hours);
            return string.Format(CultureInfo.CurrentCulture, Resources.HourlyCommaX, hourText);
        }

        private static string GetDay(DaysOfWeekDto daysOfWeek)
        {
            // Only a value holding exactly one weekday matches a case; a combined or empty flag
            // value falls through to the empty string.
            switch (daysOfWeek)
            {
                case DaysOfWeekDto.Sunday:
                    return Resources.Sunday;
                case DaysOfWeekDto.Monday:
                    return Resources.Monday;
                case DaysOfWeekDto.Tuesday:
                    return Resources.Tuesday;
                case DaysOfWeekDto.Wednesday:
                    return Resources.Wednesday;
                case DaysOfWeekDto.Thursday:
                    return Resources.Thursday;
                case DaysOfWeekDto.Friday:
                    return Resources.Friday;
                case DaysOfWeekDto.Saturday:
                    return Resources.Saturday;
            }

            return string.Empty;
        }

        private static string GetDayOfMonth(int dayOfMonth)
        {
            // The day number is appended after the resource prefix as a plain number, so 4 renders
            // as the prefix followed by "4".
            var result = new StringBuilder(Resources.PrefixDayOfMonth);
            result.Append(dayOfMonth.ToString(CultureInfo.CurrentCulture));
            return result.ToString();
        }

        /// <summary>
        /// Treats the argument as a bit set where bit 0 is day 1 and lists every set day in
        /// ascending order.
        /// </summary>
        private static string GetDaysOfMonth(int dayOfMonthFlag)
        {
            var result = new StringBuilder(Resources.PrefixDayOfMonth);

            bool firstDay = true;
            int daysFlag = 1;
            for (int i = 1; i <= 31; i++)
            {
                if ((dayOfMonthFlag & daysFlag) != 0)
                {
                    // Only the first day goes in without a separator, so the flag value 5 (bits 0
                    // and 2) renders as the prefix followed by "1,3", and a zero flag renders as
                    // the prefix alone.
                    if (firstDay)
                    {
                        result.Append(i.ToString(CultureInfo.CurrentCulture));
                        firstDay = false;
                    }
                    else
                    {
                        result.AppendFormat(CultureInfo.CurrentCulture, ",{0}", i);
                    }
                }

                daysFlag <<= 1;
            }

            return result.ToString();
        }

        private static string GetRelativeWeek(WeeksOfMonthDto weeksOfMonth)
        {
            // Any week-of-month value other than the five named ones produces an empty string,
            // which is then formatted into the sentence as is.
            switch (weeksOfMonth)
            {
                case WeeksOfMonthDto.First:
                    return Resources.FirstLower;
                case WeeksOfMonthDto.Second:
                    return Resources.SecondLower;
                case WeeksOfMonthDto.Third:
                    return Resources.ThirdLower;
                case WeeksOfMonthDto.Fourth:
                    return Resources.FourthLower;
                case WeeksOfMonthDto.Last:
                    return Resources.LastLower;
            }

            return string.Empty;
        }

        private static string MonthlyDayOfWeekPlusX(ScheduledTaskDto task)
        {
            var relativeWeek = GetRelativeWeek(task.WeeksOfMonth);
            var day = GetDay(task.DaysOfWeek);
            // Only the whole-days part of the offset is used; a missing interval counts as zero
            // and takes the plain "weekday of the month" wording.
            var timeSpan = task.Interval ?? TimeSpan.Zero;
            switch (timeSpan.Days)
            {
                // Zero or negative day counts both fall here, so an offset of -2 days reads the
                // same as no offset.
                case int i when i < 1:
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.XatY_2,
                        string.Format(CultureInfo.CurrentCulture, Resources.TheWeekDayOfTheMonth, relativeWeek, day),
                        task.TimeOfDay);

                case 1:
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.XatY_2,
                        string.Format(CultureInfo.CurrentCulture, Resources.TheXYOfTheMonthPlusOneDay_2, relativeWeek, day),
                        task.TimeOfDay);

                // Two or more days use the three-placeholder template, so an offset of 3 days
                // passes 3 as the count.
                default:
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.XatY_2,
                        string.Format(CultureInfo.CurrentCulture, Resources.TheABOfTheMonthPlusCDays_3, relativeWeek, day, timeSpan.Days),
                        task.TimeOfDay);
            }
        }

        /// <summary>
        /// Produces the same text as the no-offset branch of the day-of-week-plus-offset
        /// description.
        /// </summary>
        private static string RelativeDays(ScheduledTaskDto task)
        {
            var relativeWeek = GetRelativeWeek(task.WeeksOfMonth);
            var day = GetDay(task.DaysOfWeek);
            return string.Format(
                CultureInfo.CurrentCulture,
                Resources.XatY_2,
                string.Format(CultureInfo.CurrentCulture, Resources.TheWeekDayOfTheMonth, relativeWeek, day),
                task.TimeOfDay);
        }

        private static string SpecificDays(ScheduledTaskDto task)
        {
            // The days-of-month value is read as a bit set and expanded into a list before the
            // time of day is appended.
            return string.Format(
                CultureInfo.CurrentCulture,
                Resources.XatY_2,
                GetDaysOfMonth(task.DaysOfMonth),
                task.TimeOfDay);
        }

        private static string UpdateRecurringDaysView(TaskItem item)
        {
            // The interval is inserted as is, with no singular case, so an interval of 1 uses the
            // same template as any other count.
            return string.Format(
                CultureInfo.CurrentCulture,
                Resources.EveryXDays,
                item.Interval);
        }

        private static string UpdateRecurringMinutesView(TaskItem item)
        {
            return string.Format(
                CultureInfo.CurrentCulture,
                Resources.EveryXMinutes,
                item.Interval);
        }

        private static string UpdateRecurringMonthlyByDateView(TaskItem item)
        {
            // The two sources store the day differently: for non-branded schedules the value is
            // expanded as a bit set, and for branded ones it is printed as a day number. For
            // example, 4 renders as day 3 in the first case and as 4 in the second.
            if (!item.IsSchedulerSourceBranded)
            {
                return GetDaysOfMonth(item.DayOfMonth);
            }

            return GetDayOfMonth(item.DayOfMonth);
        }

        private static string UpdateRecurringMonthlyByWeekDayView(TaskItem item)
        {
            var relativeWeek = GetRelativeWeek(item.WeekOfMonth);
            // The weekday value is cast straight to the DTO flag type, so it only gets a name when
            // its numeric value equals a single weekday flag; otherwise the day text is empty.
            var day = GetDay((DaysOfWeekDto)item.DayOfWeek);

            return string.Format(
                CultureInfo.CurrentCulture,
                Resources.TheWeekDayOfTheMonth,
                relativeWeek,
                day);
        }

        private static string UpdateRecurringWeeksView(TaskItem item)
        {
            var interval = item.Interval;
            var days = item.DaysOfWeek;
            // Built the same way as the daily weekday set: absent days become empty strings that
            // the set merges into one entry.
            HashSet<string> weekOns = new HashSet<string>
            {
                ((days & DaysOfWeekDto.Monday) == DaysOfWeekDto.Monday) ? Resources.Monday : string.Empty,
                ((days & DaysOfWeekDto.Tuesday) == DaysOfWeekDto.Tuesday) ? Resources.Tuesday : string.Empty,
                ((days & DaysOfWeekDto.Wednesday) == DaysOfWeekDto.Wednesday) ? Resources.Wednesday : string.Empty,
                ((days & DaysOfWeekDto.Thursday) == DaysOfWeekDto.Thursday) ? Resources.Thursday : string.Empty,
                ((days & DaysOfWeekDto.Friday) == DaysOfWeekDto.Friday) ? Resources.Friday : string.Empty,
                ((days & DaysOfWeekDto.Saturday) == DaysOfWeekDto.Saturday) ? Resources.Saturday : string.Empty,
                ((days & DaysOfWeekDto.Sunday) == DaysOfWeekDto.Sunday) ? Resources.Sunday : string.Empty,
            };

            // Only intervals greater than 1 mention the week count, so an interval of 1, 0, or a
            // negative value all use the "every week on" wording.
            if (interval > 1)
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.PrefixEveryXWeeksOnY, interval, weekOns.JoinNotNullOrWhiteSpace(", "));
            }

            return string.Format(CultureInfo.CurrentCulture, Resources.PrefixEveryWeekOn_1, weekOns.JoinNotNullOrWhiteSpace(", "));
        }
    }
}
