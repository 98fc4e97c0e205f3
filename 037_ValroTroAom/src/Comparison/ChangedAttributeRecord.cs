/*
 * Immutable record of one attribute whose null state or string form differs between a left and a
 * right object. Comparer.CompareAttributes creates it with the owning object's path and the
 * attribute name.
 */
using System;

namespace ValroTro.Aom.Comparison
{
    /// <summary>
    /// Attribute has changed record
    /// </summary>
    public class ChangedAttributeRecord : ChangedRecordBase
    {
#pragma warning disable 1591
        public readonly string AttributeName;
        public readonly bool LeftIsNull;
        public readonly bool RightIsNull;
        public readonly object LeftValue;
        public readonly object RightValue;
#pragma warning restore 1591
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangedAttributeRecord(string path, string attributeName, bool leftIsNull, bool rightIsNull, object leftValue, object rightValue)
            : base(path)
        {
            // The two flags receive IsAttributeNull results. For time and datetime attributes, the
            // values hold what AomDateTime.WriteTime or WriteDateTime returned, not the raw
            // DateTime.
            LeftIsNull = leftIsNull;
            RightIsNull = rightIsNull;
            LeftValue = leftValue;
            RightValue = rightValue;
            AttributeName = attributeName;
        }
    }
}
