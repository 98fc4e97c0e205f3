using System.Drawing;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using GrapeCity.ActiveReports.SectionReportModel;

namespace MELRERO.Protect.Reports
{
    internal static class ChartRendering
    {
        internal static void CreateImage(ChartConfig configuration, Picture chartImageControl)
        {
            using (Chart chart = new Chart())
            {

                // Set before the configuration runs, so the configuration can still override it.
                chart.AntiAliasing = AntiAliasingStyles.All;

                // Sizing must precede ConfigureChart so the chart is laid out at the picture
                // control's dimensions.
                configuration.SetHeightWidthInInches(chartImageControl.Height, chartImageControl.Width);

                configuration.ConfigureChart(chart);
                chartImageControl.Image = RenderImage(chart);
            }
        }

        /// <summary>
        /// Saves the chart as PNG and reads it back from position zero as a bitmap copy, which no
        /// longer needs the stream that is disposed here.
        /// </summary>
        internal static Image RenderImage(Chart chart)
        {
            using (MemoryStream exporter = new MemoryStream())
            {
                chart.SaveImage(exporter, ChartImageFormat.Png);
                exporter.Position = 0;
                using (Image decoded = Image.FromStream(exporter))
                {
                    return new Bitmap(decoded);
                }
            }
        }
    }
}
