using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Favorites
{
    /// <summary>
    /// Numbers are stored, and the gaps are reserved.
    /// </summary>
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public enum FavoriteType
    {
        /// <summary>
        /// This value is used primarily when we have initialized an uninitialized value.
        /// </summary>
        None = 0,

        /// <summary>
        /// The values are not contiguous; they run 1, 4, 9.
        /// </summary>
        PatchScan = 1,

        /// <summary>
        /// AssetScan is 4; 2 and 3 are not used.
        /// </summary>
        AssetScan = 4,

        /// <summary>
        /// PowerAction is 9.
        /// </summary>
        PowerAction = 9,
        // The names the data layer's callers use for the same values.
        Template = PatchScan,
        PowerStateTemplate = PowerAction,
        // The names the console's forms use.
        Group = 10,
    }
}
