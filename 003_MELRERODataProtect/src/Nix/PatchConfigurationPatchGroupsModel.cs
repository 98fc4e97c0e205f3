/*
 * Holds a set of patch group ids and a dirty flag. Bind starts it clean, and duplicate ids
 * collapse into one. Each mutation marks it dirty, even when the set does not change. The owner
 * calls ClearDirtyBit after persisting the ids.
 */
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Data.Protect.Nix {
    internal sealed class PatchConfigurationPatchGroupsModel {
        private readonly HashSet<int> _whitelistPatchGroupIds;
        private bool _dirty;

        private PatchConfigurationPatchGroupsModel(IReadOnlyCollection<int> patchGroupIds) {
            _whitelistPatchGroupIds = patchGroupIds.ToHashSet();
            _dirty = false;
        }

        internal bool IsDirty => _dirty;

        /// <summary>
        /// Returns a new array on each read, so callers cannot change the set.
        /// </summary>
        internal IReadOnlyCollection<int> PatchGroupIds => _whitelistPatchGroupIds.ToArray();

        internal void Add(int nixPatchGroupId) {
            _dirty = true;
            _whitelistPatchGroupIds.Add(nixPatchGroupId);
        }

        internal static PatchConfigurationPatchGroupsModel Bind(IReadOnlyCollection<int> patchGroupIds) =>
            new(patchGroupIds);

        internal void Clear() {
            _dirty = true;
            _whitelistPatchGroupIds.Clear();
        }

        internal void ClearDirtyBit() => _dirty = false;

        /// <summary>
        /// Removing an absent id still marks the model dirty.
        /// </summary>
        internal void Remove(int nixPatchGroupId) {
            _dirty = true;
            _whitelistPatchGroupIds.Remove(nixPatchGroupId);
        }
    }
}
