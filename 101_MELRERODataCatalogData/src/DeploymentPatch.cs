using System;
using System.Collections.Generic;
using MELRERO.Engines.Catalog;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    /// Models a patch or service pack from the vulnerability catalog that can be deployed.
    /// </summary>
    public sealed class DeploymentPatch
    {
        /// <summary>
        /// The file name without any culture suffix;
        /// ContentCultureInfo.FindLanguageSpecificFileName derives the localized names from it.
        /// </summary>
        private readonly string _baseFileName;

        private readonly DownloadMethod _downloadMethod;

        /// <summary>
        /// Localized (and possibly best) files for each culture supported by the patch.
        /// </summary>
        private readonly IReadOnlyList<PatchDownloadDescriptor> _files;

        private readonly Guid _uid;
        private readonly string _uninstallFile;
        private readonly string _uninstallSwitches;
        /// <summary>
        /// Governs certificate checks when the server downloads through the loop back path to
        /// itself.
        /// </summary>
        private readonly VendorCertificatePolicy _vendorCertificatePolicy;

        internal DeploymentPatch(
            Guid uid, string baseFileName,
            IReadOnlyList<PatchDownloadDescriptor> files,
            DownloadMethod downloadMethod, VendorCertificatePolicy vendorCertificatePolicy,
            string uninstallFile, string uninstallSwitches)
        {
            _uid = uid;
            _baseFileName = baseFileName;
            _files = files;
            _downloadMethod = downloadMethod;
            _vendorCertificatePolicy = vendorCertificatePolicy;
            _uninstallFile = uninstallFile;
            _uninstallSwitches = uninstallSwitches;
        }

        /// <summary>
        /// The base file name of the patch.
        /// </summary>
        public string BaseFileName => _baseFileName;

        /// <summary>
        /// Method of installation of the patch.  Installer to run or database to update.
        /// </summary>
        public DownloadMethod DownloadMethod => _downloadMethod;

        /// <summary>
        /// Localized (and possibly best) files for each culture supported by the patch.
        /// </summary>
        internal IReadOnlyList<PatchDownloadDescriptor> Files => _files;

        /// <summary>
        /// Universally unique identifier for a particular patch.
        /// </summary>
        public Guid Uid => _uid;

        /// <summary>
        /// The file and switches used to uninstall, kept exactly as the constructor received them.
        /// </summary>
        internal string UninstallFile => _uninstallFile;

        internal string UninstallSwitches => _uninstallSwitches;

        /// <summary>
        /// Policy to use for validating certificate on the loop back path (server to itself).
        /// </summary>
        internal VendorCertificatePolicy VendorCertificatePolicy => _vendorCertificatePolicy;
    }
}
