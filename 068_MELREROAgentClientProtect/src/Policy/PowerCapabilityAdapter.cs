using System.Collections.Generic;

using MELRERO.BusinessObjects;
using MELRERO.Data.Protect.Policies;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Policy.Power;
using ScheduleIntervalType = MELRERO.Data.Protect.Policies.ScheduleIntervalType;

namespace MELRERO.Agent.Client.Protect.Policy
{
    /// <summary>
    /// Defines a mechanism for finding (or creating) the agent specific PowerTask related methods.
    /// </summary>
    internal static class PowerCapabilityAdapter
    {
        #region Internal Methods
        /// <summary>
        /// Creates the agent engine representation of the backslash power capability from the packaged power tasks.
        /// </summary>
        /// <param name="powerTasks">The backslash packaged power tasks.</param>
        /// <returns>The agent engine representation of the backslash power tasks which can be
        /// executed and monitored by the agent engines.</returns>
        internal static Capability Create(IReadOnlyCollection<PowerTask> powerTasks)
        {
            // Immediate and scheduled operations are split once here and handed to the capability
            // as two separate lists, scheduled first.
            var operations = CreatePowerOperations(powerTasks);
            return new PowerCapability(operations.Scheduled, operations.Immediate);
        }

        /// <summary>
        /// Translates the Agent side PowerTask into a Power task policy object.
        /// </summary>
        /// <remarks>
        /// Currently the policy format task in Agent assembly is nearly identical to the task in
        /// the PolicySchema so transformation is not completely necessary; it is in place to allow
        /// changes down the line.
        /// </remarks>
        /// <param name="task">The agent specific task.</param>
        /// <returns>The schema version of the power task.</returns>
        private static PowerOperation CreatePowerOperation(PowerTask task)
        {
            // Build the serialized object from the optionsPart element
            var options = (PowerRebootOptionsPart)task.PowerOptionsPart;
            // The cast assumes every power task carries reboot options; any other options part
            // makes this throw InvalidCastException.
            return new PowerOperation(task.Name, RebootOptionsAdapter.MapSafeRebootOptions(options));
        }

        /// <summary>
        /// Create the agent engine representation of the power tasks from the backslash power tasks.
        /// </summary>
        /// <param name="powerTasks">The backslash power task collection.</param>
        /// <returns>The immediate and scheduled power operations.</returns>
        private static (List<PowerOperation> Immediate, List<ScheduledPowerOperation> Scheduled) CreatePowerOperations(
            IReadOnlyCollection<PowerTask> powerTasks)
        {
            // Half the task count is only a capacity guess for each list; both lists still grow
            // past it if every task lands on one side.
            var immediate = new List<PowerOperation>(powerTasks.Count / 2);
            var scheduled = new List<ScheduledPowerOperation>(powerTasks.Count / 2);
            foreach (var task in powerTasks)
            {
                var powerOperation = CreatePowerOperation(task);
                // Only the Immediate interval type runs without triggers; every other type,
                // including ones that yield no trigger at all, becomes a scheduled operation.
                if (task.IntervalType == ScheduleIntervalType.Immediate)
                {
                    immediate.Add(powerOperation);
                }
                else
                {
                    // The schedule triggers come from the task itself, so a scheduled operation
                    // with no matching interval type gets an empty trigger list.
                    scheduled.Add(new ScheduledPowerOperation(task.Name, powerOperation, PolicyTaskAdapter.CreateTriggers(task)));
                }
            }

            return (immediate, scheduled);
        }
        #endregion
    }
}
