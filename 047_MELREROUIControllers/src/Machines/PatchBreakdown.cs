/*
 * Holds installed and missing patch counts, with the installed fraction computed once in the
 * constructor. Equality and hashing use both counts, but CompareTo and the relational operators
 * use only the missing count. As a result, 3 installed/2 missing and 5 installed/2 missing compare
 * as 0 yet are not equal.
 */
using System;

namespace MELRERO.UI.Controllers.Machines
{
    public struct PatchBreakdown : IComparable<PatchBreakdown>, IEquatable<PatchBreakdown>
    {
        private readonly int _installedPatchCount;

        private readonly int _missingPatchCount;

        private readonly float _percent;

        internal PatchBreakdown(int installedPatchCount, int missingPatchCount)
        {
            _installedPatchCount = installedPatchCount;
            _missingPatchCount = missingPatchCount;
            var total = (float)installedPatchCount + (float)missingPatchCount;
            // The counts are cast to float so the division is not integer division, and the result
            // is a 0..1 fraction rather than a percentage. For example, 3 installed and 1 missing
            // gives 3/4 = 0.75. A zero total yields 0 instead of NaN.
            _percent = total > 0 ? ((float)installedPatchCount) / total : 0;
        }

        public int InstalledPatchCount => _installedPatchCount;

        public int MissingPatchCount => _missingPatchCount;

        public float Percent => _percent;

        /// <summary>
        /// The missing count is the only key used for ordering.
        /// </summary>
        internal int Value => _missingPatchCount;

        public static bool operator ==(PatchBreakdown left, PatchBreakdown right)
        {
            return left.Equals(right);
        }

        public static bool operator >(PatchBreakdown left, PatchBreakdown right)
        {
            return left.Value > right.Value;
        }

        public static bool operator !=(PatchBreakdown left, PatchBreakdown right)
        {
            return !left.Equals(right);
        }

        public static bool operator <(PatchBreakdown left, PatchBreakdown right)
        {
            return left.Value < right.Value;
        }

        public static bool operator <=(PatchBreakdown left, PatchBreakdown right)
        {
            return left.Value <= right.Value;
        }

        public static bool operator >=(PatchBreakdown left, PatchBreakdown right)
        {
            return left.Value >= right.Value;
        }

        public int CompareTo(object value)
        {
            // Any argument that is not a PatchBreakdown, null included, makes this instance
            // compare as greater.
            return value is PatchBreakdown ? CompareTo((PatchBreakdown)value) : 1;
        }

        public override bool Equals(object obj)
        {
            if (obj is PatchBreakdown)
            {
                PatchBreakdown other = (PatchBreakdown)obj;
                return Equals(other);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Both counts feed the hash, so values that are equal under Equals always produce the
            // same hash.
            return _installedPatchCount.GetHashCode() ^ _missingPatchCount.GetHashCode();
        }

        #region IComparable<PatchBreakdown> Implementations

        public int CompareTo(PatchBreakdown other)
        {
            return Value.CompareTo(other.Value);
        }

        #endregion

        #region IEquatable<PatchBreakDown> Members

        public bool Equals(PatchBreakdown other)
        {
            // Two breakdowns are equal only when both counts match. Percent needs no comparison
            // because it is derived from the counts.
            return _installedPatchCount == other.InstalledPatchCount && _missingPatchCount == other.MissingPatchCount;
        }

        #endregion
    }
}
