/*
 * Extension helpers that select a summary item in a combo box by its id, and that wrap deployment
 * and scan template items into arrays of summary items for display.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal static class SummaryExtensions
    {
        /// <summary>
        /// Scans items in order, casting each one to SummaryItem, and selects the first whose
        /// SummaryId matches; if none matches, the current selection is left unchanged.
        /// </summary>
        internal static void SelectSummaryItem(this STComboBox comboBox, int summaryItemId)
        {
            int itemCount = comboBox.ItemCount;
            for (int ii = 0; ii < itemCount; ii++)
            {
                SummaryItem item = (SummaryItem) comboBox.Items[ii];
                if (item.SummaryId == summaryItemId)
                {
                    comboBox.SelectedIndex = ii;
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        internal static PatchDeploymentTemplateSummaryItem[] ToDeployTemplateSummaryItems(
            this IEnumerable<PatchDeploymentTemplateItem> summaries)
        {
            // ToArray enumerates the source once and builds every wrapper straight away, rather
            // than returning a deferred query.
            return summaries
                .Select(summary => new PatchDeploymentTemplateSummaryItem(summary))
                .ToArray();
        }

        internal static PatchScanTemplateSummaryItem[] ToPatchTemplateSummaryItems(
            this IEnumerable<PatchScanTemplateItem> summaries)
        {
            return summaries
                .Select(summary => new PatchScanTemplateSummaryItem(summary))
                .ToArray();
        }
    }
}
