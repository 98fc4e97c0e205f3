/*
 * Builds a landscape report that lists machines under a scan header and a missing-patch range
 * header, with a pie chart drawn in each scan header. RunReport loads the rows through GetDataSet,
 * binds them as the report's data source and runs the report. GetDataSet picks a per-scan or
 * aggregate SQL resource and fills it with the criteria WHERE clause. At ReportStart the console
 * criterion is captured, and in aggregate mode scan grouping and page breaks are switched off.
 * Each scan header then runs a second query through BuildChartQuery and GetPatchNumberGroups and
 * renders the chart image. The event handlers read _reportOptions and _reportTemplate, which only
 * GetDataSet sets, so it must run before the report formats.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Globalization;
using System.Threading;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;
using System.Text;
using MELRERO.Protect.Reports.Properties;
using DbConnection = MELRERO.Data.DbAccessLayer.Connection;

namespace MELRERO.Protect.Reports
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Summary description for PatchDeploymentPercentByMachine.
    /// </summary>
    public sealed partial class PatchDeploymentPercentByMachine : GrapeCity.ActiveReports.SectionReport, IReport
    {
        #region Initialization

        /// <summary>
        /// Runtime type name, used both as the table name when filling the data set and as
        /// DataMember, so the two always match.
        /// </summary>
        private readonly string _reportName;

        public PatchDeploymentPercentByMachine()
        {
            InitializeComponent();
            _reportName = GetType().Name;
            this.Document.SetCacheSettings();
        }

        #endregion Initialization

        #region Fields

        /// <summary>
        /// Set at ReportStart from the consoleID criterion's string value, or null when there is
        /// none; HdrScanFormat turns it into the chart's console filter.
        /// </summary>
        string _consoleId;
        DataSet _reportDataSource;

		ReportOptions _reportOptions;

		/// <summary>
		/// Created again on each GetDataSet call; HdrScanFormat checks its NoData flag before
		/// filling anything.
		/// </summary>
		ReportTemplate _reportTemplate;
		/// <summary>
		/// Set from the current scan header row in per-scan mode and used to limit that header's
		/// chart to the same scan.
		/// </summary>
		string _scanId;
        #endregion

        #region Public Methods

        /// <summary>
        /// Opens a connection just for this call and disposes it when the using block ends, after
        /// the data set has been filled.
        /// </summary>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                DbConnection.Open(dbConnection);

                return GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        /// Stores the options for the later event handlers, then delegates to the overload that
        /// does the query.
        /// </summary>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;
            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            // Without options there is no criteria group or aggregate flag to build the query
            // from.
            if (_reportOptions == null)
            {
                throw new InvalidOperationException(Resources.ReportOptionsMustBeSet);
            }
            _reportTemplate = new ReportTemplate(this, _reportOptions, GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape);
			string whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(true);

            var queryResource = _reportOptions.UseAggregate
                ? "Queries.PatchDeploymentPercentageByMachineAggregate.sql"
                : "Queries.PatchDeploymentPercentageByMachine.sql";
            string query = QueryResourceManager.GetQueryResource(queryResource);

			// The WHERE clause replaces {0} in the query resource, so any other braces in that
			// resource would need doubling for string.Format.
			string queryStr = string.Format(CultureInfo.InvariantCulture, query, whereClause);
			DataSet dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
			using (SqlCommand cmd = new SqlCommand(queryStr, dbConnection))
			{
				// A timeout of zero lets the command wait without limit.
				cmd.CommandTimeout = 0;
				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					// Ignore the number of rows affected and not used.
					// ReSharper disable once UnusedVariable
					int _ = da.Fill(dataSet, _reportName);
                }
            }
            return dataSet;
        }

		public DataSet ReportDataSource => _reportDataSource;
		public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument => Document;

		/// <summary>
		/// Cancellation is checked only before and after loading data; once Run starts it is not
		/// observed.
		/// </summary>
		public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state,
            CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // DataMember selects the table that GetDataSet filled under _reportName.
            DataSource = _reportDataSource;
            DataMember = _reportName;
            try
            {
                //Run the report
                Run();
            }
            catch (ApplicationException ex)
            {
                // An ApplicationException is logged as a warning and swallowed; other exceptions
                // propagate to the caller.
                Trace.Out().Warning("Error while running report: {0}", ex);
            }
        }

		public string SelectAvailableCriteriaFields()
		{
			ReportMetadataBuilder sb = new ReportMetadataBuilder();
			sb.AppendCriteria("scanID", true, false);
			sb.AppendCriteria("scanUser", true, true);
			sb.AppendCriteria("scanDate", true, true, "DESC");
			sb.AppendCriteria("smachName", true, false);
			sb.AppendCriteria("smachDomainName", true, false);
			sb.AppendCriteria("ipAddress", true, false);
			sb.AppendCriteria("smachServerType", true, false);
			sb.AppendCriteria("consoleID", true, true);
			return sb.ToString();
		}

		#endregion Public Methods

        #region Event Handlers

		/// <summary>
		/// Builds the condition text for the chart query's {0} slot. Each criterion that is present
		/// is added as " AND expr" against scan.[ScanId] or console.[consoleID], and the report's
		/// own criteria follow in parentheses. With no criteria at all, {0} becomes empty.
		/// </summary>
		private string BuildChartQuery(CriteriaBase criteriaScanId, CriteriaBase criteriaConsoleId)
		{
			var queryResource = _reportOptions.UseAggregate
				? "Queries.MissingPatchCountRangeGroupAggregate.sql"
				: "Queries.MissingPatchCountRangeGroup.sql";
			string query = QueryResourceManager.GetQueryResource(queryResource);
			string scanCriteria =  criteriaScanId != null ? criteriaScanId.GetExpression("scan.[ScanId]") : string.Empty;
			string consoleCriteria = criteriaConsoleId != null ? criteriaConsoleId.GetExpression("console.[consoleID]") : string.Empty;
			StringBuilder sb = new StringBuilder();
			if (!string.IsNullOrEmpty(scanCriteria))
			{
				sb.AppendFormat(CultureInfo.InvariantCulture, " AND {0}", scanCriteria);
			}
			if (!string.IsNullOrEmpty(consoleCriteria))
			{
				sb.AppendFormat(CultureInfo.InvariantCulture, " AND {0}", consoleCriteria);
			}
			string whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
			if (!string.IsNullOrEmpty(whereClause))
			{
				sb.AppendFormat(CultureInfo.InvariantCulture, "AND ({0})", whereClause);
			}
			return string.Format(CultureInfo.InvariantCulture, query, sb.ToString());
		}

		/// <summary>
		/// Runs for each detail row and builds the machine label from the current row's fields.
		/// </summary>
		private void DetailFormat(object sender, EventArgs eArgs)
		{
			txtMachine.Text = ReportExtensions.GetMachineTitleString(Fields);
		}

		/// <summary>
		/// Queries with its own connection from DatabaseConfiguration rather than the report's
		/// connection, and sums the four range columns over every returned row. For example, rows
		/// (3,1,0,2) and (2,0,1,0) give 5 all patched, 1 one-to-five, 1 six-to-ten and 2
		/// eleven-plus.
		/// </summary>
		private ChartConfig GetPatchNumberGroups(CriteriaBase criteriaScanId, CriteriaBase criteriaConsoleId)
		{
			int allPatchesInstalled = 0;
			int oneToFiveMissing = 0;
			int sixToTenMissing = 0;
			int elevenAndMore = 0;

			string sqlCommand = BuildChartQuery(criteriaScanId, criteriaConsoleId);
			using (SqlConnection dbConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
			using (SqlCommand cmd = new SqlCommand(sqlCommand, dbConnection) { CommandTimeout = 0 })
			{
				DbConnection.Open(dbConnection);
				using (SqlDataReader dataReader = cmd.ExecuteReader())
				{
					while (dataReader.Read())
					{
						allPatchesInstalled += dataReader["AllPatched"].GetFieldValue();
						oneToFiveMissing += dataReader["OneToFive"].GetFieldValue();
						sixToTenMissing += dataReader["SixToTen"].GetFieldValue();
						elevenAndMore += dataReader["ElevenPlus"].GetFieldValue();
					}
				}
			}

			// Zero values are not displayed, so empty ranges get no pie slice.
			ChartConfig missingPatchCount = new ChartConfig(Resources.PatchInstallationLevelChart, ChartType.Pie) { DisplayZeroValues = false };
			StSeries missingPatchSeries = new StSeries();
			// Each slice label is the range name with a colon followed by its count, and each
			// range has a fixed colour.
			missingPatchSeries.Add(FormattingExtensions.GetStringWithColon(Resources.AllPatchesInstalled, 1) + allPatchesInstalled, allPatchesInstalled, "DarkGreen");
			missingPatchSeries.Add(FormattingExtensions.GetStringWithColon(Resources.OneToFiveMissing, 1) + oneToFiveMissing, oneToFiveMissing, "Yellow");
			missingPatchSeries.Add(FormattingExtensions.GetStringWithColon(Resources.SixToTenMissing, 1) + sixToTenMissing, sixToTenMissing, "DarkOrange");
			missingPatchSeries.Add(FormattingExtensions.GetStringWithColon(Resources.ElevenPlusMissing, 1) + elevenAndMore, elevenAndMore, "DarkRed");
			missingPatchCount.SeriesCollection.Add(missingPatchSeries);
			return missingPatchCount;
		}

		/// <summary>
		/// Maps GROUPING values 0 to 3 to range headings; any other value leaves the text box as it
		/// was.
		/// </summary>
		private void HdrGroupingFormat(object sender, EventArgs eArgs)
        {
            int groupValue = Fields["GROUPING"].GetFieldValue();
            switch (groupValue)
            {
                case 0:
                    txtGroupHeader.Text = Resources.ZeroMissingPatches;
                    break;
                case 1:
                    txtGroupHeader.Text = Resources.OneToFiveMissingPatches;
                    break;
                case 2:
                    txtGroupHeader.Text = Resources.SixToTenMissingPatches;
                    break;
                case 3:
                    txtGroupHeader.Text = Resources.Over10MissingPatches;
                    break;
            }
        }

        private void HdrScanFormat(object sender, EventArgs eArgs)
        {
            // With no data there are no field values to read, so the header is left unfilled.
            if (_reportTemplate.NoData)
            {
                return;
            }

            // In aggregate mode one header covers every scan, so the title is fixed and the
            // console labels are hidden.
            if (_reportOptions.UseAggregate)
            {
                txtScanName.Text = Resources.AggregatedReport;
                txtScanningconsole.Visible = false;
                txtConsoleName.Visible = false;
            }
            else
            {
                // User name may be blank.
                string scanUser = string.Empty;
                if (Fields["ScanName"].Value != null)
                {
                    scanUser = Fields["ScanName"].Value.ToString();
                }
                var scanDate = Fields["ScanDate"].Value;

                // Captured before the chart is built, because the chart criterion below reads it.
                _scanId = Fields["ScanID"].GetFieldString();
                txtScanName.Text = ReportExtensions.GetScanTitle(scanUser, scanDate);
            }

            // The version line is set only when both values exist; otherwise the box keeps its
            // earlier text.
            if (Fields["ScanXMLVersion"].Value != null && Fields["ScanXMLDate"].Value != null)
            {
                txtXMLVersionDate.Text = string.Format(CultureInfo.CurrentCulture,
                    Resources.XmlVersionAndDate_2,
                    Fields["ScanXMLVersion"].Value,
                    Fields["ScanXMLDate"].GetFieldDate());
            }

            if (!_reportOptions.UseAggregate && Fields["scanUser"].Value != null)
            {
                txtUserNameDateTime.Text = ReportExtensions.GetUserDateString(Fields["scanUser"].Value.ToString(),
                    Fields["ScanDate"].Value);
            }
            else
            {
                txtUserNameDateTime.Text = string.Empty;
            }

            // Aggregate mode passes no scan criterion, so the chart covers all scans matched by
            // the report criteria.
            CriteriaSimple criteriaScanId = _reportOptions.UseAggregate ? null : new CriteriaSimple("ScanID", _scanId);

            CriteriaSimple criteriaIn = null;
            if (_consoleId != null)
            {
                // A value containing "(" is treated as a list and compared with IN, for example
                // "(1,2)"; any other value uses the plain two-argument criterion.
                criteriaIn = (_consoleId.LastIndexOf("(", StringComparison.Ordinal) == -1
                    ? new CriteriaSimple("consoleID", _consoleId)
                    : new CriteriaSimple("consoleID", "IN", _consoleId));
            }

            ChartConfig missingPatchCount = GetPatchNumberGroups(criteriaScanId, criteriaIn);

            if (missingPatchCount != null)
            {
                using (Chart chartImage = new Chart())
                {
                    // The chart is sized to the picture control, so the rendered image fills it
                    // without distortion under Stretch.
                    missingPatchCount.SetHeightWidthInInches(pctPatchNumGroups.Height, pctPatchNumGroups.Width);
                    missingPatchCount.ConfigureChart(chartImage);
                    pctPatchNumGroups.Image = ChartRendering.RenderImage(chartImage);
                }
            }

        }

        /// <summary>
        /// Runs once before any section formats, so the grouping changes and _consoleId are in
        /// place for every scan header.
        /// </summary>
        private void RptPatchDeploymentPercentByMachineReportStart(object sender, EventArgs eArgs)
        {
            if (_reportOptions.UseAggregate)
            {
                // Clearing the DataField stops grouping by scan, so all rows fall under a single
                // scan header with no page break after its footer.
                hdrScan.DataField = null;
                ftrScan.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.None;
            }
 
            _consoleId = _reportOptions.CriteriaGroup.GetCriteria("consoleID") != null
                ? _reportOptions.CriteriaGroup.GetCriteria("consoleID").ValueAsString
                : null;
        }

        #endregion Event Handlers

    }
}
