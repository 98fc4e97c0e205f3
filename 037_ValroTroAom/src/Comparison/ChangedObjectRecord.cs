/*
 * Immutable record of a child object slot, or a whole object pair, that differs between left and
 * right. Comparer passes an empty name when the two objects' schema classes differ.
 */
using System;

namespace ValroTro.Aom.Comparison
{
    /// <summary>
    /// Object has changed record
    /// </summary>
    public class ChangedObjectRecord : ChangedRecordBase
    {
#pragma warning disable 1591
        public readonly bool LeftIsNull;
        public readonly bool RightIsNull;
        public readonly AomObjectBase LeftValue;
        public readonly AomObjectBase RightValue;
        public readonly string Name;
#pragma warning restore 1591

        /// <summary>
        /// Constructor
        /// </summary>
        public ChangedObjectRecord(string path, string name, bool leftIsNull, bool rightIsNull, AomObjectBase leftValue, AomObjectBase rightValue)
            : base(path)
        {
            // An absent side is stored as a null value with its null flag set, never as a
            // placeholder instance.
            LeftIsNull = leftIsNull;
            RightIsNull = rightIsNull;
            LeftValue = leftValue;
            RightValue = rightValue;
            Name = name;
            // A null name is turned into an empty string, so Name is never null.
            if (string.IsNullOrEmpty(Name))
                Name = "";
        }
    }
}
