/*
 * Draws missing patches by age group as bars, with one bar series per point collection in the
 * model. The value axis is sized to the largest bar across all series.
 */
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraCharts;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Main;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main.Charts
{
    internal sealed class MissingPatchesByAgeRangeChart : IChart
    {
        public void Display(ChartModel model, ChartControl control)
        {
            // Starts at 0, so an empty model sizes the axis from zero. With bars 3, 12 and 7, max
            // ends at 12.
            var max = 0;

            control.BeginInit();
            control.ResetToDefault();
            control.Titles[0].Text = FormResources.MissingPatchesByAgeGroup;

            foreach (STPointCollection stPoint in model.Series)
            {
                // Every series gets the same legend text and colour, so several collections look
                // alike in the legend.
                var series = ChartExtensions.CreateDefaultSeries(string.Empty, ViewType.Bar);

                series.LegendText = FormResources.MissingPatches;
                series.View.Color = STUserLookAndFeel.PatchBreakDownMissingPatch;

                foreach (STPoint chartPoint in stPoint)
                {
                    max = System.Math.Max(max, chartPoint.YValue);
                    series.Points.Add(new SeriesPoint(chartPoint.Label, chartPoint.YValue));
                }

                control.Series.Add(series);
            }

            control.AutoSizeAxis(max);
            control.EndInit();
        }

        public Task<ChartModel> FindChartModelAsync(CancellationToken cancellationToken)
        {
            return ChartController.FetchMissingPatchesByAgeRangeChartDataAsync(cancellationToken);
        }
    }
}
