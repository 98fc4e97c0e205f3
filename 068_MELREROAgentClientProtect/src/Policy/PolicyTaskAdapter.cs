using System;
using System.Collections.Generic;

using MELRERO.Data.Protect.Policies;
using MELRERO.Engines.Policy;
using ScheduleIntervalType = MELRERO.Data.Protect.Policies.ScheduleIntervalType;

namespace MELRERO.Agent.Client.Protect.Policy
{
    /// <summary>
    /// Defines a mechanism for finding (or creating) the agent specific trigger related methods.
    /// </summary>
    internal static class PolicyTaskAdapter
    {
        /// <summary>
        /// Create the list of triggers for the schenduled operation taskk.
        /// </summary>
        /// <param name="task">The schduled task to format the triggers for.</param>
        /// <returns>The list of triggers for the triggers.</returns>
        internal static IReadOnlyList<Trigger> CreateTriggers(PolicyTask task)
        {
            // A task can produce several triggers, such as a boot trigger plus a calendar or time
            // trigger; an empty list means nothing fires.
            var triggers = new List<Trigger>();
            // The add order fixes the order of triggers in the result: boot, then calendar, then
            // time.
            AddBootTrigger(task, triggers);
            AddCalendarTrigger(task, triggers);
            AddTimeTrigger(task, triggers);

            return triggers;
        }

        /// <summary>
        /// Adds a boot trigger for the policy task if the scheduled operations is for at startup.
        /// </summary>
        /// <param name="task">The policy task to add the potential boot trigger for.</param>
        /// <param name="triggers">The list of triggers to add the boot trigger to.</param>
        private static void AddBootTrigger(PolicyTask task, ICollection<Trigger> triggers)
        {
            if (task.AtStartup)
            {
                // Boot triggers start from the initial start time, not the time of day, and wait
                // the startup offset after boot.
                triggers.Add(new BootTrigger(CalculateStartBounardary(task.InitialStartTime), task.StartupOffset));
            }
        }

        /// <summary>
        /// Adds an calendar trigger for the policy task if the interval is calendar based.
        /// </summary>
        /// <param name="task">The policy task to add the potential calendar trigger for.</param>
        /// <param name="triggers">The list of triggers to add the calendar trigger to.</param>
        private static void AddCalendarTrigger(PolicyTask task, ICollection<Trigger> triggers)
        {
            // Weekly, monthly and monthly day-of-week schedules all share one calendar trigger,
            // and the interval type tells them apart.
            if (task.IntervalType == ScheduleIntervalType.Weekly
             || task.IntervalType == ScheduleIntervalType.Monthly
             || task.IntervalType == ScheduleIntervalType.MonthlyDOW)
            {
                // The task has a nullable MonthDay and CalendarTrigger uses an enumerable for its month days,
                // so if MonthDay has a value then the list holds that value, otherwise the list stays empty.
                var monthDays = new List<short>();
                if (task.MonthDay.HasValue)
                {
                    monthDays.Add(task.MonthDay.Value);
                }

                // Calendar triggers anchor on the time of day, while time and boot triggers anchor
                // on the initial start time.
                triggers.Add(new CalendarTrigger(
                    CalculateStartBounardary(task.TimeOfDay),
                    task.Interval,
                    task.RandomizedOffset,
                    task.IntervalType,
                    MapWeekDays(task.Weekdays),
                    monthDays,
                    task.RelativeDayOffset,
                    task.RelativeDayAdditionalDays));
            }
        }

        /// <summary>
        /// Adds an time trigger for the policy task if the interval is time based.
        /// </summary>
        /// <param name="task">The policy task to add the potential time trigger for.</param>
        /// <param name="triggers">The list of triggers to add the time trigger to.</param>
        private static void AddTimeTrigger(PolicyTask task, ICollection<Trigger> triggers)
        {
            // Only minute-based intervals repeat on a fixed period; the other interval types never
            // get a time trigger.
            if (task.IntervalType == ScheduleIntervalType.Minutes)
            {
                triggers.Add(new TimeTrigger(
                    CalculateStartBounardary(task.InitialStartTime),
                    task.Interval,
                    task.RandomizedOffset));
            }
        }

        /// <summary>
        /// Creates the start date that the trigger should start at.  If the value is null, then
        /// the date is set to midnight on January 1st 2010.
        /// </summary>
        /// <param name="value">The time of day to start.</param>
        /// <returns>The value to be passed in as the <see cref="Trigger.StartBoundary"/> value.</returns>
        private static DateTime CalculateStartBounardary(TimeSpan? value)
        {
            // The fixed date only carries the time of day. For example, a value of 02:30 gives 1
            // January 2010 at 02:30, and null gives midnight on that date.
            var startBoundary = new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
            if (value.HasValue)
            {
                // A span of 24 hours or more moves the date past 1 January, because its ticks are
                // added as they stand.
                startBoundary = startBoundary.AddTicks(value.Value.Ticks);
            }

            return startBoundary;
        }

        /// <summary>
        /// Maps a nullable backslash weekday to the agent version.
        /// </summary>
        /// <param name="value">The backslash weekday to submit.</param>
        /// <returns>The Agent version of the provided backslash weekday value.</returns>
        private static Engines.Policy.SelectedWeekdays? MapWeekDays(Data.Protect.Policies.SelectedWeekdays? value)
        {
            if (!value.HasValue)
            {
                return null;
            }

            // The cast keeps the numeric flag value, so both weekday enums must use the same bit
            // values.
            return (Engines.Policy.SelectedWeekdays)value;
        }
    }
}
