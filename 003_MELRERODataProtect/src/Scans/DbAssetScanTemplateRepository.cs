/*
 * Reads asset scan templates, and the favorites and policies linked to them, from the database.
 * Each public method takes a connection from the shared dispenser, opens it and runs one
 * persist-manager query. The rows are turned into domain objects either inside the using block or
 * after the connection is disposed. Template queries return three row sets (templates, categories
 * and event subscriptions), and CreateDetails stitches them together by template id. The three
 * constructors differ only in where the dispenser gets its connection: the configured string, a
 * given string, or an existing connection.
 */
namespace MELRERO.Data.Protect.Scans
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Favorites;
    using MELRERO.Data.Protect.Favorites.DbAccess;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.Data.Protect.Policies.DbAccess;
    using MELRERO.Data.Protect.Scans.DbAccess;
    using MELRERO.Data.Services.Events.DbAccess;

    /// <summary>
    /// The only field is the dispenser, and every method acquires and disposes its own connection
    /// through it.
    /// </summary>
    public sealed class DbAssetScanTemplateRepository :
        IAssetScanTemplateRepository
    {
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Falls back to the connection string held by DatabaseConfiguration.
        /// </summary>
        public DbAssetScanTemplateRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        public DbAssetScanTemplateRepository(string connectionString)
        {
            _conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Builds the dispenser from a connection the caller already holds rather than from a
        /// string.
        /// </summary>
        public DbAssetScanTemplateRepository(Connection existingConnection)
        {
            _conn = new ConnectionDispenser(existingConnection);
        }

        /// <summary>
        /// Wraps the id in a one-element array for the collection overload, which satisfies that
        /// overload's non-empty check. Returns null when no template comes back, otherwise the
        /// first one.
        /// </summary>
        public async Task<AssetScanTemplate> FindAsync(
            Guid id,
            CancellationToken cancellationToken)
        {
            IReadOnlyList<AssetScanTemplate> templates =
                await FindAsync(new[] {id}, cancellationToken).ConfigureAwait(false);

            return templates.Count == 0
                ? null
                : templates[0];
        }

        public async Task<AssetScanTemplate> FindAsync(
            int templateId,
            CancellationToken cancellationToken)
        {
            // Rejects zero and negative ids before any connection is opened.
            Argument.Positive(templateId, nameof(templateId));

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // The select is called positionally with a count of 1, templateId as the start id,
                // and no creator or name filter.
                AssetScanTemplatesPersistManager assetScanTemplatesPersistManager =
                    new AssetScanTemplatesPersistManager(conn);

                (IList<AssetScanTemplatesAccessor> templateAccessor,
                    IList<AssetScanTemplateCategoryAccessor> categoryAccessors,
                    IList<EventSubscriptionAccessor> eventSubAccessors) =
                    await assetScanTemplatesPersistManager
                        .SelectByCreatorNameIndexAndCountAsync(1, templateId, null, null, cancellationToken).ConfigureAwait(false);

                // An empty result gives null here, unlike the list overloads, which give an empty
                // array.
                if (templateAccessor.Count == 0)
                {
                    return null;
                }

                // CreateDetails binds every returned row, but only the first template is handed
                // back.
                return CreateDetails(templateAccessor, categoryAccessors, eventSubAccessors)[0];
            }
        }

        /// <summary>
        /// Pages through templates, optionally narrowed by creator and template name.
        /// </summary>
        public async Task<IReadOnlyList<AssetScanTemplate>> FindAsync(
            int? count,
            int? startIndex,
            string currentUser,
            string templateName,
            CancellationToken cancellationToken)
        {
            // When given, count must be above zero and startIndex zero or more; a null value skips
            // its check.
            Argument.PositiveIfNotNull(count, nameof(count));
            Argument.NonnegativeIfNotNull(startIndex, nameof(startIndex));

            IList<AssetScanTemplatesAccessor> templateAccessor;
            IList<AssetScanTemplateCategoryAccessor> categoryAccessors;
            IList<EventSubscriptionAccessor> eventSubAccessors;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // A null count becomes int.MaxValue, so the page has no practical limit, while a
                // null startIndex is passed on unchanged.
                AssetScanTemplatesPersistManager assetScanTemplatesPersistManager =
                    new AssetScanTemplatesPersistManager(conn);

                (templateAccessor, categoryAccessors, eventSubAccessors) =
                    await assetScanTemplatesPersistManager
                        .SelectByCreatorNameIndexAndCountAsync(
                            count: count ?? int.MaxValue,
                            startId: startIndex,
                            creatorName: currentUser,
                            templateName: templateName,
                            cancellationToken: cancellationToken).ConfigureAwait(false);
            }

            // The connection is already disposed here, and the lists are bound afterwards. No rows
            // gives an empty array, never null.
            if (templateAccessor.Count == 0)
            {
                return Array.Empty<AssetScanTemplate>();
            }

            return CreateDetails(templateAccessor, categoryAccessors, eventSubAccessors);
        }

        /// <summary>
        /// Behaves like the paged overload called with count int.MaxValue, start id 0, the given
        /// creator and no name filter.
        /// </summary>
        public async Task<IReadOnlyList<AssetScanTemplate>> FindAsync(
            string currentUser,
            CancellationToken cancellationToken)
        {
            IList<AssetScanTemplatesAccessor> templateAccessor;
            IList<AssetScanTemplateCategoryAccessor> categoryAccessors;
            IList<EventSubscriptionAccessor> eventSubAccessors;

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                AssetScanTemplatesPersistManager assetScanTemplatesPersistManager =
                    new AssetScanTemplatesPersistManager(conn);

                (templateAccessor, categoryAccessors, eventSubAccessors) =
                    await assetScanTemplatesPersistManager
                        .SelectByCreatorNameIndexAndCountAsync(
                            count: int.MaxValue,
                            startId: 0,
                            creatorName: currentUser,
                            templateName: null,
                            cancellationToken: cancellationToken).ConfigureAwait(false);
            }

            // No rows gives an empty array rather than null.
            if (templateAccessor.Count == 0)
            {
                return Array.Empty<AssetScanTemplate>();
            }

            return CreateDetails(templateAccessor, categoryAccessors, eventSubAccessors);
        }

        /// <summary>
        /// Fetches the templates whose unique ids are in ids. Argument rejects a null or empty
        /// collection before a connection is opened.
        /// </summary>
        public async Task<IReadOnlyList<AssetScanTemplate>> FindAsync(
            IReadOnlyCollection<Guid> ids,
            CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(ids, nameof(ids));

            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // The ids are passed to the query wrapped in a UidCollection.
                AssetScanTemplatesPersistManager assetScanTemplatesPersistManager =
                    new AssetScanTemplatesPersistManager(conn);

                (IList<AssetScanTemplatesAccessor> templateAccessor,
                    IList<AssetScanTemplateCategoryAccessor> categoryAccessors,
                    IList<EventSubscriptionAccessor> eventSubAccessors) =
                    await assetScanTemplatesPersistManager
                        .SelectByPartIdsAsync(new UidCollection(ids), cancellationToken).ConfigureAwait(
                            false);

                // Unlike the paged overloads, the rows go straight to CreateDetails with no
                // empty-result shortcut.
                return CreateDetails(templateAccessor, categoryAccessors, eventSubAccessors);
            }
        }

        /// <summary>
        /// Gathers the favorites tied to this template id, looked up together with a fixed type
        /// value. They are returned as FavoriteSummary entries.
        /// </summary>
        public async Task<IReadOnlyList<INamedEntity>> FindEntitiesAffectedByDeleteAsync(
            Int32 assetScanTemplateId,
            CancellationToken cancellationToken)
        {
            IList<FavoritesAccessor> affectedFavoriteAccessors;
            using (Connection conn = _conn.AcquireConnection())
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                FavoritesPersistManager linkedFavoritesPersistManager =
                    new FavoritesPersistManager(conn);

                affectedFavoriteAccessors =
                    await linkedFavoritesPersistManager.SelectByTypeTemplateIdAsync(
                        4,
                        assetScanTemplateId,
                        cancellationToken).ConfigureAwait(false);
            }

            // Binding happens after the connection is disposed, on the already-materialized list.
            return FavoriteSummary.Bind(affectedFavoriteAccessors);
        }

        /// <summary>
        /// Returns the policies the persist manager reports as affected by the template, bound
        /// after the connection is disposed.
        /// </summary>
        public async Task<IReadOnlyList<Policy>> FindRelatedPoliciesAsync(
            int templateId,
            CancellationToken cancellationToken)
        {
            IList<PolicyAccessor> policyAccessors;
            using (Connection connection = _conn.AcquireConnection())
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                PolicyPersistManager policyPersistManager = new PolicyPersistManager(connection);

                policyAccessors =
                    await policyPersistManager.SelectAffectedPoliciesByAssetScanTemplateAsync(
                        templateId, cancellationToken).ConfigureAwait(false);
            }

            return Policy.Bind(policyAccessors);
        }

        /// <summary>
        /// Builds domain templates by handing each template row its own category rows and
        /// event-subscription rows.
        /// </summary>
        private static IReadOnlyList<AssetScanTemplate> CreateDetails(
            IList<AssetScanTemplatesAccessor> assetScanTemplateAccessors,
            IList<AssetScanTemplateCategoryAccessor> assetScanTemplateCategoryAccessors,
            IList<EventSubscriptionAccessor> eventSubscriptionAccessors)
        {
            // Ids are taken in row order and used as the outer keys of both joins.
            Int32[] assetTemplateIds = assetScanTemplateAccessors.Select(
                (AssetScanTemplatesAccessor template) => template.Id).ToArray();

            // GroupJoin yields one entry for every template id, with an empty list when no
            // category matches, so every template has a key. For example, ids [7, 9] and category
            // rows for 7 and 7 give {7: two rows, 9: empty}. ToDictionary throws if the same
            // template id appears twice.
            var templateToCategoriesMap = assetTemplateIds.GroupJoin(
                    assetScanTemplateCategoryAccessors,
                    (int id) => id,
                    (AssetScanTemplateCategoryAccessor categoryAccessor) => categoryAccessor
                        .AssetScanTemplateId,
                    (id, categoryAccessorList)
                        => (Id: id, ToList: categoryAccessorList.ToList()))
                .ToDictionary(pair => pair.Id, pair => pair.ToList);

            // Both keys are boxed to object, so the join compares them with Equals. An EntityId
            // matches only when it boxes to an int of the same value.
            var templateToTriggersMap = assetTemplateIds
                .GroupJoin(
                    eventSubscriptionAccessors,
                    (int id) => (object) id,
                    (EventSubscriptionAccessor eventAccessor) => (object) eventAccessor.EntityId,
                    (id, eventAccessorList) => (Id: id, ToList: eventAccessorList.ToList()))
                .ToDictionary(pair => pair.Id, pair => pair.ToList);

            // Bind receives the template rows together with both lookup maps keyed by template id.
            return AssetScanTemplate.Bind(
                assetScanTemplateAccessors,
                templateToCategoriesMap,
                templateToTriggersMap);
        }
    }
}
