// Stand-in for the DevExpress library (DevExpress.Utils.Drawing.GraphicsCache), written from the callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
    /// <summary>A Graphics with cached brushes, pens and fonts.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> _brushes = new Dictionary<Color, SolidBrush>();
        private readonly Dictionary<Color, Pen> _pens = new Dictionary<Color, Pen>();
        private readonly Dictionary<Tuple<Font, FontStyle>, Font> _fonts = new Dictionary<Tuple<Font, FontStyle>, Font>();

        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }

        public Graphics Graphics { get; set; }

        public SolidBrush GetSolidBrush(Color color)
        {
            if (!_brushes.TryGetValue(color, out var b)) _brushes[color] = b = new SolidBrush(color);
            return b;
        }
        public Pen GetPen(Color color)
        {
            if (!_pens.TryGetValue(color, out var p)) _pens[color] = p = new Pen(color);
            return p;
        }
        /// <summary>
        /// This overload builds a new Pen on every call and keeps it out of the cache, so Dispose
        /// never releases it. DevExpress returns a pen cached for that color and width.
        /// </summary>
        public Pen GetPen(Color color, int width) { return new Pen(color, width); }
        public Font GetFont(Font font, FontStyle style)
        {
            if (font.Style == style) return font;
            var key = Tuple.Create(font, style);
            if (!_fonts.TryGetValue(key, out var f)) _fonts[key] = f = new Font(font, style);
            return f;
        }

        public void FillRectangle(Brush brush, Rectangle r) { Graphics.FillRectangle(brush, r); }
        public void FillRectangle(Brush brush, RectangleF r) { Graphics.FillRectangle(brush, r); }
        public void FillRectangle(Color color, Rectangle r) { Graphics.FillRectangle(GetSolidBrush(color), r); }
        public void FillRectangle(Brush brush, int x, int y, int width, int height) { Graphics.FillRectangle(brush, x, y, width, height); }
        public void DrawRectangle(Pen pen, Rectangle r) { Graphics.DrawRectangle(pen, r); }
        public void DrawRectangle(Rectangle r, Color color) { Graphics.DrawRectangle(GetPen(color), r); }
        public void DrawLine(Pen pen, Point a, Point b) { Graphics.DrawLine(pen, a, b); }
        public void DrawImage(Image image, Rectangle r) { if (image != null) Graphics.DrawImage(image, r); }
        public void DrawImage(Image image, Point p) { if (image != null) Graphics.DrawImage(image, p); }
        public void DrawImage(Image image, int x, int y) { if (image != null) Graphics.DrawImage(image, x, y); }
        public void DrawImageUnscaled(Image image, Point p) { if (image != null) Graphics.DrawImageUnscaled(image, p); }
        public void DrawString(string text, Font font, Brush brush, Rectangle r) { Graphics.DrawString(text ?? string.Empty, font, brush, r); }
        public void DrawString(string text, Font font, Brush brush, Rectangle r, StringFormat format) { Graphics.DrawString(text ?? string.Empty, font, brush, r, format); }
        public void DrawString(string text, Font font, Brush brush, RectangleF r, StringFormat format) { Graphics.DrawString(text ?? string.Empty, font, brush, r, format); }
        public void DrawString(string text, Font font, Brush brush, Point p) { Graphics.DrawString(text ?? string.Empty, font, brush, p); }
        public void DrawString(string text, Font font, Brush brush, PointF p) { Graphics.DrawString(text ?? string.Empty, font, brush, p); }
        public void DrawString(string text, Font font, Brush brush, Point p, StringFormat format) { Graphics.DrawString(text ?? string.Empty, font, brush, p, format); }
        public void DrawString(string text, Font font, Color color, Rectangle r, StringFormat format) { Graphics.DrawString(text ?? string.Empty, font, GetSolidBrush(color), r, format); }
        public void DrawString(string text, Font font, Color color, RectangleF r, StringFormat format) { Graphics.DrawString(text ?? string.Empty, font, GetSolidBrush(color), r, format); }
        public void DrawText(string text, Font font, Color color, Rectangle r) { Graphics.DrawString(text ?? string.Empty, font, GetSolidBrush(color), r); }
        public void DrawText(string text, Font font, Color color, Rectangle r, StringFormat format) { Graphics.DrawString(text ?? string.Empty, font, GetSolidBrush(color), r, format); }
        public void DrawSvgImage(Svg.SvgImage image, Point location, Design.ISvgPaletteProvider palette)
        {
            var img = image?.Render(palette, 1.0);
            if (img != null) Graphics.DrawImage(img, location);
        }
        public void DrawSvgImage(Svg.SvgImage image, Rectangle bounds, Design.ISvgPaletteProvider palette)
        {
            var img = image?.Render(palette, 1.0);
            if (img != null) Graphics.DrawImage(img, bounds);
        }
        public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth)
        {
            return Graphics.MeasureString(text ?? string.Empty, font, maxWidth, format);
        }
        public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth, int maxHeight)
        {
            return Graphics.MeasureString(text ?? string.Empty, font, new SizeF(maxWidth, maxHeight), format);
        }
        public SizeF CalcTextSize(string text, Font font) { return Graphics.MeasureString(text ?? string.Empty, font); }

        public void Dispose()
        {
            foreach (var b in _brushes.Values) b.Dispose();
            foreach (var p in _pens.Values) p.Dispose();
            foreach (var f in _fonts.Values) f.Dispose();
            _brushes.Clear(); _pens.Clear(); _fonts.Clear();
        }
    }
}
