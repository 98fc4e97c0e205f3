// Stand-in for GrapeCity.ActiveReports (GrapeCity.ActiveReports.Document and .Document.Section),
// which no package registry serves: the document a report run leaves, a list of pages each holding
// the text and lines printed on it, placed in inches from the page's top left.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.Document.Section
{
    public enum PageOrientation
    {
        Default,
        Portrait,
        Landscape
    }

    /// <summary>Stand-in: a text printed on a page at (X, Y) inches.</summary>
    public sealed class PageText
    {
        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float FontSize { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Stand-in: a line printed on a page, in inches.</summary>
    public sealed class PageLine
    {
        public float X1 { get; set; }

        public float Y1 { get; set; }

        public float X2 { get; set; }

        public float Y2 { get; set; }

        public float Weight { get; set; }

        public Color Color { get; set; }
    }

    /// <summary>Stand-in: one printed page.</summary>
    public class Page
    {
        private readonly List<PageText> _texts = new List<PageText>();
        private readonly List<PageLine> _lines = new List<PageLine>();

        public Page()
            : this(8.5f, 11f)
        {
        }

        public Page(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        public int PageNumber { get; internal set; }

        public IList<PageText> Texts
        {
            get { return _texts; }
        }

        public IList<PageLine> Lines
        {
            get { return _lines; }
        }

        /// <summary>Prints text with its top left at (x, y) inches.</summary>
        public void DrawText(string text, float x, float y, float width, float fontSize)
        {
            _texts.Add(new PageText { Text = text, X = x, Y = y, Width = width, FontSize = fontSize });
        }

        /// <summary>The size in inches that text takes in one line in that font.</summary>
        public SizeF MeasureText(string text, Font font)
        {
            text = text ?? string.Empty;
            try
            {
                using (var bitmap = new Bitmap(1, 1))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.PageUnit = GraphicsUnit.Inch;
                    return graphics.MeasureString(text, font);
                }
            }
            catch (Exception)
            {
                // Without a GDI+ to measure with, half an em per character.
                var points = font == null ? 10f : font.SizeInPoints;
                return new SizeF(text.Length * points * 0.5f / 72f, points * 1.2f / 72f);
            }
        }

        public void DrawLine(float x1, float y1, float x2, float y2, float weight, Color color)
        {
            _lines.Add(new PageLine { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2, Weight = weight, Color = color });
        }
    }

    /// <summary>Stand-in: the pages of a document in order.</summary>
    public class PagesCollection : IEnumerable<Page>
    {
        private readonly List<Page> _pages = new List<Page>();

        public int Count
        {
            get { return _pages.Count; }
        }

        public Page this[int index]
        {
            get { return _pages[index]; }
        }

        public void Add(Page page)
        {
            _pages.Add(page);
            page.PageNumber = _pages.Count;
        }

        public void Clear()
        {
            _pages.Clear();
        }

        public IEnumerator<Page> GetEnumerator()
        {
            return _pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace GrapeCity.ActiveReports.Document
{
    /// <summary>Stand-in: the printed pages of a section report.</summary>
    public class SectionDocument : IDisposable
    {
        private readonly List<KeyValuePair<string, int>> _bookmarks = new List<KeyValuePair<string, int>>();

        public SectionDocument()
            : this(string.Empty)
        {
        }

        public SectionDocument(string name)
        {
            Name = name;
            Pages = new PagesCollection();
        }

        public string Name { get; set; }

        public PagesCollection Pages { get; private set; }

        /// <summary>Bookmarks the report set while printing: text and page number.</summary>
        public IList<KeyValuePair<string, int>> Bookmarks
        {
            get { return _bookmarks; }
        }

        public bool CacheToDisk { get; set; }

        public string CacheToDiskLocation { get; set; }

        public void Dispose()
        {
            Pages.Clear();
            _bookmarks.Clear();
        }
    }
}
