/*
 * Fixes the scheduled operation type to CollectEventsOperation and passes every argument straight
 * to the base.
 */
using System.Collections.Generic;
using MELRERO.Engines.Policy;

namespace AppControl.Capability
{
    public class ScheduledCollectEventsOperation : ScheduledOperation<CollectEventsOperation>
    {
        public ScheduledCollectEventsOperation(string description, CollectEventsOperation operation, IEnumerable<Trigger> triggers, bool onDemand)
            : base(description, operation, triggers, onDemand)
        {
        }
    }
}
