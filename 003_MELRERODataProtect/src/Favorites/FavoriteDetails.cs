namespace MELRERO.Data.Protect.Favorites {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Transactions;
    using MELRERO.Core;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.Favorites.DbAccess;
    using MELRERO.Data.Protect.Properties;

    /// <summary>
    /// A favorite query criteria specification.
    /// </summary>
    /// <remarks>
    /// This facilitates creation of new queries, modification of existing queries, and renaming queries.
    /// </remarks>
    public sealed class FavoriteDetails : ISummary, IUserCreated, INamedEntity, IKeyedType<int>
    {
        /// <summary>
        /// FavKey is -1 until the first save; Delete, Rename and Save all use this value to tell a
        /// new favorite from a stored one.
        /// </summary>
        private readonly FavoritesAccessor _accessor;
        /// <summary>
        /// Keyed by machine group id, so adding the same group twice is handled by the manager, not
        /// by a database constraint.
        /// </summary>
        private readonly RelatedEntityManager<int, int, LinkFavoriteGroups> _favoriteGroupList;

        /// <summary>
        /// The maximum supported character length for descriptions of type <see cref="FavoriteDetails"/>.
        /// </summary>
        /// <remarks>
        /// Composite string structures using cultures that have Unicode glyphs
        /// requiring more than one underlying string char type can not rely on this maximum and should
        /// derive the length based on the inputs prior to performing any persistence operations.
        /// </remarks>
        public const int MaxDescriptionLength = 4000;

        /// <summary>
        /// The maximum supported character length for names of type <see cref="FavoriteDetails"/>.
        /// </summary>
        /// <remarks>
        /// Composite string structures using cultures that have Unicode glyphs
        /// requiring more than one underlying string char type can not rely on this maximum and should
        /// derive the length based on the inputs prior to performing any persistence operations.
        /// </remarks>
        public const int MaxNameLength = 255;

        /// <summary>
        /// Initializes a new instance of the <see cref="FavoriteDetails"/> type.
        /// </summary>
        /// <param name="name">The unique name of the favorite.</param>
        /// <param name="description">The description or usage note.</param>
        /// <param name="favoriteType">The <see cref="FavoriteType"/> for the favorite results set.</param>
        /// <param name="templateId">The <see cref="ScanTemplate.Id" /> this favorite is associated with.</param>
        /// <remarks>
        /// The new instance of the <b>FavoriteDetails</b> type is considered persistence deficient until the
        /// <see cref="FavoriteDetails.Save"/> method is called.
        /// </remarks>
        public FavoriteDetails(
            string name,
            string description,
            FavoriteType favoriteType,
            int templateId)
        {
            // Both dates come from separate DateTime.UtcNow reads and may differ by a few ticks.
            this._accessor = new FavoritesAccessor
            {
                FavKey = -1,
                FavName = name,
                FavDescription = description,
                TemplateId = templateId,
                FavTemp = false,
                FavType = (int)favoriteType,
                FavCreateDate = DateTime.UtcNow,
                FavUpdateDate = DateTime.UtcNow,
                FavCreatorName = LegacyContext.CreatorName
            };

            // The three callbacks are called during Save: update re-keys links to the saved
            // favorite id, insert stores new links, delete removes dropped ones.
            this._favoriteGroupList = new RelatedEntityManager<int, int, LinkFavoriteGroups>(
                    UpdateMachineGroupReference,
                    InsertMachineGroupReference,
                    DeleteMachineGroupReference);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FavoriteDetails"/> type.
        /// </summary>
        /// <param name="name">The unique name of the favorite.</param>
        /// <param name="description">The description or usage note.</param>
        /// <param name="favoriteType">The <see cref="FavoriteType"/> for the favorite results set.</param>
        /// <param name="templateId">The <see cref="ScanTemplate.Id" /> this favorite is associated with.</param>
        /// <param name="isTemporary">Specifies whether or not the <see cref="Favorite" /> is temporary.</param>
        /// <remarks>
        /// The new instance of the <b>FavoriteDetails</b> type is considered persistence deficient until the
        /// <see cref="FavoriteDetails.Save"/> method is called.
        /// </remarks>
        public FavoriteDetails(
            string name,
            string description,
            FavoriteType favoriteType,
            int templateId, bool isTemporary)
            : this(name, description, favoriteType, templateId)
        {
            _accessor.FavTemp = isTemporary;
        }

        internal FavoriteDetails(
            FavoritesAccessor accessor,
            ICollection<LinkFavoriteGroupsAccessor> favoriteGroupList)
        {
            this._accessor = accessor;

            // The link count only sizes the manager up front.
            this._favoriteGroupList = new RelatedEntityManager<int, int, LinkFavoriteGroups>(
                    UpdateMachineGroupReference,
                    InsertMachineGroupReference,
                    DeleteMachineGroupReference,
                    favoriteGroupList.Count);

            foreach (LinkFavoriteGroupsAccessor link in favoriteGroupList)
            {
                // Links loaded from the database are bound as existing, so they are not inserted
                // again on the next save.
                this._favoriteGroupList.BindExistingRelation(link.LfgID, link.LfggrpKey, LinkFavoriteGroups.Bind(link));
            }
        }

        /// <summary>
        /// Gets the timestamp corresponding to the <see cref="FavoriteDetails"/>'s date of creation.
        /// </summary>
        public DateTime DateCreated
        {
            get { return this._accessor.FavCreateDate; }
        }

        /// <summary>
        /// Gets the timestamp corresponding to the <see cref="FavoriteDetails"/>'s date of last update.
        /// </summary>
        public DateTime DateUpdated
        {
            get { return this._accessor.FavUpdateDate; }
        }

        /// <summary>
        /// Gets or sets the description for the <see cref="FavoriteDetails"/>.
        /// </summary>
        /// <remarks>
        /// This value is subject to validation and may throw exceptions depending upon listed constraints.
        /// </remarks>
        public string Description
        {
            get { return this._accessor.FavDescription; }
            set { this._accessor.FavDescription = value; }
        }

        /// <summary>
        /// Gets the list of <see cref="FavoriteGroupLink">FavoriteGroupLinks</see> associated with the favorite.
        /// </summary>
        public IEnumerable<LinkFavoriteGroups> FavoriteGroupList
        {
            get { return this._favoriteGroupList.RelatedEntities; }
        }

        /// <summary>
        /// Gets or sets the <see cref="FavoriteType" /> value for this <see cref="FavoriteDetails"/>.
        /// </summary>
        public FavoriteType FavoriteType
        {
            get { return (FavoriteType)this._accessor.FavType; }
            set { this._accessor.FavType = (int)value; }
        }

        /// <summary>
        /// Gets the identifier of the entity that represents a synonym to <see cref="FavoriteDetails.Id"/>.
        /// </summary>
        /// <remarks>
        /// This API has the same effect as <see cref="FavoriteDetails.Id"/>.
        /// </remarks>
        public int Id
        {
            get { return this._accessor.FavKey; }
        }

        /// <summary>
        /// Gets a value indicating whether or not the <see cref="Favorite"/> instance
        /// has changed state.
        /// </summary>
        /// <remarks>
        /// If this property reports true, then persisting any changes may be necessary.
        /// </remarks>
        public bool IsDirty
        {
            // Covers both the favorite row and its links, so changing only the group links still
            // makes Save write.
            get { return this._accessor.IsDirty() || this._favoriteGroupList.IsDirty; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the <see cref="FavoriteDetails"/> is temporary.
        /// </summary>
        public bool IsTemporary
        {
            get { return this._accessor.FavTemp; }
            set { this._accessor.FavTemp = value; }
        }

        /// <summary>
        /// Gets or sets the scan <see cref="ScanTemplate"/> identifier.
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
            set { this._accessor.TemplateId = value; }
        }

        /// <summary>
        /// Adds the machine group link.
        /// </summary>
        /// <param name="groupId">
        /// The group id that should be linked.
        /// </param>
        public void AddGroupLink(int groupId)
        {
            // On a new favorite this stores -1 as the favorite key; the key is set to the real one
            // during Save.
            var link = new LinkFavoriteGroups(this._accessor.FavKey, groupId);
            this._favoriteGroupList.AddRelation(groupId, link);
        }

        /// <summary>
        /// Makes a copy of the object with the specified name.
        /// </summary>
        /// <param name="newName">The unique name of the favorite.</param>
        /// <returns>A copy of the object with the new name specified.</returns>
        public FavoriteDetails Copy(string newName)
        {
            // Starts as a new favorite with key -1 and no temporary flag, so the copy is not
            // stored until it is saved under the new name.
            FavoriteDetails result = new FavoriteDetails(newName, this.Description, this.FavoriteType, this.TemplateId);

            foreach (LinkFavoriteGroups link in this._favoriteGroupList.RelatedEntities)
            {
                result.AddGroupLink(link.MachineGroupKey);
            }

            return result;
        }

        /// <summary>
        /// Copies the specified <see cref="FavoriteDetails"/> into the current instance.
        /// </summary>
        /// <param name="details">
        /// The object to copy from.
        /// </param>
        public void Copy(FavoriteDetails details)
        {
            Argument.NotNull(details, "details");

            this._accessor.TemplateId = details.TemplateId;
            this._accessor.FavDescription = details.Description;

            // Only adds links; groups already on this instance that are absent from the source are
            // kept.
            foreach (var link in details._favoriteGroupList.RelatedEntities)
            {
                this.AddGroupLink(link.MachineGroupKey);
            }
        }

        /// <summary>
        /// Indicates the <see cref="FavoriteDetails"/> object should be deleted.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Thrown if no valid database connection can be established when trying to save.
        /// </exception>
        public void Delete()
        {
            Delete(this._accessor);
        }

        /// <summary>
        /// Removes the link that has an identifier of <paramref name="machineGroupId"/>.
        /// </summary>
        /// <param name="machineGroupId">The unique identifier for the machine group link to remove from this favorites results set.</param>
        public void RemoveGroupLink(int machineGroupId)
        {
            this._favoriteGroupList.RemoveRelation(machineGroupId);
        }

        /// <summary>
        /// Renames the favorite to the specified name.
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
            Rename(this._accessor, newName);
        }

        /// <summary>
        /// Saves any state changes to the <see cref="FavoriteDetails"/> object to the database.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Thrown if no valid database connection can be established when trying to save.
        /// </exception>
        /// <exception cref="DuplicateNameException">
        /// Thrown if <see cref="Name"/> specifies a name that already exists in the system.
        /// </exception>
        public void Save()
        {
            // Skips the transaction and connection entirely when nothing has changed.
            if (!this.IsDirty)
            {
                return;
            }

            AttemptTransaction.Try(this.SaveInternal);
        }

        #region Interface Implementations

        public int UniqueId
        {
            get { return this._accessor.FavKey; }
        }

        public string Name
        {
            get { return this._accessor.FavName; }
            set { this._accessor.FavName = value; }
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

        internal static void Delete(FavoritesAccessor accessor)
        {
            // A favorite that was never saved has no row, so deleting it does nothing.
            if (accessor.FavKey == -1)
            {
                //// Never saved
                return;
            }

            AttemptTransaction.Try(DeleteInternal, accessor);
        }

        internal static void Rename(
            FavoritesAccessor accessor,
            string newName)
        {
            // Renaming with pending changes is refused because the update would write those
            // changes along with the new name.
            if (accessor.FavKey == -1 || accessor.IsDirty())
            {
                throw new InvalidOperationException();
            }

            AttemptTransaction.Try(RenameInternal, accessor, newName);
        }

        private static void DeleteInternal(FavoritesAccessor accessor)
        {
            using (var txn = TransactionFactory.CreateTransactionScope())
            {
                using (Connection conn = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    conn.Open();

                    var persister = new FavoritesPersistManager(conn);
                    // One call removes the favorite by key inside the transaction scope.
                    persister.DeleteFavoriteDetails(accessor.FavKey);

                    // Complete is called only after the delete returns; if it throws, the scope
                    // rolls back on dispose.
                    txn.Complete();
                }
            }
        }

        private static void DeleteMachineGroupReference(Connection connection, LinkFavoriteGroups link)
        {
            link.Delete(connection);
        }

        private static void InsertMachineGroupReference(Connection connection, LinkFavoriteGroups link)
        {
            link.Save(connection);
        }

        private static void RenameInternal(FavoritesAccessor accessor, string newName)
        {
            // The rename is written from a copy so that the caller's accessor keeps its old name
            // if the update fails.
            FavoritesAccessor updateInformation = new FavoritesAccessor();
            updateInformation._data = accessor._data;
            updateInformation.FavName = newName;

            using (var txn = TransactionFactory.CreateTransactionScope())
            {
                using (Connection connection = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    connection.Open();

                    try
                    {
                        var persister = new FavoritesPersistManager(connection);
                        persister.UpdateObject(new FavoritesKey(updateInformation.FavKey), updateInformation);
                    }
                    catch (DuplicateKeyException exception)
                    {
                        // A duplicate key on update is turned into DuplicateNameException because
                        // names must be unique.
                        throw new DuplicateNameException(
                            string.Format(
                                CultureInfo.CurrentCulture,
                                Resources.NameAlreadyExists_1,
                                newName),
                            exception);
                    }

                    txn.Complete();

                    // The new name is copied back only after the transaction is marked complete.
                    accessor._data = updateInformation._data;
                }
            }
        }

        private void Save(Connection connection)
        {
            var persister = new FavoritesPersistManager(connection);

            // A negative id means the row does not exist yet, so it is inserted, which gives it
            // its key.
            if (this.Id < 0)
            {
                persister.InsertObject(this._accessor);
            }
            else if (this._accessor.IsDirty())
            {
                persister.UpdateObject(new FavoritesKey(this._accessor.FavKey), this._accessor);
            }

            // Runs after the insert so that new links are written with the favorite's real key
            // instead of -1.
            this._favoriteGroupList.Save(connection, this._accessor.FavKey);
        }

        private void SaveInternal()
        {
            using (var txn = TransactionFactory.CreateTransactionScope())
            {
                using (Connection conn = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    conn.Open();

                    this.Save(conn);

                    // Favorite and link writes commit together; a failure in either leaves both
                    // unchanged.
                    txn.Complete();
                }
            }
        }

        private static void UpdateMachineGroupReference(LinkFavoriteGroups link, int favoriteId)
        {
            link.FavoriteKey = favoriteId;
        }
    }
}
