namespace MELRERO.Protect.Reports
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms.DataVisualization.Charting;

    using global::GrapeCity.ActiveReports;
    using global::GrapeCity.ActiveReports.Document.Section;

    using MELRERO.Core;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// Simple subreport showing the top 10 machines with the most number of vulnerabilities.
    /// Can run in either aggregate or non-aggregate mode.
    /// </summary>
    public sealed class RptTopTenVulnerableMachinesSubReport : GrapeCity.ActiveReports.SectionReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RptTopTenVulnerableMachinesSubReport"/> class.
        /// </summary>
        /// <param name="dataTable">The data table retrieved by the parent report for the machines with the most number of vulnerabilities.</param>
        /// <param name="isAggregate">Tells us whether to run in aggregate mode or not.</param>
        public RptTopTenVulnerableMachinesSubReport(DataTable dataTable, Boolean isAggregate)
        {
            Argument.NotNull(dataTable, nameof(dataTable));

            this.DataSource = dataTable;
            this.InitializeComponent();

            this.txtScanDateHeaderTitle.Visible = isAggregate;
            this.txtScanDate.Visible = isAggregate;


            ChartConfig chartConfig = GetTop10VulnerableMachinesChart(dataTable);
            if (chartConfig != null)
            {
                using (Chart chart = new Chart())
                {
                    chartConfig.HeightInInches = this.pctTop10VulnerableMachines.Height;
                    chartConfig.WidthInInches = this.pctTop10VulnerableMachines.Width;
                    chartConfig.ConfigureChart(chart);
                    pctTop10VulnerableMachines.Image = ChartRendering.RenderImage(chart);
                }
            }
        }

        private void DetailFormat(object sender, EventArgs eArgs)
        {
            this.txtScanDate.Text = (this.Fields["ScanDate"].Value).ToDateTimeNoSecondsString();
        }

        private static ChartConfig GetTop10VulnerableMachinesChart(DataTable dataTable)
        {
            ChartConfig chartConfig = new ChartConfig(Properties.Resources.Top10VulnerableMachines, ChartType.StackedBar);
            chartConfig.DisplayZeroValues = true;

            StSeries patchChartSeries = new StSeries(Properties.Resources.MissingPatches, "DarkRed");
            StSeries productLevelChartSeries = new StSeries(Properties.Resources.MissingProductLevels, "DarkOrange");
            
            foreach (DataRow dataRow in dataTable.Rows)
            {
                String machineName = dataRow["smachName"].ToString();
                Int32 missingPatchCount = Convert.ToInt32(dataRow["PatchMissing"], NumberFormatInfo.InvariantInfo);
                Int32 missingProductLevelCount = Convert.ToInt32(dataRow["ServicePackMissing"], NumberFormatInfo.InvariantInfo);

                if (missingPatchCount > 0 || missingProductLevelCount > 0)
                {
                    patchChartSeries.Insert(0, machineName, missingPatchCount);
                    productLevelChartSeries.Insert(0, machineName, missingProductLevelCount);
                }                        
            }            

            chartConfig.SeriesCollection.Add(patchChartSeries);
            chartConfig.SeriesCollection.Add(productLevelChartSeries);

            return chartConfig;
        }

        private void GrpScanFormat(object sender, EventArgs eArgs)
        {
            this.imgPatchMissing.Image = SvgImages.ConvertToPrintImage(SvgImages.XRed);
            this.imgServicePackMissing.Image = SvgImages.ConvertToPrintImage(SvgImages.ProductLevel);
            this.imgPatchFound.Image = SvgImages.ConvertToPrintImage(SvgImages.CheckGreen);
            this.imgPatchInstalled.Image = SvgImages.ConvertToPrintImage(SvgImages.CheckGreenArrowRight);
        }

        #region ActiveReports Designer generated code



        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptTopTenVulnerableMachinesSubReport));
            this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePackMissing = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissing = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchFound = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtPatchInstalled = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanningConsole = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtMissingPatchesTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingSPsTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtFoundPatchesTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtInstalledPatchesTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pctTop10VulnerableMachines = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtDatabaseNameTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDateHeaderTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.imgServicePackMissing = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.imgPatchMissing = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.imgPatchFound = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.imgPatchInstalled = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.grpScan = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchInstalled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanningConsole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPsTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFoundPatchesTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstalledPatchesTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctTop10VulnerableMachines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseNameTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeaderTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgServicePackMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPatchMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPatchFound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPatchInstalled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtMachineName
            // 
            this.txtMachineName.DataField = "smachName";
            resources.ApplyResources(this.txtMachineName, "txtMachineName");
            this.txtMachineName.MultiLine = false;
            this.txtMachineName.Name = "txtMachineName";
            // 
            // txtScanDate
            // 
            this.txtScanDate.DataField = "ScanDate";
            resources.ApplyResources(this.txtScanDate, "txtScanDate");
            this.txtScanDate.Name = "txtScanDate";
            // 
            // txtServicePackMissing
            // 
            this.txtServicePackMissing.DataField = "ServicePackMissing";
            resources.ApplyResources(this.txtServicePackMissing, "txtServicePackMissing");
            this.txtServicePackMissing.Name = "txtServicePackMissing";
            // 
            // txtPatchMissing
            // 
            this.txtPatchMissing.DataField = "PatchMissing";
            resources.ApplyResources(this.txtPatchMissing, "txtPatchMissing");
            this.txtPatchMissing.Name = "txtPatchMissing";
            // 
            // txtPatchFound
            // 
            this.txtPatchFound.DataField = "PatchFound";
            resources.ApplyResources(this.txtPatchFound, "txtPatchFound");
            this.txtPatchFound.Name = "txtPatchFound";
            // 
            // Line3
            // 
            resources.ApplyResources(this.Line3, "Line3");
            this.Line3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line3.LineWeight = 1F;
            this.Line3.Name = "Line3";
            this.Line3.X1 = 0F;
            this.Line3.X2 = 10F;
            this.Line3.Y1 = 0.168F;
            this.Line3.Y2 = 0.168F;
            // 
            // txtPatchInstalled
            // 
            this.txtPatchInstalled.DataField = "PatchInstalled";
            resources.ApplyResources(this.txtPatchInstalled, "txtPatchInstalled");
            this.txtPatchInstalled.Name = "txtPatchInstalled";
            // 
            // txtScanningConsole
            // 
            this.txtScanningConsole.DataField = "ConsoleName";
            resources.ApplyResources(this.txtScanningConsole, "txtScanningConsole");
            this.txtScanningConsole.Name = "txtScanningConsole";
            // 
            // txtMachineTitle
            // 
            resources.ApplyResources(this.txtMachineTitle, "txtMachineTitle");
            this.txtMachineTitle.Name = "txtMachineTitle";
            this.txtMachineTitle.ShrinkToFit = true;
            // 
            // Line1
            // 
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line1.LineWeight = 3F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 0F;
            this.Line1.X2 = 10F;
            this.Line1.Y1 = 5.229167F;
            this.Line1.Y2 = 5.229167F;
            // 
            // txtMissingPatchesTitle
            // 
            resources.ApplyResources(this.txtMissingPatchesTitle, "txtMissingPatchesTitle");
            this.txtMissingPatchesTitle.Name = "txtMissingPatchesTitle";
            this.txtMissingPatchesTitle.ShrinkToFit = true;
            // 
            // txtMissingSPsTitle
            // 
            resources.ApplyResources(this.txtMissingSPsTitle, "txtMissingSPsTitle");
            this.txtMissingSPsTitle.Name = "txtMissingSPsTitle";
            this.txtMissingSPsTitle.ShrinkToFit = true;
            // 
            // txtFoundPatchesTitle
            // 
            resources.ApplyResources(this.txtFoundPatchesTitle, "txtFoundPatchesTitle");
            this.txtFoundPatchesTitle.Name = "txtFoundPatchesTitle";
            this.txtFoundPatchesTitle.ShrinkToFit = true;
            // 
            // txtInstalledPatchesTitle
            // 
            resources.ApplyResources(this.txtInstalledPatchesTitle, "txtInstalledPatchesTitle");
            this.txtInstalledPatchesTitle.Name = "txtInstalledPatchesTitle";
            this.txtInstalledPatchesTitle.ShrinkToFit = true;
            // 
            // pctTop10VulnerableMachines
            // 
            resources.ApplyResources(this.pctTop10VulnerableMachines, "pctTop10VulnerableMachines");
            this.pctTop10VulnerableMachines.ImageBytes = null;
            this.pctTop10VulnerableMachines.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pctTop10VulnerableMachines.Name = "pctTop10VulnerableMachines";
            this.pctTop10VulnerableMachines.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // txtDatabaseNameTitle
            // 
            resources.ApplyResources(this.txtDatabaseNameTitle, "txtDatabaseNameTitle");
            this.txtDatabaseNameTitle.Name = "txtDatabaseNameTitle";
            this.txtDatabaseNameTitle.ShrinkToFit = true;
            // 
            // txtScanDateHeaderTitle
            // 
            resources.ApplyResources(this.txtScanDateHeaderTitle, "txtScanDateHeaderTitle");
            this.txtScanDateHeaderTitle.Name = "txtScanDateHeaderTitle";
            this.txtScanDateHeaderTitle.ShrinkToFit = true;
            // 
            // imgServicePackMissing
            // 
            resources.ApplyResources(this.imgServicePackMissing, "imgServicePackMissing");
            this.imgServicePackMissing.ImageBytes = null;
            this.imgServicePackMissing.LineColor = System.Drawing.Color.Black;
            this.imgServicePackMissing.LineWeight = 1F;
            this.imgServicePackMissing.Name = "imgServicePackMissing";
            this.imgServicePackMissing.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // imgPatchMissing
            // 
            resources.ApplyResources(this.imgPatchMissing, "imgPatchMissing");
            this.imgPatchMissing.ImageBytes = null;
            this.imgPatchMissing.LineColor = System.Drawing.Color.Black;
            this.imgPatchMissing.LineWeight = 1F;
            this.imgPatchMissing.Name = "imgPatchMissing";
            this.imgPatchMissing.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // imgPatchFound
            // 
            resources.ApplyResources(this.imgPatchFound, "imgPatchFound");
            this.imgPatchFound.ImageBytes = null;
            this.imgPatchFound.LineColor = System.Drawing.Color.Black;
            this.imgPatchFound.LineWeight = 1F;
            this.imgPatchFound.Name = "imgPatchFound";
            this.imgPatchFound.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // imgPatchInstalled
            // 
            resources.ApplyResources(this.imgPatchInstalled, "imgPatchInstalled");
            this.imgPatchInstalled.ImageBytes = null;
            this.imgPatchInstalled.LineColor = System.Drawing.Color.Black;
            this.imgPatchInstalled.LineWeight = 1F;
            this.imgPatchInstalled.Name = "imgPatchInstalled";
            this.imgPatchInstalled.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line2.LineWeight = 1F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 0F;
            this.Line2.X2 = 10F;
            this.Line2.Y1 = 0.04166667F;
            this.Line2.Y2 = 0.04166667F;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachineName,
            this.txtScanDate,
            this.txtServicePackMissing,
            this.txtPatchMissing,
            this.txtPatchFound,
            this.Line3,
            this.txtPatchInstalled,
            this.txtScanningConsole});
            this.Detail.Height = 0.198F;
            this.Detail.Name = "Detail";
            this.Detail.Format += new System.EventHandler(this.DetailFormat);
            // 
            // ReportHeader
            // 
            this.ReportHeader.Height = 0F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // ReportFooter
            // 
            this.ReportFooter.Height = 0.07291669F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // grpScan
            // 
            this.grpScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachineTitle,
            this.Line1,
            this.txtMissingPatchesTitle,
            this.txtMissingSPsTitle,
            this.txtFoundPatchesTitle,
            this.txtInstalledPatchesTitle,
            this.pctTop10VulnerableMachines,
            this.txtDatabaseNameTitle,
            this.txtScanDateHeaderTitle,
            this.imgServicePackMissing,
            this.imgPatchMissing,
            this.imgPatchFound,
            this.imgPatchInstalled});
            this.grpScan.Height = 5.259723F;
            this.grpScan.Name = "grpScan";
            this.grpScan.Format += new System.EventHandler(this.GrpScanFormat);
            // 
            // ftrScan
            // 
            this.ftrScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line2});
            this.ftrScan.Height = 0.09375F;
            this.ftrScan.Name = "ftrScan";
            // 
            // RptTopTenVulnerableMachinesSubReport
            // 
            this.MasterReport = false;
            this.PageSettings.Margins.Bottom = 0.5F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 9.978333F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.grpScan);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.ftrScan);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font" +
                        "-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: ital" +
                        "ic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchInstalled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanningConsole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPsTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFoundPatchesTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstalledPatchesTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctTop10VulnerableMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseNameTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeaderTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgServicePackMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPatchMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPatchFound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPatchInstalled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion 

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDatabaseNameTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line3;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrScan;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader grpScan;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgPatchFound;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgPatchInstalled;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgPatchMissing;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgServicePackMissing;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtFoundPatchesTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtInstalledPatchesTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatchesTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingSPsTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFound;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchInstalled;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissing;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanningConsole;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackMissing;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDateHeaderTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineName;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctTop10VulnerableMachines;
    }
}
