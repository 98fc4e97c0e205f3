/*
 * Represents a patch record by its bulletin id, KB list and service-pack flag, read through a
 * PatchesAccessor row. Equality and hashing use only those three values, comparing strings without
 * regard to case, so two instances with different ids or custom flags count as the same patch.
 * BulkMergeAsync depends on that equality: it inserts or selects the rows and then matches each
 * returned row to the caller's Patch by building a temporary Patch around the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches.DbAccess;

namespace MELRERO.Data.Protect.Patches.Results
{
    public sealed class Patch : IEquatable<Patch>
    {
        private readonly PatchesAccessor _accessor;

        /// <summary>
        /// New patches start with PatchID -1; both strings must be non-empty, and IsCustom does not
        /// take part in equality.
        /// </summary>
        public Patch(string bulletinId, string kb, bool isCustom, bool isServicePack)
        {
            Argument.NotNullOrEmpty(bulletinId, "bulletinId");
            Argument.NotNullOrEmpty(kb, "kb");

            _accessor = new PatchesAccessor
                {
                    PatchID = -1,
                    PatchIsCustom = isCustom,
                    PatchBulletinID = bulletinId,
                    PatchQNumbers = kb,
                    PatchLevel = isServicePack
                };
        }

        internal Patch(PatchesAccessor accessor)
        {
            _accessor = accessor;
        }

        public string BulletinId
        {
            get { return _accessor.PatchBulletinID; }
        }

        public string IavaId
        {
            get { return _accessor.IavaId; }
        }

        public int Id
        {
            get { return _accessor.PatchID; }
        }

        public bool IsCustom
        {
            get { return _accessor.PatchIsCustom; }
        }

        public bool IsServicePack
        {
            get { return _accessor.PatchLevel; }
        }

        public string KB
        {
            get { return _accessor.PatchQNumbers; }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Patch);
        }

        /// <summary>
        /// Uses the same three fields as Equals, so equal patches hash alike. The string hashes
        /// call the ordinal ignore-case comparer, which throws on a null KB or bulletin id.
        /// </summary>
        public override int GetHashCode()
        {
            return _accessor.PatchLevel.GetHashCode()
                   ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.PatchQNumbers)
                   ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.PatchBulletinID);
        }

        public bool Equals(Patch other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // For example, a patch with bulletin "ms10-001" and the same KB and flag equals one
            // with "MS10-001".
            return _accessor.PatchLevel == other._accessor.PatchLevel
                   && string.Equals(
                        _accessor.PatchQNumbers,
                        other._accessor.PatchQNumbers,
                        StringComparison.OrdinalIgnoreCase)
                   && string.Equals(
                        _accessor.PatchBulletinID,
                        other._accessor.PatchBulletinID,
                        StringComparison.OrdinalIgnoreCase);
        }

        internal static Patch[] Bind(IList<PatchesAccessor> patchAccessors)
        {
            return patchAccessors.Select(Bind).ToArray();
        }

        /// <summary>
        /// An empty collection returns before any database work.
        /// </summary>
        internal static async Task BulkMergeAsync(
            Connection connection,
            ICollection<Patch> patches,
            CancellationToken cancellationToken)
        {
            if (patches.Count == 0)
            {
                return;
            }

            // Keyed by patch equality, so two patches in the collection that share flag, KB and
            // bulletin (ignoring case) make ToDictionary throw.
            var accessorMap = patches.ToDictionary(patch => patch, patch => patch._accessor);

            var manager = new PatchesPersistManager(connection);
            var accessors = await manager.BulkInsertAndSelectAsync(accessorMap.Values, cancellationToken)
                .ConfigureAwait(false);

            foreach (var accessor in accessors)
            {
                // Bind(accessor) builds a new Patch that equals the caller's one, which finds the
                // caller's entry in the map.
                accessorMap[Bind(accessor)]._data.PatchID = accessor.PatchID;
            }
        }

        private static Patch Bind(PatchesAccessor accessor)
        {
            return new Patch(accessor);
        }
    }
}
