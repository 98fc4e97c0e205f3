using System.Collections.Generic;
using MELRERO.BusinessObjects.PowerShell;
using MELRERO.Core;
using MELRERO.Engines.Catalog;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>PowerShell module file set.</summary>
    public sealed class PowerShellModuleFileSet
        : FileSet
    {
        /// <summary>Initializes a new instance of the <see cref="PowerShellModuleFileSet" /> class.</summary>
        /// <param name="destinationDirectory">The destination directory.</param>
        /// <param name="toDownload">To download.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="toDownload" /> is <see langword="null" />.</exception>
        public PowerShellModuleFileSet(string destinationDirectory, IEnumerable<ModuleCatalogModule> toDownload)
            : base(destinationDirectory, "PowerShellModules", null)
        {
            Argument.NotNull(toDownload, nameof(toDownload));

            foreach (ModuleCatalogModule item in toDownload)
            {
                // Each module is added as is, with no check for duplicates or files already on
                // disk. Every module also goes into the fixed PowerShellModules subdirectory.
                Files.Add(new DownloadableFile(this, item.ZipFileName, item.Size, item.DownloadUrl, FileIntegrityCheck.VersionedContainerSignatureByST, FileType.PowerShellModuleZip));
            }
        }
    }
}
