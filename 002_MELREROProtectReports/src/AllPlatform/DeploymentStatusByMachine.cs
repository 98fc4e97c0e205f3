namespace MELRERO.Protect.Reports.AllPlatform
{
	using GrapeCity.ActiveReports.Document;
	using GrapeCity.ActiveReports.Document.Section;
	using MELRERO.ReportEngine;
	using System;
	using System.Globalization;
	using System.Threading;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// Summary description for Deployment_Status_by_Machine.
	/// </summary>
	public sealed class DeploymentStatusByMachine : GrapeCity.ActiveReports.SectionReport, IReport
	{
		[System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
		private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrMachine;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrMachine;
		private GrapeCity.ActiveReports.SectionReportModel.Line Line3;
		private GrapeCity.ActiveReports.SectionReportModel.Line Line4;
		private GrapeCity.ActiveReports.SectionReportModel.Line Line5;
		private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
		private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
		private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
		private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDate;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDetail;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatch;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtStatus;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineName;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtStatusHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDateHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDetailHeader;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLastScanDate;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDateValue;

		private readonly string _reportName;
		private DataSet _reportDataSource = null;
		private ReportOptions _reportOptions = null;
		private ReportTemplate _reportTemplate = null;

		[System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeploymentStatusByMachine));
			this.txtPatch = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtStatus = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line5 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtDetail = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.Line4 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtStatusHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDateHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDetailHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtLastScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtScanDateValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.hdrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.ftrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtPatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatusHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDateHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDetailHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLastScanDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanDateValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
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
			// txtDate
			// 
			resources.ApplyResources(this.txtDate, "txtDate");
			this.txtDate.Name = "txtDate";
			// 
			// Line5
			// 
			this.Line5.AnchorBottom = true;
			resources.ApplyResources(this.Line5, "Line5");
			this.Line5.LineColor = System.Drawing.Color.FromArgb(192, 192, 192);
			this.Line5.LineWeight = 1F;
			this.Line5.Name = "Line5";
			this.Line5.X1 = 0F;
			this.Line5.X2 = 7.5F;
			this.Line5.Y1 = 0.1666667F;
			this.Line5.Y2 = 0.1666667F;
			// 
			// txtDetail
			// 
			resources.ApplyResources(this.txtDetail, "txtDetail");
			this.txtDetail.Name = "txtDetail";
			// 
			// Line3
			// 
			resources.ApplyResources(this.Line3, "Line3");
			this.Line3.LineColor = System.Drawing.Color.FromArgb(192, 192, 192);
			this.Line3.LineWeight = 3F;
			this.Line3.Name = "Line3";
			this.Line3.X1 = 0F;
			this.Line3.X2 = 7.5F;
			this.Line3.Y1 = 0.5416667F;
			this.Line3.Y2 = 0.5416667F;
			// 
			// Line4
			// 
			resources.ApplyResources(this.Line4, "Line4");
			this.Line4.LineColor = System.Drawing.Color.FromArgb(192, 192, 192);
			this.Line4.LineWeight = 3F;
			this.Line4.Name = "Line4";
			this.Line4.X1 = 0F;
			this.Line4.X2 = 7.5F;
			this.Line4.Y1 = 0.04166669F;
			this.Line4.Y2 = 0.04166669F;
			// 
			// txtMachineName
			// 
			resources.ApplyResources(this.txtMachineName, "txtMachineName");
			this.txtMachineName.Name = "txtMachineName";
			// 
			// txtStatusHeader
			// 
			resources.ApplyResources(this.txtStatusHeader, "txtStatusHeader");
			this.txtStatusHeader.Name = "txtStatusHeader";
			// 
			// txtDateHeader
			// 
			resources.ApplyResources(this.txtDateHeader, "txtDateHeader");
			this.txtDateHeader.Name = "txtDateHeader";
			// 
			// txtPatchHeader
			// 
			resources.ApplyResources(this.txtPatchHeader, "txtPatchHeader");
			this.txtPatchHeader.Name = "txtPatchHeader";
			// 
			// txtDetailHeader
			// 
			resources.ApplyResources(this.txtDetailHeader, "txtDetailHeader");
			this.txtDetailHeader.Name = "txtDetailHeader";
			// 
			// txtLastScanDate
			// 
			resources.ApplyResources(this.txtLastScanDate, "txtLastScanDate");
			this.txtLastScanDate.Name = "txtLastScanDate";
			// 
			// txtScanDateValue
			// 
			this.txtScanDateValue.DataField = "[ScanDate]";
			resources.ApplyResources(this.txtScanDateValue, "txtScanDateValue");
			this.txtScanDateValue.Name = "txtScanDateValue";
			// 
			// Detail
			// 
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.txtPatch,
				this.txtStatus,
				this.txtDate,
				this.Line5,
				this.txtDetail});
			this.Detail.Height = 0.2805556F;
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
			this.hdrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.Line3,
				this.txtMachineName,
				this.txtStatusHeader,
				this.txtDateHeader,
				this.txtPatchHeader,
				this.txtDetailHeader,
				this.txtLastScanDate,
				this.txtScanDateValue});
			this.hdrMachine.DataField = "smachName";
			this.hdrMachine.Height = 0.8860833F;
			this.hdrMachine.Name = "hdrMachine";
			this.hdrMachine.Format += new System.EventHandler(this.hdrMachine_Format);
			// 
			// ftrMachine
			// 
			this.ftrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.Line4});
			this.ftrMachine.Height = 0.07222223F;
			this.ftrMachine.Name = "ftrMachine";
			// 
			// DeploymentStatusByMachine
			// 
			this.MasterReport = false;
			this.PageSettings.Margins.Bottom = 0.5F;
			this.PageSettings.Margins.Left = 0.5F;
			this.PageSettings.Margins.Right = 0.5F;
			this.PageSettings.Margins.Top = 0.5F;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.5F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.hdrMachine);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.ftrMachine);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.txtPatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatusHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDateHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDetailHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLastScanDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanDateValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		///--------------------------------------------------------------------------------
		/// <summary>
		/// The DeploymentStatusByMachine constructor composes the ActiveReports section desinger components.
		/// </summary>
		///--------------------------------------------------------------------------------
		public DeploymentStatusByMachine()
		{
			InitializeComponent();
			_reportName = GetType().Name;

			Document.SetCacheSettings();
		}

		/// <summary>
		/// Methods for ActiveReports Viewer Control & Print Preview
		/// </summary>
		public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
		{
			using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
			{
				MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);
				return this.GetDataSet(reportOptions, dbConnection);
			}
		}

		public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
		{
			_reportOptions = reportOptions;
			return this.GetDataSet(dbConnection);
		}

		/// <summary>
		/// Query the Db.
		/// </summary>
		public DataSet GetDataSet(SqlConnection dbConnection)
		{
			String winWhereClause = String.Empty;
			String linuxWhereClause = String.Empty;

			if (_reportOptions != null)
			{
				_reportTemplate = new ReportTemplate(this, _reportOptions);
				string winWhere = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
				if (!string.IsNullOrEmpty(winWhere))
				{
					winWhereClause = string.Format(CultureInfo.InvariantCulture, "{0}{1}", "\nWHERE ", winWhere);
				}

				string linuxWhere = _reportOptions.LinuxCriteriaGroup.GetSqlWhereClause(false);
				if (!string.IsNullOrEmpty(linuxWhere))
				{
					linuxWhereClause = string.Format(CultureInfo.InvariantCulture, "{0}{1}", "\nWHERE ", linuxWhere);
				}
			}

			string query = string.Format(CultureInfo.InvariantCulture, QueryResourceManager.GetQueryResource("Queries.AllPlatform.DeploymentStatusByMachine_2.sql"), winWhereClause, linuxWhereClause);

			DataSet reportDataSource = new DataSet { Locale = CultureInfo.InvariantCulture };
			using (SqlCommand dbCommand = new SqlCommand(query, dbConnection))
			{
				dbCommand.CommandTimeout = 0;
				using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
				{
					dataAdapter.Fill(reportDataSource, _reportName);
				}
			}

			return reportDataSource;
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
				return Document;
			}
		}

		/// <summary>
		/// Run the report.
		/// </summary>
		public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
		{
			if (cancellationToken.IsCancellationRequested)
			{
				return;
			}

			// get the report dataset
			_reportDataSource = this.GetDataSet(reportOptions, dbConnectionString);

			if (cancellationToken.IsCancellationRequested)
			{
				return;
			}

			// set the data source and run the report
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

		/// <summary>
		/// Select the fields available for selection criteria
		/// </summary>
		/// <returns>String of the fields available.</returns>
		public string SelectAvailableCriteriaFields()
		{
			return string.Empty;
		}


		private void Detail_Format(object sender, EventArgs eArgs)
		{
			if (_reportTemplate.NoData)
			{
				return;
			}

			if (Fields["ScanType"].GetFieldValue() == 1)
			{
				// Windows
				txtPatch.Text = (Fields["patchLevel"].GetFieldPatchLevelType() == MELRERO.Data.Protect.Patches.PatchLevel.ServicePack)
					? string.Format(CultureInfo.CurrentCulture, Properties.Resources.XSpaceY, Fields["prodName"].GetFieldString(), Fields["SPDeployed"].GetFieldString())
					: string.Format(CultureInfo.CurrentCulture, Properties.Resources.XSpaceY, Fields["patchBulletinID"].GetFieldString(), Fields["patchQNumbers"].GetFieldString());
				txtDate.Text = Fields["dsilStatusTime"].Value.ToDateTimeNoSecondsString();
				MELRERO.Data.Protect.Deployments.DeploymentResult dsilDeployStatus = DbNullConvert.ToEnum<MELRERO.Data.Protect.Deployments.DeploymentResult>(Fields["dsilDeployStatus"].Value);
				MELRERO.Data.Protect.Patches.ItemType itemType = DbNullConvert.ToEnum<MELRERO.Data.Protect.Patches.ItemType>(Fields["itemType"].Value, MELRERO.Data.Protect.Patches.ItemType.Unknown);
				bool qfe = itemType == MELRERO.Data.Protect.Patches.ItemType.Qfe || itemType == MELRERO.Data.Protect.Patches.ItemType.FeaturePack;
				txtStatus.Text = ReportExtensions.GetDeploymentResource(qfe, dsilDeployStatus);
				txtDetail.Text = Fields["nativeCode"].GetDetailStatus(dsilDeployStatus);
			}
			else
			{
				// Linux
				txtPatch.Text = Fields["patchBulletinID"].GetFieldString();
				txtDate.Text = Fields["dsilStatusTime"].Value.ToDateTimeNoSecondsString();
				MELRERO.Data.Protect.Nix.CompletionCode dsilDeployStatus = DbNullConvert.ToEnum<MELRERO.Data.Protect.Nix.CompletionCode>(Fields["dsilDeployStatus"].Value);
				txtStatus.Text = dsilDeployStatus.GetCompletionCodeResource();
				txtDetail.Text = Fields["nativeCode"].GetDetailStatus();
			}
		}

		private void hdrMachine_Format(object sender, EventArgs eArgs)
		{
			txtMachineName.Text = Fields.GetMachineTitleString();
			txtScanDateValue.Text = (Fields["ScanDate"]?.Value).ToDateTimeNoSecondsString();
		}
	}
}
