using MELRERO.Engines.MachineResolver;
using System.Collections.Generic;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Target machine resolver results.
    /// </summary>
    public sealed class TargetMachineResolverResults
    {
        /// <summary>
        /// Both lists are held as passed in, without copying or null checks.
        /// </summary>
        private readonly IReadOnlyList<MachineResolutionResult> _failedMachines;
        private readonly IReadOnlyList<MachineResolutionResultItem> _resolvedMachines;

        /// <summary>
        /// Initializes a new instance of the <see cref="TargetMachineResolverResults" /> class.
        /// </summary>
        /// <param name="resolvedMachines">The resolved machines.</param>
        /// <param name="failedMachines">The failed machines.</param>
        internal TargetMachineResolverResults(IReadOnlyList<MachineResolutionResultItem> resolvedMachines, IReadOnlyList<MachineResolutionResult> failedMachines)
        {
            // Whatever lists the caller passes are exposed directly by the properties below.
            _resolvedMachines = resolvedMachines;
            _failedMachines = failedMachines;
        }

        /// <summary>
        /// Gets the <see cref="MachineResolutionResult"/> items.
        /// </summary>
        /// <value>The failed machines.</value>
        public IReadOnlyList<MachineResolutionResult> FailedMachines
        {
            get
            {
                return _failedMachines;
            }
        }

        /// <summary>
        /// Gets the <see cref="MachineResolutionResultItem"/> items.
        /// </summary>
        /// <value>The resolved machines.</value>
        public IReadOnlyList<MachineResolutionResultItem> ResolvedMachines
        {
            get
            {
                return _resolvedMachines;
            }
        }
    }
}
