using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Helper class to facilitate access to query resources.
    /// </summary>
    internal static class QueryResourceManager
    {
        /// <summary>
        /// Builds the SQL condition that limits a report to the given bulletin and QNumber lists.
        /// Each list is inserted verbatim after IN, so it must already be a parenthesised SQL list
        /// such as "('MS01','MS02')".
        /// </summary>
        internal static string BuildPatchFilter(string bulletinIdList, string qNumberIdList, bool includeWhereClause)
        {
            bool hasBulletinIdList = !string.IsNullOrEmpty(bulletinIdList);
            bool hasQNumberIdList = !string.IsNullOrEmpty(qNumberIdList);

            // With neither list there is no condition at all, not even a WHERE keyword, so the
            // caller's query stays unfiltered.
            if (!hasBulletinIdList && !hasQNumberIdList)
            {
                return string.Empty;
            }

            string bulletinFilter = hasBulletinIdList
                ? string.Format(CultureInfo.InvariantCulture, "patch.[patchBulletinID] IN {0}", bulletinIdList)
                : string.Empty;

            string qNumberFilter = hasQNumberIdList
                ? string.Format(CultureInfo.InvariantCulture, "patch.[patchQNumbers] IN {0}", qNumberIdList)
                : string.Empty;

            // The AND is only emitted when both lists are present, e.g. "patch.[patchBulletinID]
            // IN (..) AND patch.[patchQNumbers] IN (..)".
            string and = hasBulletinIdList && hasQNumberIdList ? " AND " : string.Empty;

            // Without WHERE the fragment is padded with spaces on both sides so it can be spliced
            // after an existing condition.
            return includeWhereClause
                ? string.Format(CultureInfo.InvariantCulture, " WHERE {0}{1}{2}", bulletinFilter, and, qNumberFilter)
                : string.Format(CultureInfo.InvariantCulture, " {0}{1}{2} ", bulletinFilter, and, qNumberFilter);
        }

        /// <summary>
        /// Gets the SQL script stored as an embedded resource in the target assembly.
        /// </summary>
        /// <param name="resourceName">
        /// Name of a gzip-compressed SQL Script resource embedded in the assembly
        /// containing this class.
        /// </param>
        /// <returns>SQL script as a string.</returns>
        /// <exception cref="InvalidOperationException">
        /// Thrown if the sql script resource cannot be found.
        /// </exception>
        internal static string GetQueryResource(string resourceName)
        {
            // Resources are always looked up in this assembly, whatever assembly the report runs
            // from.
            var containingAssembly = typeof(QueryResourceManager).Assembly;

            // Obtain manifest name
            var manifestResourceName = containingAssembly.GetName().Name + "." + resourceName;

            // Obtain the stream containing the resource
            using (var gZippedQueryStream = containingAssembly.GetManifestResourceStream(manifestResourceName))
            {
                // GetManifestResourceStream returns null rather than throwing when the name does
                // not match.
                if (gZippedQueryStream == null)
                {
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Invalid SQL Script resource name '{0}'", resourceName));
                }

                // The resource is expected to be gzip data; plain text would fail during
                // decompression rather than here.
                using (var gzipStream = new GZipStream(gZippedQueryStream, CompressionMode.Decompress))
                using (var queryStreamReader = new StreamReader(gzipStream))
                {
                    return queryStreamReader.ReadToEnd();
                }
            }
        }
    }
}
