using System.Collections.Generic;

namespace MELRERO.Engines.Policy.Power {
    /// <summary>
    /// Describes a scheduled power operation.
    /// </summary>
    public sealed class ScheduledPowerOperation : ScheduledOperation<PowerOperation> {
        /// <summary>
        /// Initializes a <see cref="ScheduledPowerOperation"/>.
        /// </summary>
        /// <param name="description">The value for <see cref="ScheduleItem.Description"/>.</param>
        /// <param name="operation">The value for <see cref="ScheduleItem.Operation"/>.</param> 
        /// <param name="triggers">The value for <see cref="ScheduleItem.Schedule"/>.</param>
        /// <param name="onDemand">The value for <see cref="ScheduleItem.OnDemand"/>.</param>
        public ScheduledPowerOperation(string description, PowerOperation operation, IEnumerable<Trigger> triggers, bool onDemand = false)
            : base(description, operation, triggers, onDemand) { }
    }
}
