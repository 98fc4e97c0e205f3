using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Licensing.Protect;
using MELRERO.ReportEngine;
using MELRERO.Protect.Reports.Properties;
using MELRERO.Telemetry.Protect;
using System.Text;
using System.Threading;
using System.Drawing;
using MELRERO.Protect.Reports;
using DDCssLib;
using GrapeCity.ActiveReports.Document;

namespace MELRERO.Protect.Reports
{
    using Licensing = MELRERO.Licensing.Protect.Licensing;
	public sealed class RptDeploymentSeats : SectionReport, IReport
	{
		private Detail Detail;
		private GroupFooter ftrSeatType;
		private GroupFooter GroupFooter2;
		private GroupHeader grpSeatType;
		private GroupHeader hdrReport;
		private Picture imgType;
		private TextBox txtGroupHeader;
		private TextBox txtPatchAvailHeader;
		private TextBox txtPatchTotalHeader;
		private TextBox txtPatchUsedHeader;
		private Line Line1;
		private PageFooter PageFooter;
		private PageHeader PageHeader;
		private ReportFooter ReportFooter;
		private ReportHeader ReportHeader;
		private TextBox txtMachine;
		private TextBox txtPatchAvail;
		private TextBox txtPatchTotal;
		private TextBox txtPatchUsed;

		private readonly string _reportName;
		private DataSet _reportDataSource;
		private ReportOptions _reportOptions;
		private ReportTemplate _reportTemplate;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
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
			base.Dispose(disposing);
		}

		[GeneratedCode("ActiveReports", "7.0")]
		public void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(RptDeploymentSeats));
			this.txtMachine = new TextBox();
			this.imgType = new Picture();
			this.txtPatchTotal = new TextBox();
			this.txtPatchTotalHeader = new TextBox();
			this.txtPatchUsed = new TextBox();
			this.txtPatchUsedHeader = new TextBox();
			this.txtPatchAvail = new TextBox();
			this.txtPatchAvailHeader = new TextBox();
			this.txtGroupHeader = new TextBox();
			this.Line1 = new Line();
			this.Detail = new Detail();
			this.ReportHeader = new ReportHeader();
			this.ReportFooter = new ReportFooter();
			this.PageHeader = new PageHeader();
			this.PageFooter = new PageFooter();
			this.hdrReport = new GroupHeader();
			this.GroupFooter2 = new GroupFooter();
			this.grpSeatType = new GroupHeader();
			this.ftrSeatType = new GroupFooter();
			((ISupportInitialize)(this.txtMachine)).BeginInit();
			((ISupportInitialize)(this.imgType)).BeginInit();
			((ISupportInitialize)(this.txtPatchTotal)).BeginInit();
			((ISupportInitialize)(this.txtPatchTotalHeader)).BeginInit();
			((ISupportInitialize)(this.txtPatchUsed)).BeginInit();
			((ISupportInitialize)(this.txtPatchUsedHeader)).BeginInit();
			((ISupportInitialize)(this.txtPatchAvail)).BeginInit();
			((ISupportInitialize)(this.txtPatchAvailHeader)).BeginInit();
			((ISupportInitialize)(this.txtGroupHeader)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			// 
			// txtMachine
			// 
			this.txtMachine.DataField = "name";
			resources.ApplyResources(this.txtMachine, "txtMachine");
			this.txtMachine.MultiLine = false;
			this.txtMachine.Name = "txtMachine";
			// 
			// imgType
			// 
			resources.ApplyResources(this.imgType, "imgType");
			this.imgType.ImageBytes = null;
			this.imgType.LineColor = Color.Black;
			this.imgType.LineWeight = 1F;
			this.imgType.Name = "imgType";
			// 
			// txtPatchTotal
			// 
			this.txtPatchTotal.MultiLine = false;
			resources.ApplyResources(this.txtPatchTotal, "txtPatchTotal");
			this.txtPatchTotal.Name = "txtPatchTotal";
			// 
			// txtPatchTotalHeader
			// 
			resources.ApplyResources(this.txtPatchTotalHeader, "txtPatchTotalHeader");
			this.txtPatchTotalHeader.Name = "txtPatchTotalHeader";
			// 
			// txtPatchUsed
			// 
			this.txtPatchUsed.MultiLine = false;
			resources.ApplyResources(this.txtPatchUsed, "txtPatchUsed");
			this.txtPatchUsed.Name = "txtPatchUsed";
			// 
			// txtPatchUsedHeader
			// 
			resources.ApplyResources(this.txtPatchUsedHeader, "txtPatchUsedHeader");
			this.txtPatchUsedHeader.Name = "txtPatchUsedHeader";
			// 
			// txtPatchAvail
			// 
			this.txtPatchAvail.MultiLine = false;
			resources.ApplyResources(this.txtPatchAvail, "txtPatchAvail");
			this.txtPatchAvail.Name = "txtPatchAvail";
			// 
			// txtPatchAvailHeader
			// 
			resources.ApplyResources(this.txtPatchAvailHeader, "txtPatchAvailHeader");
			this.txtPatchAvailHeader.Name = "txtPatchAvailHeader";
			// 
			// txtGroupHeader
			// 
			resources.ApplyResources(this.txtGroupHeader, "txtGroupHeader");
			this.txtGroupHeader.Name = "txtGroupHeader";
			// 
			// Line1
			// 
			resources.ApplyResources(this.Line1, "Line1");
			this.Line1.LineWeight = 2f;
			this.Line1.Name = "Line1";
			this.Line1.X1 = 0F;
			this.Line1.X2 = 7.5F;
			this.Line1.Y1 = 0.2916665F;
			this.Line1.Y2 = 0.2916665F;
			// 
			// Detail
			// 
			this.Detail.ColumnCount = 3;
			this.Detail.ColumnDirection = ColumnDirection.AcrossDown;
			this.Detail.Controls.AddRange(new ARControl[] {
            this.txtMachine,
            this.imgType});
			this.Detail.Height = 0.2291667F;
			this.Detail.Name = "Detail";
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
			// hdrReport
			// 
			this.hdrReport.ColumnLayout = false;
			this.hdrReport.Controls.AddRange(new ARControl[] {
            this.txtPatchTotal,
            this.txtPatchTotalHeader,
            this.txtPatchUsed,
            this.txtPatchUsedHeader,
            this.txtPatchAvail,
            this.txtPatchAvailHeader});
			this.hdrReport.Height = 1.052083F;
			this.hdrReport.Name = "hdrReport";
			this.hdrReport.Format += hdrReport_Format;
			// 
			// GroupFooter2
			// 
			this.GroupFooter2.Name = "GroupFooter2";
			// 
			// grpSeatType
			// 
			this.grpSeatType.ColumnLayout = false;
			this.grpSeatType.Controls.AddRange(new ARControl[] {
            this.txtGroupHeader,
            this.Line1});
			this.grpSeatType.DataField = "type";
			this.grpSeatType.Height = 0.3958333F;
			this.grpSeatType.KeepTogether = true;
			this.grpSeatType.Name = "grpSeatType";
			this.grpSeatType.Format += grpSeatType_Format;
			// 
			// ftrSeatType
			// 
			this.ftrSeatType.Height = 0.34375F;
			this.ftrSeatType.Name = "ftrSeatType";
			// 
			// RptDeploymentSeats
			// 
			this.MasterReport = false;
			OleDBDataSource ds = new OleDBDataSource();
			ds.ConnectionString = "";
			ds.SQL = "";
			this.DataSource = ds;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.5F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.hdrReport);
			this.Sections.Add(this.grpSeatType);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.ftrSeatType);
			this.Sections.Add(GroupFooter2);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
			this.StyleSheet.Add(new StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
			this.StyleSheet.Add(new StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
			((ISupportInitialize)(this.txtMachine)).EndInit();
			((ISupportInitialize)(this.imgType)).EndInit();
			((ISupportInitialize)(this.txtPatchTotal)).EndInit();
			((ISupportInitialize)(this.txtPatchTotalHeader)).EndInit();
			((ISupportInitialize)(this.txtPatchUsed)).EndInit();
			((ISupportInitialize)(this.txtPatchUsedHeader)).EndInit();
			((ISupportInitialize)(this.txtPatchAvail)).EndInit();
			((ISupportInitialize)(this.txtPatchAvailHeader)).EndInit();
			((ISupportInitialize)(this.txtGroupHeader)).EndInit();
			((ISupportInitialize)(this)).EndInit();
		}

		public RptDeploymentSeats()
		{
			InitializeComponent();
			_reportName = GetType().Name;
			this.Document.SetCacheSettings();
		}

		public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
		{
			using (SqlConnection conn = new SqlConnection(dbConnectionString))
			{
				Connection.Open(conn);
				return GetDataSet(reportOptions, conn);
			}
		}

		public DataSet GetDataSet(ReportOptions reportOptions,
										 SqlConnection dbConnection)
		{
			_reportOptions = reportOptions;
			return GetDataSet(dbConnection);
		}

		public DataSet GetDataSet(SqlConnection dbConnection)
		{
			string toTypeName(object value)
			{
				if ((int)(value ?? -1) != HF_DEPLOY_MAXIMUM_SEATS)
				{
					return string.Empty;
				}

				return Resources.PatchLicensedMachines;
			}

			StringBuilder sb = new StringBuilder(210);

			if (_reportOptions != null)
			{
				_reportTemplate = new ReportTemplate(this, _reportOptions);
				_reportTemplate.SetHandleNoDataEvent(false);
			}

			sb.Append(ReportSource());

			DataSet ds = new DataSet { Locale = CultureInfo.InvariantCulture };

			using (SqlCommand cmd = new SqlCommand(sb.ToString(), dbConnection))
			{
				cmd.CommandTimeout = 0;
				using (SqlDataAdapter da = new SqlDataAdapter(cmd))
				{
					da.Fill(ds, _reportName);
				}
			}

			var table = ds.Tables[0];
			var columnLicense = table.Columns.Add("license", typeof(string));
			var columnType = table.Columns.Add("type", typeof(string));
			var license = Licensing.Identifier.ToString();

			foreach (DataRow row in table.Rows)
			{
				row[columnLicense] = license;
				row[columnType] = toTypeName(row["capability"]);
			}

			table.Columns.Remove("capability");
			return ds;
		}

		public DataSet ReportDataSource
		{
			get
			{
				return _reportDataSource;
			}
		}

		public SectionDocument ReportDocument
		{
			get
			{
				return this.Document;
			}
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

			DataSource = _reportDataSource;
			DataMember = _reportName;

			try
			{
				Run();
			}
			catch (ApplicationException ex)
			{
				Trace.Out().Error(ex);
			}
		}

		public string SelectAvailableCriteriaFields()
		{
			return string.Empty;
		}

		private void grpSeatType_Format(object sender, EventArgs eArgs)
		{
			string seatType = Fields["type"].Value?.ToString();

			if (!string.IsNullOrEmpty(seatType))
			{
				this.txtGroupHeader.Visible = true;
				this.txtGroupHeader.Text = seatType;
			}
			else
			{
				this.txtGroupHeader.Visible = false;
			}
		}

		private void hdrReport_Format(object sender, EventArgs e)
		{
			int maxSeats = Licensing.DeploymentMaximumSeats;
			int usedSeats = DeploymentSeats.GetRemediationSeatUseAsync(CancellationToken.None).Result;

			txtPatchTotal.Text = maxSeats.ToString(NumberFormatInfo.CurrentInfo);
			txtPatchUsed.Text = usedSeats.ToString(NumberFormatInfo.CurrentInfo);

			int availableSeats = maxSeats > usedSeats ? maxSeats - usedSeats : 0;
			txtPatchAvail.Text = availableSeats.ToString(CultureInfo.InvariantCulture);
		}

		private const int HF_DEPLOY_MAXIMUM_SEATS = 16973829;

		private static string ReportSource()
		{
			var targetAge = DateTime.UtcNow - Licensing.TargetMaxSeatAge;
			string date = "{ts '" + targetAge.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo) + "' }";

			return String.Format(CultureInfo.InvariantCulture,
				"SELECT ds.[id], ds.[name], ds.[type] AS capability, ds.[date] FROM [dbo].[DeploymentSeat] AS ds " +
				"WHERE [type] = {0} AND [licenseThumbprint] = {1} AND [date] > {2} " +
				"ORDER BY [type]",
				HF_DEPLOY_MAXIMUM_SEATS, ToSqlBinaryString(DeploymentSeats.GetLicenseThumbprint()), date);
		}

		private static string ToSqlBinaryString(byte[] binary)
		{
			return "0x" + binary.ToHexString();
		}
	}
}
