/*
 * List entry built from a PatchGroupItem's summary and UniqueId, or a text-only entry whose value
 * is itself.
 */
using MELRERO.UI.Controllers.Patches;

namespace MELRERO.Protect.Forms.PatchGroups
{
    internal sealed class PatchGroupSummaryItem : PatchGroupSummaryItemBase
    {
        /// <summary>
        /// A null item passes null for both arguments.
        /// </summary>
        internal PatchGroupSummaryItem(PatchGroupItem item) : base(item?.Summary, item?.Summary.UniqueId)
        {
        }

        internal PatchGroupSummaryItem(string displayName)
        {
            Text = displayName;
            Value = this;
        }
    }
}
