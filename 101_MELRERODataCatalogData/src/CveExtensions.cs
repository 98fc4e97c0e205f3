/*
 * Looks up CVE entries by identifier in Windows or Nix catalog models, and scans a text stream
 * line by line for CVE-style identifiers, collecting each distinct one with a shared compiled
 * regex.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Nix;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    /// Methods related to catalog entities specific to CVEs
    /// </summary>
    public static class CveExtensions
    {
        /// <summary>
        /// Find a CVE entity by its identifier
        /// </summary>
        public static Cve FindCveById(this WindowsPatchCatalog model, string cveId)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNullOrEmpty(cveId, nameof(cveId));

            // Linear scan that returns the first CVE whose id matches ignoring case, or null when
            // none does.
            return model.Cves.FirstOrDefault(
                c => string.Equals(cveId, c.CveId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Find a CVE entity by its identifier
        /// </summary>
        public static Cve FindCveById(this NixPatchCatalog model, string cveId)
        {
            Argument.NotNull(model, nameof(model));
            Argument.NotNullOrEmpty(cveId, nameof(cveId));

            return model.Cves.FirstOrDefault(
                c => string.Equals(cveId, c.CveId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Matches CVE or CAN, a year of 1999 or 2000 to 2999, then either exactly four digits
        /// starting with 0 or four or more digits starting 1-9. So CVE-2014-0160 and CVE-2021-12345
        /// match, but CVE-2014-00160 does not.
        /// </summary>
        private static readonly Regex _cveFilter =
            new Regex(
                @"(CVE|CAN)-(1999|2\d{3})-(0\d{3}(?!\d)|[1-9]\d{3,})",
                RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled
                );


        /// <summary>
        /// Pulls all unique CVE IDs from the given stream
        /// </summary>
        public static ISet<string> FindCves(Stream source)
        {
            void findCves(string input, ICollection<string> accumulation)
            {
                foreach (Match m in _cveFilter.Matches(input))
                {
                    // Drops the all-zero sequence, such as CVE-2014-0000, which the pattern
                    // otherwise accepts.
                    if (!m.Value.EndsWith("-0000", StringComparison.Ordinal))
                    {
                        accumulation.Add(m.Value);
                    }
                }
            }

            Argument.NotNull(source, nameof(source));

            // Case-insensitive set, so cve-2014-0160 and CVE-2014-0160 count once, keeping the
            // first spelling seen.
            var results = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Disposing the reader also closes the caller's source stream.
            using (var reader = new StreamReader(source))
            {
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                {
                    if (line.Length == 0)
                    {
                        continue;
                    }
                    findCves(line, results);
                }

                return results;
            }
        }
    }
}
