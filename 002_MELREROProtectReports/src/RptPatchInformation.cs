// ReSharper disable InconsistentNaming
namespace MELRERO.Protect.Reports
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Drawing;
	using System.Globalization;
	using System.Text;
	using System.Threading;
	using MELRERO.Data;
	using MELRERO.Data.DbAccessLayer;
	using MELRERO.ReportEngine;

	/// <summary>
	///		Summary description for RptPatchInformation.
	/// </summary>
	public sealed class RptPatchInformation : GrapeCity.ActiveReports.SectionReport, IReport
	{
		private readonly string _reportName;
		private DataSet _reportDataSource;
		private ReportOptions _reportOptions;
		private ReportTemplate _reportTemplate;
		private float _titleLeft;
		private float _summaryHeaderTop;
		private float _summaryTop;
		private float _summaryHeaderHeight;
		private float _summaryHeight;
		private float _annotationHeaderTop;
		private float _annotationTop;
		private float _annotationHeaderHeight;
		private float _annotationHeight;

		[GeneratedCode("ActiveReports", "7.0")]
		public void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(RptPatchInformation));
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.hdrColumns = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.txtPatchNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.linMachines = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtPatchBulletinIDHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtTitleHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtAnnotationHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtAnnotation = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtSummaryHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtSummary = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.ftrColumns = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.patchBulletinTitleHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.txtServicePackHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtBulletinID = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchQNumbers = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.groupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.lneSeparator = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtStatus1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchNameHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchBulletinIDHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTitleHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAnnotationHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAnnotation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSummaryHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServicePackHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchQNumbers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatus1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtAnnotationHeader
			// 
			resources.ApplyResources(this.txtAnnotationHeader, "txtAnnotationHeader");
			this.txtAnnotationHeader.Name = "txtAnnotationHeader";
			// 
			// txtAnnotation
			// 
			this.txtAnnotation.CanShrink = true;
			this.txtAnnotation.DataField = "annotation";
			resources.ApplyResources(this.txtAnnotation, "txtAnnotation");
			this.txtAnnotation.Name = "txtAnnotation";
			// 
			// txtSummaryHeader
			// 
			resources.ApplyResources(this.txtSummaryHeader, "txtSummaryHeader");
			this.txtSummaryHeader.Name = "txtSummaryHeader";
			// 
			// txtSummary
			// 
			this.txtSummary.DataField = "patchDescription";
			resources.ApplyResources(this.txtSummary, "txtSummary");
			this.txtSummary.Name = "txtSummary";
			// 
			// lneSeparator
			// 
			resources.ApplyResources(this.lneSeparator, "lneSeparator");
			this.lneSeparator.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.lneSeparator.LineWeight = 1F;
			this.lneSeparator.Name = "lneSeparator";
			this.lneSeparator.X1 = 0.031F;
			this.lneSeparator.X2 = 7.531F;
			this.lneSeparator.Y1 = 0.033F;
			this.lneSeparator.Y2 = 0.033F;
			// 
			// txtPatchQNumbers
			// 
			this.txtPatchQNumbers.DataField = "patchQNumbers";
			resources.ApplyResources(this.txtPatchQNumbers, "txtPatchQNumbers");
			this.txtPatchQNumbers.MultiLine = false;
			this.txtPatchQNumbers.Name = "txtPatchQNumbers";
			// 
			// txtBulletinID
			// 
			this.txtBulletinID.DataField = "patchBulletinID";
			resources.ApplyResources(this.txtBulletinID, "txtBulletinID");
			this.txtBulletinID.MultiLine = false;
			this.txtBulletinID.Name = "txtBulletinID";
			// 
			// txtTitle
			// 
			this.txtTitle.DataField = "patchBulletinTitle";
			resources.ApplyResources(this.txtTitle, "txtTitle");
			this.txtTitle.Name = "txtTitle";
			// 
			// txtServicePackHeader
			// 
			resources.ApplyResources(this.txtServicePackHeader, "txtServicePackHeader");
			this.txtServicePackHeader.Name = "txtServicePackHeader";
			this.txtServicePackHeader.Visible = false;
			// 
			// txtStatus1
			// 
			resources.ApplyResources(this.txtStatus1, "txtStatus1");
			this.txtStatus1.Name = "txtStatus1";
			this.txtStatus1.Visible = false;
			// 
			// txtPatchNameHeader
			// 
			resources.ApplyResources(this.txtPatchNameHeader, "txtPatchNameHeader");
			this.txtPatchNameHeader.Name = "txtPatchNameHeader";
			// 
			// linMachines
			// 
			this.linMachines.AnchorBottom = true;
			resources.ApplyResources(this.linMachines, "linMachines");
			this.linMachines.LineWeight = 4F;
			this.linMachines.Name = "linMachines";
			this.linMachines.X1 = 0.062F;
			this.linMachines.X2 = 7.499499F;
			this.linMachines.Y1 = 0.3050003F;
			this.linMachines.Y2 = 0.3050003F;
			// 
			// txtPatchBulletinIDHeader
			// 
			resources.ApplyResources(this.txtPatchBulletinIDHeader, "txtPatchBulletinIDHeader");
			this.txtPatchBulletinIDHeader.Name = "txtPatchBulletinIDHeader";
			// 
			// txtTitleHeader
			// 
			resources.ApplyResources(this.txtTitleHeader, "txtTitleHeader");
			this.txtTitleHeader.Name = "txtTitleHeader";
			// 
			// Detail
			// 
			this.Detail.CanShrink = true;
			this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.AcrossDown;
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
			this.txtAnnotationHeader,
			this.txtAnnotation,
			this.txtSummaryHeader,
			this.txtSummary});
			this.Detail.Height = 0.555F;
			this.Detail.KeepTogether = true;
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
			this.PageHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
			this.txtStatus1});
			this.PageHeader.Height = 0F;
			this.PageHeader.Name = "PageHeader";
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 0F;
			this.PageFooter.Name = "PageFooter";
			// 
			// hdrColumns
			// 
			this.hdrColumns.ColumnLayout = false;
			this.hdrColumns.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
			this.txtPatchNameHeader,
			this.linMachines,
			this.txtPatchBulletinIDHeader,
			this.txtTitleHeader});
			this.hdrColumns.Height = 0.3744448F;
			this.hdrColumns.KeepTogether = true;
			this.hdrColumns.Name = "hdrColumns";
			// 
			// ftrColumns
			// 
			this.ftrColumns.Height = 0.125F;
			this.ftrColumns.KeepTogether = true;
			this.ftrColumns.Name = "ftrColumns";
			// 
			// patchBulletinTitleHeader
			// 
			this.patchBulletinTitleHeader.CanShrink = true;
			this.patchBulletinTitleHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
			this.txtServicePackHeader,
			this.txtBulletinID,
			this.txtPatchQNumbers,
			this.txtTitle});
			this.patchBulletinTitleHeader.DataField = "patchID";
			this.patchBulletinTitleHeader.GroupKeepTogether = GrapeCity.ActiveReports.SectionReportModel.GroupKeepTogether.FirstDetail;
			this.patchBulletinTitleHeader.Name = "patchBulletinTitleHeader";
			this.patchBulletinTitleHeader.Format += new System.EventHandler(this.PatchBulletinTitleHeaderFormat);
			// 
			// groupFooter1
			// 
			this.groupFooter1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
			this.lneSeparator});
			this.groupFooter1.Height = 0.0625F;
			this.groupFooter1.Name = "groupFooter1";
			// 
			// RptPatchInformation
			// 
			this.MasterReport = false;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.562834F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.hdrColumns);
			this.Sections.Add(this.patchBulletinTitleHeader);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.groupFooter1);
			this.Sections.Add(this.ftrColumns);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.txtPatchNameHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchBulletinIDHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTitleHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAnnotationHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAnnotation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSummaryHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServicePackHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchQNumbers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatus1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		public RptPatchInformation()
		{
			// Required for Designer support
			InitializeComponent();
			_titleLeft = this.txtTitle.Left;
			_summaryHeaderTop = txtSummaryHeader.Top;
			_summaryTop = txtSummary.Top;
			_summaryHeaderHeight = txtSummaryHeader.Height;
			_summaryHeight = txtSummary.Height;
			_annotationHeaderTop = txtAnnotationHeader.Top;
			_annotationTop = txtAnnotation.Top;
			_annotationHeaderHeight = txtAnnotationHeader.Height;
			_annotationHeight = txtAnnotation.Height;
			// Get report name
			_reportName = this.GetType().Name;
			this.Document.SetCacheSettings();
		}

		public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
		{
			using (var dbConnection = new SqlConnection(dbConnectionString))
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
				throw new InvalidOperationException(Properties.Resources.ReportOptionsMustBeSet);
			}

			_reportTemplate = new ReportTemplate(this, _reportOptions);

			string whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(true);
			string annotationClause = BuildCriteriaClause(_reportOptions.CriteriaGroup.GetCriteriaList("pspplAnnotation"));
			string query = string.Format(
				CultureInfo.InvariantCulture,
				QueryResourceManager.GetQueryResource("Queries.PatchRatingInformation.sql"),
				annotationClause,
				whereClause);

			var dataSet = new DataSet();
			dataSet.Locale = CultureInfo.InvariantCulture;

			using (var command = new SqlCommand(query, dbConnection))
			{
				command.CommandTimeout = 0;
				using (var adapter = new SqlDataAdapter(command))
				{
					adapter.Fill(dataSet, _reportName);
				}
			}

			return dataSet;
		}

		public DataSet ReportDataSource
		{
			get { return _reportDataSource; }
		}

		public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
		{
			get { return this.Document; }
		}

		public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
		{
			if (cancellationToken.IsCancellationRequested) return;

			_reportDataSource = GetDataSet(reportOptions, dbConnectionString);

			if (cancellationToken.IsCancellationRequested) return;

			this.DataSource = _reportDataSource;
			this.DataMember = _reportName;

			try
			{
				this.Run();
			}
			catch (ApplicationException ex)
			{
				Trace.Out().Warning("Error while running report: {0}", ex);
			}
		}

		public string SelectAvailableCriteriaFields()
		{
			return "<ReportMetadata><FilterItems>\n <FilterItem dsName=\"patchLevel\" dsAllowFilter=\"0\" dsRequiredSort=\"1\" dsRequiredSortType=\"DESC\"/>\n <FilterItem dsName=\"pspplMSSeverity\" dsAllowFilter=\"1\" dsRequiredSort=\"1\"/>\n <FilterItem dsName=\"prodID\"  dsAllowFilter=\"1\" />\n <FilterItem dsName=\"spID\"  dsAllowFilter=\"1\" />\n <FilterItem dsName=\"patchQNumbers\" dsAllowFilter=\"0\" dsRequiredSort=\"1\"/>\n <FilterItem dsName=\"patchBulletinID\"  dsAllowFilter=\"0\" dsRequiredSort=\"1\"/>\n <FilterItem dsName=\"pspplAnnotation\"  dsAllowFilter=\"1\" dsRequiredSort=\"0\"/>\n </FilterItems></ReportMetadata>";
		}

		private static string BuildCriteriaClause(IReadOnlyList<Criteria> clauses)
		{
			var builder = new StringBuilder();
			for (int i = 0; i < clauses.Count; i++)
			{
				if (i == 0)
				{
					builder.AppendLine("WHERE");
				}

				Criteria criteria = clauses[i];
				builder.AppendFormat(
					CultureInfo.InvariantCulture,
					"{0} {1}\n",
					i != 0 ? criteria.LogicalOperator : string.Empty,
					criteria.GetExpression());
			}

			return builder.ToString();
		}

		private void DetailFormat(object sender, EventArgs eArgs)
		{
			if (_reportTemplate.NoData) return;

			txtSummaryHeader.Top = _summaryHeaderTop;
			txtSummary.Top = _summaryTop;
			txtSummaryHeader.Height = _summaryHeaderHeight;
			txtSummary.Height = _summaryHeight;
			txtAnnotationHeader.Top = _annotationHeaderTop;
			txtAnnotation.Top = _annotationTop;
			txtAnnotationHeader.Height = _annotationHeaderHeight;
			txtAnnotation.Height = _annotationHeight;

			bool hasSummary = !this.IsServicePack();

			txtSummaryHeader.Visible = hasSummary;
			txtSummary.Visible = hasSummary;

			if (!hasSummary)
			{
				txtSummaryHeader.Height = 0f;
				txtSummary.Height = 0f;

				txtAnnotationHeader.Top = txtSummaryHeader.Top;
				txtAnnotation.Top = txtSummary.Top;
			}

			bool hasAnnotation = !string.IsNullOrWhiteSpace(txtAnnotation.Text);

			txtAnnotationHeader.Visible = hasAnnotation;
			txtAnnotation.Visible = hasAnnotation;

			if (!hasAnnotation)
			{
				txtAnnotationHeader.Height = 0f;
				txtAnnotation.Height = 0f;
			}
		}

		private bool IsServicePack()
		{
			return this.Fields["patchLevel"].GetFieldValue() == 1;
		}

		private void PatchBulletinTitleHeaderFormat(object sender, EventArgs e)
		{
			if (_reportTemplate.NoData) return;

			if (this.IsServicePack())
			{
				this.txtBulletinID.Text = string.Empty;
				this.txtPatchQNumbers.Text = string.Empty;
				this.txtTitle.Left = this.txtPatchQNumbers.Left;
				this.txtServicePackHeader.Visible = true;
				return;
			}

			this.txtServicePackHeader.Visible = false;
			this.txtTitle.Left = _titleLeft;

			int qNumber;
			bool hasQNumber = TryParseQNumber(this.Fields["patchQNumbers"].GetFieldString(), out qNumber);
			string bulletinId = this.Fields["patchBulletinID"].GetFieldString();
			if (!string.IsNullOrEmpty(bulletinId) && bulletinId.StartsWith("ms", StringComparison.OrdinalIgnoreCase) && hasQNumber)
			{
				this.txtPatchQNumbers.Font = new Font(this.txtPatchQNumbers.Font, FontStyle.Underline);
				this.txtPatchQNumbers.ForeColor = Color.Blue;
				this.txtPatchQNumbers.HyperLink = "http://support.microsoft.com/kb/" + qNumber;
			}
			else
			{
				this.txtPatchQNumbers.HyperLink = string.Empty;
				this.txtPatchQNumbers.Font = new Font(this.txtPatchQNumbers.Font, FontStyle.Regular);
				this.txtPatchQNumbers.ForeColor = Color.Black;
			}

			string patchBulletinUrl = this.Fields["patchBulletinURL"].GetFieldString();
			if (!string.IsNullOrEmpty(patchBulletinUrl))
			{
				this.txtBulletinID.Font = new Font(this.txtBulletinID.Font, FontStyle.Underline);
				this.txtBulletinID.ForeColor = Color.Blue;
				this.txtBulletinID.HyperLink = patchBulletinUrl;
			}
			else
			{
				this.txtBulletinID.HyperLink = string.Empty;
				this.txtBulletinID.Font = new Font(this.txtBulletinID.Font, FontStyle.Regular);
				this.txtBulletinID.ForeColor = Color.Black;
			}
		}

		private static bool TryParseQNumber(string candidate, out int qNumber)
		{
			qNumber = 0;
			if (string.IsNullOrEmpty(candidate) || !candidate.StartsWith("Q", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}

			return int.TryParse(candidate.Substring(1), out qNumber);
		}

		private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrColumns;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrColumns;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtAnnotationHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchBulletinIDHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchNameHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtStatus1;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSummaryHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTitleHeader;
		private GrapeCity.ActiveReports.SectionReportModel.Line linMachines;
		private GrapeCity.ActiveReports.SectionReportModel.Line lneSeparator;
		private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
		private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtAnnotation;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinID;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchQNumbers;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSummary;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTitle;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader patchBulletinTitleHeader;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter1;
	}
}
