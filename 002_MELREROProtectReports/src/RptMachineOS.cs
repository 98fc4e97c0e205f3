using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;

using MELRERO.Data.DbAccessLayer;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Protect.Reports
{
	/// <summary>
	/// Summary description for RptMachineOS.
	/// </summary>
	public sealed class RptMachineOS : SectionReport, IReport
    {
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (_reportDataSource != null)
                {
                    _reportDataSource.Dispose();
                    _reportDataSource = null;
                }
                if (_reportTemplate != null)
                {
                    _reportTemplate.Dispose();
                    _reportTemplate = null;
                }
            }
            base.Dispose( disposing );
        }

        #region ActiveReport Designer generated code

        #region Activereport Component Designer generated code

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader GroupHeader1;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOSHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDateHeader;
		private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
		private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineName;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOS;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePack;

		[System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
		public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptMachineOS));
            this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePack = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtOS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtOSHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePackHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDateHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.GroupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOSHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtMachineName
            // 
            resources.ApplyResources(this.txtMachineName, "txtMachineName");
            this.txtMachineName.Name = "txtMachineName";
            // 
            // txtServicePack
            // 
            this.txtServicePack.CanGrow = false;
            this.txtServicePack.DataField = "productLevelName";
            resources.ApplyResources(this.txtServicePack, "txtServicePack");
            this.txtServicePack.MultiLine = false;
            this.txtServicePack.Name = "txtServicePack";
            // 
            // txtOS
            // 
            this.txtOS.DataField = "prodName";
            resources.ApplyResources(this.txtOS, "txtOS");
            this.txtOS.Name = "txtOS";
            // 
            // txtScanDate
            // 
            resources.ApplyResources(this.txtScanDate, "txtScanDate");
            this.txtScanDate.Name = "txtScanDate";
            // 
            // Line1
            // 
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineWeight = 3F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 0F;
            this.Line1.X2 = 7.5F;
            this.Line1.Y1 = 0.3333333F;
            this.Line1.Y2 = 0.3333333F;
            // 
            // txtOSHeader
            // 
            resources.ApplyResources(this.txtOSHeader, "txtOSHeader");
            this.txtOSHeader.Name = "txtOSHeader";
            // 
            // txtMachineHeader
            // 
            resources.ApplyResources(this.txtMachineHeader, "txtMachineHeader");
            this.txtMachineHeader.Name = "txtMachineHeader";
            // 
            // txtServicePackHeader
            // 
            resources.ApplyResources(this.txtServicePackHeader, "txtServicePackHeader");
            this.txtServicePackHeader.Name = "txtServicePackHeader";
            // 
            // txtScanDateHeader
            // 
            resources.ApplyResources(this.txtScanDateHeader, "txtScanDateHeader");
            this.txtScanDateHeader.Name = "txtScanDateHeader";
            // 
            // Detail
            // 
            this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.DownAcross;
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachineName,
            this.txtServicePack,
            this.txtOS,
            this.txtScanDate});
            this.Detail.Height = 0.2076389F;
            this.Detail.Name = "Detail";
            this.Detail.Format += new System.EventHandler(this.Detail_Format);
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
            this.GroupHeader1.ColumnLayout = false;
            this.GroupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line1,
            this.txtOSHeader,
            this.txtMachineHeader,
            this.txtServicePackHeader,
            this.txtScanDateHeader});
            this.GroupHeader1.Height = 0.3534722F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // RptMachineOS
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.5F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.GroupHeader1);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-siz" +
                        "e: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOSHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion ActiveReport Designer generated code

        #endregion ActiveReport Designer generated code

		#region Initialization

		#region Constructors

		public RptMachineOS()
		{
			// Required for initialization of the ActiveReports designer.
			InitializeComponent();
	        _reportName = this.GetType().Name;
            Document.SetCacheSettings();
        }

		#endregion

        /// <summary>
		/// Generates the ADO.Net dataset of this report. This function is called before
		/// the Init event.
		/// </summary>
		/// <returns>The dataset containing the report data.</returns>
		public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
		{
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);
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
            if (_reportOptions == null)
            {
                throw new System.InvalidOperationException(Resources.ReportOptionsMustBeSet);
            }
            _reportTemplate = new ReportTemplate(this, _reportOptions);

            //Fetch the data
            string sqlWhereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(true);
            string REPORT_SQL = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Queries.MachineOSAggregate.sql" : "Queries.MachineOS.sql");
            string sqlQuery = string.Format(CultureInfo.InvariantCulture, REPORT_SQL, sqlWhereClause);

            DataSet dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;

            using (SqlCommand command = new SqlCommand(sqlQuery, dbConnection))
            {
                command.CommandTimeout = 0; //disable time-out
                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(command))
                {
                    dataAdapter.Fill(dataSet, this._reportName);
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
            get { return Document; }
        }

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

            this.DataSource = _reportDataSource;
            this.DataMember = _reportName;

            try
            {
                this.Run();
            }
            catch (ApplicationException appExc)
            {
                Trace.Out().Warning("Error while running report: {0}", appExc);
            }
        }

        public string SelectAvailableCriteriaFields()
        {
            StringBuilder xmlHtml = new StringBuilder();

            xmlHtml.Append("<ReportMetadata><FilterItems>\n" +
 " <FilterItem dsName=\"smachName\" dsAllowFilter=\"1\" dsRequiredSort=\"1\"/>\n" +
 " <FilterItem dsName=\"scanDate\" dsAllowFilter=\"1\" dsRequiredSort=\"1\" dsRequiredSortType=\"DESC\"/>\n" +
 " <FilterItem dsName=\"scanID\" dsAllowFilter=\"1\" />\n" +
 " </FilterItems></ReportMetadata>");

            return xmlHtml.ToString();
        }

		#endregion

		#region Event Handlers

		private void Detail_Format(object sender, EventArgs eArgs)
		{
			if (Fields["smachDomainName"].Value == null)
			{
				if (Fields["smachName"].Value != null)
				{
					txtMachineName.Text = string.Format( CultureInfo.CurrentCulture, "{0}\\{1}", Resources.UnknownDomain, Fields["smachName"].Value);
				}
			}
			else
			{
				txtMachineName.Text = (Fields["smachName"] != null) ? string.Format(CultureInfo.CurrentCulture,"{0}\\{1}", Fields["smachDomainName"].Value, Fields["smachName"].Value) : Fields["smachDomainName"].Value.ToString();
			}

			if (Fields["scandate"].Value != null)
			{
			    txtScanDate.Text = ((Fields["ScanDate"].Value)).ToDateTimeNoSecondsString();
			}
		}
		#endregion

        private readonly string _reportName;
        private DataSet _reportDataSource = null;
        private MELRERO.ReportEngine.ReportOptions _reportOptions = null;

        private ReportTemplate _reportTemplate = null;
	}
}
