using System;

namespace MELRERO.Data.Protect.AssetInventory.Device
{
    public static class AssetTypeExtensions
    {
#pragma warning disable CC0032 // Variable boolean expressions
        /// <summary>
        /// Relies on every list type being declared at or after StringList in AssetType, with all
        /// single types before it; reordering the enum breaks this test.
        /// </summary>
        public static Boolean IsArrayType(this AssetType assetType)
        {
            return (Int32)assetType >= (Int32)AssetType.StringList;
        }
#pragma warning restore CC0032 // Variable boolean expressions

        /// <summary>
        /// Lists both single and list forms so callers need not check IsArrayType first.
        /// </summary>
        public static Boolean IsUnsignedNumber(this AssetType assetType)
        {
            return assetType == AssetType.UInt8
                || assetType == AssetType.UInt8List
                || assetType == AssetType.UInt16
                || assetType == AssetType.UInt32
                || assetType == AssetType.UInt64
                || assetType == AssetType.UInt16List
                || assetType == AssetType.UInt32List
                || assetType == AssetType.UInt64List;
        }
    }
}
