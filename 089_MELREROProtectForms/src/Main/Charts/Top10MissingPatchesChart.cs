/*
 * Fetches the top ten missing patches through ChartController and draws each model series as a bar
 * series in the missing-patch colour. The axis is sized to the largest single Y value found, which
 * stays 0 when there are no points. Changes are wrapped between BeginInit and EndInit after
 * ResetToDefault.
 */
namespace MELRERO.Protect.Forms.Main.Charts
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using DevExpress.XtraCharts;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Main;
    using MELRERO.UI.UserControls;

    internal sealed class Top10MissingPatchesChart : IChart
    {
        public void Display(ChartModel model, ChartControl control)
        {
            int maxPoint = 0;
            control.BeginInit();
            control.ResetToDefault();
            control.Titles[0].Text = FormResources.ChartTop10MissingPatches;

            foreach (STPointCollection series in model.Series)
            {
                // Series are created with an empty name; the legend text is set afterwards on the
                // first series only.
                Series bars = ChartExtensions.CreateDefaultSeries(string.Empty, ViewType.Bar);
                bars.View.Color = STUserLookAndFeel.PatchBreakDownMissingPatch;

                foreach (STPoint point in series)
                {
                    maxPoint = Math.Max(maxPoint, point.YValue);
                    bars.Points.Add(new SeriesPoint(point.Label, point.YValue));
                }

                control.Series.Add(bars);
            }

            // This requires the model to have at least one series, because the collection is
            // indexed at 0. Any further series keep their default legend text.
            control.Series[0].LegendText = FormResources.MissingPatches;
            control.AutoSizeAxis(maxPoint);
            control.EndInit();
        }

        public Task<ChartModel> FindChartModelAsync(CancellationToken cancellationToken)
        {
            return ChartController.FetchTop10MissingPatchesChartDataAsync(cancellationToken);
        }
    }
}
