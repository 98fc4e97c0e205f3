/*
 * Fetches OS distribution data through ChartController and draws it in a ChartControl. Each model
 * series becomes one brand-blue bar series, all named and labelled with MachinesFoundTitle.
 * Display wraps every change between BeginInit and EndInit, calling ResetToDefault first.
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

    internal sealed class OSDistributionChart : IChart
    {
        public void Display(ChartModel model, ChartControl control)
        {
            // Tracks the largest single Y value across all series; the axis is sized to it and
            // stays at 0 when there are no points.
            int maxPoint = 0;
            control.BeginInit();
            control.ResetToDefault();
            control.AutoLayout = false;
            // This requires the control to have at least one title after ResetToDefault.
            control.Titles[0].Text = FormResources.ChartOSDistribution;

            foreach (STPointCollection series in model.Series)
            {
                Series bars = new Series(FormResources.MachinesFoundTitle, ViewType.Bar)
                {
                    LegendText = FormResources.MachinesFoundTitle,
                };

                bars.View.Color = STUserLookAndFeel.BrandWindowsBlue;

                foreach (STPoint point in series)
                {
                    maxPoint = Math.Max(maxPoint, point.YValue);
                    bars.Points.Add(new SeriesPoint(point.Label, point.YValue));
                }

                control.Series.Add(bars);
            }

            control.AutoSizeAxis(maxPoint);
            control.EndInit();
        }

        public Task<ChartModel> FindChartModelAsync(CancellationToken cancellationToken)
        {
            return ChartController.FetchOSDistributionChartDataAsync(cancellationToken);
        }
    }
}
