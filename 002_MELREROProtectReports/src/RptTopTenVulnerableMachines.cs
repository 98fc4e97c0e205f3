using MELRERO.Data;
using MELRERO.Data.Protect.Patches;
using MELRERO.ReportEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Drawing;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;

namespace MELRERO.Protect.Reports
{
    public sealed class RptTopTenVulnerableMachines : SectionReport, IReport
    {
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrMachine;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrSummary;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrColumnHeadings;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrMachine;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrSummary;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgPatchStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScannedByHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDateHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleNameHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinNumber;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinNumberTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtFoundPatchesHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtInstalledPatchesHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKBNumber;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKBTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatchesHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingSPsHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFoundCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchInstalledCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchStatusTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverity;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverityTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line3;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.SubReport srpTopTenVulnerableMachines;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsole;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachine;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanUser;

        private readonly string _reportName;

        private DataTable _dataTable;
        private DataSet _reportDataSource;

        ReportOptions _reportOptions;
        
        private ReportTemplate _reportTemplate;

        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptTopTenVulnerableMachines));
            this.txtBulletinTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrSummary = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrSummary = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrColumnHeadings = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.txtSeverity = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinNumber = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtKBNumber = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.imgPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.Line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.srpTopTenVulnerableMachines = new GrapeCity.ActiveReports.SectionReportModel.SubReport();
            this.txtMachine = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingPatchesHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtFoundPatchesHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchFoundCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingSPsHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePackMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtInstalledPatchesHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchInstalledCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScannedByHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanUser = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDateHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsole = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtPatchStatusTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtKBTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinNumberTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtSeverityTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPatchStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFoundPatchesHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPsHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstalledPatchesHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchInstalledCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScannedByHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleNameHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchStatusTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinNumberTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeverityTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtBulletinTitle
            // 
            resources.ApplyResources(this.txtBulletinTitle, "txtBulletinTitle");
            this.txtBulletinTitle.Name = "txtBulletinTitle";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtBulletinTitle,
            this.txtSeverity,
            this.txtBulletinNumber,
            this.txtKBNumber,
            this.imgPatchStatus,
            this.Line3});
            this.Detail.Height = 0.3618056F;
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
            this.PageHeader.Height = 0F;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.Height = 0F;
            this.PageFooter.Name = "PageFooter";
            // 
            // hdrSummary
            // 
            this.hdrSummary.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.srpTopTenVulnerableMachines});
            this.hdrSummary.Height = 1.072222F;
            this.hdrSummary.Name = "hdrSummary";
            this.hdrSummary.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            // 
            // ftrSummary
            // 
            this.ftrSummary.Height = 0F;
            this.ftrSummary.Name = "ftrSummary";
            // 
            // hdrMachine
            // 
            this.hdrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachine,
            this.txtMissingPatchesHeader,
            this.txtPatchMissingCount,
            this.txtFoundPatchesHeader,
            this.txtPatchFoundCount,
            this.txtMissingSPsHeader,
            this.txtServicePackMissingCount,
            this.txtInstalledPatchesHeader,
            this.txtPatchInstalledCount,
            this.txtScannedByHeader,
            this.txtScanUser,
            this.txtScanDateHeader,
            this.txtScanDate,
            this.txtConsoleNameHeader,
            this.txtConsole});
            this.hdrMachine.DataField = "smachID";
            this.hdrMachine.Height = 0.9791667F;
            this.hdrMachine.Name = "hdrMachine";
            this.hdrMachine.Format += new System.EventHandler(this.HdrMachineFormat);
            // 
            // ftrMachine
            // 
            this.ftrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line2});
            this.ftrMachine.Height = 0.08333334F;
            this.ftrMachine.Name = "ftrMachine";
            // 
            // hdrColumnHeadings
            // 
            this.hdrColumnHeadings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.hdrColumnHeadings.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtPatchStatusTitle,
            this.txtKBTitle,
            this.txtBulletinNumberTitle,
            this.txtSeverityTitle,
            this.txtBulletinHeader});
            this.hdrColumnHeadings.DataField = "smachID";
            this.hdrColumnHeadings.Height = 0.313F;
            this.hdrColumnHeadings.Name = "hdrColumnHeadings";
            this.hdrColumnHeadings.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
            this.hdrColumnHeadings.Format += new System.EventHandler(this.HdrColumnHeadingsFormat);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // txtSeverity
            // 
            resources.ApplyResources(this.txtSeverity, "txtSeverity");
            this.txtSeverity.MultiLine = false;
            this.txtSeverity.Name = "txtSeverity";
            // 
            // txtBulletinNumber
            // 
            this.txtBulletinNumber.DataField = "patchBulletinID";
            resources.ApplyResources(this.txtBulletinNumber, "txtBulletinNumber");
            this.txtBulletinNumber.MultiLine = false;
            this.txtBulletinNumber.Name = "txtBulletinNumber";
            // 
            // txtKBNumber
            // 
            this.txtKBNumber.DataField = "patchQNumbers";
            resources.ApplyResources(this.txtKBNumber, "txtKBNumber");
            this.txtKBNumber.Name = "txtKBNumber";
            // 
            // imgPatchStatus
            // 
            resources.ApplyResources(this.imgPatchStatus, "imgPatchStatus");
            this.imgPatchStatus.ImageBytes = null;
            this.imgPatchStatus.LineColor = System.Drawing.Color.Black;
            this.imgPatchStatus.LineWeight = 1F;
            this.imgPatchStatus.Name = "imgPatchStatus";
            // 
            // Line3
            // 
            this.Line3.AnchorBottom = true;
            resources.ApplyResources(this.Line3, "Line3");
            this.Line3.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line3.LineWeight = 1F;
            this.Line3.Name = "Line3";
            this.Line3.X1 = 0F;
            this.Line3.X2 = 10F;
            this.Line3.Y1 = 0.21F;
            this.Line3.Y2 = 0.21F;
            // 
            // srpTopTenVulnerableMachines
            // 
            this.srpTopTenVulnerableMachines.CloseBorder = false;
            resources.ApplyResources(this.srpTopTenVulnerableMachines, "srpTopTenVulnerableMachines");
            this.srpTopTenVulnerableMachines.Name = "srpTopTenVulnerableMachines";
            this.srpTopTenVulnerableMachines.Report = null;
            this.srpTopTenVulnerableMachines.Tag = "";
            // 
            // txtMachine
            // 
            resources.ApplyResources(this.txtMachine, "txtMachine");
            this.txtMachine.Name = "txtMachine";
            // 
            // txtMissingPatchesHeader
            // 
            resources.ApplyResources(this.txtMissingPatchesHeader, "txtMissingPatchesHeader");
            this.txtMissingPatchesHeader.Name = "txtMissingPatchesHeader";
            // 
            // txtPatchMissingCount
            // 
            resources.ApplyResources(this.txtPatchMissingCount, "txtPatchMissingCount");
            this.txtPatchMissingCount.Name = "txtPatchMissingCount";
            // 
            // txtFoundPatchesHeader
            // 
            resources.ApplyResources(this.txtFoundPatchesHeader, "txtFoundPatchesHeader");
            this.txtFoundPatchesHeader.Name = "txtFoundPatchesHeader";
            // 
            // txtPatchFoundCount
            // 
            resources.ApplyResources(this.txtPatchFoundCount, "txtPatchFoundCount");
            this.txtPatchFoundCount.Name = "txtPatchFoundCount";
            // 
            // txtMissingSPsHeader
            // 
            resources.ApplyResources(this.txtMissingSPsHeader, "txtMissingSPsHeader");
            this.txtMissingSPsHeader.Name = "txtMissingSPsHeader";
            // 
            // txtServicePackMissingCount
            // 
            resources.ApplyResources(this.txtServicePackMissingCount, "txtServicePackMissingCount");
            this.txtServicePackMissingCount.Name = "txtServicePackMissingCount";
            // 
            // txtInstalledPatchesHeader
            // 
            resources.ApplyResources(this.txtInstalledPatchesHeader, "txtInstalledPatchesHeader");
            this.txtInstalledPatchesHeader.Name = "txtInstalledPatchesHeader";
            // 
            // txtPatchInstalledCount
            // 
            resources.ApplyResources(this.txtPatchInstalledCount, "txtPatchInstalledCount");
            this.txtPatchInstalledCount.Name = "txtPatchInstalledCount";
            // 
            // txtScannedByHeader
            // 
            resources.ApplyResources(this.txtScannedByHeader, "txtScannedByHeader");
            this.txtScannedByHeader.Name = "txtScannedByHeader";
            // 
            // txtScanUser
            // 
            this.txtScanUser.DataField = "ScanUser";
            resources.ApplyResources(this.txtScanUser, "txtScanUser");
            this.txtScanUser.Name = "txtScanUser";
            // 
            // txtScanDateHeader
            // 
            resources.ApplyResources(this.txtScanDateHeader, "txtScanDateHeader");
            this.txtScanDateHeader.Name = "txtScanDateHeader";
            // 
            // txtScanDate
            // 
            this.txtScanDate.DataField = "ScanDate";
            resources.ApplyResources(this.txtScanDate, "txtScanDate");
            this.txtScanDate.Name = "txtScanDate";
            // 
            // txtConsoleNameHeader
            // 
            resources.ApplyResources(this.txtConsoleNameHeader, "txtConsoleNameHeader");
            this.txtConsoleNameHeader.Name = "txtConsoleNameHeader";
            // 
            // txtConsole
            // 
            this.txtConsole.DataField = "consolename";
            resources.ApplyResources(this.txtConsole, "txtConsole");
            this.txtConsole.Name = "txtConsole";
            // 
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line2.LineWeight = 1F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 0F;
            this.Line2.X2 = 10F;
            this.Line2.Y1 = 0.04166667F;
            this.Line2.Y2 = 0.04166667F;
            // 
            // txtPatchStatusTitle
            // 
            resources.ApplyResources(this.txtPatchStatusTitle, "txtPatchStatusTitle");
            this.txtPatchStatusTitle.Name = "txtPatchStatusTitle";
            // 
            // txtKBTitle
            // 
            resources.ApplyResources(this.txtKBTitle, "txtKBTitle");
            this.txtKBTitle.Name = "txtKBTitle";
            // 
            // txtBulletinNumberTitle
            // 
            resources.ApplyResources(this.txtBulletinNumberTitle, "txtBulletinNumberTitle");
            this.txtBulletinNumberTitle.Name = "txtBulletinNumberTitle";
            // 
            // txtSeverityTitle
            // 
            resources.ApplyResources(this.txtSeverityTitle, "txtSeverityTitle");
            this.txtSeverityTitle.Name = "txtSeverityTitle";
            // 
            // txtBulletinHeader
            // 
            resources.ApplyResources(this.txtBulletinHeader, "txtBulletinHeader");
            this.txtBulletinHeader.Name = "txtBulletinHeader";
            // 
            // RptTopTenVulnerableMachines
            // 
            this.MasterReport = false;
            this.PageSettings.Margins.Bottom = 0.5F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 9.989584F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrSummary);
            this.Sections.Add(this.hdrMachine);
            this.Sections.Add(this.hdrColumnHeadings);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.ftrMachine);
            this.Sections.Add(this.ftrSummary);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-s" +
                        "ize: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: " +
                        "1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight" +
                        ": bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPatchStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFoundPatchesHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPsHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstalledPatchesHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchInstalledCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScannedByHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleNameHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchStatusTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinNumberTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeverityTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        public RptTopTenVulnerableMachines()
        {
            InitializeComponent();

            _reportName = GetType().Name;

            Document.SetCacheSettings();
        }

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (var connection = new SqlConnection(dbConnectionString))
            {
                Data.DbAccessLayer.Connection.Open(connection);

                return GetDataSet(reportOptions, connection);
            }
        }

        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;

            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            var criteriaScanId = _reportOptions.CriteriaGroup.GetCriteria("ScanID");
            var criteriaConsole = _reportOptions.CriteriaGroup.GetCriteria("ConsoleID");

            // do not use the report options, it blocks the SectionReports dataset property
            _dataTable = GetTopTenVulnerableMachinesDataTable(criteriaScanId, criteriaConsole, _reportOptions.UseAggregate, dbConnection);

            if (_reportOptions != null)
            {
                _reportTemplate = new ReportTemplate(this, _reportOptions, PageOrientation.Landscape);
            }

            if (_dataTable.Rows.Count == 0)
            {
                _reportDataSource = new DataSet(_reportName);
                _reportDataSource.Locale = CultureInfo.InvariantCulture;
                _reportDataSource.Tables.Add(_reportName);
                return _reportDataSource;
            }

            var subReport = new RptTopTenVulnerableMachinesSubReport(_dataTable, _reportOptions.UseAggregate);
            srpTopTenVulnerableMachines.Report = subReport;

            var source = _reportOptions != null && _reportOptions.UseAggregate ?
                AggregateSource() : ReportSource();

            var whereClause = string.Empty;

            if (_reportOptions != null)
            {
                whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(true);
            }

            var builder = new SqlBuilder();
            builder.Append("SELECT * FROM (");
            builder.Append(source);
            builder.Append(") AS ");
            builder.Append(_reportName);
            builder.Append(" ");
            builder.Append(whereClause);
            builder.Append(" ");

            // call the switch sort extension to get the field switch sort collection
            var fieldCollection = new SwitchFieldCollection
            {
                { SqlBuilder.ExpressionServicePackMissing, "0" }, // Service Pack Missing
                { SqlBuilder.ExpressionPatchMissing, "1" }, // Patch Missing
                { SqlBuilder.ExpressionPatchFoundOrInstalled, "2" }, // Patch Found OR Patch Installed
                { SqlBuilder.ExpressionItemInformationOrNote, "3" } // Note or Information
            };

            builder.Append("ORDER BY   ");
            builder.Append("\tsmachID ASC, ");
            builder.AppendSwitchField(fieldCollection);
            builder.Append("\tpspplMSSeverity ASC,\t");
            builder.Append("\tpatchBulletinID,   ");
            builder.Append("\tpatchQNumbers   ");

            var dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;

            using (var command = new SqlCommand(builder.ToString(), dbConnection))
            {
                // The Timeout period is set to infinite because there may
                //  be frequently cases when these queries will take some
                //  time to process (See Bug 4761 for justification).
                command.CommandTimeout = 0;

                using (var dataAdapter = new SqlDataAdapter(command))
                {
                    dataAdapter.Fill(dataSet, _reportName);
                }
            }

            return dataSet;
        }

        public string ReportSource()
        {
            var scanMachineIds = new StringBuilder();

            foreach (DataRow row in _dataTable.Rows)
            {
                scanMachineIds.Append(row["smachID"]?.ToString() + ",");
            }

            var scanMachineFilter = string.Empty;
            if (scanMachineIds.Length > 0)
            {
                scanMachineIds.Remove(scanMachineIds.Length - 1, 1);
                scanMachineFilter = string.Format(CultureInfo.InvariantCulture, " ScanMachines.smachID in({0})   ", scanMachineIds);
            }
            var builder = new SqlBuilder();

            builder.Append(@"SELECT TOP 100 PERCENT
                            ConsoleIdentity.consoleID,
                            ConsoleIdentity.consoleName,
                            Patches.patchBulletinID,
                            Patches.patchQNumbers,
                            Patches.patchBulletinTitle,
                            Patches.patchDescription,
                            Patches.patchLevel,
                            ScanItems.itemType,
                            Scans.ScanUser,
                            Scans.ScanDate,
                            ScanMachines.smachID,
                            ScanMachines.ipAddress,
                            ScanMachines.smachName,
                            ScanMachines.smachDomainName,
                            ScanMachines.smachScanID AS scanID,
                            LinkPatchProduct.pspplMSSeverity
                        FROM
                            Scans
                        INNER JOIN
                            ScanMachines ON
                                ScanMachines.smachScanID = Scans.ScanID
                        INNER JOIN
                            ScanItems ON
                                ScanMachines.smachID = ScanItems.itemMachineID
                        INNER JOIN
                            LinkPatchProduct ON
                                LinkPatchProduct.pspplID = ScanItems.itempspplID
                        INNER JOIN
                            Patches ON
                                Patches.patchID = LinkPatchProduct.pspplpatchID
                        LEFT OUTER JOIN
                            ConsoleIdentity ON
                                ConsoleIdentity.consoleID = Scans.scanConsoleID
                        WHERE
                            Scans.scanType = 1 AND
                            Patches.patchLevel IN (0,1) AND ");
            builder.Append(scanMachineFilter);

            builder.Append("ORDER BY   ");
            builder.Append("ScanMachines.smachID ASC,\t");

            builder.Append("\tPatches.patchBulletinID,   ");
            builder.Append("\tPatches.patchQNumbers   ");
            builder.FormattingClean();
            return builder.ToString();
        }

        public DataSet ReportDataSource => _reportDataSource;

        public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument => Document;

        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested) { return; }

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);
            if (cancellationToken.IsCancellationRequested) { return; }

            DataSource = _reportDataSource;
            DataMember = _reportName;

            // The exception catching was moved
            // here from RunReport (VANTAGE-35984).
            try { base.Run(); }
            catch (ApplicationException e) { Trace.Out().Warning("Error while running report: {0}", e); }
        }

        public string SelectAvailableCriteriaFields()
        {
            var sb = new ReportMetadataBuilder();

            sb.AppendCriteria("scanID", true, false);
            sb.AppendCriteria("scanUser", true, false);
            sb.AppendCriteria("scanDate", true, false);
            sb.AppendCriteria("consoleID", true, false);

            return sb.ToString();
        }

        private string AggregateSource()
        {
            var scanMachineIds = new StringBuilder();
            var sortOrder = 1;

            var switchList = new SwitchFieldCollection();

            foreach (DataRow row in _dataTable.Rows)
            {
                scanMachineIds.Append(row["smachID"]?.ToString() + ",");

                // Console Sort
                switchList.Add(row["smachID"].ToString(), sortOrder.ToString(NumberFormatInfo.InvariantInfo));
                sortOrder++;
            }

            var scanMachineFilter = string.Empty;
            if (scanMachineIds.Length > 0)
            {
                scanMachineIds.Remove(scanMachineIds.Length - 1, 1);
                scanMachineFilter = string.Format(CultureInfo.InvariantCulture, " ScanMachines.smachID in({0})   ", scanMachineIds);
            }
            var builder = new SqlBuilder();

            builder.Append(@"SELECT TOP 100 PERCENT
                            ConsoleIdentity.consoleID,
                            ConsoleIdentity.consoleName,
                            Patches.patchBulletinID, 
                            Patches.patchQNumbers, 
                            Patches.patchBulletinTitle, 
                            Patches.patchDescription, 
                            Patches.patchLevel, 
                            ScanItems.itemType, 
                            Scans.ScanUser, 
                            Scans.ScanDate, 
                            ScanMachines.smachID, 
                            ScanMachines.ipAddress, 
                            ScanMachines.smachName, 
                            ScanMachines.smachDomainName, 
                            ScanMachines.smachScanID AS scanID, 
                            LinkPatchProduct.pspplMSSeverity 
                    FROM 
                        ManagedMachines 
                    INNER JOIN 
                        Scans ON
                            Scans.ScanID = ManagedMachines.lastPatchScanId
                    INNER JOIN
                        ScanMachines ON
                            Scans.ScanID = ScanMachines.smachScanID AND
                            ScanMachines.smachmmKey = ManagedMachines.mmKey
                    INNER JOIN 
                        ScanItems ON
                            ScanItems.itemMachineID = ScanMachines.smachID
                    INNER JOIN
                        LinkPatchProduct ON
                            ScanItems.itempspplID = LinkPatchProduct.pspplID
                    INNER JOIN
                        Patches ON
                            Patches.patchID = LinkPatchProduct.pspplpatchID
                    RIGHT OUTER JOIN
                        ConsoleIdentity ON
                            ConsoleIdentity.consoleID = Scans.scanConsoleID
                    WHERE 
                        Scans.scanType = 1 AND
                        Patches.patchLevel IN (0, 1) AND ");
            builder.Append(scanMachineFilter);

            // Switch Sort
            var switchSortList = new SwitchFieldCollection();
            switchSortList.Add(SqlBuilder.ExpressionServicePackMissing, "0");
            switchSortList.Add(SqlBuilder.ExpressionPatchMissing, "1");
            switchSortList.Add(SqlBuilder.ExpressionPatchFoundOrInstalled, "2");
            switchSortList.Add(SqlBuilder.ExpressionItemInformationOrNote, "3");

            builder.Append("ORDER BY   ");
            builder.AppendSwitchField(switchList, "smachID", null);
            builder.AppendSwitchField(switchSortList);

            builder.Append("\tPatches.patchBulletinID,   ");
            builder.Append("\tPatches.patchQNumbers   ");
            builder.FormattingClean();
            return builder.ToString();
        }

        private void DetailFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData) { return; }

            imgPatchStatus.Image = ReportExtensions.GetPatchStatusImage(
                // the item may be null for all sort of reasons, so convert from database directly
                DbNullConvert.ToEnum(Fields["itemType"].Value, ItemType.ManualCheck),
                // the patch level may be 0 or 1 or some other unexpected value, or an empty string
                ReportExtensions.GetFieldPatchLevelType(Fields["patchLevel"]));
            txtBulletinTitle.Text = Fields["patchBulletinTitle"].Value.ToString();
            txtSeverity.Text = ReportExtensions.GetSeverity(Fields["pspplMSSeverity"]);
        }

        /// <summary>
        ///   Builds a data table consisting of the Machine and
        ///   associated vulnerability and patch Status
        /// </summary>
        private static DataTable GetTopTenVulnerableMachinesDataTable(CriteriaBase criteriaScanId, CriteriaBase criteriaConsole, bool useAggregate, SqlConnection connection)
        {
            const string queryResourceString = "Queries.TopTenVulnerableMachines.sql";
            const string queryResourceAggregate = "Queries.TopTenVulnerableMachinesAggregate.sql";

            var sql = QueryResourceManager.GetQueryResource(useAggregate ? queryResourceAggregate : queryResourceString);
            var filter = PatchCharting.BuildScanConsoleFilter(criteriaScanId, criteriaConsole);

            using (var command = new SqlCommand(string.Format(CultureInfo.InvariantCulture, sql, filter), connection))
            {
                // The Timeout period is set to infinite because there may
                //  be frequently cases when these queries will take some
                //  time to process (See Bug 4761 for justification).
                command.CommandTimeout = 0;

                using (var dataAdapter = new SqlDataAdapter(command))
                {
                    var ds = new DataSet { Locale = CultureInfo.InvariantCulture };
                    dataAdapter.Fill(ds);
                    return ds.Tables[0];
                }
            }
        }

        private void HdrColumnHeadingsFormat(object sender, EventArgs eArgs)
        {
        }

        private void HdrMachineFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData) { return; }

            txtMachine.Text = ReportExtensions.GetMachineTitleString(Fields);

            var dataView = new DataView(_dataTable);

            dataView.RowFilter = "smachID = " + Fields["smachID"].Value;

            txtPatchMissingCount.Text = dataView[0]["PatchMissing"].ToString();
            txtServicePackMissingCount.Text = dataView[0]["ServicePackMissing"].ToString();
            txtPatchFoundCount.Text = dataView[0]["PatchFound"].ToString();
            txtPatchInstalledCount.Text = dataView[0]["PatchInstalled"].ToString();
        }
    }
}
