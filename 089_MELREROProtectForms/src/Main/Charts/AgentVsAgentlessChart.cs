/*
 * Draws the agent versus agentless pie chart. FindChartModelAsync fetches the model through
 * ChartController, and Display rebuilds the control from the model's first series, with one slice
 * per point.
 */
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Main;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main.Charts
{
    internal sealed class AgentVsAgentlessChart : IChart
    {
        public void Display(ChartModel model, ChartControl control)
        {            
            // ResetToDefault clears the previous refresh's series so redraws do not stack, and
            // BeginInit/EndInit group all the changes into one update.
            control.BeginInit();
            control.ResetToDefault();
            control.Titles[0].Text = FormResources.ChartAgentVsAgentless;

            var series = new Series(FormResources.ChartAgentVsAgentless, ViewType.Pie)
            {
                LabelsVisibility = DefaultBoolean.True
            };

            // Each slice label is the point's label followed by its value: a point labelled X with
            // YValue 40 becomes "X - 40".
            foreach (var pt in model.Series[0])
            {
                series.Points.Add(new SeriesPoint(string.Format(CultureInfo.CurrentCulture, "{0} - {1}", pt.Label, pt.YValue), pt.YValue));
            }

            series.Label.TextPattern = "{A:0}";
            // Only the first two slices are coloured, so the model's first series must hold at
            // least two points.
            series.Points[0].Color = STUserLookAndFeel.BrandWindowsBlue;
            series.Points[1].Color = STUserLookAndFeel.BrandColorPatch;
            control.Series.Add(series);
            control.EndInit();
        }

        public Task<ChartModel> FindChartModelAsync(CancellationToken cancellationToken)
        {
            return ChartController.FetchAgentVersusAgentlessChartDataAsync(cancellationToken);
        }
    }
}
