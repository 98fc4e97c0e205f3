using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;

using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;

using ARControl = GrapeCity.ActiveReports.SectionReportModel.ARControl;


namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Summary description for RptDeploymentStatusByDeployment.
    /// </summary>
    public sealed class RptDeploymentStatusByDeployment : SectionReport, IReport
    {

        #region Members
        private readonly String _reportName;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;
        #endregion

        #region Designer Members
        private Detail Detail;
        private GroupFooter GroupFooter1;
        private GroupFooter GroupFooter2;
        private GroupHeader GroupHeader1;
        private GroupHeader GroupHeader2;
        private Line Line3;
        private Line Line4;
        private Line Line5;
        private PageFooter PageFooter;
        private PageHeader PageHeader;
        private ReportFooter ReportFooter;
        private ReportHeader ReportHeader;
        private TextBox txtComputer;
        private TextBox txtDeploymentDate;
        private TextBox txtDetail;
        private TextBox txtIPAddress;
        private TextBox txtPatch;
        private TextBox txtRunBy;
        private TextBox txtStatus;
        private TextBox txtComputerHeader;
        private TextBox txtStatusHeader;
        private TextBox txtDetailHeader;
        private TextBox txtIPAddressHeader;
        private TextBox txtPatchHeader;
        private TextBox txtDeploymentDateHeader;
        #endregion

        #region ActiveReport Designer generated code
        [GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RptDeploymentStatusByDeployment));
            this.txtComputer = new TextBox();
            this.txtPatch = new TextBox();
            this.txtStatus = new TextBox();
            this.txtDetail = new TextBox();
            this.txtIPAddress = new TextBox();
            this.Line5 = new Line();
            this.txtRunBy = new TextBox();
            this.txtDeploymentDate = new TextBox();
            this.Line4 = new Line();
            this.Line3 = new Line();
            this.txtComputerHeader = new TextBox();
            this.txtStatusHeader = new TextBox();
            this.txtDetailHeader = new TextBox();
            this.txtIPAddressHeader = new TextBox();
            this.txtPatchHeader = new TextBox();
            this.txtDeploymentDateHeader = new TextBox();
            this.Detail = new Detail();
            this.ReportHeader = new ReportHeader();
            this.ReportFooter = new ReportFooter();
            this.PageHeader = new PageHeader();
            this.PageFooter = new PageFooter();
            this.GroupHeader1 = new GroupHeader();
            this.GroupFooter1 = new GroupFooter();
            this.GroupHeader2 = new GroupHeader();
            this.GroupFooter2 = new GroupFooter();
            ((ISupportInitialize)(this.txtComputer)).BeginInit();
            ((ISupportInitialize)(this.txtPatch)).BeginInit();
            ((ISupportInitialize)(this.txtStatus)).BeginInit();
            ((ISupportInitialize)(this.txtDetail)).BeginInit();
            ((ISupportInitialize)(this.txtIPAddress)).BeginInit();
            ((ISupportInitialize)(this.txtRunBy)).BeginInit();
            ((ISupportInitialize)(this.txtDeploymentDate)).BeginInit();
            ((ISupportInitialize)(this.txtComputerHeader)).BeginInit();
            ((ISupportInitialize)(this.txtStatusHeader)).BeginInit();
            ((ISupportInitialize)(this.txtDetailHeader)).BeginInit();
            ((ISupportInitialize)(this.txtIPAddressHeader)).BeginInit();
            ((ISupportInitialize)(this.txtPatchHeader)).BeginInit();
            ((ISupportInitialize)(this.txtDeploymentDateHeader)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // txtComputer
            // 
            this.txtComputer.DataField = "smachName";
            resources.ApplyResources(this.txtComputer, "txtComputer");
            this.txtComputer.MultiLine = false;
            this.txtComputer.Name = "txtComputer";
            // 
            // txtPatch
            // 
            this.txtPatch.DataField = "PatchFound";
            resources.ApplyResources(this.txtPatch, "txtPatch");
            this.txtPatch.Name = "txtPatch";
            // 
            // txtStatus
            // 
            this.txtStatus.DataField = "PatchMissing";
            resources.ApplyResources(this.txtStatus, "txtStatus");
            this.txtStatus.Name = "txtStatus";
            // 
            // txtDetail
            // 
            resources.ApplyResources(this.txtDetail, "txtDetail");
            this.txtDetail.Name = "txtDetail";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.DataField = "ipAddress";
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // Line5
            // 
            this.Line5.AnchorBottom = true;
            resources.ApplyResources(this.Line5, "Line5");
            this.Line5.LineColor = Color.FromArgb(192, 192, 192);
            this.Line5.LineWeight = 1F;
            this.Line5.Name = "Line5";
            this.Line5.X1 = 0F;
            this.Line5.X2 = 7.5F;
            this.Line5.Y1 = 0.167F;
            this.Line5.Y2 = 0.167F;
            // 
            // txtRunBy
            // 
            resources.ApplyResources(this.txtRunBy, "txtRunBy");
            this.txtRunBy.Name = "txtRunBy";
            // 
            // txtDeploymentDate
            // 
            resources.ApplyResources(this.txtDeploymentDate, "txtDeploymentDate");
            this.txtDeploymentDate.Name = "txtDeploymentDate";
            // 
            // Line4
            // 
            resources.ApplyResources(this.Line4, "Line4");
            this.Line4.LineColor = Color.FromArgb(192, 192, 192);
            this.Line4.LineWeight = 3F;
            this.Line4.Name = "Line4";
            this.Line4.X1 = 0F;
            this.Line4.X2 = 7.5F;
            this.Line4.Y1 = 0.04166667F;
            this.Line4.Y2 = 0.04166667F;
            // 
            // Line3
            // 
            resources.ApplyResources(this.Line3, "Line3");
            this.Line3.LineColor = Color.FromArgb(192, 192, 192);
            this.Line3.LineWeight = 3F;
            this.Line3.Name = "Line3";
            this.Line3.X1 = 0F;
            this.Line3.X2 = 7.5F;
            this.Line3.Y1 = 0.2708335F;
            this.Line3.Y2 = 0.2708335F;
            // 
            // txtComputerHeader
            // 
            resources.ApplyResources(this.txtComputerHeader, "txtComputerHeader");
            this.txtComputerHeader.Name = "txtComputerHeader";
            // 
            // txtStatusHeader
            // 
            resources.ApplyResources(this.txtStatusHeader, "txtStatusHeader");
            this.txtStatusHeader.Name = "txtStatusHeader";
            // 
            // txtDetailHeader
            // 
            resources.ApplyResources(this.txtDetailHeader, "txtDetailHeader");
            this.txtDetailHeader.Name = "txtDetailHeader";
            // 
            // txtIPAddressHeader
            // 
            resources.ApplyResources(this.txtIPAddressHeader, "txtIPAddressHeader");
            this.txtIPAddressHeader.Name = "txtIPAddressHeader";
            // 
            // txtPatchHeader
            // 
            resources.ApplyResources(this.txtPatchHeader, "txtPatchHeader");
            this.txtPatchHeader.Name = "txtPatchHeader";
            // 
            // txtDeploymentDateHeader
            // 
            resources.ApplyResources(this.txtDeploymentDateHeader, "txtDeploymentDateHeader");
            this.txtDeploymentDateHeader.Name = "txtDeploymentDateHeader";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new ARControl[] {
            this.txtComputer,
            this.txtPatch,
            this.txtStatus,
            this.txtDetail,
            this.txtIPAddress,
            this.Line5});
            this.Detail.Height = 0.1763889F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.Format += new EventHandler(this.Detail_Format);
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
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new ARControl[] {
            this.txtRunBy,
            this.txtDeploymentDate,
            this.txtDeploymentDateHeader});
            this.GroupHeader1.DataField = "dsilpdID";
            this.GroupHeader1.Height = 0.6041667F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.Format += new EventHandler(this.GroupHeader1_Format);
            this.GroupHeader1.AfterPrint += new EventHandler(this.GroupHeader1_AfterPrint);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new ARControl[] {
            this.Line4});
            this.GroupFooter1.Height = 0.15625F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Controls.AddRange(new ARControl[] {
            this.Line3,
            this.txtComputerHeader,
            this.txtStatusHeader,
            this.txtDetailHeader,
            this.txtIPAddressHeader,
            this.txtPatchHeader});
            this.GroupHeader2.Height = 0.28125F;
            this.GroupHeader2.Name = "GroupHeader2";
            this.GroupHeader2.RepeatStyle = RepeatStyle.OnPageIncludeNoDetail;
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Height = 0F;
            this.GroupFooter2.Name = "GroupFooter2";
            // 
            // RptDeploymentStatusByDeployment
            // 
            this.MasterReport = false;
            this.PageSettings.Margins.Bottom = 0.5F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.53125F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.GroupHeader1);
            this.Sections.Add(this.GroupHeader2);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter2);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            ((ISupportInitialize)(this.txtComputer)).EndInit();
            ((ISupportInitialize)(this.txtPatch)).EndInit();
            ((ISupportInitialize)(this.txtStatus)).EndInit();
            ((ISupportInitialize)(this.txtDetail)).EndInit();
            ((ISupportInitialize)(this.txtIPAddress)).EndInit();
            ((ISupportInitialize)(this.txtRunBy)).EndInit();
            ((ISupportInitialize)(this.txtDeploymentDate)).EndInit();
            ((ISupportInitialize)(this.txtComputerHeader)).EndInit();
            ((ISupportInitialize)(this.txtStatusHeader)).EndInit();
            ((ISupportInitialize)(this.txtDetailHeader)).EndInit();
            ((ISupportInitialize)(this.txtIPAddressHeader)).EndInit();
            ((ISupportInitialize)(this.txtPatchHeader)).EndInit();
            ((ISupportInitialize)(this.txtDeploymentDateHeader)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
        #endregion

        #region Constructor/Destructor
        public RptDeploymentStatusByDeployment()
        {
            InitializeComponent();
            _reportName = GetType().Name;
            Document.SetCacheSettings();
        }
        #endregion

        #region IReport Implementation
        /// <summary>
        /// Gets the data for the report given and ReportOptions
        /// </summary>
        /// <param name="reportOptions">The report options object containing input selections from the user</param>
        /// <param name="dbConnectionString">Connection string used to connect to the database server</param>
        /// <returns>A dataset.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return GetDataSet(reportOptions, dbConnection);
            }
        }

        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;
            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            string reportQuery = QueryResourceManager.GetQueryResource(@"Queries.DeploymentStatusByDeployment.sql");
            string orderByClause = SelectAvailableCriteriaFields().GetSqlOrderByClause(false);
            string whereClause;
            if (_reportOptions != null)
            {
                _reportTemplate = new ReportTemplate(this, _reportOptions);
                whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(true);
            }
            else
            {
                whereClause = String.Empty;
            }
            StringBuilder sqlQuery = new StringBuilder(reportQuery.Length + whereClause.Length + orderByClause.Length);
            sqlQuery.AppendFormat(CultureInfo.InvariantCulture, reportQuery, whereClause);
            sqlQuery.AppendLine();
            sqlQuery.Append(orderByClause);
            var result = new DataSet {Locale = CultureInfo.InvariantCulture};

            using (SqlCommand dbCommand = new SqlCommand(sqlQuery.ToString(), dbConnection))
            {
                dbCommand.CommandTimeout = 0;
                using (var dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(result, _reportName);
                }
            }

            return result;
        }


        /// <summary>
        /// Gets the DataSet used as the data source of the report.
        /// </summary>
        public DataSet ReportDataSource { get { return _reportDataSource; } }

        /// <summary>
        /// Gets the document object produced by the BaseSectionReport
        /// </summary>
        public SectionDocument ReportDocument { get { return Document; } }


        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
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

            DataSource = _reportDataSource;
            DataMember = _reportName;
            try
            {
                Run();
            }
            catch (ApplicationException applicationException)
            {
                Trace.Out().Warning("Error while running report: {0}", applicationException);
            }
        }

        public string SelectAvailableCriteriaFields()
        {
            var builder = new ReportMetadataBuilder();

            builder.AppendCriteria("pdID", true, false);
            builder.AppendCriteria("pdUserName", true, false);
            builder.AppendCriteria("pdDateTime", true, false);

            return builder.ToString();
        }

        #endregion

        #region Events
        private void Detail_Format(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            txtPatch.Text = ReportExtensions.GetFieldPatchLevelType(Fields["patchLevel"]) == PatchLevel.Product
                ? String.Format(CultureInfo.CurrentCulture, Resources.XSpaceY,
                    ReportExtensions.GetFieldString(Fields["ProdName"]),
                    ReportExtensions.GetFieldString(Fields["SPDeployed"]))
                : String.Format(CultureInfo.CurrentCulture, Resources.XSpaceY,
                    ReportExtensions.GetFieldString(Fields["patchBulletinID"]),
                    ReportExtensions.GetFieldString(Fields["patchQNumbers"]));

            DeploymentResult deploymentResult = Fields["dsilDeployStatus"].Value.ToEnum<DeploymentResult>();
            ItemType itemType = Fields["itemType"].Value.ToEnum<ItemType>(ItemType.Unknown);
            bool isFile = (itemType == ItemType.File) || (itemType == ItemType.MSPFile);

            txtStatus.Text = ReportExtensions.GetDeploymentResource(isFile, deploymentResult);

            var addressBytes = ReportExtensions.GetFieldObject(Fields["ipAddress"]);
            txtIPAddress.Text = addressBytes == null ? String.Empty : new IPAddress((byte[])addressBytes).ToString();          
            txtDetail.Text = ReportExtensions.GetDetailStatus(Fields["nativeCode"], deploymentResult);
        }

        #endregion

        private void GroupHeader1_AfterPrint(object sender, EventArgs eArgs)
        {
            this.GroupHeader1.AddBookmark(txtDeploymentDate.Text);

        }

        private void GroupHeader1_Format(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }
            txtDeploymentDate.Text = Fields["pdDateTime"].Value.ToDateTimeNoSecondsString();
            txtRunBy.Text = Resources.RunBy + Fields["pdUserName"].Value;
        }       
    }
}
