using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Threading;
using System.Data.SqlClient;
using System.Windows.Forms.DataVisualization.Charting;

using GrapeCity.ActiveReports.Document.Section;

using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches;
using MELRERO.ReportEngine;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers;

using CultureInfo = System.Globalization.CultureInfo;
using DateTime = System.DateTime;
using DateTimeFormatInfo = System.Globalization.DateTimeFormatInfo;
using NumberFormatInfo = System.Globalization.NumberFormatInfo;

using Trace = MELRERO.Core.Trace;
using StringBuilder = System.Text.StringBuilder;
#region Namespace

namespace MELRERO.Protect.Reports
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
#endregion

    #region Report Class

    /// <summary>
    ///		Summary description for RptMachineStatus.
    /// </summary>
    public sealed class RptMachineStatus : GrapeCity.ActiveReports.SectionReport, IReport
    {
        #region Private Fields

        /// <summary>
        ///		Used to hold the trends chart's configuration.
        /// </summary>
        private ChartConfig _chartConfigScanningTrends = null;

        /// <summary>
        ///		Used to hold the severity chart's configuration.
        /// </summary>
        private ChartConfig _chartConfigSeverity = null;

        /// <summary>
        /// The scan console criteria - passed for ease of sharing with the chart
        /// </summary>
        private Criteria _criteriaConsole = null;

        /// <summary>
        ///		Report's data source.
        /// </summary>
        private DataSet _reportDataSource = null;

        /// <summary>
        ///		Holds ReportOptions.
        /// </summary>
        private ReportOptions _reportOptions;

        /// <summary>
        ///		Used to hold the report's template.
        /// </summary>
        private ReportTemplate _reportTemplate = null;

        /// <summary>
        ///		Used to host the severity chart for this report.
        /// </summary>
        private Chart _severityChart;

        /// <summary>
        ///		This report's qualified name.
        /// </summary>
        private readonly string _reportName;

        /// <summary>
        ///		Used to host the trends chart for this report.
        /// </summary>
        private Chart _trendsChart;

        #endregion

        #region Constructor

        /// <summary>
        ///		Constructor
        /// </summary>
        public RptMachineStatus()
        {
            //
            // Required for ActiveReports designer support
            //
            InitializeComponent();
            this._reportName = this.GetType().Name;
            ReportExtensions.SetCacheSettings(this.Document);
        }

        #endregion

        #region Public Methods

        /// <summary>
        ///		Queries database to get report's DataSet.
        /// </summary>
        /// <param name="reportOptions">Report options.</param>
        /// <param name="dbConnectionString">Database connectoin string.</param>
        /// <returns>DataSet with report's data.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        ///		Queries database to get report's DataSet.
        /// </summary>
        /// <param name="reportOptions">Report options.</param>
        /// <param name="dbConnection">Database connection.</param>
        /// <returns>DataSet with report's data.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            // Store the options.
            _reportOptions = reportOptions;

            // Get the data set.
            return this.GetDataSet(dbConnection);
        }

        /// <summary>
        ///		Queries database to get report's DataSet.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <returns>DataSet with report's data.</returns>
        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            #region First build the ORDER BY clause in accordance to the sort order given.

            string orderBySql = string.Format(CultureInfo.InvariantCulture, @"{0}, patchQNumbers ASC", SelectAvailableCriteriaFields().GetSqlOrderByClause(true));

            #endregion

            #region Then build the sql WHERE clause.

            // Create the SQL and clauses with their defaults.
            string whereClauseSql = string.Empty;

            string queryName = @"Queries.MachineStatus.sql";

            if (_reportOptions != null)
            {
                _reportTemplate = new ReportTemplate(this, _reportOptions, PageOrientation.Landscape);

                whereClauseSql = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);

                _criteriaConsole = _reportOptions.CriteriaGroup.GetCriteria("consoleID");

                if (_reportOptions.UseAggregate)
                {
                    queryName = @"Queries.MachineStatusAggregate.sql";
                }
            }

            #endregion

            #region Now build the entire SQL statement for this report.

            string selectSql = QueryResourceManager.GetQueryResource(queryName);
            var sb = new StringBuilder(selectSql.Length + whereClauseSql.Length + orderBySql.Length);
            sb.Append(selectSql);
            if (!string.IsNullOrEmpty(whereClauseSql))
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, " AND {0}", whereClauseSql);
            }
            sb.AppendLine();
            sb.Append(orderBySql);

            #endregion

            #region Finally format then fill the dataset, then return it.

            DataSet ds = new DataSet();
            ds.Locale = CultureInfo.InvariantCulture;

            using (SqlCommand sqlSelectCommand1 = new SqlCommand(sb.ToString(), dbConnection))
            {
                sqlSelectCommand1.CommandTimeout = 0;

                using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlSelectCommand1))
                {
                    sqlDataAdapter.Fill(ds, _reportName);
                }
            }
            return ds;

            #endregion
        }

        /// <summary>
        ///		This report's data source.
        /// </summary>
        public DataSet ReportDataSource
        {
            get
            {
                return this._reportDataSource;
            }
        }

        /// <summary>
        /// Gets the DDI SectionDocument (Active Reports).
        /// </summary>
        /// <value>Section document (Active Reports).</value>
        public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
        {
            get
            {
                return this.Document;
            }
        }

        /// <summary>
        /// Runs this report, async, supporting cancellation.
        /// </summary>
        /// <param name="reportOptions">Options used when building data set.</param>
        /// <param name="dbConnectionString">Database connection string.</param>
        /// <param name="state">Arbitrary state to be passed to the viewer.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
		public void RunReport(ReportOptions reportOptions, string dbConnectionString,
            object state, CancellationToken cancellationToken)
        {
            // Check if cancelled already.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            // Get data set.
            this._reportDataSource =
                this.GetDataSet(reportOptions, dbConnectionString);
            // Check if cancelled.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            // Set data source.
            this.DataSource = this._reportDataSource;
            this.DataMember = this._reportName;
            // Run report.
            try
            {
                this.Run();
            }
            catch (System.ApplicationException ex)
            {
                Trace.Out().Warning("Error while running report: {0}", ex);
            }
        }

        /// <summary>
        /// This select the available criteria fields for this report.
        /// </summary>
        /// <returns>string - The available criteria fields, used for dynamic sql ordering within this report's base sql.</returns>
        public string SelectAvailableCriteriaFields()
        {
            ReportMetadataBuilder builder = new ReportMetadataBuilder();

            builder.AppendCriteria("ScanDate", true, true, "DESC");
            builder.AppendCriteria("scanID", true, true);
            builder.AppendCriteria("ipAddress", true, false);
            builder.AppendCriteria("smachName", true, true);
            builder.AppendCriteria("smachDomainName", true, false);
            builder.AppendCriteria("mmDescription", true, false);
            builder.AppendCriteria("smachNotFoundReasonErrorNum", true, false);
            builder.AppendCriteria("smachServerType", true, false);
            builder.AppendCriteria("mmOSID", true, false);
            builder.AppendCriteria("patchLevel", false, true, "DESC");
            builder.AppendCriteria("itemType", false, true, "DESC");
            builder.AppendCriteria("consoleID", true, false);
            builder.AppendCriteria("patchBulletinID", false, true, "ASC");

            return builder.ToString();
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        ///		Defines the scanning trends chart using the specified series' and chart config.
        /// </summary>
        /// <param name="machineId">Machine ID.</param>
        /// <param name="utcScanDate">Scan UTC Date.</param>
        /// <param name="machineGroupId">Machine group ID.</param>
        /// <param name="patchGroupId">Patch group ID.</param>
        /// <param name="chartConfig">Chart config object.</param>
        /// <param name="connection">SQL connection.</param>
        private static void DefineScanningTrendsChart(int machineId, DateTime utcScanDate, string machineGroupId,
            string patchGroupId, ChartConfig chartConfig, SqlConnection connection)
        {
            chartConfig.SeriesCollection.Clear();
            // Fill series with scanning patch counts by ScanDate.
            using (SqlCommand selectCommand = new SqlCommand(GetScanPatchCountTrend(
                    machineGroupId, patchGroupId), connection))
            {
                // Disable command timeout for this command.
                selectCommand.CommandTimeout = 0;
                // Add parameters.
                selectCommand.Parameters.AddWithValue("@pMachineId", machineId);
                selectCommand.Parameters.AddWithValue("@pScanDate", utcScanDate);
                if (!string.IsNullOrEmpty(machineGroupId))
                {
                    selectCommand.Parameters.AddWithValue("@pMachineGroupId", machineGroupId);
                }
                if (!string.IsNullOrEmpty(patchGroupId))
                {
                    selectCommand.Parameters.AddWithValue("@pPatchGroupId", patchGroupId);
                }
                // Execute reader.
                using (SqlDataReader dataReader = selectCommand.ExecuteReader())
                {
                    // Create series for each chart series.
                    StSeries missingProductLevelSeries = new StSeries(
                        MELRERO.Protect.Reports.Properties.Resources.MissingProductLevels, "DarkOrange");
                    StSeries foundSeries = new StSeries(
                        MELRERO.Protect.Reports.Properties.Resources.FoundPatches, "ForestGreen");
                    StSeries installedSeries = new StSeries(
                        MELRERO.Protect.Reports.Properties.Resources.InstalledPatches, "DarkGreen");
                    StSeries warningsSeries = new StSeries(
                        MELRERO.Protect.Reports.Properties.Resources.Warnings, "Gold");
                    StSeries missingSeries = new StSeries(
                        MELRERO.Protect.Reports.Properties.Resources.MissingPatches, "DarkRed");
                    // Retrieve series values from scan patch count trend.
                    while (dataReader.Read())
                    {
                        // Grab required column values from the query.
                        string scanDate = string.Empty;
                        if (dataReader["ScanDate"] != null && dataReader["ScanDate"] != DBNull.Value)
                        {
                            scanDate = dataReader["ScanDate"].ToDateTimeNoSecondsString();
                        }
                        int servicePackMissing = Convert.ToInt32(dataReader["ServicePackMissing"],
                            NumberFormatInfo.InvariantInfo);
                        int patchFound =
                            Convert.ToInt32(dataReader["PatchFound"], NumberFormatInfo.InvariantInfo);
                        int patchInstalled = Convert.ToInt32(dataReader["PatchInstalled"],
                            NumberFormatInfo.InvariantInfo);
                        int itemWarning =
                            Convert.ToInt32(dataReader["ItemWarning"], NumberFormatInfo.InvariantInfo);
                        int patchMissing = Convert.ToInt32(dataReader["PatchMissing"],
                            NumberFormatInfo.InvariantInfo);
                        // Add row values to appropriate chart series.
                        missingProductLevelSeries.Add(scanDate, servicePackMissing);
                        foundSeries.Add(scanDate, patchFound);
                        installedSeries.Add(scanDate, patchInstalled);
                        warningsSeries.Add(scanDate, itemWarning);
                        missingSeries.Add(scanDate, patchMissing);
                    }
                    // Add series to chart config.
                    chartConfig.SeriesCollection.Add(missingProductLevelSeries);
                    chartConfig.SeriesCollection.Add(foundSeries);
                    chartConfig.SeriesCollection.Add(installedSeries);
                    chartConfig.SeriesCollection.Add(warningsSeries);
                    chartConfig.SeriesCollection.Add(missingSeries);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///		Defines the severity status chart using the specified chart series'.
        /// </summary>
        /// <param name="criteriaScanId">Scan ID criteria.</param>
        /// <param name="criteriaConsole">Console ID criteria.</param>
        /// <param name="scanMachineId">Scan Machine ID.</param>
        /// <param name="chartConfigSeverity">Severity chart config.</param>
        /// <param name="connection">SQL connection.</param>
		private void DefineSeverityStatusChart(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole,
            int scanMachineId, ChartConfig chartConfigSeverity, SqlConnection connection)
        {
            chartConfigSeverity.SeriesCollection.Clear();
            string queryPath = _reportOptions.UseAggregate
                ? @"Queries.WindowsPatchSeverityCountsAggregate.sql"
                : @"Queries.WindowsPatchSeverityCounts.sql";
            // Fill series with current severity counts.
            string sql = PatchCharting.ApplyMachineSpecificChartFilters(
                QueryResourceManager.GetQueryResource(queryPath),
                scanMachineId, criteriaScanId, criteriaConsole, null, null);
            using (SqlCommand selectCommand = new SqlCommand(sql, connection))
            {
                // Disable command timeout for this command.
                selectCommand.CommandTimeout = 0;
                // Execute reader.
                using (SqlDataReader dataReader = selectCommand.ExecuteReader())
                {
                    // Retrieve series values from scan severity count.
                    if (dataReader.Read())
                    {
                        // Grab required column values from the query.
                        int critical = ReadChartValue(dataReader, "MSCritical");
                        int important = ReadChartValue(dataReader, "MSImportant");
                        int moderate = ReadChartValue(dataReader, "MSModerate");
                        int low = ReadChartValue(dataReader, "MSLow");
                        int notRated = ReadChartValue(dataReader, "MSNotRated");
                        // Create series with appropriate colors and label values.
                        StSeries statusSeries = new StSeries();
                        if (critical == 0 && important == 0 && moderate == 0 && low == 0 && notRated == 0)
                        {
                            // Inform the user there were no missing patches.
                            statusSeries.Add(MELRERO.Protect.Reports.Properties.Resources.NoMissingPatches, 1, "Gainsboro");
                        }
                        else
                        {
                            // Inform the user about their missing patches.
                            statusSeries.Add(
                                MELRERO.Protect.Reports.Properties.Resources.SeverityCritical.GetStringWithColon(1)
                                + critical.ToString(), critical, "DarkRed");
                            statusSeries.Add(
                                MELRERO.Protect.Reports.Properties.Resources.SeverityImportant.GetStringWithColon(1)
                                + important.ToString(), important, "DarkOrange");
                            statusSeries.Add(
                                MELRERO.Protect.Reports.Properties.Resources.SeverityModerate.GetStringWithColon(1)
                                + moderate.ToString(), moderate, "Yellow");
                            statusSeries.Add(
                                MELRERO.Protect.Reports.Properties.Resources.SeverityLow.GetStringWithColon(1)
                                + low.ToString(), low, "DarkGray");
                            statusSeries.Add(
                                MELRERO.Protect.Reports.Properties.Resources.SeverityNotRated.GetStringWithColon(1)
                                + notRated.ToString(), notRated, "Gainsboro");
                        }
                        // Add status series to chart config.
                        chartConfigSeverity.SeriesCollection.Add(statusSeries);
                    }
                }
            }
        }

        /// <summary>
        ///		Defines detail format.
        /// </summary>
        private void DetailFormat(object sender, EventArgs eArgs)
        {
            if (this._reportTemplate.NoData)
            {
                return;
            }
            //Type
            this.imgPatchStatus.Image = this.Fields["itemType"].Value.ToEnum(ItemType.Unknown).GetPatchStatusImage(
                ReportExtensions.GetFieldPatchLevelType(this.Fields["patchLevel"]));
            this.txtPatchStatus.Text = this.Fields["itemType"].Value.ToEnum(ItemType.Unknown).GetPatchStatusText
				(ReportExtensions.GetFieldPatchLevelType(this.Fields["patchLevel"]));
            //Patch Group
            this.txtPatchGroup.Text = ReportExtensions.GetFieldString(this.Fields["pgrpName"], null);
            //Severity
            this.txtSeverity.Text = this.Fields["pspplMSSeverity"].GetSeverity();
        }

        /// <summary>
        ///		Returns the sql to retrieve the scan patch count trend for a specified machine name/domain name as of a specified scan date.
        /// </summary>
        /// <param name="machineGroupId">Machine group ID.</param>
        /// <param name="patchGroupId">Patch group ID.</param>
        /// <returns>Sql containing scan patch count trend query.</returns>
        private static string GetScanPatchCountTrend(string machineGroupId, string patchGroupId)
        {
            StringBuilder sql = new StringBuilder(2048);
            sql.Append("SELECT * FROM ( SELECT TOP 10 Scans.ScanDate, ");
            SqlBuilder sumFieldsItemTypes = new SqlBuilder();
            sumFieldsItemTypes.AppendSumFieldsItemTypes(true);
            sumFieldsItemTypes.RemoveLastComma();
            sumFieldsItemTypes.FormattingClean();
            sql.Append(sumFieldsItemTypes);
            sql.Append("FROM   ");
            sql.Append("( (  ");
            sql.Append("	Patches INNER JOIN    ");
            sql.Append("	(   ");
            sql.Append("		LinkPatchProduct INNER JOIN   ");
            sql.Append("		(   ");
            sql.Append("			(   ");
            sql.Append("				Scans INNER JOIN ScanMachines ON Scans.ScanID = ScanMachines.smachScanID   ");
            sql.Append("			) INNER JOIN ScanItems ON ScanMachines.smachID = ScanItems.itemMachineID   ");
            sql.Append("		) ON LinkPatchProduct.pspplID = ScanItems.itempspplID   ");
            sql.Append("	) ON Patches.patchID = LinkPatchProduct.pspplpatchID   ");
            sql.Append(")   ");
            if (!string.IsNullOrEmpty(machineGroupId))
            {
                sql.Append("	 LEFT JOIN (  ");
                sql.Append(SharedSql.GetMachineGroupsByScanId());
                sql.Append("	  ) AS MachineGroupSubQuery "
                    + " ON Scans.ScanID = MachineGroupSubQuery.scangroupscanID ) ");
            } else
            {
                sql.Append(" )");
            }
            if (!string.IsNullOrEmpty(patchGroupId))
            {
                sql.Append(" LEFT JOIN ( ");
                sql.Append(SharedSql.GetPatchGroupsByScanId());
                sql.Append(" ) AS PatchGroupSubQuery "
                    + " ON Scans.ScanTemplateID = PatchGroupSubQuery.scantID  ");
            }
            sql.Append("WHERE Scans.scanType = 1 AND ");
            sql.Append(" ( Patches.patchLevel = 0 OR Patches.patchLevel = 1 ) AND ");
            if (!string.IsNullOrEmpty(machineGroupId))
            {
                sql.Append("	MachineGroupSubQuery.grpID = @pMachineGroupId AND   ");
            }
            if (!string.IsNullOrEmpty(patchGroupId))
            {
                sql.Append("	PatchGroupSubQuery.pgrpKey = @pPatchGroupId AND  ");
            }
            sql.Append("	smachName = (SELECT smachName FROM ScanMachines WHERE smachID = @pMachineId) AND   ");
            sql.Append("	smachDomainName = (SELECT smachDomainName FROM ScanMachines WHERE smachID = @pMachineId)  AND  ");
            sql.Append("	ScanDate <= @pScanDate  ");
            sql.Append("GROUP BY   ");
            sql.Append("	Scans.ScanDate   ");
            sql.Append("ORDER BY Scans.ScanDate DESC ) AS LatestScans ");
            sql.Append("ORDER BY LatestScans.ScanDate");
            return sql.ToString();
        }

        /// <summary>
        ///		Called to change the machine header.
        /// </summary>
        private void GroupMachineHeaderFormat(object sender, EventArgs eArgs)
        {
            if (this._reportTemplate.NoData)
            {
                return;
            }
			//Machine
            this.txtMachineNameHeader.Text = ReportExtensions.GetMachineTitleString(this.Fields);

            //Scan date
            this.txtScanDate.Text = ReportExtensions.GetUserDateString(this.Fields["ScanUser"].Value.ToString(),
                this.Fields["ScanDate"].Value);

            //Operating System
            this.txtOS.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.XSpaceY,
				this.Fields["OSName"].Value, this.Fields["OSSP"].Value);

            //IE Version
            this.txtIEVersion.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.XSpaceY,
                this.Fields["IEName"].Value, this.Fields["IESP"].Value);

            string scanId = ReportExtensions.GetFieldString(this.Fields["ScanID"]);
            CriteriaSimple scanIdCriteria = new CriteriaSimple("scanID", scanId);
            int smachID = ReportExtensions.GetFieldValue(this.Fields["smachID"]);
            string machineGroupID = ReportExtensions.GetFieldString(this.Fields["grpID"], null);
            string patchGroupID = ReportExtensions.GetFieldString(this.Fields["pgrpKey"], null);

            using (SqlConnection connection
                = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                // Open connection.
                Connection.Open(connection);
                // Define scanning trends chart.
                DefineScanningTrendsChart(smachID,
                    Convert.ToDateTime((this.Fields["scanDate"].Value), DateTimeFormatInfo.InvariantInfo),
                    machineGroupID, patchGroupID, this._chartConfigScanningTrends, connection);
                // Define severity status chart.
                this.DefineSeverityStatusChart(scanIdCriteria, this._criteriaConsole, smachID,
                    this._chartConfigSeverity, connection);
            }

            // Set/Configure the scanning trends Chart.
            if (this._chartConfigScanningTrends != null)
            {
                string trendsTitleString = string.Format(CultureInfo.CurrentCulture,
                    MELRERO.Protect.Reports.Properties.Resources.ScanningTrendsLastN,
                    this._chartConfigScanningTrends.SeriesCollection[0].Points.Count);
                this._trendsChart.Titles.Clear();
                this._trendsChart.Titles.Add(trendsTitleString);
                this._chartConfigScanningTrends.ConfigureSeriesCollection(this._trendsChart);
                ChartRendering.CreateImage(this._chartConfigScanningTrends, this.pctScanningTrends);
                this._trendsChart.Series.Clear();
            }

            // Set/Configure the severity status Chart.
            if (this._chartConfigSeverity != null)
            {
                this._chartConfigSeverity.ConfigureSeriesCollection(this._severityChart);
                ChartRendering.CreateImage(this._chartConfigSeverity, this.pctMicrosoftSeverityStatus);
                this._severityChart.Series.Clear();
            }

			//Scan Xml
            this.txtXMLVersionUsed.Text = ReportExtensions.GetFieldString(this.Fields["ScanXMLVersion"]);
            this.txtXMLDate.Text = ReportExtensions.GetFieldDate(this.Fields["ScanXMLDate"]);
            this.txtScanTemplate.Text
                = ReportExtensions.FindPatchScanTemplateNameAsync(this.Fields["scantID"]).Result;
        }

        /// <summary>
        ///		Reads value of chart column from data reader.
        /// </summary>
        /// <param name="dataReader">Data reader.</param>
        /// <param name="columnTitle">Column title.</param>
        /// <returns>Chart column value.</returns>
        private static int ReadChartValue(IDataRecord dataReader, string columnTitle)
        {
            object value = dataReader[columnTitle];
            if (value == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(value, NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        ///		“ReportStart” event.
        /// </summary>
        private void RptMachineStatusReportStart(object sender, EventArgs eArgs)
        {
            //Severity Status
			StSeries statusSeries = new StSeries();
            this._severityChart = new Chart();
			this._chartConfigSeverity = new ChartConfig(MELRERO.Protect.Reports.Properties.Resources.SeverityStatus,
                ChartType.Pie);
            this._chartConfigSeverity.DisplayZeroValues = false;
			this._chartConfigSeverity.SeriesCollection.Add(statusSeries);
			this._chartConfigSeverity.SetHeightWidthInInches(this.pctMicrosoftSeverityStatus.Height,
                this.pctMicrosoftSeverityStatus.Width);
			this._chartConfigSeverity.ConfigureChart(this._severityChart);

			//Scanning Trends
            this._trendsChart = new Chart();
            //Chart titled based on How Many series will be charted
            string trendsTitleString = string.Format(CultureInfo.CurrentCulture,
                MELRERO.Protect.Reports.Properties.Resources.ScanningTrendsLastN, 10);
            this._chartConfigScanningTrends = new ChartConfig(trendsTitleString, ChartType.Line);
            this._chartConfigScanningTrends.DisplayZeroValues = true;
			this._chartConfigScanningTrends.SeriesCollection.Add(statusSeries);
			this._chartConfigScanningTrends.SetHeightWidthInInches(this.pctScanningTrends.Height,
                this.pctScanningTrends.Width);
			this._chartConfigScanningTrends.ConfigureChart(this._trendsChart);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._reportDataSource != null)
                {
                    this._reportDataSource.Dispose();
                    this._reportDataSource = null;
                }
                if (this._reportTemplate != null)
                {
                    this._reportTemplate.Dispose();
                    this._reportTemplate = null;
                }
                if (this._trendsChart != null)
                {
                    this._trendsChart.Dispose();
                    this._trendsChart = null;
                }
                if (this._severityChart != null)
                {
                    this._severityChart.Dispose();
                    this._severityChart = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Active Reports Designer generated code

        [GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RptMachineStatus));
			this.txtMachineNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtXmlVersionHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtXMLVersionUsed = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtXmlDateHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtXMLDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMissingSPs = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtServicePackMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMissingPatches = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchesFound = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchFoundCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtScanTemplateHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtScanTemplate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDomainName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDomainNameDesc = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtIEVersionDesc = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtIEVersion = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtOS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtOSHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.pctScanningTrends = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.pctMicrosoftSeverityStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.txtScanningConsole = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtItemStatus = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtKB = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtBulletinID = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtSeverityTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchGroupHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.imgPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.txtKBNumber = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtBulletinNumber = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtSeverity = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchGroup = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtBulletinTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.groupMachineHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.groupColumnHeadings = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.GroupFooter2 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.groupQNumber = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.groupFooter3 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineNameHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtXmlVersionHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionUsed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtXmlDateHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtXMLDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingSPs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingPatches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchesFound)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanTemplateHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomainNameDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIEVersionDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIEVersion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOSHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctScanningTrends)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctMicrosoftSeverityStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanningConsole)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtItemStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSeverityTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchGroupHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKBNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSeverity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtMachineNameHeader
			// 
            resources.ApplyResources(this.txtMachineNameHeader, "txtMachineNameHeader");
			this.txtMachineNameHeader.Name = "txtMachineNameHeader";
			// 
			// txtScanDate
			// 
			this.txtScanDate.DataField = "ScanDate";
            resources.ApplyResources(this.txtScanDate, "txtScanDate");
			this.txtScanDate.Name = "txtScanDate";
			// 
			// txtXmlVersionHeader
			// 
            resources.ApplyResources(this.txtXmlVersionHeader, "txtXmlVersionHeader");
			this.txtXmlVersionHeader.Name = "txtXmlVersionHeader";
			// 
			// txtXMLVersionUsed
			// 
			this.txtXMLVersionUsed.DataField = "ScanXMLVersion";
            resources.ApplyResources(this.txtXMLVersionUsed, "txtXMLVersionUsed");
			this.txtXMLVersionUsed.Name = "txtXMLVersionUsed";
			// 
			// txtXmlDateHeader
			// 
            resources.ApplyResources(this.txtXmlDateHeader, "txtXmlDateHeader");
			this.txtXmlDateHeader.Name = "txtXmlDateHeader";
			// 
			// txtXMLDate
			// 
			this.txtXMLDate.DataField = "ScanXMLDate";
            resources.ApplyResources(this.txtXMLDate, "txtXMLDate");
			this.txtXMLDate.Name = "txtXMLDate";
			// 
			// txtMissingSPs
			// 
            resources.ApplyResources(this.txtMissingSPs, "txtMissingSPs");
			this.txtMissingSPs.Name = "txtMissingSPs";
			// 
			// txtServicePackMissingCount
			// 
			this.txtServicePackMissingCount.DataField = "ServicePackMissing";
            resources.ApplyResources(this.txtServicePackMissingCount, "txtServicePackMissingCount");
			this.txtServicePackMissingCount.Name = "txtServicePackMissingCount";
			// 
			// txtMissingPatches
			// 
            resources.ApplyResources(this.txtMissingPatches, "txtMissingPatches");
			this.txtMissingPatches.Name = "txtMissingPatches";
			// 
			// txtPatchMissingCount
			// 
			this.txtPatchMissingCount.DataField = "PatchMissing";
            resources.ApplyResources(this.txtPatchMissingCount, "txtPatchMissingCount");
			this.txtPatchMissingCount.Name = "txtPatchMissingCount";
			// 
			// txtPatchesFound
			// 
            resources.ApplyResources(this.txtPatchesFound, "txtPatchesFound");
			this.txtPatchesFound.Name = "txtPatchesFound";
			// 
			// txtPatchFoundCount
			// 
			this.txtPatchFoundCount.DataField = "PatchFoundOrInstalled";
            resources.ApplyResources(this.txtPatchFoundCount, "txtPatchFoundCount");
			this.txtPatchFoundCount.Name = "txtPatchFoundCount";
			// 
			// txtScanTemplateHeader
			// 
            resources.ApplyResources(this.txtScanTemplateHeader, "txtScanTemplateHeader");
			this.txtScanTemplateHeader.Name = "txtScanTemplateHeader";
			// 
			// txtScanTemplate
			// 
            resources.ApplyResources(this.txtScanTemplate, "txtScanTemplate");
			this.txtScanTemplate.Name = "txtScanTemplate";
			// 
			// txtDomainName
			// 
			this.txtDomainName.DataField = "smachDomainName";
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
			this.txtDomainName.MultiLine = false;
			this.txtDomainName.Name = "txtDomainName";
			// 
			// txtDomainNameDesc
			// 
            resources.ApplyResources(this.txtDomainNameDesc, "txtDomainNameDesc");
			this.txtDomainNameDesc.Name = "txtDomainNameDesc";
			// 
			// txtIEVersionDesc
			// 
            resources.ApplyResources(this.txtIEVersionDesc, "txtIEVersionDesc");
			this.txtIEVersionDesc.Name = "txtIEVersionDesc";
			// 
			// txtIEVersion
			// 
            resources.ApplyResources(this.txtIEVersion, "txtIEVersion");
			this.txtIEVersion.MultiLine = false;
			this.txtIEVersion.Name = "txtIEVersion";
			// 
			// txtOS
			// 
            resources.ApplyResources(this.txtOS, "txtOS");
			this.txtOS.MultiLine = false;
			this.txtOS.Name = "txtOS";
			// 
			// txtOSHeader
			// 
            resources.ApplyResources(this.txtOSHeader, "txtOSHeader");
			this.txtOSHeader.Name = "txtOSHeader";
			// 
			// pctScanningTrends
			// 
            resources.ApplyResources(this.pctScanningTrends, "pctScanningTrends");
			this.pctScanningTrends.ImageBytes = null;
			this.pctScanningTrends.Name = "pctScanningTrends";
			this.pctScanningTrends.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// pctMicrosoftSeverityStatus
			// 
            resources.ApplyResources(this.pctMicrosoftSeverityStatus, "pctMicrosoftSeverityStatus");
			this.pctMicrosoftSeverityStatus.ImageBytes = null;
			this.pctMicrosoftSeverityStatus.Name = "pctMicrosoftSeverityStatus";
			this.pctMicrosoftSeverityStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// txtScanningConsole
			// 
            resources.ApplyResources(this.txtScanningConsole, "txtScanningConsole");
			this.txtScanningConsole.Name = "txtScanningConsole";
			// 
			// txtConsoleName
			// 
			this.txtConsoleName.DataField = "ConsoleName";
            resources.ApplyResources(this.txtConsoleName, "txtConsoleName");
			this.txtConsoleName.Name = "txtConsoleName";
			// 
			// txtItemStatus
			// 
            resources.ApplyResources(this.txtItemStatus, "txtItemStatus");
			this.txtItemStatus.Name = "txtItemStatus";
			// 
			// txtKB
			// 
            resources.ApplyResources(this.txtKB, "txtKB");
			this.txtKB.Name = "txtKB";
			// 
			// txtBulletinID
			// 
            resources.ApplyResources(this.txtBulletinID, "txtBulletinID");
			this.txtBulletinID.Name = "txtBulletinID";
			// 
			// txtSeverityTitle
			// 
            resources.ApplyResources(this.txtSeverityTitle, "txtSeverityTitle");
			this.txtSeverityTitle.Name = "txtSeverityTitle";
			// 
			// txtTitle
			// 
            resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			// 
			// txtPatchGroupHeader
			// 
            resources.ApplyResources(this.txtPatchGroupHeader, "txtPatchGroupHeader");
			this.txtPatchGroupHeader.Name = "txtPatchGroupHeader";
			// 
			// imgPatchStatus
			// 
            resources.ApplyResources(this.imgPatchStatus, "imgPatchStatus");
			this.imgPatchStatus.ImageBytes = null;
			this.imgPatchStatus.LineColor = System.Drawing.Color.Black;
			this.imgPatchStatus.LineWeight = 1F;
			this.imgPatchStatus.Name = "imgPatchStatus";
			this.imgPatchStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// txtKBNumber
			// 
			this.txtKBNumber.DataField = "patchQNumbers";
            resources.ApplyResources(this.txtKBNumber, "txtKBNumber");
			this.txtKBNumber.Name = "txtKBNumber";
			// 
			// txtBulletinNumber
			// 
			this.txtBulletinNumber.DataField = "patchBulletinID";
            resources.ApplyResources(this.txtBulletinNumber, "txtBulletinNumber");
			this.txtBulletinNumber.Name = "txtBulletinNumber";
			// 
			// txtSeverity
			// 
            resources.ApplyResources(this.txtSeverity, "txtSeverity");
			this.txtSeverity.Name = "txtSeverity";
			// 
			// txtPatchGroup
			// 
			this.txtPatchGroup.DataField = "pgrpName";
            resources.ApplyResources(this.txtPatchGroup, "txtPatchGroup");
			this.txtPatchGroup.Name = "txtPatchGroup";
			// 
			// txtBulletinTitle
			// 
			this.txtBulletinTitle.DataField = "patchBulletinTitle";
            resources.ApplyResources(this.txtBulletinTitle, "txtBulletinTitle");
			this.txtBulletinTitle.Name = "txtBulletinTitle";
			// 
			// Line3
			// 
			this.Line3.AnchorBottom = true;
            resources.ApplyResources(this.Line3, "Line3");
			this.Line3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.Line3.LineWeight = 1F;
			this.Line3.Name = "Line3";
			this.Line3.X1 = 0.02F;
			this.Line3.X2 = 9.98F;
			this.Line3.Y1 = 0.23F;
			this.Line3.Y2 = 0.233F;
			// 
			// txtPatchStatus
			// 
            resources.ApplyResources(this.txtPatchStatus, "txtPatchStatus");
			this.txtPatchStatus.Name = "txtPatchStatus";
			// 
			// Detail
			// 
			this.Detail.CanShrink = true;
			this.Detail.Height = 0F;
			this.Detail.KeepTogether = true;
			this.Detail.Name = "Detail";
			this.Detail.Visible = false;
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
			this.PageHeader.Height = 0F;
			this.PageHeader.Name = "PageHeader";
			this.PageHeader.Visible = false;
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 0F;
			this.PageFooter.Name = "PageFooter";
			// 
			// groupMachineHeader
			// 
			this.groupMachineHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachineNameHeader,
            this.txtScanDate,
            this.txtXmlVersionHeader,
            this.txtXMLVersionUsed,
            this.txtXmlDateHeader,
            this.txtXMLDate,
            this.txtMissingSPs,
            this.txtServicePackMissingCount,
            this.txtMissingPatches,
            this.txtPatchMissingCount,
            this.txtPatchesFound,
            this.txtPatchFoundCount,
            this.txtScanTemplateHeader,
            this.txtScanTemplate,
            this.txtDomainName,
            this.txtDomainNameDesc,
            this.txtIEVersionDesc,
            this.txtIEVersion,
            this.txtOS,
            this.txtOSHeader,
            this.pctScanningTrends,
            this.pctMicrosoftSeverityStatus,
            this.txtScanningConsole,
            this.txtConsoleName});
			this.groupMachineHeader.DataField = "smachID";
			this.groupMachineHeader.Height = 5.052083F;
			this.groupMachineHeader.Name = "groupMachineHeader";
			this.groupMachineHeader.Format += new System.EventHandler(this.GroupMachineHeaderFormat);
			// 
			// GroupFooter1
			// 
			this.GroupFooter1.Height = 0F;
			this.GroupFooter1.Name = "GroupFooter1";
			this.GroupFooter1.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
			this.GroupFooter1.Visible = false;
			// 
			// groupColumnHeadings
			// 
			this.groupColumnHeadings.CanShrink = true;
			this.groupColumnHeadings.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtItemStatus,
            this.txtKB,
            this.txtBulletinID,
            this.txtSeverityTitle,
            this.txtTitle,
            this.txtPatchGroupHeader});
			this.groupColumnHeadings.DataField = "smachID";
			this.groupColumnHeadings.Height = 0.4375F;
			this.groupColumnHeadings.Name = "groupColumnHeadings";
			this.groupColumnHeadings.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
			// 
			// GroupFooter2
			// 
			this.GroupFooter2.Height = 0F;
			this.GroupFooter2.Name = "GroupFooter2";
			this.GroupFooter2.Visible = false;
			// 
			// groupQNumber
			// 
			this.groupQNumber.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.imgPatchStatus,
            this.txtKBNumber,
            this.txtBulletinNumber,
            this.txtSeverity,
            this.txtPatchGroup,
            this.txtBulletinTitle,
            this.Line3,
            this.txtPatchStatus});
			this.groupQNumber.DataField = "patchQNumbers";
			this.groupQNumber.Height = 0.2708333F;
			this.groupQNumber.Name = "groupQNumber";
			this.groupQNumber.Format += new System.EventHandler(this.DetailFormat);
			// 
			// groupFooter3
			// 
			this.groupFooter3.Height = 0F;
			this.groupFooter3.Name = "groupFooter3";
			this.groupFooter3.Visible = false;
			// 
			// RptMachineStatus
			// 
			this.MasterReport = false;
			this.PageSettings.Margins.Bottom = 0.5F;
			this.PageSettings.Margins.Left = 0.5F;
			this.PageSettings.Margins.Right = 0.5F;
			this.PageSettings.Margins.Top = 0.5F;
			this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 9.994792F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.groupMachineHeader);
			this.Sections.Add(this.groupColumnHeadings);
			this.Sections.Add(this.groupQNumber);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.groupFooter3);
			this.Sections.Add(this.GroupFooter2);
			this.Sections.Add(this.GroupFooter1);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; " +
			"font-size: 10pt; color: Black", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
			this.ReportStart += new System.EventHandler(this.RptMachineStatusReportStart);
			((System.ComponentModel.ISupportInitialize)(this.txtMachineNameHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtXmlVersionHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionUsed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtXmlDateHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtXMLDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingSPs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingPatches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchesFound)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanTemplateHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomainNameDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIEVersionDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIEVersion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOSHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctScanningTrends)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctMicrosoftSeverityStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanningConsole)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtItemStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSeverityTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchGroupHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKBNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSeverity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter2;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupMachineHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupColumnHeadings;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchGroupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXmlVersionHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXmlDateHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplateHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOSHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinID;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainNameDesc;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIEVersion;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIEVersionDesc;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtItemStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNameHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatches;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingSPs;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOS;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesFound;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFoundCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKB;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanningConsole;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverityTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLVersionUsed;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctMicrosoftSeverityStatus;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctScanningTrends;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDate;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupQNumber;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgPatchStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKBNumber;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinNumber;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverity;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchGroup;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line3;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter3;

		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchStatus;
		#endregion
	}

	#endregion
}
