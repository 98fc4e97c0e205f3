/*
 * Runs machine measure updates on a connection the caller supplies, and neither method opens,
 * commits or disposes it. MergeGroupNamesAsync sends the group name records, and
 * UpdatePatchMeasuresAsync asks for patch statistics to be recomputed for a set of machine ids.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
  internal static class MachineMeasures
  {
    internal static async Task MergeGroupNamesAsync(Connection connection, GroupMeasure[] machineIdGroupMapping, CancellationToken cancellationToken)
    {
      // There is no empty check here, so an empty array still reaches the persist manager.
      GroupMeasureSelectionAccessor[] machineIdGroupMappingAccessors = machineIdGroupMapping.Select(mapping => mapping.Accessor).ToArray();
      var persistManager = new MachineMeasuresPersistManager(connection);
      await persistManager.UpdateLastMachineGroupBySelectionAsync(machineIdGroupMappingAccessors, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
    }

    internal static async Task UpdatePatchMeasuresAsync(Connection connection, int[] machineIds, CancellationToken cancellationToken)
    {
      var idCollection = new IdCollection(machineIds);
      // An empty id list returns without any database call.
      if (idCollection.Count == 0)
      {
        return;
      }

      var persistManager = new MachineMeasuresPersistManager(connection);
      await persistManager.UpdatePatchStatisticsBySelectionAsync(idCollection, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
    }
  }

}
