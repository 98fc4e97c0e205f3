/*
 * Supplies the default look for the report charts: a chart area with a white-to-grey gradient and
 * dashed grey grids, a series with a dark red to tomato diagonal gradient and smart labels, and a
 * reset that strips a Chart down to one title and one bottom-docked legend.
 * SetBackgroundSecondaryCompliment picks a lighter gradient partner for a point's color. The area
 * and the series share the two static colors at the end of the class. SetChartToDefault clears all
 * series and chart areas, so any area or series added to a chart before that call is discarded.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using MELRERO.Core;

namespace MELRERO.Protect.Reports
{
    internal static class ChartUtility
    {
        // This method will create a new chart area with default settings.
        internal static ChartArea CreateDefaultChartArea()
        {
            // If any setter below throws, the catch disposes the half-built area and rethrows; on
            // success the caller owns the returned area.
            var chartArea = new ChartArea();

            try
            {
                chartArea.BorderColor = Color.Black;
                chartArea.BackColor = Color.White;
                chartArea.BackGradientStyle = GradientStyle.TopBottom;
                chartArea.BackSecondaryColor = Color.FromArgb(0xE0, 0xE0, 0xE0);

                // Chart Style Settings
                chartArea.ShadowColor = Color.Transparent;

                // Setup the X and Y axis
                chartArea.AxisX.LineColor = _lineColor;
                chartArea.AxisX.MajorGrid.LineColor = _gray;
                chartArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                // FixedCount with an interval of 1 puts a tick and label at every X step, so each
                // category keeps its own label; IsLabelAutoFit lets the chart shrink or wrap
                // labels to fit.
                chartArea.AxisX.IntervalAutoMode = IntervalAutoMode.FixedCount;
                chartArea.AxisX.Interval = 1;
                chartArea.AxisX.IsLabelAutoFit = true;

                chartArea.AxisX2.LineColor = _lineColor;

                chartArea.AxisY.LineColor = _lineColor;
                chartArea.AxisY.MajorGrid.LineColor = _gray;
                chartArea.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
                // VariableCount lets the chart choose how many Y intervals to draw from the value
                // range instead of using a fixed step.
                chartArea.AxisY.IntervalAutoMode = IntervalAutoMode.VariableCount;
                chartArea.AxisY.IsLabelAutoFit = true;

                chartArea.AxisY2.LineColor = _lineColor;

                chartArea.BorderDashStyle = ChartDashStyle.Solid;

                return chartArea;
            }
            catch
            {
                chartArea.Dispose();
                throw;
            }
        }

        //This method will create a new series with default setting

        internal static Series CreateDefaultSeries()
        {
            // Same ownership pattern as the chart area: disposed and rethrown on failure, handed
            // to the caller otherwise.
            var series = new Series();
            try
            {
                series.BackGradientStyle = GradientStyle.DiagonalLeft;
                series.BorderColor = _gray;
                series.ShadowOffset = 1;
                series.ShadowColor = Color.Gray;

                // Smart labels let the chart move point labels so they do not overlap.
                series.SmartLabelStyle = new SmartLabelStyle
                {
                    Enabled = true
                };

                // DarkRed with Tomato is the same pair SetBackgroundSecondaryCompliment gives a
                // DarkRed point.
                series.Color = Color.DarkRed;
                series.BackSecondaryColor = Color.Tomato;

                return series;
            }
            catch
            {
                series.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Set secondary background color based on point color.  Example:  red point is tomato background color.
        /// </summary>
        /// <param name="properties">properties of the chart</param>
        internal static void SetBackgroundSecondaryCompliment(DataPointCustomProperties properties)
        {
            Argument.NotNull(properties, "properties");
            // ToKnownColor only recognises colors created from a known color name; a color built
            // from ARGB values yields no known color, even when its components match one, and so
            // gets White.
            switch (properties.Color.ToKnownColor())
            {
                case KnownColor.DarkRed:
                    properties.BackSecondaryColor = Color.Tomato;
                    break;

                case KnownColor.DarkOrange:
                    properties.BackSecondaryColor = Color.Orange;
                    break;

                case KnownColor.ForestGreen:
                    properties.BackSecondaryColor = Color.LimeGreen;
                    break;

                case KnownColor.DarkGreen:
                    properties.BackSecondaryColor = Color.Green;
                    break;

                case KnownColor.Gold:
                    properties.BackSecondaryColor = Color.Yellow;
                    break;

                // Gainsboro maps to itself, so those points get a flat fill with no visible
                // gradient.
                case KnownColor.Gainsboro:
                    properties.BackSecondaryColor = Color.Gainsboro;
                    break;

                case KnownColor.Yellow:
                    properties.BackSecondaryColor = Color.LightYellow;
                    break;

                case KnownColor.DarkGray:
                    properties.BackSecondaryColor = Color.Silver;
                    break;

                case KnownColor.DarkBlue:
                    properties.BackSecondaryColor = Color.Blue;
                    break;

                default:
                    properties.BackSecondaryColor = Color.White;
                    break;
            }
        }

        /// <summary>
        /// Reset the chart to the default title, legend and rendering settings.
        /// </summary>
        internal static void SetChartToDefault(Chart chart)
        {
            // BeginInit and EndInit bracket the whole reset so the changes are applied as one
            // batch.
            chart.BeginInit();
            chart.BackColor = Color.Empty;
            chart.Legends.Clear();
            chart.Series.Clear();
            chart.ChartAreas.Clear();
            chart.Titles.Clear();
            chart.BorderlineColor = Color.WhiteSmoke;
            chart.BorderSkin = new BorderSkin();
            chart.BorderSkin.SkinStyle = BorderSkinStyle.None;
            // Copies the WhiteSmoke border line color set just above, so this line must stay after
            // that assignment.
            chart.BorderSkin.BorderColor = chart.BorderlineColor;
            chart.BorderSkin.BorderDashStyle = ChartDashStyle.Solid;
            chart.BorderSkin.BorderWidth = 1;
            chart.BorderSkin.PageColor = Color.White;

            var chartTitle = chart.Titles.Add("Chart");
            chartTitle.Font = new Font("Verdana", 10, FontStyle.Bold);
            chartTitle.ShadowColor = Color.Gray;
            chartTitle.ShadowOffset = 1;

            var legend = new Legend();
            try
            {
                legend.BackColor = Color.White;
                legend.BorderColor = Color.White;
                legend.Docking = Docking.Bottom;
                legend.LegendStyle = LegendStyle.Table;
                legend.ShadowColor = Color.Transparent;
                legend.TextWrapThreshold = 45;

                chart.Legends.Add(legend);
            }
            catch
            {
                legend.Dispose();
                throw;
            }

            // Legends was cleared and one legend added, so this block runs whenever the Add
            // succeeded; it replaces the Table style set above with Column and sets an 8-point
            // Arial font.
            if (chart.Legends.Count != 0)
            {
                chart.Legends[0].Font = new Font("Arial", 8);
                chart.Legends[0].Docking = Docking.Bottom;
                chart.Legends[0].LegendStyle = LegendStyle.Column;
            }

            chart.Palette = ChartColorPalette.EarthTones;
            chart.AntiAliasing = AntiAliasingStyles.All;
            chart.TextAntiAliasingQuality = TextAntiAliasingQuality.High;
            chart.EndInit();
        }

        #region ==========  Private Members  ==========

        /// <summary>
        /// Shared by the grid lines of both axes and by the default series border.
        /// </summary>
        private static readonly Color _gray = Color.FromArgb(0xC0, 0xC0, 0xC0);
        private static readonly Color _lineColor = Color.FromArgb(0x78, 0xB8, 0x86, 0x0B);

        #endregion
    }
}
