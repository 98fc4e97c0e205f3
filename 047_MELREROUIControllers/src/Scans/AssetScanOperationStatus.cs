using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Protect.AssetInventory;
using MELRERO.Data.Protect.Resolution;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Provides a view of detail state that outlines the progress of an asset scan operation.
    /// </summary>
    public sealed class AssetScanOperationStatus
    {
        #region Fields

        private readonly int _completedMachines;
        private readonly ContainerResolutionResultItem[] _containerErrors;
        private readonly int? _expectedMachines;
        private readonly bool _isComplete;
        private readonly IReadOnlyList<AssetScanMachineSummaryItem> _machineStates;
        private readonly string _name;
        private readonly ScanDetail _operation;
        #endregion

        #region Construction

        internal AssetScanOperationStatus(ScanDetail operation, IReadOnlyList<AssetScanMachineSummary> machines)
        {
            // Only the machine list is required; a null operation is tolerated and yields zero
            // completed, not complete, and no name.
            Argument.NotNull(machines, nameof(machines));
            _operation = operation;
            // Stays null when no operation is given, so the expected total can be shown as unknown
            // rather than zero.
            _expectedMachines = operation?.ExpectedResultTotal;
            _completedMachines = operation?.ReceivedResultCount ?? 0;
            _isComplete = operation?.IsComplete ?? false;
            // The wrappers are built once with ToArray, so later changes to the source list do not
            // show up here.
            _machineStates = machines.Select(machineSummary => new AssetScanMachineSummaryItem(machineSummary)).ToArray();
            _name = operation?.Name;
            // Only resolution results that carry an error message are kept, and a missing
            // operation or result list gives an empty array rather than null.
            _containerErrors = operation?.ResolutionResults?.Select(ce => new ContainerResolutionResultItem(ce)).Where(em => !string.IsNullOrEmpty(em.ErrorMessage)).ToArray() ?? Array.Empty<ContainerResolutionResultItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value that indicates how many machine scans have completed.
        /// </summary>
        /// <value>
        /// The completed machines.
        /// </value>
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
        /// <value>
        /// The machine states.
        /// </value>
        public IReadOnlyList<AssetScanMachineSummaryItem> MachineStates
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
            get => _operation;
        }
        public IReadOnlyList<ResolutionResult> ResolutionResults
        {
            get
            {
                // Unlike the other members this reads the operation directly, so it throws when
                // the status was built without an operation.
                return _operation.ResolutionResults;
            }
        }

        #endregion
    }
}
