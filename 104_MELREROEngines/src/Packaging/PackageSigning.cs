/*
 * Adds two kinds of signatures to an OPC package. SignAllPackageParts has the package's digital
 * signature manager sign every non-relationship part present at the time of the call.
 * AddExternalSignaturePart builds a UTF-8 text manifest: the options, the hash name, then one line
 * per part with its Base64 hash. It wraps the manifest in a CMS message signed once or twice as
 * the flags decide and stores the encoded message in the /external.p7s part. Parts changed or
 * added after either call are not covered by it, so both must run once the other parts are final.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace MELRERO.Engines.Packaging
{
    /// <summary>What an external signature part of a package holds besides the signature itself.</summary>
    [Flags]
    public enum ExtendedSignatureOptions
    {
        None = 0,
        IncludeTimeStamp = 0x1,
        /// <summary>
        /// In AddExternalSignaturePart, IncludeLicenses and IncludeAgentExpiration only reach the
        /// manifest's options line; the other flags choose the signing time, the certificates and
        /// the digests.
        /// </summary>
        IncludeLicenses = 0x2,
        IncludeAgentExpiration = 0x4,
        WriteCertificatesAndTimestamp = 0x8,
        WriteRsaSha2Signature = 0x10,
        WriteRsaSha2Timestamp = 0x20,
        WriteLegacySignatureAndTimestamp = 0x40,
    }

    /// <summary>
    /// Signs the parts of an OPC package (policies, licenses): with the package's own digital
    /// signature, and with an external signature part that readers without OPC signature support
    /// can check: a CMS message whose content lists every part with its hash.
    /// </summary>
    public static class PackageSigning
    {
        public const string ExternalSignaturePartName = "/external.p7s";
        public const string ExternalSignatureContentType = "application/pkcs7-signature";

        /// <summary>Signs every part of the package (relationship parts aside) with the certificate.</summary>
        public static void SignAllPackageParts(this Package package, X509Certificate2 certificate)
        {
            if (package == null)
                throw new ArgumentNullException(nameof(package));
            if (certificate == null)
                throw new ArgumentNullException(nameof(certificate));

            // The URIs are collected once, so parts added afterwards are not signed.
            List<Uri> parts = package.GetParts()
                .Select(part => part.Uri)
                .Where(uri => !PackUriHelper.IsRelationshipPartUri(uri))
                .ToList();

            // The certificate is stored inside the signature part, so a verifier needs no separate
            // copy of it.
            var signatureManager = new PackageDigitalSignatureManager(package)
            {
                CertificateOption = CertificateEmbeddingOption.InSignaturePart,
            };
            signatureManager.Sign(parts, certificate);
        }

        /// <summary>
        /// Adds the external signature part: a CMS message signed with the certificate whose
        /// content lists each part of the package, in order of name, with its hash (taken with
        /// <paramref name="partHashAlgorithm"/>). The options choose the digests, the certificates
        /// and the signing time written.
        /// </summary>
        public static void AddExternalSignaturePart(this Package package, X509Certificate2 certificate, ExtendedSignatureOptions options, HashAlgorithmName partHashAlgorithm)
        {
            if (package == null)
                throw new ArgumentNullException(nameof(package));
            if (certificate == null)
                throw new ArgumentNullException(nameof(certificate));

            byte[] manifest = CreateManifest(package, options, partHashAlgorithm);
            // detached: false embeds the manifest in the CMS message, so the part holds both the
            // list of hashes and the signature over it.
            var cms = new SignedCms(new ContentInfo(manifest), detached: false);

            // Any of these four flags adds a signing-time attribute; only
            // WriteCertificatesAndTimestamp also widens the included certificates to the whole
            // chain.
            bool withTime = (options & (ExtendedSignatureOptions.IncludeTimeStamp | ExtendedSignatureOptions.WriteCertificatesAndTimestamp
                                        | ExtendedSignatureOptions.WriteRsaSha2Timestamp | ExtendedSignatureOptions.WriteLegacySignatureAndTimestamp)) != 0;
            X509IncludeOption certificates = (options & ExtendedSignatureOptions.WriteCertificatesAndTimestamp) != 0
                ? X509IncludeOption.WholeChain
                : X509IncludeOption.EndCertOnly;

            // No digest flags give only the legacy signer, WriteRsaSha2Signature alone gives only
            // the sha2 signer, and adding WriteLegacySignatureAndTimestamp gives both, so the
            // message then holds two signer entries over the same content.
            bool sha2 = (options & (ExtendedSignatureOptions.WriteRsaSha2Signature | ExtendedSignatureOptions.WriteRsaSha2Timestamp)) != 0;
            bool legacy = !sha2 || (options & ExtendedSignatureOptions.WriteLegacySignatureAndTimestamp) != 0;

            if (sha2)
                cms.ComputeSignature(CreateSigner(certificate, "2.16.840.1.101.3.4.2.1", certificates, withTime), silent: true);
            if (legacy)
                cms.ComputeSignature(CreateSigner(certificate, "1.3.14.3.2.26", certificates, withTime), silent: true);

            Uri partUri = PackUriHelper.CreatePartUri(new Uri(ExternalSignaturePartName, UriKind.Relative));
            // Deleting first lets the method run again on the same package and replace the old
            // external signature.
            if (package.PartExists(partUri))
                package.DeletePart(partUri);
            PackagePart part = package.CreatePart(partUri, ExternalSignatureContentType, CompressionOption.NotCompressed);
            using (Stream stream = part.GetStream(FileMode.Create, FileAccess.Write))
            {
                byte[] encoded = cms.Encode();
                stream.Write(encoded, 0, encoded.Length);
            }
        }

        private static CmsSigner CreateSigner(X509Certificate2 certificate, string digestOid, X509IncludeOption certificates, bool withTime)
        {
            var signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, certificate)
            {
                DigestAlgorithm = new Oid(digestOid),
                IncludeOption = certificates,
            };
            // The signing time is a signed attribute taken from the local clock in UTC.
            if (withTime)
                signer.SignedAttributes.Add(new Pkcs9SigningTime(DateTime.UtcNow));
            return signer;
        }

        private static byte[] CreateManifest(Package package, ExtendedSignatureOptions options, HashAlgorithmName partHashAlgorithm)
        {
            var text = new StringBuilder();
            // The flags are written as one integer: IncludeTimeStamp with WriteRsaSha2Signature
            // (0x1 and 0x10) gives options, a tab, then 17.
            text.Append("options\t").Append(((int)options).ToString(System.Globalization.CultureInfo.InvariantCulture)).Append('\n');
            text.Append("hash\t").Append(partHashAlgorithm.Name).Append('\n');

            // Only the external signature part is skipped, by name and ignoring case, so
            // relationship and OPC signature parts are hashed too; ordinal ordering by name makes
            // the same content give the same manifest.
            IEnumerable<PackagePart> parts = package.GetParts()
                .Where(part => !string.Equals(part.Uri.OriginalString, ExternalSignaturePartName, StringComparison.OrdinalIgnoreCase))
                .OrderBy(part => part.Uri.OriginalString, StringComparer.Ordinal);

            foreach (PackagePart part in parts)
            {
                // Each part gets a new hash object and is streamed through it, not loaded into
                // memory whole.
                using (HashAlgorithm hash = CreateHash(partHashAlgorithm))
                using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
                {
                    text.Append(part.Uri.OriginalString).Append('\t').Append(Convert.ToBase64String(hash.ComputeHash(stream))).Append('\n');
                }
            }

            return Encoding.UTF8.GetBytes(text.ToString());
        }

        private static HashAlgorithm CreateHash(HashAlgorithmName name)
        {
            if (name == HashAlgorithmName.SHA256)
                return SHA256.Create();
            if (name == HashAlgorithmName.SHA384)
                return SHA384.Create();
            if (name == HashAlgorithmName.SHA512)
                return SHA512.Create();
            if (name == HashAlgorithmName.MD5)
                return MD5.Create();
            // Any name not matched above, including SHA1 and a default HashAlgorithmName, falls
            // back to SHA1.
            return SHA1.Create();
        }
    }
}
