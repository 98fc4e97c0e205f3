/*
 * Wraps a patch scan template as a summary item, passing its summary, Uid-based template image, Id
 * and Name to the base.
 */
namespace MELRERO.Protect.Forms
{
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Scans;

    internal sealed class PatchScanTemplateSummaryItem : SummaryItem
    {
        internal PatchScanTemplateSummaryItem(PatchScanTemplateItem item)
            : base(item.Summary, NamedItem.PatchScanTemplate.ToTemplateImage(item.Uid), item.Id, item.Name)
        {
        }
    }
}
