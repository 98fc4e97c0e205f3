/*
 * Draws missing patches by severity as bar series fetched through ChartController, one series per
 * point collection. The value axis is sized to the largest value seen in any collection.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraCharts;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Main;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main.Charts
{
    internal sealed class MissingPatchesBySeverityChart : IChart
    {
        public void Display(ChartModel model, ChartControl control)
        {
            var max = 0;

            control.BeginInit();
            control.ResetToDefault();
            control.Titles[0].Text = FormResources.ChartMissingPatchesBySeverity;

            foreach (STPointCollection stPoint in model.Series)
            {
                var series = ChartExtensions.CreateDefaultSeries(string.Empty, ViewType.Bar);

                series.LegendText = FormResources.MissingPatches;
                series.View.Color = STUserLookAndFeel.PatchBreakDownMissingPatch;

                // Points are added last to first, so a collection ordered A, B, C shows bars C, B,
                // A.
                ControllerExtensions.ForEachBackwards(stPoint, chartPoint =>
                {
                    series.Points.Add(new SeriesPoint(chartPoint.Label, chartPoint.YValue));
                });

                // Enumerable.Max throws on an empty sequence, so empty collections are skipped and
                // leave max unchanged.
                if (stPoint.Count > 0)
                {
                    // For example, values 5 and 9 after an earlier max of 4 give 9.
                    max = System.Math.Max(max, stPoint.Max(x => x.YValue));
                }

                control.Series.Add(series);
            }

            control.AutoSizeAxis(max);
            control.EndInit();
        }

        public Task<ChartModel> FindChartModelAsync(CancellationToken cancellationToken)
        {
            return ChartController.FetchMissingPatchesBySeverityChartDataAsync(cancellationToken);
        }
    }
}
