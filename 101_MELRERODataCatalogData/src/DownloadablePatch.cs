/*
 * Wraps a DownloadableFile of type Patch for one patch in one culture. The file carries an
 * integrity check built from the vendor certificate policy. With no policy, the check accepts
 * every path. With a policy, it requires a signature and, when subjects or issuers are set, a
 * signature matching them.
 */
namespace MELRERO.Data.CatalogData
{
    using Engines.Catalog;
    using Engines.Crypto;
    using System;

    public sealed class DownloadablePatch
    {
        private readonly ContentCultureInfo _culture;
        private readonly DownloadableFile _downloadableFile;

        internal DownloadablePatch(string baseFileName, ContentCultureInfo culture, long fileSize, Uri vendorUri, VendorCertificatePolicy vendorCertificatePolicy)
        {
            _downloadableFile = new DownloadableFile(null, baseFileName, fileSize, vendorUri, VerifyIntegrity(vendorCertificatePolicy), FileType.Patch);
            _culture = culture;
        }

        public ContentCultureInfo Culture => _culture;

        public DownloadableFile DownloadableFile => _downloadableFile;

        /// <summary>
        /// A stored size of 0 is reported as null. ParseFiles also records a missing size attribute
        /// as 0.
        /// </summary>
        public long? FileSize => _downloadableFile.FileSize != 0
            ? _downloadableFile.FileSize
            : default(long?);

        public string LocalFileName => _downloadableFile.CalvavexFileName;

        public Uri VendorUri => _downloadableFile.VendorUri;

        /// <summary>
        /// With a policy, the returned delegate fetches trusted subjects and issuers from it each
        /// time it runs.
        /// </summary>
        private static Func<string, bool> VerifyIntegrity(VendorCertificatePolicy vendorCertificatePolicy)
        {
            return vendorCertificatePolicy == null
                ? s => true
                : (Func<string, bool>)(filePath => VerifyIntegrity(filePath, vendorCertificatePolicy.GetTrustedSubjects(), vendorCertificatePolicy.GetTrustedIssuers()));
        }

        /// <summary>
        /// A null or empty path fails. When subjects and issuers are both null, any signature
        /// passes; otherwise the signature must match them.
        /// </summary>
        private static bool VerifyIntegrity(string filePath, string[] subjects, string[] issuers)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            return subjects == null && issuers == null
                ? SignatureVerifier.IsSigned(filePath)
                : SignatureVerifier.IsSignedBy(filePath, subjects, issuers);
        }
    }
}
