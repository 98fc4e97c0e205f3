// Stand-in for the DevExpress library (DevExpress.XtraCharts): a chart control that holds its series and
// points and draws them with GDI+ (bar, stacked bar, line and pie views, titles, legend, axis titles).
// Written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum ViewType { Bar, StackedBar, FullStackedBar, SideBySideStackedBar, Point, Line, StepLine, Spline, Area, StackedArea, Pie, Doughnut, Pie3D, Doughnut3D }
    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }
    public enum LegendAlignmentHorizontal { LeftOutside, Left, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { TopOutside, Top, Center, Bottom, BottomOutside }
    public enum PieSeriesLabelPosition { Inside, Outside, TwoColumns, Radial, Tangent }
    public enum NumericGridAlignment { Ones, Tens, Hundreds, Thousands, Millions, Billions }
    public enum MarkerKind { Square, Diamond, Triangle, InvertedTriangle, Circle, Plus, Cross, Star, Pentagon, Hexagon }

    /// <summary>A point: its argument (category) and values.</summary>
    public class SeriesPoint
    {
        public SeriesPoint() { Values = new double[0]; }

        public SeriesPoint(object argument, params double[] values)
        {
            Argument = Convert.ToString(argument, CultureInfo.CurrentCulture);
            Values = values ?? new double[0];
        }

        public SeriesPoint(object argument, params int[] values) : this(argument, (values ?? new int[0]).Select(v => (double)v).ToArray()) { }

        public string Argument { get; set; }

        public double[] Values { get; set; }

        public double Value => Values.Length > 0 ? Values[0] : 0;

        public Color Color { get; set; }

        public object Tag { get; set; }

        public double NumericalArgument => double.TryParse(Argument, out double d) ? d : 0;
    }

    public class SeriesPointCollection : List<SeriesPoint>
    {
        private readonly Series _owner;

        internal SeriesPointCollection(Series owner) { _owner = owner; }

        public new void Add(SeriesPoint point)
        {
            base.Add(point);
            _owner.Changed();
        }

        public void AddRange(SeriesPoint[] points)
        {
            base.AddRange(points);
            _owner.Changed();
        }

        public new void Clear()
        {
            base.Clear();
            _owner.Changed();
        }
    }

    public class SeriesViewBase
    {
        public Color Color { get; set; }
    }

    public class BarSeriesView : SeriesViewBase
    {
        public double BarWidth { get; set; } = 0.6;
    }

    public class SideBySideBarSeriesView : BarSeriesView { }
    public class StackedBarSeriesView : BarSeriesView { }

    public class PointOptions
    {
        public MarkerKind Kind { get; set; }
        public int Size { get; set; } = 8;
    }

    public class PointSeriesView : SeriesViewBase
    {
        public PointOptions PointMarkerOptions { get; } = new PointOptions();
    }

    public class LineSeriesView : PointSeriesView
    {
        public DefaultBoolean MarkerVisibility { get; set; } = DefaultBoolean.Default;
        public PointOptions LineMarkerOptions => PointMarkerOptions;
    }

    public class PieSeriesView : SeriesViewBase { }

    public class SeriesLabelBase
    {
        public string TextPattern { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public Color TextColor { get; set; }
        public Font Font { get; set; }
    }

    public class BarSeriesLabel : SeriesLabelBase { }
    public class PointSeriesLabel : SeriesLabelBase { }

    public class PieSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabelPosition Position { get; set; }
    }

    /// <summary>A named set of points drawn with one view.</summary>
    public class Series
    {
        private ViewType _viewType;

        public Series() : this(string.Empty, ViewType.Bar) { }

        public Series(string name, ViewType viewType)
        {
            Name = name;
            Points = new SeriesPointCollection(this);
            ChangeView(viewType);
        }

        public string Name { get; set; }

        public SeriesPointCollection Points { get; }

        public SeriesViewBase View { get; private set; }

        public SeriesLabelBase Label { get; private set; }

        public ViewType ViewType => _viewType;

        public string LegendText { get; set; }

        public string LegendTextPattern { get; set; }

        public DefaultBoolean LabelsVisibility { get; set; } = DefaultBoolean.Default;

        public DefaultBoolean ShowInLegend { get; set; } = DefaultBoolean.Default;

        public ScaleType ArgumentScaleType { get; set; }

        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;

        public bool Visible { get; set; } = true;

        public object Tag { get; set; }

        internal ChartControl Owner { get; set; }

        public void ChangeView(ViewType viewType)
        {
            _viewType = viewType;
            // Only four views are used here, unlike DevExpress, which draws each kind as named.
            // Area and StackedArea fall through to the side-by-side bar view, and Doughnut and the
            // 3D kinds become a flat pie. StepLine and Spline become straight lines, and
            // FullStackedBar is stacked with no scaling to 100 percent.
            switch (viewType)
            {
                case ViewType.Pie:
                case ViewType.Doughnut:
                case ViewType.Pie3D:
                case ViewType.Doughnut3D:
                    View = new PieSeriesView();
                    Label = new PieSeriesLabel();
                    break;
                case ViewType.Line:
                case ViewType.StepLine:
                case ViewType.Spline:
                    View = new LineSeriesView();
                    Label = new PointSeriesLabel();
                    break;
                case ViewType.Point:
                    View = new PointSeriesView();
                    Label = new PointSeriesLabel();
                    break;
                case ViewType.StackedBar:
                case ViewType.FullStackedBar:
                case ViewType.SideBySideStackedBar:
                    View = new StackedBarSeriesView();
                    Label = new BarSeriesLabel();
                    break;
                default:
                    View = new SideBySideBarSeriesView();
                    Label = new BarSeriesLabel();
                    break;
            }

            Changed();
        }

        internal bool IsPie => View is PieSeriesView;

        internal bool IsStacked => View is StackedBarSeriesView;

        /// <summary>
        /// LineSeriesView derives from PointSeriesView, so this is also true for Point series.
        /// Their points are therefore joined by lines in this stub, whereas DevExpress draws a
        /// point series as markers only.
        /// </summary>
        internal bool IsLine => View is PointSeriesView;

        internal void Changed() => Owner?.Invalidate();

        /// <summary>The legend text: LegendText, else the pattern with {S} (name) filled, else the name.</summary>
        internal string GetLegendText()
        {
            if (!string.IsNullOrEmpty(LegendText))
            {
                return LegendText;
            }

            if (!string.IsNullOrEmpty(LegendTextPattern))
            {
                return LegendTextPattern.Replace("{S}", Name).Replace("{VP}", Name).Replace("{A}", Name).Replace("{V}", Name);
            }

            return Name;
        }

        /// <summary>A point's label: the label pattern with {A} (argument) and {V} (value) filled.</summary>
        internal string FormatLabel(SeriesPoint point, double total)
        {
            string pattern = string.IsNullOrEmpty(Label.TextPattern) ? (IsPie ? "{A}: {V}" : "{V}") : Label.TextPattern;
            string result = System.Text.RegularExpressions.Regex.Replace(pattern, @"\{(A|V|VP|S)(:([^}]*))?\}", m =>
            {
                string format = m.Groups[3].Success ? m.Groups[3].Value : null;
                switch (m.Groups[1].Value)
                {
                    case "A":
                        return point.Argument;
                    case "S":
                        return Name;
                    case "VP":
                        double percent = total == 0 ? 0 : point.Value / total;
                        return percent.ToString(format ?? "P0", CultureInfo.CurrentCulture);
                    default:
                        return point.Value.ToString(format ?? "G", CultureInfo.CurrentCulture);
                }
            });
            return result;
        }
    }

    public class SeriesCollection : List<Series>
    {
        private readonly ChartControl _owner;

        internal SeriesCollection(ChartControl owner) { _owner = owner; }

        public Series this[string name] => this.FirstOrDefault(s => s.Name == name);

        public new void Add(Series series)
        {
            series.Owner = _owner;
            base.Add(series);
            _owner.Invalidate();
        }

        public void AddRange(Series[] series)
        {
            foreach (Series s in series)
            {
                Add(s);
            }
        }

        public new void Clear()
        {
            base.Clear();
            _owner.Invalidate();
        }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
        public DefaultBoolean EnableAntialiasing { get; set; } = DefaultBoolean.Default;
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public bool WordWrap { get; set; }
    }

    public class ChartTitleCollection : List<ChartTitle> { }

    public class Legend
    {
        public string Name { get; set; }
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
        public LegendAlignmentVertical AlignmentVertical { get; set; } = LegendAlignmentVertical.Top;
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public Color BackColor { get; set; }
    }

    public class BorderOptions
    {
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public Color Color { get; set; }
        public int Thickness { get; set; } = 1;
    }

    public class NumericScaleOptions
    {
        public bool AutoGrid { get; set; } = true;
        public NumericGridAlignment GridAlignment { get; set; }
        public double GridSpacing { get; set; } = 1;
    }

    public class AxisLabel
    {
        public string TextPattern { get; set; }
        public bool Visible { get; set; } = true;
        public int Angle { get; set; }
        public Font Font { get; set; }
    }

    public class AxisTitle
    {
        public string Text { get; set; }
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public Font Font { get; set; }
    }

    public class Axis
    {
        public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;
        public NumericScaleOptions NumericScaleOptions { get; } = new NumericScaleOptions();
        public AxisLabel Label { get; } = new AxisLabel();
        public AxisTitle Title { get; } = new AxisTitle();
        public bool Reverse { get; set; }
    }

    public class AxisX : Axis { }
    public class AxisY : Axis { }

    public class StackedBarTotalLabel
    {
        public bool Visible { get; set; }
        public string TextPattern { get; set; }
    }

    public class XYDiagramPane
    {
        public StackedBarTotalLabel StackedBarTotalLabel { get; } = new StackedBarTotalLabel();
    }

    public abstract class Diagram { }

    public class XYDiagram : Diagram
    {
        public bool Rotated { get; set; }
        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();
    }

    public class SimpleDiagram : Diagram { }

    /// <summary>Draws its series: pies when the first series is a pie, otherwise an XY diagram of bars/lines.</summary>
    [ToolboxItem(true)]
    public class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] Palette =
        {
            Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162),
            Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70), Color.FromArgb(44, 77, 117), Color.FromArgb(119, 44, 42),
        };

        private readonly XYDiagram _xyDiagram = new XYDiagram();
        private readonly SimpleDiagram _simpleDiagram = new SimpleDiagram();
        private int _initCount;

        public ChartControl()
        {
            Series = new SeriesCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public SeriesCollection Series { get; }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                Series.AddRange(value ?? new Series[0]);
            }
        }

        public ChartTitleCollection Titles { get; } = new ChartTitleCollection();

        public Legend Legend { get; } = new Legend();

        public BorderOptions BorderOptions { get; } = new BorderOptions();

        public bool AutoLayout { get; set; } = true;

        /// <summary>
        /// PaletteName, DataSource and AutoLayout are stored but never read. Colours always come
        /// from the fixed Palette, and points must be added in code. DevExpress applies named
        /// palettes and binds series to a data source.
        /// </summary>
        public string PaletteName { get; set; }

        public object DataSource { get; set; }

        /// <summary>XY diagram for bar and line series, a simple one for pies; null with no series.</summary>
        public Diagram Diagram => Series.Count == 0 ? null : Series[0].IsPie ? (Diagram)_simpleDiagram : _xyDiagram;

        public void BeginInit() => _initCount++;

        public void EndInit()
        {
            if (_initCount > 0)
            {
                _initCount--;
            }

            Invalidate();
        }

        public void RefreshData() => Invalidate();

        /// <summary>
        /// This method does nothing in this stub, unlike the DevExpress ChartControl, which clears
        /// its cached chart data here.
        /// </summary>
        public void ClearCache() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_initCount > 0)
            {
                return;
            }

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle area = ClientRectangle;
            if (BorderOptions.Visibility == DefaultBoolean.True)
            {
                using (var pen = new Pen(BorderOptions.Color.IsEmpty ? SystemColors.ControlDark : BorderOptions.Color))
                {
                    g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }

            area.Inflate(-6, -6);
            foreach (ChartTitle title in Titles.Where(t => t.Visibility != DefaultBoolean.False && !string.IsNullOrEmpty(t.Text)))
            {
                // ChartTitle.WordWrap and EnableAntialiasing are never read. Titles here always
                // wrap within the area width.
                Font font = title.Font ?? new Font(Font, FontStyle.Bold);
                Size size = TextRenderer.MeasureText(title.Text, font, new Size(area.Width, int.MaxValue), TextFormatFlags.WordBreak);
                var bounds = new Rectangle(area.Left, area.Top, area.Width, size.Height);
                TextFormatFlags align = title.Alignment == StringAlignment.Near ? TextFormatFlags.Left : title.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter;
                TextRenderer.DrawText(g, title.Text, font, bounds, title.TextColor.IsEmpty ? ForeColor : title.TextColor, align | TextFormatFlags.WordBreak);
                area = Rectangle.FromLTRB(area.Left, bounds.Bottom + 4, area.Right, area.Bottom);
            }

            List<Series> visible = Series.Where(s => s.Visible).ToList();
            if (visible.Count == 0 || area.Width <= 10 || area.Height <= 10)
            {
                return;
            }

            if (Legend.Visibility != DefaultBoolean.False)
            {
                area = DrawLegend(g, area, visible);
            }

            // When the first visible series is a pie, only that series is drawn and the rest are
            // dropped. DevExpress lays out every pie series on the simple diagram.
            if (visible[0].IsPie)
            {
                DrawPie(g, area, visible[0]);
            }
            else
            {
                DrawXY(g, area, visible);
            }
        }

        private Color ColorOf(Series series, SeriesPoint point, int index)
        {
            if (point != null && !point.Color.IsEmpty)
            {
                return point.Color;
            }

            if (!series.View.Color.IsEmpty && !series.IsPie)
            {
                return series.View.Color;
            }

            return Palette[index % Palette.Length];
        }

        /// <summary>Draws the legend (a row per series, or per point for a pie) and returns the area left.</summary>
        private Rectangle DrawLegend(Graphics g, Rectangle area, List<Series> series)
        {
            var entries = new List<KeyValuePair<string, Color>>();
            if (series[0].IsPie)
            {
                for (int i = 0; i < series[0].Points.Count; i++)
                {
                    entries.Add(new KeyValuePair<string, Color>(series[0].Points[i].Argument, ColorOf(series[0], series[0].Points[i], i)));
                }
            }
            else
            {
                for (int i = 0; i < series.Count; i++)
                {
                    string text = series[i].GetLegendText();
                    if (!string.IsNullOrEmpty(text) && series[i].ShowInLegend != DefaultBoolean.False)
                    {
                        entries.Add(new KeyValuePair<string, Color>(text, ColorOf(series[i], series[i].Points.FirstOrDefault(), i)));
                    }
                }
            }

            if (entries.Count == 0)
            {
                return area;
            }

            // Legend.BackColor is never read, so the legend here has no filled box behind its
            // entries, unlike DevExpress.
            Font font = Legend.Font ?? Font;
            int line = font.Height + 4;
            int width = Math.Min(area.Width / 2, entries.Max(en => TextRenderer.MeasureText(en.Key, font).Width) + line + 8);
            bool horizontal = Legend.AlignmentVertical == LegendAlignmentVertical.BottomOutside || Legend.AlignmentVertical == LegendAlignmentVertical.TopOutside;
            Rectangle box;
            Rectangle rest;
            if (horizontal)
            {
                int height = line + 4;
                box = Legend.AlignmentVertical == LegendAlignmentVertical.TopOutside
                    ? new Rectangle(area.Left, area.Top, area.Width, height)
                    : new Rectangle(area.Left, area.Bottom - height, area.Width, height);
                rest = Legend.AlignmentVertical == LegendAlignmentVertical.TopOutside
                    ? Rectangle.FromLTRB(area.Left, box.Bottom, area.Right, area.Bottom)
                    : Rectangle.FromLTRB(area.Left, area.Top, area.Right, box.Top);
                int total = entries.Sum(en => TextRenderer.MeasureText(en.Key, font).Width + line + 12);
                int x = Legend.AlignmentHorizontal == LegendAlignmentHorizontal.Center ? box.Left + Math.Max(0, (box.Width - total) / 2) : box.Left;
                foreach (KeyValuePair<string, Color> entry in entries)
                {
                    x = DrawLegendEntry(g, entry, font, x, box.Top + 2, line) + 12;
                }
            }
            else
            {
                int height = entries.Count * line;
                int x = Legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside || Legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left ? area.Left : area.Right - width;
                int y = Legend.AlignmentVertical == LegendAlignmentVertical.Center ? area.Top + Math.Max(0, (area.Height - height) / 2)
                    : Legend.AlignmentVertical == LegendAlignmentVertical.Bottom ? area.Bottom - height : area.Top;
                box = new Rectangle(x, y, width, height);
                bool outside = Legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside || Legend.AlignmentHorizontal == LegendAlignmentHorizontal.RightOutside;
                rest = !outside ? area : Legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside
                    ? Rectangle.FromLTRB(box.Right + 4, area.Top, area.Right, area.Bottom)
                    : Rectangle.FromLTRB(area.Left, area.Top, box.Left - 4, area.Bottom);
                foreach (KeyValuePair<string, Color> entry in entries)
                {
                    DrawLegendEntry(g, entry, font, box.Left, y, line);
                    y += line;
                }
            }

            return rest;
        }

        private int DrawLegendEntry(Graphics g, KeyValuePair<string, Color> entry, Font font, int x, int y, int line)
        {
            using (var brush = new SolidBrush(entry.Value))
            {
                g.FillRectangle(brush, x, y + 3, line - 6, line - 6);
            }

            Size size = TextRenderer.MeasureText(entry.Key, font);
            TextRenderer.DrawText(g, entry.Key, font, new Point(x + line, y + 2), Legend.TextColor.IsEmpty ? ForeColor : Legend.TextColor);
            return x + line + size.Width;
        }

        private void DrawPie(Graphics g, Rectangle area, Series series)
        {
            double total = series.Points.Sum(p => Math.Max(0, p.Value));
            int diameter = Math.Min(area.Width, area.Height) - 8;
            if (diameter <= 0)
            {
                return;
            }

            var pie = new Rectangle(area.Left + (area.Width - diameter) / 2, area.Top + (area.Height - diameter) / 2, diameter, diameter);
            if (total <= 0)
            {
                g.DrawEllipse(SystemPens.ControlDark, pie);
                return;
            }

            float start = -90;
            for (int i = 0; i < series.Points.Count; i++)
            {
                SeriesPoint point = series.Points[i];
                float sweep = (float)(360 * Math.Max(0, point.Value) / total);
                using (var brush = new SolidBrush(ColorOf(series, point, i)))
                {
                    g.FillPie(brush, pie, start, sweep);
                }

                g.DrawPie(Pens.White, pie, start, sweep);
                if (series.LabelsVisibility == DefaultBoolean.True && sweep > 0)
                {
                    double angle = (start + sweep / 2) * Math.PI / 180;
                    var centre = new PointF(pie.Left + pie.Width / 2f + (float)(Math.Cos(angle) * diameter / 3), pie.Top + pie.Height / 2f + (float)(Math.Sin(angle) * diameter / 3));
                    string text = series.FormatLabel(point, total);
                    Size size = TextRenderer.MeasureText(text, Font);
                    TextRenderer.DrawText(g, text, Font, new Point((int)centre.X - size.Width / 2, (int)centre.Y - size.Height / 2),
                        series.Label.TextColor.IsEmpty ? Color.Black : series.Label.TextColor);
                }

                start += sweep;
            }
        }

        private void DrawXY(Graphics g, Rectangle area, List<Series> series)
        {
            XYDiagram diagram = _xyDiagram;
            // Arguments are placed as evenly spaced categories in first-seen order, whatever
            // ArgumentScaleType says. Numeric or date arguments therefore get no numeric axis
            // here, unlike DevExpress.
            List<string> arguments = series.SelectMany(s => s.Points.Select(p => p.Argument)).Distinct().ToList();
            if (arguments.Count == 0)
            {
                return;
            }

            List<Series> stacked = series.Where(s => s.IsStacked).ToList();
            List<Series> sideBySide = series.Where(s => !s.IsStacked && !s.IsLine).ToList();
            double max = 0;
            foreach (string argument in arguments)
            {
                max = Math.Max(max, stacked.Sum(s => s.Points.Where(p => p.Argument == argument).Sum(p => Math.Max(0, p.Value))));
                foreach (Series s in series.Where(x => !x.IsStacked))
                {
                    max = Math.Max(max, s.Points.Where(p => p.Argument == argument).Select(p => p.Value).DefaultIfEmpty(0).Max());
                }
            }

            max = NiceMax(max);
            bool rotated = diagram.Rotated;
            Font font = Font;
            int argumentSpace = arguments.Max(a => TextRenderer.MeasureText(a ?? string.Empty, font).Width) + 6;
            int valueSpace = TextRenderer.MeasureText(max.ToString(CultureInfo.CurrentCulture), font).Width + 6;
            bool xTitle = diagram.AxisX.Title.Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(diagram.AxisX.Title.Text);
            bool yTitle = diagram.AxisY.Title.Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(diagram.AxisY.Title.Text);
            int left = (rotated ? Math.Min(argumentSpace, area.Width / 3) : valueSpace) + ((rotated ? xTitle : yTitle) ? font.Height + 4 : 0);
            int bottom = font.Height + 6 + ((rotated ? yTitle : xTitle) ? font.Height + 4 : 0);
            var plot = Rectangle.FromLTRB(area.Left + left, area.Top + 4, area.Right - 8, area.Bottom - bottom);
            if (plot.Width <= 4 || plot.Height <= 4)
            {
                return;
            }

            g.DrawLine(SystemPens.ControlDark, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(SystemPens.ControlDark, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

            // value grid and labels
            const int steps = 5;
            // The value axis always runs from zero to NiceMax in five equal steps.
            // NumericScaleOptions, Axis.Reverse, Axis.Visibility and the AxisLabel settings are
            // never read, though DevExpress applies them.
            for (int i = 0; i <= steps; i++)
            {
                double value = max * i / steps;
                string text = value.ToString("G4", CultureInfo.CurrentCulture);
                if (rotated)
                {
                    int x = plot.Left + (int)(plot.Width * i / (double)steps);
                    g.DrawLine(Pens.Gainsboro, x, plot.Top, x, plot.Bottom);
                    Size size = TextRenderer.MeasureText(text, font);
                    TextRenderer.DrawText(g, text, font, new Point(x - size.Width / 2, plot.Bottom + 2), ForeColor);
                }
                else
                {
                    int y = plot.Bottom - (int)(plot.Height * i / (double)steps);
                    g.DrawLine(Pens.Gainsboro, plot.Left, y, plot.Right, y);
                    TextRenderer.DrawText(g, text, font, new Rectangle(area.Left, y - font.Height / 2, left - 4, font.Height), ForeColor, TextFormatFlags.Right);
                }
            }

            if (xTitle || yTitle)
            {
                DrawAxisTitles(g, area, plot, diagram, rotated, font);
            }

            int slots = arguments.Count;
            double slot = (rotated ? plot.Height : plot.Width) / (double)slots;
            // Values below zero are clamped to zero, so negative bars and line points sit on the
            // axis. DevExpress draws them below the zero line.
            Func<double, float> scale = v => (float)((rotated ? plot.Width : plot.Height) * Math.Max(0, v) / max);
            for (int a = 0; a < slots; a++)
            {
                string argument = arguments[a];
                double slotStart = a * slot;

                // argument label
                if (rotated)
                {
                    int y = plot.Top + (int)(slotStart + slot / 2);
                    TextRenderer.DrawText(g, argument, font, new Rectangle(area.Left, y - font.Height / 2, left - 4, font.Height), ForeColor, TextFormatFlags.Right | TextFormatFlags.EndEllipsis);
                }
                else
                {
                    var bounds = new Rectangle(plot.Left + (int)slotStart, plot.Bottom + 2, (int)slot, font.Height);
                    TextRenderer.DrawText(g, argument, font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
                }

                int groups = sideBySide.Count + (stacked.Count > 0 ? 1 : 0);
                double barWidth = slot * 0.7 / Math.Max(1, groups);
                double offset = slot * 0.15;
                int group = 0;
                foreach (Series s in sideBySide)
                {
                    SeriesPoint point = s.Points.FirstOrDefault(p => p.Argument == argument);
                    if (point != null)
                    {
                        DrawBar(g, plot, rotated, slotStart + offset + group * barWidth, barWidth, 0, scale(point.Value), ColorOf(s, point, series.IndexOf(s)));
                        if (s.LabelsVisibility == DefaultBoolean.True)
                        {
                            DrawValueLabel(g, plot, rotated, slotStart + offset + group * barWidth, barWidth, scale(point.Value), s.FormatLabel(point, point.Value), font);
                        }
                    }

                    group++;
                }

                if (stacked.Count > 0)
                {
                    float baseValue = 0;
                    double total = stacked.Sum(s => s.Points.Where(p => p.Argument == argument).Sum(p => Math.Max(0, p.Value)));
                    foreach (Series s in stacked)
                    {
                        SeriesPoint point = s.Points.FirstOrDefault(p => p.Argument == argument);
                        if (point == null)
                        {
                            continue;
                        }

                        float length = scale(point.Value);
                        DrawBar(g, plot, rotated, slotStart + offset + group * barWidth, barWidth, baseValue, length, ColorOf(s, point, series.IndexOf(s)));
                        if (s.LabelsVisibility == DefaultBoolean.True && length > font.Height)
                        {
                            DrawValueLabel(g, plot, rotated, slotStart + offset + group * barWidth, barWidth, baseValue + length / 2 + font.Height / 2f, s.FormatLabel(point, total), font);
                        }

                        baseValue += length;
                    }

                    if (diagram.DefaultPane.StackedBarTotalLabel.Visible)
                    {
                        DrawValueLabel(g, plot, rotated, slotStart + offset + group * barWidth, barWidth, baseValue + font.Height, total.ToString("G", CultureInfo.CurrentCulture), font);
                    }
                }
            }

            foreach (Series s in series.Where(x => x.IsLine))
            {
                var points = new List<PointF>();
                for (int a = 0; a < slots; a++)
                {
                    SeriesPoint point = s.Points.FirstOrDefault(p => p.Argument == arguments[a]);
                    if (point == null)
                    {
                        continue;
                    }

                    double centre = a * slot + slot / 2;
                    points.Add(rotated
                        ? new PointF(plot.Left + scale(point.Value), plot.Top + (float)centre)
                        : new PointF(plot.Left + (float)centre, plot.Bottom - scale(point.Value)));
                }

                Color color = ColorOf(s, null, series.IndexOf(s));
                using (var pen = new Pen(color, 2))
                using (var brush = new SolidBrush(color))
                {
                    if (points.Count > 1)
                    {
                        g.DrawLines(pen, points.ToArray());
                    }

                    foreach (PointF p in points)
                    {
                        // Markers are always 6-pixel filled circles, because MarkerVisibility and
                        // PointMarkerOptions are never read, unlike DevExpress.
                        g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                    }
                }
            }
        }

        private void DrawAxisTitles(Graphics g, Rectangle area, Rectangle plot, XYDiagram diagram, bool rotated, Font font)
        {
            Axis horizontalAxis = rotated ? (Axis)diagram.AxisY : diagram.AxisX;
            Axis verticalAxis = rotated ? (Axis)diagram.AxisX : diagram.AxisY;
            if (horizontalAxis.Title.Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(horizontalAxis.Title.Text))
            {
                TextRenderer.DrawText(g, horizontalAxis.Title.Text, font, new Rectangle(plot.Left, area.Bottom - font.Height - 2, plot.Width, font.Height + 2), ForeColor, TextFormatFlags.HorizontalCenter);
            }

            if (verticalAxis.Title.Visibility == DefaultBoolean.True && !string.IsNullOrEmpty(verticalAxis.Title.Text))
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(area.Left, plot.Top + plot.Height / 2f);
                g.RotateTransform(-90);
                using (var format = new StringFormat { Alignment = StringAlignment.Center })
                using (var brush = new SolidBrush(ForeColor))
                {
                    g.DrawString(verticalAxis.Title.Text, font, brush, new RectangleF(-plot.Height / 2f, 0, plot.Height, font.Height + 2), format);
                }

                g.Restore(state);
            }
        }

        private static void DrawBar(Graphics g, Rectangle plot, bool rotated, double position, double thickness, float from, float length, Color color)
        {
            RectangleF bar = rotated
                ? new RectangleF(plot.Left + from, plot.Top + (float)position, length, (float)thickness)
                : new RectangleF(plot.Left + (float)position, plot.Bottom - from - length, (float)thickness, length);
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, bar);
            }
        }

        private void DrawValueLabel(Graphics g, Rectangle plot, bool rotated, double position, double thickness, float at, string text, Font font)
        {
            Size size = TextRenderer.MeasureText(text, font);
            Point location = rotated
                ? new Point(plot.Left + (int)at + 2, plot.Top + (int)(position + thickness / 2) - size.Height / 2)
                : new Point(plot.Left + (int)(position + thickness / 2) - size.Width / 2, plot.Bottom - (int)at - 2);
            TextRenderer.DrawText(g, text, font, location, ForeColor);
        }

        private static double NiceMax(double max)
        {
            if (max <= 0)
            {
                return 1;
            }

            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(max)));
            foreach (double step in new[] { 1, 2, 2.5, 5, 10 })
            {
                if (step * magnitude >= max)
                {
                    return step * magnitude;
                }
            }

            return 10 * magnitude;
        }
    }
}

namespace DevExpress.XtraCharts.Printing
{
    /// <summary>Print options of a chart.</summary>
    public enum PrintSizeMode { None, Stretch, Zoom }
}
