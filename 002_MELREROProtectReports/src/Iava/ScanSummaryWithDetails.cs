using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Reports.Iava
{
    /// <summary>
    /// Summary description for ScanSummaryWithDetails.
    /// </summary>
    public sealed class ScanSummaryWithDetails : SectionReport, IReport
    {
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrScan;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader GroupHeader1;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachine;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddress;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLanguage;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFoundCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgType;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line6;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrScan;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line4;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineScannedHdr;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineScannedCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachinesNotScanned;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNotFoundCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatches;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissingCountHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingSPs;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackMissingCountHdr;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesFound;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFoundCountHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineTotalHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineTotalCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachingGroup;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineGroupValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplateValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchGroupDesc;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchGroup;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLVersionDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUserNameDateTime;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleNameHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingSPTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatchesTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesFoundTitle456456;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLanguageTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddressTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNameTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Line line1;
        private readonly string _reportName;
        private string _patchBulletinIdClause;
        private string _patchKBsClause;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;

        [GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELRERO.Protect.Reports.Iava.ScanSummaryWithDetails));
            GrapeCity.ActiveReports.Data.OleDBDataSource SummaryReport_DataSource = new GrapeCity.ActiveReports.Data.OleDBDataSource();
            this.txtMachine = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIPAddress = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLanguage = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchFoundCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePackMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.imgType = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.Line6 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Line4 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineScannedHdr = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineScannedCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachinesNotScanned = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNotFoundCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingPatches = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissingCountHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingSPs = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePackMissingCountHdr = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesFound = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchFoundCountHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineTotalHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineTotalCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachingGroup = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineGroupValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanTemplate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanTemplateValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchGroupDesc = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchGroup = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXMLVersionDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtUserNameDateTime = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingSPTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingPatchesTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesFoundTitle456456 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLanguageTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIPAddressTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNameTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.GroupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineScannedHdr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineScannedCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesNotScanned)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNotFoundCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCountHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCountHdr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesFound)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCountHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachingGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroupValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplateValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroupDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleNameHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesFoundTitle456456)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguageTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddressTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtMachine
            // 
            this.txtMachine.DataField = "smachName";
            resources.ApplyResources(this.txtMachine, "txtMachine");
            this.txtMachine.Name = "txtMachine";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.DataField = "ipAddress";
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            // 
            // txtDomainName
            // 
            this.txtDomainName.DataField = "smachDomainName";
            resources.ApplyResources(this.txtDomainName, "txtDomainName");
            this.txtDomainName.Name = "txtDomainName";
            // 
            // txtLanguage
            // 
            resources.ApplyResources(this.txtLanguage, "txtLanguage");
            this.txtLanguage.Name = "txtLanguage";
            // 
            // txtPatchFoundCount
            // 
            this.txtPatchFoundCount.DataField = "PatchFoundOrInstalled";
            resources.ApplyResources(this.txtPatchFoundCount, "txtPatchFoundCount");
            this.txtPatchFoundCount.Name = "txtPatchFoundCount";
            // 
            // txtServicePackMissingCount
            // 
            this.txtServicePackMissingCount.DataField = "ServicePackMissing";
            resources.ApplyResources(this.txtServicePackMissingCount, "txtServicePackMissingCount");
            this.txtServicePackMissingCount.Name = "txtServicePackMissingCount";
            // 
            // txtPatchMissingCount
            // 
            this.txtPatchMissingCount.DataField = "PatchMissing";
            resources.ApplyResources(this.txtPatchMissingCount, "txtPatchMissingCount");
            this.txtPatchMissingCount.Name = "txtPatchMissingCount";
            // 
            // imgType
            // 
            resources.ApplyResources(this.imgType, "imgType");
            this.imgType.ImageBytes = null;
            this.imgType.LineColor = System.Drawing.Color.Black;
            this.imgType.LineWeight = 1F;
            this.imgType.Name = "imgType";
            // 
            // Line6
            // 
            resources.ApplyResources(this.Line6, "Line6");
            this.Line6.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Line6.LineWeight = 1F;
            this.Line6.Name = "Line6";
            this.Line6.X1 = 5.236F;
            this.Line6.X2 = 11.9375F;
            this.Line6.Y1 = 0.1888333F;
            this.Line6.Y2 = 0.1875F;
            // 
            // Line4
            // 
            resources.ApplyResources(this.Line4, "Line4");
            this.Line4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.Line4.LineWeight = 4F;
            this.Line4.Name = "Line4";
            this.Line4.X1 = 0F;
            this.Line4.X2 = 10F;
            this.Line4.Y1 = 0F;
            this.Line4.Y2 = 0F;
            // 
            // txtScanName
            // 
            resources.ApplyResources(this.txtScanName, "txtScanName");
            this.txtScanName.MultiLine = false;
            this.txtScanName.Name = "txtScanName";
            // 
            // txtMachineScannedHdr
            // 
            resources.ApplyResources(this.txtMachineScannedHdr, "txtMachineScannedHdr");
            this.txtMachineScannedHdr.Name = "txtMachineScannedHdr";
            // 
            // txtMachineScannedCount
            // 
            this.txtMachineScannedCount.DataField = "machinesScanned";
            resources.ApplyResources(this.txtMachineScannedCount, "txtMachineScannedCount");
            this.txtMachineScannedCount.Name = "txtMachineScannedCount";
            // 
            // txtMachinesNotScanned
            // 
            resources.ApplyResources(this.txtMachinesNotScanned, "txtMachinesNotScanned");
            this.txtMachinesNotScanned.Name = "txtMachinesNotScanned";
            // 
            // txtMachineNotFoundCount
            // 
            this.txtMachineNotFoundCount.DataField = "machinesNotScanned";
            resources.ApplyResources(this.txtMachineNotFoundCount, "txtMachineNotFoundCount");
            this.txtMachineNotFoundCount.Name = "txtMachineNotFoundCount";
            // 
            // txtMissingPatches
            // 
            resources.ApplyResources(this.txtMissingPatches, "txtMissingPatches");
            this.txtMissingPatches.Name = "txtMissingPatches";
            // 
            // txtPatchMissingCountHeader
            // 
            this.txtPatchMissingCountHeader.DataField = "ScanMissingPatches";
            resources.ApplyResources(this.txtPatchMissingCountHeader, "txtPatchMissingCountHeader");
            this.txtPatchMissingCountHeader.Name = "txtPatchMissingCountHeader";
            // 
            // txtMissingSPs
            // 
            resources.ApplyResources(this.txtMissingSPs, "txtMissingSPs");
            this.txtMissingSPs.Name = "txtMissingSPs";
            // 
            // txtServicePackMissingCountHdr
            // 
            this.txtServicePackMissingCountHdr.DataField = "ScanServicePackMissing";
            resources.ApplyResources(this.txtServicePackMissingCountHdr, "txtServicePackMissingCountHdr");
            this.txtServicePackMissingCountHdr.Name = "txtServicePackMissingCountHdr";
            // 
            // txtPatchesFound
            // 
            resources.ApplyResources(this.txtPatchesFound, "txtPatchesFound");
            this.txtPatchesFound.Name = "txtPatchesFound";
            // 
            // txtPatchFoundCountHeader
            // 
            this.txtPatchFoundCountHeader.DataField = "ScanFoundPatches";
            resources.ApplyResources(this.txtPatchFoundCountHeader, "txtPatchFoundCountHeader");
            this.txtPatchFoundCountHeader.Name = "txtPatchFoundCountHeader";
            // 
            // txtMachineTotalHeader
            // 
            resources.ApplyResources(this.txtMachineTotalHeader, "txtMachineTotalHeader");
            this.txtMachineTotalHeader.Name = "txtMachineTotalHeader";
            // 
            // txtMachineTotalCount
            // 
            this.txtMachineTotalCount.DataField = "TotalMachines";
            resources.ApplyResources(this.txtMachineTotalCount, "txtMachineTotalCount");
            this.txtMachineTotalCount.Name = "txtMachineTotalCount";
            // 
            // txtMachingGroup
            // 
            resources.ApplyResources(this.txtMachingGroup, "txtMachingGroup");
            this.txtMachingGroup.Name = "txtMachingGroup";
            // 
            // txtMachineGroupValue
            // 
            this.txtMachineGroupValue.DataField = "grpName";
            resources.ApplyResources(this.txtMachineGroupValue, "txtMachineGroupValue");
            this.txtMachineGroupValue.Name = "txtMachineGroupValue";
            // 
            // txtScanTemplate
            // 
            resources.ApplyResources(this.txtScanTemplate, "txtScanTemplate");
            this.txtScanTemplate.Name = "txtScanTemplate";
            // 
            // txtScanTemplateValue
            // 
            this.txtScanTemplateValue.DataField = "scantName";
            resources.ApplyResources(this.txtScanTemplateValue, "txtScanTemplateValue");
            this.txtScanTemplateValue.Name = "txtScanTemplateValue";
            // 
            // txtPatchGroupDesc
            // 
            resources.ApplyResources(this.txtPatchGroupDesc, "txtPatchGroupDesc");
            this.txtPatchGroupDesc.Name = "txtPatchGroupDesc";
            // 
            // txtPatchGroup
            // 
            this.txtPatchGroup.DataField = "firstPatchGroupName";
            resources.ApplyResources(this.txtPatchGroup, "txtPatchGroup");
            this.txtPatchGroup.Name = "txtPatchGroup";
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
            // txtConsoleNameHeader
            // 
            resources.ApplyResources(this.txtConsoleNameHeader, "txtConsoleNameHeader");
            this.txtConsoleNameHeader.Name = "txtConsoleNameHeader";
            // 
            // txtConsoleName
            // 
            this.txtConsoleName.DataField = "consoleName";
            resources.ApplyResources(this.txtConsoleName, "txtConsoleName");
            this.txtConsoleName.Name = "txtConsoleName";
            // 
            // txtMissingSPTitle
            // 
            resources.ApplyResources(this.txtMissingSPTitle, "txtMissingSPTitle");
            this.txtMissingSPTitle.Name = "txtMissingSPTitle";
            // 
            // txtMissingPatchesTitle
            // 
            resources.ApplyResources(this.txtMissingPatchesTitle, "txtMissingPatchesTitle");
            this.txtMissingPatchesTitle.Name = "txtMissingPatchesTitle";
            // 
            // txtPatchesFoundTitle456456
            // 
            resources.ApplyResources(this.txtPatchesFoundTitle456456, "txtPatchesFoundTitle456456");
            this.txtPatchesFoundTitle456456.Name = "txtPatchesFoundTitle456456";
            // 
            // txtLanguageTitle
            // 
            resources.ApplyResources(this.txtLanguageTitle, "txtLanguageTitle");
            this.txtLanguageTitle.Name = "txtLanguageTitle";
            // 
            // txtDomainTitle
            // 
            resources.ApplyResources(this.txtDomainTitle, "txtDomainTitle");
            this.txtDomainTitle.Name = "txtDomainTitle";
            // 
            // txtIPAddressTitle
            // 
            resources.ApplyResources(this.txtIPAddressTitle, "txtIPAddressTitle");
            this.txtIPAddressTitle.Name = "txtIPAddressTitle";
            // 
            // txtMachineNameTitle
            // 
            resources.ApplyResources(this.txtMachineNameTitle, "txtMachineNameTitle");
            this.txtMachineNameTitle.Name = "txtMachineNameTitle";
            // 
            // line1
            // 
            resources.ApplyResources(this.line1, "line1");
            this.line1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.line1.LineWeight = 4F;
            this.line1.Name = "line1";
            this.line1.X1 = 0.05000019F;
            this.line1.X2 = 10.05F;
            this.line1.Y1 = 0.449125F;
            this.line1.Y2 = 0.449125F;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachine,
            this.txtIPAddress,
            this.txtDomainName,
            this.txtLanguage,
            this.txtPatchFoundCount,
            this.txtServicePackMissingCount,
            this.txtPatchMissingCount,
            this.imgType,
            this.Line6});
            this.Detail.Height = 0.2083333F;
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
            this.PageHeader.Visible = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Height = 0F;
            this.PageFooter.Name = "PageFooter";
            // 
            // hdrScan
            // 
            this.hdrScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtScanName,
            this.txtMachineScannedHdr,
            this.txtMachineScannedCount,
            this.txtMachinesNotScanned,
            this.txtMachineNotFoundCount,
            this.txtMissingPatches,
            this.txtPatchMissingCountHeader,
            this.txtMissingSPs,
            this.txtServicePackMissingCountHdr,
            this.txtPatchesFound,
            this.txtPatchFoundCountHeader,
            this.txtMachineTotalHeader,
            this.txtMachineTotalCount,
            this.txtMachingGroup,
            this.txtMachineGroupValue,
            this.txtScanTemplate,
            this.txtScanTemplateValue,
            this.txtPatchGroupDesc,
            this.txtPatchGroup,
            this.txtXMLVersionDate,
            this.txtUserNameDateTime,
            this.txtConsoleNameHeader,
            this.txtConsoleName});
            this.hdrScan.DataField = "ScanID";
            this.hdrScan.Height = 1.208334F;
            this.hdrScan.KeepTogether = true;
            this.hdrScan.Name = "hdrScan";
            this.hdrScan.Format += new System.EventHandler(this.hdrScan_Format);
            this.hdrScan.AfterPrint += new System.EventHandler(this.hdrScan_AfterPrint);
            // 
            // ftrScan
            // 
            this.ftrScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line4});
            this.ftrScan.Height = 0.125F;
            this.ftrScan.Name = "ftrScan";
            this.ftrScan.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMissingSPTitle,
            this.txtMissingPatchesTitle,
            this.txtPatchesFoundTitle456456,
            this.txtLanguageTitle,
            this.txtDomainTitle,
            this.txtIPAddressTitle,
            this.txtMachineNameTitle,
            this.line1});
            this.GroupHeader1.Height = 0.53125F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // ScanSummaryWithDetails
            // 
            this.MasterReport = false;
            SummaryReport_DataSource.ConnectionString = "Provider=MSDASQL.1;Persist Security Info=False;Data Source=ds";
            SummaryReport_DataSource.SQL = "Select * from ";
            this.DataSource = SummaryReport_DataSource;
            this.PageSettings.Margins.Bottom = 0.5F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 10.1F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrScan);
            this.Sections.Add(this.GroupHeader1);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.ftrScan);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-" +
                        "size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: ita" +
                        "lic", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineScannedHdr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineScannedCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesNotScanned)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNotFoundCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissingCountHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCountHdr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesFound)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCountHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachingGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroupValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplateValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroupDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleNameHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesFoundTitle456456)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguageTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddressTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        public ScanSummaryWithDetails()
        {
            InitializeComponent();
            _reportName = GetType().Name;
            Document.SetCacheSettings();
        }

        /// <summary>
        /// Generates the dataset based on the report options, begin criteria and constraints.
        /// </summary>
        /// <param name="reportOptions">The report options.</param>
        /// <param name="dbConnectionString">The database connection string.</param>
        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);
                return GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        /// Embedded sql. This will build a query based on the report template options.
        /// </summary>
        /// <param name="reportOptions">The report options.</param>
        /// <param name="dbConnection">The database connection.</param>
        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            Argument.NotNull(reportOptions, "reportOptions");

            XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
            using (StringReader sr = new StringReader(reportOptions.XpathNavigatorXml))
            using (XmlReader reader = XmlReader.Create(sr, new XmlReaderSettings { XmlResolver = null }))
            {
                xmlDoc.Load(reader);
            }

            XmlNode patchBulletinIDNode = xmlDoc.SelectSingleNode("//Criteria[@dsName = 'patchBulletinID']");
            if (patchBulletinIDNode != null)
            {
                _patchBulletinIdClause = patchBulletinIDNode.InnerText;
                patchBulletinIDNode.ParentNode.RemoveChild(patchBulletinIDNode);
            }

            XmlNode patchKBsNode = xmlDoc.SelectSingleNode("//Criteria[@dsName = 'patchQNumbers']");
            if (patchKBsNode != null)
            {
                _patchKBsClause = patchKBsNode.InnerText;
                patchKBsNode.ParentNode.RemoveChild(patchKBsNode);
            }

            _reportOptions = new ReportOptions(xmlDoc.OuterXml);

            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            string sqlSelectTemplate = _reportOptions?.UseAggregate == true ?
                QueryResourceManager.GetQueryResource("Iava.Queries.ScanSummaryWithDetail.Aggregate.sql") :
                QueryResourceManager.GetQueryResource("Iava.Queries.ScanSummaryWithDetail.sql");
            string patchCriteria = QueryResourceManager.BuildPatchFilter(_patchBulletinIdClause, _patchKBsClause, false);
            bool isPatchCriteriaSetup = !String.IsNullOrEmpty(patchCriteria);

            string criteria = _reportOptions?.CriteriaGroup.GetSqlWhereClause(false) ?? string.Empty;
            string queryCriteria = !String.IsNullOrEmpty(criteria) ? String.Format(CultureInfo.InvariantCulture, " AND {0}", criteria) : String.Empty;

            string sqlGetSummaryrReport = String.Format(CultureInfo.InvariantCulture, sqlSelectTemplate,
                isPatchCriteriaSetup ? " WHERE " : String.Empty, patchCriteria,
                isPatchCriteriaSetup ? " AND " : String.Empty,
                queryCriteria);


            if (_reportOptions != null)
                _reportTemplate = new ReportTemplate(this, _reportOptions, PageOrientation.Landscape);

            DataSet dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };

            using (SqlCommand command = new SqlCommand(sqlGetSummaryrReport, dbConnection))
            {
                command.CommandTimeout = 0;
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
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

        public SectionDocument ReportDocument
        {
            get { return Document; }
        }

        /// <summary>
        /// Runs the Summary report.
        /// </summary>
        /// <param name="reportOptions">The report options.</param>
        /// <param name="dbConnectionString">The database connection string.</param>
        /// <param name="state">Caller state; not used.</param>
        /// <param name="cancellationToken">Provides notification that operations should be canceled.</param>
        public void RunReport(ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                return;

            _reportDataSource = GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
                return;

            DataSource = _reportDataSource;
            DataMember = _reportName;
            try { this.Run(); }
            catch (ApplicationException ex)
            {
                Trace.Out().Warning("Error while running report: {0}", ex);
            }
        }

        /// <summary>
        /// Gets the available criteria for this report in its metadata XML element.
        /// </summary>
        /// <returns>Returns an XML fragment containing metadata about the available criteria.</returns>
        public string SelectAvailableCriteriaFields()
        {
            ReportMetadataBuilder metaDataBuilder = new ReportMetadataBuilder();

            metaDataBuilder.AppendCriteria("scanID", true, true);
            metaDataBuilder.AppendCriteria("scanUser", true, false);
            metaDataBuilder.AppendCriteria("scanDate", true, false);
            metaDataBuilder.AppendCriteria("smachName", true, true);
            metaDataBuilder.AppendCriteria("smachDomainName", true, false);
            metaDataBuilder.AppendCriteria("ipAddress", true, false);
            metaDataBuilder.AppendCriteria("consoleID", true, false);

            return metaDataBuilder.ToString();
        }

        private void Detail_Format(object sender, EventArgs eArgs)
        {
            // leave this method if any of the following conditions are true
            if (_reportTemplate == null || _reportTemplate.NoData)
                return;

            imgType.Image = SvgImages.ConvertToPrintImage(SvgImages.Machine);

            string domainName = Fields["smachDomainName"].Value.ToString();
            txtDomainName.Text = (string.IsNullOrEmpty(domainName) ? Resources.UnknownDomain : domainName);
            txtLanguage.Text = ReportExtensions.GetRegionLanguageAbbreviation(Fields["itemLanguageID"]);

            object ipAddressValue = ReportExtensions.GetFieldObject(Fields["ipAddress"]);
            txtIPAddress.Text = ipAddressValue != null ? new IPAddress((byte[])ipAddressValue).ToString() : String.Empty;
        }

        private void hdrScan_AfterPrint(object sender, EventArgs eArgs)
        {
            // leave this method if any of the following conditions are true
            if (_reportTemplate == null || _reportTemplate.NoData)
                return;

            hdrScan.AddBookmark(txtScanName.Text);
        }

        private void hdrScan_Format(object sender, EventArgs eArgs)
        {
            // leave this method if any of the following conditions are true
            if (_reportTemplate == null || _reportTemplate.NoData)
                return;

            string name = string.Empty;
            object nameObject = Fields["ScanName"].Value;
            if (nameObject != null)
                name = nameObject.ToString();

            object dateObject = Fields["ScanDate"].Value;

            // update the name textbox value with a proper title
            txtScanName.Text = ReportExtensions.GetScanTitle(name, dateObject);

            object xmlVersionObject = Fields["ScanXMLVersion"].Value;
            object xmlDateObject = Fields["ScanXMLDate"].Value;

            if (xmlVersionObject != null && xmlDateObject != null)
                txtXMLVersionDate.Text = String.Format(CultureInfo.CurrentCulture, Resources.XmlVersionAndDate_2,
                    xmlVersionObject, ReportExtensions.ToDateTimeNoSecondsString(xmlDateObject));

            if (Fields["ScanUser"].Value != null)
                txtUserNameDateTime.Text = ReportExtensions.GetUserDateString(Fields["ScanUser"].Value.ToString(), dateObject);

            if (Fields["CountOfGroups"].Value != null && ReportExtensions.GetFieldValue(Fields["CountOfGroups"]) > 1)
            {
                txtMachineGroupValue.Text = Resources.MultipleGroups;
            }
            else
            {
                txtMachineGroupValue.Text = ReportExtensions.GetFieldString(Fields["grpName"], null);
            }

            var patchGroupField = Fields["countPatchGroups"];
            if (patchGroupField?.Value != null && ReportExtensions.GetFieldValue(patchGroupField) > 1)
            {
                txtPatchGroup.Text = Resources.MultipleGroups;
            }
            else
            {
                txtPatchGroup.Text = ReportExtensions.GetFieldString(Fields["firstPatchGroupName"], null);
            }
        }
    }
}
