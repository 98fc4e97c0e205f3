/*
 * Deduplicates the virtual machines and virtual servers found across machine results, then saves
 * them. Virtual machines are keyed by UniqueId and servers by their own equality. The first
 * instance stored for a key is shared by every later machine result that reports the same one.
 * SaveAsync writes servers and machines in two separate transactions, servers first.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Data.Protect.Results
{
    internal sealed class VirtualMachineResultBatch
    {
        private readonly ConcurrentDictionary<VirtualMachineKey, VirtualMachineModel> _virtualMachineResults;
        private readonly ConcurrentDictionary<VirtualServerModel, VirtualServerModel> _virtualServerResults;

        internal VirtualMachineResultBatch()
        {
            _virtualMachineResults = new ConcurrentDictionary<VirtualMachineKey, VirtualMachineModel>();
            _virtualServerResults = new ConcurrentDictionary<VirtualServerModel, VirtualServerModel>();
        }

        internal void MergeOrAddVirtualMachine(MachineResult machineResultInModel,
                                               VirtualMachineModel candidateVirtualMachine)
        {
            // A null candidate leaves the machine result's VirtualMachine untouched.
            if (candidateVirtualMachine == null)
            {
                return;
            }

            // GetOrAdd hands back the stored instance when the id is already known, so a later
            // arrival's own candidate data is dropped.
            machineResultInModel.VirtualMachine = _virtualMachineResults.GetOrAdd(candidateVirtualMachine.UniqueId,
                                                                                  candidateVirtualMachine);
            if (candidateVirtualMachine.VirtualServer == null)
            {
                return;
            }

            // The server is set on the shared stored machine, so the last caller with a non-null
            // server decides which server that machine points to.
            machineResultInModel.VirtualMachine.VirtualServer = _virtualServerResults.GetOrAdd(
                candidateVirtualMachine.VirtualServer, candidateVirtualMachine.VirtualServer);
        }

        internal void Remove(
            HashSet<VirtualMachineModel> unwantedVirtualMachineResults,
            HashSet<VirtualServerModel> unwantedVirtualServerResults)
        {
            // Machines are removed by UniqueId and servers by the model itself, and TryRemove
            // ignores entries that are not present.
            foreach (var virtualMachine in unwantedVirtualMachineResults)
            {
                VirtualMachineModel resultingModel;
                _virtualMachineResults.TryRemove(virtualMachine.UniqueId, out resultingModel);
            }

            foreach (var virtualServer in unwantedVirtualServerResults)
            {
                VirtualServerModel resultingModel;
                _virtualServerResults.TryRemove(virtualServer, out resultingModel);
            }
        }

        internal async Task SaveAsync(string connectionString, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken)
                          .ConfigureAwait(false);
                // Servers commit on their own connection before the machine merge begins, so a
                // failure in the second block leaves the already committed servers in place.
                await VirtualServerModel.BulkMergeAsync(conn, _virtualServerResults.Values, cancellationToken)
                                        .ConfigureAwait(false);

                await tx.CommitAsync()
                        .ConfigureAwait(false);
            }

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken)
                          .ConfigureAwait(false);
                await VirtualMachineModel.BulkMergeAsync(conn, _virtualMachineResults.Values, cancellationToken)
                                         .ConfigureAwait(false);
                await tx.CommitAsync()
                        .ConfigureAwait(false);
            }
        }
    }
}
