/*
 * Wraps an asset scan template as a summary item, passing its summary, Uid-based template image,
 * Id and Name to the base.
 */
namespace MELRERO.Protect.Forms
{
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Scans;

    internal sealed class AssetScanSummaryItem : SummaryItem
    {
        internal AssetScanSummaryItem(AssetScanTemplateItem item)
            : base(item.Summary, NamedItem.AssetScanTemplate.ToTemplateImage(item.Uid), item.Id, item.Name)
        {
        }
    }
}
