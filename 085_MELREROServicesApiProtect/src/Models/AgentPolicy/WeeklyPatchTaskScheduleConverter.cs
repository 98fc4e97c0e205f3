/*
 * Schedule converter for the patch task models whose default schedule uses the
 * DailyOnSpecifiedDays interval on Saturday, with a time of day of zero, that is, midnight.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
    internal sealed class WeeklyPatchTaskScheduleConverter : ScheduleConverter
    {
        #region Methods

        protected override Schedule CreateDefaultSchedule()
        {
            Schedule schedule = new Schedule();
            schedule.IntervalType = ScheduleIntervalType.DailyOnSpecifiedDays;
            schedule.DaysOfWeek = DefaultDaysOfWeek;
            schedule.TimeOfDay = TimeSpan.FromMilliseconds(0);
            return schedule;
        }

        #endregion Methods

        protected override DaysOfWeek DefaultDaysOfWeek => DaysOfWeek.Saturday;
    }
}
