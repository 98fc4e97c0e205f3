using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Net;
using System.Threading;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Provides a report containing detailed hardware inventory information for each machine in the results that have such information.
    /// </summary>
    public sealed partial class AssetMachineHardwareDetailReport : GrapeCity.ActiveReports.SectionReport, IReport
    {
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetMachineHardwareDetailReport"/> class.
        /// </summary>
        public AssetMachineHardwareDetailReport()
        {
            InitializeComponent();
        }

        #region IReport Members

        /// <summary>
        /// Gets the underlying dataset of the report.
        /// </summary>
        /// <value>The underlying <see cref="DataSet"/> of the report.</value>
        public DataSet ReportDataSource => _reportDataSource;

        /// <summary>
        /// Gets the underlying document of the report.
        /// </summary>
        /// <value>The underlying <see cref="GrapeCity.ActiveReports.Document.SectionDocument"/> of the report.</value>
        public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument => Document;

        /// <summary>
        /// Generates a report and runs it as an asynchronous operation utilizing the specified options.
        /// </summary>
        /// <param name="reportOptions">The options used for running the report.</param>
        /// <param name="dbConnectionString">A string containing the connection information used to connect to the Protection Console database.</param>
        /// <param name="state">An object containing data to be used by the process.</param>
        /// <param name="cancellationToken">A token that can be used to request that the operation be abandoned.</param>
        /// <exception cref="ArgumentNullException"><paramref name="reportOptions"/> is null.</exception>
        /// <remarks>This method should only throw exceptions to indicate that its arguments are invalid, or that an
        /// internal error of some kind occurred, that does not relate to the contents of the database. If there is an
        /// error reading the database results, generating the results themselves or in presenting the results to the
        /// caller, the method should gracefully handle such errors by presenting an appropriate result to the caller.</remarks>
        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state,
            CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                return;

            // Fetching data creates the report template and decides the no-data state, so it has
            // to complete before the report is run.
            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
                return;

            // The second cancellation check above avoids laying out the report when cancellation
            // was requested during the database round trip.
            RunReport(_reportDataSource);
        }

        /// <summary>
        /// Returns a collection of criteria choices that can be used to produce a report.
        /// </summary>
        /// <returns>
        /// A string containing one or more of the following items separated by commas: consoleID, smachName, smachDomainName, scanID, scanDate.
        /// </returns>
        /// <remarks>The possible return values must be specific to the report, and should list the required or optional criteria fields for the report, independent of how absents, present, or otherwise handled.</remarks>
        public string SelectAvailableCriteriaFields()
        {
            return AssetInformation.GetAssetFilterCriteria();
        }

        #endregion

        #region Report Template Methods
        /// <summary>
        /// Handles the Format event of the Detail band.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Detail_Format(object sender, EventArgs e)
        {
            // Rows whose value is null, DBNull or empty are hidden entirely rather than printed
            // with a blank value; returning early also skips the size formatting below.
            string attributeValue = GetAttributeValueAsString(Fields["attributeValue"]);

            if (string.IsNullOrEmpty(attributeValue))
            {
                Detail.Visible = false;
                return;
            }

            // Visibility and shrink are set again on every row because the same Detail section is
            // reused, and a previous hidden row would otherwise leave it hidden.
            Detail.Visible = true;
            Detail.CanShrink = true;

            string storeName = GetAttributeValueAsString(Fields["storeName"]);

            if (string.IsNullOrEmpty(storeName))
                return;

            switch (storeName)
            {
                case "Win32_LogicalDisk":
                {
                    string attributeName = GetAttributeValueAsString(Fields["attributeName"]);

                    if (string.IsNullOrEmpty(attributeName))
                        return;

                    // Disk sizes arrive as byte counts in text form and are replaced with a
                    // readable size; any other disk attribute keeps the raw bound value. A value
                    // that is not an integer in the current culture makes long.Parse throw.
                    if (attributeName == "FreeSpace" || attributeName == "Size")
                        txtValue.Value = long.Parse(attributeValue, NumberStyles.Integer, NumberFormatInfo.CurrentInfo).FormatBytesForPresentation();

                    break;
                }

                case "Win32_PhysicalMemory":
                {
                    string attributeName = GetAttributeValueAsString(Fields["attributeName"]);

                    if (string.IsNullOrEmpty(attributeName))
                        return;

                    // Only memory capacity is reformatted as bytes; the same parse rule as for
                    // disk sizes applies.
                    if (attributeName == "Capacity")
                        txtValue.Value = long.Parse(attributeValue, NumberStyles.Integer, NumberFormatInfo.CurrentInfo).FormatBytesForPresentation();

                    break;
                }
            }
        }

        private static string GetAttributeValueAsString(GrapeCity.ActiveReports.Data.Field field)
        {
            object value = field.Value;

            // DBNull and null are both folded to an empty string so callers can test with a single
            // IsNullOrEmpty check.
            if (value is null || value == DBNull.Value)
                return string.Empty;

            return value.ToString();
        }

        /// <summary>
        /// Handles the Format event of the GroupHeaderInventoryScan group.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void GroupHeaderInventoryScan_Format(object sender, EventArgs e)
        {
            txtScanDate.Text = Fields["scanDate"].Value.ToDateTimeNoSecondsString();
        }

        /// <summary>
        /// Handles the Format event of the GroupMachineHeader group.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void GroupMachineHeader_Format(object sender, EventArgs e)
        {
            // no need to do anymore processing if all the queries return no results
            if (_reportTemplate.NoData)
                return;

            DataTable consoleTable = _reportDataSource.Tables[AssetInformation.ConsoleTableIndex];
            txtConsoleValue.Text = ConsoleInformation.GetConsoleName(consoleTable, Fields["consoleId"].Value);

            // A null field is treated like DBNull, so only a present value reaches the cast. The
            // column is expected to hold the raw address bytes (4 for IPv4, 16 for IPv6), which
            // IPAddress turns into dotted or colon text.
            object ip = Fields["ipAddress"].Value ?? DBNull.Value;
            txtIPAddress.Text = ip != DBNull.Value
                ? new IPAddress((byte[]) ip).ToString()
                : string.Empty;

            // get the operating system from the asset data (if we can't find any values, then we leave blank)
            object osName = Fields["operatingSystemName"].Value;
            // The service pack is only appended when a name exists; with a name of "Windows 10"
            // and a service pack of "SP1" the text becomes "Windows 10 SP1".
            if (osName != null && osName != DBNull.Value)
            {
                string name = osName.ToString();

                object version = Fields["operatingSystemServicePack"].Value;
                if (version != null && version != DBNull.Value)
                    txtOsValue.Text = string.Format(CultureInfo.CurrentCulture,"{0} {1}", name, version);
                else
                    txtOsValue.Text = name;
            }
            else
            {
                // Cleared explicitly because the header control keeps its text from the previous
                // machine group otherwise.
                txtOsValue.Text = string.Empty;
            }
        }

        #endregion

        #region Data Retrieval Methods

        /// <summary>
        /// Runs the report with the given dataset.
        /// </summary>
        /// <param name="data">A <see cref="DataSet"/> containing the report data.</param>
        /// <exception cref="ArgumentNullException"><paramref name="data"/> is null.</exception>
        private void RunReport(DataSet data)
        {
            Argument.NotNull(data, nameof(data));

            // Set the report's data source to the first table in the dataset.
            // As the data is nested, this will result in only the outer-most 
            // values being listed.
            DataSource = data.Tables[0];

            // Only ApplicationException is logged and swallowed, so the caller still gets a report
            // object; other exceptions propagate.
            try
            {
                Run();
            }
            catch (ApplicationException ex)
            {
                Trace.Out().Error(ex);
            }
        }

        #endregion

        #region Resource Release

        /// <summary>
        /// Releases all resources used by the <see cref="AssetMachineHardwareDetailReport"/>.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The dataset and template are owned by this report and released here; fields are
                // nulled so a second Dispose does nothing.
                if (!(_reportDataSource is null))
                {
                    _reportDataSource.Dispose();
                    _reportDataSource = null;
                }

                if (!(_reportTemplate is null))
                {
                    _reportTemplate.Dispose();
                    _reportTemplate = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Data Set Creation

        /// <summary>
        /// Gets a DataSet containing hardware inventory details.
        /// </summary>
        /// <param name="dbConnection">The connection to use for the database (must be open).</param>
        /// <returns>A <see cref="DataSet"/> containing report data.</returns>
        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            // Returns null when no options were supplied; callers reaching this through the
            // two-argument overloads always set _reportOptions first.
            if (_reportOptions is null)
                return null;

            _reportTemplate = new ReportTemplate(this, _reportOptions);
            // The no-data handling starts off and is switched on below only once the results prove
            // empty.
            _reportTemplate.SetHandleNoDataEvent(false);

            string queryResource = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate
                                                                             ? "AssetInventory.Queries.HardwareInventory.Aggregate.sql"
                                                                             : "AssetInventory.Queries.HardwareInventory.sql");

            string criteria = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            // The where clause is prefixed with AND, so the query resource must already contain a
            // WHERE with its own condition before the {0} placeholder.
            criteria = string.IsNullOrEmpty(criteria) ? string.Empty : string.Format(CultureInfo.InvariantCulture, "AND {0}", criteria);

            // The resource is used as a format string, so any literal braces in the SQL must be
            // doubled or this call throws.
            string queryScript = string.Format(CultureInfo.InvariantCulture, queryResource, criteria);

            string consoleTableQuery = ConsoleInformation.BuildConsoleNameQuery(_reportOptions.CriteriaGroup.GetCriteria("consoleID"));

            // make a script that will be used for both for report output and for report display
            string script = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", queryScript, consoleTableQuery);

            // Invariant locale keeps dataset comparisons and sorting independent of the user's
            // culture.
            DataSet data = new DataSet {Locale = CultureInfo.InvariantCulture};

            using (SqlCommand cmd = new SqlCommand(script, dbConnection))
            {
                // A timeout of zero lets the command run without limit, since inventory queries
                // over many machines can be slow.
                cmd.CommandTimeout = 0;

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(data);
                }
            }

            // Anything other than exactly two tables, or no hardware rows, is treated as no data,
            // which also makes the machine header skip its lookups.
            if (data.Tables.Count != 2 || data.Tables[0].Rows.Count == 0)
                _reportTemplate.SetHandleNoDataEvent(true);

            return data;
        }

        /// <summary>
        /// Gets a DataSet containing hardware inventory details.
        /// </summary>
        /// <param name="reportOptions">An object whose properties contain the options for this report, such as criteria.</param>
        /// <param name="dbConnectionString">A string containing the ADO.NET connection string to use for the report.</param>
        /// <returns>A <see cref="DataSet"/> containing report data.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection conn = new SqlConnection(dbConnectionString))
            {
                // The connection is disposed when this using block ends, so the returned dataset
                // must be fully filled before returning, which Fill guarantees.
                MELRERO.Data.DbAccessLayer.Connection.Open(conn);
                return GetDataSet(reportOptions, conn);
            }
        }

        /// <summary>
        /// Gets a DataSet containing hardware inventory details.
        /// </summary>
        /// <param name="reportOptions">An object whose properties contain the options for this report, such as criteria.</param>
        /// <param name="dbConnection">The connection to use for the database (must be open).</param>
        /// <returns>A <see cref="DataSet"/> containing report data.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            // Options are stored on the instance because the single-argument overload and the
            // format handlers read them later.
            _reportOptions = reportOptions;
            return GetDataSet(dbConnection);
        }

        #endregion
    }
}
