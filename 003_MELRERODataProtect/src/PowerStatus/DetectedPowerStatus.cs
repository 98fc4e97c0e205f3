namespace MELRERO.Data.Protect.PowerStatus
{
    using System.Collections.Generic;
    using MELRERO.Data.Protect.Resolution;

    /// <summary>
    /// Represents aggregated DetectedPowerStatus information. This class is  a root.
    /// </summary>
    public sealed class DetectedPowerStatus
    {
        /// <summary>
        /// Both lists are stored as given, so the caller must not change them afterwards.
        /// </summary>
        private readonly IReadOnlyList<DetectedMachinePowerStatus> _machineStates;
        private readonly IReadOnlyList<ResolutionResult> _resolutionResults;

        internal DetectedPowerStatus(IReadOnlyList<DetectedMachinePowerStatus> machineStates, IReadOnlyList<ResolutionResult> resolutionResults)
        {
            _machineStates = machineStates;
            _resolutionResults = resolutionResults;
        }

        /// <summary>
        /// Gets the collection snapshot for each machine upon which the machine info scan operated.
        /// </summary>
        /// <value>
        /// The machine states.
        /// </value>
        public IReadOnlyList<DetectedMachinePowerStatus> MachineStates { get { return this._machineStates; } }

        /// <summary>
        /// Gets the resolution results from the scan.
        /// </summary>
        /// <value>
        /// The resolution results.
        /// </value>
        public IReadOnlyList<ResolutionResult> ResolutionResults { get { return this._resolutionResults; } }
    }
}
