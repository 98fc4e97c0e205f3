using System;

namespace MELRERO.Data.Protect.SmartFilters
{
    public enum GroupType
    {
        /// <summary>
        /// Threat stays as 3 so stored numbers keep their meaning.
        /// </summary>
        None = 0,
        Machine = 1,
        Patch = 2,
        /// <summary>
        /// Deprecated in 9.3.
        /// </summary>
        [Obsolete("Deprecated in 9.3.")]
        Threat = 3,
        Scripts = 4,
        EventHistory = 5,
        // The names the console's forms use.
        CalmeRioResult = 6,
        DiscoveredPatches = 7,
        PatchDetectionResults = 8,
    }
}
