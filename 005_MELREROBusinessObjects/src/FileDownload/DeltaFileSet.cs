using System;
using System.Collections.Generic;
using System.IO;
using MELRERO.Core;
using MELRERO.Engines.Catalog;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>FileSet for Delta</summary>
    public sealed class DeltaFileSet
        : FileSet
    {
        private DeltaFileSet(string downloadPath, string subdirectory, IEnumerable<DeltaEntity> toDownload, bool alwaysDownload)
            : base(downloadPath, subdirectory, null)
        {
            // Names are compared without regard to case, so two URIs whose file names differ only
            // in case download once. Only the first entry's size is kept.
            var addedFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (DeltaEntity item in toDownload)
            {
                string fileName = Path.GetFileName(item.DownloadUri.LocalPath);
                if (string.IsNullOrEmpty(fileName))
                    continue;

                // When alwaysDownload is false, a file already in the folder is skipped. The set
                // can end up with no files.
                if (!alwaysDownload && File.Exists(Path.Combine(downloadPath, fileName)))
                    continue;

                if (addedFiles.Contains(fileName))
                    continue;

                addedFiles.Add(fileName);
                // Delta files use the same signature check and file type as PowerShell module
                // zips.
                Files.Add(new DownloadableFile(this, fileName, item.Size, item.DownloadUri, FileIntegrityCheck.VersionedContainerSignatureByST, FileType.PowerShellModuleZip));
            }
        }

        /// <summary>Creates the delta file set.</summary>
        /// <param name="baseDownloadPath">The base download path of the FileSet.</param>
        /// <param name="subdirectory">The subdirectory of the FileSet.</param>
        /// <param name="toDownload">To download.</param>
        /// <param name="alwaysDownload">true to always download.</param>
        /// <returns>The delta file set.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="baseDownloadPath" /> is <see langword="null" />.</exception>
        /// <exception cref="ArgumentException"><paramref name="baseDownloadPath" /> is <see cref="String.Empty" />.</exception>
        public static DeltaFileSet CreateDeltaFileSet(string baseDownloadPath, string subdirectory, IEnumerable<DeltaEntity> toDownload, bool alwaysDownload = false)
        {
            // The download path is the base path joined with the subdirectory, so the existence
            // check looks inside that subfolder.
            Argument.NotNullOrEmpty(baseDownloadPath, nameof(baseDownloadPath));
            Argument.NotNullOrEmpty(subdirectory, nameof(subdirectory));
            // Fails on a null or empty delta list, before any file is checked on disk.
            Argument.NotNullOrEmpty(toDownload, nameof(toDownload));

            return new DeltaFileSet(Path.Combine(baseDownloadPath, subdirectory), subdirectory, toDownload, alwaysDownload);
        }
    }
}
