using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms.DataVisualization.Charting;

using GrapeCity.ActiveReports;

using MELRERO.Core;
using MELRERO.Engines.Policy.Capabilities;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Protect.Reports.Properties;
using MELRERO.UI.UserControls;


namespace MELRERO.Protect.Reports
{
	/// <summary>
	/// Summary description for RptTopTenMissingPatches.
	/// </summary>
	public sealed class RptTopTenMissingPatchesSubReport : SectionReport
	{
		#region Constructors

		public RptTopTenMissingPatchesSubReport(DataTable dataTable)
		{
			Argument.NotNull(dataTable, "dataTable");
			DataSource = dataTable;
			InitializeComponent();

			ChartConfig chartConfig = GetTop10MissingPatchesChart(dataTable);
			if (chartConfig != null)
			{
				using (Chart chart = new Chart())
				{
					chartConfig.SetHeightWidthInInches(pctTop10MissingPatches.Height, pctTop10MissingPatches.Width);
					chartConfig.ConfigureChart(chart);

					// Format as PNG.
					pctTop10MissingPatches.Image = ChartRendering.RenderImage(chart);
				}
			}
		}

		private void DetailFormat(object sender, EventArgs eArgs)
		{
			txtPatchName.Text = this.Fields.GetPatchIds();
			txtFoundCount.Text = Fields["PatchFoundOrInstalled"].Value.ToString();
			txtMissingCount.Text = Fields["PatchMissing"].Value.ToString();
			int severityKey = Fields["pspplMSSeverity"].GetFieldValue();
			string resourceFromKey = severityKey.GetSeverityResourceFromKey();
			txtSeverity.Text = resourceFromKey;
			imgSeverity.Image = ((PatchSeverity)severityKey).GetSeverityImageResource();
		}

		#endregion

		#region Methods

		private static ChartConfig GetTop10MissingPatchesChart(DataTable dataTable)
		{
			var blankChartTop10MissingPatches = new ChartConfig( Resources.Top10MissingPatches, ChartType.Column);
		    blankChartTop10MissingPatches.YAxisLabel = Resources.PatchCount;
		    blankChartTop10MissingPatches.DisplayZeroValues = true;

			var collectionMissing = new StSeries(Resources.MissingPatches, "DarkRed");
			var collectionWarning = new StSeries(Resources.Warnings, "Gold");
			foreach (DataRow row in dataTable.Rows)
			{
				string keyMissing = row["patchBulletinID"]?.ToString() + @" " + row["patchQNumbers"];

				int PatchMissing = Convert.ToInt32(row[@"PatchMissing"], System.Globalization.NumberFormatInfo.InvariantInfo);
				int ItemWarning = Convert.ToInt32(row[@"ItemWarning"], System.Globalization.NumberFormatInfo.InvariantInfo);

				if (PatchMissing > 0 || ItemWarning > 0)
				{
					//only add Series items if there was a missing patch or a warning.
					collectionMissing.Add(keyMissing, PatchMissing);
					collectionWarning.Add(keyMissing, ItemWarning);
				}
			}

			blankChartTop10MissingPatches.SeriesCollection.Add(collectionMissing);
			blankChartTop10MissingPatches.SeriesCollection.Add(collectionWarning);
			return blankChartTop10MissingPatches;
		}
		private void GrpScanFormat(object sender, EventArgs eArgs)
		{
			imgPatchFound.Image = SvgImages.ConvertToPrintImage(SvgImages.CheckGreen);
			imgPatchMissing.Image = SvgImages.ConvertToPrintImage(SvgImages.XRed);
		}

		#endregion

		#region ActiveReports Designer generated code

		private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
		private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
		private GrapeCity.ActiveReports.SectionReportModel.Line Line6;
		private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
		private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
		private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrScan;
		private GrapeCity.ActiveReports.SectionReportModel.GroupHeader grpScan;
		private GrapeCity.ActiveReports.SectionReportModel.Picture imgPatchFound;
		private GrapeCity.ActiveReports.SectionReportModel.Picture imgPatchMissing;
		private GrapeCity.ActiveReports.SectionReportModel.Picture imgSeverity;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtFoundCount;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingCount;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatches;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatch;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchName;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesFound;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverity;
		private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverityDesc;
		private GrapeCity.ActiveReports.SectionReportModel.Picture pctTop10MissingPatches;

		[System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptTopTenMissingPatchesSubReport));
			this.txtPatchName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtFoundCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line6 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtSeverity = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.imgSeverity = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.txtPatch = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.imgPatchFound = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.imgPatchMissing = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.txtMissingPatches = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchesFound = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtSeverityDesc = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.pctTop10MissingPatches = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.grpScan = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.ftrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFoundCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSeverity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSeverity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchFound)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchMissing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingPatches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchesFound)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSeverityDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pctTop10MissingPatches)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtPatchName
			// 
			resources.ApplyResources(this.txtPatchName, "txtPatchName");
			this.txtPatchName.Name = "txtPatchName";
			// 
			// txtFoundCount
			// 
			this.txtFoundCount.DataField = "PatchFound";
			resources.ApplyResources(this.txtFoundCount, "txtFoundCount");
			this.txtFoundCount.MultiLine = false;
			this.txtFoundCount.Name = "txtFoundCount";
			// 
			// txtMissingCount
			// 
			resources.ApplyResources(this.txtMissingCount, "txtMissingCount");
			this.txtMissingCount.MultiLine = false;
			this.txtMissingCount.Name = "txtMissingCount";
			// 
			// Line6
			// 
			this.Line6.AnchorBottom = true;
			resources.ApplyResources(this.Line6, "Line6");
			this.Line6.LineColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.Line6.LineWeight = 1F;
			this.Line6.Name = "Line6";
			this.Line6.X1 = 0.042F;
			this.Line6.X2 = 7.542F;
			this.Line6.Y1 = 0.218F;
			this.Line6.Y2 = 0.218F;
			// 
			// txtSeverity
			// 
			resources.ApplyResources(this.txtSeverity, "txtSeverity");
			this.txtSeverity.Name = "txtSeverity";
			// 
			// imgSeverity
			// 
			resources.ApplyResources(this.imgSeverity, "imgSeverity");
			this.imgSeverity.ImageBytes = null;
			this.imgSeverity.LineColor = System.Drawing.Color.Black;
			this.imgSeverity.LineWeight = 1F;
			this.imgSeverity.Name = "imgSeverity";
			// 
			// txtPatch
			// 
			resources.ApplyResources(this.txtPatch, "txtPatch");
			this.txtPatch.Name = "txtPatch";
			// 
			// Line1
			// 
			resources.ApplyResources(this.Line1, "Line1");
			this.Line1.LineColor = System.Drawing.Color.FromArgb(192, 192, 192);
			this.Line1.LineWeight = 3F;
			this.Line1.Name = "Line1";
			this.Line1.X1 = 0F;
			this.Line1.X2 = 7.5F;
			this.Line1.Y1 = 5.215F;
			this.Line1.Y2 = 5.215F;
			// 
			// imgPatchFound
			// 
			resources.ApplyResources(this.imgPatchFound, "imgPatchFound");
			this.imgPatchFound.ImageBytes = null;
			this.imgPatchFound.LineColor = System.Drawing.Color.Black;
			this.imgPatchFound.LineWeight = 1F;
			this.imgPatchFound.Name = "imgPatchFound";
			// 
			// imgPatchMissing
			// 
			resources.ApplyResources(this.imgPatchMissing, "imgPatchMissing");
			this.imgPatchMissing.ImageBytes = null;
			this.imgPatchMissing.LineColor = System.Drawing.Color.Black;
			this.imgPatchMissing.LineWeight = 1F;
			this.imgPatchMissing.Name = "imgPatchMissing";
			// 
			// txtMissingPatches
			// 
			resources.ApplyResources(this.txtMissingPatches, "txtMissingPatches");
			this.txtMissingPatches.Name = "txtMissingPatches";
			// 
			// txtPatchesFound
			// 
			resources.ApplyResources(this.txtPatchesFound, "txtPatchesFound");
			this.txtPatchesFound.Name = "txtPatchesFound";
			// 
			// txtSeverityDesc
			// 
			resources.ApplyResources(this.txtSeverityDesc, "txtSeverityDesc");
			this.txtSeverityDesc.Name = "txtSeverityDesc";
			// 
			// pctTop10MissingPatches
			// 
			resources.ApplyResources(this.pctTop10MissingPatches, "pctTop10MissingPatches");
			this.pctTop10MissingPatches.ImageBytes = null;
			this.pctTop10MissingPatches.LineColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.pctTop10MissingPatches.Name = "pctTop10MissingPatches";
			this.pctTop10MissingPatches.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
			// 
			// Detail
			// 
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.txtPatchName,
				this.txtFoundCount,
				this.txtMissingCount,
				this.Line6,
				this.txtSeverity,
				this.imgSeverity});
			this.Detail.Height = 0.2604166F;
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
			// grpScan
			// 
			this.grpScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
				this.txtPatch,
				this.Line1,
				this.imgPatchFound,
				this.imgPatchMissing,
				this.txtMissingPatches,
				this.txtPatchesFound,
				this.txtSeverityDesc,
				this.pctTop10MissingPatches});
			this.grpScan.Height = 4.582638F;
			this.grpScan.Name = "grpScan";
			this.grpScan.Format += new System.EventHandler(this.GrpScanFormat);
			// 
			// ftrScan
			// 
			this.ftrScan.Height = 0F;
			this.ftrScan.Name = "ftrScan";
			// 
			// RptTopTenMissingPatchesSubReport
			// 
			this.MasterReport = false;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.542F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.grpScan);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.ftrScan);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.txtPatchName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtFoundCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSeverity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSeverity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchFound)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchMissing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingPatches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchesFound)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSeverityDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pctTop10MissingPatches)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		#endregion
	}
}
