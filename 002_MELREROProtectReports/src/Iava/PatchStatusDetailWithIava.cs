using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;

using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;

using DDCssLib;

using MELRERO.Data;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;

using SST = MELRERO.Protect.Reports.Properties.Resources;

namespace MELRERO.Protect.Reports.Iava
{
    public sealed class PatchStatusDetailWithIava : SectionReport, IReport
    {
        /// <summary>
        /// Name of this report.
        /// </summary>
        private readonly string _sReportName;
        /// <summary>
        /// DataSet with the records of the report.
        /// </summary>
        private DataSet _reportDataSource;
        /// <summary>
        /// Options for running the report.
        /// </summary>
        private ReportOptions _reportOptions;
        /// <summary>
        /// Controls the execution of the report against its data source.
        /// </summary>
        private ReportTemplate _reportTemplate;

        private bool _sortByIavaId;

        #region ActiveReports Designer generated code
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;

        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrPatchSummary;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtNumbers;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachinesWithPatchesInstalledHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachinesMissingPatchesHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverity;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverityValue;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgSeverity;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtComments;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchComment;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFoundOrInstalledCount;

        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrPatchStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddressHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNameHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLangHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDateHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtInstalledOnHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgType;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtStatusHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Line linMachines;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProductHeader;

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachine;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddress;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLanguage;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtInstalledOnDate;

        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIAVA;

        private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProduct;

        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter2;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;

        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchStatusDetailWithIava));
            GrapeCity.ActiveReports.Data.OleDBDataSource oleDBDataSource1 = new GrapeCity.ActiveReports.Data.OleDBDataSource();
            this.txtMachine = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIPAddress = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLanguage = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtInstalledOnDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtProduct = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtNumbers = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachinesWithPatchesInstalledHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachinesMissingPatchesHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtSeverity = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtSeverityValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.imgSeverity = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtComments = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchComment = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchFoundOrInstalledCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIAVA = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIPAddressHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLangHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDateHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtInstalledOnHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.imgType = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtStatusHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.linMachines = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtProductHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrPatchSummary = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter2 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstalledOnDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesWithPatchesInstalledHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesMissingPatchesHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeverityValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSeverity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundOrInstalledCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIAVA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddressHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLangHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstalledOnHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatusHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtMachine
            // 
            resources.ApplyResources(this.txtMachine, "txtMachine");
            this.txtMachine.Name = "txtMachine";
            // 
            // txtIPAddress
            // 
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // txtDomainName
            // 
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
            this.txtDomainName.Name = "txtDomainName";
            // 
            // txtLanguage
            // 
            resources.ApplyResources(this.txtLanguage, "txtLanguage");
            this.txtLanguage.Name = "txtLanguage";
            // 
            // txtScanDate
            // 
            resources.ApplyResources(this.txtScanDate, "txtScanDate");
            this.txtScanDate.Name = "txtScanDate";
            // 
            // txtInstalledOnDate
            // 
            resources.ApplyResources(this.txtInstalledOnDate, "txtInstalledOnDate");
            this.txtInstalledOnDate.Name = "txtInstalledOnDate";
            // 
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line2.LineWeight = 1F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 0.125F;
            this.Line2.X2 = 7.5F;
            this.Line2.Y1 = 0.168F;
            this.Line2.Y2 = 0.168F;
            // 
            // txtProduct
            // 
            resources.ApplyResources(this.txtProduct, "txtProduct");
            this.txtProduct.Name = "txtProduct";
            // 
            // txtNumbers
            // 
            resources.ApplyResources(this.txtNumbers, "txtNumbers");
            this.txtNumbers.Name = "txtNumbers";
            // 
            // txtTitle
            // 
            this.txtTitle.DataField = "patchBulletinTitle";
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            // 
            // txtMachinesWithPatchesInstalledHeader
            // 
            resources.ApplyResources(this.txtMachinesWithPatchesInstalledHeader, "txtMachinesWithPatchesInstalledHeader");
            this.txtMachinesWithPatchesInstalledHeader.Name = "txtMachinesWithPatchesInstalledHeader";
            // 
            // txtMachinesMissingPatchesHeader
            // 
            resources.ApplyResources(this.txtMachinesMissingPatchesHeader, "txtMachinesMissingPatchesHeader");
            this.txtMachinesMissingPatchesHeader.Name = "txtMachinesMissingPatchesHeader";
            // 
            // txtSeverity
            // 
            resources.ApplyResources(this.txtSeverity, "txtSeverity");
            this.txtSeverity.Name = "txtSeverity";
            // 
            // txtSeverityValue
            // 
            resources.ApplyResources(this.txtSeverityValue, "txtSeverityValue");
            this.txtSeverityValue.Name = "txtSeverityValue";
            // 
            // imgSeverity
            // 
            resources.ApplyResources(this.imgSeverity, "imgSeverity");
            this.imgSeverity.ImageBytes = null;
            this.imgSeverity.LineColor = System.Drawing.Color.Black;
            this.imgSeverity.LineWeight = 1F;
            this.imgSeverity.Name = "imgSeverity";
            // 
            // txtComments
            // 
            resources.ApplyResources(this.txtComments, "txtComments");
            this.txtComments.Name = "txtComments";
            // 
            // txtPatchComment
            // 
            resources.ApplyResources(this.txtPatchComment, "txtPatchComment");
            this.txtPatchComment.Name = "txtPatchComment";
            // 
            // txtPatchMissingCount
            // 
            this.txtPatchMissingCount.DataField = "PatchMissing";
            resources.ApplyResources(this.txtPatchMissingCount, "txtPatchMissingCount");
            this.txtPatchMissingCount.Name = "txtPatchMissingCount";
            this.txtPatchMissingCount.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.SubTotal;
            // 
            // txtPatchFoundOrInstalledCount
            // 
            this.txtPatchFoundOrInstalledCount.DataField = "PatchFound";
            resources.ApplyResources(this.txtPatchFoundOrInstalledCount, "txtPatchFoundOrInstalledCount");
            this.txtPatchFoundOrInstalledCount.Name = "txtPatchFoundOrInstalledCount";
            this.txtPatchFoundOrInstalledCount.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.SubTotal;
            // 
            // txtIAVA
            // 
            resources.ApplyResources(this.txtIAVA, "txtIAVA");
            this.txtIAVA.Name = "txtIAVA";
            // 
            // txtIPAddressHeader
            // 
            resources.ApplyResources(this.txtIPAddressHeader, "txtIPAddressHeader");
            this.txtIPAddressHeader.Name = "txtIPAddressHeader";
            // 
            // txtMachineNameHeader
            // 
            resources.ApplyResources(this.txtMachineNameHeader, "txtMachineNameHeader");
            this.txtMachineNameHeader.Name = "txtMachineNameHeader";
            // 
            // txtDomainHeader
            // 
            resources.ApplyResources(this.txtDomainHeader, "txtDomainHeader");
            this.txtDomainHeader.Name = "txtDomainHeader";
            // 
            // txtLangHeader
            // 
            resources.ApplyResources(this.txtLangHeader, "txtLangHeader");
            this.txtLangHeader.Name = "txtLangHeader";
            // 
            // txtScanDateHeader
            // 
            resources.ApplyResources(this.txtScanDateHeader, "txtScanDateHeader");
            this.txtScanDateHeader.Name = "txtScanDateHeader";
            // 
            // txtInstalledOnHeader
            // 
            resources.ApplyResources(this.txtInstalledOnHeader, "txtInstalledOnHeader");
            this.txtInstalledOnHeader.Name = "txtInstalledOnHeader";
            // 
            // imgType
            // 
            resources.ApplyResources(this.imgType, "imgType");
            this.imgType.ImageBytes = null;
            this.imgType.LineColor = System.Drawing.Color.Black;
            this.imgType.LineWeight = 1F;
            this.imgType.Name = "imgType";
            // 
            // txtStatusHeader
            // 
            resources.ApplyResources(this.txtStatusHeader, "txtStatusHeader");
            this.txtStatusHeader.Name = "txtStatusHeader";
            // 
            // linMachines
            // 
            resources.ApplyResources(this.linMachines, "linMachines");
            this.linMachines.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.linMachines.LineWeight = 3F;
            this.linMachines.Name = "linMachines";
            this.linMachines.X1 = 0.125F;
            this.linMachines.X2 = 7.5F;
            this.linMachines.Y1 = 0.4166667F;
            this.linMachines.Y2 = 0.4166667F;
            // 
            // Line1
            // 
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Line1.LineWeight = 1F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 0.125F;
            this.Line1.X2 = 7.5F;
            this.Line1.Y1 = 0.208F;
            this.Line1.Y2 = 0.208F;
            // 
            // txtProductHeader
            // 
            resources.ApplyResources(this.txtProductHeader, "txtProductHeader");
            this.txtProductHeader.Name = "txtProductHeader";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachine,
            this.txtIPAddress,
            this.txtDomainName,
            this.txtLanguage,
            this.txtScanDate,
            this.txtInstalledOnDate,
            this.Line2,
            this.txtProduct});
            this.Detail.Height = 0.2083333F;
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
            // hdrPatchSummary
            // 
            this.hdrPatchSummary.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtNumbers,
            this.txtTitle,
            this.txtSeverity,
            this.txtSeverityValue,
            this.imgSeverity,
            this.txtComments,
            this.txtPatchComment,
            this.txtPatchMissingCount,
            this.txtPatchFoundOrInstalledCount,
            this.txtIAVA,
            this.txtMachinesMissingPatchesHeader,
            this.txtMachinesWithPatchesInstalledHeader});
            this.hdrPatchSummary.DataField = "patchID";
            this.hdrPatchSummary.Height = 0.854F;
            this.hdrPatchSummary.Name = "hdrPatchSummary";
            this.hdrPatchSummary.Format += new System.EventHandler(this.HdrPatchSummaryFormat);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // hdrPatchStatus
            // 
            this.hdrPatchStatus.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtIPAddressHeader,
            this.txtMachineNameHeader,
            this.txtDomainHeader,
            this.txtLangHeader,
            this.txtScanDateHeader,
            this.txtInstalledOnHeader,
            this.imgType,
            this.txtStatusHeader,
            this.linMachines,
            this.Line1,
            this.txtProductHeader});
            this.hdrPatchStatus.DataField = "PatchMissing";
            this.hdrPatchStatus.Height = 0.4270833F;
            this.hdrPatchStatus.Name = "hdrPatchStatus";
            this.hdrPatchStatus.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
            this.hdrPatchStatus.Format += new System.EventHandler(this.HdrPatchStatusFormat);
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Height = 0F;
            this.GroupFooter2.Name = "GroupFooter2";
            // 
            // 
            // 
            this.MasterReport = false;
            oleDBDataSource1.ConnectionString = "Provider=MSDASQL.1;Persist Security Info=False;Data Source=ds";
            oleDBDataSource1.SQL = "Select * from ";
            this.DataSource = oleDBDataSource1;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.5F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrPatchSummary);
            this.Sections.Add(this.hdrPatchStatus);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter2);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; fon" +
                        "t-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: ital" +
                        "ic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstalledOnDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesWithPatchesInstalledHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesMissingPatchesHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeverityValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundOrInstalledCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIAVA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddressHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLangHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInstalledOnHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStatusHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        public PatchStatusDetailWithIava()
        {
            InitializeComponent();

            _sReportName = GetType().Name;

            Document.SetCacheSettings();
        }

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (var dbConnection = new System.Data.SqlClient.SqlConnection(dbConnectionString))
            {
                MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);

                return GetDataSet(reportOptions, dbConnection);
            }
        }

        public DataSet GetDataSet(ReportOptions reportOptions, System.Data.SqlClient.SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;
            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(System.Data.SqlClient.SqlConnection dbConnection)
        {
            if (_reportOptions == null)
            {
                throw new InvalidOperationException(SST.ReportOptionsMustBeSet);
            }

            _reportTemplate = new ReportTemplate(this, _reportOptions);

            string sqlWhere = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);

            string sqlCriteria = !string.IsNullOrEmpty(sqlWhere)
                ? string.Format(CultureInfo.InvariantCulture, "AND {0}", sqlWhere)
                : string.Empty;

            string sqlFmt = QueryResourceManager.GetQueryResource(
                _reportOptions.UseAggregate
                ? "Iava.Queries.PatchStatusDetailAggregate.sql"
                : "Iava.Queries.PatchStatusDetail.sql");

            var sqlStatement = new StringBuilder(string.Format(CultureInfo.InvariantCulture, sqlFmt, sqlCriteria));

            if (_sortByIavaId)
            {
                sqlStatement.Append(",iavaId ASC");
            }

            var reportDataSource = new DataSet
            {
                Locale = CultureInfo.InvariantCulture
            };

            using (var command = new System.Data.SqlClient.SqlCommand(
                    sqlStatement.ToString(), dbConnection))
            {
                command.CommandTimeout = 0;

                using (var adapter = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    adapter.Fill(reportDataSource, _sReportName);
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
            get
            {
                return Document;
            }
        }

        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            _sortByIavaId = (bool)state;

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            DataSource = _reportDataSource;
            DataMember = _sReportName;

            try
            {
                Run();
            }
            catch (ApplicationException ex)
            {
                Trace.Out().Warning("Error while running report: {0}", ex);
            }
        }

        /// <summary>
        /// Identifies which criteria fields are available for the report and can be
        /// appended to the report creation form's WHERE clause query.
        /// </summary>
        public string SelectAvailableCriteriaFields()
        {
            var metadataBuilder = new ReportMetadataBuilder();

            metadataBuilder.AppendCriteria("scanID", true);
            metadataBuilder.AppendCriteria("prodID", true);
            metadataBuilder.AppendCriteria("mmOSID", true);
            metadataBuilder.AppendCriteria("spplID", true);
            metadataBuilder.AppendCriteria("pspplMSSeverity", true);
            metadataBuilder.AppendCriteria("pspplAnnotation", true);
            metadataBuilder.AppendCriteria("itemType", true, true);
            metadataBuilder.AppendCriteria("smachName", true, true);
            metadataBuilder.AppendCriteria("smachDomainName", true);
            metadataBuilder.AppendCriteria("ipAddress", true);

            return metadataBuilder.ToString();
        }

        private void DetailFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            object ipAddress = Fields["ipAddress"].GetFieldObject();

            txtIPAddress.Text = (ipAddress != null)
                ? new IPAddress((byte[])ipAddress).ToString()
                : string.Empty;

            string domain = Fields["smachDomainName"].Value.ToString();

            txtDomainName.Text = (string.IsNullOrEmpty(domain))
                ? SST.UnknownDomain
                : domain;

            txtLanguage.Text = Fields["language"].GetRegionLanguageAbbreviation();

            txtMachine.Text = Fields["smachName"].Value.ToString();

            txtScanDate.Text = Fields["ScanDate"].Value
                .ToDateTimeNoSecondsString();

            txtInstalledOnDate.Text = Fields["installedOn"].Value
                .ToShortDateString();

            txtProduct.Text = string.Format(CultureInfo.CurrentCulture, "{0} {1}",
                Fields["prodName"].GetFieldString(),
                Fields["spName"].GetFieldString());
        }

        private void HdrPatchStatusFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            if (Fields["PatchFound"].Value.ToString() == "1")
            {
                imgType.Image = SvgImages.ConvertToPrintImage(SvgImages.CheckGreen);
                txtStatusHeader.Text = SST.Installed;

            }
            else if (Fields["PatchMissing"].Value.ToString() == "1")
            {
                imgType.Image = SvgImages.ConvertToPrintImage(SvgImages.XRed);
                txtStatusHeader.Text = SST.Missing;
            }
        }

        private void HdrPatchSummaryFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            txtIAVA.Text = Fields["iavaId"].GetFieldString();

            txtNumbers.Text = Fields["patchBulletinID"].Value.ToString()
                .GetPatchIds(Fields["PatchQNumbers"].Value.ToString());

            int severityKey = Fields["pspplMSSeverity"].GetFieldValue();

            string severity = severityKey.GetSeverityResourceFromKey();

            txtSeverityValue.Text = severity;

            imgSeverity.Image = ((PatchSeverity)severityKey).GetSeverityImageResource();

            txtComments.Text = Fields["pspplAnnotation"].GetFieldString();

            txtPatchComment.Visible = txtComments.Text != null;
        }
    }
}
