/*
 * Wraps a patch group summary for display. It rejects a null summary at construction and exposes
 * the summary's id, path, name and creator read-only, along with the summary itself.
 */
namespace MELRERO.UI.Controllers.Patches
{
    using MELRERO.Data.Protect;
    using BusinessObjects;
    using Core;
    using Data.Protect.Patches;

    public sealed class PatchGroupItem : UniqueObject, IUserEntity
    {
        private readonly PatchGroupSummary _patchGroupSummary;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchGroupItem"/> class.
        /// </summary>
        /// <param name="patchGroupSummary">Patch group summary to wrap</param>
        public PatchGroupItem(PatchGroupSummary patchGroupSummary)
        {
            Argument.NotNull(patchGroupSummary, nameof(patchGroupSummary));

            _patchGroupSummary = patchGroupSummary;
        }

        /// <summary>
        /// Each property reads the wrapped summary on every call, so the values follow that object
        /// instead of being copied at construction.
        /// </summary>
        public int Id => _patchGroupSummary.Id;

        public string Path => _patchGroupSummary.Path;

        public PatchGroupSummary Summary => _patchGroupSummary;

        public string Name => _patchGroupSummary.Name;

        public string Creator => _patchGroupSummary.Creator;
    }
}
