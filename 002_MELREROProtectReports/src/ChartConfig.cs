/*
 * Holds chart settings and series data, then applies them to a Windows Forms chart. Callers fill
 * SeriesCollection with StSeries objects of StPoint values, set size and axis options, and call
 * ConfigureChart. That method applies the default styling, title and legend fonts, and a layout
 * chosen by chart type, then adds one chart series per StSeries. Sizes are kept in inches and
 * turned into pixels at a fixed 128 per inch. Colours are KnownColor names, parsed only when the
 * chart is configured.
 */
namespace MELRERO.Protect.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms.DataVisualization.Charting;

    using MELRERO.Core;

    /// <summary>
    /// Class used to configure a chart.
    /// </summary>
    internal sealed class ChartConfig
    {
        #region Constants
        /// <summary>
        /// Pixels per inch used by HeightInPixels and WidthInPixels; for example, 2.5 inches
        /// becomes 320 pixels.
        /// </summary>
        private const int ScreenResolution = 128;
        #endregion

        private readonly ChartType _chartType;

        /// <summary>
        /// True only for Column charts, as set by the titled constructor; it picks the label style
        /// returned by CustomAttributes.
        /// </summary>
        private readonly bool _showLabelAsValue;

        /// <summary>
        /// Read at the end of ConfigureChart; when false, the legends are cleared after the series
        /// are added.
        /// </summary>
        private readonly bool _showLegend;

        /// <summary>
        /// Holds one entry per chart series; LegendFontSize reads the point count of the first
        /// entry.
        /// </summary>
        private readonly List<StSeries> _seriesCollection = new List<StSeries>();

        private readonly String _title;

        private readonly String _xAxisLabel = string.Empty; 

        /// <summary>
        /// Default 3.168 inches, which becomes 406 pixels after 405.504 is rounded.
        /// </summary>
        private float _heightInInches = 3.168f;

        private float _widthInInches = 2.500f;

        private bool _displayZeroValues;

        private string _yAxisLabel;

        private ChartValueType _yAxisValueType;

        /// <summary>
        /// Every constructor runs this one, so the legend flag always starts true.
        /// </summary>
        internal ChartConfig()
        {
            this._showLegend = true;
        }

        /// <summary>
        /// Only Column turns on value labels; other types get LabelStyle=Disabled.
        /// </summary>
        internal ChartConfig(String title, ChartType chartType)
            : this()
        {
            this._title = title;
            this._chartType = chartType;
            if (chartType == ChartType.Column)
            {
                this._showLabelAsValue = true;
            }
        }

        internal ChartType ChartType
        {
            get
            {
                return this._chartType;
            }
        }

        /// <summary>
        /// String of custom attributes for the chart series.  Primary use is enabling/disabling the chart labels.
        /// </summary>
        internal string CustomAttributes
        {
            get
            {
                // The returned string is assigned to each series' CustomProperties in
                // ConfigureSeries.
                if (!this._showLabelAsValue)
                {
                    return "LabelStyle=Disabled";
                }
                return "LabelStyle=Top";
            }
        }

        internal bool DisplayZeroValues
        {
            set
            {
                this._displayZeroValues = value;
            }
        }

        internal float HeightInInches
        {
            set
            {
                this._heightInInches = value;
            }
        }

        internal int HeightInPixels
        {
            get
            {
                // Convert.ToInt32 rounds rather than truncates: 3.168 × 128 = 405.504, which gives
                // 406.
                return Convert.ToInt32(this._heightInInches*ScreenResolution);
            }
        }

        internal float LegendFontSize
        {
            get
            {
                // Needs at least one series in SeriesCollection, because the first entry is
                // indexed directly.
                int points = this._seriesCollection[0].Points.Count;
                // Five points or fewer keep a 9 pt legend; six or more drop it to 7.5 pt.
                if (points <= 5)
                {
                    return 9f;
                }
                else if (points > 5)
                {
                    return 7.5f;
                }
                else return -1f;
            }
        }

        internal IList<StSeries> SeriesCollection
        {
            get
            {
                return this._seriesCollection;
            }
        }

        internal string Title
        {
            get
            {
                return this._title;
            }
        }

        internal float TitleFontSize
        {
            get
            {
                // Font size shrinks as the title grows: up to 12 characters gives 14 pt, 13–20
                // gives 12 pt, 21–28 gives 10 pt and over 28 gives 9 pt, so a 25-character title
                // gets 10 pt. The title must not be null when this is read.
                if (this._title.Length <= 12)
                {
                    return 14f;
                }
                else
                {
                    if (this._title.Length <= 20)
                    {
                        return 12f;
                    }
                    else
                    {
                        if (this._title.Length > 28)
                        {
                            return 9f;
                        }
                        else
                        {
                            return 10f;
                        }
                    }
                }
            }
        }

        internal float WidthInInches
        {
            set
            {
                this._widthInInches = value;
            }
        }

        internal int WidthInPixels
        {
            get
            {
                return Convert.ToInt32(this._widthInInches * ScreenResolution);
            }
        }

        internal string YAxisLabel
        {
            set
            {
                this._yAxisLabel = value;
            }
        }

        internal ChartValueType YAxisValueType
        {
            set
            {
                this._yAxisValueType = value;
            }
        }

        internal void ConfigureChart(Chart chart)
        {
            Argument.NotNull(chart, "chart");
            // Set up default look
            ChartUtility.SetChartToDefault(chart);

            // Destroy the line that is added underneath the title by the default look
            chart.BorderSkin.PageColor = Color.White;

            chart.ChartAreas.Add(ChartUtility.CreateDefaultChartArea());

            // Configure the chart's title
            chart.Titles[0].Text = this.Title;
            chart.Titles[0].Font = new Font(@"Arial", this.TitleFontSize);

            // Configure the chart's legend text size
            if (this.LegendFontSize > 0f && chart.Legends.Count > 0)
            {
                // Guarded by the legend count, unlike the switch below.
                chart.Legends[0].Font = new Font(@"Arial", this.LegendFontSize);
            }

            // The Pie, StackedBar and Line cases index Legends[0] without a check, so for those
            // types the chart must already hold a legend. Any type not listed gets no sizing here,
            // and MapChartType later throws for it.
            switch (this.ChartType)
            {
                case ChartType.Pie:
                    chart.Legends[0].Docking = Docking.Bottom;
                    chart.Legends[0].LegendStyle = LegendStyle.Column;
                    chart.Size = new Size(this.WidthInPixels, this.HeightInPixels);
                    break;
                case ChartType.StackedBar:
                    chart.Legends[0].Docking = Docking.Bottom;
                    chart.Legends[0].LegendStyle = LegendStyle.Column;
                    chart.Size = new Size(this.WidthInPixels, this.HeightInPixels);
                    chart.ChartAreas[0].AxisX.Interval = 1d; // No automatic omitting of X-axis labels, display all labels
                    if (!string.IsNullOrEmpty(this._xAxisLabel))
                    {
                        chart.ChartAreas[0].AxisX.Title = this._xAxisLabel;
                    }
                    break;
                case ChartType.Column:
                    chart.Size = new Size(this.WidthInPixels, this.HeightInPixels);
                    chart.ChartAreas[0].AxisX.LabelStyle.Angle = -30; // Otherwise the labels overlap when too many are shown
                    // At the default 2.5 inches the width is 320 pixels, below 400, so labels drop
                    // to 6 pt; a width of 3.125 inches (exactly 400 pixels) or more keeps the
                    // default font.
                    if (this.WidthInPixels < 400)
                    {
                        chart.ChartAreas[0].AxisX.LabelStyle.Font = new Font(@"Arial", 6f);
                    }
                    chart.ChartAreas[0].AxisX.Interval = 1d; // No automatic omitting of X-axis labels, display all labels
                    if (!string.IsNullOrEmpty(this._xAxisLabel))
                    {
                        chart.ChartAreas[0].AxisX.Title = this._xAxisLabel;
                    }
                    // Among these cases, only the Column case applies a y-axis title.
                    if (!string.IsNullOrEmpty(this._yAxisLabel))
                    {
                        chart.ChartAreas[0].AxisY.Title = this._yAxisLabel;
                    }
                    break;
                case ChartType.Line:
                    chart.Legends[0].Docking = Docking.Bottom;
                    chart.Legends[0].LegendStyle = LegendStyle.Column;
                    chart.Size = new Size(this.WidthInPixels, this.HeightInPixels);
                    chart.ChartAreas[0].AxisX.LabelStyle.Angle = -30; // Otherwise the labels overlap when too many are shown
                    chart.ChartAreas[0].AxisX.Interval = 1d; // No automatic omitting of X-axis labels, display all labels
                    // Line charts are drawn flat even if the default area has 3D enabled.
                    chart.ChartAreas[0].Area3DStyle.Enable3D = false;
                    if (!string.IsNullOrEmpty(this._xAxisLabel))
                    {
                        chart.ChartAreas[0].AxisX.Title = this._xAxisLabel;
                    }
                    break;
            }

            this.ConfigureSeriesCollection(chart);
            // The legend is removed only after the series are in, so clearing it does not depend
            // on the series setup.
            if (!this._showLegend)
            {
                chart.Legends.Clear();
            }
        }

        /// <summary>
        /// Adds the series in list order; if one of them throws, the series added before it stay in
        /// the chart.
        /// </summary>
        internal void ConfigureSeriesCollection(Chart chart)
        {
            foreach (StSeries series in this.SeriesCollection)
            {
                ConfigureSeries(chart, series);
            }
        }

        internal void SetHeightWidthInInches(float heightInInches, float widthInInches)
        {
            this._heightInInches = heightInInches;
            this._widthInInches = widthInInches;
        }

        private void ConfigurePoint(StPoint point, Series seriesControl)
        {
            // index stays -1 and add stays false when a point is skipped, so the colour step below
            // only touches points that were actually added.
            int index = -1;
            bool add = false;
            // A labelled point uses its label as the X value, and an unlabelled one is placed at X
            // 0. Either way a zero Y value is dropped unless DisplayZeroValues was set, so points
            // ("A", 0) and ("B", 5) show only B by default.
            if (point.Label != null)
            {
                if (this._displayZeroValues || point.YValue != 0)
                {
                    index = seriesControl.Points.AddXY(point.Label, point.YValue);
                    add = true;
                }
            }
            else
            {
                if (this._displayZeroValues || point.YValue != 0)
                {
                    index = seriesControl.Points.AddXY(0d, point.YValue);
                    add = true;
                }
            }

            if (add)
            {
                if (point.Color != null)
                {
                    // The colour string must be a KnownColor member name such as "Red"; any other
                    // name makes Enum.Parse throw ArgumentException, and ConfigureSeries then
                    // disposes the series.
                    seriesControl.Points[index].Color = Color.FromKnownColor((KnownColor)Enum.Parse(typeof(KnownColor), point.Color));
                    ChartUtility.SetBackgroundSecondaryCompliment(seriesControl.Points[index]);
                }
            }
        }

        private void ConfigureSeries(Chart chart, StSeries seriesConfig)
        {
            // The series is built in full and added to the chart only at the end; if any step
            // throws, it is disposed and the exception rethrown, so the chart never holds a
            // half-built series.
            Series series = ChartUtility.CreateDefaultSeries();
            try
            {
                series.ChartType = MapChartType(this.ChartType);
                series.CustomProperties = this.CustomAttributes;
                series.LabelForeColor = Color.Black;
                series.YValueType = (System.Windows.Forms.DataVisualization.Charting.ChartValueType)this._yAxisValueType;
                if (this.ChartType == ChartType.Line)
                {
                    // Line series are drawn without a shadow.
                    series.ShadowOffset = 0;
                }
                if (seriesConfig.Color != null)
                {
                    // The series colour is parsed by KnownColor name, like point colours; a point
                    // with its own colour overrides it.
                    series.Color = Color.FromKnownColor((KnownColor)Enum.Parse(typeof(KnownColor), seriesConfig.Color));
                    ChartUtility.SetBackgroundSecondaryCompliment(series);
                }
                series.SmartLabelStyle = new SmartLabelStyle() {Enabled = true};
                if (seriesConfig.LegendText != null)
                {
                    series.LegendText = seriesConfig.LegendText;
                }

                foreach (StPoint point in seriesConfig.Points)
                {
                    ConfigurePoint(point, series);
                }
                chart.Series.Add(series);
            }
            catch (Exception)
            {
                series.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Any value other than the four listed types throws ArgumentOutOfRangeException with the
        /// resource message.
        /// </summary>
        private static SeriesChartType MapChartType(ChartType chartType)
        {
            switch (chartType)
            {
                case ChartType.Column:
                    return SeriesChartType.Column;
                case ChartType.Line:
                    return SeriesChartType.Line;
                case ChartType.Pie:
                    return SeriesChartType.Pie;
                case ChartType.StackedBar:
                    return SeriesChartType.StackedBar;
                default:
                    throw new ArgumentOutOfRangeException("chartType", chartType, Properties.Resources.InvalidChartType);
            }
        }
    }

    /// <summary>
    /// Immutable data point made of a label, an integer Y value and an optional KnownColor name; a
    /// null colour leaves the point colour unset in ConfigurePoint.
    /// </summary>
    internal sealed class StPoint
    {
        private readonly string _color;

        private readonly string _label;

        private readonly int _y;

        internal StPoint(string label, int y)
        {
            this._label = label;
            this._y = y;
        }

        internal StPoint(string label, int y, string color)
        {
            this._color = color;
            this._label = label;
            this._y = y;
        }

        internal string Color
        {
            get
            {
                return this._color;
            }
        }

        internal string Label
        {
            get
            {
                return this._label;
            }
        }

        internal int YValue
        {
            get
            {
                return this._y;
            }
        }
    }

    /// <summary>
    /// Collects the points of one chart series, with optional legend text and colour name; the
    /// parameterless constructor leaves both null, so ConfigureSeries skips setting them.
    /// </summary>
    internal sealed class StSeries
    {
        private readonly string _color;

        private readonly string _legendText;

        private readonly List<StPoint> _points = new List<StPoint>();

        internal StSeries()
        {
        }

        internal StSeries(string legendText, string color)
        {
            this._legendText = legendText;
            this._color = color;
        }

        internal string Color
        {
            get
            {
                return this._color;
            }
        }

        internal string LegendText
        {
            get
            {
                return this._legendText;
            }
        }

        internal IList<StPoint> Points
        {
            get
            {
                return this._points;
            }
        }

        /// <summary>
        /// Every Add and Insert overload rejects a null label, so the unlabelled path in
        /// ConfigurePoint is reached only when StPoint objects are added to Points directly.
        /// </summary>
        internal void Add(string label, int y)
        {
            Argument.NotNull(label, "label");
            this._points.Add(new StPoint(label, y));
        }

        internal void Add(string label, int y, string color)
        {
            Argument.NotNull(label, "label");
            this._points.Add(new StPoint(label, y, color));
        }

        /// <summary>
        /// Strips every ": " from the label and appends the value in parentheses, so "Critical: "
        /// with "12" becomes "Critical (12)"; formatting uses the current culture.
        /// </summary>
        internal void Add(string label, string labelValue, int y)
        {
            Argument.NotNull(label, "label");
            var newLabel =
                string.Format(CultureInfo.CurrentCulture, "{0} ({1})", label.Replace(": ", string.Empty), labelValue);
            this._points.Add(new StPoint(newLabel, y));
        }

        internal void Add(string label, string labelValue, int y, string color)
        {
            Argument.NotNull(label, "label");
            var newLabel =
                string.Format(CultureInfo.CurrentCulture, "{0} ({1})", label.Replace(": ", string.Empty), labelValue);
            this._points.Add(new StPoint(newLabel, y, color));
        }

        /// <summary>
        /// The index must lie between 0 and the point count, as List.Insert requires; inserting at
        /// 0 makes the point the first one plotted.
        /// </summary>
        internal void Insert(int index, string label, int y)
        {
            Argument.NotNull(label, "label");
            this._points.Insert(index, new StPoint(label, y));
        }
    }
}
