/*
 * Defines flag bits for download file sets, so values combine; Standard plus Definitions gives 3.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Console
{
    [Flags]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public enum DownloadFileSets
    {
        None = 0,
        Standard = 0x1,
        PatchesAndServicePacks = 0x4,
        // The names the business objects use.
        Definitions = 0x2,
        /// <summary>
        /// Alias of bit 0x4, so Patches and PatchesAndServicePacks are the same value.
        /// </summary>
        Patches = PatchesAndServicePacks,
    }
}
