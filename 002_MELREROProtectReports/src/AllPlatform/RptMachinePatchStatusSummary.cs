using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using GrapeCity.ActiveReports.Document.Section;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports.AllPlatform
{
    /// <summary>
    /// Patch Status Summary
    /// </summary>
    public sealed class RptMachinePatchStatusSummary : GrapeCity.ActiveReports.SectionReport, IReport
    {
        #region Fields
        private readonly string _reportName;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;
        #endregion

        #region Methods

        public RptMachinePatchStatusSummary()
        {
            InitializeComponent();
            _reportName = GetType().Name;
            this.Document.SetCacheSettings();
        }

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            Argument.NotNull(reportOptions, "reportOptions");
            Argument.NotNull(dbConnectionString, "dbConnectionString");

            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return this.GetDataSet(reportOptions, dbConnection);
            }
        }

        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            Argument.NotNull(reportOptions, "reportOptions");
            Argument.NotNull(dbConnection, "dbConnection");

            _reportOptions = reportOptions;
            return this.GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            Argument.NotNull(dbConnection, "dbConnection");

            string defaultOrderBy = string.Format(CultureInfo.InvariantCulture, "{0}, patchQNumbers ASC", SelectAvailableCriteriaFields().GetSqlOrderByClause(true));
            string sqlWhereClause = string.Empty;
            string linuxWhereClause = string.Empty;
            if (_reportOptions != null)
            {
                _reportTemplate = new ReportTemplate(this, _reportOptions, PageOrientation.Landscape);
                sqlWhereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
                linuxWhereClause = _reportOptions.LinuxCriteriaGroup.GetSqlWhereClause(false);
            }

            StringBuilder windowssqlWhereClause = new StringBuilder(sqlWhereClause.Length);
            if (!string.IsNullOrEmpty(sqlWhereClause))
            {
                windowssqlWhereClause.AppendFormat(CultureInfo.InvariantCulture, " AND {0}", sqlWhereClause);
            }

            StringBuilder linuxsqlWhereClause = new StringBuilder(linuxWhereClause.Length);
            if (!string.IsNullOrEmpty(linuxWhereClause))
            {
                linuxsqlWhereClause.AppendFormat(CultureInfo.InvariantCulture, " AND {0}", linuxWhereClause);
            }

            string queryString = string.Format(CultureInfo.InvariantCulture, QueryResourceManager.GetQueryResource("Queries.AllPlatform.MachinePatchStatusSummaryAggregate_3.sql"), windowssqlWhereClause.ToString(), linuxsqlWhereClause.ToString(), defaultOrderBy);

 

            DataSet dataSource = new DataSet
            {
                Locale = CultureInfo.InvariantCulture
            };

            using (SqlCommand dbCommand = new SqlCommand(queryString, dbConnection))
            {
                dbCommand.CommandTimeout = 0;
                using (SqlDataAdapter daReport = new SqlDataAdapter(dbCommand))
                {
                    daReport.Fill(dataSource, _reportName);
                }
            }

            return dataSource;
        }
        #endregion

        #region Properties
        public DataSet ReportDataSource
        {
            get { return _reportDataSource; }
        }

        public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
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
            DataSource = _reportDataSource;
            DataMember = _reportName;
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
            ReportMetadataBuilder reportBuilder = new ReportMetadataBuilder();

            reportBuilder.AppendCriteria("ScanDate", true, true, "DESC");
            reportBuilder.AppendCriteria("scanID", true, true);
            reportBuilder.AppendCriteria("ipAddress", true, false);
            reportBuilder.AppendCriteria("smachName", true, true);
            reportBuilder.AppendCriteria("smachDomainName", true, false);
            reportBuilder.AppendCriteria("mmDescription", true, false);
            reportBuilder.AppendCriteria("smachNotFoundReasonErrorNum", true, false);
            reportBuilder.AppendCriteria("smachServerType", true, false);
            reportBuilder.AppendCriteria("mmOSID", true, false);
            reportBuilder.AppendCriteria("itemType", false, true, "DESC");
            reportBuilder.AppendCriteria("consoleID", true, false);
            reportBuilder.AppendCriteria("patchBulletinID", false, true, "ASC");

            return reportBuilder.ToString();
        }

        #endregion

        #region Control Events
        private void DetailFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return; 
            }

            ScanType scanType = (ScanType)this.Fields["ScanType"].GetFieldValue();
            // for patch scan
            if(scanType == ScanType.Patch)
            {
                imgPatchStatus.Image = this.Fields["itemType"].Value.ToEnum(ItemType.InformationOnly).GetPatchStatusImage(this.Fields["patchLevel"].GetFieldPatchLevelType());
                txtPatchStatus.Text = this.Fields["itemType"].Value.ToEnum(ItemType.InformationOnly).GetPatchStatusText(this.Fields["patchLevel"].GetFieldPatchLevelType());
            }
            // for Nix Patch Scan
            else
            {
                imgPatchStatus.Image = this.Fields["itemType"].Value.ToEnum(InstallState.NotSpecified).GetPatchStatusImage();
                txtPatchStatus.Text = this.Fields["itemType"].Value.ToEnum(InstallState.NotSpecified).GetPatchStatusText();

                txtLinuxPatchName.Text = this.Fields["patchQNumbers"].GetFieldString();
            }

            txtSeverity.Text = this.Fields["patchSeverity"].GetSeverity();
            txtPatchType.Text = scanType.GetPatchType(this.Fields["patchType"]);
        }

        private void EnableColumns(ScanType scanType)
        {
            txtKB.Visible = (scanType == ScanType.Patch);
            txtBulletinID.Visible = (scanType == ScanType.Patch);
            txtTitle.Visible = (scanType == ScanType.Patch);

            txtKBNumber.Visible = (scanType == ScanType.Patch);
            txtBulletinNumber.Visible = (scanType == ScanType.Patch);
            txtBulletinTitle.Visible = (scanType == ScanType.Patch);

            txtLinuxPatchNameHeader.Visible = (scanType == ScanType.Nix);
            txtLinuxPatchName.Visible = (scanType == ScanType.Nix);
        }
        private void GroupMachineHeaderFormat(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            txtMachineNameHeader.Text = this.Fields.GetMachineTitleString();
            txtScanDate.Text = this.Fields["ScanUser"].Value.ToString().GetUserDateString(this.Fields["ScanDate"].Value);
            txtOS.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.XSpaceY, this.Fields["OSName"].Value, this.Fields["OSSP"].Value);

            ScanType scanType = (ScanType)this.Fields["ScanType"].GetFieldValue();
            txtXMLVersionUsed.Text = this.Fields["ScanXMLVersion"].GetFieldString();
            txtXMLDate.Text = this.Fields["ScanXMLDate"].GetFieldDate();
            txtScanTemplate.Text = this.Fields["scantID"].FindPatchScanTemplateNameAsync().Result;

            EnableColumns(scanType);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(_reportDataSource != null)
                {
                    _reportDataSource.Dispose();
                    _reportDataSource = null;
                }

                if(_reportTemplate != null)
                {
                    _reportTemplate.Dispose();
                    _reportTemplate = null;
                }
            }
            base.Dispose(disposing);
        }

        #region ActiveReports Designer generated code

        [GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RptMachinePatchStatusSummary));
            this.txtMachineNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXmlVersionHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXMLVersionUsed = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXmlDateHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXMLDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingSPs = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePackMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingPatches = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesFound = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchFoundCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanTemplateHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanTemplate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainNameDesc = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtOS = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtOSHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanningConsole = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtItemStatus = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtKB = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinID = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtSeverityTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.imgPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtKBNumber = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinNumber = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtSeverity = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLinuxPatchNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLinuxPatchName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchType = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.groupMachineHeader = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.groupColumnHeadings = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter2 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.groupQNumber = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.groupFooter3 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((ISupportInitialize)(this.txtMachineNameHeader)).BeginInit();
            ((ISupportInitialize)(this.txtScanDate)).BeginInit();
            ((ISupportInitialize)(this.txtXmlVersionHeader)).BeginInit();
            ((ISupportInitialize)(this.txtXMLVersionUsed)).BeginInit();
            ((ISupportInitialize)(this.txtXmlDateHeader)).BeginInit();
            ((ISupportInitialize)(this.txtXMLDate)).BeginInit();
            ((ISupportInitialize)(this.txtMissingSPs)).BeginInit();
            ((ISupportInitialize)(this.txtServicePackMissingCount)).BeginInit();
            ((ISupportInitialize)(this.txtMissingPatches)).BeginInit();
            ((ISupportInitialize)(this.txtPatchMissingCount)).BeginInit();
            ((ISupportInitialize)(this.txtPatchesFound)).BeginInit();
            ((ISupportInitialize)(this.txtPatchFoundCount)).BeginInit();
            ((ISupportInitialize)(this.txtScanTemplateHeader)).BeginInit();
            ((ISupportInitialize)(this.txtScanTemplate)).BeginInit();
            ((ISupportInitialize)(this.txtDomainName)).BeginInit();
            ((ISupportInitialize)(this.txtDomainNameDesc)).BeginInit();
            ((ISupportInitialize)(this.txtOS)).BeginInit();
            ((ISupportInitialize)(this.txtOSHeader)).BeginInit();
            ((ISupportInitialize)(this.txtScanningConsole)).BeginInit();
            ((ISupportInitialize)(this.txtConsoleName)).BeginInit();
            ((ISupportInitialize)(this.txtItemStatus)).BeginInit();
            ((ISupportInitialize)(this.txtKB)).BeginInit();
            ((ISupportInitialize)(this.txtBulletinID)).BeginInit();
            ((ISupportInitialize)(this.txtSeverityTitle)).BeginInit();
            ((ISupportInitialize)(this.txtTitle)).BeginInit();
            ((ISupportInitialize)(this.imgPatchStatus)).BeginInit();
            ((ISupportInitialize)(this.txtKBNumber)).BeginInit();
            ((ISupportInitialize)(this.txtBulletinNumber)).BeginInit();
            ((ISupportInitialize)(this.txtSeverity)).BeginInit();
            ((ISupportInitialize)(this.txtBulletinTitle)).BeginInit();
            ((ISupportInitialize)(this.txtPatchStatus)).BeginInit();
            ((ISupportInitialize)(this.txtLinuxPatchNameHeader)).BeginInit();
            ((ISupportInitialize)(this.txtLinuxPatchName)).BeginInit();
            ((ISupportInitialize)(this.textBox1)).BeginInit();
            ((ISupportInitialize)(this.txtPatchType)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // txtMachineNameHeader
            // 
            resources.ApplyResources(this.txtMachineNameHeader, "txtMachineNameHeader");
            this.txtMachineNameHeader.Name = "txtMachineNameHeader";
            // 
            // txtScanDate
            // 
            this.txtScanDate.DataField = "ScanDate";
            resources.ApplyResources(this.txtScanDate, "txtScanDate");
            this.txtScanDate.Name = "txtScanDate";
            // 
            // txtXmlVersionHeader
            // 
            resources.ApplyResources(this.txtXmlVersionHeader, "txtXmlVersionHeader");
            this.txtXmlVersionHeader.Name = "txtXmlVersionHeader";
            // 
            // txtXMLVersionUsed
            // 
            this.txtXMLVersionUsed.DataField = "ScanXMLVersion";
            resources.ApplyResources(this.txtXMLVersionUsed, "txtXMLVersionUsed");
            this.txtXMLVersionUsed.Name = "txtXMLVersionUsed";
            // 
            // txtXmlDateHeader
            // 
            resources.ApplyResources(this.txtXmlDateHeader, "txtXmlDateHeader");
            this.txtXmlDateHeader.Name = "txtXmlDateHeader";
            // 
            // txtXMLDate
            // 
            this.txtXMLDate.DataField = "ScanXMLDate";
            resources.ApplyResources(this.txtXMLDate, "txtXMLDate");
            this.txtXMLDate.Name = "txtXMLDate";
            // 
            // txtMissingSPs
            // 
            resources.ApplyResources(this.txtMissingSPs, "txtMissingSPs");
            this.txtMissingSPs.Name = "txtMissingSPs";
            // 
            // txtServicePackMissingCount
            // 
            this.txtServicePackMissingCount.DataField = "ServicePackMissing";
            resources.ApplyResources(this.txtServicePackMissingCount, "txtServicePackMissingCount");
            this.txtServicePackMissingCount.Name = "txtServicePackMissingCount";
            // 
            // txtMissingPatches
            // 
            resources.ApplyResources(this.txtMissingPatches, "txtMissingPatches");
            this.txtMissingPatches.Name = "txtMissingPatches";
            // 
            // txtPatchMissingCount
            // 
            this.txtPatchMissingCount.DataField = "PatchMissing";
            resources.ApplyResources(this.txtPatchMissingCount, "txtPatchMissingCount");
            this.txtPatchMissingCount.Name = "txtPatchMissingCount";
            // 
            // txtPatchesFound
            // 
            resources.ApplyResources(this.txtPatchesFound, "txtPatchesFound");
            this.txtPatchesFound.Name = "txtPatchesFound";
            // 
            // txtPatchFoundCount
            // 
            this.txtPatchFoundCount.DataField = "PatchFoundOrInstalled";
            resources.ApplyResources(this.txtPatchFoundCount, "txtPatchFoundCount");
            this.txtPatchFoundCount.Name = "txtPatchFoundCount";
            // 
            // txtScanTemplateHeader
            // 
            resources.ApplyResources(this.txtScanTemplateHeader, "txtScanTemplateHeader");
            this.txtScanTemplateHeader.Name = "txtScanTemplateHeader";
            // 
            // txtScanTemplate
            // 
            resources.ApplyResources(this.txtScanTemplate, "txtScanTemplate");
            this.txtScanTemplate.Name = "txtScanTemplate";
            // 
            // txtDomainName
            // 
            this.txtDomainName.DataField = "smachDomainName";
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
            this.txtDomainName.MultiLine = false;
            this.txtDomainName.Name = "txtDomainName";
            // 
            // txtDomainNameDesc
            // 
            resources.ApplyResources(this.txtDomainNameDesc, "txtDomainNameDesc");
            this.txtDomainNameDesc.Name = "txtDomainNameDesc";
            // 
            // txtOS
            // 
            resources.ApplyResources(this.txtOS, "txtOS");
            this.txtOS.MultiLine = false;
            this.txtOS.Name = "txtOS";
            // 
            // txtOSHeader
            // 
            resources.ApplyResources(this.txtOSHeader, "txtOSHeader");
            this.txtOSHeader.Name = "txtOSHeader";
            // 
            // txtScanningConsole
            // 
            resources.ApplyResources(this.txtScanningConsole, "txtScanningConsole");
            this.txtScanningConsole.Name = "txtScanningConsole";
            // 
            // txtConsoleName
            // 
            this.txtConsoleName.DataField = "ConsoleName";
            resources.ApplyResources(this.txtConsoleName, "txtConsoleName");
            this.txtConsoleName.Name = "txtConsoleName";
            // 
            // txtItemStatus
            // 
            resources.ApplyResources(this.txtItemStatus, "txtItemStatus");
            this.txtItemStatus.Name = "txtItemStatus";
            // 
            // txtKB
            // 
            resources.ApplyResources(this.txtKB, "txtKB");
            this.txtKB.Name = "txtKB";
            // 
            // txtBulletinID
            // 
            resources.ApplyResources(this.txtBulletinID, "txtBulletinID");
            this.txtBulletinID.Name = "txtBulletinID";
            // 
            // txtSeverityTitle
            // 
            resources.ApplyResources(this.txtSeverityTitle, "txtSeverityTitle");
            this.txtSeverityTitle.Name = "txtSeverityTitle";
            // 
            // txtTitle
            // 
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            // 
            // imgPatchStatus
            // 
            resources.ApplyResources(this.imgPatchStatus, "imgPatchStatus");
            this.imgPatchStatus.ImageBytes = null;
            this.imgPatchStatus.LineColor = Color.Black;
            this.imgPatchStatus.LineWeight = 1F;
            this.imgPatchStatus.Name = "imgPatchStatus";
            this.imgPatchStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // txtKBNumber
            // 
            this.txtKBNumber.DataField = "patchQNumbers";
            resources.ApplyResources(this.txtKBNumber, "txtKBNumber");
            this.txtKBNumber.Name = "txtKBNumber";
            // 
            // txtBulletinNumber
            // 
            this.txtBulletinNumber.DataField = "patchBulletinID";
            resources.ApplyResources(this.txtBulletinNumber, "txtBulletinNumber");
            this.txtBulletinNumber.Name = "txtBulletinNumber";
            // 
            // txtSeverity
            // 
            resources.ApplyResources(this.txtSeverity, "txtSeverity");
            this.txtSeverity.Name = "txtSeverity";
            // 
            // txtBulletinTitle
            // 
            this.txtBulletinTitle.DataField = "patchBulletinTitle";
            resources.ApplyResources(this.txtBulletinTitle, "txtBulletinTitle");
            this.txtBulletinTitle.Name = "txtBulletinTitle";
            // 
            // Line3
            // 
            this.Line3.AnchorBottom = true;
            resources.ApplyResources(this.Line3, "Line3");
            this.Line3.LineColor = Color.FromArgb(192, 192, 192);
            this.Line3.LineWeight = 1F;
            this.Line3.Name = "Line3";
            this.Line3.X1 = 0.02F;
            this.Line3.X2 = 9.98F;
            this.Line3.Y1 = 0.23F;
            this.Line3.Y2 = 0.233F;
            // 
            // txtPatchStatus
            // 
            resources.ApplyResources(this.txtPatchStatus, "txtPatchStatus");
            this.txtPatchStatus.Name = "txtPatchStatus";
            // 
            // txtLinuxPatchNameHeader
            // 
            resources.ApplyResources(this.txtLinuxPatchNameHeader, "txtLinuxPatchNameHeader");
            this.txtLinuxPatchNameHeader.Name = "txtLinuxPatchNameHeader";
            // 
            // txtLinuxPatchName
            // 
            resources.ApplyResources(this.txtLinuxPatchName, "txtLinuxPatchName");
            this.txtLinuxPatchName.Name = "txtLinuxPatchName";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // txtPatchType
            // 
            resources.ApplyResources(this.txtPatchType, "txtPatchType");
            this.txtPatchType.Name = "txtPatchType";
            // 
            // Detail
            // 
            this.Detail.CanShrink = true;
            this.Detail.Height = 0F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.Before;
            this.Detail.Visible = false;
            this.Detail.Format += new EventHandler(this.DetailFormat);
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
            this.PageHeader.Visible = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Height = 0F;
            this.PageFooter.Name = "PageFooter";
            // 
            // groupMachineHeader
            // 
            this.groupMachineHeader.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachineNameHeader,
            this.txtScanDate,
            this.txtXmlVersionHeader,
            this.txtXMLVersionUsed,
            this.txtXmlDateHeader,
            this.txtXMLDate,
            this.txtMissingSPs,
            this.txtServicePackMissingCount,
            this.txtMissingPatches,
            this.txtPatchMissingCount,
            this.txtPatchesFound,
            this.txtPatchFoundCount,
            this.txtScanTemplateHeader,
            this.txtScanTemplate,
            this.txtDomainName,
            this.txtDomainNameDesc,
            this.txtOS,
            this.txtOSHeader,
            this.txtScanningConsole,
            this.txtConsoleName});
            this.groupMachineHeader.DataField = "smachID";
            this.groupMachineHeader.Height = 1.583333F;
            this.groupMachineHeader.Name = "groupMachineHeader";
            this.groupMachineHeader.Format += new EventHandler(this.GroupMachineHeaderFormat);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            this.GroupFooter1.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            this.GroupFooter1.Visible = false;
            // 
            // groupColumnHeadings
            // 
            this.groupColumnHeadings.CanShrink = true;
            this.groupColumnHeadings.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtItemStatus,
            this.txtKB,
            this.txtBulletinID,
            this.txtSeverityTitle,
            this.txtTitle,
            this.txtLinuxPatchNameHeader,
            this.textBox1});
            this.groupColumnHeadings.DataField = "smachID";
            this.groupColumnHeadings.Height = 0.4375F;
            this.groupColumnHeadings.Name = "groupColumnHeadings";
            this.groupColumnHeadings.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Height = 0F;
            this.GroupFooter2.Name = "GroupFooter2";
            this.GroupFooter2.Visible = false;
            // 
            // groupQNumber
            // 
            this.groupQNumber.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.imgPatchStatus,
            this.txtKBNumber,
            this.txtBulletinNumber,
            this.txtSeverity,
            this.txtBulletinTitle,
            this.Line3,
            this.txtPatchStatus,
            this.txtLinuxPatchName,
            this.txtPatchType});
            this.groupQNumber.DataField = "patchQNumbers";
            this.groupQNumber.Height = 0.2708333F;
            this.groupQNumber.Name = "groupQNumber";
            this.groupQNumber.Format += new EventHandler(this.DetailFormat);
            // 
            // groupFooter3
            // 
            this.groupFooter3.Height = 0F;
            this.groupFooter3.Name = "groupFooter3";
            this.groupFooter3.Visible = false;
            // 
            // RptMachinePatchStatusSummary
            // 
            this.MasterReport = false;
            this.PageSettings.Margins.Bottom = 0.5F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.Orientation = PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 9.994792F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.groupMachineHeader);
            this.Sections.Add(this.groupColumnHeadings);
            this.Sections.Add(this.groupQNumber);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.groupFooter3);
            this.Sections.Add(this.GroupFooter2);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((ISupportInitialize)(this.txtMachineNameHeader)).EndInit();
            ((ISupportInitialize)(this.txtScanDate)).EndInit();
            ((ISupportInitialize)(this.txtXmlVersionHeader)).EndInit();
            ((ISupportInitialize)(this.txtXMLVersionUsed)).EndInit();
            ((ISupportInitialize)(this.txtXmlDateHeader)).EndInit();
            ((ISupportInitialize)(this.txtXMLDate)).EndInit();
            ((ISupportInitialize)(this.txtMissingSPs)).EndInit();
            ((ISupportInitialize)(this.txtServicePackMissingCount)).EndInit();
            ((ISupportInitialize)(this.txtMissingPatches)).EndInit();
            ((ISupportInitialize)(this.txtPatchMissingCount)).EndInit();
            ((ISupportInitialize)(this.txtPatchesFound)).EndInit();
            ((ISupportInitialize)(this.txtPatchFoundCount)).EndInit();
            ((ISupportInitialize)(this.txtScanTemplateHeader)).EndInit();
            ((ISupportInitialize)(this.txtScanTemplate)).EndInit();
            ((ISupportInitialize)(this.txtDomainName)).EndInit();
            ((ISupportInitialize)(this.txtDomainNameDesc)).EndInit();
            ((ISupportInitialize)(this.txtOS)).EndInit();
            ((ISupportInitialize)(this.txtOSHeader)).EndInit();
            ((ISupportInitialize)(this.txtScanningConsole)).EndInit();
            ((ISupportInitialize)(this.txtConsoleName)).EndInit();
            ((ISupportInitialize)(this.txtItemStatus)).EndInit();
            ((ISupportInitialize)(this.txtKB)).EndInit();
            ((ISupportInitialize)(this.txtBulletinID)).EndInit();
            ((ISupportInitialize)(this.txtSeverityTitle)).EndInit();
            ((ISupportInitialize)(this.txtTitle)).EndInit();
            ((ISupportInitialize)(this.imgPatchStatus)).EndInit();
            ((ISupportInitialize)(this.txtKBNumber)).EndInit();
            ((ISupportInitialize)(this.txtBulletinNumber)).EndInit();
            ((ISupportInitialize)(this.txtSeverity)).EndInit();
            ((ISupportInitialize)(this.txtBulletinTitle)).EndInit();
            ((ISupportInitialize)(this.txtPatchStatus)).EndInit();
            ((ISupportInitialize)(this.txtLinuxPatchNameHeader)).EndInit();
            ((ISupportInitialize)(this.txtLinuxPatchName)).EndInit();
            ((ISupportInitialize)(this.textBox1)).EndInit();
            ((ISupportInitialize)(this.txtPatchType)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter2;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupMachineHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupColumnHeadings;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXmlVersionHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXmlDateHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplateHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOSHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinID;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainNameDesc;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtItemStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNameHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatches;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingSPs;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesFound;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFoundCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKB;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanningConsole;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverityTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLVersionUsed;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOS;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDate;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupQNumber;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgPatchStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKBNumber;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinNumber;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtSeverity;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line3;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooter3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchStatus;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLinuxPatchNameHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLinuxPatchName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchType;
    }
}
