/*
 * Contract for reporting hypervisor patch progress: cancellation for a set of host systems, status
 * for one machine, and status for the run as a whole.
 */
using System.Collections.Generic;
using MELRERO.Engines.HypervisorPatch.Data;
using MELRERO.Virtual.Vim;

namespace MELRERO.Services.Engines.HypervisorPatch
{
    internal interface IHypervisorOperationStatus
    {
        void ReportCancellation(IEnumerable<HostSystem> hostSystems);

        void ReportMachineStatus(
            HypervisorPatchStatusType statusType,
            string hostSystemName,
            HypervisorOperationMessageLevel messageLevel,
            HypervisorOperationStatusCode statusCode,
            string message);

        /// <summary>
        /// Here the host name comes after the status code, unlike ReportMachineStatus.
        /// </summary>
        void ReportRunStatus(
            HypervisorOperationMessageLevel messageLevel,
            HypervisorOperationStatusCode statusCode,
            string hostSystemName,
            string message);
    }
}
