using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;

using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;
using MELRERO.Protect.Reports.Properties;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;
using SectionReportModel = GrapeCity.ActiveReports.SectionReportModel;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// ActiveReports 7 Detail Report for Patch Status - Summary Policy Details.
    /// </summary>
    /// <remarks>
    /// rptPatchStatusSummary queries patch status summary details (policies, patches, entitlements, etc).
    /// Data returned for pie chart (red/green) representing portion of total results that are pass versus fail.
    /// </remarks>
    public sealed class RptPatchStatusSummary : SectionReport, IReport
    {
        // Resources
        private static readonly string _sChartTitle = Resources.PatchStatusChart;
        private static readonly string _sFound = Resources.Found;
        private static readonly string _sMissing = Resources.Missing;

        // Private
        private readonly Chart _chart;
        private readonly ChartConfig _chartConfig;
        private readonly string _reportName;
        private RptPatchStatusSummaryAnnotation _annotationSubReport;

        private RptPatchStatusSummarySubReport _patchTotalsSubReport;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;
        private DataTable _subReportTable;

        private SectionReportModel.TextBox _txtBulletinSummaryHeader;

        #region IReport

        /// <summary>
        /// Builds report data set.
        /// </summary>
        /// <param name="reportOptions">Report options.</param>
        /// <param name="dbConnectionString">Database connection string.</param>
        /// <returns>Data set.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (var dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        /// Builds report data set.
        /// </summary>
        /// <param name="reportOptions">Report options.</param>
        /// <param name="dbConnection">Database connection.</param>
        /// <returns>Data set.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;

            // Initialize report template
            _reportTemplate = new ReportTemplate(this, _reportOptions);

            // Return prepared data set
            return GetDataSet(dbConnection);
        }

        /// <summary>
        /// Builds report data set.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <returns>Data set.</returns>
        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            var reportDataSet = new DataSet {Locale = CultureInfo.InvariantCulture};

            using (var cmd = new SqlCommand(BuildBatchQuery(), dbConnection))
            {
                cmd.CommandTimeout = 0; // no timeout = infinite
                using (var adapter = new SqlDataAdapter(cmd))
                {
                    adapter.TableMappings.Add("Table", _reportName);
                    adapter.TableMappings.Add("Table1", "SubReport");
                    adapter.Fill(reportDataSet);
                }

                // ensure valid results
                if (reportDataSet.Tables.Count != 2)
                    throw new InvalidOperationException(Resources.InvalidResults);

                // cache sub report data table
                _subReportTable = reportDataSet.Tables[1];
            }

            return reportDataSet;
        }

        /// <summary>
        /// Report data set.
        /// </summary>
        public DataSet ReportDataSource
        {
            get { return _reportDataSource; }
        }

        public SectionDocument ReportDocument
        {
            get { return Document; }
        }

        /// <summary>
        /// Runs report.
        /// </summary>
        /// <param name="reportOptions">Report options.</param>
        /// <param name="dbConnectionString">Database connection string.</param>
        /// <param name="state">State object.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, System.Threading.CancellationToken cancellationToken)
        {
            // short-circuit if report was cancelled
            if (cancellationToken.IsCancellationRequested)
                return;

            // get report data set
            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            // short-circuit if report was cancelled
            if (cancellationToken.IsCancellationRequested)
                return;

            // run report
            DataSource = _reportDataSource;
            DataMember = _reportName;

            try
            {
                Run();
            }
            catch (ApplicationException e)
            {
                Trace.Out().Warning("Error while running report: {0}", e);
            }
        }

        /// <summary>
        /// Detail report fields with friendly name and value list.
        /// </summary>
        /// <returns>Report Metadata</returns>
        public string SelectAvailableCriteriaFields()
        {
            var builder = new ReportMetadataBuilder();
            builder.AppendCriteria("scanID", true, false);
            builder.AppendCriteria("patchBulletinID", true, false);
            builder.AppendCriteria("patchQNumbers", true, false);
            return builder.ToString();
        }

        #endregion

        #region Overrides of Section

        /// <summary>
        /// Initializes components.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RptPatchStatusSummary));
            this.txtBulletinSummary = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtNotes = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this._txtBulletinSummaryHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.srpAnnotation = new GrapeCity.ActiveReports.SectionReportModel.SubReport();
            this.txtNumbers = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.srpMachine = new GrapeCity.ActiveReports.SectionReportModel.SubReport();
            this.pctPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.picture1 = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtBulletinSummaryHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPatchStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtBulletinSummary
            // 
            this.txtBulletinSummary.DataField = "patchDescription";
            resources.ApplyResources(this.txtBulletinSummary, "txtBulletinSummary");
            this.txtBulletinSummary.Name = "txtBulletinSummary";
            // 
            // txtNotes
            // 
            resources.ApplyResources(this.txtNotes, "txtNotes");
            this.txtNotes.Name = "txtNotes";
            // 
            // _txtBulletinSummaryHeader
            // 
            resources.ApplyResources(this._txtBulletinSummaryHeader, "_txtBulletinSummaryHeader");
            this._txtBulletinSummaryHeader.Name = "_txtBulletinSummaryHeader";
            // 
            // srpAnnotation
            // 
            this.srpAnnotation.CloseBorder = false;
            resources.ApplyResources(this.srpAnnotation, "srpAnnotation");
            this.srpAnnotation.Name = "srpAnnotation";
            this.srpAnnotation.Report = null;
            // 
            // txtNumbers
            // 
            resources.ApplyResources(this.txtNumbers, "txtNumbers");
            this.txtNumbers.Name = "txtNumbers";
            // 
            // txtTitle
            // 
            this.txtTitle.DataField = "patchBulletinTitle";
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            // 
            // srpMachine
            // 
            this.srpMachine.CloseBorder = false;
            resources.ApplyResources(this.srpMachine, "srpMachine");
            this.srpMachine.Name = "srpMachine";
            this.srpMachine.Report = null;
            // 
            // pctPatchStatus
            // 
            resources.ApplyResources(this.pctPatchStatus, "pctPatchStatus");
            this.pctPatchStatus.ImageBytes = null;
            this.pctPatchStatus.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pctPatchStatus.Name = "pctPatchStatus";
            this.pctPatchStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // picture1
            // 
            resources.ApplyResources(this.picture1, "picture1");
            this.picture1.ImageBytes = null;
            this.picture1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.picture1.Name = "picture1";
            this.picture1.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // Detail
            // 
            this.Detail.CanShrink = true;
            this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.AcrossDown;
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtBulletinSummary,
            this.txtNotes,
            this._txtBulletinSummaryHeader,
            this.srpAnnotation,
            this.txtNumbers,
            this.txtTitle,
            this.srpMachine,
            this.pctPatchStatus,
            this.picture1});
            this.Detail.Height = 4.864583F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            this.Detail.Format += new System.EventHandler(this.DetailFormat);
            this.Detail.BeforePrint += new System.EventHandler(this.DetailBeforePrint);
            // 
            // ReportHeader
            // 
            this.ReportHeader.Height = 0F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // ReportFooter
            // 
            this.ReportFooter.Height = 0F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // PageHeader
            // 
            this.PageHeader.Height = 0.01041667F;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.Height = 0F;
            this.PageFooter.Name = "PageFooter";
            // 
            // RptPatchStatusSummary
            // 
            this.MasterReport = false;
            this.PageSettings.Margins.Bottom = 0.5F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.520833F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: no" +
                    "rmal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-sty" +
                    "le: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportEnd += new System.EventHandler(this.RptPatchStatusSummaryReportEnd);
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtBulletinSummaryHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPatchStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picture1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private GrapeCity.ActiveReports.SectionReportModel.SubReport srpAnnotation;
        private GrapeCity.ActiveReports.SectionReportModel.SubReport srpMachine;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinSummary;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtNumbers;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTitle;
        private SectionReportModel.Detail Detail;
        private SectionReportModel.PageFooter PageFooter;
        private SectionReportModel.PageHeader PageHeader;
        private SectionReportModel.Picture pctPatchStatus;
        private SectionReportModel.Picture picture1;
        private SectionReportModel.ReportFooter ReportFooter;
        private SectionReportModel.ReportHeader ReportHeader;
        private SectionReportModel.TextBox txtNotes;
        /// <summary>
        /// Constructor.
        /// </summary>
        public RptPatchStatusSummary()
        {
            InitializeComponent();

            Document.SetCacheSettings();
            _reportName = GetType().Name;
            _annotationSubReport = new RptPatchStatusSummaryAnnotation();
            _patchTotalsSubReport = new RptPatchStatusSummarySubReport();
            _chart = new Chart();
            _chartConfig = new ChartConfig(_sChartTitle, ChartType.Pie);
            // Init placeholder series to configure chart and keep the chart plot space from growing/shrinking.
            // ConfigurePieChartSeries clears series
            var series = new StSeries(_sFound + ": (100%)", "ForestGreen");
            _chartConfig.SeriesCollection.Add(series);
            _chartConfig.ConfigureChart(_chart);
        }

        #endregion

        #region Private

        /// <summary>
        /// Builds batch query.
        /// </summary>
        /// <returns>Query SQL.</returns>
        private string BuildBatchQuery()
        {
            // use aggregate version if aggregate switch is turned on 
            // or scan id criteria is not specified
            bool useAggregate = _reportOptions.UseAggregate || _reportOptions.CriteriaGroup.GetCriteria("ScanID") == null;

            string summaryQueryBase = useAggregate
                ? QueryResourceManager.GetQueryResource("Queries.PatchStatusSummaryAggregate.sql")
                : QueryResourceManager.GetQueryResource("Queries.PatchStatusSummary.sql");

            string chartQueryBase = useAggregate
                ? QueryResourceManager.GetQueryResource("Queries.PatchStatusSummaryChartAggregate.sql")
                : QueryResourceManager.GetQueryResource("Queries.PatchStatusSummaryChart.sql");

            // get criteria sql
            string sWhereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);

            string sAndWhereClause = !string.IsNullOrEmpty(sWhereClause)
                ? string.Format(CultureInfo.InvariantCulture, "AND {0}", sWhereClause)
                : string.Empty;

            // queries are kept in resource files, so append them here
            string commandText = string.Format(
                CultureInfo.InvariantCulture,
                "{0}; {1}",
                string.Format(CultureInfo.InvariantCulture, summaryQueryBase, sAndWhereClause),
                string.Format(CultureInfo.InvariantCulture, chartQueryBase, sAndWhereClause));

            return commandText;
        }

        private void ConfigurePieChartSeries(int patchFound, int patchMissing)
        {
            decimal perPass;
            perPass = 0.0M;
            if (patchMissing + patchFound > 0)
            {
                perPass = 100 * ((decimal) patchFound/(patchMissing + patchFound));
            }

            int intPercPass = Convert.ToInt32(Math.Round(perPass));
            string strPercPass = " (" + intPercPass + "%)";
            int intPercFail = 100 - intPercPass;
            string strPercFail = " (" + intPercFail + "%)";
            _chartConfig.SeriesCollection.Clear();
            var series = new StSeries();
            series.Add(_sFound + ": " + patchFound + strPercPass, patchFound, "ForestGreen");
            series.Add(_sMissing + ": " + patchMissing + strPercFail, patchMissing, "DarkRed");
            _chartConfig.SeriesCollection.Add(series);
        }

        #endregion

        #region Event handling

        private void DetailBeforePrint(object sender, EventArgs e)
        {
            // Generate pie chart graph if there are results to be plotted.
            int failTotal = _patchTotalsSubReport.PatchFoundTotal;
            int passTotal = _patchTotalsSubReport.PatchMissingTotal;

            if (failTotal > 0 || passTotal > 0)
            {
                ConfigurePieChartSeries(failTotal, passTotal);
                _chartConfig.ConfigureSeriesCollection(_chart);
                pctPatchStatus.Image = ChartRendering.RenderImage(_chart);

                // Clear the chart series
                _chart.Series.Clear();
                txtTitle.Visible = true;
                pctPatchStatus.Visible = true;
                return;
            }

            // Nothing to plot: no chart and no title.
            srpMachine.Left = pctPatchStatus.Left;
            txtTitle.Visible = false;
            pctPatchStatus.Visible = false;
        }

        private void DetailFormat(object sender, EventArgs e)
        {
            if (_reportTemplate.NoData) return;
            
            string patchId = Fields["patchID"].GetFieldString();

            txtNumbers.Text = Fields.GetPatchIds();

            // patchID equals the patch id from the main report, showing
            // the subreport information will be relative to this field
            string sExpression = string.Format(
                CultureInfo.InvariantCulture,
                "patchID = {0}", patchId);

            DataRow[] rows = _subReportTable.Select(sExpression);

            var tableCleanClone = _subReportTable.Clone();

            bool annotationFound = false;
            var annotationColumn = _subReportTable.Columns["pspplAnnotation"];
            foreach (var row in rows)
            {
                tableCleanClone.ImportRow(row);
                annotationFound = annotationFound || !string.IsNullOrEmpty(row[annotationColumn].ToString());
            }

            _patchTotalsSubReport.ConfigureReport(tableCleanClone);

            if (_patchTotalsSubReport.ReportNoData)
            {
                pctPatchStatus.Visible = false;
                srpMachine.Visible = false;
            }
            else
            {
                pctPatchStatus.Visible = true;
                srpMachine.Visible = true;
            }

            srpMachine.Report = _patchTotalsSubReport;

            _annotationSubReport.ConfigureReport(tableCleanClone);
            srpAnnotation.Report = _annotationSubReport;
            srpAnnotation.Visible = annotationFound;
        }

        /// <summary>
        /// Handler to ensure sub-report and associated resources are disposed on report end.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void RptPatchStatusSummaryReportEnd(object sender, EventArgs e)
        {
            if (_patchTotalsSubReport != null)
            {
                if (_patchTotalsSubReport.Document != null)
                {
                    // Dispose of pages manually first so the subreport is cleaned up.
                    _patchTotalsSubReport.Document.Dispose();
                }
                _patchTotalsSubReport.Dispose();
                _patchTotalsSubReport = null;
            }

            if (_annotationSubReport != null)
            {
                if (_annotationSubReport.Document != null)
                {
                    // Dispose of pages manually first so the subreport is cleaned up.
                    _annotationSubReport.Document.Dispose();
                }
                _annotationSubReport.Dispose();
                _annotationSubReport = null;
            }

            if (pctPatchStatus != null)
            {
                pctPatchStatus.Dispose();
            }
        }

        #endregion
    }
}
