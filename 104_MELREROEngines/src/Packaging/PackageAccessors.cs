using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace MELRERO.Engines.Packaging
{
    /// <summary>
    /// Reads a signed versioned container: a zip package whose parts are listed, with the package
    /// version, in <c>manifest.xml</c>, and whose manifest is signed by a detached CMS signature
    /// in <c>manifest.p7s</c>. Opening checks the signature; a package whose signature does not
    /// verify is refused.
    /// </summary>
    public sealed class SignedPackageAccessor : IDisposable
    {
        private const string ManifestPart = "manifest.xml";
        private const string SignaturePart = "manifest.p7s";

        private readonly ZipArchive _archive;
        private readonly SignedCms _signature;

        private SignedPackageAccessor(ZipArchive archive, SignedCms signature, Version version)
        {
            _archive = archive;
            _signature = signature;
            Version = version;
        }

        public Version Version { get; }

        public static SignedPackageAccessor Open(string path)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));
            var archive = ZipFile.OpenRead(path);
            try
            {
                byte[] manifest = ReadAll(archive, ManifestPart);
                byte[] signature = ReadAll(archive, SignaturePart);
                var cms = new SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(manifest), true);
                cms.Decode(signature);
                cms.CheckSignature(false);
                XDocument document;
                using (var stream = new MemoryStream(manifest))
                    document = XDocument.Load(stream);
                Version.TryParse((string)document.Root?.Attribute("version") ?? string.Empty, out Version version);
                return new SignedPackageAccessor(archive, cms, version ?? new Version(0, 0));
            }
            catch
            {
                archive.Dispose();
                throw;
            }
        }

        /// <summary>Opens a part of the package for reading; throws <see cref="FileNotFoundException"/> when there is none.</summary>
        public Stream OpenPart(string partName)
        {
            ZipArchiveEntry entry = Find(_archive, partName)
                ?? throw new FileNotFoundException(string.Format(CultureInfo.CurrentCulture, "The package has no part '{0}'.", partName), partName);
            var copy = new MemoryStream();
            using (var stream = entry.Open())
                stream.CopyTo(copy);
            copy.Position = 0;
            return copy;
        }

        /// <summary>The names of the package's content parts (the manifest and its signature left out).</summary>
        public IEnumerable<string> PartNames => _archive.Entries
            .Where(e => e.Name.Length > 0 && e.FullName != ManifestPart && e.FullName != SignaturePart)
            .Select(e => e.FullName);

        /// <summary>The signer's certificate first, then the chain up to its root.</summary>
        public IReadOnlyList<X509Certificate2> ResolveSigningCertificateChain()
        {
            X509Certificate2 signer = _signature.SignerInfos.Count > 0 ? _signature.SignerInfos[0].Certificate : null;
            if (signer == null)
                return Array.Empty<X509Certificate2>();
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.ChainPolicy.ExtraStore.AddRange(_signature.Certificates);
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority;
                chain.Build(signer);
                return chain.ChainElements.Cast<X509ChainElement>().Select(e => new X509Certificate2(e.Certificate)).ToArray();
            }
        }

        public void Dispose() => _archive.Dispose();

        internal static ZipArchiveEntry Find(ZipArchive archive, string partName) =>
            archive.Entries.FirstOrDefault(e => string.Equals(e.FullName.TrimStart('/'), partName.TrimStart('/'), StringComparison.OrdinalIgnoreCase));

        private static byte[] ReadAll(ZipArchive archive, string partName)
        {
            ZipArchiveEntry entry = Find(archive, partName)
                ?? throw new InvalidDataException(string.Format(CultureInfo.CurrentCulture, "The package has no '{0}'.", partName));
            using (var stream = entry.Open())
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return buffer.ToArray();
            }
        }
    }

    /// <summary>
    /// Stand-in for the reader of the product's protected catalog containers. Their content is
    /// protected by the product itself and this build holds no means to open it: every open is
    /// refused with <see cref="NotSupportedException"/>.
    /// </summary>
    public sealed class SecurePackageAccessor : IDisposable
    {
        private SecurePackageAccessor()
        {
        }

        public static SecurePackageAccessor Open(string path, string identity, byte[] key) =>
            throw new NotSupportedException("Protected catalog containers cannot be opened by this build.");

        public static SecurePackageAccessor Open(string path, string identity, string key) =>
            throw new NotSupportedException("Protected catalog containers cannot be opened by this build.");

        public Stream OpenPart(string partName) => throw new NotSupportedException("Protected catalog containers cannot be opened by this build.");

        public void ExtractPartContentTo(string partName, string path) => throw new NotSupportedException("Protected catalog containers cannot be opened by this build.");

        public void ExtractPartContentTo(string partName, Stream destination) => throw new NotSupportedException("Protected catalog containers cannot be opened by this build.");

        public Version Version => throw new NotSupportedException("Protected catalog containers cannot be opened by this build.");

        public void Dispose()
        {
        }
    }
}
