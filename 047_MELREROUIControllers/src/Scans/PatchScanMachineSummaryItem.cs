/*
 * Wraps one patch-scan machine summary for display. The constructor copies the identity,
 * completion time, type, error code and patch counts. It then derives a patch breakdown and its
 * formatted percentage text from the installed and missing counts. The IP address, virtual path
 * and host names are read from the wrapped summary on each access, error code 0 counts as no
 * error, and equality and hashing use only the Id.
 */
using System;
using System.Net;
using System.Runtime.CompilerServices;

using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Provides a wrapper around a <see cref="PatchScanMachineSummary"/> that augments its 
    /// behavior with UI-specific concerns.
    /// </summary>
    public sealed class PatchScanMachineSummaryItem : IKeyedType<int>, IEquatable<PatchScanMachineSummaryItem>
    {
        #region Fields

        private readonly DateTime _completedOn;
        private readonly int? _endOfLifeProductCount;
        private readonly short? _errorNumber;
        private readonly int _id;
        private readonly int? _installedPatchCount;
        private readonly PatchScanMachineSummary _machineSummary;
        private readonly MachineType _machineType;
        private readonly int? _missingPatchCount;
        private readonly int? _missingProductLevelCount;
        private readonly string _name;
        private readonly PatchBreakdown? _patchBreakdown;
        /// <summary>
        /// Not readonly, because it is assigned inside BuildPatchBreakdown rather than in the
        /// constructor body.
        /// </summary>
        private string _patchPercent;

        #endregion

        #region Construction

        /// <summary>
        /// The summary must not be null, since its members are read here without a check.
        /// </summary>
        internal PatchScanMachineSummaryItem(PatchScanMachineSummary machineSummary)
        {
            _machineSummary = machineSummary;
            _id = machineSummary.Id;
            _completedOn = machineSummary.CompletedOn;
            _machineType = machineSummary.MachineType;
            _errorNumber = machineSummary.ErrorNumber;
            _installedPatchCount = machineSummary.InstalledPatches;
            _missingPatchCount = machineSummary.MissingPatches;
            _missingProductLevelCount = machineSummary.MissingServicePacks;
            _endOfLifeProductCount = machineSummary.EndOfLifeProducts;
            // Falls back to the IP address text when no name is set; if both are missing, the
            // display name is null.
            _name = machineSummary.Name ?? machineSummary.IpAddress?.ToString();
            // Must run after the two count fields are assigned, because the breakdown and the
            // percentage text are built from them.
            _patchBreakdown = BuildPatchBreakdown();
        }

        #endregion

        #region Properties

        public DateTime CompletedOn
        {
            get { return _completedOn; }
        }

        public int? EndOfLifeProductCount
        {
            get { return _endOfLifeProductCount; }
        }

        public short? ErrorNumber
        {
            // A stored 0 is reported as null, so 0 and a missing code look the same to callers.
            get { return _errorNumber == 0 ? (short?)null : _errorNumber; }
        }

        public IPAddress IPAddress
        {
            get { return _machineSummary.IpAddress; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public string MachineName
        {
            get { return _name; }
        }

        public MachineType MachineType
        {
            get { return _machineType; }
        }

        public int? MissingPatchCount
        {
            get { return _missingPatchCount; }
        }

        public int? MissingServicePackCount
        {
            get { return _missingProductLevelCount; }
        }

        public PatchBreakdown? PatchBreakdown
        {
            get { return _patchBreakdown; }
        }

        public string PatchPercent
        {
            get { return _patchPercent; }
        }

        public float? PatchPercentValue
        {
            // Null when either count was missing. With zero installed and zero missing patches, it
            // still returns the breakdown's Percent even though PatchPercent shows the no-patches
            // text.
            get { return _patchBreakdown?.Percent; }
        }

        /// <summary>
        /// Gets the path under which this item resides.
        /// </summary>
        public string Path
        {
            get { return _machineSummary.VirtualMachinePath; }
        }

        public string Status
        {
            // Only a positive code yields a reason text; a null, 0 or negative code shows the
            // success text.
            get { return _machineSummary.ErrorNumber > 0 ? UnscannedMachine.GetReasonNotScanned(_machineSummary.ErrorNumber ?? 0, _machineSummary.ErrorDescription) : Properties.Resources.SuccessfullyScanned; }
        }

        public bool SuccessfullyScanned
        {
            // A null or 0 code counts as success; any other code counts as failure.
            get { return !_errorNumber.HasValue || _errorNumber == 0; }
        }

        /// <summary>
        /// Gets the name of the virtual machine.
        /// </summary>
        /// <remarks>
        /// null if not virtually deployed
        /// </remarks>
        public string VirtualMachineName
        {
            get { return _machineSummary.VirtualMachineName; }
        }

        /// <summary>
        /// Gets the name of host server.
        /// </summary>
        /// <remarks>
        /// null if not virtually deployed
        /// </remarks>
        public string VirtualServerName
        {
            get { return _machineSummary.VirtualServerName; }
        }

        #endregion

        #region Overriden

        public override bool Equals(object obj)
        {
            return Equals(obj as PatchScanMachineSummaryItem);
        }

        public override int GetHashCode()
        {
            // Returns the Id, so hashing agrees with the Id-based Equals.
            return UniqueId;
        }

        public bool Equals(PatchScanMachineSummaryItem other)
        {
            return other != null && (ReferenceEquals(this, other) || UniqueId.Equals(other.UniqueId));
        }

        #endregion

        #region Implementation
        /// <summary>
        /// Returns null and clears the text when either count is unknown; otherwise it builds a
        /// breakdown from the two counts and sets the matching text.
        /// </summary>
        private PatchBreakdown? BuildPatchBreakdown()
        {
            if (!_installedPatchCount.HasValue || !_missingPatchCount.HasValue)
            {
                _patchPercent = null;
                return null;
            }

            var patchBreakdown = new PatchBreakdown(_installedPatchCount.Value, _missingPatchCount.Value);

            // With no installed and no missing patches there is no meaningful percentage, so a
            // fixed resource text is used instead.
            if ((_installedPatchCount.Value + _missingPatchCount.Value) == 0)
            {
                _patchPercent = Properties.Resources.NoPatches;
            }
            else
            {
                // The P1 format multiplies by 100 and keeps one decimal in the current culture, so
                // a Percent of 0.875 becomes 87.5 with that culture's percent sign.
                _patchPercent = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:P1}", patchBreakdown.Percent);
            }
            return patchBreakdown;
        }
        #endregion

        #region IKeyedType<int> Implementation

        public int UniqueId
        {
            get { return _id; }
        }

        #endregion
    }
}
