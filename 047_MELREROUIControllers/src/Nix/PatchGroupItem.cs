/*
 * Read-only wrapper that exposes a PatchGroup's id, path, name and creator to lists of user
 * entities, along with the group itself. Every property reads the wrapped group directly, so
 * changes to that group show through. Creator comes from CreatedBy.
 */
#nullable enable

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Nix;

namespace MELRERO.UI.Controllers.Nix
{
    /// <summary>A patch group item.</summary>
    public sealed class PatchGroupItem : UniqueObject, IUserEntity
    {
        private readonly PatchGroup _patchGroup;

        public PatchGroupItem(PatchGroup patchGroup)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));
            _patchGroup = patchGroup;
        }

        public int Id => _patchGroup.Id;

        public PatchGroup PatchGroup => _patchGroup;

        public string Path => _patchGroup.Path;

        public string Name => _patchGroup.Name;

        public string Creator => _patchGroup.CreatedBy;
    }
}
