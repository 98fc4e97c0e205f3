/*
 * Saves the latest machine state for a batch of machine results, then merges group names with one
 * measure kept per machine. Machine state is written before group names, and an empty machine list
 * returns before either step, even when measures were given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Machines.DbAccess;

namespace MELRERO.Data.Protect.Results
{
    internal static class MachineStatisticBatch
    {
        internal static async Task UpdateMachineStateAsync(
            Connection connection,
            IEnumerable<MachineResult> machines,
            IEnumerable<GroupMeasure> machineIdGroupPairs,
            CancellationToken cancellationToken)
        {
            var resultsArray = machines.ToArray();

            if (resultsArray.Length == 0)
            {
                return;
            }

            var persistManager = new ManagedMachinesPersistManager(connection);
            await persistManager.UpdateLastMachineStateAsync(resultsArray.Select(machine => machine.Accessor),
                                                             cancellationToken)
                                .ConfigureAwait(false);

            // Keeps, per MachineId, the measure with the highest Occurrence; for example, measures
            // for machine 7 with occurrences 1 and 3 leave only the 3. Ties keep the earliest in
            // input order, because OrderByDescending is stable.
            GroupMeasure[] filteredMachineData = machineIdGroupPairs
                .GroupBy(measure => measure.MachineId)
                .Select(
                    grouping => grouping.OrderByDescending(measure => measure.Occurrence)
                                        .First())
                .ToArray();

            if (filteredMachineData.Length == 0)
            {
                return;
            }

            await MachineMeasures.MergeGroupNamesAsync(connection, filteredMachineData, cancellationToken)
                                 .ConfigureAwait(false);
        }
    }
}
