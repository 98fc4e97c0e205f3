/*
 * Gets the operation summary behind the grid's first selected entity, or null when none is
 * selected, by finding that entity among the selected EventSummaryItem rows.
 */
using System;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Data.Protect.Scans;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    /// <summary>
    /// Provides a place to manage operation summary information.
    /// </summary>
    public sealed class EventSummaryItemGrid : EventDisplayItemGrid
    {
        internal EventSummary GetFocusedSummary()
        {
            var focusedItemInfo = GetSelectedEntities<Guid, EventSummaryItem>(false).FirstOrDefault();
            return focusedItemInfo?.Summary;
        }
    }
}
