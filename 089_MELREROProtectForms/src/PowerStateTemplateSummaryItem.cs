/*
 * Wraps a power state template as a summary item; unlike the other summary items, it takes the Id
 * from item.Summary.
 */
namespace MELRERO.Protect.Forms
{
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Power;

    internal sealed class PowerStateTemplateSummaryItem : SummaryItem
    {
        internal PowerStateTemplateSummaryItem(PowerStateTemplateItem item)
            : base(item.Summary, NamedItem.PowerStateTemplate.ToTemplateImage(item.Uid), item.Summary.Id, item.Name)
        {
        }
    }
}
