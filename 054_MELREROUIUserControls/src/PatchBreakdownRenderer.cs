using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Represents a special renderer that displays specific patch states in pie pieces.
    /// </summary>
    public static class PatchBreakdownRenderer
    {
        /// <summary>
        /// Draws a patch breakdown if any items are listed.
        /// </summary>
        /// <param name="e">The grid row cell paint event arguments.</param>
        /// <param name="items">The patch segment counts.</param>
        public static void Draw(RowCellCustomDrawEventArgs e, CellSegment[] items) {
            Argument.NotNull(e, nameof(e));
            Argument.NotNull(items, nameof(items));

            Rectangle rectangle = e.Bounds;
            int totalWidth = e.Bounds.Width;
            int height = rectangle.Height;
            int top = rectangle.Top;
            int left = rectangle.Left;

            // draw non-TEXT rectangles first
            foreach (CellSegment item in items.Where(i => string.IsNullOrEmpty(i.Text))) {
                // Each width is rounded separately, so the bars may miss or pass the cell edge by
                // a pixel or so; percents summing above 1 draw past the cell.
                int width = Convert.ToInt32(totalWidth * item.Percent);

                if (width > 0) {
                    var pieceRect = new Rectangle(left, top, width, height);

                    e.Cache.FillRectangle(e.Cache.GetSolidBrush(item.Color), pieceRect);
                }

                // A zero-width segment still advances by zero, so it has no effect on later
                // segments.
                left += width;
            }

            left = rectangle.Left;

            // now draw TEXT rectangles
            foreach (CellSegment item in items.Where(i => !string.IsNullOrEmpty(i.Text))) {
                int width = Convert.ToInt32(totalWidth * item.Percent);

                if (width > 0) {
                    var pieceRect = new Rectangle(left, top, width, height);

                    e.Cache.DrawText(item.Text, e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold), item.Color, pieceRect, item.StringFormat);
                }

                left += width;
            }

            // Marking the event handled suppresses the grid's default cell text and background.
            e.Handled = true;
        }
    }
}
