using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;

using DbAccess = MELRERO.Data.DbAccessLayer;
using Patches = MELRERO.Data.Protect.Patches;

using MELRERO.ReportEngine;
using MELRERO.Protect.Reports.Properties;

namespace MELRERO.Protect.Reports
{
	public sealed class RptCondensedPatches : GrapeCity.ActiveReports.SectionReport, MELRERO.ReportEngine.IReport
	{
		private readonly string _reportName;
		private DataSet _reportDataSource;
		private ReportOptions _reportOptions;
		private ReportTemplate _reportTemplate;

		private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrMachine;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrMachine;
		private GrapeCity.ActiveReports.SectionReportModel.Picture imgType;
		private GrapeCity.ActiveReports.SectionReportModel.Line linProducts;
		private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
		private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinID;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineName;

		public RptCondensedPatches() : base()
		{
			InitializeComponent();
			_reportName = GetType().Name;
			this.Document.SetCacheSettings();
		}

		private static readonly Font _noLinkFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, (System.Byte)(0));
		private static readonly Font _urlFont = new Font("Arial", 9, FontStyle.Underline, GraphicsUnit.Point, (System.Byte)(0));

		public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
		{
			// Open Database connection
			using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
			{
				// Get Database access object from BO interface
				DbAccess.Connection.Open(dbConnection);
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
				throw new InvalidOperationException(Properties.Resources.ReportOptionsMustBeSet);
			}

			_reportTemplate = new ReportTemplate(this, _reportOptions);

			// Build filter clause
			string wherePiece = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);

			string queryResource = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Queries.CondensedPatchListingAggregate.sql" : "Queries.CondensedPatchListing.sql");

			string sqlQuery = string.Format(CultureInfo.InvariantCulture, queryResource,
				string.IsNullOrEmpty(wherePiece) ? string.Empty : string.Format(CultureInfo.InvariantCulture, " AND {0}", wherePiece));

            DataSet reportData = new DataSet();
			reportData.Locale = CultureInfo.InvariantCulture;

			// Populate DataSet
			using (SqlCommand dbCommand = new SqlCommand(sqlQuery, dbConnection))
			{
                dbCommand.CommandTimeout = 0;
				using (SqlDataAdapter dbSqlAdapter = new SqlDataAdapter(dbCommand))
				{
					dbSqlAdapter.Fill(reportData, _reportName);
				}
			}

			AddExportToTextColumns(reportData);

			return reportData;
		}

		public DataSet ReportDataSource
		{
			get { return _reportDataSource; }
		}

		public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
		{
			get { return Document; }
		}

		public void RunReport(ReportOptions reportOptions, String dbConnectionString, object state, CancellationToken cancellationToken)
		{
			// Cooperative cancellation 1
			if (cancellationToken.IsCancellationRequested) { return; }

			_reportDataSource = GetDataSet(reportOptions, dbConnectionString);

			// Cooperative cancellation 2
			if (cancellationToken.IsCancellationRequested) { return; }

			// Set DataSource and run report
			this.DataSource = _reportDataSource;
			this.DataMember = _reportName;
			try
			{
				this.Run();
			}
			catch (ApplicationException ex)
			{
				Trace.Out().Error(ex);
			}
		}

		public string SelectAvailableCriteriaFields()
		{
			return string.Format(CultureInfo.InvariantCulture, @"<ReportMetadata><FilterItems>
 <FilterItem dsName=""scanID"" dsAllowFilter=""1"" />
 <FilterItem dsName=""scanUser""  dsAllowFilter=""1"" />
 <FilterItem dsName=""scanDate""  dsAllowFilter=""1"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
 <FilterItem dsName=""smachName"" dsAllowFilter=""1"" dsRequiredSort=""1"" dsRequiredSortType=""ASC""/>
 <FilterItem dsName=""patchLevel""  dsAllowFilter=""0"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
 <FilterItem dsName=""itemType"" dsAllowFilter=""1"" dsRequiredSort=""1"" dsRequiredSortType=""DESC""/>
 {0} {1} {2} 
</FilterItems></ReportMetadata>", ReportExtensions.GetPatchFiltering(true), ReportExtensions.GetMachineFiltering(false), ReportExtensions.ProductFiltering);
		}

		static void AddExportToTextColumns(DataSet reportData)
		{
			var dataTable = reportData.Tables[0];

			// Add new columns for Text of existing columns used in Grouping and displays
			// We need those columns to add them to Excel exports
			DataColumn statusTextColumn = dataTable.Columns.Add("Install State Text", typeof(string));
			DataColumn isServicePackColumn = dataTable.Columns.Add("Is Service Pack Text", typeof(string));

			// Iterate through rows with data
			foreach (DataRow row in reportData.Tables[0].Rows)
			{
				// Set Status Text
				bool servicePack = ReportExtensions.GetFieldBoolean(row["Is Service Pack"]);
				row["Install State Text"] = ReportExtensions.GetPatchStatusText(row["Install State"].ToEnum(Patches.ItemType.None), servicePack ? Patches.PatchLevel.ServicePack : Patches.PatchLevel.Normal);

				// Set Yes/No text
				row["Is Service Pack Text"] = servicePack ? Properties.Resources.Yes : Properties.Resources.No;
			}

			// Remove originating columns so that we don't export both
			dataTable.Columns.Remove("Is Service Pack");
			dataTable.Columns.Remove("Install State");

			// This needs to be called, so that Active Reports can detect added columns
			dataTable.AcceptChanges();

			// Rename original columns to maintain compatibility with old reports and Crystal Versions
			statusTextColumn.ColumnName = "Install State";
			isServicePackColumn.ColumnName = "Is Service Pack";

			// This needs to be called, so that Active Reports can detect added columns
			dataTable.AcceptChanges();
		}

		private void Detail_Format(object sender, EventArgs eArgs)
		{
			// Skip processing if no data
			if (_reportTemplate.NoData)
			{
				return;
			}

			// Set Link Image
			imgType.Image = ReportExtensions.GetPatchStatusImage((string)Fields["Install State"].Value, (string)Fields["Is Service Pack"].Value);

			// Bulletin and KB numbers
			txtBulletinID.Text = string.Format(CultureInfo.CurrentCulture, "{0} / {1}",
				Fields["Bulletin"].Value, Fields["KB"].Value);

			string url = ReportExtensions.GetFieldString(Fields["Bulletin URL"]);

			if (!string.IsNullOrEmpty(url))
			{
				txtBulletinID.HyperLink = url;
				txtBulletinID.Font = _urlFont;
				txtBulletinID.ForeColor = Color.Blue;
			}
			else
			{
				txtBulletinID.HyperLink = string.Empty;
				txtBulletinID.Font = _noLinkFont;
				txtBulletinID.ForeColor = Color.Black;
			}
		}

		private void hdrMachine_AfterPrint(object sender, EventArgs eArgs)
		{
			this.hdrMachine.AddBookmark(txtMachineName.Text);
		}

		private void hdrMachine_Format(object sender, EventArgs eArgs)
		{
			// Skip processing if no data
			if (_reportTemplate.NoData)
			{
				return;
			}

			// Domain
			string domain = ReportExtensions.GetFieldString(Fields["Domain"], Properties.Resources.UnknownDomain);

			// Set Scan Name
			string friendlyScanName = Fields["Friendly Scan Name"].Value.ToString();
			string scanName = !string.IsNullOrEmpty(friendlyScanName) ? friendlyScanName : ReportExtensions.ToDateTimeNoSecondsString(Fields["Scanned On"].Value);

			txtMachineName.Text = string.Format(CultureInfo.CurrentCulture, "{0} - {1}:  {2}\\{3}", scanName, Fields["User"].Value, domain, Fields["Machine Name"].Value);
		}

		[System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptCondensedPatches));
			this.txtBulletinID = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.imgType = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.linProducts = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.hdrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.ftrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtBulletinID
			// 
			resources.ApplyResources(this.txtBulletinID, "txtBulletinID");
			this.txtBulletinID.MultiLine = false;
			this.txtBulletinID.Name = "txtBulletinID";
			// 
			// imgType
			// 
			resources.ApplyResources(this.imgType, "imgType");
			this.imgType.ImageBytes = null;
			this.imgType.LineColor = System.Drawing.Color.Black;
			this.imgType.LineWeight = 1F;
			this.imgType.Name = "imgType";
			// 
			// txtMachineName
			// 
			resources.ApplyResources(this.txtMachineName, "txtMachineName");
			this.txtMachineName.Name = "txtMachineName";
			// 
			// linProducts
			// 
			resources.ApplyResources(this.linProducts, "linProducts");
			this.linProducts.LineWeight = 3F;
			this.linProducts.Name = "linProducts";
			this.linProducts.X1 = 0.115F;
			this.linProducts.X2 = 7.5F;
			this.linProducts.Y1 = 0.2708333F;
			this.linProducts.Y2 = 0.271F;
			// 
			// Detail
			// 
			this.Detail.ColumnCount = 3;
			this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.AcrossDown;
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.txtBulletinID,
				this.imgType});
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
			// hdrMachine
			// 
			this.hdrMachine.ColumnLayout = false;
			this.hdrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.txtMachineName,
				this.linProducts});
			this.hdrMachine.DataField = "Grouping";
			this.hdrMachine.Height = 0.2909722F;
			this.hdrMachine.Name = "hdrMachine";
			this.hdrMachine.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
			this.hdrMachine.Format += new System.EventHandler(this.hdrMachine_Format);
			this.hdrMachine.AfterPrint += new System.EventHandler(this.hdrMachine_AfterPrint);
			// 
			// ftrMachine
			// 
			this.ftrMachine.Height = 0F;
			this.ftrMachine.KeepTogether = true;
			this.ftrMachine.Name = "ftrMachine";
			// 
			// RptCondensedPatches
			// 
			this.MasterReport = false;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.489583F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.hdrMachine);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.ftrMachine);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
