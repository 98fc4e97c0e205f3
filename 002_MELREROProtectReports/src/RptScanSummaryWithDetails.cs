using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Threading;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// Summary description for RptScanSummaryWithDetails.
    /// </summary>
    public sealed class RptScanSummaryWithDetails : SectionReport, IReport
    {
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrScan;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader GroupHeader1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrScan;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgType;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLanguageTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachinesScannedHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNotScannedHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineTotalHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineGroupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTempalteHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleNameHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddressTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineGroup;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNameTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNotFoundCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineScannedCountHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineTotalCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatches;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingPatchesTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMissingSPs;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtissingSPTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesFoundHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesFoundTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFoundCountValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchGroup;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchGroupDesc;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txlPatchMissingCountHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanTemplate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackMissingCountHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUserNameDateTime;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLVersionDate;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line4;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line6;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddress;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtLanguage;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachine;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchFoundCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtServicePackMissingCount;
        private GrapeCity.ActiveReports.SectionReportModel.Line line1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtEndOfLifeProducts;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtEndOfLifeProductsValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtEolProductHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtEolCount;
        private readonly string _reportName;
        private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
        private ReportTemplate _reportTemplate;
        #region ActiveReports Designer generated code
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptScanSummaryWithDetails));
            GrapeCity.ActiveReports.Data.OleDBDataSource oleDBDataSource1 = new GrapeCity.ActiveReports.Data.OleDBDataSource();
            this.txtMachine = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIPAddress = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLanguage = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchFoundCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePackMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissingCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.imgType = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.Line6 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachinesScannedHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineScannedCountHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNotScannedHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNotFoundCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingPatches = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txlPatchMissingCountHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingSPs = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtServicePackMissingCountHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesFoundHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchFoundCountValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineTotalHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineTotalCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineGroupHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineGroup = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanTempalteHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanTemplate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchGroupDesc = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchGroup = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXMLVersionDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtUserNameDateTime = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleNameHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line4 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtissingSPTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMissingPatchesTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesFoundTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtLanguageTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtDomainTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIPAddressTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNameTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtEndOfLifeProducts = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtEndOfLifeProductsValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtEolProductHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtEolCount = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesScannedHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineScannedCountHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNotScannedHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNotFoundCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatches)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txlPatchMissingCountHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCountHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesFoundHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCountValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroupHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTempalteHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroupDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleNameHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtissingSPTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesFoundTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguageTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddressTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndOfLifeProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndOfLifeProductsValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEolProductHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEolCount)).BeginInit();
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
            this.Line6.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))),((int)(((byte)(204)))),((int)(((byte)(204)))));
            this.Line6.LineWeight = 1F;
            this.Line6.Name = "Line6";
            this.Line6.X1 = 5.186F;
            this.Line6.X2 = 11.937F;
            this.Line6.Y1 = 0.198F;
            this.Line6.Y2 = 0.1975F;
            // 
            // txtScanName
            // 
            resources.ApplyResources(this.txtScanName, "txtScanName");
            this.txtScanName.MultiLine = false;
            this.txtScanName.Name = "txtScanName";
            // 
            // txtMachinesScannedHeader
            // 
            resources.ApplyResources(this.txtMachinesScannedHeader, "txtMachinesScannedHeader");
            this.txtMachinesScannedHeader.Name = "txtMachinesScannedHeader";
            // 
            // txtMachineScannedCountHeader
            // 
            this.txtMachineScannedCountHeader.DataField = "CountofMachinesScanned";
            resources.ApplyResources(this.txtMachineScannedCountHeader, "txtMachineScannedCountHeader");
            this.txtMachineScannedCountHeader.Name = "txtMachineScannedCountHeader";
            // 
            // txtMachineNotScannedHeader
            // 
            resources.ApplyResources(this.txtMachineNotScannedHeader, "txtMachineNotScannedHeader");
            this.txtMachineNotScannedHeader.Name = "txtMachineNotScannedHeader";
            // 
            // txtMachineNotFoundCount
            // 
            this.txtMachineNotFoundCount.DataField = "CountofMachinesNotScanned";
            resources.ApplyResources(this.txtMachineNotFoundCount, "txtMachineNotFoundCount");
            this.txtMachineNotFoundCount.Name = "txtMachineNotFoundCount";
            // 
            // txtMissingPatches
            // 
            resources.ApplyResources(this.txtMissingPatches, "txtMissingPatches");
            this.txtMissingPatches.Name = "txtMissingPatches";
            // 
            // txlPatchMissingCountHeader
            // 
            this.txlPatchMissingCountHeader.DataField = "ScanMissingPatches";
            resources.ApplyResources(this.txlPatchMissingCountHeader, "txlPatchMissingCountHeader");
            this.txlPatchMissingCountHeader.Name = "txlPatchMissingCountHeader";
            // 
            // txtMissingSPs
            // 
            resources.ApplyResources(this.txtMissingSPs, "txtMissingSPs");
            this.txtMissingSPs.Name = "txtMissingSPs";
            // 
            // txtServicePackMissingCountHeader
            // 
            this.txtServicePackMissingCountHeader.DataField = "ScanServicePackMissing";
            resources.ApplyResources(this.txtServicePackMissingCountHeader, "txtServicePackMissingCountHeader");
            this.txtServicePackMissingCountHeader.Name = "txtServicePackMissingCountHeader";
            // 
            // txtPatchesFoundHeader
            // 
            resources.ApplyResources(this.txtPatchesFoundHeader, "txtPatchesFoundHeader");
            this.txtPatchesFoundHeader.Name = "txtPatchesFoundHeader";
            // 
            // txtPatchFoundCountValue
            // 
            this.txtPatchFoundCountValue.DataField = "ScanFoundPatches";
            resources.ApplyResources(this.txtPatchFoundCountValue, "txtPatchFoundCountValue");
            this.txtPatchFoundCountValue.Name = "txtPatchFoundCountValue";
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
            // txtMachineGroupHeader
            // 
            resources.ApplyResources(this.txtMachineGroupHeader, "txtMachineGroupHeader");
            this.txtMachineGroupHeader.Name = "txtMachineGroupHeader";
            // 
            // txtMachineGroup
            // 
            resources.ApplyResources(this.txtMachineGroup, "txtMachineGroup");
            this.txtMachineGroup.Name = "txtMachineGroup";
            // 
            // txtScanTempalteHeader
            // 
            resources.ApplyResources(this.txtScanTempalteHeader, "txtScanTempalteHeader");
            this.txtScanTempalteHeader.Name = "txtScanTempalteHeader";
            // 
            // txtScanTemplate
            // 
            this.txtScanTemplate.DataField = "scantID";
            resources.ApplyResources(this.txtScanTemplate, "txtScanTemplate");
            this.txtScanTemplate.Name = "txtScanTemplate";
            // 
            // txtPatchGroupDesc
            // 
            resources.ApplyResources(this.txtPatchGroupDesc, "txtPatchGroupDesc");
            this.txtPatchGroupDesc.Name = "txtPatchGroupDesc";
            // 
            // txtPatchGroup
            // 
            this.txtPatchGroup.DataField = "FirstPatchGroupName";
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
            // Line4
            // 
            resources.ApplyResources(this.Line4, "Line4");
            this.Line4.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))),((int)(((byte)(204)))),((int)(((byte)(204)))));
            this.Line4.LineWeight = 4F;
            this.Line4.Name = "Line4";
            this.Line4.X1 = 0F;
            this.Line4.X2 = 10F;
            this.Line4.Y1 = 0F;
            this.Line4.Y2 = 0F;
            // 
            // txtissingSPTitle
            // 
            resources.ApplyResources(this.txtissingSPTitle, "txtissingSPTitle");
            this.txtissingSPTitle.Name = "txtissingSPTitle";
            // 
            // txtMissingPatchesTitle
            // 
            resources.ApplyResources(this.txtMissingPatchesTitle, "txtMissingPatchesTitle");
            this.txtMissingPatchesTitle.Name = "txtMissingPatchesTitle";
            // 
            // txtPatchesFoundTitle
            // 
            resources.ApplyResources(this.txtPatchesFoundTitle, "txtPatchesFoundTitle");
            this.txtPatchesFoundTitle.Name = "txtPatchesFoundTitle";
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
            this.line1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))),((int)(((byte)(204)))),((int)(((byte)(204)))));
            this.line1.LineWeight = 4F;
            this.line1.Name = "line1";
            this.line1.X1 = 0F;
            this.line1.X2 = 10F;
            this.line1.Y1 = 0.429F;
            this.line1.Y2 = 0.429F;
            // 
            // txtEndOfLifeProducts
            // 
            resources.ApplyResources(this.txtEndOfLifeProducts, "txtEndOfLifeProducts");
            this.txtEndOfLifeProducts.Name = "txtEndOfLifeProducts";
            // 
            // txtEndOfLifeProductsValue
            // 
            this.txtEndOfLifeProductsValue.DataField = "eolCount";
            resources.ApplyResources(this.txtEndOfLifeProductsValue, "txtEndOfLifeProductsValue");
            this.txtEndOfLifeProductsValue.Name = "txtEndOfLifeProductsValue";
            this.txtEndOfLifeProductsValue.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.SubTotal;
            // 
            // txtEolProductHeader
            // 
            resources.ApplyResources(this.txtEolProductHeader, "txtEolProductHeader");
            this.txtEolProductHeader.Name = "txtEolProductHeader";
            // 
            // txtEolCount
            // 
            this.txtEolCount.DataField = "eolCount";
            resources.ApplyResources(this.txtEolCount, "txtEolCount");
            this.txtEolCount.Name = "txtEolCount";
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
            this.Line6,
            this.txtEolCount});
            this.Detail.Height = 0.30275F;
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
            this.ReportFooter.Height = 0.2291667F;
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
            this.txtMachinesScannedHeader,
            this.txtMachineScannedCountHeader,
            this.txtMachineNotScannedHeader,
            this.txtMachineNotFoundCount,
            this.txtMissingPatches,
            this.txlPatchMissingCountHeader,
            this.txtMissingSPs,
            this.txtServicePackMissingCountHeader,
            this.txtPatchesFoundHeader,
            this.txtPatchFoundCountValue,
            this.txtMachineTotalHeader,
            this.txtMachineTotalCount,
            this.txtMachineGroupHeader,
            this.txtMachineGroup,
            this.txtScanTempalteHeader,
            this.txtScanTemplate,
            this.txtPatchGroupDesc,
            this.txtPatchGroup,
            this.txtXMLVersionDate,
            this.txtUserNameDateTime,
            this.txtConsoleNameHeader,
            this.txtConsoleName,
            this.txtEndOfLifeProducts,
            this.txtEndOfLifeProductsValue});
            this.hdrScan.DataField = "ScanID";
            this.hdrScan.Height = 1.395834F;
            this.hdrScan.KeepTogether = true;
            this.hdrScan.Name = "hdrScan";
            this.hdrScan.Format += new System.EventHandler(this.HdrScanFormat);
            this.hdrScan.AfterPrint += new System.EventHandler(this.HdrScanAfterPrint);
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
            this.txtissingSPTitle,
            this.txtMissingPatchesTitle,
            this.txtPatchesFoundTitle,
            this.txtLanguageTitle,
            this.txtDomainTitle,
            this.txtIPAddressTitle,
            this.txtMachineNameTitle,
            this.line1,
            this.txtEolProductHeader});
            this.GroupHeader1.Height = 0.4567778F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            this.GroupHeader1.Format += new System.EventHandler(this.GroupHeader1Format);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // RptScanSummaryWithDetails
            // 
            this.MasterReport = false;
            oleDBDataSource1.ConnectionString = "Provider=MSDASQL.1;Persist Security Info=False;Data Source=ds";
            oleDBDataSource1.SQL = "Select * from ";
            this.DataSource = oleDBDataSource1;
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
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; fon"+
                        "t-size: 10pt; color: Black", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style" +
                        ": italic", "Heading2", "Normal"));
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
            ((System.ComponentModel.ISupportInitialize)(this.txtMachinesScannedHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineScannedCountHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNotScannedHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNotFoundCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatches)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txlPatchMissingCountHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingSPs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServicePackMissingCountHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesFoundHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchFoundCountValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineTotalCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroupHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTempalteHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroupDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleNameHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtissingSPTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMissingPatchesTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesFoundTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLanguageTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomainTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPAddressTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndOfLifeProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndOfLifeProductsValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEolProductHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEolCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
        #region ctor
        public RptScanSummaryWithDetails()
        {
            InitializeComponent();
            _reportName =  GetType().Name;
            ReportExtensions.SetCacheSettings(Document);
        }
        #endregion

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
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
            string detailColumns = ReportExtensions.GetSqlOrderByClause(SelectAvailableCriteriaFields(), true);

            string filters = string.Empty;
            bool useAggregate = false;

            if (_reportOptions != null)
            {
                _reportTemplate = new ReportTemplate(this, _reportOptions, GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape);
                string filter = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
                if (!string.IsNullOrEmpty(filter))
                {
                    filters = string.Format(CultureInfo.InvariantCulture, " AND\n{0}", filter);
                }

                useAggregate = _reportOptions.UseAggregate;
            }


            var queryText = QueryResourceManager.GetQueryResource(useAggregate ? "Queries.ScanSummaryDetailAggregate.sql" : "Queries.ScanSummaryDetail.sql");
            string sql = string.Format(
                                CultureInfo.InvariantCulture,
                                queryText,
                                filters,
                                detailColumns);

            DataSet detailReportData = new DataSet();
            detailReportData.Locale = CultureInfo.InvariantCulture;

            using (SqlCommand dbCommand = new SqlCommand(sql, dbConnection))
            {
                dbCommand.CommandTimeout = 0;
                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(dbCommand))
                {
                    dataAdapter.Fill(detailReportData, _reportName);
                }
            }

            return detailReportData;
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
                Run();
            }
            catch (ApplicationException e)
            {
                Trace.Out().Warning("Error while running report: {0}", e);
            }
        }

        public string SelectAvailableCriteriaFields()
        {
            var reportCriteria = new ReportMetadataBuilder();

            reportCriteria.AppendCriteria(
                "scanID",
                true,
                true);

            reportCriteria.AppendCriteria(
                "scanUser",
                true,
                false);

            reportCriteria.AppendCriteria(
                "scanDate",
                true,
                false);

            reportCriteria.AppendCriteria(
                "smachName",
                true,
                true);

            reportCriteria.AppendCriteria(
                "smachDomainName",
                true,
                false);

            reportCriteria.AppendCriteria(
                "ipAddress",
                true,
                false);

            reportCriteria.AppendCriteria(
                "consoleID",
                true,
                false);

            return reportCriteria.ToString();
        }

        private void DetailFormat(object sender, EventArgs eArgs)
        {

            if (_reportTemplate.NoData)
            {
                return;
            }

            imgType.Image = SvgImages.ConvertToPrintImage(SvgImages.Machine);


            string domain = Fields["smachDomainName"].Value.ToString();
            txtDomainName.Text = string.IsNullOrEmpty(domain) ? Properties.Resources.UnknownDomain : domain;

            txtLanguage.Text = ReportExtensions.GetRegionLanguageAbbreviation(Fields["itemLanguageID"]);

            object binaryIP = ReportExtensions.GetFieldObject(Fields["ipAddress"]);
            txtIPAddress.Text = binaryIP != null ? new IPAddress((byte[])binaryIP).ToString() : string.Empty;
        }
        private void GroupHeader1Format(object sender, EventArgs eArgs)
        {
        }

        private void HdrScanAfterPrint(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            hdrScan.AddBookmark(txtScanName.Text);
        }

        private void HdrScanFormat(object sender, EventArgs eArgs)
        {
            if (!_reportTemplate.NoData)
            {
                string scanName = string.Empty;
                object name = Fields["ScanName"].Value;
                if (name != null)
                {
                    scanName = name.ToString();
                }
                txtScanName.Text = ReportExtensions.GetScanTitle(scanName, Fields["ScanDate"].Value);

                object xmlVersion = Fields["ScanXMLVersion"].Value;
                object xmlDate = Fields["ScanXMLDate"].Value;
                if (xmlVersion != null && xmlDate != null)
                {
                    txtXMLVersionDate.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.XmlVersionAndDate_2, xmlVersion, xmlDate.ToDateTimeNoSecondsString());
                }

                if (Fields["scanUser"].Value != null)
                {
                    txtUserNameDateTime.Text = ReportExtensions.GetUserDateString(Fields["scanUser"].Value.ToString(), Fields["ScanDate"].Value);
                }

                if (Fields["CountOfGroups"].Value != null && ReportExtensions.GetFieldValue(Fields["CountOfGroups"]) > 1)
                {
                    txtMachineGroup.Text = Properties.Resources.MultipleGroups;
                }
                else
                {
                    txtMachineGroup.Text = ReportExtensions.FindMachineGroupNameAsync(Fields["grpName"]).Result;
                }

                Field patchCountField = this.Fields["CountPatchGroups"];
                if (patchCountField?.Value != null && ReportExtensions.GetFieldValue(patchCountField) > 1)
                {
                    txtPatchGroup.Text = Properties.Resources.MultipleGroups;
                }
                else
                {
                    txtPatchGroup.Text = ReportExtensions.GetFieldString(Fields["FirstPatchGroupName"], null);
                }

                txtScanTemplate.Text = ReportExtensions.FindPatchScanTemplateNameAsync(Fields["scantID"]).Result;
            }
        }
    }
}
