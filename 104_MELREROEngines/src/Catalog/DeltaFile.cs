// Stand-in for the native delta expander (the Windows binary-delta library the engines call to
// bring a catalog file up to date from its delta archives). This build holds no such expander:
// no delta is applied, the file is left as it is, and the full file download stays the way the
// catalog is updated.
using System;

namespace MELRERO.Engines.Catalog
{
    /// <summary>What applying the delta archives did to the file.</summary>
    public enum DeltaResult
    {
        /// <summary>No delta was applied; the file is unchanged.</summary>
        NotApplied = 0,
    }

    /// <summary>Applies a file's delta archives to bring it up to its latest version.</summary>
    public static class DeltaFile
    {
        /// <param name="fileKey">The manifest key of the file.</param>
        /// <param name="manifestPath">The manifest naming the file's versions and deltas.</param>
        /// <param name="filePath">The file to bring up to date.</param>
        /// <param name="deltaDirectory">The folder holding the downloaded delta archives.</param>
        public static DeltaResult SyncToLatestFileVersion(string fileKey, string manifestPath, string filePath, string deltaDirectory)
        {
            if (string.IsNullOrEmpty(fileKey))
                throw new ArgumentNullException(nameof(fileKey));
            if (string.IsNullOrEmpty(filePath))
                throw new ArgumentNullException(nameof(filePath));

            return DeltaResult.NotApplied;
        }
    }
}
