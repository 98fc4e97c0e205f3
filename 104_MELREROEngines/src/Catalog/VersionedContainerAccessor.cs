using System;
using System.IO;

using MELRERO.Engines.Packaging;

namespace MELRERO.Engines.Catalog
{
    /// <summary>
    /// Reads a versioned catalog container (the patch data and script catalogs): a signed package
    /// whose manifest gives its version. Opening checks the signature, as
    /// <see cref="SignedPackageAccessor"/> does; a container that does not verify is refused.
    /// </summary>
    public sealed class VersionedContainerAccessor : IDisposable
    {
        private readonly SignedPackageAccessor _package;

        private VersionedContainerAccessor(SignedPackageAccessor package)
        {
            _package = package;
        }

        public Version Version => _package.Version;

        public static VersionedContainerAccessor Create(string path)
        {
            return new VersionedContainerAccessor(SignedPackageAccessor.Open(path));
        }

        /// <summary>Opens a part for reading; throws <see cref="FileNotFoundException"/> when there is none.</summary>
        public Stream OpenPart(string partName)
        {
            return _package.OpenPart(partName);
        }

        /// <summary>Copies the content of a part into the stream, from the stream's position on.</summary>
        public void ExtractPartContentTo(string partName, Stream destination)
        {
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            using (Stream part = _package.OpenPart(partName))
                part.CopyTo(destination);
        }

        /// <summary>Opens the container (checking its signature) and writes each of its parts under the folder.</summary>
        public static void ExtractAllFiles(string path, string destinationFolder)
        {
            if (destinationFolder == null)
                throw new ArgumentNullException(nameof(destinationFolder));
            string root = Path.GetFullPath(destinationFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (VersionedContainerAccessor container = Create(path))
            {
                foreach (string partName in container._package.PartNames)
                {
                    string target = Path.GetFullPath(Path.Combine(root, partName));
                    if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                        throw new InvalidDataException(partName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    using (FileStream file = File.Create(target))
                        container.ExtractPartContentTo(partName, file);
                }
            }
        }

        public void Dispose() => _package.Dispose();
    }
}
