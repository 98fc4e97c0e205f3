namespace MELRERO.Core {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Compares strings the way Explorer sorts file names: case-insensitive, with runs of digits
    /// compared by their numeric value ("file2" before "file10"). Null sorts first. Two strings
    /// are equal only when every run is equal (so "1" and "01" differ: the shorter run first).
    /// </summary>
    public sealed class LogicalStringComparer : IComparer<String>, IEqualityComparer<String>, IComparer {

        private static readonly LogicalStringComparer _default = new LogicalStringComparer();

        private LogicalStringComparer() {
        }

        /// <summary>The shared instance.</summary>
        public static LogicalStringComparer Default {
            get { return _default; }
        }

        /// <inheritdoc/>
        public Int32 Compare(String x, String y) {
            if (ReferenceEquals(x, y)) {
                return 0;
            }

            if (x == null) {
                return -1;
            }

            if (y == null) {
                return 1;
            }

            Int32 ix = 0, iy = 0;

            while (ix < x.Length && iy < y.Length) {
                Boolean digitX = Char.IsDigit(x[ix]);
                Boolean digitY = Char.IsDigit(y[iy]);

                Int32 endX = RunEnd(x, ix, digitX);
                Int32 endY = RunEnd(y, iy, digitY);

                Int32 result;

                if (digitX && digitY) {
                    result = CompareNumbers(x.Substring(ix, endX - ix), y.Substring(iy, endY - iy));
                }
                else if (digitX != digitY) {
                    // A number sorts before text.
                    result = digitX ? -1 : 1;
                }
                else {
                    result = String.Compare(x.Substring(ix, endX - ix), y.Substring(iy, endY - iy), CultureInfo.CurrentCulture, CompareOptions.IgnoreCase);
                }

                if (result != 0) {
                    return result;
                }

                ix = endX;
                iy = endY;
            }

            return (x.Length - ix).CompareTo(y.Length - iy);
        }

        /// <inheritdoc/>
        public Boolean Equals(String x, String y) {
            return Compare(x, y) == 0;
        }

        /// <inheritdoc/>
        public Int32 GetHashCode(String obj) {
            return obj == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj);
        }

        Int32 IComparer.Compare(Object x, Object y) {
            return Compare(x as String ?? x?.ToString(), y as String ?? y?.ToString());
        }

        private static Int32 RunEnd(String value, Int32 start, Boolean digits) {
            Int32 end = start;

            while (end < value.Length && Char.IsDigit(value[end]) == digits) {
                end++;
            }

            return end;
        }

        /// <summary>
        /// Compares two digit runs by value without parsing (any length), then the run with fewer
        /// leading zeros first.
        /// </summary>
        private static Int32 CompareNumbers(String x, String y) {
            String tx = x.TrimStart('0');
            String ty = y.TrimStart('0');

            if (tx.Length != ty.Length) {
                return tx.Length.CompareTo(ty.Length);
            }

            Int32 result = String.CompareOrdinal(tx, ty);

            return result != 0 ? result : x.Length.CompareTo(y.Length);
        }
    }
}
