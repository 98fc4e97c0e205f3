using System;
using System.Data;
using System.Drawing;
using GrapeCity.ActiveReports;

using System.Diagnostics;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;
using MELRERO.BusinessObjects;
using System.Globalization;
using System.Data.SqlClient;

using MELRERO.Protect.Reports.Properties;

namespace MELRERO.Protect.Reports
{
	public sealed class RptMissingSP : GrapeCity.ActiveReports.SectionReport, IReport
	{
		private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader GroupHeader1;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProductTitle;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineTitle;
		private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
		private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
		private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineName;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProduct;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanName;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTitle;
		private DataSet _reportDataSource;
		private ReportOptions _reportOptions;
		private ReportTemplate _reportTemplate;

		#region Designer Generated Code

		[System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptMissingSP));
			this.txtProduct = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtProductTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachineTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtScanTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.GroupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtProduct)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProductTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtProduct
			// 
			this.txtProduct.CanGrow = false;
			this.txtProduct.DataField = "patchBulletinTitle";
			resources.ApplyResources(this.txtProduct, "txtProduct");
			this.txtProduct.Name = "txtProduct";
			// 
			// txtMachineName
			// 
			resources.ApplyResources(this.txtMachineName, "txtMachineName");
			this.txtMachineName.Name = "txtMachineName";
			// 
			// txtScanName
			// 
			resources.ApplyResources(this.txtScanName, "txtScanName");
			this.txtScanName.Name = "txtScanName";
			// 
			// txtProductTitle
			// 
			resources.ApplyResources(this.txtProductTitle, "txtProductTitle");
			this.txtProductTitle.Name = "txtProductTitle";
			// 
			// txtMachineTitle
			// 
			resources.ApplyResources(this.txtMachineTitle, "txtMachineTitle");
			this.txtMachineTitle.Name = "txtMachineTitle";
			// 
			// Line1
			// 
			resources.ApplyResources(this.Line1, "Line1");
			this.Line1.LineColor = Color.FromArgb(255, 128, 0);
			this.Line1.LineWeight = 3F;
			this.Line1.Name = "Line1";
			this.Line1.X1 = 0F;
			this.Line1.X2 = 7.5F;
			this.Line1.Y1 = 0.3333333F;
			this.Line1.Y2 = 0.3333333F;
			// 
			// txtScanTitle
			// 
			resources.ApplyResources(this.txtScanTitle, "txtScanTitle");
			this.txtScanTitle.Name = "txtScanTitle";
			// 
			// Detail
			// 
			this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.AcrossDown;
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.txtProduct,
				this.txtMachineName,
				this.txtScanName});
			this.Detail.Height = 0.2083334F;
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
			this.PageHeader.CanShrink = true;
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
			this.GroupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.txtProductTitle,
				this.txtMachineTitle,
				this.Line1,
				this.txtScanTitle});
			this.GroupHeader1.Height = 0.3645833F;
			this.GroupHeader1.Name = "GroupHeader1";
			this.GroupHeader1.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
			// 
			// GroupFooter1
			// 
			this.GroupFooter1.Height = 0.1145834F;
			this.GroupFooter1.Name = "GroupFooter1";
			// 
			// RptMissingSP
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
			((System.ComponentModel.ISupportInitialize)(this.txtProduct)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtProductTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		#endregion

		#region Public Methods

		public RptMissingSP()
		{
			InitializeComponent();
			this.Document.SetCacheSettings();
		}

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
			if (_reportOptions == null)
			{
				throw new InvalidOperationException(MELRERO.Protect.Reports.Properties.Resources.ReportOptionsMustBeSet);
			}
			_reportTemplate = new ReportTemplate(this, _reportOptions);
			
			string sqlForDS;

			sqlForDS = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Queries.MissingServicePackAggregate.sql" : "Queries.MissingServicePack.sql");
			string criteriaForReportSql = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
			sqlForDS = String.Format(CultureInfo.InvariantCulture, sqlForDS,
				String.Format(CultureInfo.InvariantCulture, "{0}{1}", !String.IsNullOrEmpty(criteriaForReportSql) ? "AND " : String.Empty, criteriaForReportSql));

			DataSet functionReturnValue = new DataSet();
			functionReturnValue.Locale = CultureInfo.InvariantCulture;
			using (SqlCommand aCommand = new SqlCommand(sqlForDS, dbConnection))
			{
				aCommand.CommandTimeout = 0;
				using (SqlDataAdapter dataAdapter = new SqlDataAdapter(aCommand))
				{
					dataAdapter.Fill(functionReturnValue, "RptMissingSP");
				}
			}
			return functionReturnValue;
		}

		public DataSet ReportDataSource
		{
			get { return _reportDataSource; }
		}
		
		public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
		{
			get { return this.Document;}
		}

		public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, System.Threading.CancellationToken cancellationToken)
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
			this.DataMember = "RptMissingSP";

			try
			{
				this.Run();
			}
			catch (System.ApplicationException exc)
			{
				Trace.Out().Warning("Error while running report: {0}", exc);
			}
		}

		public string SelectAvailableCriteriaFields()
		{
			return String.Format(CultureInfo.InvariantCulture, "<ReportMetadata><FilterItems>\n {0} <FilterItem dsName=\"scanID\" dsAllowFilter=\"1\" />\n <FilterItem dsName=\"scanUser\" dsAllowFilter=\"1\" />\n <FilterItem dsName=\"scanDate\" dsAllowFilter=\"1\" dsRequiredSort=\"1\" dsRequiredSortType=\"DESC\"/>\n <FilterItem dsName=\"prodID\" dsAllowFilter=\"1\" dsRequiredSort=\"1\" />\n <FilterItem dsName=\"smachDomainName\" dsAllowFilter=\"1\" />\n <FilterItem dsName=\"ipAddress\" dsAllowFilter=\"1\" />\n <FilterItem dsName=\"smachName\" dsAllowFilter=\"1\" dsRequiredSort=\"1\" />\n <FilterItem dsName=\"mmDescription\" dsAllowFilter=\"1\" />\n <FilterItem dsName=\"smachNotFoundReasonErrorNum\" dsAllowFilter=\"1\" />\n <FilterItem dsName=\"smachServerType\" dsAllowFilter=\"1\" />\n <FilterItem dsName=\"mmOSID\" dsAllowFilter=\"1\" />\n {1} </FilterItems></ReportMetadata>", ReportExtensions.ScanFiltering, ReportExtensions.ProductFiltering);
		}

		#endregion


		private void Detail_Format(object sender, EventArgs eArgs)
		{
			txtMachineName.Text = ReportExtensions.GetMachineTitleString(this.Fields);
			// Show the scan name, or the scan date if there is none.
			string scanName = (this.Fields["ScanName"].Value ?? System.DBNull.Value).ToString();
			if (String.IsNullOrEmpty(scanName))
			{
				scanName = ReportExtensions.ToDateTimeNoSecondsString(this.Fields["ScanDate"].Value);
			}
			txtScanName.Text = scanName;
		}
	}
}
