using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Threading;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports
{
	/// <summary>
	/// Logic for product end of life report.
	/// </summary>
	public sealed class EndOfLifeByProduct : SectionReport, IReport
	{
		#region Private Constants and Fields

        private readonly string _reportName;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;

        #endregion
        #region Report Controls

        private Detail Detail;
        private GroupFooter GroupFooter1;
        private GroupFooter GroupFooter2;
        private GroupHeader hdrMachines;
        private GroupHeader hdrProductSummary;
        private TextBox txtDomainHeader;
        private TextBox txtLangHeader;
        private TextBox txtMachinesWithProduct;
        private TextBox txtIPAddressHeader;
        private TextBox txtMachineNameHeader;
        private TextBox txtEndOfLifeDate;
        private TextBox txtScanDateHeader;
        private Line Line1;
        private Line Line2;
        private Line linMachines;
        private PageFooter PageFooter;
        private PageHeader PageHeader;
        private ReportFooter ReportFooter;
        private ReportHeader ReportHeader;
        private TextBox txtDomainName;
        private TextBox txtIPAddress;
        private TextBox txtLanguage;
        private TextBox txtMachine;
        private TextBox txtMachinesCount;
        private TextBox txtScanDate;
        private TextBox txtProductName;
        private TextBox txtUrl;

        #endregion
        #region Consctructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public EndOfLifeByProduct()
            : base()
        {
            this.InitializeComponent();

            _reportName = this.GetType().Name;

            this.Document.SetCacheSettings();
        }

        #endregion
        #region IReport Members

        /// <summary>
        /// Public method for return dataset of using connection string and report options.
        /// </summary>
        /// <param name="reportOptions">Report options.</param>
        /// <param name="dbConnectionString">Database connection string.</param>
        /// <returns>Dataset for the end of life by product report.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            // Will Close() the connection when the end of the using block is reached.
            using (SqlConnection conn = new SqlConnection(dbConnectionString))
            {
                Connection.Open(conn);

                //get data set
                return this.GetDataSet(reportOptions, conn);
            }
        }

        /// <summary>
        /// Public method for return dataset of using connection string and report options.
        /// </summary>
        /// <param name="reportOptions">Report options.</param>
        /// <param name="dbConnection">Database connection.</param>
        /// <returns>Dataset for the end of life by product report.</returns>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;

            //get data set
            return this.GetDataSet(dbConnection);
        }

        /// <summary>
        /// Public method for return dataset of using connection string and report options.
        /// </summary>
        /// <param name="dbConnection">Database connection.</param>
        /// <returns>Dataset for the end of life by product report.</returns>
        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            //check parameters
            if (_reportOptions == null)
            {
                throw new InvalidOperationException(Properties.Resources.ReportOptionsMustBeSet);
            }

            _reportTemplate = new ReportTemplate(this, _reportOptions);

            //contruct the criteria where clause
            string selectCriteria = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            string whereClause = !string.IsNullOrEmpty(selectCriteria)
                ? String.Format(CultureInfo.InvariantCulture, "AND {0}", selectCriteria)
                : string.Empty;

            //read report queries
            string resource = _reportOptions.UseAggregate
                ? "Queries.EndOfLifeByProductAggregate.sql"
                : "Queries.EndOfLifeByProduct.sql";
            string endOfLifeProductQuery = QueryResourceManager.GetQueryResource(resource);

            //format the query strings to construct the complete queries
            string endOfLifeProduct = string.Format(CultureInfo.InvariantCulture, endOfLifeProductQuery, whereClause);

            // Load the data sets
            DataSet dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;

            //fill EndOfLifeByProduct
            using (SqlCommand cmd = new SqlCommand(endOfLifeProduct, dbConnection))
            {
                cmd.CommandTimeout = 0;
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    //use provider name as Table Name
                    adapter.Fill(dataSet, _reportName);
                }
            }

            // return 
            return dataSet;
        }

        /// <summary>
        /// Public method for running the report.
        /// </summary>
        /// <param name="reportOptions">Report options.</param>
        /// <param name="dbConnectionString">Database connection string.</param>
        /// <param name="state">Application specific state.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        public void RunReport(ReportOptions reportOptions, string dbConnectionString, 
            object state, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                //report cancelled
                return;
            }

            _reportDataSource = this.GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
            {
                //report cancelled
                return;
            }

            //set the data source
            this.DataSource = _reportDataSource;
            this.DataMember = _reportName;

            //run the report
            try
            {
                this.Run();
            }
            catch (ApplicationException ex)
            {
                Trace.Out("C:\\BuildAgent\\_work\\10\\s\\Dev\\Src\\UI\\MELRERO.Protect.Reports\\EndOfLifeByProduct.cs", 126).Warning("Error while running report: {0}", ex);
            }
        }

        /// <summary>
        /// Public method get available criteria fields.
        /// </summary>
        /// <returns>Xml string of available criteria fields.</returns>
        public string SelectAvailableCriteriaFields()
        {
            var availableCriteriaFields = new ReportMetadataBuilder();

            //scan id
            availableCriteriaFields.AppendCriteria("scanID", true, false);

            //product id
            availableCriteriaFields.AppendCriteria("prodID", true, false);

            //os id
            availableCriteriaFields.AppendCriteria("mmOSID", true, false);

            //service pack id
            availableCriteriaFields.AppendCriteria("spplID", true, false);

            //machine name
            availableCriteriaFields.AppendCriteria("smachName", true, true);

            //domain name
            availableCriteriaFields.AppendCriteria("smachDomainName", true, false);

            //ip address
            availableCriteriaFields.AppendCriteria("ipAddress", true, false);

            return availableCriteriaFields.ToString();
        }

        #endregion
        #region IReport Implementation
        /// <summary>
        /// Public property for returning the dataset.
        /// </summary>
        public DataSet ReportDataSource
        {
            get
            {
                return _reportDataSource;
            }
        }

        /// <summary>
        /// Public property for returning a reference to the actual report document.
        /// </summary>
        public SectionDocument ReportDocument
        {
            get
            {
                return this.Document;
            }
        }
        #endregion

        #region Private Methods

        #region Section Format Events

        /// <summary>
        /// Fill data for Detail section.
        /// </summary>
        /// <param name="sender">Detail instance.</param>
        /// <param name="eArgs">Event args.</param>
        private void DetailFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                //no need further calculation based on nodata
                return;
            }

            var ipAddress = this.Fields["ipAddress"].GetFieldObject();
            if (ipAddress != null)
            {
                this.txtIPAddress.Text = new IPAddress((byte[])ipAddress).ToString();
            }
            else
            {
                this.txtIPAddress.Text = string.Empty;
            }

            //format domain name
            string domainName = this.Fields["smachDomainName"].Value.ToString();
            this.txtDomainName.Text = string.IsNullOrEmpty(domainName) ?
                Properties.Resources.UnknownDomain :
                domainName;

            this.txtLanguage.Text = this.Fields["language"].GetRegionLanguageAbbreviation();
            this.txtMachine.Text = this.Fields["smachName"].Value.ToString();

            //date string
            if ((this.Fields["ScanDate"].Value != null) &&
                (this.Fields["ScanDate"].Value != DBNull.Value))
            {
                this.txtScanDate.Text = this.Fields["ScanDate"].Value.ToDateTimeNoSecondsString();
            }
            else
            {
                this.txtScanDate.Text = string.Empty;
            }
        }


        /// <summary>
        /// Fill data for Patch Summary Header.
        /// </summary>
        /// <param name="sender">HdrPatchSummary instance.</param>
        /// <param name="eArgs">Event args.</param>
        private void HdrPatchSummaryFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                //no need further calculation based on nodata
                return;
            }

            var prodName = this.Fields["prodName"].Value;
            var spName = this.Fields["spName"].Value;
            this.txtProductName.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", prodName, spName);

            //format end of life date
            var endOfLifeDate = this.Fields["ProductLevelEndOfLife"].Value.ToDateTimeNoSecondsString();
            this.txtEndOfLifeDate.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.EndOfLifeDate_1, endOfLifeDate);

            var url = this.Fields["ProductEndOfLifeInfo"].Value.ToString();
            this.txtUrl.Text = this.txtUrl.HyperLink = url;
        }
        #endregion

        #endregion

        #region ActiveReports Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EndOfLifeByProduct));
            this.txtMachine = new TextBox();
            this.txtIPAddress = new TextBox();
            this.txtDomainName = new TextBox();
            this.txtLanguage = new TextBox();
            this.txtScanDate = new TextBox();
            this.Line2 = new Line();
            this.txtProductName = new TextBox();
            this.txtMachinesWithProduct = new TextBox();
            this.txtEndOfLifeDate = new TextBox();
            this.txtMachinesCount = new TextBox();
            this.txtIPAddressHeader = new TextBox();
            this.txtMachineNameHeader = new TextBox();
            this.txtDomainHeader = new TextBox();
            this.txtLangHeader = new TextBox();
            this.txtScanDateHeader = new TextBox();
            this.linMachines = new Line();
            this.Line1 = new Line();
            this.txtUrl = new TextBox();
            this.Detail = new Detail();
            this.ReportHeader = new ReportHeader();
            this.ReportFooter = new ReportFooter();
            this.PageHeader = new PageHeader();
            this.PageFooter = new PageFooter();
            this.hdrProductSummary = new GroupHeader();
            this.GroupFooter1 = new GroupFooter();
            this.hdrMachines = new GroupHeader();
            this.GroupFooter2 = new GroupFooter();
            ((ISupportInitialize)(this.txtMachine)).BeginInit();
            ((ISupportInitialize)(this.txtIPAddress)).BeginInit();
            ((ISupportInitialize)(this.txtDomainName)).BeginInit();
            ((ISupportInitialize)(this.txtLanguage)).BeginInit();
            ((ISupportInitialize)(this.txtScanDate)).BeginInit();
            ((ISupportInitialize)(this.txtProductName)).BeginInit();
            ((ISupportInitialize)(this.txtMachinesWithProduct)).BeginInit();
            ((ISupportInitialize)(this.txtEndOfLifeDate)).BeginInit();
            ((ISupportInitialize)(this.txtMachinesCount)).BeginInit();
            ((ISupportInitialize)(this.txtIPAddressHeader)).BeginInit();
            ((ISupportInitialize)(this.txtMachineNameHeader)).BeginInit();
            ((ISupportInitialize)(this.txtDomainHeader)).BeginInit();
            ((ISupportInitialize)(this.txtLangHeader)).BeginInit();
            ((ISupportInitialize)(this.txtScanDateHeader)).BeginInit();
            ((ISupportInitialize)(this.txtUrl)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // txtMachine
            // 
            resources.ApplyResources(this.txtMachine, "txtMachine");
            this.txtMachine.Name = "txtMachine";
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // txtDomainName
            // 
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
            this.txtDomainName.Name = "txtDomainName";
            // 
            // txtLanguage
            // 
            resources.ApplyResources(this.txtLanguage, "txtLanguage");
            this.txtLanguage.Name = "txtLanguage";
            // 
            // txtScanDate
            // 
            resources.ApplyResources(this.txtScanDate, "txtScanDate");
            this.txtScanDate.Name = "txtScanDate";
            // 
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineColor = Color.FromArgb(192, 192, 192);
            this.Line2.LineWeight = 1F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 0F;
            this.Line2.X2 = 7.375F;
            this.Line2.Y1 = 0.188F;
            this.Line2.Y2 = 0.188F;
            // 
            // txtProductName
            // 
            resources.ApplyResources(this.txtProductName, "txtProductName");
            this.txtProductName.Name = "txtProductName";
            // 
            // txtMachinesWithProduct
            // 
            resources.ApplyResources(this.txtMachinesWithProduct, "txtMachinesWithProduct");
            this.txtMachinesWithProduct.Name = "txtMachinesWithProduct";
            // 
            // txtEndOfLifeDate
            // 
            resources.ApplyResources(this.txtEndOfLifeDate, "txtEndOfLifeDate");
            this.txtEndOfLifeDate.Name = "txtEndOfLifeDate";
            // 
            // txtMachinesCount
            // 
            this.txtMachinesCount.DataField = "spplID";
            resources.ApplyResources(this.txtMachinesCount, "txtMachinesCount");
            this.txtMachinesCount.Name = "txtMachinesCount";
            this.txtMachinesCount.SummaryFunc = SummaryFunc.Count;
            this.txtMachinesCount.SummaryGroup = "hdrProductSummary";
            this.txtMachinesCount.SummaryType = SummaryType.SubTotal;
            // 
            // txtIPAddressHeader
            // 
            resources.ApplyResources(this.txtIPAddressHeader, "txtIPAddressHeader");
            this.txtIPAddressHeader.Name = "txtIPAddressHeader";
            // 
            // txtMachineNameHeader
            // 
            resources.ApplyResources(this.txtMachineNameHeader, "txtMachineNameHeader");
            this.txtMachineNameHeader.Name = "txtMachineNameHeader";
            // 
            // txtDomainHeader
            // 
            resources.ApplyResources(this.txtDomainHeader, "txtDomainHeader");
            this.txtDomainHeader.Name = "txtDomainHeader";
            // 
            // txtLangHeader
            // 
            resources.ApplyResources(this.txtLangHeader, "txtLangHeader");
            this.txtLangHeader.Name = "txtLangHeader";
            // 
            // txtScanDateHeader
            // 
            resources.ApplyResources(this.txtScanDateHeader, "txtScanDateHeader");
            this.txtScanDateHeader.Name = "txtScanDateHeader";
            // 
            // linMachines
            // 
            resources.ApplyResources(this.linMachines, "linMachines");
            this.linMachines.LineColor = Color.FromArgb(192, 192, 192);
            this.linMachines.LineWeight = 3F;
            this.linMachines.Name = "linMachines";
            this.linMachines.X1 = 0.125F;
            this.linMachines.X2 = 7.5F;
            this.linMachines.Y1 = 0.4166667F;
            this.linMachines.Y2 = 0.4166667F;
            // 
            // Line1
            // 
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineColor = Color.FromArgb(192, 192, 192);
            this.Line1.LineWeight = 1F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 0.062F;
            this.Line1.X2 = 7.437001F;
            this.Line1.Y1 = 0.208F;
            this.Line1.Y2 = 0.208F;
            // 
            // txtUrl
            // 
            resources.ApplyResources(this.txtUrl, "txtUrl");
            this.txtUrl.Name = "txtUrl";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new ARControl[] {
            this.txtMachine,
            this.txtIPAddress,
            this.txtDomainName,
            this.txtLanguage,
            this.txtScanDate,
            this.Line2});
            this.Detail.Height = 0.188F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.Format += new EventHandler(this.DetailFormat);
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
            // hdrProductSummary
            // 
            this.hdrProductSummary.Controls.AddRange(new ARControl[] {
            this.txtProductName,
            this.txtMachinesWithProduct,
            this.txtEndOfLifeDate,
            this.txtMachinesCount,
            this.txtUrl});
            this.hdrProductSummary.DataField = "spplID";
            this.hdrProductSummary.GroupKeepTogether = GroupKeepTogether.All;
            this.hdrProductSummary.Height = 0.8541667F;
            this.hdrProductSummary.Name = "hdrProductSummary";
            this.hdrProductSummary.Format += new EventHandler(this.HdrPatchSummaryFormat);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // hdrMachines
            // 
            this.hdrMachines.Controls.AddRange(new ARControl[] {
            this.txtIPAddressHeader,
            this.txtMachineNameHeader,
            this.txtDomainHeader,
            this.txtLangHeader,
            this.txtScanDateHeader,
            this.linMachines,
            this.Line1});
            this.hdrMachines.Height = 0.2604167F;
            this.hdrMachines.Name = "hdrMachines";
            this.hdrMachines.RepeatStyle = RepeatStyle.OnPage;
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Height = 0F;
            this.GroupFooter2.Name = "GroupFooter2";
            // 
            // EndOfLifeByProduct
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.5F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrProductSummary);
            this.Sections.Add(this.hdrMachines);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter2);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            ((ISupportInitialize)(this.txtMachine)).EndInit();
            ((ISupportInitialize)(this.txtIPAddress)).EndInit();
            ((ISupportInitialize)(this.txtDomainName)).EndInit();
            ((ISupportInitialize)(this.txtLanguage)).EndInit();
            ((ISupportInitialize)(this.txtScanDate)).EndInit();
            ((ISupportInitialize)(this.txtProductName)).EndInit();
            ((ISupportInitialize)(this.txtMachinesWithProduct)).EndInit();
            ((ISupportInitialize)(this.txtEndOfLifeDate)).EndInit();
            ((ISupportInitialize)(this.txtMachinesCount)).EndInit();
            ((ISupportInitialize)(this.txtIPAddressHeader)).EndInit();
            ((ISupportInitialize)(this.txtMachineNameHeader)).EndInit();
            ((ISupportInitialize)(this.txtDomainHeader)).EndInit();
            ((ISupportInitialize)(this.txtLangHeader)).EndInit();
            ((ISupportInitialize)(this.txtScanDateHeader)).EndInit();
            ((ISupportInitialize)(this.txtUrl)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
