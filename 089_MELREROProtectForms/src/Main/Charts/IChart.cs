using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraCharts;
using MELRERO.UI.Controllers.Main;

namespace MELRERO.Protect.Forms.Main.Charts
{
    /// <summary>
    /// A chart on the main panel: fetches its data and draws it on a chart control.
    /// </summary>
    internal interface IChart
    {
        void Display(ChartModel model, ChartControl control);

        Task<ChartModel> FindChartModelAsync(CancellationToken cancellationToken);
    }
}
