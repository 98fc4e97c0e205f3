using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Properties;
using Accessor = MELRERO.Data.Protect.Patches.DbAccess.PatchGroupAccessor;

namespace MELRERO.Data.Protect.Patches
{
    /// <summary>
    /// A patch group with its patches (bulletins), as it is edited and saved.
    /// </summary>
    public sealed class PatchGroupDetail : IPatchGroup
    {
        public const int MaxNameLength = PatchGroupSummary.MaxNameLength;
        public const int MaxPathLength = PatchGroupSummary.MaxPathLength;

        private readonly Accessor _accessor;
        private readonly List<ApprovedPatch> _bulletins;

        // The patch ids stored for the group when it was read or last saved; SaveAsync writes
        // only the difference between these and the current bulletins.
        private HashSet<int> _savedPatchIds;

        #region Constructors

        public PatchGroupDetail(string name)
            : this(name, LegacyContext.CreatorName)
        {
        }

        public PatchGroupDetail(string name, string creator)
            : this(name, null, creator)
        {
        }

        public PatchGroupDetail(string name, string path, string creator)
        {
            _accessor = new Accessor();
            _accessor.PgrpName = name ?? string.Empty;
            _accessor.PgrpCreatorName = creator;
            _accessor.Path = EntityPath.Normalize(path, MaxPathLength);
            _bulletins = new List<ApprovedPatch>();
            _savedPatchIds = new HashSet<int>();
        }

        internal PatchGroupDetail(Accessor accessor, IEnumerable<BulletinKBAccessor> patches)
        {
            _accessor = accessor;
            _bulletins = ApprovedPatch.Bind(patches).ToList();
            _savedPatchIds = new HashSet<int>(_bulletins.Select(bulletin => bulletin.Id));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the patches of the group.
        /// </summary>
        public IReadOnlyList<ApprovedPatch> Bulletins => _bulletins;

        public string Creator => _accessor.PgrpCreatorName;

        /// <summary>
        /// Gets the identifier of the group; -1 until the group is saved.
        /// </summary>
        public int Id => IsPersisted ? _accessor.PgrpKey : -1;

        /// <summary>
        /// Gets whether the group has changes that are not saved: a new group, a changed name or
        /// path, or patches added or removed.
        /// </summary>
        public bool IsDirty => !IsPersisted || _accessor.IsDirty() || !_savedPatchIds.SetEquals(_bulletins.Select(bulletin => bulletin.Id));

        public string Name
        {
            get { return _accessor.PgrpName; }
            set { _accessor.PgrpName = value; }
        }

        public string Path => _accessor.Path;

        /// <summary>
        /// Gets the row version of the group as a number; 0 until the group is saved.
        /// </summary>
        public long RevisionId => _accessor.Version == null ? 0 : BitConverter.ToInt64(_accessor.Version, 0);

        public SummaryType SummaryType => SummaryType.PatchGroup;

        public int UniqueId => Id;

        internal Accessor Accessor => _accessor;

        private bool IsPersisted => _accessor._data.PgrpKey.HasValue && _accessor._data.PgrpKey.Value > 0;

        #endregion

        #region Methods

        /// <summary>
        /// Adds the patch to the group unless the group already holds it.
        /// </summary>
        public void AddPatch(ApprovedPatch patch)
        {
            Argument.NotNull(patch, nameof(patch));

            if (!_bulletins.Any(bulletin => bulletin.Id == patch.Id))
            {
                _bulletins.Add(patch);
            }
        }

        /// <summary>Removes every patch of the group that has the KB.</summary>
        public void RemovePatchesByKB(string kb)
        {
            _bulletins.RemoveAll(bulletin => string.Equals(bulletin.KB, kb, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The ids of the group's patches.</summary>
        public IEnumerable<int> SelectPatchIds()
        {
            return _bulletins.Select(bulletin => bulletin.Id);
        }

        /// <summary>
        /// Makes an unsaved copy of the group under a new name, with the same path and patches.
        /// </summary>
        public PatchGroupDetail Copy(string name)
        {
            var copy = new PatchGroupDetail(name, Path, LegacyContext.CreatorName);
            foreach (var bulletin in _bulletins)
            {
                copy.AddPatch(bulletin);
            }

            return copy;
        }

        /// <summary>
        /// Gives the summary of the group, sharing its stored values.
        /// </summary>
        public PatchGroupSummary ConvertToSummary()
        {
            return PatchGroupSummary.Bind(_accessor);
        }

        public void SetPath(string path)
        {
            _accessor.Path = EntityPath.Normalize(path, MaxPathLength);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Saves the group and its patches on the connection (which the caller opens, usually in a
        /// transaction): a new group is inserted, a saved one is updated if its version still
        /// matches; then the patch links are brought in line with <see cref="Bulletins"/>.
        /// </summary>
        /// <exception cref="NoRowsAffectedException">The group was changed or deleted by someone else.</exception>
        public async Task SaveAsync(Connection connection, CancellationToken cancellationToken)
        {
            Argument.NotNull(connection, nameof(connection));

            var groupManager = new PatchGroupPersistManager(connection);
            DateTime now = DateTime.UtcNow;

            if (!IsPersisted)
            {
                _accessor.PgrpCreateDate = now;
                _accessor.PgrpUpdateDate = now;
                groupManager.InsertObject(_accessor);
                _savedPatchIds = new HashSet<int>();
            }
            else
            {
                _accessor.PgrpUpdateDate = now;
                Tuple<byte[], int> result = await groupManager.UpdateByIdAsync(_accessor, _accessor.Version, cancellationToken).ConfigureAwait(false);
                if (result.Item2 == 0)
                {
                    throw new NoRowsAffectedException(Resources.NoRowsAffected);
                }

                _accessor.Version = result.Item1;
            }

            var patchManager = new PatchGroupPatchPersistManager(connection);
            var currentIds = new HashSet<int>(_bulletins.Select(bulletin => bulletin.Id));

            foreach (int removedId in _savedPatchIds.Where(id => !currentIds.Contains(id)))
            {
                patchManager.DeleteObject(new PatchGroupPatchKey(_accessor.PgrpKey, removedId));
            }

            foreach (int addedId in currentIds.Where(id => !_savedPatchIds.Contains(id)))
            {
                patchManager.InsertObject(new PatchGroupPatchAccessor { PatchGroupId = _accessor.PgrpKey, PatchId = addedId });
            }

            _savedPatchIds = currentIds;
            PersistManagerBase.PostInsertUpdate(_accessor);
        }

        /// <summary>
        /// Renames the group that the accessor holds, in the database configured for this process,
        /// if its version still matches.
        /// </summary>
        /// <exception cref="NoRowsAffectedException">The group was changed or deleted by someone else.</exception>
        internal static async Task RenameAsync(Accessor accessor, string newName, CancellationToken cancellationToken)
        {
            Argument.NotNull(accessor, nameof(accessor));

            accessor.PgrpName = newName;
            accessor.PgrpUpdateDate = DateTime.UtcNow;

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var manager = new PatchGroupPersistManager(connection);
                Tuple<byte[], int> result = await manager.UpdateByIdAsync(accessor, accessor.Version, cancellationToken).ConfigureAwait(false);
                if (result.Item2 == 0)
                {
                    throw new NoRowsAffectedException(Resources.NoRowsAffected);
                }

                await tx.CommitAsync().ConfigureAwait(false);
                accessor.Version = result.Item1;
            }

            PersistManagerBase.PostInsertUpdate(accessor);
        }

        #endregion
    }
}
