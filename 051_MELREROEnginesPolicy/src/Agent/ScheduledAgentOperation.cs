using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Engines.Policy.SafeReboot;
using MELRERO.Engines.Policy.Properties;
using System;

namespace MELRERO.Engines.Policy.Agent
{
    /// <summary>
    /// Represents an operation launched by the agent.
    /// </summary>
    internal sealed class ScheduledAgentOperation : ScheduledOperation<Operation>
    {
        /// <summary>
        /// The base class takes the operation, its triggers and the on-demand flag unchanged, with
        /// no further checks here.
        /// </summary>
        public ScheduledAgentOperation(string description, Operation operation, IEnumerable<Trigger> triggers, bool onDemand) : base(description, operation, triggers, onDemand)
        { }
    }

    /// <summary>
    /// A class containing methods for creating scheduled reboot operations.
    /// </summary>
    public static class ScheduledRebootOperation
    {
        /// <summary>
        /// Given the reboot parameters, creates a list of triggers for when the computer should be rebooted.
        /// </summary>
        /// <param name="scheduleType">When the computer reboot should be scheduled</param>
        /// <param name="scheduledDateTime">The time the computer should be scheduled</param>
        /// <returns>A list of triggers containing when the computer should be rebooted</returns>
        internal static IReadOnlyList<Trigger> CreateTriggers(ScheduleType scheduleType, DateTime? scheduledDateTime)
        {
            // Each branch returns exactly one trigger. An unknown schedule type throws and never
            // returns an empty list.
            switch (scheduleType)
            {
                case ScheduleType.Immediately:
                    var immediateTrigger = new RegistrationTrigger(); // a registration trigger with no delay == immediate
                    return new[] { immediateTrigger };
                // Only the time of day is kept, on a fixed placeholder date, and it repeats daily.
                // For example, 2024-05-03 22:30:15 becomes a trigger at 22:30:15 every day, and
                // the date is dropped.
                case ScheduleType.SpecifiedTime:
                    if (!scheduledDateTime.HasValue) throw new ArgumentNullException("scheduledDateTime");

                    // trigger at the specified time, and repeat every day
                    var scheduledTime = new DateTime(2010, 1, 1, scheduledDateTime.Value.Hour, scheduledDateTime.Value.Minute, scheduledDateTime.Value.Second);
                    var dailyTrigger = new TimeTrigger(scheduledTime, TimeSpan.FromDays(1));
                    return new[] { dailyTrigger };
                // This branch fires once at the full given date and time, with no repetition.
                case ScheduleType.SpecifiedDateAndTime:
                    if (!scheduledDateTime.HasValue) throw new ArgumentNullException("scheduledDateTime");

                    var dateTimeTrigger = new TimeTrigger(scheduledDateTime.Value);
                    return new[] { dateTimeTrigger };
                default:
                    throw new ArgumentOutOfRangeException("scheduleType", scheduleType, Resources.InvalidScheduleType);
            }
        }

        /// <summary>
        /// Given an engine reboot operation, create a runnable action to run it.
        /// </summary>
        /// <param name="operation">The operation to run</param>
        /// <param name="scheduleType">When the operation should run</param>
        /// <param name="scheduledDateTime">When the operation should run</param>
        /// <param name="onDemand">True if the operation should run immediately</param>
        /// <returns>A schedule item that can be scheduled for the operation</returns>
        public static ScheduleItem Create(Operation operation, ScheduleType scheduleType, DateTime? scheduledDateTime, bool onDemand)
        {
            Argument.NotNull(operation, "operation");

            // The operation's own name becomes the schedule description, so two reboots of the
            // same operation share a description.
            return new ScheduledAgentOperation(operation.OperationName, operation, CreateTriggers(scheduleType, scheduledDateTime), onDemand);
        }
    }
}
