/*
 * Holds one service pack's deployment data as DeploymentPatchCatalog parsed it: uid, name, base
 * file name, per-language file descriptors, download method and an optional vendor certificate
 * policy.
 */
namespace MELRERO.Data.CatalogData
{
    using Engines.Catalog;
    using System;
    using System.Collections.Generic;

    public sealed class DeploymentServicePack
    {
        private readonly string _baseFileName;
        private readonly DownloadMethod _downloadMethod;
        private readonly IReadOnlyList<PatchDownloadDescriptor> _files;
        private readonly string _spName;
        private readonly Guid _uid;
        private readonly VendorCertificatePolicy _vendorCertificatePolicy;

        /// <summary>
        /// Only code in this assembly can construct it. The files list is stored as given, without
        /// a copy.
        /// </summary>
        internal DeploymentServicePack(Guid uid, string spName, string baseFileName, IReadOnlyList<PatchDownloadDescriptor> files, DownloadMethod downloadMethod, VendorCertificatePolicy vendorCertificatePolicy)
        {
            _spName = spName;
            _baseFileName = baseFileName;
            _files = files;
            _uid = uid;
            _downloadMethod = downloadMethod;
            _vendorCertificatePolicy = vendorCertificatePolicy;
        }

        public string BaseFileName => _baseFileName;

        public DownloadMethod DownloadMethod => _downloadMethod;

        internal IReadOnlyList<PatchDownloadDescriptor> Files => _files;

        public string ServicePackName => _spName;

        public Guid Uid => _uid;

        internal VendorCertificatePolicy VendorCertificatePolicy => _vendorCertificatePolicy;
    }
}
