using System;
using System.Collections.Generic;

namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// Pairs a scan machine id with a scan item id for use as a hash key. The struct acts as its
    /// own IEqualityComparer.
    /// </summary>
    public struct PatchScanMachineAndItemPair : IEqualityComparer<PatchScanMachineAndItemPair>,
                                                IEquatable<PatchScanMachineAndItemPair>
    {
        private readonly long _scanItemId;
        private readonly int  _scanMachineId;

        internal PatchScanMachineAndItemPair(int scanMachineId, long scanItemId)
        {
            _scanMachineId = scanMachineId;
            _scanItemId    = scanItemId;
        }

        public static bool operator ==(PatchScanMachineAndItemPair left, PatchScanMachineAndItemPair right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(PatchScanMachineAndItemPair left, PatchScanMachineAndItemPair right)
        {
            return !left.Equals(right);
        }

        #region Public properties

        public long ScanItemId
        {
            get
            {
                return _scanItemId;
            }
        }

        public int ScanMachineId
        {
            get
            {
                return _scanMachineId;
            }
        }

        #endregion

        #region Overridden operators

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>True if the specified object  is equal to the current object; otherwise, false.</returns>
        /// <param name="obj">The object to compare with the current object.</param>
        public override bool Equals(object obj)
        {
            // The type test fails for null and for other types, and then the comparer overload
            // compares the two fields.
            return obj is PatchScanMachineAndItemPair && Equals(this, (PatchScanMachineAndItemPair)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
        public override int GetHashCode()
        {
            return GetHashCode(this);
        }

        #endregion

        #region IEqualityComparer members

        public bool Equals(PatchScanMachineAndItemPair x, PatchScanMachineAndItemPair y)
        {
            return x.ScanItemId == y.ScanItemId && x.ScanMachineId == y.ScanMachineId;
        }

        public int GetHashCode(PatchScanMachineAndItemPair obj)
        {
            // XOR is symmetric, so swapped values such as (1,2) and (2,1) collide; equality still
            // tells such pairs apart.
            return obj._scanItemId.GetHashCode() ^ obj._scanMachineId.GetHashCode();
        }

        #endregion

        #region IEquatable members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(PatchScanMachineAndItemPair other)
        {
            // Routes to the comparer overload, so every equality path depends on the same two
            // fields.
            return Equals(this, other);
        }

        #endregion
    }
}
