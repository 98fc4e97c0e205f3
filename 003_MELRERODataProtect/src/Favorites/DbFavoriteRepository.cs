namespace MELRERO.Data.Protect.Favorites {

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Favorites.DbAccess;

    /// <summary>
    /// Provides database repository access for all <see cref="Favorite"/>
    /// related summary and detailed data objects.
    /// </summary>
    public sealed class DbFavoriteRepository : IFavoriteRepository, IRepository
    {
        /// <summary>
        /// Every query method takes its connection from this dispenser, so one repository built on
        /// an existing connection runs all its reads on that connection, which lets them join the
        /// caller's transaction.
        /// </summary>
        private readonly ConnectionDispenser _conn;

        /// <summary>
        /// Instantiates a new object of type <see cref="DbFavoriteRepository"/>.
        /// </summary>
        public DbFavoriteRepository()
            : this(DatabaseConfiguration.ConnectionString)
        {
        }

        /// <summary>
        /// Instantiates a new object of type <see cref="DbFavoriteRepository"/>.
        /// </summary>
        /// <param name="connectionString">
        /// The connection to use against the database.
        /// </param>
        public DbFavoriteRepository(string connectionString)
        {
            this._conn = new ConnectionDispenser(connectionString);
        }

        /// <summary>
        /// Instantiates a new object of type <see cref="DbFavoriteRepository"/>.
        /// </summary>
        /// <param name="existingConnection">
        /// An existing connection object to reuse.
        /// This is especially useful in transaction scenarios.
        /// </param>
        public DbFavoriteRepository(Connection existingConnection)
        {
            this._conn = new ConnectionDispenser(existingConnection);
        }

        /// <summary>
        /// Finds a collection of <see cref="MachineGroup"/> identifiers that are
        /// associated with the specified <see cref="Id" /> given.
        /// </summary>
        /// <param name="favoriteId">
        /// The favorite entity's unique identifier.
        /// </param>
        /// <param name="cancellationToken">
        /// A token for cancelling the operation before completion.
        /// </param>
        /// <returns>
        /// A task returning the collection of <see cref="MachineGroup.Id"/>
        /// identifiers associated 
        /// </returns>
        public async Task<IReadOnlyList<int>> FindMachineGroupIdsAsync(
            int favoriteId,
            CancellationToken cancellationToken)
        {
            // Declared outside the using block so the connection is disposed before the link rows
            // are projected.
            IList<LinkFavoriteGroupsAccessor> accessorList;

            using (var conn = this._conn.AcquireConnection())
            {
                await conn
                    .OpenAsync(cancellationToken)
                    .ConfigureAwait(false);

                var persister = new LinkFavoriteGroupsPersistManager(conn);
                // Returns an empty list when the favorite has no linked groups, so the result is
                // then an empty array and not null.
                accessorList = await persister
                    .SelectBylfgfavKeyAsync(favoriteId, cancellationToken)
                    .ConfigureAwait(false);
            }

            // Only the machine group keys are kept; the link row identifiers are dropped, so
            // duplicate group keys in the link table would show up twice here.
            return accessorList.Select(t => t.LfggrpKey).ToArray();
        }

        /// <summary>
        /// Finds the scan template identifier that is associated with the given
        /// favorite <see cref="Id"/>.
        /// </summary>
        /// <param name="favoriteId">
        /// The favorite entity's unique identifier.
        /// </param>
        /// <param name="cancellationToken">
        /// A token for cancelling the operation before completion.
        /// </param>
        /// <returns>
        /// A task returning the <see cref="ScanTemplate" />
        /// identifier associated with the favorite id.
        /// </returns>
        /// <exception cref="InvalidOperationException" >
        /// Thrown if no favorite entity could be found
        /// associated with the given <see cref="favoriteId"/>.
        /// </exception>
        public async Task<int> FindScanTemplateIdAsync(
            int favoriteId,
            CancellationToken cancellationToken)
        {
            // Reuses the summary lookup, so this makes one database round trip and reads the whole
            // favorite row to get one column.
            var summary = await this.FindSummaryAsync(favoriteId, cancellationToken)
                .ConfigureAwait(false);

            // A missing favorite is an error here, unlike FindSummaryAsync, which returns null for
            // the same case.
            if (null == summary)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.CurrentCulture,
                    "Favorite with id '{0}' does not exist",
                    favoriteId));
            }

            return summary.TemplateId;
        }

        /// <summary>
        /// Finds the array of all <see cref="FavoriteSummary"/> objects stored
        /// in the database that match the given <see cref="creator"/> name.
        /// </summary>
        /// <param name="creator">
        /// The name of the user who created the favorites.
        /// </param>
        /// <param name="cancellationToken">
        /// A token for cancelling the operation before completion.
        /// </param>
        /// <returns>
        /// A task returning zero or more <see cref="FavoriteSummary"/>
        /// instances available within the datasource.
        /// </returns>
        public async Task<IReadOnlyList<FavoriteSummary>> FindSummariesAsync(
            string creator,
            CancellationToken cancellationToken)
        {
            IList<FavoritesAccessor> accessorList;

            using (var conn = this._conn.AcquireConnection())
            {
                await conn
                    .OpenAsync(cancellationToken)
                    .ConfigureAwait(false);

                var persister = new FavoritesPersistManager(conn);
                // The false argument limits the result to favorites that are not temporary, so
                // temporary favorites of the creator are never listed.
                accessorList = await persister
                    .SelectByCreatorNameTempAsync(creator, false, cancellationToken)
                    .ConfigureAwait(false);
            }

            // The accessors are wrapped rather than copied; each summary reads its values from the
            // accessor it was given.
            return FavoriteSummary.Bind(accessorList);
        }

        /// <summary>
        /// Finds the <see cref="FavoriteSummary"/> object stored
        /// in the database that matches the given <see cref="favoriteId"/>.
        /// </summary>
        /// <param name="favoriteId">
        /// The favorite entity's unique identifier.
        /// </param>
        /// <param name="cancellationToken">
        /// A token for cancelling the operation before completion.
        /// </param>
        /// <returns>
        /// The empty reference if the favorite identifier was not found,
        /// otherwise the matched <see cref="FavoriteSummary" />
        /// instance.
        /// </returns>
        public async Task<FavoriteSummary> FindSummaryAsync(
            int favoriteId,
            CancellationToken cancellationToken)
        {
            FavoritesAccessor accessor;

            using (var conn = this._conn.AcquireConnection())
            {
                await conn
                    .OpenAsync(cancellationToken)
                    .ConfigureAwait(false);

                var persister = new FavoritesPersistManager(conn);
                // Yields null when no row has this key, which is passed on to the caller as a null
                // summary.
                accessor = await persister
                    .SelectObjectAsync(new FavoritesKey(favoriteId), cancellationToken)
                    .ConfigureAwait(false);
            }

            return (null == accessor) ? null : new FavoriteSummary(accessor);
        }
    }
}
