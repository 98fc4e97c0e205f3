using System;
using System.Threading.Tasks;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    ///     Models a candidate for catalog import which may or may not be imported depending on the current catalog data in the
    ///     Appliance.
    /// </summary>
    /// <typeparam name="TCatalog">The strongly typed catalog type for import.</typeparam>
    public sealed class CandidateCatalogImport<TCatalog>
    {
        /// <summary>
        /// The catalog is built lazily, so a candidate that turns out not to need importing never
        /// pays the cost of creating its model.
        /// </summary>
        private readonly Func<Task<TCatalog>> _createCatalogAsync;

        /// <summary>
        /// Compared against the database version to decide whether the import happens at all, so it
        /// must be known before the delegate runs.
        /// </summary>
        private readonly Version _version;

        public CandidateCatalogImport(Func<Task<TCatalog>> createCatalogAsync, Version version)
        {
            _createCatalogAsync = createCatalogAsync;
            _version = version;
        }

        /// <summary>Takes the version as the manifest writes it (e.g. "9.4.1234.0").</summary>
        public CandidateCatalogImport(Func<Task<TCatalog>> createCatalogAsync, string version)
            : this(createCatalogAsync, Version.Parse(version))
        {
        }

        /// <summary>
        ///     The delegate for creating a strongly typed catalog.
        /// </summary>
        public Func<Task<TCatalog>> CreateCatalogAsync => _createCatalogAsync;

        /// <summary>
        ///     The version of the catalog.
        /// </summary>
        public Version Version => _version;
    }
}
