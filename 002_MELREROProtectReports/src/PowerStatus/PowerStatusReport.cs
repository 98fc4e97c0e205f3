#pragma warning disable SA1402

namespace MELRERO.Protect.Reports.PowerStatus
{
    using Trace = MELRERO.Protect.Reports.Trace;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;

    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document;
    using GrapeCity.ActiveReports.Document.Section;
    using GrapeCity.ActiveReports.SectionReportModel;

    using MELRERO.Data.DbAccessLayer;
    using MELRERO.Data.Protect.PowerStatus;
    using MELRERO.ReportEngine;
    using MELRERO.UI.UserControls;

    using static MELRERO.Protect.Reports.ReportExtensions;

    /// <summary>
    /// Report designer class
    /// </summary>
    public sealed class PowerStatusReport : SectionReport, IReport
    {
        private readonly Dictionary<ScanGroupKey, int> _groupSummaryStatistics;
        private readonly string _reportName;

        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrScan;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrMachineGroupColumns;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanNameHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLocationTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineCountTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineCount;
        private GrapeCity.ActiveReports.SectionReportModel.Line linHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomain;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddress;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPowerState;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDateTime;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNameTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddressTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPowerStateTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDateTimeTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Line line1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineGroupTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDateTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Picture picStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanUserTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanUser;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrColumnLabels;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerStatusReport"/> class.
        /// </summary>
        public PowerStatusReport()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            this._reportName = this.GetType().Name;
            this._groupSummaryStatistics = new Dictionary<ScanGroupKey, int>();
        }

        /// <summary>
        /// Get Dataset using ReportOptions and connection String
        /// </summary>
        /// <param name="reportOptions">Report options</param>
        /// <param name="dbConnectionString">Database connection string</param>
        /// <returns>Dataset</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return this.GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        /// Get Dataset using ReportOptions and database connection
        /// </summary>
        /// <param name="reportOptions">Report options</param>
        /// <param name="dbConnection">Database connection</param>
        /// <returns>Dataset</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            this._reportOptions = reportOptions;

            return this.GetDataSet(dbConnection);
        }

        /// <summary>
        /// Get Dataset using database connection
        /// </summary>
        /// <param name="dbConnection">Database connection</param>
        /// <returns>Dataset</returns>
        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            if (this._reportOptions == null)
            {
                throw new InvalidOperationException(Properties.Resources.ReportOptionsMustBeSet);
            }

            string source = QueryResourceManager.GetQueryResource("PowerStatus.Queries.PowerStatus.sql");

            this._reportTemplate = new ReportTemplate(
                this,
                this._reportOptions,
                PageOrientation.Landscape);

            string criteria = BuildAdvancedCriteriaFilters(this._reportOptions);
            string query = string.Format(CultureInfo.InvariantCulture, source, criteria);
            DataSet dataSet = this.FillDataSet(query, dbConnection);

            if (dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                this._reportTemplate.SetHandleNoDataEvent(true);
            }

            this.MapSummaryData(dataSet);

            return dataSet;
        }

        /// <summary>
        /// Get the report dataset.
        /// </summary>
        public DataSet ReportDataSource => this._reportDataSource;

        /// <summary>
        /// Get the report document.
        /// </summary>
        public SectionDocument ReportDocument => this.Document;

        /// <summary>
        /// Method to be implemented by every report
        /// </summary>
        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            // Check for cancellation
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Get report data
            this._reportDataSource = this.GetDataSet(reportOptions, dbConnectionString);

            // Check for cancellation
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Set data source
            this.DataSource = this._reportDataSource;
            this.DataMember = this._reportName;

            // Run report
            try
            {
                this.Run();
            }
            catch (ApplicationException ex)
            {
                Trace.Out().Error(ex);
            }
        }

        /// <summary>
        /// Return the criteria based on fields selected in advanced criteria control.
        /// </summary>
        /// <returns>The criteria string.</returns>
        public string SelectAvailableCriteriaFields()
        {
            ReportMetadataBuilder builder = new ReportMetadataBuilder();
            builder.AppendCriteria("consoleID", true, false);
            builder.AppendCriteria("smachName", true, false);
            builder.AppendCriteria("smachDomainName", true, false);
            builder.AppendCriteria("scanID", true, false);
            builder.AppendCriteria("scanDate", true, false);
            builder.AppendCriteria("scanUser", true, false);
            return builder.ToString();
        }

        private static string BuildAdvancedCriteriaFilters(ReportOptions options)
        {
            if (options == null)
            {
                return string.Empty;
            }

            List<string> expressions = new List<string>();

            CriteriaGroup criteria = options.CriteriaGroup;
            CreateCriteriaExpression(criteria, expressions, "scanID", "scan.[ScanID]");
            CreateCriteriaExpression(criteria, expressions, "scanUser", "scan.[ScanUser]");
            CreateCriteriaExpression(criteria, expressions, "smachName", "sm.[smachName]");

            Criteria domainCriteria = criteria.GetCriteria("smachDomainName");

            if (domainCriteria != null)
            {
                string expression = domainCriteria.GetExpression("sm.[smachDomainName]");

                if (expression.Contains("NOT IN"))
                {
                    // Need an OR part to catch domains which are NULL because the notin filter will not supply those.
                    expression = string.Format(
                        CultureInfo.InvariantCulture,
                        "({0} OR {1} IS NULL) ",
                        expression,
                        "sm.[smachDomainName]");
                }

                expressions.Add(expression);
            }

            CreateCriteriaExpression(criteria, expressions, "consoleID", "scan.[ScanConsoleID]");

            // Create expression for each date range supplied
            IReadOnlyList<Criteria> dateCriteriaList = criteria.GetCriteriaList("scanDate");
            expressions.AddRange(dateCriteriaList.Select(dateCriteria => dateCriteria.GetExpression("sm.[smachScanDate]")));
            CreateCriteriaExpression(criteria, expressions, "scanDateUpperBound", "sm.[smachScanDate]");
            CreateCriteriaExpression(criteria, expressions, "scanDateLowerBound", "sm.[smachScanDate]");

            // Generate full expression
            StringBuilder builder = new StringBuilder(expressions.Count * 32);

            foreach (string expression in expressions)
            {
                builder.AppendLine(" AND");
                builder.Append(expression);
            }

            return builder.ToString();
        }

        private static void CreateCriteriaExpression(
            CriteriaGroup criteriaGroup,
            ICollection<string> expressions,
            string name,
            string expressionColumn)
        {
            Criteria criteria = criteriaGroup.GetCriteria(name);
            if (criteria != null)
            {
                expressions.Add(criteria.GetExpression(expressionColumn));
            }
        }

        private void DetailFormat(object sender, EventArgs eArgs)
        {
            if (this._reportTemplate.NoData)
            {
                return;
            }

            this.PageHeader.Visible = true;
            var powerState = (PowerState)Convert.ToInt32(this.Fields["powerState"].Value, CultureInfo.InvariantCulture);

            switch (powerState)
            {
                case PowerState.Online:
                    this.txtPowerState.Text = Properties.Resources.Online;
                    this.picStatus.Image = SvgImages.ConvertToPrintImage(SvgImages.MachineOnline);
                    break;
                case PowerState.Offline:
                    this.txtPowerState.Text = Properties.Resources.Offline;
                    this.picStatus.Image = SvgImages.ConvertToPrintImage(SvgImages.MachineOffline);
                    break;
                case PowerState.Unknown:
                    object errorMessage = this.Fields["errorMessage"].Value;
                    this.txtPowerState.Text = errorMessage != DBNull.Value ? errorMessage.ToString() : string.Empty;
                    this.picStatus.Image = SvgImages.ConvertToPrintImage(SvgImages.Help);
                    break;
            }

            object ipAddressObject = this.Fields["ipAddress"].GetFieldObject();

            this.txtIPAddress.Text = ipAddressObject != null ? new IPAddress((byte[])ipAddressObject).ToString() : string.Empty;

            this.txtDateTime.Text = this.Fields["sampleTime"].Value.ToDateTimeNoSecondsString();
        }

        private DataSet FillDataSet(string query, SqlConnection dbConnection)
        {
            DataSet dataSet = new DataSet
                              {
                                  Locale = CultureInfo.InvariantCulture
                              };
            using (SqlCommand command = new SqlCommand(query, dbConnection))
            {
                command.CommandTimeout = 0;

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(command))
                {
                    dataAdapter.Fill(dataSet, this._reportName);
                }
            }

            return dataSet;
        }

        private void HdrMachineGroupColumnsFormat(object sender, EventArgs eArgs)
        {
            if (this._reportTemplate.NoData)
            {
                return;
            }

            object groupName = this.Fields["groupName"].Value;

            // Clear the group name and machine count when the group name is NULL.
            if (groupName == DBNull.Value)
            {
                this.txtLocationTitle.Text = string.Empty;
                this.txtMachineCount.Text = string.Empty;
                return;
            }

            this.txtLocationTitle.Text = this.Fields["groupName"].FindMachineGroupNameAsync().Result;
            ScanGroupKey key = new ScanGroupKey(Convert.ToInt32(this.Fields["scanId"].Value, NumberFormatInfo.InvariantInfo), groupName.ToString());

            // Assign statistics data for each group
            if (groupName != DBNull.Value && this._groupSummaryStatistics.TryGetValue(key, out var total))
            {
                this.txtMachineCount.Text = total.ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                this.txtMachineCount.Text = string.Empty;
            }
        }

        private void HdrScanFormat(object sender, EventArgs eArgs)
        {
            if (this._reportTemplate.NoData)
            {
                return;
            }

            this.txtScanDate.Text = this.Fields["scanDate"].Value.ToDateTimeNoSecondsString();
        }

        private void MapSummaryData(DataSet reportData)
        {
            foreach (DataRow row in reportData.Tables[1].Rows)
            {
                object id = row[0];
                object groupName = row[1];
                object count = row[2];

                if (id != DBNull.Value && groupName != DBNull.Value && count != DBNull.Value)
                {
                    ScanGroupKey key = new ScanGroupKey(Convert.ToInt32(id, NumberFormatInfo.InvariantInfo), groupName.ToString());
                    this._groupSummaryStatistics.Add(key, Convert.ToInt32(count, NumberFormatInfo.InvariantInfo));
                }
            }
        }

        /// <summary>
        /// Dispose report resources.
        /// </summary>
        /// <param name="disposing">Set to false if called from report class end method.</param>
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
            }

            base.Dispose(disposing);
        }

        #region ActiveReports Designer generated code
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "3.0")]
        public void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerStatusReport));
            var oleDBDataSource1 = new GrapeCity.ActiveReports.Data.OleDBDataSource();
            this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomain = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIPAddress = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPowerState = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDateTime = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.picStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.linHeader = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtScanNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDateTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanUserTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanUser = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLocationTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineCountTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNameTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIPAddressTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPowerStateTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDateTimeTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtMachineGroupTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrColumnLabels = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrMachineGroupColumns = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanNameHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanUserTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocationTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineCountTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddressTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerStateTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateTimeTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroupTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            // 
            // txtMachineName
            // 
            this.txtMachineName.DataField = "machineName";
            resources.ApplyResources(this.txtMachineName, "txtMachineName");
            this.txtMachineName.Name = "txtMachineName";
            //
            // txtDomain
            // 
            this.txtDomain.DataField = "domain";
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";
            //
            // txtIPAddress
            // 
            this.txtIPAddress.DataField = "ipAddress";
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            //
            // txtPowerState
            // 
            this.txtPowerState.DataField = "isOnline";
            resources.ApplyResources(this.txtPowerState, "txtPowerState");
            this.txtPowerState.Name = "txtPowerState";
            //
            // txtDateTime
            // 
            this.txtDateTime.DataField = "sampleTime";
            resources.ApplyResources(this.txtDateTime, "txtDateTime");
            this.txtDateTime.Name = "txtDateTime";
            //
            // picStatus
            // 
            resources.ApplyResources(this.picStatus, "picStatus");
            this.picStatus.ImageBytes = null;
            this.picStatus.Name = "picStatus";
            this.picStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            //
            // linHeader
            // 
            resources.ApplyResources(this.linHeader, "linHeader");
            this.linHeader.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.linHeader.LineWeight = 4F;
            this.linHeader.Name = "linHeader";
            this.linHeader.X1 = 0F;
            this.linHeader.X2 = 10.5F;
            this.linHeader.Y1 = 0.5F;
            this.linHeader.Y2 = 0.5F;
            //
            // txtScanNameHeader
            // 
            resources.ApplyResources(this.txtScanNameHeader, "txtScanNameHeader");
            this.txtScanNameHeader.Name = "txtScanNameHeader";
            //
            // txtScanName
            // 
            this.txtScanName.DataField = "scanName";
            resources.ApplyResources(this.txtScanName, "txtScanName");
            this.txtScanName.Name = "txtScanName";
            //
            // txtScanDateTitle
            // 
            resources.ApplyResources(this.txtScanDateTitle, "txtScanDateTitle");
            this.txtScanDateTitle.Name = "txtScanDateTitle";
            //
            // txtScanDate
            // 
            resources.ApplyResources(this.txtScanDate, "txtScanDate");
            this.txtScanDate.Name = "txtScanDate";
            //
            // txtScanUserTitle
            // 
            resources.ApplyResources(this.txtScanUserTitle, "txtScanUserTitle");
            this.txtScanUserTitle.Name = "txtScanUserTitle";
            //
            // txtScanUser
            // 
            this.txtScanUser.DataField = "scanUser";
            resources.ApplyResources(this.txtScanUser, "txtScanUser");
            this.txtScanUser.Name = "txtScanUser";
            //
            // txtLocationTitle
            // 
            resources.ApplyResources(this.txtLocationTitle, "txtLocationTitle");
            this.txtLocationTitle.Name = "txtLocationTitle";
            //
            // txtMachineCountTitle
            // 
            resources.ApplyResources(this.txtMachineCountTitle, "txtMachineCountTitle");
            this.txtMachineCountTitle.Name = "txtMachineCountTitle";
            //
            // txtMachineCount
            // 
            resources.ApplyResources(this.txtMachineCount, "txtMachineCount");
            this.txtMachineCount.Name = "txtMachineCount";
            //
            // txtMachineNameTitle
            // 
            resources.ApplyResources(this.txtMachineNameTitle, "txtMachineNameTitle");
            this.txtMachineNameTitle.Name = "txtMachineNameTitle";
            //
            // txtDomainTitle
            // 
            resources.ApplyResources(this.txtDomainTitle, "txtDomainTitle");
            this.txtDomainTitle.Name = "txtDomainTitle";
            //
            // txtIPAddressTitle
            // 
            resources.ApplyResources(this.txtIPAddressTitle, "txtIPAddressTitle");
            this.txtIPAddressTitle.Name = "txtIPAddressTitle";
            //
            // txtPowerStateTitle
            // 
            resources.ApplyResources(this.txtPowerStateTitle, "txtPowerStateTitle");
            this.txtPowerStateTitle.Name = "txtPowerStateTitle";
            //
            // txtDateTimeTitle
            // 
            resources.ApplyResources(this.txtDateTimeTitle, "txtDateTimeTitle");
            this.txtDateTimeTitle.Name = "txtDateTimeTitle";
            //
            // line1
            // 
            resources.ApplyResources(this.line1, "line1");
            this.line1.LineColor = System.Drawing.Color.Silver;
            this.line1.LineWeight = 2F;
            this.line1.Name = "line1";
            this.line1.X1 = 0F;
            this.line1.X2 = 10.5F;
            this.line1.Y1 = 0.5F;
            this.line1.Y2 = 0.5F;
            //
            // txtMachineGroupTitle
            // 
            resources.ApplyResources(this.txtMachineGroupTitle, "txtMachineGroupTitle");
            this.txtMachineGroupTitle.Name = "txtMachineGroupTitle";
            //
            // Detail
            // 
            this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.AcrossDown;
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                                                                                                         this.txtMachineName,
                                                                                                         this.txtDomain,
                                                                                                         this.txtIPAddress,
                                                                                                         this.txtPowerState,
                                                                                                         this.txtDateTime,
                                                                                                         this.picStatus});
            this.Detail.Height = 0.2041667F;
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
            this.ReportFooter.Height = 0F;
            this.ReportFooter.Name = "ReportFooter";
            //
            // PageHeader
            // 
            this.PageHeader.Height = 0F;
            this.PageHeader.Name = "PageHeader";
            //
            // PageFooter
            // 
            this.PageFooter.Height = 0F;
            this.PageFooter.Name = "PageFooter";
            //
            // hdrColumnLabels
            // 
            this.hdrColumnLabels.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                                                                                                                  this.linHeader,
                                                                                                                  this.txtScanNameHeader,
                                                                                                                  this.txtScanName,
                                                                                                                  this.txtScanDateTitle,
                                                                                                                  this.txtScanDate,
                                                                                                                  this.txtScanUserTitle,
                                                                                                                  this.txtScanUser});
            this.hdrColumnLabels.DataField = "scanId";
            this.hdrColumnLabels.Height = 0.5520833F;
            this.hdrColumnLabels.KeepTogether = true;
            this.hdrColumnLabels.Name = "hdrColumnLabels";
            this.hdrColumnLabels.Format += new System.EventHandler(this.HdrScanFormat);
            //
            // ftrScan
            // 
            this.ftrScan.Height = 0F;
            this.ftrScan.Name = "ftrScan";
            this.ftrScan.Visible = false;
            //
            // hdrMachineGroupColumns
            // 
            this.hdrMachineGroupColumns.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                                                                                                                        this.txtMachineNameTitle,
                                                                                                                        this.txtDomainTitle,
                                                                                                                        this.txtIPAddressTitle,
                                                                                                                        this.txtPowerStateTitle,
                                                                                                                        this.txtDateTimeTitle,
                                                                                                                        this.line1,
                                                                                                                        this.txtMachineCountTitle,
                                                                                                                        this.txtMachineCount,
                                                                                                                        this.txtMachineGroupTitle,
                                                                                                                        this.txtLocationTitle});
            this.hdrMachineGroupColumns.DataField = "groupName";
            this.hdrMachineGroupColumns.Height = 0.53125F;
            this.hdrMachineGroupColumns.Name = "hdrMachineGroupColumns";
            this.hdrMachineGroupColumns.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            this.hdrMachineGroupColumns.Format += new System.EventHandler(this.HdrMachineGroupColumnsFormat);
            //
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            //
            // PowerStatusReport
            // 
            this.MasterReport = false;
            oleDBDataSource1.ConnectionString = "";
            oleDBDataSource1.SQL = "";
            this.DataSource = oleDBDataSource1;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 10.51F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrColumnLabels);
            this.Sections.Add(this.hdrMachineGroupColumns);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.ftrScan);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font" +
                            "-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: ital" +
                            "ic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanNameHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanUserTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocationTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineCountTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddressTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPowerStateTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDateTimeTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroupTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
        #region Reification of ScanGroupKey

        private sealed class ScanGroupKey : IEquatable<ScanGroupKey>
        {
            private readonly string _groupName;
            private readonly int _scanId;

            public ScanGroupKey(int scanId, string groupName)
            {
                this._scanId = scanId;
                this._groupName = groupName.ToUpperInvariant();
            }

            public override bool Equals(object obj)
            {
                return this.Equals(obj as ScanGroupKey);
            }

            public override int GetHashCode()
            {
                return this._scanId.GetHashCode() ^ StringComparer.OrdinalIgnoreCase.GetHashCode(this._groupName);
            }

            public bool Equals(ScanGroupKey other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                if (other == null)
                {
                    return false;
                }

                return
                    this._scanId == other._scanId
                    && string.Equals(this._groupName, other._groupName, StringComparison.OrdinalIgnoreCase);
            }
        }

        #endregion
    }
}
