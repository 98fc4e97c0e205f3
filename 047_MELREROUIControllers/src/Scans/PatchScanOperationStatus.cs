using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Resolution;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Provides a view of detail state that outlines the progress of a patch scan operation.
    /// </summary>
    public sealed class PatchScanOperationStatus
    {
        #region Fields

        private readonly int _completedMachines;
        private readonly ContainerResolutionResultItem[] _containerErrors;
        private readonly int? _expectedMachines;
        private readonly bool _isComplete;
        private readonly IReadOnlyList<PatchScanMachineSummaryItem> _machineStates;
        private readonly string _name;
        private readonly ScanDetail _operation;

        #endregion

        #region Construction

        /// <summary>
        /// The machine collection is not null-checked here, so a null collection fails when the
        /// wrappers are selected below.
        /// </summary>
        internal PatchScanOperationStatus(ScanDetail operation, IReadOnlyCollection<PatchScanMachineSummary> machines)
        {
            _operation = operation;
            // Null operation leaves the expected count unknown, while completed defaults to zero
            // and IsComplete to false.
            _expectedMachines = operation?.ExpectedResultTotal;
            _completedMachines = operation?.ReceivedResultCount ?? 0;
            _isComplete = operation?.IsComplete ?? false;
            _machineStates = machines.Select(machineSummary => new PatchScanMachineSummaryItem(machineSummary)).ToArray();
            _name = operation?.Name;
            // Keeps only entries with an error message; when there is no operation or no results
            // the array is empty, never null.
            _containerErrors = operation?.ResolutionResults?.Select(ce => new ContainerResolutionResultItem(ce)).Where(em => !string.IsNullOrEmpty(em.ErrorMessage)).ToArray() ?? Array.Empty<ContainerResolutionResultItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value that indicates how many machine scans have completed.
        /// </summary>
        public int CompletedMachines
        {
            get { return _completedMachines; }
        }
        /// <summary>
        /// Gets a collection of messages associated to any containers that resolution unsuccessfully attempted to resolve.
        /// </summary>
        /// <value>
        /// A collection of <see cref="ContainerResolutionResultItem"/> objects that provides information on error encountered during resolution.
        /// </value>
        public IReadOnlyCollection<ContainerResolutionResultItem> ContainerResolutionErrors
        {
            get { return _containerErrors; }
        }
        /// <summary>
        /// Gets a value that indicates how many machine scan operations are expected overall.
        /// </summary>
        public int? ExpectedMachines
        {
            get { return _expectedMachines; }
        }

        /// <summary>
        /// Gets a value that indicates whether the operation has completed in its entirety.
        /// </summary>
        public bool IsComplete
        {
            get { return _isComplete; }
        }

        /// <summary>
        /// Gets a collection of states that outline each target machine.
        /// </summary>
        public IReadOnlyList<PatchScanMachineSummaryItem> MachineStates
        {
            get { return _machineStates; }
        }


        /// <summary>
        /// Gets the descriptive name associated with this operation.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        public ScanDetail Operation
        {
            get { return _operation; }
        }
        public IReadOnlyList<ResolutionResult> ResolutionResults
        {
            get
            {
                // Throws when the operation is null, although the constructor accepts one.
                return _operation.ResolutionResults;
            }
        }

        #endregion
    }
}
