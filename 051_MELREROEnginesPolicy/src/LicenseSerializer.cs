/*
 * Writes an agent expiration record and a set of named licenses into a new package on the given
 * stream, then signs it with a certificate that must hold a private key. WriteTo validates its
 * inputs, opens the package, adds agent.xml first, then one part per license, and calls the
 * signing helpers only after all parts exist, all before the package is disposed.
 * AddAgentExpiration and AddLicense each build an in-memory stream and hand it to AddPartData,
 * which creates the part and a relationship to it, then copies the bytes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml;
using MELRERO.Core;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy
{
    /// <summary>Serializes licenses.</summary>
    public static class LicenseSerializer
    {
        /// <summary>Writes to the stream.</summary>
        /// <param name="agentExpiration">The agent expiration.</param>
        /// <param name="licenses">The licenses.</param>
        /// <param name="signingCertificate">The signing certificate.</param>
        /// <param name="stream">The stream.</param>
        /// <exception cref="ArgumentException">signingCertificate must have a private key.</exception>
        /// <exception cref="InvalidOperationException">each license name must be unique.</exception>
        public static void WriteTo(DateTime agentExpiration, IEnumerable<License> licenses, System.Security.Cryptography.X509Certificates.X509Certificate2 signingCertificate, Stream stream)
        {
            Argument.NotNull(licenses, "licenses");
            Argument.NotNull(signingCertificate, "signingCertificate");
            Argument.NotNull(stream, "stream");
            // Checked before the package is opened, so a certificate without a private key makes
            // this method throw before it writes anything to the stream.
            if (!signingCertificate.HasPrivateKey)
            {
                throw new ArgumentException(Resources.MissingPrivateKey, "signingCertificate");
            }
            using (Package package = Package.Open(stream, FileMode.Create))
            {
                AddAgentExpiration(package, agentExpiration);
                if (licenses.Any())
                {
                    // Names use the default ordinal, case-sensitive string comparer, so "A" and
                    // "a" are both accepted; an exact repeat throws only after the parts for
                    // earlier licenses were already added.
                    HashSet<string> names = new HashSet<string>();
                    foreach (License license in licenses)
                    {
                        if (names.Contains(license.LicenseName))
                        {
                            throw new InvalidOperationException(Resources.LicenseAlreadyAdded);
                        }
                        names.Add(license.LicenseName);

                        AddLicense(package, license);
                    }
                }

                package.SignAllPackageParts(signingCertificate);
                package.AddExternalSignaturePart(signingCertificate, ExtendedSignatureOptions.IncludeAgentExpiration | ExtendedSignatureOptions.IncludeLicenses | ExtendedSignatureOptions.IncludeTimeStamp, System.Security.Cryptography.HashAlgorithmName.SHA1);
            }
        }

        private static void AddAgentExpiration(Package package, DateTime expiration)
        {
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.OmitXmlDeclaration = false;
            xmlWriterSettings.Indent = false;
            xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;

            using (MemoryStream stream = new MemoryStream(128))
            {
                using (XmlWriter writer = XmlWriter.Create(stream, xmlWriterSettings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("agent");
                    // Only the date is written, in invariant yyyy-MM-dd form; the time of day and
                    // the DateTime kind are dropped.
                    writer.WriteAttributeString("expiration", expiration.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                // Called after the XmlWriter is disposed, so its buffered output has been flushed
                // into the memory stream.
                AddPartData(package, stream, "agent.xml");
            }
        }

        private static void AddLicense(Package package, License license)
        {
            // Wraps the license bytes in a read-only stream without copying them into a new
            // buffer.
            using (Stream stream = new MemoryStream(license.GetLicenseValue(), false))
            {
                AddPartData(package, stream, String.Format(CultureInfo.InvariantCulture, @"licenses\{0}", license.LicenseName));
            }
        }

        private static void AddPartData(Package package, Stream partData, string partName)
        {
            Uri part = PackUriHelper.CreatePartUri(new Uri("/" + partName, UriKind.Relative));
            // Empty data is stored uncompressed; anything else uses normal compression.
            PackagePart partPackagePart = package.CreatePart(part, "application/octet-stream", partData.Length > 0 ? CompressionOption.Normal : CompressionOption.NotCompressed);
            if (partPackagePart == null)
            {
                throw new InvalidOperationException(Resources.CannotCreatePackagePart);
            }
            package.CreateRelationship(part, TargetMode.Internal, partName + "_Relationship");
            // Rewinds because the agent.xml stream is left at its end after writing, and CopyTo
            // starts from the current position.
            partData.Position = 0;
            using (Stream partStream = partPackagePart.GetStream())
            {
                partData.CopyTo(partStream);
            }
        }
    }
}
