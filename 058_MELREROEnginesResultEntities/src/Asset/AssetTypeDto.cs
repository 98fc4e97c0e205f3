/*
 * Names the data type of the values an asset entry carries, as a serializable enum; each scalar
 * kind from 1 to 14 has a list kind exactly 14 higher.
 */
namespace MELRERO.Engines.ResultEntities.Asset
{
    using System.Runtime.Serialization;

    /// <summary>
    /// On the wire, the contract name and namespace identify the enum, not its C# name, and members
    /// travel as their names, so renaming a member breaks existing data.
    /// </summary>
    [DataContract(
        Namespace = @"http://schemas.calvavex.com/Engines/ResultEntites/Asset",
        Name = @"AssetType")]
    public enum AssetTypeDto
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        String = 1,
        [EnumMember]
        UInt16 = 2,
        [EnumMember]
        UInt32 = 3,
        [EnumMember]
        UInt64 = 4,
        [EnumMember]
        Boolean = 5,
        [EnumMember]
        DateTime = 6,
        [EnumMember]
        Real32 = 7,
        [EnumMember]
        Real64 = 8,
        [EnumMember]
        Int8 = 9,
        [EnumMember]
        Int16 = 10,
        [EnumMember]
        Int32 = 11,
        [EnumMember]
        Int64 = 12,
        [EnumMember]
        Char16 = 13,
        [EnumMember]
        UInt8 = 14,
        /// <summary>
        /// List kinds follow the scalars in the same order: String 1 pairs with StringList 15, and
        /// UInt8 14 pairs with UInt8List 28.
        /// </summary>
        [EnumMember]
        StringList = 15,
        [EnumMember]
        UInt16List = 16,
        [EnumMember]
        UInt32List = 17,
        [EnumMember]
        UInt64List = 18,
        [EnumMember]
        BooleanList = 19,
        [EnumMember]
        DateTimeList = 20,
        [EnumMember]
        Real32List = 21,
        [EnumMember]
        Real64List = 22,
        [EnumMember]
        Int8List = 23,
        [EnumMember]
        Int16List = 24,
        [EnumMember]
        Int32List = 25,
        [EnumMember]
        Int64List = 26,
        [EnumMember]
        Char16List = 27,
        [EnumMember]
        UInt8List = 28,
    }
}
