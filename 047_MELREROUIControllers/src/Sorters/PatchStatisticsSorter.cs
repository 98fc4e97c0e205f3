using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Summaries;
using MELRERO.Engines.Policy.Capabilities.Patch;
using System;
using System.Collections.Generic;

namespace MELRERO.UI.Controllers.Sorters
{
    /// <summary>
    /// Sort the <see cref="PatchStatistics"/> items.
    /// </summary>
    internal sealed class PatchStatisticsSorter : IComparer<PatchStatistics>
    {
        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>
        /// A signed integer that indicates the relative values of <paramref name="x" /> and <paramref name="y" />, as shown in the following table.Value Meaning Less than zero<paramref name="x" /> is less than <paramref name="y" />.Zero<paramref name="x" /> equals <paramref name="y" />.Greater than zero<paramref name="x" /> is greater than <paramref name="y" />.
        /// </returns>
        public int Compare(PatchStatistics x, PatchStatistics y)
        {
            // Same reference, or both null, compares equal, which keeps the ordering consistent
            // for sorting.
            if (ReferenceEquals(x, y))
            {
                return 0;
            }

            // A null item sorts before any non-null item.
            if (x == null)
            {
                return -1;
            }

            if (y == null)
            {
                return 1;
            }

            // Only severity is compared, so items of equal severity compare as equal and their
            // relative order depends on the sort used; Critical sorts last in ascending order.
            return MapToComparableInt32(x.Severity).CompareTo(MapToComparableInt32(y.Severity));
        }

        /// <summary>
        /// Map to comparable int32.
        /// </summary>
        /// <param name="severity">The patch severity.</param>
        /// <returns>The comparable int32.</returns>
        internal static Int32 MapToComparableInt32(PatchSeverity severity)
        {
            // Unknown or unlisted severities map to 0 and sort below Low at 10.
            switch (severity)
            {
                case PatchSeverity.Critical:
                    return 40;
                case PatchSeverity.Important:
                    return 30;
                case PatchSeverity.Moderate:
                    return 20;
                case PatchSeverity.Low:
                    return 10;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Map to comparable int32.
        /// </summary>
        /// <param name="patchType">The known patch type.</param>
        /// <returns>The comparable int32.</returns>
        internal static Int32 MapToComparableInt32(KnownPatchType patchType)
        {
            switch (patchType)
            {
                // Security and CriticalHotfix share the top rank, so they compare equal to each
                // other.
                case KnownPatchType.SecurityPatch:
                case KnownPatchType.CriticalHotfix:
                    return 50;
                case KnownPatchType.ServicePack:
                    return 40;
                case KnownPatchType.Update:
                    // The gap from 40 down to 3 leaves ServicePack well above Update, Driver and
                    // Hotfix; unlisted types map to 0.
                    return 3;
                case KnownPatchType.Driver:
                    return 2;
                case KnownPatchType.Hotfix:
                    return 1;
                default:
                    return 0;
            }
        }
    }
}
