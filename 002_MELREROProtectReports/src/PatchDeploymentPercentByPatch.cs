using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Threading;
using DDCssLib;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;
using Resources = MELRERO.Protect.Reports.Properties.Resources;

namespace MELRERO.Protect.Reports
{
    public sealed class PatchDeploymentPercentByPatch : SectionReport, IReport
    {
        private Detail Detail;
        private GroupFooter ftrBulletin;
        private GroupFooter ftrScan;
        private GroupFooter GroupFooter1;
        private GroupHeader GroupHeader1;
        private GroupHeader grpBulletin;
        private GroupHeader hdrScan;
        private Line Line1;
        private Line Line2;
        private Line Line3;
        private Line Line5;
        private Line Line6;
        private Line Line7;
        private PageFooter PageFooter;
        private PageHeader PageHeader;
        private Picture pctPatchStatus;
        private Picture pctSeverityStatus;
        private TextBox txtBulletin;
        private TextBox txtConsoleName;
        private TextBox txtFoundOrInstalled;
        private TextBox txtOverall;
        private TextBox txtPatchesSub;
        private TextBox txtPatchMissing;
        private TextBox txtPatchPercent;
        private TextBox txtPatchPercentage;
        private TextBox txtProdName;
        private TextBox txtQNumber;
        private TextBox txtScanName;
        private TextBox txtTotalPatched;
        private TextBox txtTotalUnpatched;
        private TextBox txtUnpatchedSub;
        private TextBox txtXMLVersionDate;
        private TextBox txtUserNameDateTime;
        private TextBox txtDatabaseNameHeader;
        private TextBox txtTotalsHeader;
        private TextBox txtPatchesInstalledHeader;
        private TextBox txtPatchMissingHeader;
        private TextBox txtBulletinHeader;
        private TextBox txtKBHeader;
        private TextBox txtProductHeader;
        private TextBox txtPatchedHeader;
        private TextBox txtUnpatchedHeader;
        private TextBox txtPatchedPercentHeader;
        private TextBox txtOveralPctHeader;
        private readonly string _reportName;
        private Criteria _criteriaBulletin;
        private Criteria _criteriaConsole;
        private Criteria _criteriaQNumber;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;
        private string _scanId;

        [GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(PatchDeploymentPercentByPatch));
            var sqlDBDataSource1 = new OleDBDataSource();
            this.txtBulletin = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtQNumber = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtProdName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtFoundOrInstalled = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissing = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchPercentage = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pctPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.pctSeverityStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtTotalPatched = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTotalUnpatched = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtOverall = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line5 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Line6 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Line7 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtPatchesSub = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtUnpatchedSub = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchPercent = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtXMLVersionDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtUserNameDateTime = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDatabaseNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtKBHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtProductHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchedHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtUnpatchedHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchedPercentHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTotalsHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesInstalledHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissingHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtOveralPctHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.GroupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.grpBulletin = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrBulletin = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProdName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFoundOrInstalled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchPercentage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPatchStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctSeverityStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPatched)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalUnpatched)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnpatchedSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseNameHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchedHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnpatchedHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchedPercentHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalsHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesInstalledHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOveralPctHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtBulletin
            // 
            this.txtBulletin.DataField = "patchBulletinID";
            resources.ApplyResources(this.txtBulletin, "txtBulletin");
            this.txtBulletin.Name = "txtBulletin";
            // 
            // txtQNumber
            // 
            this.txtQNumber.DataField = "patchQNumbers";
            resources.ApplyResources(this.txtQNumber, "txtQNumber");
            this.txtQNumber.Name = "txtQNumber";
            // 
            // txtProdName
            // 
            this.txtProdName.DataField = "prodName";
            resources.ApplyResources(this.txtProdName, "txtProdName");
            this.txtProdName.Name = "txtProdName";
            // 
            // txtFoundOrInstalled
            // 
            this.txtFoundOrInstalled.DataField = "patchFoundOrInstalled";
            resources.ApplyResources(this.txtFoundOrInstalled, "txtFoundOrInstalled");
            this.txtFoundOrInstalled.Name = "txtFoundOrInstalled";
            // 
            // txtPatchMissing
            // 
            this.txtPatchMissing.DataField = "patchMissing";
            resources.ApplyResources(this.txtPatchMissing, "txtPatchMissing");
            this.txtPatchMissing.Name = "txtPatchMissing";
            // 
            // txtPatchPercentage
            // 
            this.txtPatchPercentage.DataField = "PatchPercentage";
            resources.ApplyResources(this.txtPatchPercentage, "txtPatchPercentage");
            this.txtPatchPercentage.Name = "txtPatchPercentage";
            // 
            // txtScanName
            // 
            resources.ApplyResources(this.txtScanName, "txtScanName");
            this.txtScanName.MultiLine = false;
            this.txtScanName.Name = "txtScanName";
            //
            // txtConsoleName
            // 
            this.txtConsoleName.DataField = "consoleName";
            resources.ApplyResources(this.txtConsoleName, "txtConsoleName");
            this.txtConsoleName.Name = "txtConsoleName";
            // 
            // pctPatchStatus
            // 
            resources.ApplyResources(this.pctPatchStatus, "pctPatchStatus");
            this.pctPatchStatus.ImageBytes = null;
            this.pctPatchStatus.LineColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pctPatchStatus.Name = "pctPatchStatus";
            this.pctPatchStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // pctSeverityStatus
            // 
            resources.ApplyResources(this.pctSeverityStatus, "pctSeverityStatus");
            this.pctSeverityStatus.ImageBytes = null;
            this.pctSeverityStatus.LineColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pctSeverityStatus.Name = "pctSeverityStatus";
            this.pctSeverityStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // txtTotalPatched
            // 
            this.txtTotalPatched.DataField = "PatchFoundOrInstalled";
            resources.ApplyResources(this.txtTotalPatched, "txtTotalPatched");
            this.txtTotalPatched.Name = "txtTotalPatched";
            this.txtTotalPatched.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.Group;
            this.txtTotalPatched.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.SubTotal;
            // 
            // txtTotalUnpatched
            // 
            this.txtTotalUnpatched.DataField = "patchMissing";
            resources.ApplyResources(this.txtTotalUnpatched, "txtTotalUnpatched");
            this.txtTotalUnpatched.Name = "txtTotalUnpatched";
            this.txtTotalUnpatched.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.Group;
            this.txtTotalUnpatched.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.SubTotal;
            // 
            // txtOverall
            // 
            resources.ApplyResources(this.txtOverall, "txtOverall");
            this.txtOverall.Name = "txtOverall";
            // 
            // Line5
            // 
            resources.ApplyResources(this.Line5, "Line5");
            this.Line5.LineWeight = 1F;
            this.Line5.Name = "Line5";
            this.Line5.X1 = 6.634F;
            this.Line5.X2 = 9.937001F;
            this.Line5.Y1 = 0.771F;
            this.Line5.Y2 = 0.771F;
            // 
            // Line6
            // 
            resources.ApplyResources(this.Line6, "Line6");
            this.Line6.LineWeight = 1F;
            this.Line6.Name = "Line6";
            this.Line6.X1 = 6.634F;
            this.Line6.X2 = 9.937001F;
            this.Line6.Y1 = 0.823F;
            this.Line6.Y2 = 0.823F;
            // 
            // Line7
            // 
            resources.ApplyResources(this.Line7, "Line7");
            this.Line7.LineWeight = 1F;
            this.Line7.Name = "Line7";
            this.Line7.X1 = 6.634F;
            this.Line7.X2 = 9.937001F;
            this.Line7.Y1 = 0.8750001F;
            this.Line7.Y2 = 0.8750001F;
            // 
            // txtPatchesSub
            // 
            this.txtPatchesSub.DataField = "PatchFoundOrInstalled";
            resources.ApplyResources(this.txtPatchesSub, "txtPatchesSub");
            this.txtPatchesSub.Name = "txtPatchesSub";
            this.txtPatchesSub.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.Group;
            this.txtPatchesSub.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.SubTotal;
            // 
            // txtUnpatchedSub
            // 
            this.txtUnpatchedSub.DataField = "patchMissing";
            resources.ApplyResources(this.txtUnpatchedSub, "txtUnpatchedSub");
            this.txtUnpatchedSub.Name = "txtUnpatchedSub";
            this.txtUnpatchedSub.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.Group;
            this.txtUnpatchedSub.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.SubTotal;
            // 
            // txtPatchPercent
            // 
            resources.ApplyResources(this.txtPatchPercent, "txtPatchPercent");
            this.txtPatchPercent.Name = "txtPatchPercent";
            this.txtPatchPercent.SummaryRunning = GrapeCity.ActiveReports.SectionReportModel.SummaryRunning.Group;
            // 
            // Line1
            // 
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineWeight = 1F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 6.634F;
            this.Line1.X2 = 9.937F;
            this.Line1.Y1 = 0F;
            this.Line1.Y2 = 0F;
            // 
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineWeight = 1F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 6.634F;
            this.Line2.X2 = 9.937F;
            this.Line2.Y1 = 0.296875F;
            this.Line2.Y2 = 0.296875F;
            // 
            // Line3
            // 
            resources.ApplyResources(this.Line3, "Line3");
            this.Line3.LineWeight = 1F;
            this.Line3.Name = "Line3";
            this.Line3.X1 = 6.634F;
            this.Line3.X2 = 9.937F;
            this.Line3.Y1 = 0.328125F;
            this.Line3.Y2 = 0.328F;
            //
            // txtXMLVersionDate
            //
            resources.ApplyResources(this.txtXMLVersionDate, "txtXMLVersionDate");
            this.txtXMLVersionDate.Name = "txtXMLVersionDate";
            //
            // txtUserNameDateTime
            // 
            resources.ApplyResources(this.txtUserNameDateTime, "txtUserNameDateTime");
            this.txtUserNameDateTime.Name = "txtUserNameDateTime";
            //
            // txtDatabaseNameHeader
            //
            resources.ApplyResources(this.txtDatabaseNameHeader, "txtDatabaseNameHeader");
            this.txtDatabaseNameHeader.Name = "txtDatabaseNameHeader";
            //
            // txtBulletinHeader
            //
            resources.ApplyResources(this.txtBulletinHeader, "txtBulletinHeader");
            this.txtBulletinHeader.Name = "txtBulletinHeader";
            //
            // txtKBHeader
            //
            resources.ApplyResources(this.txtKBHeader, "txtKBHeader");
            this.txtKBHeader.Name = "txtKBHeader";
            //
            // txtProductHeader
            //
            resources.ApplyResources(this.txtProductHeader, "txtProductHeader");
            this.txtProductHeader.Name = "txtProductHeader";
            //
            // txtPatchedHeader
            //
            resources.ApplyResources(this.txtPatchedHeader, "txtPatchedHeader");
            this.txtPatchedHeader.Name = "txtPatchedHeader";
             //
            // txtUnpatchedHeader
            //
            resources.ApplyResources(this.txtUnpatchedHeader, "txtUnpatchedHeader");
            this.txtUnpatchedHeader.Name = "txtUnpatchedHeader";
             //
            // txtPatchedPercentHeader
            //
            resources.ApplyResources(this.txtPatchedPercentHeader, "txtPatchedPercentHeader");
            this.txtPatchedPercentHeader.Name = "txtPatchedPercentHeader";
             //
            // txtTotalsHeader
            //
            resources.ApplyResources(this.txtTotalsHeader, "txtTotalsHeader");
            this.txtTotalsHeader.Name = "txtTotalsHeader";
             //
            // txtPatchesInstalledHeader
            //
            resources.ApplyResources(this.txtPatchesInstalledHeader, "txtPatchesInstalledHeader");
            this.txtPatchesInstalledHeader.Name = "txtPatchesInstalledHeader";
             //
            // txtPatchMissingHeader
            //
            resources.ApplyResources(this.txtPatchMissingHeader, "txtPatchMissingHeader");
            this.txtPatchMissingHeader.Name = "txtPatchMissingHeader";
             //
            // txtOveralPctHeader
            //
            resources.ApplyResources(this.txtOveralPctHeader, "txtOveralPctHeader");
            this.txtOveralPctHeader.Name = "txtOveralPctHeader";
            // 
            // Detail
            //
            this.Detail.Controls.AddRange(new ARControl[] {
            this.txtBulletin,
            this.txtQNumber,
            this.txtProdName,
            this.txtFoundOrInstalled,
            this.txtPatchMissing,
            this.txtPatchPercentage});
            this.Detail.Height = 0.219F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.Format += new System.EventHandler(this.Detail_Format);
            // 
            // PageHeader
            // 
            this.PageHeader.Height = 0F;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.CanShrink = true;
            this.PageFooter.Name = "PageFooter";
            // 
            // hdrScan
            // 
            this.hdrScan.Controls.AddRange(new ARControl[] {
            this.txtScanName,
            this.txtConsoleName,
            this.pctPatchStatus,
            this.pctSeverityStatus,
            this.txtXMLVersionDate,
            this.txtUserNameDateTime,
            this.txtDatabaseNameHeader});
            this.hdrScan.DataField = "ScanID";
            this.hdrScan.Height = 3.885417F;
            this.hdrScan.Name = "hdrScan";
            this.hdrScan.Format += new System.EventHandler(this.hdrScan_Format);
            // 
            // ftrScan
            // 
            this.ftrScan.CanShrink = true;
            this.ftrScan.Controls.AddRange(new ARControl[] {
            this.txtTotalPatched,
            this.txtTotalUnpatched,
            this.txtOverall,
            this.Line5,
            this.Line6,
            this.Line7,
            this.txtTotalsHeader,
            this.txtPatchesInstalledHeader,
            this.txtPatchMissingHeader,
            this.txtOveralPctHeader});
            this.ftrScan.Height = 0.9610834F;
            this.ftrScan.KeepTogether = true;
            this.ftrScan.Name = "ftrScan";
            this.ftrScan.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            this.ftrScan.Format += new System.EventHandler(this.ftrScan_Format);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new ARControl[] {
            this.txtBulletinHeader,
            this.txtKBHeader,
            this.txtProductHeader,
            this.txtPatchedHeader,
            this.txtUnpatchedHeader,
            this.txtPatchedPercentHeader});
            this.GroupHeader1.Height = 0.219F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // grpBulletin
            // 
            this.grpBulletin.DataField = "patchBulletinID";
            this.grpBulletin.Height = 0F;
            this.grpBulletin.Name = "grpBulletin";
            // 
            // ftrBulletin
            // 
            this.ftrBulletin.Controls.AddRange(new ARControl[] {
            this.txtPatchesSub,
            this.txtUnpatchedSub,
            this.txtPatchPercent,
            this.Line1,
            this.Line2,
            this.Line3});
            this.ftrBulletin.Height = 0.59375F;
            this.ftrBulletin.KeepTogether = true;
            this.ftrBulletin.Name = "ftrBulletin";
            this.ftrBulletin.Format += new System.EventHandler(this.ftrBulletin_Format);
            // 
            // PatchDeploymentPercentByPatch
            // 
            this.MasterReport = false;
            sqlDBDataSource1.ConnectionString = "Provider=MSDASQL.1;Persist Security Info=False;Data Source=ds";
            sqlDBDataSource1.SQL = "Select * from ";

            this.DataSource = sqlDBDataSource1;
            this.PageSettings.Margins.Bottom = 0.5F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 10F;

            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrScan);
            this.Sections.Add(this.GroupHeader1);
            this.Sections.Add(this.grpBulletin);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.ftrBulletin);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.ftrScan);
            this.Sections.Add(this.PageFooter);
            this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.rptPatchDeploymentPercentByPatch_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProdName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFoundOrInstalled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPatchStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctSeverityStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPatched)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalUnpatched)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnpatchedSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseNameHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchedHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnpatchedHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchedPercentHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalsHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesInstalledHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOveralPctHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        public PatchDeploymentPercentByPatch()
        {
            this.InitializeComponent();
            _reportName = GetType().Name;
            ReportExtensions.SetCacheSettings(this.Document);
        }

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (var conn = new SqlConnection(dbConnectionString))
            {
                Connection.Open(conn);
                return GetDataSet(reportOptions, conn);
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
                throw new InvalidOperationException(Resources.ReportOptionsMustBeSet);
            }

            _reportTemplate = new ReportTemplate(this, _reportOptions, GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape);
            string whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            string sqlAnd = string.IsNullOrEmpty(whereClause) ? string.Empty : string.Format(CultureInfo.InvariantCulture, "AND {0}", whereClause);

            _criteriaBulletin = _reportOptions.CriteriaGroup.GetCriteria("patchBulletinID");
            _criteriaQNumber = _reportOptions.CriteriaGroup.GetCriteria("patchQNumbers");
            _criteriaConsole = _reportOptions.CriteriaGroup.GetCriteria("consoleID");

            string resourceName = _reportOptions.UseAggregate ? "Queries.PatchDeploymentPercentageByPatchAggregate.sql" : "Queries.PatchDeploymentPercentageByPatch.sql";
            string sql = QueryResourceManager.GetQueryResource(resourceName);
            string patchStackQuery = string.Format(CultureInfo.InvariantCulture, sql, sqlAnd);

            var tDataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
            using (var adapter = new SqlDataAdapter(patchStackQuery, dbConnection))
            {
                adapter.SelectCommand.CommandTimeout = 0; // No Timeout
                adapter.Fill(tDataSet, _reportName);
            }
            return tDataSet;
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
                base.Run();
            }
            catch (ApplicationException ae)
            {
                Trace.Out().Warning("Error while running report: {0}", ae);
            }
        }

        public string SelectAvailableCriteriaFields()
        {
            var sb = new ReportMetadataBuilder();
            sb.AppendCriteria("scanID", true, false);
            sb.AppendCriteria("scanUser", true, true);
            sb.AppendCriteria("scanDate", true, true);
            sb.AppendCriteria("prodID", true, false);
            sb.AppendCriteria("spID", true, false);
            sb.AppendCriteria("pspplMSSeverity", true, false);
            sb.AppendCriteria("patchBulletinID", true, true);
            sb.AppendCriteria("patchQNumbers", true, true);
            sb.AppendCriteria("consoleID", true, false);

            return sb.ToString();
        }

        private void Detail_Format(object sender, EventArgs eArgs)
        {
            float missingPatches = txtPatchMissing.Text != null
                ? float.Parse(txtPatchMissing.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo)
                : 0;
            float foundOrInstalled = txtFoundOrInstalled.Text != null
                ? float.Parse(txtFoundOrInstalled.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo)
                : 0;
            if (missingPatches == 0 && foundOrInstalled == 0)
            {
                txtPatchPercentage.Text = 0.ToString(NumberFormatInfo.CurrentInfo);
            }
            else
            {
                txtPatchPercentage.Text = (foundOrInstalled / (missingPatches + foundOrInstalled)).ToString("##0.##%", NumberFormatInfo.CurrentInfo);
            }
        }

        private static string FormatPatchPercentage(TextBox patched, TextBox unPatched)
        {
            int total = int.Parse(patched.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo)
                        + int.Parse(unPatched.Text, NumberStyles.Integer, NumberFormatInfo.CurrentInfo);

            if (total > 0)
            {
                return
                    (float.Parse(patched.Text, NumberStyles.Float, NumberFormatInfo.CurrentInfo) / total).ToString(
                        "##0.##%", NumberFormatInfo.CurrentInfo);
            }
            return "0";
        }

        private void ftrBulletin_Format(object sender, EventArgs eArgs)
        {
            txtPatchPercent.Text = FormatPatchPercentage(txtPatchesSub, txtUnpatchedSub);
        }

        private void ftrScan_Format(object sender, EventArgs eArgs)
        {
            txtOverall.Text = FormatPatchPercentage(txtTotalPatched, txtTotalUnpatched);
        }

        private void hdrScan_Format(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            if (_reportOptions.UseAggregate)
            {
                txtScanName.Text = Resources.AggregatedReport;
                txtXMLVersionDate.Visible = false;
                txtUserNameDateTime.Visible = false;
                txtDatabaseNameHeader.Visible = false;
                txtConsoleName.Visible = false;
            }
            else
            {
                var scanname = string.Empty;
                if (Fields["ScanName"].Value != null)
                {
                    scanname = Fields["ScanName"].Value.ToString();
                }

                object scanDate = Fields["ScanDate"].Value;
                _scanId = ReportExtensions.GetFieldString(Fields["ScanID"]);
                txtScanName.Text = ReportExtensions.GetScanTitle(scanname, scanDate);

                if (Fields["ScanXMLVersion"].Value != null && Fields["ScanXMLDate"].Value != null)
                {
                    txtXMLVersionDate.Text = string.Format(CultureInfo.CurrentCulture,
                        Resources.XmlVersionAndDate_2,
                        Fields["ScanXMLVersion"].Value,
                        ReportExtensions.GetFieldDate(Fields["ScanXMLDate"]));
                }

                if (Fields["ScanUser"].Value != null)
                {
                    txtUserNameDateTime.Text = ReportExtensions.GetUserDateString(Fields["ScanUser"].Value.ToString(), scanDate);
                }
            }

            CriteriaSimple scanCriteria = null;
            if (_scanId != null)
            {
                scanCriteria = new CriteriaSimple("ScanID", _scanId);
            }

            var chartResult = PatchCharting.GetWindowsPatchStatusChart(
                _reportOptions.UseAggregate, scanCriteria, _criteriaConsole, _criteriaQNumber, _criteriaBulletin);

            ChartRendering.CreateImage(chartResult.Item1, pctPatchStatus);
            ChartRendering.CreateImage(PatchCharting.GetSeverityStatusChart(
                _reportOptions.UseAggregate, scanCriteria, _criteriaConsole, _criteriaQNumber, _criteriaBulletin), pctSeverityStatus);
        }

        private void rptPatchDeploymentPercentByPatch_ReportStart(object sender, EventArgs eArgs)
        {
            if (_reportOptions.UseAggregate)
            {
                hdrScan.DataField = null;
            }
        }
    }
}
