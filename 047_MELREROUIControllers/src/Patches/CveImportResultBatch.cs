using System.Collections.Generic;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.UI.Controllers.Nix;

namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// Result of validating and filtering high-level CVE configuration data in a single batch process.
    /// </summary>
    public sealed class CveImportResultBatch
    {
        /// <summary>
        /// Stored by reference and not null-checked; the caller keeps ownership.
        /// </summary>
        private readonly HashSet<string> _invalidCves;
        private readonly CveImportResult<PatchItem> _linuxResult;
        private readonly HashSet<Cve> _validCves;
        /// <summary>
        /// Either OS result may be null if the batch did not build one; nothing here enforces a
        /// value.
        /// </summary>
        private readonly CveImportResult<PatchComposite> _windowsResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="CveImportResultBatch"/> class.
        /// </summary>
        /// <param name="windowsResult">The Windows OS specific result</param>
        /// <param name="linuxResult">The Linux OS specific result</param>
        /// <param name="validCves">Set of valid CVE numbers that are found in the system and match the required format for the OS type</param>
        /// <param name="invalidCves">Set of invalid CVE numbers that are not found in the system or do not match the required format for the OS type</param>
        public CveImportResultBatch(CveImportResult<PatchComposite> windowsResult, CveImportResult<PatchItem> linuxResult, HashSet<Cve> validCves, HashSet<string> invalidCves)
        {
            // These sets are shared directly, not copied, so changes made through the properties
            // affect this batch.
            _invalidCves = invalidCves;
            _validCves = validCves;
            _windowsResult = windowsResult;
            _linuxResult = linuxResult;
        }

        /// <summary>
        /// Gets set of invalid CVE numbers that are not found in the system or do not match the required format for the OS type
        /// </summary>
        /// <value>A instance of <see cref="HashSet{T}" /> that contains the invalid CVE numbers as strings</value>
        public HashSet<string> InvalidCves
        {
            // Invalid entries are plain strings because they could not be parsed into Cve values.
            get { return _invalidCves; }
        }

        /// <summary>
        /// Gets the Linux OS specific result
        /// </summary>
        /// <returns>The OS specific result</returns>
        public CveImportResult<PatchItem> LinuxResult
        {
            get { return _linuxResult; }
        }

        /// <summary>
        /// Gets set of valid CVE numbers that are found in the system and match the required format for the OS type
        /// </summary>
        /// <value>A instance of <see cref="HashSet{T}" /> that contains <see cref="Cve" /> references</value>
        public HashSet<Cve> ValidCves
        {
            get { return _validCves; }
        }

        /// <summary>
        /// Gets the Windows OS specific result
        /// </summary>
        /// <returns>The OS specific result</returns>
        public CveImportResult<PatchComposite> WindowsResult
        {
            get { return _windowsResult; }
        }
    }
}
