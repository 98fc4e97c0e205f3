/*
 * Custom-draws a grid cell that shows a main text followed by a row of boxed option labels taken
 * from an Infolink tree. PaintCell first calls SizeDownToFit, which makes the labels more compact
 * step by step and records each drawn option's X and Width. It then paints the background and the
 * text, and finally draws each option box at its recorded position. Brushes and a pen are built
 * once from the view's skin and released in DisposeManaged.
 */
using System;
using System.Drawing;
using System.Linq;
using AMConsole.Helper_Classes;
using DevExpress.Skins;
using DevExpress.XtraGrid.Views.Base;

namespace AMConsole.Utilities
{
    internal class GridCellPainter : DisposableObject
    {
        #region Public Constructors

        public GridCellPainter(BaseView baseView)
        {
            _baseView = baseView;
            InitDrawTools();
        }
        #endregion

        #region Public Methods

        public void PaintCell(RowCellCustomDrawEventArgs e, string text, Infolink option, bool ruleItemEnabled)
        {
            // Marks the event handled so the grid skips its default drawing of this cell.
            e.Handled = true;
            // The clip is narrowed to the cell here and again for each option below; the original
            // is restored in finally even if drawing throws.
            RectangleF oldClip = e.Cache.Graphics.ClipBounds;
            try
            {
                e.Cache.Graphics.IntersectClip(e.Bounds);
                // Also sets each option's DrawData position, which the option loop below reads; a
                // result of 0 leaves the text the full cell width.
                int dataWidth = SizeDownToFit(e, text, option);

                int boxHeight = e.Bounds.Height - 1;
                int boxBottom = e.Bounds.Bottom - 1;
                int boxTop = e.Bounds.Top;

                RectangleF bounds = new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                e.Cache.FillRectangle(e.Appearance.GetBackBrush(e.Cache), bounds);

                bool selected = Array.Exists<int>(e.Column.View.GetSelectedRows(), h => h == e.RowHandle);

                if (text != null)
                {
                    using (StringFormat contentsFormat = new StringFormat(e.Appearance.GetStringFormat()))
                    {
                        contentsFormat.FormatFlags = StringFormatFlags.NoWrap;
                        contentsFormat.Trimming = StringTrimming.EllipsisCharacter;
                        if (dataWidth > 0)
                        {
                            // The options still overflow, so the text area loses their width plus
                            // a 2-pixel gap, and ellipsis trimming shortens the text instead of
                            // letting it run under the boxes.
                            bounds.Width -= dataWidth + 2;
                        }
                        SolidBrush brush = selected ? mainItemSelectedTextBrush : mainItemTextBrush;
                        if (! ruleItemEnabled)
                        {
                            brush = mainItemGrayBrush;
                        }
                        e.Cache.DrawString(
                            text,
                            e.Appearance.Font,
                            brush,
                            Rectangle.Round(bounds),
                            contentsFormat);
                    }
                }
                // With the feature off only the text is drawn, although SizeDownToFit has already
                // computed the option positions.
                if (AM.Utilities.FeatureVisibility.ItemMetadataEnabled)
                {
                    foreach (Infolink o in option.GetOptionsToDraw())
                    {
                        if (!o.ForToolTipOnly)
                        {
                            if (o.DrawData.UnderMouse)
                            {
                                // A hovered box is filled with the highlight-text colour and its
                                // text uses the highlight colour, which inverts the normal box
                                // colours.
                                e.Cache.FillRectangle(underMouseBrush, o.DrawData.X, boxTop, o.DrawData.Width, boxHeight);
                                e.Cache.DrawRectangle(borderHighlightPen, new Rectangle(o.DrawData.X, boxTop, o.DrawData.Width, boxBottom - boxTop));
                            }
                            else
                            {
                                // Boxes that are not hovered start one pixel lower, and on a
                                // selected row they take the row background instead of the
                                // highlight fill.
                                e.Cache.FillRectangle(selected ? e.Appearance.GetBackBrush(e.Cache) : boxBrush, o.DrawData.X, boxTop + 1,
                                    o.DrawData.Width, boxHeight - 1);
                                e.Cache.DrawRectangle(borderHighlightPen, new Rectangle(o.DrawData.X, boxTop, o.DrawData.Width, boxBottom - boxTop));
                            }
                            Rectangle textRect = new Rectangle(o.DrawData.X + 2, boxTop, o.DrawData.Width - 2, boxHeight);
                            SolidBrush brush = ruleItemEnabled ? optionTextBrush : mainItemGrayBrush;

                            if (o.DrawData.UnderMouse) brush = underMouseTextBrush;
                            // Clips the label to its own box, inset 2 pixels on the left, so a
                            // long label cannot spill into its neighbours.
                            e.Cache.Graphics.IntersectClip(textRect);
                            e.Cache.DrawString(
                                o.ToString(),
                                e.Appearance.Font,
                                brush,
                                textRect,
                                e.Appearance.GetStringFormat());
                            // Intersection can only shrink a clip, so the original clip is
                            // restored and the cell bounds reapplied before the next option.
                            e.Cache.Graphics.SetClip(oldClip);
                            e.Cache.Graphics.IntersectClip(e.Bounds);
                        }
                    }
                }
            }
            finally
            {
                e.Cache.Graphics.SetClip(oldClip);
            }
        }

        #endregion

        #region Protected internal Methods

        protected override void DisposeManaged()
        {
            try
            {
                DisposeDrawTools();
            }
            finally
            {
                base.DisposeManaged();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Lays out the options that are not tooltip-only in a row and returns the total width they
        /// use. When there is text they are packed right to left from Right-1; otherwise they run
        /// left to right from Left. Each one gets a 3-pixel gap in front and a width of the ceiling
        /// of its text width plus 5. Example: Right 200 and one label 30.2 wide give offset 196,
        /// width 36, X 160 and a result of 40.
        /// </summary>
        private static int CalculateDimensions(RowCellCustomDrawEventArgs e, bool doRightAlign, System.Collections.Generic.IEnumerable<Infolink> options)
        {
            int offset = doRightAlign ? e.Bounds.Right - 1 : e.Bounds.Left;
            foreach (Infolink o in options)
            {
                if (!o.ForToolTipOnly)
                {
                    offset += doRightAlign ? -3 : 3;
                    SizeF size = e.Cache.CalcTextSize(
                        o.ToString(),
                        e.Appearance.Font,
                        e.Appearance.GetStringFormat(),
                        e.Bounds.Width);
                    o.DrawData.Width = (int) Math.Ceiling(size.Width) + 5;
                    if (doRightAlign)
                    {
                        offset -= o.DrawData.Width;
                        o.DrawData.X = offset;
                    }
                    else
                    {
                        o.DrawData.X = offset;
                        offset += o.DrawData.Width;
                    }
                }
            }
            return doRightAlign ? e.Bounds.Right - offset : offset - e.Bounds.Left;
        }

        private static int TestOptionsWidth(RowCellCustomDrawEventArgs e, string text, System.Collections.Generic.IEnumerable<Infolink> options)
        {
            // Options sit at the right edge only when there is main text to their left.
            bool doRightAlign = text != null;
            int dataWidth = CalculateDimensions(e, doRightAlign, options);
            int textWidth = 0;
            if (text != null)
            {
                textWidth = (int) e.Cache.Graphics.MeasureString(text, e.Appearance.Font).Width;
            }
            // Returns 0 when text and options fit together: 40 + 100 in a 150-wide cell fits,
            // while 40 + 110 does not because the test is strictly less-than, so it returns 40.
            if ((dataWidth + textWidth) < e.Bounds.Width)
            {
                return 0;
            }
            return dataWidth;
        }

        /// <summary>
        /// Tries more and more compact layouts and stops at the first one that fits, returning 0;
        /// if none fits it returns the width of the most compact attempt. The stages are: default
        /// draw data, then values dropped from every label, then direct children drawn as single
        /// labels, then the root as one label. Each stage changes DrawData flags, so the next call
        /// to GetOptionsToDraw yields a different set.
        /// </summary>
        private static int SizeDownToFit(RowCellCustomDrawEventArgs e, string text, Infolink option)
        {
            int dataWidth;
            foreach (Infolink o in option.GetAll())
            {
                // Clears the positions and abbreviation left by the last paint; groups go back to
                // drawing their children, and hover state is kept.
                o.ResetDrawData();
            }
            if (! option.GetOptionsToDraw().Any())
            {
                return 0;
            }
            dataWidth = TestOptionsWidth(e, text, option.GetOptionsToDraw());
            if (dataWidth == 0)
            {
                return 0;
            }
            foreach (Infolink i in option.GetAll())
            {
                // Level 3 makes ToString return the name alone, dropping every value.
                i.DrawData.AbbreviateValueLevel = 3;
            }
            dataWidth = TestOptionsWidth(e, text, option.GetOptionsToDraw());
            if (dataWidth == 0)
            {
                return 0;
            }
            if (option.Children != null)
            {
                // Direct children that are groups now draw as one label each, which hides their
                // descendants.
                option.Children.ForEach(o => o.DrawData.DrawChildrenInsteadOfThis = false);
            }
            dataWidth = TestOptionsWidth(e, text, option.GetOptionsToDraw());
            if (dataWidth == 0)
            {
                return 0;
            }
            // As a last resort the whole tree collapses to the root's own label.
            option.DrawData.DrawChildrenInsteadOfThis = false;
            dataWidth = TestOptionsWidth(e, text, option.GetOptionsToDraw());
            if (dataWidth == 0)
            {
                return 0;
            }
            return dataWidth;
        }

        private void DisposeDrawTools()
        {
            mainItemTextBrush.Dispose();
            mainItemGrayBrush.Dispose();
            mainItemSelectedTextBrush.Dispose();
            boxBrush.Dispose();
            borderHighlightBrush.Dispose();
            optionTextBrush.Dispose();
            underMouseTextBrush.Dispose();
            underMouseBrush.Dispose();
            borderHighlightPen.Dispose();
        }

        private void InitDrawTools()
        {
            // Colours come from the skin of the view passed to the constructor; gray text uses the
            // skin's disabled-text colour rather than a translated system colour.
            Skin skin = CommonSkins.GetSkin(_baseView);
            mainItemTextBrush = new SolidBrush(skin.TranslateColor(SystemColors.WindowText));
            mainItemSelectedTextBrush = new SolidBrush(skin.TranslateColor(SystemColors.HighlightText));
            mainItemGrayBrush = new SolidBrush(skin.Colors[CommonColors.DisabledText]);
            boxBrush = new SolidBrush(skin.TranslateColor(SystemColors.Highlight));
            optionTextBrush = new SolidBrush(skin.TranslateColor(SystemColors.HighlightText));
            underMouseBrush = new SolidBrush(skin.TranslateColor(SystemColors.HighlightText));
            underMouseTextBrush = new SolidBrush(skin.TranslateColor(SystemColors.Highlight));
            borderHighlightBrush = new SolidBrush(skin.TranslateColor(SystemColors.HighlightText));
            borderHighlightPen = new Pen(borderHighlightBrush);
        }
        #endregion

        #region Member Attributes

        private readonly BaseView _baseView;
        private SolidBrush mainItemTextBrush;
        private SolidBrush mainItemGrayBrush;
        private SolidBrush mainItemSelectedTextBrush;
        private SolidBrush borderHighlightBrush;
        private Pen borderHighlightPen;
        private SolidBrush boxBrush;
        private SolidBrush optionTextBrush;
        private SolidBrush underMouseBrush;
        private SolidBrush underMouseTextBrush;
        #endregion
    }
}
