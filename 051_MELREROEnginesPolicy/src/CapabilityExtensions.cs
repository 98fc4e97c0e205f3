/*
 * Collects the distinct operations and schedule items a capability refers to. GetAllOperations
 * builds on GetAllSchedules, adding each schedule's operation and its pre-run actions to the
 * capability's tasks and implicit operations.
 */
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Engines.Policy
{
    internal static class CapabilityExtensions
    {
        internal static IReadOnlyList<Operation> GetAllOperations(this Capability capability)
        {
            // Duplicates collapse by name, id and engine id rather than by reference, so the same
            // operation reached twice counts once.
            HashSet<Operation> allOperations = new HashSet<Operation>(new PolicyOperationComparer());
            allOperations.UnionWith(capability.Tasks.Union(capability.ImplicitOperations));
            foreach (ScheduleItem schedule in capability.GetAllSchedules())
            {
                allOperations.Add(schedule.Operation);
                allOperations.UnionWith(schedule.Operation.PreRunActions);
            }
            return allOperations.ToArray();
        }

        internal static IReadOnlyList<ScheduleItem> GetAllSchedules(this Capability capability)
        {
            HashSet<ScheduleItem> results = new HashSet<ScheduleItem>();
            results.UnionWith(capability.ScheduledTasks.Union(capability.ImplicitScheduledOperations));
            return results.ToArray();
        }
    }
}
