using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    ///     The model represented in the CVE catalog document.
    /// </summary>
    internal sealed class CvePatchCatalog
    {
        /// <summary>
        /// A single patch can address several CVEs, so each uid maps to many entries.
        /// </summary>
        private readonly EditableLookup<Guid, Cve> _cveRatingsByPatchIdId;
        private readonly IReadOnlyList<Cve> _cves;
        private readonly EditableLookup<string, Guid> _patchIdsByCve;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CvePatchCatalog" /> class.
        /// </summary>
        private CvePatchCatalog(IReadOnlyList<Cve> cves, EditableLookup<Guid, Cve> cvesByPatchIdId,
            EditableLookup<string, Guid> patchIdsByCve)
        {
            _cves = cves;
            _cveRatingsByPatchIdId = cvesByPatchIdId;
            _patchIdsByCve = patchIdsByCve;
        }

        /// <summary>
        ///     CVE's keyed by the unique identifier of the patch that addresses them.
        /// </summary>
        internal EditableLookup<Guid, Cve> CveRatingsByPatchId => _cveRatingsByPatchIdId;

        /// <summary>
        ///     CVE's documented in the catalog document.
        /// </summary>
        internal IReadOnlyList<Cve> Cves => _cves;

        internal EditableLookup<string, Guid> PatchIdsByCve => _patchIdsByCve;

        /// <summary>
        ///     Gets patch IDs using Cve IDs.
        /// </summary>
        /// <param name="containerAccessor">The accessor class to use to get the document.</param>
        /// <param name="partPath">The path of the document within the container to which access is granted.</param>
        internal static CvePatchCatalog Parse(VersionedContainerAccessor containerAccessor, string partPath)
        {
            using (Stream source = containerAccessor.OpenPart(partPath))
            using (XmlReader reader = source.CreateContentOnly())
            {
                // No patch ids are filtered on this path, so every patch link in the document is
                // recorded.
                return ParseCveIds(reader, new HashSet<int>());
            }
        }

        /// <summary>
        ///     Gets patch IDs using Cve IDs.
        /// </summary>
        /// <param name="containerAccessor">The accessor class to use to get the document.</param>
        /// <param name="partPath">The path of the document within the container to which access is granted.</param>
        /// <param name="filteredPatchIds">The IDs of patches to skip parsing details for.</param>
        internal static CvePatchCatalog Parse(SecurePackageAccessor containerAccessor, string partPath,
            ISet<int> filteredPatchIds)
        {
            using (var sharedStream = new MemoryStream())
            {
                // The part is copied fully into memory and rewound so the XML reader starts at the
                // first byte.
                containerAccessor.ExtractPartContentTo(partPath, sharedStream);
                sharedStream.Seek(0, SeekOrigin.Begin);

                using (XmlReader reader = sharedStream.CreateContentOnly())
                {
                    return ParseCveIds(reader, filteredPatchIds);
                }
            }
        }

        private static CvePatchCatalog ParseCveIds(XmlReader reader, ISet<int> filteredPatchIds)
        {
            // The initial capacity only reserves space up front; the list grows beyond it when
            // needed.
            var cves = new List<Cve>(16384);
            var cveRatingsByPatchId = new EditableLookup<Guid, Cve>();
            var patchIdsByCve = new EditableLookup<string, Guid>();

            reader.ReadToDescendant("cveIds");
            reader.MustBeOnElement("cveIds");
            reader.ReadToDescendant("cveId");
            while (reader.IsOnElement("cveId"))
            {
                string cveId = reader.GetAttributeAsString("id");
                // The index and both CVSS scores are optional, and a missing or empty score stays
                // null rather than zero.
                int? precedenceIndex = reader.GetOptionalAttributeAsInt32("index");
                DateTime lastUpdated = reader.GetAttributeAsDateTime("updatedOn");
                string cvssV2 = reader.GetOptionalAttributeAsString("cvssV2");
                string cvssV3 = reader.GetOptionalAttributeAsString("cvssV3");
                decimal? cvssV2Score = null;
                decimal? cvssV3Score = null;

                if (!string.IsNullOrEmpty(cvssV2))
                {
                    // The invariant culture keeps "7.5" parsing as seven point five whatever the
                    // thread culture is.
                    cvssV2Score = decimal.Parse(cvssV2, NumberFormatInfo.InvariantInfo);
                }

                if (!string.IsNullOrEmpty(cvssV3))
                {
                    cvssV3Score = decimal.Parse(cvssV3, NumberFormatInfo.InvariantInfo);
                }

                var cve = new Cve(cveId, precedenceIndex, lastUpdated, cvssV2Score, cvssV3Score);
                // The CVE is kept even when all of its patches are filtered, so Cves can hold
                // entries that have no patch links.
                cves.Add(cve);

                // Returns from the attribute position to the cveId element so the descendant
                // search starts from the element itself.
                reader.MoveToElement();
                reader.ReadToDescendant("patch");
                while (reader.IsOnElement("patch")) // may have 0 or more child nodes
                {
                    int patchId = reader.GetAttributeAsInt32("id");
                    // Filtered patches are skipped in both lookups, so the two maps always contain
                    // the same pairs.
                    if (!filteredPatchIds.Contains(patchId))
                    {
                        Guid uid = PatchIdentifierExtensions.CreateUid(patchId);
                        cveRatingsByPatchId.Add(uid, cve);
                        patchIdsByCve.Add(cveId, uid);
                    }

                    reader.ReadToNextSibling("patch");
                }

                reader.MoveToElement();
                // After the last patch the reader can rest on the closing patches tag; stepping
                // past it lets the next cveId sibling search begin from the right level.
                if (reader.LocalName == "patches" && reader.NodeType == XmlNodeType.EndElement)
                {
                    reader.Read();
                }

                reader.ReadToNextSibling("cveId");
            }

            return new CvePatchCatalog(cves, cveRatingsByPatchId, patchIdsByCve);
        }
    }
}
