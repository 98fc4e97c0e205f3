using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main.Charts
{
    partial class ChartUserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartUserControl));
            this.chartHost = new DevExpress.XtraCharts.ChartControl();
            this.pnlChartTable = new STLayoutControl();
            this.Root = new STLayoutControlGroup();
            this.lcChartHost = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChartTable)).BeginInit();
            this.pnlChartTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChartHost)).BeginInit();
            this.SuspendLayout();
            // 
            // chartHost
            // 
            this.chartHost.Legend.Name = "Default Legend";
            resources.ApplyResources(this.chartHost, "chartHost");
            this.chartHost.Name = "chartHost";
            this.chartHost.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            // 
            // pnlChartTable
            // 
            this.pnlChartTable.AllowCustomization = false;
            this.pnlChartTable.Controls.Add(this.chartHost);
            resources.ApplyResources(this.pnlChartTable, "pnlChartTable");
            this.pnlChartTable.Name = "pnlChartTable";
            this.pnlChartTable.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1623, 230, 250, 350);
            this.pnlChartTable.Root = this.Root;
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChartHost});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(419, 324);
            this.Root.TextVisible = false;
            // 
            // lcChartHost
            // 
            this.lcChartHost.Control = this.chartHost;
            resources.ApplyResources(this.lcChartHost, "lcChartHost");
            this.lcChartHost.Location = new System.Drawing.Point(0, 0);
            this.lcChartHost.Name = "lcChartHost";
            this.lcChartHost.Size = new System.Drawing.Size(419, 324);
            this.lcChartHost.TextSize = new System.Drawing.Size(0, 0);
            this.lcChartHost.TextVisible = false;
            // 
            // ChartUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlChartTable);
            this.Name = "ChartUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.chartHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChartTable)).EndInit();
            this.pnlChartTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChartHost)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
