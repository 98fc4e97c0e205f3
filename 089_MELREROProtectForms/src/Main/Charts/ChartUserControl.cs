/*
 * Hosts one DevExpress chart inside a layout control and lets a presenter draw an IChart onto it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.UI.Controllers.Main;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main.Charts
{
    public sealed partial class ChartUserControl : STUserControl
    {
        private IContainer components = null;
        private ChartControl chartHost;
        private STLayoutControl pnlChartTable;
        private STLayoutControlGroup Root;
        private LayoutControlItem lcChartHost;

        public ChartUserControl()
        {
            InitializeComponent();
        }

        internal void Display(IChart chart, ChartModel model)
        {
            // RefreshAsync calls this from whatever thread its await resumed on, so the drawing is
            // handed to Post instead of touching chartHost directly.
            Post(() =>
            {
                chart.Display(model, chartHost);
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
