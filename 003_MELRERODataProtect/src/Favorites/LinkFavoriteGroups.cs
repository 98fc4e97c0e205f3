namespace MELRERO.Data.Protect.Favorites {
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Favorites.DbAccess;

    /// <summary>
    /// A logical representation of a favorites and group link.
    /// </summary>
    /// <remarks>
    /// This facilitates creating a logical havorites entity heirarchy view within a single set of managed objects.
    /// </remarks>
    public sealed class LinkFavoriteGroups
    {
        /// <summary>
        /// The link's state lives only in this accessor; the public properties read it directly.
        /// </summary>
        private readonly LinkFavoriteGroupsAccessor _accessor;

        internal LinkFavoriteGroups(LinkFavoriteGroupsAccessor accessor)
        {
            this._accessor = accessor;
        }

        internal LinkFavoriteGroups(int favoriteId, int machineGroupId)
        {
            // An identifier of -1 marks a link that has not been inserted; Save and Delete test it
            // before touching the database.
            this._accessor = new LinkFavoriteGroupsAccessor
            {
                LfgID = -1,
                LfgfavKey = favoriteId,
                LfggrpKey = machineGroupId
            };
        }

        /// <summary>
        /// The key of the favorite that owns the link.
        /// </summary>
        /// <remarks>
        /// Because links are loaded with the detailed forms, the acquisition of the key is only known after a save operation returns.
        /// </remarks>
        public int FavoriteKey
        {
            get { return this._accessor.LfgfavKey; }
            // Set after the owning favorite is saved, since a new favorite has no key until then.
            internal set { this._accessor.LfgfavKey = value; }
        }

        /// <summary>
        /// The unique identifier for the link record.
        /// </summary>
        public int Id
        {
            get { return this._accessor.LfgID; }
        }

        /// <summary>
        /// The unique identifier for the group or page results associated with the favorite results set.
        /// </summary>
        public int MachineGroupKey
        {
            get { return this._accessor.LfggrpKey; }
        }

        internal static LinkFavoriteGroups Bind(LinkFavoriteGroupsAccessor accessor)
        {
            return new LinkFavoriteGroups(accessor);
        }

        /// <summary>
        /// Deletes the link with the specified <see cref="Connection"/>.
        /// </summary>
        /// <param name="connection">A database connection instance.</param>
        internal void Delete(Connection connection)
        {
            // An unsaved link has no row to remove, so only positive identifiers reach the
            // database.
            if (this._accessor.LfgID > 0)
            {
                var persister = new LinkFavoriteGroupsPersistManager(connection);
                persister.DeleteObject(new LinkFavoriteGroupsKey(this._accessor.LfgID));
            }
        }

        /// <summary>
        /// Saves the link with the specified <see cref="Connection"/>.
        /// </summary>
        /// <param name="connection">A database connection instance.</param>
        internal void Save(Connection connection)
        {
            // Inserts only links not yet stored; an existing link is never updated here, so
            // changing its group key means removing and re-adding it.
            if (this._accessor.LfgID < 1)
            {
                var persister = new LinkFavoriteGroupsPersistManager(connection);
                persister.InsertObject(this._accessor);
            }
        }
    }
}
