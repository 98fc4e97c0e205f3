/*
 * Common base for both kinds of entry, so the selection list and its validation handle them alike.
 */
using MELRERO.Data.Protect;

namespace MELRERO.Protect.Forms.PatchGroups
{
    public class PatchGroupSummaryItemBase : SummaryItem
    {
        internal PatchGroupSummaryItemBase(ISummary item, int? summaryId) : base(item, summaryId)
        {
        }

        internal PatchGroupSummaryItemBase()
        {  
        }
    }
}
