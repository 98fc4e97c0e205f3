/*
 * Wraps a patch deployment template as a summary item, with its Uid-based template image and
 * either its own Name or a given display name.
 */
namespace MELRERO.Protect.Forms
{
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Deploy;

    internal sealed class PatchDeploymentTemplateSummaryItem : SummaryItem
    {
        internal PatchDeploymentTemplateSummaryItem(PatchDeploymentTemplateItem item)
            : base(
                item.Summary, 
                NamedItem.PatchDeploymentTemplate.ToTemplateImage(item.Uid), 
                item.Id, 
                item.Name)
        {
        }

        /// <summary>
        /// As above, but the caller's text replaces item.Name as the display name.
        /// </summary>
        internal PatchDeploymentTemplateSummaryItem(PatchDeploymentTemplateItem item, string displayNameOverride)
            : base(
                item.Summary,
                NamedItem.PatchDeploymentTemplate.ToTemplateImage(item.Uid),
                item.Id,
                displayNameOverride)
        {
        }
    }
}
