using MELRERO.Engines.Catalog;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>
    /// FileSet inheriting class for the script catalog
    /// </summary>
    public sealed class ScriptCatalogFileSet : FileSet
    {
        /// <summary>
        /// Mutex ID - Combined with name to ensure uniqueness
        /// </summary>
        private const string _mutexId = @"Global\ScriptCatalogFileSet{FA4000E8-E831-4752-9F9B-7F49B46CBE09}";

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptCatalogFileSet"/> class.
        /// </summary>
        /// <param name="destinationDirectory">Script catalog file destination directory.</param>
        public ScriptCatalogFileSet(string destinationDirectory)
            : base(destinationDirectory, _mutexId)
        {
            // The base constructor is expected to leave Files empty; clearing makes sure the set
            // holds exactly the one catalog file.
            Files.Clear(); // should be empty already
            // The script catalog is accepted only if its versioned container signature check
            // passes.
            Files.Add(new DownloadableFile(this, ProtectCatalog.ScriptCatalogFile, null, FileIntegrityCheck.VersionedContainerSignatureByST));
        }
    }
}
