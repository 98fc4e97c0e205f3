namespace MELRERO.Data.Protect.Favorites {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Core;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Favorites.DbAccess;

    /// <summary>
    /// A summary view for a <see cref="Favorite"/> instance.
    /// This type contains enough data to adequately summarize a <see cref="Favorite"/>.
    /// </summary>
    public sealed class FavoriteSummary : ISummary, IUserCreated, INamedEntity, IKeyedType<int>
    {
        /// <summary>
        /// All properties read straight from this accessor, so the summary has no state of its own.
        /// </summary>
        private readonly FavoritesAccessor _accessor;

        /// <summary>
        /// The maximum supported character length for names of type <see cref="FavoriteSummary" />.
        /// </summary>
        /// <remarks>
        /// Composite string structures using cultures that have Unicode glyphs
        /// requiring more than one underlying string char type can not rely on this maximum and should
        /// derive the length based on the inputs prior to performing any persistence operations.
        /// </remarks>
        public const int MaxNameLength = 255;

        /// <summary>
        /// The accessor is expected to come from a completed database read; no null check is made
        /// here.
        /// </summary>
        internal FavoriteSummary(FavoritesAccessor accessor)
        {
            this._accessor = accessor;
        }

        /// <summary>
        /// Gets the timestamp corresponding to the <see cref="FavoriteSummary"/>'s date of creation.
        /// </summary>
        public DateTime DateCreated
        {
            get { return this._accessor.FavCreateDate; }
        }

        /// <summary>
        /// Gets the timestamp corresponding to the <see cref="FavoriteSummary"/>'s date of last update.
        /// </summary>
        public DateTime DateUpdated
        {
            get { return this._accessor.FavUpdateDate; }
        }

        /// <summary>
        /// Gets the description for the <see cref="FavoriteSummary"/>.
        /// </summary>
        public string Description
        {
            get { return this._accessor.FavDescription; }
        }

        /// <summary>
        /// Gets the <see cref="FavoriteType" /> value for this <see cref="FavoriteSummary"/>.
        /// </summary>
        public FavoriteType FavoriteType
        {
            // A plain cast, so a stored number with no matching FavoriteType member comes back as
            // an undefined enum value, not an exception.
            get { return (FavoriteType)this._accessor.FavType; }
        }

        /// <summary>
        /// Gets the identifier of the entity that represents a synonym to <see cref="FavoriteSummary.Id"/>.
        /// </summary>
        /// <remarks>
        /// This API has the same effect as <see cref="FavoriteSummary.Id"/>.
        /// </remarks>
        public int Id
        {
            get { return this._accessor.FavKey; }
        }

        /// <summary>
        /// Gets the scan <see cref="ScanTemplate"/> identifier.
        /// </summary>
        /// <remarks>
        /// The <see cref="ScanTemplate.Id"/> property defines which scan templates are
        /// valid for this favorite.  This is defined at time of creation, where the 
        /// <see cref="FavoriteType"/> value corresponds to a specific scan type that
        /// should be paired against a template.  See <see cref="ScanTemplateCollection"/>.
        /// </remarks>
        public int TemplateId
        {
            get { return this._accessor.TemplateId; }
        }

        /// <summary>
        /// Gets a value indicating whether or not the <see cref="FavoriteSummary"/> is temporary.
        /// </summary>
        public bool Temporary
        {
            get { return this._accessor.FavTemp; }
        }

        /// <summary>
        /// Indicates the <see cref="FavoriteSummary"/> object should be deleted.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Thrown if no valid database connection can be established when trying to save.
        /// </exception>
        public void Delete()
        {
            // Goes through the shared static delete, which does nothing for an unsaved favorite,
            // whose key is -1.
            FavoriteDetails.Delete(this._accessor);
        }

        /// <summary>
        /// Finds the <see cref="FavoriteDetails"/> object for this favorite.
        /// </summary>
        /// <param name="cancellationToken">
        /// A token for cancelling the operation before completion.
        /// </param>
        /// <returns>
        /// A task returning the populated <see cref="FavoriteDetails"/> instance.
        /// </returns>
        /// <exception cref="IngesterErrorException">
        /// <para>May be thrown on failure to connect to the database or a systemic form of failure has occurred.</para>
        /// </exception>
        public async Task<FavoriteDetails> FindFavoriteDetailsAsync(
            CancellationToken cancellationToken)
        {
            IList<LinkFavoriteGroupsAccessor> accessorList;
            // Opens its own connection from the configured connection string rather than a
            // repository's dispenser, so it does not share a connection that the caller supplied.
            using (var conn = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await conn
                    .OpenAsync(cancellationToken)
                    .ConfigureAwait(false);

                var persister = new LinkFavoriteGroupsPersistManager(conn);
                // Loads the current group links for this favorite at call time; links changed
                // after the summary was read are included.
                accessorList = await persister
                    .SelectBylfgfavKeyAsync(this._accessor.FavKey, cancellationToken)
                    .ConfigureAwait(false);
            }

            // The details share this summary's accessor instead of copying it, so changes made
            // through the details are seen by this summary too.
            return new FavoriteDetails(this._accessor, accessorList);
        }

        /// <summary>
        /// Renames the favorite to the given name.
        /// </summary>
        /// <param name="newName">
        /// The new unique name to apply to the favorite record type.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// Thrown if no valid database connection can be established when trying to save.
        /// </exception>
        /// <exception cref="DuplicateNameException">
        /// Thrown if <paramref name="newName"/> specifies a name that already exists in the system.
        /// </exception>
        public void Rename(string newName)
        {
            // Throws InvalidOperationException if the accessor has unsaved changes or was never
            // saved.
            FavoriteDetails.Rename(this._accessor, newName);
        }

        /// <summary>
        /// Returns the string representation of the object.
        /// </summary>
        /// <returns>
        /// The string representation of the object.
        /// </returns>
        public override string ToString()
        {
            // Returns null when the favorite has no name.
            return this.Name;
        }

        #region Interface Implementations

        public int UniqueId
        {
            get { return this._accessor.FavKey; }
        }

        public string Name
        {
            get { return this._accessor.FavName; }
        }

        public SummaryType SummaryType
        {
            get { return SummaryType.Favorite; }
        }

        public string Creator
        {
            get { return this._accessor.FavCreatorName; }
        }

        #endregion Interface Implementations

        /// <summary>
        /// Gives an empty array for an empty list; a null list throws.
        /// </summary>
        internal static FavoriteSummary[] Bind(IList<FavoritesAccessor> accessorList)
        {
            return accessorList.Select(accessor => new FavoriteSummary(accessor)).ToArray();
        }
    }
}
