/*
 * Builds a status snapshot for an assessment scan, pairing the base counters and times with one
 * MachinePatchState per machine summary. Two factory methods cover the cases with no scan data: a
 * not-found status built from a null scan, and a pending status that carries only a known
 * operation id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.PSModule.Protect
{
    [Serializable]
    public sealed partial class AssessmentOperationStatus : OperationStatus
    {
        /// <summary>
        /// Never null: each constructor assigns at least an empty array.
        /// </summary>
        private readonly IReadOnlyList<MachinePatchState> _machineStates;

        /// <summary>
        /// Pending form: zero received results, no expected total, not complete and no name.
        /// </summary>
        private AssessmentOperationStatus(Guid operationId, DateTime? startedOn)
            : base(operationId, 0, default(int?), false, DateTime.UtcNow, null)
        {
            // The start time for ApplyElapsedTime is the caller's value, or else the LastUpdatedOn
            // the base constructor has already set.
            var updatedOn = startedOn ?? LastUpdatedOn;
            ApplyElapsedTime(updatedOn);
            _machineStates = Array.Empty<MachinePatchState>();
        }

        /// <summary>
        /// Status of an assessment scan and its machines' results so far; a null scan gives an
        /// empty id, no results and not complete.
        /// </summary>
        internal AssessmentOperationStatus(Scan operation, DateTime? startedOn, IReadOnlyCollection<PatchScanMachineSummary> machineSummaries)
            : base(operation?.UniqueId ?? Guid.Empty, operation?.ReceivedResultCount ?? 0, operation?.ExpectedResultTotal, operation?.IsComplete ?? false, operation?.Date ?? DateTime.UtcNow, operation?.Name)
        {
            // Start time precedence: the caller's startedOn, then the scan's Started, then
            // LastUpdatedOn.
            ApplyElapsedTime(startedOn ?? operation?.Started ?? LastUpdatedOn);
            // A null summaries collection gives an empty list; the summaries are copied into an
            // array, so later changes to the source collection do not show through.
            _machineStates = (machineSummaries ?? Array.Empty<PatchScanMachineSummary>()).Select(summary => new MachinePatchState(summary)).ToArray();
        }

        public IReadOnlyList<MachinePatchState> MachineStates
        {
            get { return _machineStates; }
        }

        /// <summary>
        /// Passes a null scan and no summaries, so the status has Guid.Empty as its id and is not
        /// complete.
        /// </summary>
        internal static AssessmentOperationStatus CreateNotFoundStatus(DateTime? startedOn)
        {
            return new AssessmentOperationStatus(null, startedOn, Array.Empty<PatchScanMachineSummary>());
        }

        internal static AssessmentOperationStatus CreatePendingStatus(Guid operationId, DateTime? startedOn)
        {
            return new AssessmentOperationStatus(operationId, startedOn);
        }
    }
}
