using System;
using DevExpress.XtraGrid.Columns;

namespace AMConsole.Helper_Classes
{
    /// <summary>
    /// A simple helper class to neaten up the Best Fit of grid columns
    /// </summary>
    static public class ColumnBestFitHelper
    {
        /// <summary>
        /// Does a "best fit" on the given grid column, and then adjusts width to create a bit of a margin. This prevents "..." appearing in the column too often.
        /// </summary>
        static public void AdjustBestFit(GridColumn column)
        {
            column.BestFit();
            int fit = column.GetBestWidth();
            // Adds the gap between a fifth and a sixth of the best width as margin, e.g. a fit of
            // 120 gives 24 − 20 = 4 pixels. Integer division means widths under 6 add nothing.
            int fifth = fit / 5;
            column.Width += Math.Abs((fit / 6) - fifth);
        }
    }
}
