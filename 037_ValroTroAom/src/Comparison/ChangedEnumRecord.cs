/*
 * Immutable record of one enum whose null state or string form differs between a left and a right
 * object. Comparer.CompareEnums creates it with the owning object's path and the enum name.
 */
using System;

namespace ValroTro.Aom.Comparison
{
    /// <summary>
    /// Enum has changed record
    /// </summary>
    public class ChangedEnumRecord : ChangedRecordBase
    {
#pragma warning disable 1591
        public readonly string EnumName;
        public readonly bool LeftIsNull;
        public readonly bool RightIsNull;
        public readonly object LeftValue;
        public readonly object RightValue;
#pragma warning restore 1591

        /// <summary>
        /// Constructor
        /// </summary>
        public ChangedEnumRecord(string path, string enumName, bool leftIsNull, bool rightIsNull, object leftValue, object rightValue)
            : base(path)
        {
            // The two flags receive IsEnumNull results. The values are the QueryEnum results as
            // returned, which Comparer compared by their ToString text.
            LeftIsNull = leftIsNull;
            RightIsNull = rightIsNull;
            LeftValue = leftValue;
            RightValue = rightValue;
            EnumName = enumName;
        }
    }
}
