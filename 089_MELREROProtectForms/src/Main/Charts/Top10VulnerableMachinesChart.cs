/*
 * Fetches the top ten vulnerable machines through ChartController and draws each model series as a
 * stacked bar series. The first series gets the missing-patch colour and legend. A second series
 * gets the product-level colour and legend only when there are exactly two series. The axis is
 * sized to the largest stacked total for one label across all series.
 */
namespace MELRERO.Protect.Forms.Main.Charts
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using DevExpress.XtraCharts;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Main;
    using MELRERO.UI.UserControls;

    internal sealed class Top10VulnerableMachinesChart : IChart
    {
        public void Display(ChartModel model, ChartControl control)
        {
            // The per-point loop here does not update maxPoint. Its value comes only from the
            // stacked totals computed below.
            int maxPoint = 0;
            control.BeginInit();
            control.ResetToDefault();
            control.Titles[0].Text = FormResources.ChartTop10VulnerableMachines;

            foreach (STPointCollection series in model.Series)
            {
                Series bars = ChartExtensions.CreateDefaultSeries(string.Empty, ViewType.StackedBar);
                series.ForEachBackwards(chartPoint =>
                {
                    bars.Points.Add(new SeriesPoint(chartPoint.Label, chartPoint.YValue));
                });

                control.Series.Add(bars);
            }

            // The axis is sized to the largest stacked total for one label across all series. Max
            // throws on an empty sequence, so with no points the axis maximum stays 0.
            var points = model.Series.SelectMany(s => s).ToList();
            if (points.Count > 0)
            {
                // For example, if the first series has M1=5 and the second has M1=3 and M2=6, the
                // totals are M1=8 and M2=6, so maxPoint is 8.
                maxPoint = Math.Max(maxPoint, points.GroupBy(x => x.Label).Max(g => g.Sum(x => x.YValue)));
            }

            // This requires at least one series, because the collection is indexed at 0.
            control.Series[0].LegendText = FormResources.MissingPatches;
            control.Series[0].View.Color = STUserLookAndFeel.PatchBreakDownMissingPatch;
            // The second series is styled only when there are exactly two. With three or more
            // series, series after the first keep their default colour and legend.
            if (control.Series.Count == 2)
            {
                control.Series[1].View.Color = STUserLookAndFeel.PatchBreakDownMissingProductLevel;
                control.Series[1].LegendText = FormResources.MissingProductLevels;
            }

            control.AutoSizeAxis(maxPoint);
            control.EndInit();
        }

        public Task<ChartModel> FindChartModelAsync(CancellationToken cancellationToken)
        {
            return ChartController.FetchTop10VulnerableMachinesChartDataAsync(cancellationToken);
        }
    }
}
