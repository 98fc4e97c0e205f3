/*
 * Wraps one asset-scan machine summary for display. The constructor copies the identity,
 * completion time, type, domain, error fields and a display name into readonly fields. The IP
 * address, virtual path and host names are read from the wrapped summary on each access. Error
 * code 0 counts as no error, a 0 code with a description is reported as a partial-result warning,
 * and equality and hashing use only the Id.
 */
using System;
using System.Net;
using System.Runtime.CompilerServices;

using MELRERO.Core;
using MELRERO.Data.Protect.AssetInventory;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers.Machines;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Provides a wrapper around a <see cref="AssetScanMachineSummary"/> that augments its 
    /// behavior with UI-specific concerns.
    /// </summary>
    public sealed class AssetScanMachineSummaryItem : IKeyedType<int>, IEquatable<AssetScanMachineSummaryItem>
    {
        #region Fields

        private readonly DateTime _completedOn;
        private readonly string _domain;
        private readonly string _errorDescription;
        private readonly short? _errorNumber;
        private readonly int _id;
        private readonly AssetScanMachineSummary _machineSummary;
        private readonly MachineType _machineType;
        private readonly string _name;

        #endregion

        #region Construction

        /// <summary>
        /// The summary must not be null, since its members are read here without a check.
        /// </summary>
        internal AssetScanMachineSummaryItem(AssetScanMachineSummary machineSummary)
        {
            _machineSummary = machineSummary;
            _id = machineSummary.Id;
            _completedOn = machineSummary.CompletedOn;
            _machineType = machineSummary.MachineType;
            _domain = machineSummary.Domain;
            _errorNumber = machineSummary.ErrorNumber;
            _errorDescription = machineSummary.ErrorDescription;
            // Falls back to the IP address text when no name is set; if both are null, the display
            // name is null.
            _name = machineSummary.Name ?? machineSummary.IpAddress?.ToString();
        }

        #endregion

        #region Properties

        public DateTime CompletedOn
        {
            get { return _completedOn; }
        }

        /// <summary>
        /// Gets the domain on which the machine resides (if any).
        /// </summary>
        public string Domain
        {
            get { return _domain; }
        }

        /// <summary>
        /// Gets a description (if any) of the most recent error that was reported.
        /// </summary>
        public string ErrorDescription
        {
            get { return _errorDescription; }
        }

        public short? ErrorNumber
        {
            // A stored 0 is reported as null, so callers see no error code for both 0 and a
            // missing value; a stored 5 stays 5.
            get { return _errorNumber == 0 ? (short?)null : _errorNumber; }
        }

        /// <summary>
        /// True only for a code of exactly 0 with a non-empty description; a null code gives false,
        /// because the lifted comparison with 0 is false.
        /// </summary>
        public bool HasPartialResultWarning => _errorNumber == 0 && !string.IsNullOrEmpty(_errorDescription);

        public int Id
        {
            get { return _id; }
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

        /// <summary>
        /// Gets the path under which this item resides.
        /// </summary>
        public string Path
        {
            get { return _machineSummary.VirtualMachinePath; }
        }

        public string Status
        {
            // Only a positive code from the wrapped summary yields a reason text; a null, 0 or
            // negative code shows the success text.
            get { return _machineSummary.ErrorNumber > 0 ? UnscannedMachine.GetReasonNotScanned(_machineSummary.ErrorNumber ?? 0, _machineSummary.ErrorDescription) : Properties.Resources.SuccessfullyScanned; }
        }

        public bool SuccessfullyScanned
        {
            // A null or 0 code counts as success; any other code, including a negative one, counts
            // as failure.
            get { return !_errorNumber.HasValue || _errorNumber == 0; }
        }

        public string VirtualMachineName
        {
            get { return _machineSummary.VirtualMachineName; }
        }

        public string VirtualServerName
        {
            get { return _machineSummary.VirtualServerName; }
        }

        #endregion

        #region Overriden

        public override bool Equals(object obj)
        {
            return Equals(obj as AssetScanMachineSummaryItem);
        }

        /// <summary>
        /// Returns the Id, which matches the Id-based Equals, so equal items hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return UniqueId;
        }

        public bool Equals(AssetScanMachineSummaryItem other)
        {
            return other != null && (ReferenceEquals(this, other) || UniqueId.Equals(other.UniqueId));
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
