using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.DbAccess;
using MELRERO.Data.Protect.Nix.DbAccess;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.Nix {
    /// <summary>Describes a patch group entry.</summary>
    public sealed class PatchGroup : ISummary, IKeyedType<int> {
        /// <summary>
        /// Marks a group that has no database row yet. Rename and the IsNew check compare Id
        /// against this value.
        /// </summary>
        private const int InvalidId = -1;

        private readonly PatchGroupAccessor _accessor;
        private readonly HashSet<Guid> _patchIds;
        private bool _patchIdsDirty;
        
        /// <summary>A name cannot be longer than this value.</summary>
        public const int MaxNameLength = 255;

        /// <summary>A path cannot be longer than this value.</summary>
        public const int MaxPathLength = 500;

        /// <summary>Initializes a new instance of PatchGroup.</summary>
        /// <param name="name">The name of the patch group.</param>
        public PatchGroup(
            string name
            )
            : this(name, LegacyContext.CreatorName) { }

        /// <summary>Initializes a new instance of PatchGroup.</summary>
        /// <param name="name">The name of the patch group.</param>
        /// <param name="creator">The creator of the patch group.</param>
        public PatchGroup(
            string name,
            string creator
            )
            : this(name, string.Empty, Array.Empty<Guid>(), creator) { }

        /// <summary>Initializes a new instance of PatchGroup.</summary>
        /// <param name="name">The name of the patch group.</param>
        /// <param name="path">The path of the patch group</param>
        /// <param name="patchIds">An enumeration of patch Ids for a patch group.</param>
        /// <param name="creator">The creator for the patch group.</param>
        public PatchGroup(
            string name,
            string path,
            IReadOnlyCollection<Guid> patchIds,
            string creator
            ) {
            Argument.NotNull(name, nameof(name));
            Argument.NotNullOrEmpty(creator, nameof(creator));
            Argument.NotNull(patchIds, nameof(patchIds));
            
            _accessor = new PatchGroupAccessor() {
                Id = InvalidId,
                Name = name,
                CreatedBy = creator
            };

            // Duplicate patch ids collapse into one, and the set is a copy of the caller's
            // collection.
            _patchIds = new HashSet<Guid>(patchIds);

            SetPath(path);
        }

        private PatchGroup(PatchGroupAccessor accessor, IReadOnlyCollection<Guid> patchIds) {
            _accessor = accessor;
            _patchIds = new HashSet<Guid>(patchIds);
        }

        internal PatchGroupAccessor Accessor {
            get { return _accessor; }
        }

        /// <summary>The user or task that created the patch group.</summary>
        public string CreatedBy {
            get { return _accessor.CreatedBy; }
        }

        /// <summary>The 4-byte identifier specific to this instance of the patch group.</summary>
        public int Id {
            get { return _accessor.Id; }
        }

        /// <summary>Flag for whether it has uncommitted changes.</summary>
        public bool IsDirty {
            get { return _accessor.IsDirty() || _patchIdsDirty; }
        }

        /// <summary>Flag for whether the patch group is new.</summary>
        public bool IsNew {
            // This returns true while the group still has -1, and false once it has a real Id.
            get { return Id == InvalidId; }
        }

        /// <summary>An enumeration of patch ids for a patch group.</summary>
        public IReadOnlyCollection<Guid> PatchIds {
            // The live set is exposed typed as read-only. Clone and Rename pass it to SetPatchIds
            // or to the new constructor, which copy it.
            get { return _patchIds; }
        }

        /// <summary>The path part is used to group policy parts in the UI. Its up to the consumer to use it.</summary>
        public string Path {
            get { return _accessor.Path; }
        }

        /// <summary>The version number of the patch group.</summary>
        public Guid Version {
            get { return new Guid(0, 0, 0, _accessor.Version); }
        }

        #region Public Methods
        /// <summary>Copies this patch group to a new patch group with the new name.</summary>
        /// <param name="newName">The new name of the patch group.</param>
        /// <returns>A new patch groups cloned from the original patch group with a new name.</returns>
        public PatchGroup Copy(
            string newName
            ) {
            return Clone(newName);
        }

        /// <summary>Renames the patch group.</summary>
        /// <param name="newName">The new name of the patch group.</param>
        /// <param name="cancellationToken">Cancellation token for this asynchronous method.</param>
        /// <returns>A task representing an asynchronous operation.</returns>
        /// <exception cref="InvalidOperationException">
        /// If there are unsaved changes to the patch group this exception is thrown.
        /// </exception>
        public Task RenameAsync(
            string newName,
            CancellationToken cancellationToken) {

            // Rename works from the current field values, so any unsaved edits would be written
            // along with the new name. The rename is therefore refused while the group is dirty.
            if (IsDirty) {
                throw new InvalidOperationException();
            }

            // An unsaved group has no row to rename, so the call does nothing.
            if (Id == InvalidId) {
                return Task.CompletedTask;
            }

            return AttemptTransaction.TryAsync(RenameInternalAsync, this, newName, cancellationToken);
        }

        /// <summary>Saves the patch group.</summary>
        /// <param name="connection">The database connection to use.</param>
        /// <param name="cancellationToken">Cancellation token for this asynchronous method.</param>
        /// <returns>A task representing an asynchronous operation.</returns>
        public async Task SaveAsync(Connection connection, CancellationToken cancellationToken) {
            Argument.NotNull(connection, nameof(connection));

            if (IsNew || IsDirty) {
                // The save is required to run on a connection already enlisted in a transaction.
                if (!connection.Enlisted) {
                    throw new ArgumentException(Resources.ConnectionMustBeEnlisted);
                }

                await AttemptTransaction.TryAsync(SaveInternalAsync, connection, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>Sets the Patch Ids of the patch group.</summary>
        /// <param name="patchIds">The patch ids to set.</param>
        public void SetPatchIds(IReadOnlyCollection<Guid> patchIds) {
            Argument.NotNull(patchIds, nameof(patchIds));
            
            _patchIds.Clear();
            _patchIds.UnionWith(patchIds);
            _patchIdsDirty = true;
        }

        /// <summary>Removes the patch ids from this patch group.</summary>
        /// <param name="patchIds"> The patch ids to remove.</param>
        public void RemovePatchIds(IReadOnlyCollection<Guid> patchIds) {
            Argument.NotNull(patchIds, nameof(patchIds));
            // This is O(n·m) over the two collections. Removing ids that are not present still
            // marks the patch ids dirty.
            _patchIds.RemoveWhere(p => patchIds.Any(patchId => patchId == p));
            _patchIdsDirty = true;
        }

        /// <summary>Sets the path of the policy part.</summary>
        /// <param name="path">The new path.</param>
        public void SetPath(string path) {
            _accessor.Path = EntityPath.Normalize(path, MaxPathLength);
        }

        /// <inheritdoc/>
        public override string ToString() {
            return _accessor.Name;
        }
        #endregion

        #region ISummary Implementation

        /// <inheritdoc/>
        public int UniqueId {
            get { return Id; }
        }

        /// <inheritdoc/>
        public string Name {
            get { return _accessor.Name; }
            set {
                if (value != null && !value.Equals(_accessor.Name, StringComparison.Ordinal)
                    || value == null && _accessor.Name != null) {
                    _accessor.Name = value;
                }
            }
        }

        /// <inheritdoc/>
        public SummaryType SummaryType {
            get { return SummaryType.NixPatchGroup; }
        }

        /// <inheritdoc/>
        public string Creator {
            get { return CreatedBy; }
        }
        #endregion

        /// <summary>
        /// The item rows are reduced to their Uids, so a group's patch ids come only from the Uid
        /// column.
        /// </summary>
        internal static PatchGroup Bind(PatchGroupAccessor accessor, IdUidSelectionAccessor[] patchGroupItems) => new(accessor, patchGroupItems.Select(IdUidSelectionAccessor => IdUidSelectionAccessor.Uid).ToArray());

        internal static IReadOnlyList<PatchGroup> Bind(
            IList<PatchGroupAccessor> accessors,
            IReadOnlyDictionary<int, IdUidSelectionAccessor[]> patchGroupItemsDictionary)
            => accessors.Select(accessor
                    => Bind(accessor, patchGroupItemsDictionary[accessor.Id]))
                .ToArray();

        private PatchGroup Clone(string name) {
            // The new group gets the current creator rather than the source's creator, keeps the
            // source path and has Id -1, so it is inserted as a new row.
            var patchGroup = new PatchGroup(name) {
                _accessor = {
                    Path = _accessor.Path
                }
            };
            patchGroup.SetPatchIds(PatchIds);
            return patchGroup;
        }

        private static async Task RenameInternalAsync(
            PatchGroup patchGroup,
            string newName,
            CancellationToken cancellationToken) {
            using var tx = TransactionFactory.CreateCommittableTransaction();
            using Connection connection = new(DatabaseConfiguration.ConnectionString);

            // CancellationToken.None is passed, so opening the connection cannot be cancelled part
            // way.
            await connection.OpenAsync(tx, CancellationToken.None).ConfigureAwait(false);
            var renamedPatchGroup = new PatchGroup(newName, patchGroup.Path, patchGroup.PatchIds, patchGroup.CreatedBy);
            // The version is carried over so the update is checked against the version that was
            // loaded.
            renamedPatchGroup.Accessor.Version = patchGroup.Accessor.Version;

            try {
                var repository = new DbPatchGroupRepository(connection);
                // Reusing the existing Id makes InsertOrUpdate update the same row instead of
                // inserting a new one.
                renamedPatchGroup.Accessor.Id = patchGroup.Accessor.Id;
                await repository.InsertOrUpdateAsync(renamedPatchGroup, cancellationToken).ConfigureAwait(false);
            }
            catch (DuplicateKeyException ex) {
                // A duplicate key on rename is reported as a name clash that includes the
                // requested name.
                throw new DuplicateNameException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        Resources.NameAlreadyExists_1,
                        newName),
                    ex);
            }

            await tx.CommitAsync().ConfigureAwait(false);
            // The renamed state is copied back only after commit, so a failed rename leaves the
            // original object unchanged.
            patchGroup.Accessor._data = renamedPatchGroup.Accessor._data;
        }

        private async Task SaveInternalAsync(Connection connection, CancellationToken cancellationToken) {
            if (IsDirty || IsNew) {
                var repository = new DbPatchGroupRepository(connection);
                await repository.InsertOrUpdateAsync(this, cancellationToken).ConfigureAwait(false);

                // Only the patch-id flag is reset here. Clearing the accessor's own dirty state is
                // left to the repository.
                _patchIdsDirty = false;
            }
        }
    }
}
