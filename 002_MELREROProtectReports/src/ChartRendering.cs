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
            using (MemoryStream exporter = new MemoryStream())
            using (Chart chart = new Chart())
            {

                // Set before the configuration runs, so the configuration can still override it.
                chart.AntiAliasing = AntiAliasingStyles.All;

                // Sizing must precede ConfigureChart so the chart is laid out at the picture
                // control's dimensions.
                configuration.SetHeightWidthInInches(chartImageControl.Height, chartImageControl.Width);

                configuration.ConfigureChart(chart);
                // Rewinds an emptied stream before writing; the image is then read back from
                // position zero.
                exporter.SetLength(0);
                chart.SaveImage(exporter, ChartImageFormat.Png);
                exporter.Position = 0;
                // The image is decoded while the stream is still open, inside the using block.
                using (Image decoded = Image.FromStream(exporter))
                {
                    chartImageControl.Image = new Bitmap(decoded);
                }
            }
        }
    }
}
