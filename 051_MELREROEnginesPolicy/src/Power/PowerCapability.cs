using System.Collections.Generic;

namespace MELRERO.Engines.Policy.Power {
    /// <summary>
    /// Describes the information a controller should provide for the power capability.
    /// </summary>
    public sealed class PowerCapability : Capability {
        /// <summary>
        /// Initializes an instance of <see cref="PowerCapability" />.
        /// </summary>
        /// <param name="scheduledOperations">The scheduled power operations.</param>
        /// <param name="operations">The power operations.</param>
        public PowerCapability(IEnumerable<ScheduledPowerOperation> scheduledOperations,
            IEnumerable<PowerOperation> operations) : base("power", new PolicyDataItemWriter[0],
            new EngineInfo[0], new Operation[0], new ScheduleItem[0], scheduledOperations, operations) { }
    }
}
