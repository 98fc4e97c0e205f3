// Stand-in for GrapeCity.ActiveReports (GrapeCity.ActiveReports.SectionReportModel), which no
// package registry serves: the sections of a section report and the controls laid on them.
// No layout engine: a control keeps its place and text, a section prints its controls as they are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using GrapeCity.ActiveReports.Drawing;

namespace GrapeCity.ActiveReports.SectionReportModel
{
    public enum SizeModes { Clip, Stretch, Zoom }

    public enum NewPage { None, Before, After, BeforeAfter }

    public enum NewColumn { None, Before, After, BeforeAfter }

    public enum SummaryRunning { None, Group, All }

    public enum SummaryType { None, GrandTotal, SubTotal, PageTotal, PageCount, Count }

    public enum SummaryFunc { Sum, Avg, Count, Min, Max, Var, VarP, StdDev, StdDevP, DSum, DAvg, DCount, DMin, DMax, DVar, DVarP, DStdDev, DStdDevP }

    public enum RepeatStyle { None, OnPage, OnColumn, All, OnPageIncludeNoDetail }

    public enum ColumnDirection { DownAcross, AcrossDown }

    public enum LineStyle { Solid, Dash, Dot, DashDot, DashDotDot, Transparent }

    public enum GroupKeepTogether { None, FirstDetail, All }

    public enum PictureAlignment { TopLeft, TopRight, Center, BottomLeft, BottomRight }

    public enum ShapeType { Rectangle, Ellipse, RoundRect }

    public enum SectionType { ReportHeader, ReportFooter, PageHeader, PageFooter, GroupHeader, GroupFooter, Detail }

    /// <summary>Stand-in: a control on a section, placed in inches from the section's top left.</summary>
    public abstract class ARControl : Component, ISupportInitialize
    {
        private bool _visible = true;

        public string Name { get; set; }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public PointF Location
        {
            get { return new PointF(Left, Top); }
            set
            {
                Left = value.X;
                Top = value.Y;
            }
        }

        public SizeF Size
        {
            get { return new SizeF(Width, Height); }
            set
            {
                Width = value.Width;
                Height = value.Height;
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public object Tag { get; set; }

        public string DataField { get; set; }

        /// <summary>
        /// AnchorBottom is only stored in this stub. Nothing moves a control when its section
        /// grows, unlike ActiveReports, where an anchored control follows the section's bottom
        /// edge.
        /// </summary>
        public bool AnchorBottom { get; set; }

        public Section Parent { get; internal set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The text this control prints, or null when it prints none.</summary>
        internal virtual string PrintedText
        {
            get { return null; }
        }

        /// <summary>Takes the value of its bound field from the current record.</summary>
        internal virtual void Bind(object value)
        {
        }
    }

    /// <summary>Stand-in: a control that prints text, in a style named by CSS text.</summary>
    public abstract class TextControl : ARControl
    {
        public string Text { get; set; }

        public string Style { get; set; }

        public string ClassName { get; set; }

        public Font Font { get; set; }

        public Color ForeColor { get; set; }

        public Color BackColor { get; set; }

        public TextAlignment Alignment { get; set; }

        public VerticalTextAlignment VerticalAlignment { get; set; }

        public PaddingEx Padding { get; set; }

        public bool MultiLine { get; set; }

        public bool WrapMode { get; set; }

        public string HyperLink { get; set; }

        internal override string PrintedText
        {
            get { return Text; }
        }
    }

    /// <summary>Stand-in: a text box, showing a bound field's value through OutputFormat.</summary>
    public class TextBox : TextControl
    {
        private object _value;

        public TextBox()
        {
            MultiLine = true;
            // CanGrow and CanShrink are only stored here. The printed height always grows with the
            // number of text lines, whether or not CanGrow is set, unlike ActiveReports, where a
            // box with CanGrow off keeps its height.
            CanGrow = true;
        }

        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Text = FormatValue(value);
            }
        }

        public string OutputFormat { get; set; }

        public bool CanGrow { get; set; }

        public bool CanShrink { get; set; }

        public SummaryType SummaryType { get; set; }

        public SummaryRunning SummaryRunning { get; set; }

        public SummaryFunc SummaryFunc { get; set; }

        public string SummaryGroup { get; set; }

        /// <summary>
        /// DistinctField is never read in this stub. The distinct summary functions drop repeated
        /// values of the summed field itself, whereas ActiveReports picks distinct records by this
        /// field.
        /// </summary>
        public string DistinctField { get; set; }

        public bool ShrinkToFit { get; set; }

        internal override void Bind(object value)
        {
            Value = value is DBNull ? null : value;
        }

        private string FormatValue(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            var formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(OutputFormat))
            {
                return formattable.ToString(OutputFormat, null);
            }
            return value.ToString();
        }
    }

    /// <summary>Stand-in: fixed text.</summary>
    public class Label : TextControl
    {
        internal override void Bind(object value)
        {
            Text = value == null || value is DBNull ? string.Empty : value.ToString();
        }
    }

    /// <summary>Stand-in: a line from (X1, Y1) to (X2, Y2) in inches.</summary>
    public class Line : ARControl
    {
        public float X1 { get; set; }

        public float Y1 { get; set; }

        public float X2 { get; set; }

        public float Y2 { get; set; }

        public Color LineColor { get; set; }

        public float LineWeight { get; set; }

        public LineStyle LineStyle { get; set; }
    }

    /// <summary>Stand-in: an image.</summary>
    public class Picture : ARControl
    {
        private byte[] _imageBytes;

        public Image Image { get; set; }

        /// <summary>The image as stored bytes; setting it loads Image from them.</summary>
        public byte[] ImageBytes
        {
            get { return _imageBytes; }
            set
            {
                _imageBytes = value;
                if (value != null && value.Length > 0)
                {
                    Image = Image.FromStream(new System.IO.MemoryStream(value));
                }
            }
        }

        public SizeModes SizeMode { get; set; }

        public PictureAlignment PictureAlignment { get; set; }

        public Color LineColor { get; set; }

        public float LineWeight { get; set; }

        public LineStyle LineStyle { get; set; }

        public Color BackColor { get; set; }

        public string HyperLink { get; set; }

        internal override void Bind(object value)
        {
            var bytes = value as byte[];
            if (bytes != null && bytes.Length > 0)
            {
                Image = Image.FromStream(new System.IO.MemoryStream(bytes));
            }
        }
    }

    /// <summary>Stand-in: a rectangle or ellipse.</summary>
    public class Shape : ARControl
    {
        public ShapeType Style { get; set; }

        public Color BackColor { get; set; }

        public Color LineColor { get; set; }

        public float LineWeight { get; set; }

        public LineStyle LineStyle { get; set; }

        public GrapeCity.ActiveReports.Controls.CornersRadius RoundingRadius { get; set; }
    }

    /// <summary>Stand-in: another report printed inside this one.</summary>
    public class SubReport : ARControl
    {
        public SectionReport Report { get; set; }

        public string ReportName { get; set; }

        public bool CloseBorder { get; set; }

        public bool CanGrow { get; set; }

        public bool CanShrink { get; set; }
    }

    /// <summary>Stand-in: the controls of a section, by index or name.</summary>
    public class ControlCollection : IEnumerable<ARControl>
    {
        private readonly List<ARControl> _controls = new List<ARControl>();
        private readonly Section _owner;

        internal ControlCollection(Section owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _controls.Count; }
        }

        public ARControl this[int index]
        {
            get { return _controls[index]; }
        }

        public ARControl this[string name]
        {
            get { return _controls.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public int Add(ARControl control)
        {
            control.Parent = _owner;
            _controls.Add(control);
            return _controls.Count - 1;
        }

        public void AddRange(ARControl[] controls)
        {
            foreach (var control in controls)
            {
                Add(control);
            }
        }

        public void Remove(ARControl control)
        {
            _controls.Remove(control);
        }

        public bool Contains(ARControl control)
        {
            return _controls.Contains(control);
        }

        public void Clear()
        {
            _controls.Clear();
        }

        public IEnumerator<ARControl> GetEnumerator()
        {
            return _controls.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Stand-in: a band of the report, printed with its controls; Format fires before it is laid out, BeforePrint before it is printed.</summary>
    public abstract class Section : Component
    {
        private readonly List<string> _bookmarks = new List<string>();
        private bool _visible = true;

        protected Section()
        {
            Controls = new ControlCollection(this);
            // CanGrow, CanShrink, KeepTogether, BackColor and NewColumn are kept but never read by
            // this stub's run; only NewPage and Visible change how a section prints. A section's
            // printed height grows with its text even when CanGrow is false, unlike ActiveReports,
            // where such a section keeps its designed height.
            CanGrow = true;
        }

        public string Name { get; set; }

        public float Height { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public bool CanGrow { get; set; }

        public bool CanShrink { get; set; }

        public bool KeepTogether { get; set; }

        public Color BackColor { get; set; }

        public NewPage NewPage { get; set; }

        public NewColumn NewColumn { get; set; }

        public ControlCollection Controls { get; private set; }

        /// <summary>Marks the page this section prints on with a bookmark of that text.</summary>
        public void AddBookmark(string text)
        {
            PendingBookmarks.Add(text);
        }

        internal List<string> PendingBookmarks
        {
            get { return _bookmarks; }
        }

        public abstract SectionType Type { get; }

        public event EventHandler Format;

        public event EventHandler BeforePrint;

        public event EventHandler AfterPrint;

        internal void OnFormat()
        {
            var handler = Format;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void OnBeforePrint()
        {
            var handler = BeforePrint;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void OnAfterPrint()
        {
            var handler = AfterPrint;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    public class ReportHeader : Section
    {
        public override SectionType Type
        {
            get { return SectionType.ReportHeader; }
        }
    }

    public class ReportFooter : Section
    {
        /// <summary>Prints the footer at the bottom of the last page.</summary>
        public bool PrintAtBottom { get; set; }

        public override SectionType Type
        {
            get { return SectionType.ReportFooter; }
        }
    }

    public class PageHeader : Section
    {
        public override SectionType Type
        {
            get { return SectionType.PageHeader; }
        }
    }

    public class PageFooter : Section
    {
        public override SectionType Type
        {
            get { return SectionType.PageFooter; }
        }
    }

    /// <summary>Stand-in: the header of a group of records sharing the value of DataField.</summary>
    public class GroupHeader : Section
    {
        public string DataField { get; set; }

        /// <summary>
        /// RepeatStyle, GroupKeepTogether, UnderlayNext and the column settings are only stored
        /// here. This stub never repeats a group header on a following page, unlike ActiveReports
        /// with a RepeatStyle other than None.
        /// </summary>
        public RepeatStyle RepeatStyle { get; set; }

        public GroupKeepTogether GroupKeepTogether { get; set; }

        public bool UnderlayNext { get; set; }

        public bool ColumnGroupKeepTogether { get; set; }

        public bool ColumnLayout { get; set; }

        public override SectionType Type
        {
            get { return SectionType.GroupHeader; }
        }
    }

    public class GroupFooter : Section
    {
        public bool ColumnLayout { get; set; }

        public override SectionType Type
        {
            get { return SectionType.GroupFooter; }
        }
    }

    /// <summary>Stand-in: the band printed once per record.</summary>
    public class Detail : Section
    {
        public Detail()
        {
            ColumnCount = 1;
        }

        public int ColumnCount { get; set; }

        public ColumnDirection ColumnDirection { get; set; }

        public float ColumnSpacing { get; set; }

        public override SectionType Type
        {
            get { return SectionType.Detail; }
        }
    }

    /// <summary>Stand-in: the sections of a report in print order: report header, page header, group headers, detail, group footers, page footer, report footer.</summary>
    public class SectionCollection : IEnumerable
    {
        private readonly List<Section> _sections = new List<Section>();

        public int Count
        {
            get { return _sections.Count; }
        }

        public Section this[int index]
        {
            get { return _sections[index]; }
        }

        public Section this[string name]
        {
            get { return _sections.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(Section section)
        {
            _sections.Add(section);
        }

        public void Remove(Section section)
        {
            _sections.Remove(section);
        }

        /// <summary>Adds a report header first and a report footer last.</summary>
        public void InsertReportHF()
        {
            _sections.Insert(0, new ReportHeader { Name = "ReportHeader", Height = 0.25f });
            _sections.Add(new ReportFooter { Name = "ReportFooter", Height = 0.25f });
        }

        /// <summary>Adds a page header after the report header and a page footer before the report footer.</summary>
        public void InsertPageHF()
        {
            var headerAt = _sections.Count > 0 && _sections[0] is ReportHeader ? 1 : 0;
            _sections.Insert(headerAt, new PageHeader { Name = "PageHeader", Height = 0.25f });
            var footerAt = _sections.Count > 0 && _sections[_sections.Count - 1] is ReportFooter ? _sections.Count - 1 : _sections.Count;
            _sections.Insert(footerAt, new PageFooter { Name = "PageFooter", Height = 0.25f });
        }

        /// <summary>Adds a group header just before the detail and its footer just after it.</summary>
        public void InsertGroupHF()
        {
            var detailAt = _sections.FindIndex(s => s is Detail);
            if (detailAt < 0)
            {
                detailAt = _sections.Count;
            }
            var number = _sections.FindAll(s => s is GroupHeader).Count + 1;
            _sections.Insert(detailAt, new GroupHeader { Name = "GroupHeader" + number, Height = 0.25f });
            _sections.Insert(detailAt + 2 > _sections.Count ? _sections.Count : detailAt + 2, new GroupFooter { Name = "GroupFooter" + number, Height = 0.25f });
        }

        internal List<Section> Items
        {
            get { return _sections; }
        }

        public IEnumerator GetEnumerator()
        {
            return _sections.GetEnumerator();
        }
    }
}
