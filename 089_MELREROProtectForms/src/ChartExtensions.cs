/*
 * Helpers that give DevExpress charts a common look. AutoSizeAxis rotates an XY diagram and picks
 * the grid spacing for both axes from the largest data value. CreateDefaultSeries builds a series
 * with visible circle markers where its view supports them. ResetToDefault clears a chart's series
 * and titles, then rebuilds an empty bold title and a centred legend between BeginInit and
 * EndInit.
 */
using System;
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using MELRERO.UI.UserControls;
 
namespace MELRERO.Protect.Forms
{
    internal static class ChartExtensions
    {
        internal static void AutoSizeAxis(this ChartControl chart, int maxValue)
        {
            // Charts whose diagram is not an XYDiagram are left unchanged.
            if(chart.Diagram is XYDiagram xyDiagram)
            {
                //Swapping X and Y so bar is drawn in landscape mode
                xyDiagram.Rotated = true;
                // Automatic grid is enabled only for a positive maximum; for 0 or a negative value
                // it is off, and the branches below fall to Ones.
                xyDiagram.AxisY.NumericScaleOptions.AutoGrid =
                xyDiagram.AxisX.NumericScaleOptions.AutoGrid = maxValue > 0;
                //Auto size the axes (x and y) so that the graph looks nice
                if(maxValue < 10)
                {
                    // Each bound is exclusive: 9 gives Ones, 10 and 45 give Tens, 999 gives
                    // Hundreds, and 1000 or more gives Thousands.
                    xyDiagram.AxisY.NumericScaleOptions.GridAlignment =
                    xyDiagram.AxisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Ones;
                }
                else if(maxValue < 100)
                {
                    xyDiagram.AxisY.NumericScaleOptions.GridAlignment =
                    xyDiagram.AxisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Tens;
                }
                else if(maxValue < 1000)
                {
                    xyDiagram.AxisY.NumericScaleOptions.GridAlignment =
                    xyDiagram.AxisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Hundreds;
                }
                else
                {
                    xyDiagram.AxisY.NumericScaleOptions.GridAlignment =
                    xyDiagram.AxisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Thousands;
                }
            }
        }
 
        internal static Series CreateDefaultSeries(string text, ViewType type)
        {
            var series = new Series(text, type);
 
            // Each cast applies its setting only when the series' view is of that kind; any other
            // view is returned with its defaults.
            var view = series.View as PointSeriesView;
            if(view != null)
            {
                view.PointMarkerOptions.Kind = MarkerKind.Circle;
            }
 
            var lineView = series.View as LineSeriesView;
            if(lineView != null)
            {
                lineView.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            }
 
            return series;
        }
 
        internal static void ResetToDefault(this ChartControl chart)
        {
            chart.BeginInit();
            chart.Series.Clear();
            chart.Titles.Clear();
 
            Font font = null;
            try
            {
                var chartTitle = new ChartTitle
                {
                    Text = string.Empty,
                    Alignment = StringAlignment.Center,
                    EnableAntialiasing = DevExpress.Utils.DefaultBoolean.True,
                    Font = font = new Font(WindowsFormsSettings.DefaultFont.FontFamily, 10f, FontStyle.Bold)
                };
                chart.Titles.Add(chartTitle);
            }
            catch(Exception)
            {
                // The font is disposed only if building or adding the title throws; on success the
                // title keeps using it.
                font?.Dispose();
                throw;
            }
 
            chart.AutoLayout = true;
            chart.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
            chart.Legend.AlignmentVertical = LegendAlignmentVertical.BottomOutside;
            chart.Legend.Font = STUserLookAndFeel.CreateDefaultFontInstance();
            chart.Legend.Visibility = DevExpress.Utils.DefaultBoolean.True;
            chart.EndInit();
        }
    }
}
