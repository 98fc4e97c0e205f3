using System;
using System.Data;
using System.Globalization;
using System.Data.SqlClient;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;
using MELRERO.Protect.Reports.Properties;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Document;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Reports
{
	public sealed class RptMachineInventory : SectionReport, IReport
	{
		private Detail Detail;
		private GroupFooter ftrMachine;
		private GroupFooter GroupFooter1;
		private GroupFooter GroupFooter2;
		private GroupHeader GroupHeader1;
		private GroupHeader GroupHeader2;
		private GroupHeader hdrMachine;
		private Picture imgPatchMissing;
		private Picture imgServicePackMissing;
		private TextBox txtInstalledProductsHeader;
		private TextBox txtPatchesInstalledHeader;
		private TextBox txtMissingPatchesHeader;
		private TextBox txtMissingServicePacks;
		private TextBox txtMachineTotalFooter;
		private TextBox txtStatus2;
		private Line Line2;
		private Line Line3;
		private Line Line4;
		private Line Line5;
		private Line Line6;
		private PageFooter PageFooter;
		private PageHeader PageHeader;
		private TextBox PatchFound1;
		private TextBox PatchMissing1;
		private ReportFooter ReportFooter;
		private ReportHeader ReportHeader;
		private TextBox TextBox1;
		private TextBox txtInstalledProducts;
		private TextBox txtMachineName;
		private TextBox txtPatchFoundTotal;
		private TextBox txtPatchMissingTotal;
		private TextBox txtScanDate;
		private TextBox txtServicePackMissingTotal;
		private Picture imgPatchFound;
		private TextBox txtOSHeader;
		private TextBox txtOS;
		private TextBox txtIEVersionHeader;
		private TextBox txtIEVersion;
		private TextBox txtDomainHeader;
		private TextBox txtDomainName;
		private TextBox lblConsoleHeader;
		private TextBox txtConsoleName;
		private TextBox txtComments;
		private TextBox lblCommentsHeader;

		private readonly string _reportName;

		private DataSet _reportDataSource;
		private ReportOptions _reportOptions;
		private ReportTemplate _reportTemplate;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("ActiveReports", "7.0")]
		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptMachineInventory));
			GrapeCity.ActiveReports.Data.OleDBDataSource oleDBDataSource1 = new GrapeCity.ActiveReports.Data.OleDBDataSource();
			this.txtInstalledProducts = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.TextBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.PatchFound1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.PatchMissing1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line6 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtStatus2 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtOSHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtOS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtIEVersionHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtIEVersion = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDomainHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtDomainName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.lblConsoleHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.imgPatchMissing = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.imgServicePackMissing = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.Line5 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtPatchFoundTotal = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchMissingTotal = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtServicePackMissingTotal = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMachineTotalFooter = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPatchesInstalledHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMissingPatchesHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtMissingServicePacks = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtInstalledProductsHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.imgPatchFound = new GrapeCity.ActiveReports.SectionReportModel.Picture();
			this.Line4 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtComments = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.lblCommentsHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.GroupHeader2 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.GroupFooter2 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.hdrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.ftrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.GroupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtInstalledProducts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PatchFound1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PatchMissing1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatus2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOSHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIEVersionHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIEVersion)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomainHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblConsoleHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchMissing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgServicePackMissing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundTotal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingTotal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingTotal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalFooter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchesInstalledHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingServicePacks)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstalledProductsHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchFound)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtComments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCommentsHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtInstalledProducts
			// 
			resources.ApplyResources(this.txtInstalledProducts, "txtInstalledProducts");
			this.txtInstalledProducts.MultiLine = false;
			this.txtInstalledProducts.Name = "txtInstalledProducts";
			// 
			// TextBox1
			// 
			this.TextBox1.DataField = "PatchFoundOrInstalled";
			resources.ApplyResources(this.TextBox1, "TextBox1");
			this.TextBox1.Name = "TextBox1";
			// 
			// PatchFound1
			// 
			this.PatchFound1.DataField = "PatchMissing";
			resources.ApplyResources(this.PatchFound1, "PatchFound1");
			this.PatchFound1.MultiLine = false;
			this.PatchFound1.Name = "PatchFound1";
			// 
			// PatchMissing1
			// 
			this.PatchMissing1.DataField = "ServicePackMissing";
			resources.ApplyResources(this.PatchMissing1, "PatchMissing1");
			this.PatchMissing1.MultiLine = false;
			this.PatchMissing1.Name = "PatchMissing1";
			// 
			// Line6
			// 
			resources.ApplyResources(this.Line6, "Line6");
			this.Line6.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.Line6.LineWeight = 1F;
			this.Line6.Name = "Line6";
			this.Line6.X1 = 0F;
			this.Line6.X2 = 7.5F;
			this.Line6.Y1 = 0.167F;
			this.Line6.Y2 = 0.167F;
			// 
			// txtStatus2
			// 
			resources.ApplyResources(this.txtStatus2, "txtStatus2");
			this.txtStatus2.Name = "txtStatus2";
			this.txtStatus2.Visible = false;
			// 
			// Line2
			// 
			resources.ApplyResources(this.Line2, "Line2");
			this.Line2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.Line2.LineWeight = 3F;
			this.Line2.Name = "Line2";
			this.Line2.X1 = 0.04166667F;
			this.Line2.X2 = 7.541667F;
			this.Line2.Y1 = 0.375F;
			this.Line2.Y2 = 0.375F;
			// 
			// txtScanDate
			// 
			resources.ApplyResources(this.txtScanDate, "txtScanDate");
			this.txtScanDate.Name = "txtScanDate";
			// 
			// txtMachineName
			// 
			resources.ApplyResources(this.txtMachineName, "txtMachineName");
			this.txtMachineName.Name = "txtMachineName";
			// 
			// txtOSHeader
			// 
			resources.ApplyResources(this.txtOSHeader, "txtOSHeader");
			this.txtOSHeader.Name = "txtOSHeader";
			// 
			// txtOS
			// 
			resources.ApplyResources(this.txtOS, "txtOS");
			this.txtOS.Name = "txtOS";
			// 
			// txtIEVersionHeader
			// 
			resources.ApplyResources(this.txtIEVersionHeader, "txtIEVersionHeader");
			this.txtIEVersionHeader.Name = "txtIEVersionHeader";
			// 
			// txtIEVersion
			// 
			resources.ApplyResources(this.txtIEVersion, "txtIEVersion");
			this.txtIEVersion.Name = "txtIEVersion";
			// 
			// txtDomainHeader
			// 
			resources.ApplyResources(this.txtDomainHeader, "txtDomainHeader");
			this.txtDomainHeader.Name = "txtDomainHeader";
			// 
			// txtDomainName
			// 
			this.txtDomainName.DataField = "smachDomainName";
			resources.ApplyResources(this.txtDomainName, "txtDomainName");
			this.txtDomainName.Name = "txtDomainName";
			// 
			// lblConsoleHeader
			// 
			resources.ApplyResources(this.lblConsoleHeader, "lblConsoleHeader");
			this.lblConsoleHeader.Name = "lblConsoleHeader";
			// 
			// txtConsoleName
			// 
			this.txtConsoleName.DataField = "ConsoleName";
			resources.ApplyResources(this.txtConsoleName, "txtConsoleName");
			this.txtConsoleName.Name = "txtConsoleName";
			// 
			// imgPatchMissing
			// 
			resources.ApplyResources(this.imgPatchMissing, "imgPatchMissing");
			this.imgPatchMissing.ImageBytes = null;
			this.imgPatchMissing.LineColor = System.Drawing.Color.Black;
			this.imgPatchMissing.LineWeight = 1F;
			this.imgPatchMissing.Name = "imgPatchMissing";
			// 
			// imgServicePackMissing
			// 
			resources.ApplyResources(this.imgServicePackMissing, "imgServicePackMissing");
			this.imgServicePackMissing.ImageBytes = null;
			this.imgServicePackMissing.LineColor = System.Drawing.Color.Black;
			this.imgServicePackMissing.LineWeight = 1F;
			this.imgServicePackMissing.Name = "imgServicePackMissing";
			// 
			// Line5
			// 
			resources.ApplyResources(this.Line5, "Line5");
			this.Line5.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.Line5.LineWeight = 1F;
			this.Line5.Name = "Line5";
			this.Line5.X1 = 0F;
			this.Line5.X2 = 7.5F;
			this.Line5.Y1 = 0.188F;
			this.Line5.Y2 = 0.188F;
			// 
			// txtPatchFoundTotal
			// 
			this.txtPatchFoundTotal.DataField = "PatchFoundOrInstalled";
			resources.ApplyResources(this.txtPatchFoundTotal, "txtPatchFoundTotal");
			this.txtPatchFoundTotal.MultiLine = false;
			this.txtPatchFoundTotal.Name = "txtPatchFoundTotal";
			this.txtPatchFoundTotal.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.Group;
			this.txtPatchFoundTotal.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.Count;
			// 
			// txtPatchMissingTotal
			// 
			this.txtPatchMissingTotal.DataField = "PatchMissing";
			resources.ApplyResources(this.txtPatchMissingTotal, "txtPatchMissingTotal");
			this.txtPatchMissingTotal.MultiLine = false;
			this.txtPatchMissingTotal.Name = "txtPatchMissingTotal";
			this.txtPatchMissingTotal.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.Group;
			this.txtPatchMissingTotal.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.Count;
			// 
			// txtServicePackMissingTotal
			// 
			this.txtServicePackMissingTotal.DataField = "ServicePackMissing";
			resources.ApplyResources(this.txtServicePackMissingTotal, "txtServicePackMissingTotal");
			this.txtServicePackMissingTotal.MultiLine = false;
			this.txtServicePackMissingTotal.Name = "txtServicePackMissingTotal";
			this.txtServicePackMissingTotal.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.Group;
			this.txtServicePackMissingTotal.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.Count;
			// 
			// txtMachineTotalFooter
			// 
			resources.ApplyResources(this.txtMachineTotalFooter, "txtMachineTotalFooter");
			this.txtMachineTotalFooter.Name = "txtMachineTotalFooter";
			// 
			// txtPatchesInstalledHeader
			// 
			resources.ApplyResources(this.txtPatchesInstalledHeader, "txtPatchesInstalledHeader");
			this.txtPatchesInstalledHeader.Name = "txtPatchesInstalledHeader";
			// 
			// txtMissingPatchesHeader
			// 
			resources.ApplyResources(this.txtMissingPatchesHeader, "txtMissingPatchesHeader");
			this.txtMissingPatchesHeader.Name = "txtMissingPatchesHeader";
			// 
			// txtMissingServicePacks
			// 
			resources.ApplyResources(this.txtMissingServicePacks, "txtMissingServicePacks");
			this.txtMissingServicePacks.Name = "txtMissingServicePacks";
			// 
			// Line3
			// 
			resources.ApplyResources(this.Line3, "Line3");
			this.Line3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.Line3.LineWeight = 3F;
			this.Line3.Name = "Line3";
			this.Line3.X1 = 0F;
			this.Line3.X2 = 7.5F;
			this.Line3.Y1 = 0.5F;
			this.Line3.Y2 = 0.5F;
			// 
			// txtInstalledProductsHeader
			// 
			resources.ApplyResources(this.txtInstalledProductsHeader, "txtInstalledProductsHeader");
			this.txtInstalledProductsHeader.Name = "txtInstalledProductsHeader";
			// 
			// imgPatchFound
			// 
			resources.ApplyResources(this.imgPatchFound, "imgPatchFound");
			this.imgPatchFound.ImageBytes = null;
			this.imgPatchFound.LineColor = System.Drawing.Color.Black;
			this.imgPatchFound.LineWeight = 1F;
			this.imgPatchFound.Name = "imgPatchFound";
			// 
			// Line4
			// 
			resources.ApplyResources(this.Line4, "Line4");
			this.Line4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.Line4.LineWeight = 3F;
			this.Line4.Name = "Line4";
			this.Line4.X1 = 0F;
			this.Line4.X2 = 7.5F;
			this.Line4.Y1 = 0F;
			this.Line4.Y2 = 0F;
			// 
			// txtComments
			// 
			this.txtComments.DataField = "mmDescription";
			resources.ApplyResources(this.txtComments, "txtComments");
			this.txtComments.Name = "txtComments";
			// 
			// lblCommentsHeader
			// 
			resources.ApplyResources(this.lblCommentsHeader, "lblCommentsHeader");
			this.lblCommentsHeader.Name = "lblCommentsHeader";
			// 
			// Detail
			// 
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtInstalledProducts,
            this.TextBox1,
            this.PatchFound1,
            this.PatchMissing1,
            this.Line6});
			this.Detail.Height = 0.1875F;
			this.Detail.KeepTogether = true;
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
			this.PageHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtStatus2,
            this.Line2});
			this.PageHeader.Height = 0F;
			this.PageHeader.Name = "PageHeader";
			this.PageHeader.Visible = false;
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 0F;
			this.PageFooter.Name = "PageFooter";
			// 
			// GroupHeader2
			// 
			this.GroupHeader2.DataField = "ScanID";
			this.GroupHeader2.Height = 0F;
			this.GroupHeader2.Name = "GroupHeader2";
			this.GroupHeader2.Visible = false;
			// 
			// GroupFooter2
			// 
			this.GroupFooter2.Height = 0F;
			this.GroupFooter2.Name = "GroupFooter2";
			// 
			// hdrMachine
			// 
			this.hdrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtComments,
            this.txtScanDate,
            this.txtMachineName,
            this.txtOSHeader,
            this.txtOS,
            this.txtIEVersionHeader,
            this.txtIEVersion,
            this.txtDomainHeader,
            this.txtDomainName,
            this.lblCommentsHeader,
            this.lblConsoleHeader,
            this.txtConsoleName});
			this.hdrMachine.DataField = "smachName";
			this.hdrMachine.Height = 1.270833F;
			this.hdrMachine.Name = "hdrMachine";
			this.hdrMachine.Format += new System.EventHandler(this.hdrMachine_Format);
			// 
			// ftrMachine
			// 
			this.ftrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line5,
            this.txtPatchFoundTotal,
            this.txtPatchMissingTotal,
            this.txtServicePackMissingTotal,
            this.txtMachineTotalFooter});
			this.ftrMachine.Height = 0.21875F;
			this.ftrMachine.Name = "ftrMachine";
			this.ftrMachine.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
			// 
			// GroupHeader1
			// 
			this.GroupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtPatchesInstalledHeader,
            this.txtMissingPatchesHeader,
            this.txtMissingServicePacks,
            this.Line3,
            this.txtInstalledProductsHeader,
            this.imgPatchFound,
            this.imgPatchMissing,
            this.imgServicePackMissing});
			this.GroupHeader1.DataField = "mmKey";
			this.GroupHeader1.Height = 0.53125F;
			this.GroupHeader1.Name = "GroupHeader1";
			this.GroupHeader1.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
			// 
			// GroupFooter1
			// 
			this.GroupFooter1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line4});
			this.GroupFooter1.Height = 0.02083333F;
			this.GroupFooter1.Name = "GroupFooter1";
			// 
			// RptMachineInventory
			// 
			this.MasterReport = false;
			oleDBDataSource1.ConnectionString = "";
			oleDBDataSource1.SQL = "";
			this.DataSource = oleDBDataSource1;
			this.PageSettings.Margins.Bottom = 0.5F;
			this.PageSettings.Margins.Left = 0.5F;
			this.PageSettings.Margins.Right = 0.5F;
			this.PageSettings.Margins.Top = 0.5F;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.5F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.GroupHeader2);
			this.Sections.Add(this.hdrMachine);
			this.Sections.Add(this.GroupHeader1);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.GroupFooter1);
			this.Sections.Add(this.ftrMachine);
			this.Sections.Add(this.GroupFooter2);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font" +
			"-size: 10pt; color: Black", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: ital" +
			"ic", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.txtInstalledProducts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PatchFound1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PatchMissing1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStatus2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOSHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtOS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIEVersionHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIEVersion)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomainHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblConsoleHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchMissing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgServicePackMissing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundTotal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingTotal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingTotal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalFooter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPatchesInstalledHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMissingServicePacks)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstalledProductsHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgPatchFound)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtComments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblCommentsHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		public RptMachineInventory()
		{
			//Initialize components
			InitializeComponent();

			//Extract report name from instance type
			_reportName = GetType().Name;

			//Apply the cache settings to the report document
			this.Document.SetCacheSettings();
		}

		public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
		{
			using(var dbConnection = new SqlConnection(dbConnectionString))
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
			if(_reportOptions == null)
			{
				throw new InvalidOperationException(Resources.ReportOptionsMustBeSet);
			}
			_reportTemplate = new ReportTemplate(this, _reportOptions);
			string criteria = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
			string sql = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate
				? "Queries.MachineInventoryAggregate.sql"
				: "Queries.MachineInventory.sql");
			sql = string.Format(CultureInfo.InvariantCulture, sql, string.IsNullOrEmpty(criteria) ? string.Empty : string.Format(CultureInfo.InvariantCulture, " AND {0}", criteria));
			var reportDataSource = new DataSet {Locale = CultureInfo.InvariantCulture};
			using(var cmd = new SqlCommand(sql, dbConnection))
			{
				cmd.CommandTimeout = 0;
				using(var adapter = new SqlDataAdapter(cmd))
				{
					adapter.Fill(reportDataSource, _reportName);
				}
			}
			return reportDataSource;
		}

		public DataSet ReportDataSource
		{
			get { return _reportDataSource; }
		}

		public SectionDocument ReportDocument
		{
			get { return Document; }
		}

		public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, System.Threading.CancellationToken cancellationToken)
		{
			if(cancellationToken.IsCancellationRequested)
			{
				return;
			}
			_reportDataSource = GetDataSet(reportOptions, dbConnectionString);
			if(cancellationToken.IsCancellationRequested)
			{
				return;
			}
			DataSource = _reportDataSource;
			DataMember = _reportName;
			try
			{
				Run();
			}
			catch(ApplicationException exc)
			{
				Trace.Out().Warning("Error while running report: {0}", exc);
			}
		}

		public string SelectAvailableCriteriaFields()
		{
			var criteriaBuilder = new ReportMetadataBuilder();
			criteriaBuilder.AppendCriteria("scanUser", true, true);
			criteriaBuilder.AppendCriteria("scanDate", true, true, "DESC");
			criteriaBuilder.AppendCriteria("scanID", true, false);
			criteriaBuilder.AppendCriteria("smachName", true, true);
			criteriaBuilder.AppendCriteria("smachDomainName", true, false);
			criteriaBuilder.AppendCriteria("ipAddress", true, false);
			criteriaBuilder.AppendCriteria("mmDescription", true, false);
			criteriaBuilder.AppendCriteria("smachServerType", true, false);
			criteriaBuilder.AppendCriteria("mmOSID", true, false);
			criteriaBuilder.AppendCriteria("prodID", true, true);
			criteriaBuilder.AppendCriteria("consoleID", true, false);
			return criteriaBuilder.ToString();
		}

		private void Detail_Format(object sender, EventArgs eArgs)
		{
			//Skip this report section if told to do so by the report template
			if(_reportTemplate.NoData)
			{
				return;
			}
			txtMachineTotalFooter.Text = string.Format(CultureInfo.CurrentCulture, Resources.TotalForX, Fields["smachName"].GetFieldString());
			txtInstalledProducts.Text = string.Format(CultureInfo.CurrentCulture, Resources.XSpaceY, Fields["prodName"].GetFieldString(), Fields["spName"].GetFieldString());
		}

		private void hdrMachine_Format(object sender, EventArgs eArgs)
		{
			//Skip this report section if told to do so by the report template
			if(_reportTemplate.NoData)
			{
				return;
			}
			txtScanDate.Text = Resources.Scanned + Fields.GetScannedDisplayString();
			imgPatchFound.Image = SvgImages.ConvertToPrintImage(SvgImages.CheckGreen);
			imgPatchMissing.Image = SvgImages.ConvertToPrintImage(SvgImages.XRed);
			imgServicePackMissing.Image = SvgImages.ConvertToPrintImage(SvgImages.ProductLevel);
			txtMachineName.Text = Fields.GetMachineTitleString();
			txtOS.Text = string.Format(CultureInfo.CurrentCulture, Resources.XSpaceY, Fields["OSName"].GetFieldString(), Fields["OSSP"].GetFieldString());
			txtIEVersion.Text = string.Format(CultureInfo.CurrentCulture, Resources.XSpaceY, Fields["IEName"].GetFieldString(), Fields["IESP"].GetFieldString());
		}
	}
}
