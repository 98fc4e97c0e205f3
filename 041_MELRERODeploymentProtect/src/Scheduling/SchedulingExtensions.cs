/*
 * Conversion helpers between the scheduler service's DTO enums, the STSchedule enums and display
 * text. ConvertDate attaches a machine offset to a raw time. ToLocalizedString picks a resource
 * string, and the two mapping methods translate interval and week-of-month values.
 */
using System;
using System.Globalization;
using MELRERO.Deployment.Scheduling;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Services.Interfaces.Console.Scheduler;

namespace MELRERO.Deployment.Protect.Scheduling
{
    public static class SchedulingExtensions
    {
        /// <summary>
        /// Setting Kind to Unspecified keeps the clock reading and lets the DateTimeOffset
        /// constructor accept any offset; with a Utc or Local kind it throws when the offset does
        /// not match. For example, 10:00 with an offset of -05:00 becomes 10:00 -05:00, which is
        /// 15:00 UTC.
        /// </summary>
        public static DateTimeOffset ConvertDate(this DateTime inputTime, TimeSpan fromTimeOffset)
        {
            return new DateTimeOffset(DateTime.SpecifyKind(inputTime, DateTimeKind.Unspecified), fromTimeOffset);
        }

        public static string ToLocalizedString(this STScheduleRunType type)
        {
            switch (type)
            {
                case STScheduleRunType.Immediate:
                    return Resources.Immediate;

                case STScheduleRunType.AtReboot:
                    return Resources.AtReboot;

                case STScheduleRunType.OnceUtcDeprecated:
                    return Resources.OnceUtcDeprecated;

                case STScheduleRunType.Once:
                    return Resources.Once;

                case STScheduleRunType.Daily:
                    return Resources.Days;

                case STScheduleRunType.Minute:
                    return Resources.Minutes;

                case STScheduleRunType.Weekdays:
                    return Resources.Weekdays;

                case STScheduleRunType.Weekly:
                    return Resources.Weeks;

                case STScheduleRunType.MonthlyByDate:
                    return Resources.MonthlyByDate;

                case STScheduleRunType.MonthlyByWeekday:
                    return Resources.MonthlyByWeekday;

                // Values without a resource, including any unnamed number, show as the unknown
                // prefix followed by the enum name or number.
                default:
                    return Resources.PrefixUnknown + type.ToString();
            }
        }

        public static STScheduleRunType ToSTScheduleRunType(this IntervalTypeDto interval)
        {
            switch (interval)
            {
                case IntervalTypeDto.AtBoot:
                    return STScheduleRunType.AtReboot;
                // Both relative monthly forms map to MonthlyByWeekday. AtBoot, FromTimeOfDay and
                // Immediate all map to AtReboot, so for those the conversion cannot be reversed.
                case IntervalTypeDto.MonthlyOnRelativeDaysOfMonth:
                case IntervalTypeDto.MonthlyDayOfWeekPlusX:
                    return STScheduleRunType.MonthlyByWeekday;
                case IntervalTypeDto.MonthlyOnSpecificDaysOfMonth:
                    return STScheduleRunType.MonthlyByDate;
                case IntervalTypeDto.DailyOnSpecifiedDays:
                    return STScheduleRunType.Weekly;
                case IntervalTypeDto.FromTimeOfDay:
                    return STScheduleRunType.AtReboot;
                case IntervalTypeDto.RunOnce:
                    return STScheduleRunType.Once;
                case IntervalTypeDto.Immediate:
                    return STScheduleRunType.AtReboot;
                // Any value not listed above throws InvalidOperationException naming that value.
                default:
                throw new System.InvalidOperationException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "'{0}' is not mapped to STScheduleRunType", interval));
            }
        }

        public static WeeksOfMonthDto ToWeeksOfMonth(this STScheduleWeekOfMonth scheduleWeek)
        {
            switch (scheduleWeek)
            {
                case STScheduleWeekOfMonth.One:
                    return WeeksOfMonthDto.First;

                case STScheduleWeekOfMonth.Two:
                    return WeeksOfMonthDto.Second;

                case STScheduleWeekOfMonth.Three:
                    return WeeksOfMonthDto.Third;

                case STScheduleWeekOfMonth.Four:
                    return WeeksOfMonthDto.Fourth;

                // The fifth week is reported as the last week of the month. Values other than One
                // to Five fall through to None.
                case STScheduleWeekOfMonth.Five:
                    return WeeksOfMonthDto.Last;
            }

            return WeeksOfMonthDto.None;
        }
    }
}
