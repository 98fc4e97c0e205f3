using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace AM.Utilities
{
    /// <summary>
    /// Shows or hides a layout item (an item, group or label of a layout control) from a flag,
    /// as the dialogs do for features that may be switched off.
    /// </summary>
    public static class LayoutItemExtensions
    {
        /// <summary>
        /// Never removes the item from the layout, so the items around it close the gap.
        /// </summary>
        public static void SetVisibility(this BaseLayoutItem item, bool visible)
        {
            item.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
    }
}
