using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    ///     Provides a collection of methods for painting custom group rows in a <see cref="GridView" />.
    /// </summary>
    public static class STGridGroupRowPainter
    {
        /// <summary>
        /// Resolved once per process. It is used when the active skin has no plus/minus image, so
        /// the button still draws.
        /// </summary>
        private static readonly SkinElement _fallbackPlusMinus = GridSkins.GetSkin(
                new SkinProvider("Office 2010 Silver")
            )
            [GridSkins.SkinPlusMinus];

        /// <summary>
        ///     Handles the <see cref="GridView.CustomDrawRowObject" /> event and paints the group row with its expand
        ///     button, an optional image and its text.
        /// </summary>
        /// <param name="e">
        ///     The <see cref="RowObjectCustomDrawEventArgs" /> instance containing the event data.
        /// </param>
        /// <param name="view">
        ///     The <see cref="GridView" /> being drawn.
        /// </param>
        /// <param name="image">
        ///     Provide an image to draw next to the group expanded/collapsed indicator.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when <paramref name="e" /> is <see langword="null" /> or
        ///     <paramref name="view" /> is <see langword="null" />.
        /// </exception>
        public static void CustomDrawSubjectColumnGroupRow(
            RowObjectCustomDrawEventArgs e, GridView view,
            SvgImage image)
        {
            Argument.NotNull(e, "e");
            Argument.NotNull(view, "view");

            // The event exposes Info as a general type, and group rows carry GridGroupRowInfo. The
            // cast through object throws if this handler is attached to rows of another kind.
            var info = (GridGroupRowInfo) (object) e.Info;
            // Draws the optional image to the right of the expand button and returns where the
            // text should start.
            Point GetDrawPoint(ObjectState state)
            {
                var buttonBounds = info.ButtonBounds;
                var xy = new Point(buttonBounds.Right, buttonBounds.Y);

                const int paddingBetweenTextAndImage = 2;

                if (image is null)
                {
                    return xy;
                }

                // The width and height are passed swapped. Only a square button keeps the image's
                // proportions.
                info.Cache.DrawSvgImage(
                    image,
                    new Rectangle(new Point(buttonBounds.Right, buttonBounds.Top),
                        new Size(buttonBounds.Height, buttonBounds.Width)),
                    SvgPaletteHelper.GetSvgPalette(DevExpress.LookAndFeel.UserLookAndFeel.Default,
                        state));
                // Text is shifted by one button width plus the padding, e.g. button X 10, width 16
                // gives text at X 28.
                return new Point(xy.X + buttonBounds.Width + paddingBetweenTextAndImage, xy.Y);
            }

            // The background is filled only for selected rows. Unselected rows keep whatever was
            // drawn beneath them.
            if (view.IsRowSelected(e.RowHandle))
            {
                info.Cache.FillRectangle(e.Cache.GetSolidBrush(e.Appearance.BackColor),
                    info.DataBounds);
            }

            DrawExpandButton(e, info, view);
            DevExpressExtensions.DrawText(info,
                view.IsRowSelected(e.RowHandle)
                    ? GetDrawPoint(ObjectState.Selected)
                    : GetDrawPoint(ObjectState.Normal)
            );

            // Suppresses the grid's default group-row painting, which would otherwise draw over
            // this drawing.
            e.Handled = true;
        }

        private static void DrawExpandButton(RowObjectCustomDrawEventArgs e, GridGroupRowInfo info,
            GridView view)
        {
            Image expandButtonImage = GetExpandButtonImage(e, view);

            // A missing image leaves the button area blank rather than throwing.
            if (expandButtonImage is null)
            {
                return;
            }

            info.Cache.DrawImage(expandButtonImage, info.ButtonBounds);
        }

        private static Image GetExpandButtonImage(RowObjectCustomDrawEventArgs e, GridView view)
        {
            SkinElement plusMinusElement =
                GridSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default)[
                    GridSkins.SkinPlusMinus];

            if (!plusMinusElement.HasImage)
            {
                plusMinusElement = _fallbackPlusMinus;
            }

            // Index order within the skin element's image list: the first image is collapsed
            // (plus) and the second is expanded (minus).
            const int plus = 0;
            const int minus = 1;
            bool rowExpanded = view.GetRowExpanded(e.RowHandle);
            return plusMinusElement.Image.GetImages().Images[rowExpanded ? minus : plus];
        }
    }
}
