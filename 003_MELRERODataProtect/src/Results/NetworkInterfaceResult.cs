/*
 * Holds the network interfaces most recently detected for one machine result and writes the
 * interfaces of many results in a single bulk merge. As results for the same machine arrive,
 * UpdateNetworkInterfaces keeps only the set from the newest assessment. BulkMergeAsync later
 * flattens every kept set into one accessor list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.DbAccess;

namespace MELRERO.Data.Protect.Results
{
    internal sealed class NetworkInterfaceResult
    {
        private readonly MachineResult _machine;
        private DateTime _assessmentDate;
        private IEnumerable<NetworkInterface> _detectedNetworkInterfaces;

        internal NetworkInterfaceResult(
            MachineResult machine,
            DateTime assessmentDate,
            IEnumerable<NetworkInterface> detectedNetworkInterfaces)
        {
            _machine = machine;
            _assessmentDate = assessmentDate;
            _detectedNetworkInterfaces = detectedNetworkInterfaces;
        }

        internal static Task BulkMergeAsync(
            Connection connection,
            IEnumerable<NetworkInterfaceResult> results,
            CancellationToken cancellationToken)
        {
            var accessors = new List<NetworkInterfaceAccessor>();

            foreach (var result in results)
            {
                accessors.AddRange(result.GetPreparedAccessorsForInsert());
            }

            var persistManager = new NetworkInterfacePersistManager(connection);
            return persistManager.BulkMergeAsync(accessors, cancellationToken);
        }

        internal void UpdateNetworkInterfaces(DateTime candidateAssessmentDate,
                                              IEnumerable<NetworkInterface> detectedNetworkInterfaces)
        {
            // Only a strictly later date replaces the set; an equal or earlier assessment is
            // ignored, so the first of two same-dated sets stays.
            if (_assessmentDate < candidateAssessmentDate)
            {
                _assessmentDate = candidateAssessmentDate;
                _detectedNetworkInterfaces = detectedNetworkInterfaces;
            }
        }

        private NetworkInterfaceAccessor[] GetPreparedAccessorsForInsert()
        {
            return
                _detectedNetworkInterfaces.Select(nic => nic.PerpareForInsert(_machine.Id))
                                          .ToArray();
        }
    }
}
