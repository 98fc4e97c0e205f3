using System.Collections.Generic;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// Result of validating and filtering high-level CVE configuration data for a specific OS type
    /// </summary>
    /// <typeparam name="TPatchIdentifiers">Type that refers to a patch by some unique set of properties</typeparam>
    public sealed class CveImportResult<TPatchIdentifiers>
    {
        /// <summary>
        /// All four sets are stored by reference; the caller keeps ownership and later changes show
        /// through.
        /// </summary>
        private readonly ISet<Cve> _cveIdsMappingToPatches;
        private readonly ISet<string> _cvesNotAssociatedWithAPatch;
        private readonly ISet<TPatchIdentifiers> _patchIdentifiers;
        private readonly ISet<Cve> _validCves;

        /// <summary>
        /// Initializes a new instance of the <see cref="CveImportResult{TPatchIdentifiers}"/> class.
        /// </summary>
        /// <param name="validCves">Set of valid CVE numbers that are found in the system and match the required format for the OS type</param>
        /// <param name="patchIdentifiers">Set of structures describing a patch by its OS specific unique identifiers</param>
        /// <param name="cveIdsMappingToPatches">Set of distinct valid CVE IDs that are linked to a patch</param>
        /// <param name="cvesNotAssociatedWithAPatch">Set of distinct valid CVE IDs that are not linked to a patch</param>
        public CveImportResult(ISet<Cve> validCves, ISet<TPatchIdentifiers> patchIdentifiers, ISet<Cve> cveIdsMappingToPatches, ISet<string> cvesNotAssociatedWithAPatch)
        {
            // Nothing is null-checked or copied, so any set may be null if the caller passes null.
            _validCves = validCves;
            _patchIdentifiers = patchIdentifiers;
            _cveIdsMappingToPatches = cveIdsMappingToPatches;
            _cvesNotAssociatedWithAPatch = cvesNotAssociatedWithAPatch;
        }

        /// <summary>
        /// Gets the set of distinct valid CVE IDs that are linked to a patch
        /// </summary>
        public ISet<Cve> CveIdsMappingToPatches
        {
            // Returns the stored set itself, so callers can change it.
            get { return _cveIdsMappingToPatches; }
        }

        /// <summary>
        /// Gets the set of distinct valid CVE IDs that are not linked to a patch
        /// </summary>
        public ISet<string> CvesNotAssociatedWithAPatch
        {
            get { return _cvesNotAssociatedWithAPatch; }
        }

        /// <summary>
        /// Gets the collection of OS specific patch identifiers and properties.
        /// </summary>
        public ISet<TPatchIdentifiers> PatchIdentifiers
        {
            get { return _patchIdentifiers; }
        }

        /// <summary>
        /// Gets the collection of valid CVE IDs found in the system
        /// </summary>
        public ISet<Cve> ValidCves
        {
            get { return _validCves; }
        }
    }
}
