namespace MELRERO.Protect.Reports
{
    using DDCssLib;
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document.Section;
    using GrapeCity.ActiveReports.SectionReportModel;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Summary description for RptTopTenMissingPatches.
    /// </summary>
    public partial class RptTopTenMissingPatches
    {
        #region ActiveReport Designer generated code
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GroupFooter ftrPatch;
        private GroupFooter ftrSummary;
        private GroupFooter GroupFooter1;
        private GroupFooter GroupFooter2;
        private GroupHeader hdrColumnHeadings;
        private GroupHeader hdrCriticalitySeverity;
        private GroupHeader hdrPatch;
        private GroupHeader hdrSummary;
        private Picture imgCriticality;
        private Picture imgSeverity;
        private TextBox txtDomainTitle;
        private TextBox txtLanguageTitle;
        private TextBox txtIPAddressTitle;
        private TextBox txtMachineNameTitle;
        private TextBox txtScanDateTitle;
        private TextBox txtSeverity;
        private TextBox txtSeverityDesc;
        private TextBox txtStatus2;
        private TextBox txtUserNameDateTimeHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line6;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line7;
        private GrapeCity.ActiveReports.SectionReportModel.Line linMachines;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.SubReport srpTopTenMissingPatches;
        private TextBox txtDomainName;
        private TextBox txtGroupCount;
        private TextBox txtIPAddress;
        private TextBox txtLanguage;
        private TextBox txtMachine;
        private TextBox txtMachinesMissingCount;
        private TextBox txtNumbers;
        private TextBox txtScanDate;
        private TextBox txtScanName;
        private TextBox txtTitle;
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RptTopTenMissingPatches));
            this.txtMachine = new TextBox();
            this.txtIPAddress = new TextBox();
            this.txtDomainName = new TextBox();
            this.txtLanguage = new TextBox();
            this.txtScanDate = new TextBox();
            this.Line6 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtStatus2 = new TextBox();
            this.srpTopTenMissingPatches = new GrapeCity.ActiveReports.SectionReportModel.SubReport();
            this.txtScanName = new TextBox();
            this.Line7 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtUserNameDateTimeHeader = new TextBox();
            this.txtNumbers = new TextBox();
            this.txtTitle = new TextBox();
            this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtSeverityDesc = new TextBox();
            this.txtSeverity = new TextBox();
            this.imgCriticality = new Picture();
            this.imgSeverity = new Picture();
            this.txtIPAddressTitle = new TextBox();
            this.txtMachineNameTitle = new TextBox();
            this.linMachines = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtDomainTitle = new TextBox();
            this.txtLanguageTitle = new TextBox();
            this.txtScanDateTitle = new TextBox();
            this.txtMachinesMissingCount = new TextBox();
            this.txtGroupCount = new TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrSummary = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrSummary = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrPatch = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrPatch = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrCriticalitySeverity = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrColumnHeadings = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter2 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((ISupportInitialize)(this.txtMachine)).BeginInit();
            ((ISupportInitialize)(this.txtIPAddress)).BeginInit();
            ((ISupportInitialize)(this.txtDomainName)).BeginInit();
            ((ISupportInitialize)(this.txtLanguage)).BeginInit();
            ((ISupportInitialize)(this.txtScanDate)).BeginInit();
            ((ISupportInitialize)(this.txtStatus2)).BeginInit();
            ((ISupportInitialize)(this.txtScanName)).BeginInit();
            ((ISupportInitialize)(this.txtUserNameDateTimeHeader)).BeginInit();
            ((ISupportInitialize)(this.txtNumbers)).BeginInit();
            ((ISupportInitialize)(this.txtTitle)).BeginInit();
            ((ISupportInitialize)(this.txtSeverityDesc)).BeginInit();
            ((ISupportInitialize)(this.txtSeverity)).BeginInit();
            ((ISupportInitialize)(this.imgCriticality)).BeginInit();
            ((ISupportInitialize)(this.imgSeverity)).BeginInit();
            ((ISupportInitialize)(this.txtIPAddressTitle)).BeginInit();
            ((ISupportInitialize)(this.txtMachineNameTitle)).BeginInit();
            ((ISupportInitialize)(this.txtDomainTitle)).BeginInit();
            ((ISupportInitialize)(this.txtLanguageTitle)).BeginInit();
            ((ISupportInitialize)(this.txtScanDateTitle)).BeginInit();
            ((ISupportInitialize)(this.txtMachinesMissingCount)).BeginInit();
            ((ISupportInitialize)(this.txtGroupCount)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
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
            // Line6
            // 
            this.Line6.AnchorBottom = true;
            resources.ApplyResources(this.Line6, "Line6");
            this.Line6.LineColor = Color.FromArgb(204, 204, 204);
            this.Line6.LineWeight = 1F;
            this.Line6.Name = "Line6";
            this.Line6.X1 = 0F;
            this.Line6.X2 = 7.5F;
            this.Line6.Y1 = 0.1666667F;
            this.Line6.Y2 = 0.1666667F;
            // 
            // txtStatus2
            // 
            resources.ApplyResources(this.txtStatus2, "txtStatus2");
            this.txtStatus2.Name = "txtStatus2";
            this.txtStatus2.Visible = false;
            // 
            // srpTopTenMissingPatches
            // 
            this.srpTopTenMissingPatches.CloseBorder = false;
            resources.ApplyResources(this.srpTopTenMissingPatches, "srpTopTenMissingPatches");
            this.srpTopTenMissingPatches.Name = "srpTopTenMissingPatches";
            this.srpTopTenMissingPatches.Report = null;
            this.srpTopTenMissingPatches.Tag = "";
            // 
            // txtScanName
            // 
            resources.ApplyResources(this.txtScanName, "txtScanName");
            this.txtScanName.MultiLine = false;
            this.txtScanName.Name = "txtScanName";
            // 
            // Line7
            // 
            resources.ApplyResources(this.Line7, "Line7");
            this.Line7.LineColor = Color.FromArgb(192, 192, 192);
            this.Line7.LineWeight = 3F;
            this.Line7.Name = "Line7";
            this.Line7.X1 = 0F;
            this.Line7.X2 = 7.5F;
            this.Line7.Y1 = 0.4175F;
            this.Line7.Y2 = 0.4175F;
            // 
            // txtUserNameDateTimeHeader
            // 
            this.txtUserNameDateTimeHeader.CanGrow = false;
            resources.ApplyResources(this.txtUserNameDateTimeHeader, "txtUserNameDateTimeHeader");
            this.txtUserNameDateTimeHeader.Name = "txtUserNameDateTimeHeader";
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
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineColor = Color.FromArgb(192, 192, 192);
            this.Line2.LineWeight = 1F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 0F;
            this.Line2.X2 = 7.5F;
            this.Line2.Y1 = 0.0625F;
            this.Line2.Y2 = 0.0625F;
            // 
            // txtSeverityDesc
            // 
            resources.ApplyResources(this.txtSeverityDesc, "txtSeverityDesc");
            this.txtSeverityDesc.Name = "txtSeverityDesc";
            // 
            // txtSeverity
            // 
            resources.ApplyResources(this.txtSeverity, "txtSeverity");
            this.txtSeverity.Name = "txtSeverity";
            // 
            // imgCriticality
            // 
            resources.ApplyResources(this.imgCriticality, "imgCriticality");
            this.imgCriticality.ImageBytes = null;
            this.imgCriticality.LineColor = Color.Black;
            this.imgCriticality.LineWeight = 1F;
            this.imgCriticality.Name = "imgCriticality";
            // 
            // imgSeverity
            // 
            resources.ApplyResources(this.imgSeverity, "imgSeverity");
            this.imgSeverity.ImageBytes = null;
            this.imgSeverity.LineColor = Color.Black;
            this.imgSeverity.LineWeight = 1F;
            this.imgSeverity.Name = "imgSeverity";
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
            // linMachines
            // 
            resources.ApplyResources(this.linMachines, "linMachines");
            this.linMachines.LineColor = Color.FromArgb(192, 192, 192);
            this.linMachines.LineWeight = 3F;
            this.linMachines.Name = "linMachines";
            this.linMachines.X1 = 0F;
            this.linMachines.X2 = 7.5F;
            this.linMachines.Y1 = 0.2083333F;
            this.linMachines.Y2 = 0.2083333F;
            // 
            // txtDomainTitle
            // 
            resources.ApplyResources(this.txtDomainTitle, "txtDomainTitle");
            this.txtDomainTitle.Name = "txtDomainTitle";
            // 
            // txtLanguageTitle
            // 
            resources.ApplyResources(this.txtLanguageTitle, "txtLanguageTitle");
            this.txtLanguageTitle.Name = "txtLanguageTitle";
            // 
            // txtScanDateTitle
            // 
            resources.ApplyResources(this.txtScanDateTitle, "txtScanDateTitle");
            this.txtScanDateTitle.Name = "txtScanDateTitle";
            // 
            // txtMachinesMissingCount
            // 
            this.txtMachinesMissingCount.CanGrow = false;
            this.txtMachinesMissingCount.DataField = "patchBulletinTitle";
            resources.ApplyResources(this.txtMachinesMissingCount, "txtMachinesMissingCount");
            this.txtMachinesMissingCount.Name = "txtMachinesMissingCount";
            // 
            // txtGroupCount
            // 
            this.txtGroupCount.CanShrink = true;
            this.txtGroupCount.DataField = "patchID";
            resources.ApplyResources(this.txtGroupCount, "txtGroupCount");
            this.txtGroupCount.Name = "txtGroupCount";
            this.txtGroupCount.SummaryFunc = GrapeCity.ActiveReports.SectionReportModel.SummaryFunc.Count;
            this.txtGroupCount.SummaryType = GrapeCity.ActiveReports.SectionReportModel.SummaryType.PageCount;
            this.txtGroupCount.Visible = false;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new ARControl[] {
            this.txtMachine,
            this.txtIPAddress,
            this.txtDomainName,
            this.txtLanguage,
            this.txtScanDate,
            this.Line6});
            this.Detail.Height = 0.2395834F;
            this.Detail.Name = "Detail";
            this.Detail.Format += new EventHandler(this.DetailFormat);
            // 
            // ReportHeader
            // 
            this.ReportHeader.Height = 0F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // ReportFooter
            // 
            this.ReportFooter.Height = 0.03125F;
            this.ReportFooter.Name = "ReportFooter";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new ARControl[] {
            this.txtStatus2});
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
            this.hdrSummary.Controls.AddRange(new ARControl[] {
            this.srpTopTenMissingPatches,
            this.txtScanName,
            this.Line7,
            this.txtUserNameDateTimeHeader});
            this.hdrSummary.Height = 1.364583F;
            this.hdrSummary.Name = "hdrSummary";
            this.hdrSummary.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            this.hdrSummary.Format += new EventHandler(this.HdrSummaryFormat);
            // 
            // ftrSummary
            // 
            this.ftrSummary.Height = 0F;
            this.ftrSummary.Name = "ftrSummary";
            // 
            // hdrPatch
            // 
            this.hdrPatch.Controls.AddRange(new ARControl[] {
            this.txtNumbers,
            this.txtTitle});
            this.hdrPatch.DataField = "patchID";
            this.hdrPatch.Height = 0.34375F;
            this.hdrPatch.Name = "hdrPatch";
            this.hdrPatch.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            this.hdrPatch.Format += new EventHandler(this.HdrPatchFormat);
            // 
            // ftrPatch
            // 
            this.ftrPatch.Controls.AddRange(new ARControl[] {
            this.Line2});
            this.ftrPatch.Height = 0F;
            this.ftrPatch.Name = "ftrPatch";
            // 
            // hdrCriticalitySeverity
            // 
            this.hdrCriticalitySeverity.Controls.AddRange(new ARControl[] {
            this.txtSeverityDesc,
            this.txtSeverity,
            this.imgCriticality,
            this.imgSeverity});
            this.hdrCriticalitySeverity.DataField = "patchID";
            this.hdrCriticalitySeverity.Height = 0.2909722F;
            this.hdrCriticalitySeverity.Name = "hdrCriticalitySeverity";
            this.hdrCriticalitySeverity.Format += new EventHandler(this.HdrCriticalitySeverityFormat);
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // hdrColumnHeadings
            // 
            this.hdrColumnHeadings.CanGrow = false;
            this.hdrColumnHeadings.Controls.AddRange(new ARControl[] {
            this.txtIPAddressTitle,
            this.txtMachineNameTitle,
            this.linMachines,
            this.txtDomainTitle,
            this.txtLanguageTitle,
            this.txtScanDateTitle,
            this.txtMachinesMissingCount,
            this.txtGroupCount});
            this.hdrColumnHeadings.DataField = "patchID";
            this.hdrColumnHeadings.Height = 0.2708334F;
            this.hdrColumnHeadings.Name = "hdrColumnHeadings";
            this.hdrColumnHeadings.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            this.hdrColumnHeadings.BeforePrint += new EventHandler(this.HdrColumnHeadingsBeforePrint);
            // 
            // GroupFooter2
            // 
            this.GroupFooter2.Height = 0F;
            this.GroupFooter2.Name = "GroupFooter2";
            // 
            // RptTopTenMissingPatches
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.5F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrSummary);
            this.Sections.Add(this.hdrPatch);
            this.Sections.Add(this.hdrCriticalitySeverity);
            this.Sections.Add(this.hdrColumnHeadings);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter2);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.ftrPatch);
            this.Sections.Add(this.ftrSummary);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; fon" +
                        "t-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set" +
                        ": 1", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: b" +
                        "old", "Heading2", "Normal"));
            this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            ((ISupportInitialize)(this.txtMachine)).EndInit();
            ((ISupportInitialize)(this.txtIPAddress)).EndInit();
            ((ISupportInitialize)(this.txtDomainName)).EndInit();
            ((ISupportInitialize)(this.txtLanguage)).EndInit();
            ((ISupportInitialize)(this.txtScanDate)).EndInit();
            ((ISupportInitialize)(this.txtStatus2)).EndInit();
            ((ISupportInitialize)(this.txtScanName)).EndInit();
            ((ISupportInitialize)(this.txtUserNameDateTimeHeader)).EndInit();
            ((ISupportInitialize)(this.txtNumbers)).EndInit();
            ((ISupportInitialize)(this.txtTitle)).EndInit();
            ((ISupportInitialize)(this.txtSeverityDesc)).EndInit();
            ((ISupportInitialize)(this.txtSeverity)).EndInit();
            ((ISupportInitialize)(this.imgCriticality)).EndInit();
            ((ISupportInitialize)(this.imgSeverity)).EndInit();
            ((ISupportInitialize)(this.txtIPAddressTitle)).EndInit();
            ((ISupportInitialize)(this.txtMachineNameTitle)).EndInit();
            ((ISupportInitialize)(this.txtDomainTitle)).EndInit();
            ((ISupportInitialize)(this.txtLanguageTitle)).EndInit();
            ((ISupportInitialize)(this.txtScanDateTitle)).EndInit();
            ((ISupportInitialize)(this.txtMachinesMissingCount)).EndInit();
            ((ISupportInitialize)(this.txtGroupCount)).EndInit();
            ((ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
