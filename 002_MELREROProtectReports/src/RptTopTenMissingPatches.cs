/*
 * Builds a report of the machines missing each of the ten most frequently missing patches.
 * GetDataSet first runs a top-ten query filtered by scan and console, and gives that table to the
 * embedded sub-report. It then runs a detail query limited to those patch IDs and to the criteria
 * group's where clause. RunReport binds the result and runs the section report, whose group
 * headers (keyed on patchID) and detail Format/BeforePrint handlers fill controls from the current
 * row. Those handlers read _reportTemplate, so GetDataSet must complete before Run.
 */
namespace MELRERO.Protect.Reports
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using DbAccessLayer = MELRERO.Data.DbAccessLayer;
    using Engines = MELRERO.Engines;
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document;
    using GrapeCity.ActiveReports.SectionReportModel;
    using MELRERO.Protect.Reports.Properties;
    using MELRERO.ReportEngine;

    /// <summary>
    /// Top Ten Missing Patches (Summary By System) Report
    /// </summary>
    public sealed partial class RptTopTenMissingPatches : SectionReport, IReport
    {
        #region Class data

        /// <summary>
        /// Used as the DataSet name, the filled table's name and DataMember, so the report binds to
        /// the table the detail query fills.
        /// </summary>
        private readonly string _reportName;
        private Criteria _criteriaConsole;
        private Criteria _criteriaScanID;
        /// <summary>
        /// Top-ten rows, shared by the sub-report and the patch ID filter of the detail query.
        /// </summary>
        private DataTable _dataTable;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RptTopTenMissingPatches"/> class.
        /// </summary>
        public RptTopTenMissingPatches()
        {
            InitializeComponent();

            // Taken from the runtime type, so it is "RptTopTenMissingPatches" for this sealed
            // class.
            _reportName = GetType().Name;
            Document.SetCacheSettings();
        }

        #endregion

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            // The connection is disposed on return, but the returned DataSet is already filled, so
            // its data stays usable.
            using (var dbConnection = new SqlConnection(dbConnectionString))
            {
                DbAccessLayer.Connection.Open(dbConnection);

                return GetDataSet(reportOptions, dbConnection);
            }
        }

        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            // Stored so the connection-only overload and the section event handlers can read these
            // options later.
            _reportOptions = reportOptions;

            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            // The connection-only overload can be called directly, so options must already have
            // been set by one of the other overloads.
            if (_reportOptions == null)
            {
                throw new InvalidOperationException(Resources.ReportOptionsMustBeSet);
            }

            // Recreated on every GetDataSet call; every section handler checks its NoData flag
            // before reading fields.
            _reportTemplate = new ReportTemplate(this, _reportOptions);

            _criteriaScanID = _reportOptions.CriteriaGroup.GetCriteria("ScanID");
            _criteriaConsole = _reportOptions.CriteriaGroup.GetCriteria("ConsoleID");

            // Aggregate queries are used whenever no ScanID criterion exists, even if UseAggregate
            // is false; with a ScanID they are used only on request.
            var useAggregate = _criteriaScanID == null || _reportOptions.UseAggregate;

            _dataTable = GetTopTenMissingPatchesDataTable(
                _criteriaScanID,
                _criteriaConsole,
                dbConnection,
                useAggregate);

            // With no top-ten rows, this returns an empty table named after the report so
            // DataMember still resolves; the sub-report is not attached and the detail query never
            // runs.
            if (_dataTable.Rows.Count == 0)
            {
                return new DataSet(_reportName)
                {
                    Locale = CultureInfo.InvariantCulture,
                    Tables = { _reportName }
                };
            }

            // The sub-report receives the same top-ten table used below to build the patch filter.
            var subReport = new RptTopTenMissingPatchesSubReport(_dataTable);
            srpTopTenMissingPatches.Report = subReport;

            var queryString = BuildReportDetailQuery(
                useAggregate,
                _dataTable,
                _reportOptions.CriteriaGroup);

            var dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };

            // A CommandTimeout of 0 lets the query run without a time limit.
            using (var dbCommand = new SqlCommand(queryString, dbConnection) { CommandTimeout = 0 })
            using (var dataAdapter = new SqlDataAdapter(dbCommand))
            {
                // Filled into a table named _reportName, matching the DataMember set in RunReport.
                dataAdapter.Fill(dataSet, _reportName);
            }

            return dataSet;
        }

        public DataSet ReportDataSource
        {
            get { return _reportDataSource; }
        }

        public SectionDocument ReportDocument
        {
            get { return Document; }
        }

        public void RunReport(
            ReportOptions reportOptions,
            string dbConnectionString,
            object state,
            CancellationToken cancellationToken)
        {
            // Cancellation is only checked before and after the data fetch; a Run already in
            // progress is not interrupted.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // DataMember must equal the table name used when filling, or the report finds no rows.
            DataSource = _reportDataSource;
            DataMember = _reportName;

            try
            {
                Run();
            }
            catch (ApplicationException x)
            {
                // Only ApplicationException is logged and swallowed; any other exception from Run
                // propagates to the caller.
                Trace.Out().Warning("Error while running report: {0}", x);
            }
        }

        public string SelectAvailableCriteriaFields()
        {
            var metadataBuilder = new ReportMetadataBuilder();
            // Names the criteria fields offered for this report, returned as the builder's string
            // form.
            metadataBuilder.AppendCriteria("scanID", true, false);
            metadataBuilder.AppendCriteria("scanUser", true, false);
            metadataBuilder.AppendCriteria("scanDate", true, false);
            metadataBuilder.AppendCriteria("smachName", true, false);
            metadataBuilder.AppendCriteria("ipAddress", true, false);

            return metadataBuilder.ToString();
        }

        private static string BuildReportDetailQuery(
            bool useAggregate,
            DataTable topTenMissingPatchData,
            CriteriaGroup criteriaGroup)
        {
            // Rows with patchID 101 and 205 give "101,205", which becomes "AND patch.[patchID] IN
            // (101,205)".
            var patchList = string.Join(",",
                from DataRow dr in topTenMissingPatchData.Rows
                select dr["patchID"].ToString());

            var patchIdFilter = (patchList.Length > 0) 
                ? string.Format(CultureInfo.InvariantCulture, "AND patch.[patchID] IN ({0})", patchList)
                : string.Empty;

            // The chosen query template takes the patch filter at {0} and the criteria filter at
            // {1}.
            var queryFormat = QueryResourceManager.GetQueryResource(
                useAggregate
                    ? "Queries.FilteredMissingPatchesMachineDetailAggregate.sql"
                    : "Queries.FilteredMissingPatchesMachineDetail.sql");

            var whereClause = criteriaGroup.GetSqlWhereClause(false);
            
            // The where clause gets an "AND" prefix so it appends to the template's existing
            // conditions; an empty clause adds nothing.
            var criteriaFilter = !string.IsNullOrEmpty(whereClause) 
                ? string.Format(CultureInfo.InvariantCulture, "AND {0}", whereClause)
                : string.Empty;

            return string.Format(CultureInfo.InvariantCulture, queryFormat, patchIdFilter, criteriaFilter);
        }

        private void DetailFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            // ipAddress is stored as raw bytes; a 4-byte value prints as IPv4 and a 16-byte value
            // as IPv6, and a null field shows empty.
            var ipAddressField = Fields["ipAddress"].GetFieldObject();
            txtIPAddress.Text = ipAddressField != null
                ? new IPAddress((byte[])ipAddressField).ToString()
                : string.Empty;

            var smachDomainName = Fields["smachDomainName"].Value.ToString();

            // An empty domain name is shown as the localized unknown-domain text.
            txtDomainName.Text = string.IsNullOrEmpty(smachDomainName)
                ? Resources.UnknownDomain
                : smachDomainName;

            txtLanguage.Text = Fields["language"].GetRegionLanguageAbbreviation();
            txtMachine.Text = Fields["smachName"].Value.ToString();

            txtScanDate.Text = Fields["ScanDate"].Value.ToDateTimeNoSecondsString();
        }

        private static DataTable GetTopTenMissingPatchesDataTable(
            CriteriaBase criteriaScanId,
            CriteriaBase criteriaConsole,
            SqlConnection dbConnection,
            bool useAggregate)
        {
            var queryFormat = QueryResourceManager.GetQueryResource(
                useAggregate
                    ? "Queries.TopTenMissingPatchesAggregate.sql"
                    : "Queries.TopTenMissingPatches.sql");

            // The scan and console criteria become the single filter inserted at {0} of the
            // top-ten template.
            var queryFilter = PatchCharting.BuildScanConsoleFilter(criteriaScanId, criteriaConsole);
            var queryString = string.Format(CultureInfo.InvariantCulture, queryFormat, queryFilter);
            var dataSet = new DataSet {Locale = CultureInfo.InvariantCulture};
            
            using (var dbCommand = new SqlCommand(queryString, dbConnection) {CommandTimeout = 0})
            using (var dataAdapter = new SqlDataAdapter(dbCommand))
            {
                dataAdapter.Fill(dataSet);
            }

            // The query is expected to return its rows as the first result set.
            return dataSet.Tables[0];
        }

        private void HdrColumnHeadingsBeforePrint(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            // txtGroupCount is a hidden Count summary over patchID, configured in the designer;
            // its text is formatted into the visible heading.
            txtMachinesMissingCount.Text = string.Format(
                CultureInfo.CurrentCulture,
                Resources.SystemsMissingPatchFormated,
                txtGroupCount.Text);
        }

        private void HdrCriticalitySeverityFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            // The integer severity both selects the text resource and, cast to PatchSeverity,
            // selects the image.
            int severity = Fields["pspplMSSeverity"].GetFieldValue();

            txtSeverity.Text = severity.GetSeverityResourceFromKey();

            imgSeverity.Image = ((Engines.Policy.Capabilities.Patch.PatchSeverity)severity).GetSeverityImageResource();
        }

        private void HdrPatchFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            // Patch IDs are built from the current row's fields through the Fields.GetPatchIds
            // extension.
            txtNumbers.Text = Fields.GetPatchIds();
            txtTitle.Text = Fields["patchBulletinTitle"].Value.ToString();
        }

        private void HdrSummaryFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            // Scan title and user/date are shown only when a single scan is selected; otherwise
            // they are cleared so aggregate output names no scan.
            if (_criteriaScanID != null)
            {
                var scanName = Fields["ScanName"].Value.ToString();
                var scanDate = Fields["ScanDate"].Value;
                var scanUsername = Fields["ScanUser"].Value.ToString();

                txtScanName.Text = ReportExtensions.GetScanTitle(scanName, scanDate);
                txtUserNameDateTimeHeader.Text = ReportExtensions.GetUserDateString(scanUsername, scanDate);
            }
            else
            {
                txtScanName.Text = string.Empty;
                txtUserNameDateTimeHeader.Text = string.Empty;
            }
        }
    }
}
