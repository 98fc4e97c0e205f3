using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches.DbAccess;
using PatchAccessor = MELRERO.Data.Protect.Patches.DbAccess.PatchDetailAccessor;
using CatModel = MELRERO.Data.CatalogData.Patch.ICatalogPatchModel;


namespace MELRERO.Data.Protect.Patches {
    using System.Threading;
    using System.Threading.Tasks;


    /// <summary>
    /// The DB implementation of the <see cref="IPatchRepository"/> contract, accessing a SQL database via ADO.NET.
    /// </summary>
    public sealed class DbPatchRepository : IPatchRepository, IRepository {

        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Initializes a new instance of this class with the default connection.
        /// </summary>
        public DbPatchRepository() : this(DatabaseConfiguration.ConnectionString) { }

        /// <summary>
        /// Initializes a new instance of this class with the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public DbPatchRepository(string connectionString) {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Initializes a new instance of this class with the specified connection.
        /// </summary>
        /// <param name="connection">The uninitialized connection.</param>
        public DbPatchRepository(Connection connection) {
            _conn = new ConnectionDispenser(connection);
        }


        /// <summary>
        /// Loads all patch details and binds them to the catalog data. Throws if the catalog data
        /// is null.
        /// </summary>
        public async Task<IReadOnlyList<Patch>> FindAsync(CatModel windowsPatchData, CancellationToken cancellationToken) {
            Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

            IList<PatchAccessor> allPatches;
            using (var conn = _conn.AcquireConnection()) {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var per = new PatchDetailPersistManager(conn);
                allPatches = await per.SelectAllPatchesAsync(cancellationToken).ConfigureAwait(false);
            }

            return Patch.Bind(allPatches, windowsPatchData);
        }

        /// <summary>
        /// Only the patches whose ids are listed are loaded. A null or empty id list throws before
        /// any connection is opened.
        /// </summary>
        public async Task<IReadOnlyList<Patch>> FindAsync(IEnumerable<int> uniquePatchIds, CatModel windowsPatchData, CancellationToken cancellationToken) {
            Argument.NotNullOrEmpty(uniquePatchIds, nameof(uniquePatchIds));
            Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

            var ids = new IdCollection(uniquePatchIds);

            IList<PatchAccessor> allPatches;
            using (var conn = _conn.AcquireConnection()) {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var per = new PatchDetailPersistManager(conn);
                allPatches = await per.SelectPatchesByIdsAsync(ids, cancellationToken).ConfigureAwait(false);
            }

            return Patch.Bind(allPatches, windowsPatchData);
        }

        /// <summary>
        /// Gets a <see cref="PatchUpdateModel"/> containing patch updates for machines with recently last-detected-patch date
        /// after a certain period, and whose visibility for configurations was recently updated within a certain period.
        /// </summary>
        /// <param name="windowsPatchData">Windows catalog data.</param>
        /// <param name="scanCutoff">Last-detected-patch date.</param>
        /// <param name="catalogCutoff">Last-updated-in-catalog date.</param>
        /// <returns>A <see cref="PatchUpdateModel"/>.</returns>
        public async Task<PatchUpdateModel> FindUpdateModelAsync(CatModel windowsPatchData, DateTime scanCutoff, 
                                                                  DateTime catalogCutoff, CancellationToken cancellationToken) {
            Argument.NotNull(windowsPatchData, nameof(windowsPatchData));

            Tuple<IList<LanguageProductLevelMappingAccessor>, IList<PatchAccessor>> allData;
            using (var conn = _conn.AcquireConnection()) {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var per = new PatchDetailPersistManager(conn);
                // Item1 holds the language/product-level mappings and Item2 the patch rows that
                // match the scan and catalog cutoffs.
                allData = await per.SelectPatchesByScannedInventoryAndDateAsync(scanCutoff, catalogCutoff, cancellationToken).ConfigureAwait(false);
            }

            var plpMap = LanguageProductLevelMap.Bind(allData.Item1);
            // One product level can map to several languages, so a lookup is used; a product level
            // with no mapping yields an empty group.
            var languagesByProductLevelId = plpMap.ToLookup(prodLang => prodLang.ProductLevelId);

            // Each patch with a PatchUid gets one entry per language of its product level. For
            // example, a patch whose level maps to languages 1 and 2 gives two pairs. Distinct
            // removes repeats when several rows share a PatchUid and level. Patches without a
            // mapped language give no pair.
            var updatedPatchLangIds = allData.Item2.Where(p => p.PatchUid.HasValue)
                .SelectMany(p => languagesByProductLevelId[p.ProductLevelId].Select(lang => new PatchUidCultureId(p.PatchUid.Value, lang.LanguageId)))
                .Distinct()
                .ToArray();

            // might as well get the binding work done once
            var patchAccess = allData.Item2.Where(p => p.PatchUid.HasValue)
                .GroupBy(p => p.PatchUid)
                .Select(group => group.First())
                .ToArray();
            var allPatches = Patch.Bind(patchAccess, windowsPatchData);

            return new PatchUpdateModel(updatedPatchLangIds, allPatches);
        }
    }
    
}
