/*
 * Wraps a PatchGroup as a list entry keyed by its UniqueId, or builds a text-only entry that is
 * its own value. Code outside the class can reach the private constructors only through the two
 * Create methods, which pass their argument to Argument.NotNull first.
 */
using DevExpress.XtraEditors.Controls;
using MELRERO.Core;
using MELRERO.Data.Protect.Nix;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed class NixPatchGroupSummaryItem : PatchGroupSummaryItemBase
    {
        private readonly PatchGroup _nixPatchGroup;

        private NixPatchGroupSummaryItem(PatchGroup patchGroup) : base(patchGroup, patchGroup.UniqueId)
        {
            _nixPatchGroup = patchGroup;
        }

        /// <summary>
        /// Text-only entries never set the field, so their PatchGroup property returns null.
        /// </summary>
        private NixPatchGroupSummaryItem(string displayName)
        {
            Text = displayName;
            Value = this;
        }

        internal PatchGroup PatchGroup
        {
            get { return _nixPatchGroup; }
        }

        public static NixPatchGroupSummaryItem Create(PatchGroup patchGroup)
        {
            Argument.NotNull(patchGroup, nameof(patchGroup));

            return new NixPatchGroupSummaryItem(patchGroup);
        }

        public static NixPatchGroupSummaryItem Create(string displayName)
        {
            Argument.NotNull(displayName, nameof(displayName));

            return new NixPatchGroupSummaryItem(displayName);
        }
    }
}
