/*
 * Builds a printable software inventory report: it runs an aggregate SQL query filtered by the
 * options' criteria, binds the first result table and renders it grouped by software title and
 * version. Calls run from RunReport to the connection-string overload, which opens a connection
 * and passes it to the options-and-connection overload. That overload stores the options and
 * delegates to the connection-only GetDataSet, which returns null while no options are stored. The
 * fetched DataSet and the report template are kept in fields and released in Dispose.
 */
using GrapeCity.ActiveReports;
using MELRERO.Data;

namespace MELRERO.Protect.Reports
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Threading;

    using GrapeCity.ActiveReports.Document;

    using MELRERO.Core;
    using MELRERO.Data.DbAccessLayer;
    using MELRERO.ReportEngine;

    /// <summary>
    /// Defines the AssetSoftwareCatalogReport class.
    /// </summary>
    /// <seealso cref="SectionReport" />
    /// <seealso cref="IReport" />
    public sealed partial class AssetSoftwareCatalogReport : SectionReport, IReport
    {
        /// <summary>
        /// Set only by the public RunReport and disposed in Dispose; the GetDataSet overloads hand
        /// their sets back without storing them.
        /// </summary>
        private DataSet _reportDataSource;

        /// <summary>
        /// Stored by the overloads that take options; the connection-only GetDataSet returns null
        /// while this is unset.
        /// </summary>
        private ReportOptions _reportOptions;

        private ReportTemplate _reportTemplate;

        public AssetSoftwareCatalogReport()
        {
            this.InitializeComponent();
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            if (this._reportOptions == null)
            {
                return null;
            }

            // A new template is built on every fetch, with no-data handling switched off until the
            // result has been checked.
            this._reportTemplate = new ReportTemplate(this, this._reportOptions);
            this._reportTemplate.SetHandleNoDataEvent(false);

            string queryWithoutCriteria = QueryResourceManager.GetQueryResource("AssetInventory.Queries.SoftwareInventory.Aggregate.sql");
            string sqlWhereClause = this._reportOptions.CriteriaGroup.GetSqlWhereClause(true);
            // The query resource must hold a {0} placeholder where the criteria WHERE clause goes,
            // and any other literal braces in it must be doubled for string.Format.
            string query = string.Format(CultureInfo.InvariantCulture, queryWithoutCriteria, sqlWhereClause);
            var data = new DataSet { Locale = CultureInfo.InvariantCulture };
            using (var command = new SqlCommand(query, dbConnection))
            {
                // A timeout of 0 lets the command run with no time limit.
                command.CommandTimeout = 0;
                using (var adapter = new SqlDataAdapter(command))
                {
                    adapter.Fill(data);
                }
            }

            // No-data handling is switched on unless the query returned exactly two tables and the
            // first has rows; one table, or two tables with an empty first, both count as no data.
            if (data.Tables.Count != 2 || data.Tables[0].Rows.Count == 0)
            {
                this._reportTemplate.SetHandleNoDataEvent(true);
            }

            return data;
        }

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            // The connection is closed when this block ends, after the adapter has filled the set,
            // so the returned DataSet stays usable.
            using (SqlConnection connection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(connection);
                return this.GetDataSet(reportOptions, connection);
            }      
        }

        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            this._reportOptions = reportOptions;
            return this.GetDataSet(dbConnection);
        }

        public DataSet ReportDataSource
        {
            get
            {
                return this._reportDataSource;
            }
        }

        public SectionDocument ReportDocument
        {
            get
            {
                return Document;
            }
        }

        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            // Cancellation is checked before and after the fetch, not during it; a cancel that
            // arrives during the query skips rendering but keeps the data set for Dispose.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            this._reportDataSource = GetDataSet(reportOptions, dbConnectionString);
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }
            this.RunReport(_reportDataSource);
        }

        public string SelectAvailableCriteriaFields()
        {
            var availableCriteria = new ReportMetadataBuilder();
            availableCriteria.AppendCriteria("consoleID", true, false);
            availableCriteria.AppendCriteria("smachDomainName", true, false);
            return availableCriteria.ToString();
        }

        private void DetailFormat(object sender, EventArgs e)
        {
            // Joins domain and machine name with a backslash, so CORP and PC01 become CORP\PC01.
            this.txtMachineName.Text = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}",
                                                     this.Fields["domain"].Value,
                                                     this.Fields["machineName"].Value);
        }

        private void RunReport(DataSet data)
        {
            Argument.NotNull(data, "data");

            // Only the first table is bound; the second returned table is not used here.
            this.DataSource = data.Tables[0];

            // An ApplicationException thrown while rendering is logged and not rethrown, so
            // RunReport returns normally; other exceptions propagate.
            try
            {
                this.Run();
            }
            catch (ApplicationException ex)
            {
                Trace.Out().Error(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(this._reportDataSource != null)
                {
                    this._reportDataSource.Dispose();
                    this._reportDataSource = null;
                }
                if (this._reportTemplate != null)
                {
                    this._reportTemplate.Dispose();
                    this._reportTemplate = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
