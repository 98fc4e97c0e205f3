/*
 * Loads, updates and deletes patch scan templates in a database, plus the favorites and policies
 * that refer to them. Each public call takes a connection from the shared dispenser, opens it and
 * builds a persist manager on it. Lookups first fetch the template rows, then on the same
 * connection fetch related patch groups, email links, patch group links and product filters for
 * those template ids, and bind everything into PatchScanTemplate objects. Writes run in their own
 * committable transaction unless the connection is already enlisted, and turn the flags returned
 * by the database layer into exceptions.
 */
namespace MELRERO.Data.Protect.Scans
{
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Emails.DbAccess;
    using MELRERO.Data.Protect.Favorites;
    using MELRERO.Data.Protect.Favorites.DbAccess;
    using MELRERO.Data.Protect.Patches.DbAccess;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Policies.DbAccess;
    using MELRERO.Data.Protect.Scans.DbAccess;
    using MELRERO.Data.Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Properties;
    
    public sealed class DbPatchScanTemplateRepository : IPatchScanTemplateRepository
    {
        /// <summary>
        /// Each method acquires a connection from this dispenser and disposes it at the end of its
        /// using block, so no connection stays open between calls.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Falls back to the connection string from the database configuration.
        /// </summary>
        public DbPatchScanTemplateRepository()
            : this(Configuration.DatabaseConfiguration.ConnectionString)
        {
        }

        public DbPatchScanTemplateRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Wraps a caller-supplied connection; if that connection reports Enlisted, the write
        /// methods skip creating their own transaction.
        /// </summary>
        public DbPatchScanTemplateRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        /// <summary>
        /// Returns an empty array as soon as no rows match, so the detail queries never run with an
        /// empty id collection.
        /// </summary>
        public async Task<IReadOnlyList<PatchScanTemplate>> FindAllAsync(string currentUser, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ScanTemplatesPersistManager(connection);
                var scanTemplateAccessorList = await mgr.SelectAllAsync(currentUser, cancellationToken).ConfigureAwait(false);
                if (scanTemplateAccessorList.Count == 0)
                    return Array.Empty<PatchScanTemplate>();
                return await FindDetailInternalAsync(connection, mgr, scanTemplateAccessorList, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Paged search: count must be positive and start non-negative when given, and name must
        /// not be empty. Unlike the other list methods, it reads the related data itself rather
        /// than through FindDetailInternalAsync, and it closes the connection before binding.
        /// </summary>
        public async Task<IReadOnlyList<PatchScanTemplate>> FindAsync(
            int? count, 
            int? start,
            string currentUser,
            string name, 
            string path,
            CancellationToken cancellationToken)
        {
            if (count != null)
                Argument.Positive((long)count, nameof(count));

            if (start != null)
                Argument.Nonnegative((long)start, nameof(start));

            Argument.NotEmpty(name, nameof(name));

            IList<ScanTemplatesAccessor> scanTemplateData;
            Tuple<IList<PatchGroupAccessor>, IList<LinkEmailRecScanTemplateAccessor>, IList<LinkTemplatePatchGroupsAccessor>> patchGroupAndEmail;
            IList<PatchProductFilterAccessor> patchProductFilterAccessors;

            using (var conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ScanTemplatesPersistManager(conn);
                // A null count becomes Int32.MaxValue, which in effect asks for every row from
                // start onward; start is passed on unchanged, null included.
                scanTemplateData = await mgr.SelectByCreatorPathIndexAndCountAsync(count ?? Int32.MaxValue, start, currentUser, name, path, cancellationToken).ConfigureAwait(false);
                if (scanTemplateData.Count == 0)
                    return Array.Empty<PatchScanTemplate>();

                // Ids come only from the returned page, so the related data is limited to those
                // templates.
                var ids = new IdCollection(scanTemplateData.Select(id => id.ScantID));
                patchGroupAndEmail = await mgr.SelectDetailsByTemplateIdsAsync(ids, cancellationToken).ConfigureAwait(false);
                var filterManager = new PatchProductFilterPersistManager(conn);
                patchProductFilterAccessors = await filterManager.SelectByScanTemplateIdsAsync(ids, cancellationToken).ConfigureAwait(false);
            }

            // ILookup gives an empty sequence for a missing key, so a template with no email or
            // patch group links gets empty arrays rather than an error.
            var emailByTemplateId = patchGroupAndEmail.Item2.ToLookup(item => item.ErecStscantID);
            var linkPatchGroup = patchGroupAndEmail.Item3.ToLookup(item => item.TpscantID);
            var filterLookup = patchProductFilterAccessors.ToLookup(item => item.ScanTemplateId);
            
            // Every template receives the whole patch group list from Item1, while the email
            // links, the patch group links and the product filters are each narrowed to that
            // template's ScantID.
            return scanTemplateData
                .Select(accessor => new PatchScanTemplate(accessor,
                                                          new ScanTemplateRelationsModel(patchGroupAndEmail.Item1.ToArray(), emailByTemplateId[accessor.ScantID].ToArray(), linkPatchGroup[accessor.ScantID].ToArray()),
                                                          ProductHierarchyFilterSet.Bind(filterLookup[accessor.ScantID].ToArray()))
                ).ToArray();
        }

        /// <summary>
        /// Returns null when no template has this name; the shared flow lives in FindInternalAsync.
        /// </summary>
        public Task<PatchScanTemplate> FindAsync(string name, CancellationToken cancellationToken)
        {
            return FindInternalAsync(name, SelectByNameAsync, cancellationToken);
        }

        /// <summary>
        /// Returns null when no template has this id.
        /// </summary>
        public Task<PatchScanTemplate> FindAsync(int templateId, CancellationToken cancellationToken)
        {
            return FindInternalAsync(templateId, SelectByIdAsync, cancellationToken);
        }

        /// <summary>
        /// Looks the template up by its part id and returns null when none matches.
        /// </summary>
        public Task<PatchScanTemplate> FindAsync(Guid scanTemplatePartId, CancellationToken cancellationToken)
        {
            return FindInternalAsync(scanTemplatePartId, SelectByPolicyPartUidAsync, cancellationToken);
        }

        /// <summary>
        /// A null collection fails the argument check; an empty one returns an empty array without
        /// opening a connection.
        /// </summary>
        public async Task<IReadOnlyList<PatchScanTemplate>> FindAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken)
        {
            Argument.NotNull(ids, nameof(ids));

            if (ids.Count == 0)
                return Array.Empty<PatchScanTemplate>();

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ScanTemplatesPersistManager(connection);
                var scanTemplateAccessorList = await mgr.SelectByPartIdsAsync(new UidCollection(ids), cancellationToken).ConfigureAwait(false);
                if (scanTemplateAccessorList.Count == 0)
                    return Array.Empty<PatchScanTemplate>();
                return await FindDetailInternalAsync(connection, mgr, scanTemplateAccessorList, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Same flow as the Guid overload, but matches on template ids.
        /// </summary>
        public async Task<IReadOnlyList<PatchScanTemplate>> FindAsync(IReadOnlyCollection<int> ids, CancellationToken cancellationToken)
        {
            Argument.NotNull(ids, nameof(ids));

            if (ids.Count == 0)
                return Array.Empty<PatchScanTemplate>();

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ScanTemplatesPersistManager(connection);
                var scanTemplateAccessorList = await mgr.SelectByScantIdsAsync(new IdCollection(ids), cancellationToken).ConfigureAwait(false);
                if (scanTemplateAccessorList.Count == 0)
                    return Array.Empty<PatchScanTemplate>();
                return await FindDetailInternalAsync(connection, mgr, scanTemplateAccessorList, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Finds favorites of type Template that point at this template id, which are the entities
        /// a delete would affect; the rows are bound after the connection is released.
        /// </summary>
        public async Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(int scanTemplateId, CancellationToken cancellationToken)
        {
            IList<FavoritesAccessor> result;

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new FavoritesPersistManager(connection);
                result = await mgr.SelectByTypeTemplateIdAsync((byte)FavoriteType.Template, scanTemplateId, cancellationToken).ConfigureAwait(false);
            }

            return FavoriteSummary.Bind(result);
        }

        /// <summary>
        /// Fetches the policies that the database layer reports as affected by this scan template
        /// and binds them once the connection is closed.
        /// </summary>
        public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(int templateId, CancellationToken cancellationToken)
        {
            IList<PolicyAccessor> accessor;

            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new PolicyPersistManager(connection);
                accessor = await mgr.SelectAffectedPoliciesByScanTemplateAsync(templateId, cancellationToken).ConfigureAwait(false);
            } 

            return Policy.Bind(accessor);
        }

        /// <summary>
        /// Fetches the templates linked to the patch group, then loads their details on the same
        /// open connection.
        /// </summary>
        public async Task<IReadOnlyList<PatchScanTemplate>> FindTemplatesUsingPatchGroupAsync(int patchGroupId, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var manager = new ScanTemplatesPersistManager(connection);
                var scanTemplateAccessorList = await manager.SelectByPatchGroupIdAsync(patchGroupId, cancellationToken).ConfigureAwait(false);
                if (scanTemplateAccessorList.Count == 0)
                    return Array.Empty<PatchScanTemplate>();
                return await FindDetailInternalAsync(connection, manager, scanTemplateAccessorList, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A transaction is created only when the connection is not already enlisted; when tx is
        /// null, committing is left to whoever owns the enclosing transaction.
        /// </summary>
        public async Task RemoveAsync(Guid uid, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            using (var tx = connection.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var manager = new ScanTemplatesPersistManager(connection);
                var result = await manager.DeleteByUidAsync(uid, cancellationToken).ConfigureAwait(false);
                // The flags are checked in this order: system entity (Item3), then no row deleted
                // (Item1 false), then still in use (Item2). A system template is therefore
                // reported as such even if no row was deleted. Throwing skips the commit, so the
                // transaction is disposed uncommitted.
                if (result.Item3)
                    throw new NonUpdatableEntityException(Resources.EntityIsSystem);

                if (!result.Item1)
                    throw new NoRowsAffectedException(Resources.NoRowsAffected);

                if (result.Item2)
                    throw new StatementConflictException(Resources.InUse);

                // Commits only the transaction this method created.
                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Not async, so a null argument throws to the caller at once instead of being stored in
        /// the returned task.
        /// </summary>
        public Task UpdateAsync(
            Guid partId,
            PatchScanTemplate detail,
            IEnumerable<ProductHierarchyFilter> productFilters,
            IEnumerable<int> patchGroupIds,
            CancellationToken cancellationToken)
        {
            Argument.NotNull(detail, nameof(detail));
            Argument.NotNull(productFilters, nameof(productFilters));
            Argument.NotNull(patchGroupIds, nameof(patchGroupIds));
            return UpdateInternalAsync(partId, detail, productFilters, patchGroupIds, cancellationToken);
        }

        /// <summary>
        /// Needs the connection already open, since both queries and the product filter repository
        /// run on it. For ids [5, 7] with email links only for 5, the GroupJoin yields {5: [link],
        /// 7: []}, so every template id has an entry. Duplicate ScantIDs in the accessor list would
        /// make ToDictionary throw.
        /// </summary>
        private static async Task<IReadOnlyList<PatchScanTemplate>> FindDetailInternalAsync(
            Connection connection,
            ScanTemplatesPersistManager mgr,
            IList<ScanTemplatesAccessor> scanTemplateAccessorList,
            CancellationToken cancellationToken)
        {
            var scanTemplateIds = scanTemplateAccessorList.Select(result => result.ScantID).ToArray();
            var idCollection = new IdCollection(scanTemplateIds);
            // Item1 holds patch groups, Item2 email link rows keyed by ErecStscantID, and Item3
            // template-to-patch-group link rows keyed by TpscantID.
            var relatedData = await mgr.SelectDetailsByTemplateIdsAsync(idCollection, cancellationToken).ConfigureAwait(false);
            var productFilterRepository = new DbProductFilterRepository(connection);
            var filtersSets = await productFilterRepository.FindAsync(scanTemplateIds, cancellationToken).ConfigureAwait(false);
            
            var emailByTemplateId = scanTemplateIds
                .GroupJoin(relatedData.Item2, id => id, linkEmailRec => linkEmailRec.ErecStscantID, (id, linkEmailRecList) => (id, linkEmailRecList.ToList()))
                .ToDictionary(pair => pair.Item1, pair => pair.Item2);

            var linkPatchGroup = scanTemplateIds
                .GroupJoin(relatedData.Item3, id => id, linkTemplatePatchGroup => linkTemplatePatchGroup.TpscantID, (id, patchGroupList) => (id, patchGroupList.ToList()))
                .ToDictionary(pair => pair.Item1, pair => pair.Item2);

            return PatchScanTemplate.Bind(scanTemplateAccessorList.ToArray(), relatedData.Item1.ToArray(), emailByTemplateId, linkPatchGroup, filtersSets); 
        }
        /// <summary>
        /// Shared single-template lookup: the selector returns one accessor or null. A hit is
        /// wrapped in a one-element array so the same detail loading as the list methods can be
        /// reused, and the first bound entry is returned.
        /// </summary>
        private async Task<PatchScanTemplate> FindInternalAsync<TId>(TId identifier, Func<TId, ScanTemplatesPersistManager, CancellationToken, Task<ScanTemplatesAccessor>> selectAsync, CancellationToken cancellationToken)
        {
            using (var connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);
                var mgr = new ScanTemplatesPersistManager(connection);
                var accessor = await selectAsync(identifier, mgr, cancellationToken).ConfigureAwait(false);
                if (accessor == null)
                    return null;

                var detail = await FindDetailInternalAsync(connection, mgr, new[] { accessor }, cancellationToken).ConfigureAwait(false);
                return detail[0];
            }
        }

        /// <summary>
        /// Reuses the multi-id query with a one-item collection and takes the first row, or null
        /// when nothing matches.
        /// </summary>
        private static async Task<ScanTemplatesAccessor> SelectByIdAsync(int id, ScanTemplatesPersistManager manager, CancellationToken cancellationToken)
        {
            var scanTemplateAccessorList = await manager.SelectByScantIdsAsync(new IdCollection(new[] { id }), cancellationToken).ConfigureAwait(false);
            return scanTemplateAccessorList.Count == 0 ? null : scanTemplateAccessorList[0];
        }

        private static Task<ScanTemplatesAccessor> SelectByNameAsync(string name, ScanTemplatesPersistManager manager, CancellationToken cancellationToken)
        {
            return manager.SelectByNameAsync(name, cancellationToken);
        }

        /// <summary>
        /// Reuses the multi-part-id query with a single uid; an empty result becomes null,
        /// otherwise the first row is used.
        /// </summary>
        private static async Task<ScanTemplatesAccessor> SelectByPolicyPartUidAsync(Guid policyPartId, ScanTemplatesPersistManager manager, CancellationToken cancellationToken)
        {
            var scanTemplateAccessorList = await manager.SelectByPartIdsAsync(new UidCollection(new[] { policyPartId }), cancellationToken).ConfigureAwait(false);
            if (scanTemplateAccessorList.Count == 0)
                return null;
            return scanTemplateAccessorList[0];
        }

        /// <summary>
        /// Product filters are de-duplicated using ProductHierarchyFilter equality, then flattened
        /// to (CatalogId, FilterType as byte, IsIncluded) tuples for the database layer; patch
        /// group ids are de-duplicated too.
        /// </summary>
        private async Task UpdateInternalAsync(
            Guid partId,
            PatchScanTemplate detail,
            IEnumerable<ProductHierarchyFilter> vendorFamilyProductFilters, 
            IEnumerable<int> patchGroupIds,
            CancellationToken cancellationToken)
        {
            var filters = new IdTypeIncludeCollection(
                vendorFamilyProductFilters
                    .Distinct()
                    .Select(filter => 
                        Tuple.Create(filter.CatalogId, (byte)filter.FilterType, filter.IsIncluded)));

            // This changes the caller's detail object in place, so the update targets partId and
            // detail keeps that PartId after the call.
            detail.Accessor.PartId = partId;
            using (var conn = _conn.AcquireConnection())
            using (var tx = conn.Enlisted ? null : TransactionFactory.CreateCommittableTransaction())
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var p = new ScanTemplatesPersistManager(conn);
                var result = await p.UpdateByPartIdAsync(detail.Accessor, filters, new IdCollection(patchGroupIds.Distinct()), cancellationToken).ConfigureAwait(false);

                // The system-entity flag is checked before the row count, so a system template
                // raises NonUpdatableEntityException rather than not found.
                if (result.Item2)
                    throw new NonUpdatableEntityException(Resources.EntityIsSystem);

                // Zero affected rows means no template has this part id; throwing skips the
                // commit.
                if (result.Item3 == 0)
                    throw new NoRowsAffectedException(Resources.TemplateNotFound);

                if (tx != null)
                    await tx.CommitAsync().ConfigureAwait(false);
            }
        }
    }
}
