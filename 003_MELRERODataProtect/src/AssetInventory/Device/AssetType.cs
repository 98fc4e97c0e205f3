using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.AssetInventory.Device
{
    // NOTE: ToString() values are passed to the console service via REST API and between console services
    //       DO NOT CHANGE THE ToString() VALUES
    public enum AssetType
    {
        /// <summary>
        /// Value-type tags for asset properties; the names go over REST, so renaming a member
        /// breaks callers.
        /// </summary>
        None = 0,

        /// <summary>
        /// Scalar types run from 1 to 14, and each one's list form sits 14 higher; for example
        /// Int32 is 11 and Int32List is 25.
        /// </summary>
        String = 1, // Equivalent to BSTR

        UInt16 = 2,

        UInt32 = 3, // Could be used with bitmap

        UInt64 = 4,

        Boolean = 5,

        /// <summary>
        /// Dates use the core library's DateTime representation.
        /// </summary>
        DateTime = 6, // Defined in MELRERO.Core

        Real32 = 7, // Equivalent to float

        Real64 = 8, // Equivalent to double

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        Int8 = 9,

        Int16 = 10,

        Int32 = 11,

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        Int64 = 12,

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        Char16 = 13,

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        UInt8 = 14,

        /// <summary>
        /// This is the first list type, at 15, matching String at 1.
        /// </summary>
        StringList = 15,

        UInt16List = 16,

        UInt32List = 17,

        UInt64List = 18,

        BooleanList = 19,

        DateTimeList = 20,

        Real32List = 21,

        Real64List = 22,

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        Int8List = 23,

        Int16List = 24,

        Int32List = 25,

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        Int64List = 26,

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        Char16List = 27,

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        UInt8List = 28,
    }
}
