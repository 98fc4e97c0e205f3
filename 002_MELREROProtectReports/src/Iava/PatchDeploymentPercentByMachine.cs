/*
 * Fetches per-machine missing-patch rows and renders them in a report grouped first by scan and
 * then by a missing-count bucket, with a pie chart of bucket totals in each scan header.
 * RunReport(options, connection string, ...) calls GetDataSet, which moves the patch bulletin and
 * KB criteria out of the options XML into fields, rebuilds _reportOptions, formats the SQL and
 * fills a table named after the type; RunReport(DataSet) then binds that table and runs the
 * engine. During the run, ReportStart reads the console criterion and switches the layout for
 * aggregate mode, hdrScan_Format fills the header and queries the chart counts through
 * GetPatchNumberGroups and BuildChartQuery, hdrGrouping_Format labels each bucket, and
 * Detail_Format writes each machine name. GetDataSet(SqlConnection) and every event handler read
 * _reportOptions, so GetDataSet(ReportOptions, ...) must run first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Export.Excel.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Engines.Policy.Capabilities;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;

namespace MELRERO.Protect.Reports.Iava
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    public sealed partial class PatchDeploymentPercentByMachine : SectionReport, IReport
    {
        public PatchDeploymentPercentByMachine()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            base.Document.SetCacheSettings();
            // The type name is both the DataTable name in GetDataSet and the DataMember in
            // RunReport(DataSet), so the two always match.
            _sReportName = GetType().Name;
        }
        public DataSet GetDataSet(ReportOptions reportOptions, String dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                // The returned DataSet is already filled, so it is still usable after the using
                // block closes the connection.
                return this.GetDataSet(reportOptions, dbConnection);
            }
        }
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            Argument.NotNull(reportOptions, "reportOptions");
            // With XmlResolver null on both the document and the reader, DTDs and external
            // entities in the options XML are not fetched.
            XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
            using (var stringReader = new StringReader(reportOptions.XpathNavigatorXml))
            {
                var xmlReaderSettings = new XmlReaderSettings();
                xmlReaderSettings.XmlResolver = null;
                using (var xmlReader = XmlReader.Create(stringReader, xmlReaderSettings))
                {
                    xmlDoc.Load(xmlReader);
                }
            }
            // Removing the node keeps the bulletin criterion out of the options rebuilt below, so
            // it reaches SQL only through BuildPatchFilter and not through
            // CriteriaGroup.GetSqlWhereClause; a missing node leaves the field null.
            XmlNode bulletinIdNode = xmlDoc.SelectSingleNode("//Criteria[@dsName = 'patchBulletinID']");
            if (bulletinIdNode != null)
            {
                _patchBulletinIdClause = bulletinIdNode.InnerText;
                bulletinIdNode.ParentNode.RemoveChild(bulletinIdNode);
            }
            XmlNode kbNode = xmlDoc.SelectSingleNode("//Criteria[@dsName = 'patchQNumbers']");
            if (kbNode != null)
            {
                _patchKBsClause = kbNode.InnerText;
                kbNode.ParentNode.RemoveChild(kbNode);
            }
            // From here on, _reportOptions holds the options without the two patch nodes, and the
            // chart query and event handlers read this copy.
            _reportOptions = new ReportOptions(xmlDoc.OuterXml);
            return this.GetDataSet(dbConnection);
        }
        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            _reportTemplate = new ReportTemplate(this, _reportOptions);
            // The aggregate query is chosen when results should span all scans instead of being
            // broken out per scan.
            string queryText = _reportOptions.UseAggregate ? QueryResourceManager.GetQueryResource("Iava.Queries.PatchDeploymentPercentageByMachine.Aggregate.sql") : QueryResourceManager.GetQueryResource("Iava.Queries.PatchDeploymentPercentageByMachine.sql");
            string criteriaFilter = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            // The criteria text is wrapped so it can be appended to an existing WHERE clause: "A =
            // 1" becomes " AND (A = 1)", and an empty clause adds nothing.
            criteriaFilter = !string.IsNullOrEmpty(criteriaFilter) ? String.Format(CultureInfo.InvariantCulture, " AND ({0})", criteriaFilter) : string.Empty;
            // The query resource is a format string with {0} for the patch filter and {1} for the
            // criteria filter, so any literal braces in the SQL must be doubled.
            string query = String.Format(CultureInfo.InvariantCulture, queryText, QueryResourceManager.BuildPatchFilter(_patchBulletinIdClause, _patchKBsClause, true), criteriaFilter);
            DataSet dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
            using (SqlCommand command = new SqlCommand(query, dbConnection))
            {
                // A timeout of zero lets the command run without a time limit.
                command.CommandTimeout = 0;
                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(command))
                {
                    dataAdapter.Fill(dataSet, _sReportName);
                }
            }
            return dataSet;
        }
        public DataSet ReportDataSource
        {
            get { return _reportDataSource; }
        }
        public SectionDocument ReportDocument
        {
            get { return base.Document; }
        }
        public void RunReport(ReportOptions reportOptions, String dbConnectionString, Object state, CancellationToken cancellationToken)
        {
            // Cancellation is checked only before and after the data fetch; once the query has
            // started it runs to the end.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            _reportDataSource = this.GetDataSet(reportOptions, dbConnectionString);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            this.RunReport(_reportDataSource);
        }
        public string SelectAvailableCriteriaFields()
        {
            // Lists the fields a user may filter this report on, returned as the metadata string
            // the builder produces.
            var builder = new ReportMetadataBuilder();
            // Report Criteria Fields
            builder.AppendCriteria("scanID", true, false);
            builder.AppendCriteria("scanUser", true, true);
            builder.AppendCriteria("scanDate", true, true, "DESC");
            builder.AppendCriteria("smachName", true, false);
            builder.AppendCriteria("smachDomainName", true, false);
            builder.AppendCriteria("ipAddress", true, false);
            builder.AppendCriteria("smachServerType", true, false);
            builder.AppendCriteria("consoleID", true, true);
            return builder.ToString();
        }
        private string BuildChartQuery(CriteriaBase criteriaScanId, CriteriaBase criteriaConsoleId)
        {
            // Both chart query resources take a single {0} placeholder that receives the whole
            // combined filter.
            var sql = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Iava.Queries.MissingPatchCountRangeGroupAggregate.sql" : "Iava.Queries.MissingPatchCountRangeGroup.sql");
            // scan and console
            if (criteriaScanId == null && criteriaConsoleId == null)
            {
                string patchFilter = QueryResourceManager.BuildPatchFilter(_patchBulletinIdClause, _patchKBsClause, false);
                if (string.IsNullOrEmpty(patchFilter))
                {
                    return string.Format(CultureInfo.InvariantCulture, sql, string.Empty);
                }

                return string.Format(CultureInfo.InvariantCulture, sql, " AND " + patchFilter);
            }

            var scanIdClause = criteriaScanId?.GetExpression("scan.[ScanId]") ?? string.Empty;
            var consoleClause = criteriaConsoleId?.GetExpression("console.[consoleID]") ?? string.Empty;
            var scanConsoleInputClause = new StringBuilder();
            if (!string.IsNullOrEmpty(scanIdClause))
            {
                scanConsoleInputClause.AppendFormat(CultureInfo.InvariantCulture, " AND {0} ", scanIdClause);
            }

            if (!string.IsNullOrEmpty(consoleClause))
            {
                scanConsoleInputClause.AppendFormat(CultureInfo.InvariantCulture, " AND {0} ", consoleClause);
            }

            string deviceInputClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            // With scan/console text S and device clause D, the result is "S AND (D)"; with no S
            // it is " AND (D)", so the value always starts with AND when it is not empty.
            deviceInputClause = string.IsNullOrEmpty(deviceInputClause)
                ? scanConsoleInputClause.ToString()
                : string.Format(CultureInfo.InvariantCulture, "{1} AND ({0})",
                    deviceInputClause,
                    scanConsoleInputClause);
            string patchFilterClause = QueryResourceManager.BuildPatchFilter(_patchBulletinIdClause, _patchKBsClause, false);
            // The patch filter comes first, followed by the device and scan/console clauses, and
            // the combined text fills {0}.
            return string.Format(CultureInfo.InvariantCulture, sql, (string.IsNullOrEmpty(patchFilterClause) ? string.Empty : " AND " + patchFilterClause) + deviceInputClause);
        }
        private void Detail_Format(object sender, EventArgs eArgs)
        {
            // txtMachine has no DataField in the designer, so its text is set here for each detail
            // row.
            txtMachine.Text = Fields.GetMachineTitleString();
        }
        private ChartConfig GetPatchNumberGroups(CriteriaBase criteriaScanId, CriteriaBase criteriaConsoleId)
        {
            // Counts are summed over every row the query returns, so a query that yields one row
            // per scan or console still gives a single total per bucket.
            int allPatched = 0;
            int oneToFive = 0;
            int sixToTen = 0;
            int elevenPlus = 0;
            var query = BuildChartQuery(criteriaScanId, criteriaConsoleId);
            // Opens its own connection from the configured connection string, not the one given to
            // GetDataSet, and runs once each time a scan header is formatted.
            using (SqlConnection dbConnection = new SqlConnection(DatabaseConfiguration.ConnectionString))
            {
                using (var command = new SqlCommand(query, dbConnection))
                {
                    command.CommandTimeout = 0;
                    Connection.Open(dbConnection);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            allPatched += reader["AllPatched"].GetFieldValue();
                            oneToFive += reader["OneToFive"].GetFieldValue();
                            sixToTen += reader["SixToTen"].GetFieldValue();
                            elevenPlus += reader["ElevenPlus"].GetFieldValue();
                        }
                    }
                }
            }

            var config = new ChartConfig(Resources.PatchInstallationLevelChart, ChartType.Pie)
            {
                DisplayZeroValues = false
            };
            var bucketSeries = new StSeries();
            // Each slice label ends with its count, and the four slices always appear in the same
            // order and colours.
            bucketSeries.Add($"{Resources.AllPatchesInstalled.GetStringWithColon(1)}{allPatched}", allPatched, "DarkGreen");
            bucketSeries.Add($"{Resources.OneToFiveMissing.GetStringWithColon(1)}{oneToFive}", oneToFive, "Yellow");
            bucketSeries.Add($"{Resources.SixToTenMissing.GetStringWithColon(1)}{sixToTen}", sixToTen, "DarkOrange");
            bucketSeries.Add($"{Resources.ElevenPlusMissing.GetStringWithColon(1)}{elevenPlus}", elevenPlus, "DarkRed");
            config.SeriesCollection.Add(bucketSeries);
            return config;
        }
        private void hdrGrouping_Format(object sender, EventArgs eArgs)
        {
            // Values 0 to 3 choose the label; any other value matches no case, so the text from
            // the previous group stays in place.
            var bucketValue = Fields["missingCountBucket"].GetFieldValue();
            switch (bucketValue)
            {
                case 0:
                    this.txtGroupHeader.Text = Resources.ZeroMissingPatches;
                    break;
                case 1:
                    this.txtGroupHeader.Text = Resources.OneToFiveMissingPatches;
                    break;
                case 2:
                    this.txtGroupHeader.Text = Resources.SixToTenMissingPatches;
                    break;
                case 3:
                    this.txtGroupHeader.Text = Resources.Over10MissingPatches;
                    break;
            }
        }
        private void hdrScan_Format(object sender, EventArgs eArgs)
        {
            // When the template reports no data, the header keeps its designed text and no chart
            // query is run.
            if (_reportTemplate.NoData)
            {
                return;
            }
            // In aggregate mode one header covers every scan, so there is no single scan name or
            // console to show.
            if (_reportOptions.UseAggregate)
            {
                txtScanName.Text = Resources.AggregatedReport;
                this.txtScanningconsole.Visible = false;
                this.txtConsoleName.Visible = false;
            }
            else
            {
                var lScanName = string.Empty;
                // When the criterion is selected for Scan Name it may be NULL for some or all scans
                if (Fields["ScanName"].Value != null)
                {
                    lScanName = Fields["ScanName"].Value.ToString();
                }

                var lScanDate = Fields["ScanDate"].Value;
                // Kept so the chart below can be limited to the scan whose header is being
                // formatted.
                _scanId = Fields["ScanID"].GetFieldString();
                txtScanName.Text = lScanName.GetScanTitle(lScanDate);
            }

            // The XML version line is filled only when both the version and its date are present.
            if (Fields["ScanXMLVersion"].Value != null && Fields["ScanXMLDate"].Value != null)
            {
                txtXMLVersionDate.Text = String.Format(CultureInfo.CurrentCulture, Resources.XmlVersionAndDate_2, Fields["ScanXMLVersion"].Value, Fields["ScanXMLDate"].GetFieldDate());
            }

            // User and date appear only for a single scan that has a scanUser value; otherwise the
            // box is blanked.
            txtUserNameDateTime.Text = !_reportOptions.UseAggregate && (Fields["scanUser"].Value != null)
                ? ReportExtensions.GetUserDateString(Fields["scanUser"].Value.ToString(), Fields["ScanDate"].Value) : string.Empty;
            // add filters
            CriteriaSimple scanIdCriteria =
                _reportOptions.UseAggregate ? null : new CriteriaSimple("ScanID", _scanId);
            CriteriaSimple consoleCriteria;
            if (_consoleId != null)
            {
                // A value containing "(" is treated as a list and filtered with IN, for example
                // "(1,2)"; a plain value such as "3" is filtered with equality.
                consoleCriteria = _consoleId.LastIndexOf("(", StringComparison.Ordinal) == -1
                    ? new CriteriaSimple("consoleID", _consoleId)
                    : new CriteriaSimple("consoleID", "IN", _consoleId);
            }
            else
            {
                consoleCriteria = null;
            }

            var chartConfig = GetPatchNumberGroups(scanIdCriteria, consoleCriteria);
            if (chartConfig != null)
            {
                using (var chart = new Chart())
                {
                    // The chart is sized to the picture control so the rendered image matches its
                    // area before the control stretches it.
                    chartConfig.SetHeightWidthInInches(pctPatchNumGroups.Height, pctPatchNumGroups.Width);
                    chartConfig.ConfigureChart(chart);
                    // The chart is disposed after rendering, while the image it produced stays on
                    // the picture control.
                    pctPatchNumGroups.Image = ChartRendering.RenderImage(chart);
                }
            }
        }
        private void rptPatchDeploymentPercentByMachine_ReportStart(object sender, EventArgs eArgs)
        {
            // if aggregate then clear dataField to make sure ReportHeader shows up
            // and change New Page
            if (_reportOptions.UseAggregate)
            {
                // Clearing DataField stops hdrScan from breaking on ScanID, so one header covers
                // the whole report, and NewPage.None removes the page break after each scan
                // footer.
                hdrScan.DataField = null;
                ftrScan.NewPage = NewPage.None;
            }
            // Read once here, before any header is formatted, because hdrScan_Format builds its
            // console criterion from this value.
            _consoleId = _reportOptions.CriteriaGroup.GetCriteria("consoleID") != null ? _reportOptions.CriteriaGroup.GetCriteria("consoleID").ValueAsString : null;
        }
        private void RunReport(DataSet data)
        {
            this.DataSource = data;
            this.DataMember = _sReportName;
            try
            {
                // Only ApplicationException is caught and logged, so the method returns with
                // whatever pages were rendered; other exceptions reach the caller.
                this.Run();
            }
            catch (ApplicationException exception)
            {
                Trace.Out().Error(exception);
            }
        }
        #region Fields
        private readonly String _sReportName;
        private String _consoleId;
        /// <summary>
        /// Criteria text taken from the options XML in GetDataSet; null when the node was absent.
        /// </summary>
        private String _patchBulletinIdClause;
        private String _patchKBsClause;
        /// <summary>
        /// Holds the data last loaded by RunReport and is exposed through ReportDataSource.
        /// </summary>
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        /// <summary>
        /// Created in GetDataSet(SqlConnection) and read by hdrScan_Format to skip work when there
        /// is no data.
        /// </summary>
        private ReportTemplate _reportTemplate;
        /// <summary>
        /// Overwritten by each non-aggregate scan header and used only for that header's chart
        /// filter.
        /// </summary>
        private String _scanId;
        #endregion Fields
    }
}
