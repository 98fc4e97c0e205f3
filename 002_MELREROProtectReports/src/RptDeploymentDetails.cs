/*
 * Produces a deployment details report: one page section per deployment, one block per machine
 * within it, and one detail row per patch. The data comes from two SQL query resources joined into
 * a single batch. They share one filter and one sort order, which are built from the report
 * options and the filter field XML. The first result set drives the main report's grouping, first
 * on pdID and then on deployMachineGroup. The second result set is reduced to distinct rows and
 * kept in a field. Each machine header hands those rows to the embedded sub report. The format
 * handlers then fill the text boxes row by row from the current field values.
 */
namespace MELRERO.Protect.Reports
{
    using Data.DbAccessLayer;
    using ReportEngine;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Threading;
    using System.Data.SqlClient;
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document;
    using Data.Protect.Deployments;
    using Data.Protect.Patches;

    public sealed partial class RptDeploymentDetails : SectionReport, IReport
    {
        #region Private Fields

        private readonly string _reportName;
        /// <summary>
        /// Created once in the constructor and reused for every machine group; MachineHeaderFormat
        /// reconfigures or clears it each time its header is formatted.
        /// </summary>
        private readonly RptMachineDeploymentStatusSubReport _rptMachineDeploymentStatusSubReport;
        /// <summary>
        /// Distinct rows of the second result set, filled by GetDataSet and read by
        /// MachineHeaderFormat; it is null until GetDataSet has run.
        /// </summary>
        private DataTable _machineDeploymentStatus;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        /// <summary>
        /// Assigned only by GetDataSet when report options are present; both header format handlers
        /// read its NoData flag.
        /// </summary>
        private ReportTemplate _reportTemplate;

        #endregion

        #region Constructors

        public RptDeploymentDetails()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            _reportName = GetType().Name;
            _rptMachineDeploymentStatusSubReport = new RptMachineDeploymentStatusSubReport();
            // The sub report starts hidden; MachineHeaderFormat decides its visibility for each
            // machine group.
            srpMachineDeploymentStatus.Report = _rptMachineDeploymentStatusSubReport;
            srpMachineDeploymentStatus.Visible = false;
            Document.SetCacheSettings();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds and executes query using the <paramref name="reportOptions"/> and <paramref name="dbConnectionString"/> provided.
        /// </summary>
        /// <param name="reportOptions">An instance of report options.</param>
        /// <param name="dbConnectionString">The database connection as a connection string.</param>
        /// <returns></returns>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            // The connection is disposed when this block exits, so the returned DataSet is already
            // filled and no longer needs it.
            using (var dbConnection = new SqlConnection(dbConnectionString))
            {
                // Explicitly open Connection here as [SubReport] field may not Open correctly.
                Connection.Open(dbConnection);

                return GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        /// Builds and executes query using the <paramref name="reportOptions"/> and <paramref name="dbConnection"/> provided.
        /// </summary>
        /// <param name="reportOptions">An instance of report options.</param>
        /// <param name="dbConnection">The database connection.</param>
        /// <returns></returns>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            // Stores the options so the parameterless overload, and the ReportTemplate it creates,
            // can use them.
            _reportOptions = reportOptions;

            return GetDataSet(dbConnection);
        }

        /// <summary>
        /// Builds and executes query using the set report options.
        /// </summary>
        /// <param name="dbConnection">The database connection.</param>
        /// <returns></returns>
        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            // The ORDER BY clause comes from the same field XML the UI uses for filtering, and it
            // is built even when no options are set.
            var sqlOrderByClause = SelectAvailableCriteriaFields().GetSqlOrderByClause(true);
            string dateQuery;

            if (_reportOptions != null)
            {
                _reportTemplate = new ReportTemplate(this, _reportOptions);
                var sqlWhereClause = string.Empty;
                // An empty criteria string leaves the WHERE part empty, so the query then returns
                // unfiltered but still sorted rows.
                var reportCriteria = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);

                if (!string.IsNullOrEmpty(reportCriteria))
                {
                    sqlWhereClause = string.Format(CultureInfo.InvariantCulture, " \n WHERE \n{0}", reportCriteria);
                }

                dateQuery = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", sqlWhereClause, sqlOrderByClause);
            }
            else
            {
                dateQuery = string.Format(CultureInfo.InvariantCulture, "\n{0}", sqlOrderByClause);
            }

            // Placeholder 2 appears twice, so the main query and the sub report query get the
            // identical WHERE and ORDER BY text, separated by a semicolon into two statements of
            // one batch.
            var reportQuery = string.Format(CultureInfo.InvariantCulture, "{0}{2};\n{1}{2}", ReportSource(), SubReportSource(), dateQuery);
            var reportDataSource = new DataSet();
            reportDataSource.Locale = CultureInfo.InvariantCulture;

            using (var queryCommand = new SqlCommand(reportQuery, dbConnection))
            {
                // A timeout of zero lets SqlCommand wait without limit for this query.
                queryCommand.CommandTimeout = 0;
                using (var sqlAdapter = new SqlDataAdapter(queryCommand))
                {
                    // With two statements, the adapter creates two tables: the first named after
                    // the report class and the second with "1" appended. RunReport binds to the
                    // first by that name through DataMember.
                    sqlAdapter.Fill(reportDataSource, _reportName); //Fill the dataset with the results
                }
            }

            // Index 1 relies on the sub report query being the second statement in the batch;
            // ToTable(true) drops duplicate rows before the sub report filters them per machine.
            _machineDeploymentStatus = reportDataSource.Tables[1].DefaultView.ToTable(true); //We need the distinct result list for the sub report;

            return reportDataSource;
        }

        /// <summary>
        /// Returns the run report as a data set.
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
        /// Runs the current report in the specified viewer with the specified options.
        /// </summary>
        /// <param name="reportOptions">An instance of report options.</param>
        /// <param name="dbConnectionString">The database connection.</param>
        /// <param name="state"></param>
        /// <param name="cancellationToken"></param>
        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            // Cancellation is checked only before and after the database fetch; once Run starts,
            // it is not interrupted.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // DataSource and DataMember must be set before Run, so the grouping sections can read
            // pdID and deployMachineGroup from the main table.
            DataSource = _reportDataSource;
            DataMember = _reportName;

            try
            {
                // Only ApplicationException is caught and logged as a warning; any other exception
                // from rendering reaches the caller.
                Run();
            }
            catch (ApplicationException exception)
            {
                //catching Code Violation where ApplicationException is an acceptable catch all.
                Trace.Out().Warning("Error while running report: {0}", exception);
            }
        }

        /// <summary>
        /// Returns an XML string of fields available to a DataSet for filtering in the UI.
        /// </summary>
        /// <returns>XML string of available fields.</returns>
        public string SelectAvailableCriteriaFields()
        {
            // Joins the deployment, patch, machine and product filter fragments inside one
            // FilterItems element; GetDataSet also sorts by these same fields.
            return "<ReportMetadata><FilterItems>\n" + ReportExtensions.DeploymentFiltering +
                ReportExtensions.GetPatchFiltering(false) + ReportExtensions.GetMachineFiltering(true) + ReportExtensions.ProductFiltering
                + "</FilterItems></ReportMetadata>";
        }

        #endregion

        #region Events

        private void DeploymentHeaderFormat(object sender, EventArgs eArgs)
        {
            // When the template reports no data, every text box keeps its designer or bound value
            // and the page header stays hidden.
            if (_reportTemplate.NoData)
            {
                return;
            }

            PageHeader.Visible = true;

            // A null value and an empty string both show the NoStatus resource; otherwise the
            // bound pdStatus text is left as is.
            if (string.IsNullOrEmpty(Fields["pdStatus"].Value?.ToString()))
            {
                txtpdStatus.Text = MELRERO.Protect.Reports.Properties.Resources.NoStatus;
            }

            txtpdDateTime.Text = Fields["pdDateTime"].Value.ToDateTimeNoSecondsString();
            txtStageTypeValue.Text = GetStageType(Fields["stageType"].Value.ToEnum<StageType>(),
                                                   Fields["stageDate"].Value.ToDateTimeNoSecondsString());

            // Each nullable field is only written when it has a value. Otherwise the text box
            // is left empty.
            txtpdInstallType.Text = string.Empty;
            // These boxes are cleared first because the same header controls are formatted again
            // for each deployment group, so a null field must not show the value from the previous
            // group.
            txtShutdownSQLyn.Text = string.Empty;
            txtShutdownIISyn.Text = string.Empty;
            txtRemoveTempFilesyn.Text = string.Empty;
            txtShowRemoteDialog.Text = string.Empty;
            if (Fields["pdInstallType"].Value != null)
            {
                txtpdInstallType.Text = GetDeploymentInstallType(Fields["pdInstallType"].Value.ToEnum<DeploymentType>(),
                                                   Fields["pdInstallDate"].Value.ToDateTimeNoSecondsString());
            }

            if (Fields["pdShutdownSQL"].Value != null)
            {
                // Each flag maps true to the Yes resource and false to No, and a null value leaves
                // the box empty.
                if ((bool)Fields["pdShutdownSQL"].Value)
                {
                    txtShutdownSQLyn.Text = MELRERO.Protect.Reports.Properties.Resources.Yes;
                }
                else
                {
                    txtShutdownSQLyn.Text = MELRERO.Protect.Reports.Properties.Resources.No;
                }
            }

            if (Fields["pdShutdownIIS"].Value != null)
            {
                if ((bool)Fields["pdShutdownIIS"].Value)
                {
                    txtShutdownIISyn.Text = MELRERO.Protect.Reports.Properties.Resources.Yes;
                }
                else
                {
                    txtShutdownIISyn.Text = MELRERO.Protect.Reports.Properties.Resources.No;
                }
            }

            if (Fields["pdRemoveTempFiles"].Value != null)
            {
                if ((bool)Fields["pdRemoveTempFiles"].Value)
                {
                    txtRemoveTempFilesyn.Text = MELRERO.Protect.Reports.Properties.Resources.Yes;
                }
                else
                {
                    txtRemoveTempFilesyn.Text = MELRERO.Protect.Reports.Properties.Resources.No;
                }
            }

            if (Fields["pdShowDialog"].Value != null)
            {
                if ((bool)Fields["pdShowDialog"].Value)
                {
                    txtShowRemoteDialog.Text = MELRERO.Protect.Reports.Properties.Resources.Yes;
                }
                else
                {
                    txtShowRemoteDialog.Text = MELRERO.Protect.Reports.Properties.Resources.No;
                }
            }

            //evaluates all reboot rules that were applied.
            ReportExtensions.RebootRules(txtRestartBefore, txtRestartBeforeDetails, Fields);
            // The same helper fills both the before and after restart boxes with their details
            // from the current fields.
            ReportExtensions.RebootRules(txtRestartAfter, txtRestartAfterDetails, Fields);

            //finds the deployment template name
            txtpdName.Text = Fields["deploytID"].FindDeployTemplateNameAsync().Result;
        }

        private void DetailFormat(object sender, EventArgs eArgs)
        {
            // Cleared first, so a row that matches neither format below shows an empty patch text.
            txtPatch.Text = string.Empty;
            bool boolPatchAdded = false;

            // determines whether to use service pack patch level or full patch description
            if (Fields["patchLevel"].HasValue() && Fields["patchLevel"].GetFieldPatchLevelType() == PatchLevel.ServicePack &&
                Fields["prodName"].Value != null && Fields["spName"].Value != null &&
                Fields["patchBulletinID"].Value != null && Fields["SPDeployed"].Value != null)
            {
                // Service pack rows end with the SPDeployed value. For example, product P, service
                // pack S and bulletin B give "P S - B, D", where D is the SPDeployed value.
                txtPatch.Text = String.Format(CultureInfo.CurrentCulture, "{0} {1} - {2}, {3}", Fields["prodName"].Value,
                    Fields["spName"].Value, Fields["patchBulletinID"].Value, Fields["SPDeployed"].Value);
                boolPatchAdded = true;
            }
            // Used only when the service pack form was not written; it needs all four fields
            // present and puts patchQNumbers at the end in place of SPDeployed.
            if (!boolPatchAdded && Fields["prodName"] != null && Fields["spName"] != null &&
                Fields["patchBulletinID"] != null && Fields["patchQNumbers"] != null &&
                Fields["prodName"].Value != null && Fields["spName"].Value != null && Fields["patchBulletinID"].Value != null && Fields["patchQNumbers"].Value != null)
            {
                txtPatch.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1} - {2}, {3}", Fields["prodName"].Value, Fields["spName"].Value, Fields["patchBulletinID"].Value, Fields["patchQNumbers"].Value);
            }

            txtInstallStatus.Text = string.Empty;

            var installed = false;

            // If patch has been uninstalled, show "Uninstall" rather than "Installed",
            // where applicable.
            if (Fields["isUninstall"].HasValue())
            {
                // The flag comes from isUninstall and picks which resource wording
                // GetDeploymentResource uses; it stays false when the field has no value.
                installed = (bool)Fields["isUninstall"].Value;
            }

            // Stays 0 when dsilDeployStatus is missing, and GetDetailStatus then receives that
            // default value.
            DeploymentResult deployResult = 0;

            // There are many statuses that could be received from this field.  Just leaving it blank may suffice.
            if (Fields["dsilDeployStatus"].HasValue())
            {
                txtInstallStatus.Text = installed ? ReportExtensions.GetDeploymentResource(true, Fields["dsilDeployStatus"].Value.ToEnum<DeploymentResult>()) :
                    ReportExtensions.GetDeploymentResource(false, Fields["dsilDeployStatus"].Value.ToEnum<DeploymentResult>());

                deployResult = Fields["dsilDeployStatus"].Value.ToEnum<DeploymentResult>();
            }

            // The native code is turned into status text together with the deploy result, so the
            // detail status reflects both fields.
            txtdsilStatus.Text = Fields["nativeCode"].GetDetailStatus(deployResult);
        }

        private static string GetDeploymentInstallType(DeploymentType installType, string installDate)
        {
            switch (installType)
            {
                case DeploymentType.InstallImmediately:
                    return MELRERO.Protect.Reports.Properties.Resources.InstallImmediately;
                case DeploymentType.InstallOnNextReboot:
                    return MELRERO.Protect.Reports.Properties.Resources.InstallAtNextReboot;
                case DeploymentType.InstallOnOrAfterDate:
                    // Only the date-based install type uses installDate, which is inserted into
                    // the InstallOn_1 format resource; any unlisted value gives an empty string.
                    return string.Format(CultureInfo.CurrentCulture, MELRERO.Protect.Reports.Properties.Resources.InstallOn_1, installDate);
                case DeploymentType.CopyOnly:
                    return MELRERO.Protect.Reports.Properties.Resources.CopyOnly;
                default:
                    return string.Empty;
            }
        }

        private static string GetStageType(StageType stageType, string stageDate)
        {
            switch (stageType)
            {
                case StageType.Immediately:
                    return MELRERO.Protect.Reports.Properties.Resources.StageImmediately;
                case StageType.DontUse:
                    return MELRERO.Protect.Reports.Properties.Resources.StageNone;
                case StageType.Scheduled:
                    // Only the scheduled stage type uses the stage date; DontUse maps to the
                    // StageNone resource, and unlisted values give an empty string.
                    return string.Format(CultureInfo.CurrentCulture, MELRERO.Protect.Reports.Properties.Resources.StageScheduled, stageDate);
                default:
                    return string.Empty;
            }
        }

        private void MachineHeaderFormat(object sender, EventArgs e)
        {
            // The machine name is set before the NoData check, so the heading is written even when
            // the sub report is hidden.
            txtmachinename.Text = String.Format(CultureInfo.CurrentCulture, MELRERO.Protect.Reports.Properties.Resources.XSpaceY, Fields["smachName"].Value, MELRERO.Protect.Reports.Properties.Resources.Detail);

            if (_reportTemplate.NoData)
            {
                srpMachineDeploymentStatus.Visible = false;
                // Clearing the sub report's data stops rows from an earlier machine group from
                // carrying over while it is hidden.
                _rptMachineDeploymentStatusSubReport.ClearDataSource();
                return;
            }

            // ConfigureReport gets this group's deployMachineGroup key and the distinct status
            // table; its Boolean result decides whether the sub report shows for this machine.
            srpMachineDeploymentStatus.Visible = _rptMachineDeploymentStatusSubReport.ConfigureReport(Fields["deployMachineGroup"].GetFieldString(), _machineDeploymentStatus);
        }

        #endregion

        #region Private Static Methods

        private static string ReportSource()
        {
            // Loads the main SQL text by resource name; GetDataSet runs it first, so its rows fill
            // table 0.
            return QueryResourceManager.GetQueryResource("Queries.DeploymentDetails.sql");
        }

        private static string SubReportSource()
        {
            // Loaded second in the batch; its result becomes table 1, which GetDataSet reduces to
            // distinct rows for the sub report.
            return QueryResourceManager.GetQueryResource("Queries.DeploymentDetailsSubReport.sql");
        }

        #endregion
    }
}
