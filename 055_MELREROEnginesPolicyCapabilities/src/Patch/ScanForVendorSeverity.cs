using MELRERO.Core;
using System;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Scan for vendor severities filter.
    /// </summary>
    public sealed class ScanForVendorSeverity : IEquatable<ScanForVendorSeverity>
    {
        private readonly int _patchType;
        private readonly PatchSeverity _vendorSeverity;

        /// <summary>
        /// Initializes a new instance of the ScanForVendorSeverity class.
        /// </summary>
        /// <param name="patchType">PatchType id.</param>
        /// <param name="vendorSeverity">Patch severity type.</param>
        public ScanForVendorSeverity(int patchType, PatchSeverity vendorSeverity)
        {
            Argument.Nonnegative(patchType, nameof(patchType));
            _patchType = patchType;
            _vendorSeverity = vendorSeverity;
        }

        /// <summary>
        /// Gets PatchType id.
        /// </summary>
        public int PatchType => _patchType;

        /// <summary>
        /// Gets Vendor patch severity type.
        /// </summary>
        public PatchSeverity VendorSeverity => _vendorSeverity;

        public override bool Equals(object obj)
        {
            return Equals(obj as ScanForVendorSeverity);
        }

        public override int GetHashCode()
        {
            // XOR of the two values; equal instances always give the same hash, matching Equals.
            return _patchType ^ (int)_vendorSeverity;
        }

        public bool Equals(ScanForVendorSeverity other)
        {
            if (ReferenceEquals(other, this))
                return true;

            // Patch type and severity decide equality; null is never equal.
            return (null != other) && other._patchType == _patchType && other._vendorSeverity == _vendorSeverity;
        }
    }
}
