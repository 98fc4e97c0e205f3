// Stand-in for GrapeCity.ActiveReports.SectionReport (the section report engine), which no package
// registry serves. Not a layout engine: Run() reads the records of the data source (or asks
// FetchData for them when unbound), fills Fields (a database null stays DBNull), binds the controls' DataField, raises the
// section events in print order and prints each visible section's controls top to bottom onto
// pages of the paper size, so the document can be shown or exported.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace GrapeCity.ActiveReports
{
    /// <summary>Stand-in: margins of the paper, in inches.</summary>
    public class Margins
    {
        public Margins()
        {
            Left = Right = Top = Bottom = 1f;
        }

        public float Left { get; set; }

        public float Right { get; set; }

        public float Top { get; set; }

        public float Bottom { get; set; }
    }

    /// <summary>Stand-in: paper size (inches), margins and orientation of a report.</summary>
    public class PageSettings
    {
        public PageSettings()
        {
            PaperWidth = 8.5f;
            PaperHeight = 11f;
            Margins = new Margins();
        }

        public float PaperWidth { get; set; }

        public float PaperHeight { get; set; }

        public Margins Margins { get; set; }

        public PageOrientation Orientation { get; set; }

        public bool MirrorMargins { get; set; }
    }

    /// <summary>Stand-in: FetchData arguments; EOF ends the records.</summary>
    public class FetchEventArgs : EventArgs
    {
        public bool EOF { get; set; }
    }

    public delegate void FetchEventHandler(object sender, FetchEventArgs eArgs);

    /// <summary>Stand-in: a banded report run over its data source into a document of pages.</summary>
    public class SectionReport : Component, ISupportInitialize
    {
        private readonly Dictionary<TextBox, List<object>> _summaries = new Dictionary<TextBox, List<object>>();
        private Page _page;
        private float _y;
        private float _bottom;

        public SectionReport()
        {
            Sections = new SectionCollection();
            Fields = new FieldCollection();
            Document = new SectionDocument(GetType().Name);
            PageSettings = new PageSettings();
            StyleSheet = new DDCssLib.StyleSheet();
            MasterReport = true;
            PrintWidth = 6.5f;
        }

        public SectionCollection Sections { get; private set; }

        public FieldCollection Fields { get; private set; }

        public SectionDocument Document { get; private set; }

        public PageSettings PageSettings { get; private set; }

        public DDCssLib.StyleSheet StyleSheet { get; private set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }

        public float PrintWidth { get; set; }

        public bool MasterReport { get; set; }

        public string Name { get; set; }

        public string UserData { get; set; }

        public event EventHandler ReportStart;

        public event EventHandler ReportEnd;

        public event EventHandler DataInitialize;

        public event FetchEventHandler FetchData;

        public event EventHandler NoData;

        public event EventHandler PageStart;

        public event EventHandler PageEnd;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Run()
        {
            Run(false);
        }

        /// <summary>Runs the report into Document.</summary>
        public void Run(bool syncDocument)
        {
            // In this stub Fields keeps the columns of earlier runs, and every control is re-bound
            // from the current record only; nothing here clears a control's text between runs.
            Document.Pages.Clear();
            _summaries.Clear();
            _page = null;
            Raise(ReportStart);
            Raise(DataInitialize);

            var table = ReadDataSource();
            if (table != null)
            {
                foreach (DataColumn column in table.Columns)
                {
                    Fields.Add(column.ColumnName);
                }
            }
            // Only the summary kinds handled below take effect. SummaryRunning and DistinctField
            // are never read, so this stub has no running totals and no distinct-by-field
            // summaries, which ActiveReports computes.
            foreach (var box in Sections.Items.SelectMany(s => s.Controls).OfType<TextBox>().Where(t => t.SummaryType != SummaryType.None))
            {
                _summaries[box] = new List<object>();
            }

            var groups = Sections.Items.OfType<GroupHeader>().ToList();
            var footers = Sections.Items.OfType<GroupFooter>().ToList();
            footers.Reverse();
            var keys = new object[groups.Count];
            var records = 0;

            PrintAll<ReportHeader>();
            while (true)
            {
                var args = new FetchEventArgs { EOF = table == null };
                if (table != null)
                {
                    if (records >= table.Rows.Count)
                    {
                        break;
                    }
                    var row = table.Rows[records];
                    foreach (DataColumn column in table.Columns)
                    {
                        Fields[column.ColumnName].Value = row[column];
                    }
                }
                var fetch = FetchData;
                if (fetch != null)
                {
                    fetch(this, args);
                }
                if (args.EOF && (table == null || fetch != null))
                {
                    break;
                }
                records++;

                var changed = groups.Count;
                for (var i = 0; i < groups.Count; i++)
                {
                    var key = string.IsNullOrEmpty(groups[i].DataField) ? null : Fields[groups[i].DataField].Value;
                    if (records == 1 || !Equals(key, keys[i]))
                    {
                        changed = i;
                        break;
                    }
                }
                if (records > 1)
                {
                    for (var i = groups.Count - 1; i >= changed; i--)
                    {
                        if (i < footers.Count)
                        {
                            PrintSection(footers[footers.Count - 1 - i]);
                        }
                    }
                }
                for (var i = changed; i < groups.Count; i++)
                {
                    keys[i] = string.IsNullOrEmpty(groups[i].DataField) ? null : Fields[groups[i].DataField].Value;
                    ResetSummaries(groups[i].Name);
                    if (groups[i].NewPage == NewPage.Before && records > 1)
                    {
                        NewPageNow();
                    }
                    PrintSection(groups[i]);
                }
                Accumulate();
                // The detail always prints in one column, whatever its ColumnCount and
                // ColumnDirection say, unlike ActiveReports, which lays out multi-column details.
                foreach (var detail in Sections.Items.OfType<Detail>())
                {
                    PrintSection(detail);
                }
            }

            if (records == 0)
            {
                Raise(NoData);
            }
            else
            {
                for (var i = groups.Count - 1; i >= 0; i--)
                {
                    if (i < footers.Count)
                    {
                        PrintSection(footers[footers.Count - 1 - i]);
                    }
                }
            }
            PrintAll<ReportFooter>();
            EndPage();
            Raise(ReportEnd);
        }

        private DataTable ReadDataSource()
        {
            var source = DataSource;
            var oleDb = source as OleDBDataSource;
            if (oleDb != null)
            {
                return oleDb.Fill();
            }
            var dataSet = source as DataSet;
            if (dataSet != null)
            {
                if (!string.IsNullOrEmpty(DataMember) && dataSet.Tables.Contains(DataMember))
                {
                    return dataSet.Tables[DataMember];
                }
                return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : new DataTable();
            }
            var table = source as DataTable;
            if (table != null)
            {
                return table;
            }
            var view = source as DataView;
            if (view != null)
            {
                return view.ToTable();
            }
            var reader = source as IDataReader;
            if (reader != null)
            {
                var read = new DataTable();
                read.Load(reader);
                return read;
            }
            return null;
        }

        private void Accumulate()
        {
            foreach (var entry in _summaries)
            {
                if (!string.IsNullOrEmpty(entry.Key.DataField) && Fields.Contains(entry.Key.DataField))
                {
                    entry.Value.Add(Fields[entry.Key.DataField].Value);
                }
            }
        }

        private void ResetSummaries(string groupName)
        {
            // Only SubTotal and Count boxes are reset, by group name. A PageTotal box is never
            // reset here and keeps summing over the whole report, unlike ActiveReports, where a
            // page total restarts on each page.
            foreach (var entry in _summaries.Where(e => (e.Key.SummaryType == SummaryType.SubTotal || e.Key.SummaryType == SummaryType.Count) && string.Equals(e.Key.SummaryGroup, groupName, StringComparison.OrdinalIgnoreCase)))
            {
                entry.Value.Clear();
            }
        }

        private object Summary(TextBox box, List<object> values)
        {
            if (box.SummaryType == SummaryType.PageCount)
            {
                return Document.Pages.Count + 1;
            }
            if (box.SummaryType == SummaryType.Count)
            {
                return values.Count;
            }
            var present = values.Where(v => v != null && !(v is DBNull)).ToList();
            if (box.SummaryFunc.ToString().StartsWith("D", StringComparison.Ordinal))
            {
                present = present.Distinct().ToList();
            }
            switch (box.SummaryFunc)
            {
                case SummaryFunc.Count:
                case SummaryFunc.DCount:
                    return present.Count;
                case SummaryFunc.Min:
                case SummaryFunc.DMin:
                    return present.Count == 0 ? (object)null : present.Min(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
                case SummaryFunc.Max:
                case SummaryFunc.DMax:
                    return present.Count == 0 ? (object)null : present.Max(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
                case SummaryFunc.Avg:
                case SummaryFunc.DAvg:
                    return present.Count == 0 ? (object)null : present.Average(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
                // Var, VarP, StdDev, StdDevP and their distinct forms fall through to a plain sum
                // in this stub, while ActiveReports computes variance and standard deviation for
                // them.
                default:
                    return present.Sum(v => Convert.ToDouble(v, CultureInfo.InvariantCulture));
            }
        }

        private void PrintAll<T>() where T : Section
        {
            foreach (var section in Sections.Items.OfType<T>())
            {
                PrintSection(section);
            }
        }

        private void Bind(Section section)
        {
            foreach (var control in section.Controls)
            {
                var box = control as TextBox;
                List<object> values;
                if (box != null && _summaries.TryGetValue(box, out values))
                {
                    box.Value = Summary(box, values);
                }
                else if (!string.IsNullOrEmpty(control.DataField) && Fields.Contains(control.DataField))
                {
                    control.Bind(Fields[control.DataField].Value);
                }
            }
        }

        private void PrintSection(Section section)
        {
            if (section is PageHeader || section is PageFooter)
            {
                return;
            }
            if (_page == null)
            {
                StartPage();
            }
            Bind(section);
            section.OnFormat();
            if (!section.Visible)
            {
                return;
            }
            // A section that does not fit moves whole to a new page. KeepTogether, CanShrink and
            // GroupKeepTogether are not read, so this stub never splits a section across pages or
            // keeps a group together, as ActiveReports can.
            if (section.NewPage == NewPage.Before || section.NewPage == NewPage.BeforeAfter || _y + section.Height > _bottom)
            {
                if (_y > PageSettings.Margins.Top + HeaderHeight())
                {
                    NewPageNow();
                }
            }
            Draw(section);
            if (section.NewPage == NewPage.After || section.NewPage == NewPage.BeforeAfter)
            {
                NewPageNow();
            }
        }

        private float HeaderHeight()
        {
            return Sections.Items.OfType<PageHeader>().Where(s => s.Visible).Sum(s => s.Height);
        }

        private void Draw(Section section)
        {
            section.OnBeforePrint();
            var footer = section as ReportFooter;
            if (footer != null && footer.PrintAtBottom)
            {
                _y = Math.Max(_y, _bottom - section.Height);
            }
            foreach (var bookmark in section.PendingBookmarks)
            {
                Document.Bookmarks.Add(new KeyValuePair<string, int>(bookmark, Document.Pages.Count + 1));
            }
            section.PendingBookmarks.Clear();
            var left = PageSettings.Margins.Left;
            var top = _y;
            var height = section.Height;
            // Only lines, subreports and controls with text print. Shape and Picture controls put
            // nothing on the page in this stub, unlike ActiveReports, which draws them.
            foreach (var control in section.Controls.Where(c => c.Visible))
            {
                var line = control as Line;
                var sub = control as SubReport;
                if (line != null)
                {
                    if (line.LineStyle != LineStyle.Transparent)
                    {
                        _page.DrawLine(left + line.X1, top + line.Y1, left + line.X2, top + line.Y2, line.LineWeight, line.LineColor);
                    }
                }
                else if (sub != null && sub.Report != null)
                {
                    // The subreport's own layout is dropped. Its texts are stacked 0.2 inch apart
                    // in one column at this spot, unlike ActiveReports, which renders the
                    // subreport's sections in place.
                    sub.Report.Run();
                    var y = top + sub.Top;
                    foreach (var text in sub.Report.Document.Pages.SelectMany(p => p.Texts))
                    {
                        _page.DrawText(text.Text, left + sub.Left + text.X - sub.Report.PageSettings.Margins.Left, y, text.Width, text.FontSize);
                        y += 0.2f;
                    }
                    height = Math.Max(height, y - top);
                }
                else if (!string.IsNullOrEmpty(control.PrintedText))
                {
                    var textControl = (TextControl)control;
                    var size = textControl.Font != null ? textControl.Font.SizeInPoints : 10f;
                    _page.DrawText(control.PrintedText, left + control.Left, top + control.Top, control.Width, size);
                    var rows = control.PrintedText.Split('\n').Length;
                    height = Math.Max(height, control.Top + rows * size * 1.2f / 72f);
                }
            }
            _y += height;
            section.OnAfterPrint();
        }

        private void StartPage()
        {
            var landscape = PageSettings.Orientation == PageOrientation.Landscape;
            _page = landscape
                ? new Page(PageSettings.PaperHeight, PageSettings.PaperWidth)
                : new Page(PageSettings.PaperWidth, PageSettings.PaperHeight);
            _y = PageSettings.Margins.Top;
            var footer = Sections.Items.OfType<PageFooter>().Sum(s => s.Height);
            _bottom = _page.Height - PageSettings.Margins.Bottom - footer;
            Raise(PageStart);
            foreach (var header in Sections.Items.OfType<PageHeader>())
            {
                Bind(header);
                header.OnFormat();
                if (header.Visible)
                {
                    Draw(header);
                }
            }
        }

        private void EndPage()
        {
            if (_page == null)
            {
                StartPage();
            }
            _y = _bottom;
            foreach (var footer in Sections.Items.OfType<PageFooter>())
            {
                Bind(footer);
                footer.OnFormat();
                if (footer.Visible)
                {
                    Draw(footer);
                }
            }
            Raise(PageEnd);
            Document.Pages.Add(_page);
            _page = null;
        }

        private void NewPageNow()
        {
            EndPage();
            StartPage();
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
