using System.Collections.Generic;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Represents a patch operation instance that may be scheduled for execution.
    /// </summary>
    public sealed class ScheduledPatchOperation : ScheduledOperation<PatchOperation>
    {
        /// <summary>
        /// Initializes a new instance of the ScheduledPatchOperation class.
        /// </summary>
        /// <param name="description">The description of the scheduled operation.</param>
        /// <param name="operation">The Patch operation to execute.</param>
        /// <param name="triggers">The collection of trigger rules specifying when the operation should be executed.</param>
        /// <param name="onDemand">Indicates whether the operation is made available for on-demand execution.</param>
        public ScheduledPatchOperation(string description, PatchOperation operation, IEnumerable<Trigger> triggers, bool onDemand)
            : base(description, operation, triggers, onDemand)
        {
        }
    }
}
