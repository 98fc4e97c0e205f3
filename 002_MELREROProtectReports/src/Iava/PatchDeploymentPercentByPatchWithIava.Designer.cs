namespace MELRERO.Protect.Reports.Iava
{
    /// <summary>
    /// Summary description for PatchDeploymentPercentageByPatch.
    /// </summary>
    public sealed class PatchDeploymentPercentByPatchWithIava : GrapeCity.ActiveReports.SectionReport, MELRERO.ReportEngine.IReport
    {
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrScan = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanName = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleName = null;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctPatchStatus = null;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctSeverityStatus = null;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader GroupHeader1 = null;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader grpBulletin = null;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletin = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtQNumber = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProdName = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtFoundOrInstalled = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchMissing = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchPercentage = null;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrBulletin = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesSub = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUnpatchedSub = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchPercent = null;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1 = null;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line2 = null;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line3 = null;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1 = null;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrScan = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTotalPatched = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTotalUnpatched = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOverall = null;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line4 = null;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line5 = null;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line6 = null;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line7 = null;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLVersionDate = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUserNameDateTime = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDatabaseNameHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKBHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProductHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchedHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUnpatchedHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchedPctHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIAVANumberHeader = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTotals = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesInstalled = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesMissing = null;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOverallPct = null;
        private readonly string _reportName;
        private MELRERO.ReportEngine.Criteria _criteriaBulletin = null;
        private MELRERO.ReportEngine.Criteria _criteriaConsole = null;
        private MELRERO.ReportEngine.Criteria _criteriaKB = null;
        private System.Data.DataSet _reportDataSource;
        private MELRERO.ReportEngine.ReportOptions _reportOptions = null;
        private MELRERO.Protect.Reports.ReportTemplate _reportTemplate = null;
        private bool _sortByIavaId;

        #region ActiveReport Designer generated code

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806")]
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchDeploymentPercentByPatchWithIava));
            this.txtBulletin = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtQNumber = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtProdName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtFoundOrInstalled = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchMissing = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchPercentage = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.textBox1 = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pctPatchStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.pctSeverityStatus = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtTotalPatched = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTotalUnpatched = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtOverall = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line4 = new GrapeCity.ActiveReports.SectionReportModel.Line();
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
            this.txtPatchedPctHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtIAVANumberHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTotals = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesInstalled = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesMissing = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtOverallPct = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).BeginInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchedPctHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIAVANumberHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesInstalled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverallPct)).BeginInit();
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
            // textBox1
            // 
            this.textBox1.DataField = "iavaId";
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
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
            this.pctPatchStatus.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pctPatchStatus.Name = "pctPatchStatus";
            this.pctPatchStatus.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // pctSeverityStatus
            // 
            resources.ApplyResources(this.pctSeverityStatus, "pctSeverityStatus");
            this.pctSeverityStatus.ImageBytes = null;
            this.pctSeverityStatus.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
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
            // Line4
            // 
            resources.ApplyResources(this.Line4, "Line4");
            this.Line4.LineWeight = 1F;
            this.Line4.Name = "Line4";
            this.Line4.X1 = 4F;
            this.Line4.X2 = 7.5F;
            this.Line4.Y1 = 0.484375F;
            this.Line4.Y2 = 0.484375F;
            // 
            // Line5
            // 
            resources.ApplyResources(this.Line5, "Line5");
            this.Line5.LineWeight = 1F;
            this.Line5.Name = "Line5";
            this.Line5.X1 = 4F;
            this.Line5.X2 = 7.5F;
            this.Line5.Y1 = 0.78125F;
            this.Line5.Y2 = 0.78125F;
            // 
            // Line6
            // 
            resources.ApplyResources(this.Line6, "Line6");
            this.Line6.LineWeight = 1F;
            this.Line6.Name = "Line6";
            this.Line6.X1 = 4F;
            this.Line6.X2 = 7.5F;
            this.Line6.Y1 = 0.8125F;
            this.Line6.Y2 = 0.8125F;
            // 
            // Line7
            // 
            resources.ApplyResources(this.Line7, "Line7");
            this.Line7.LineWeight = 1F;
            this.Line7.Name = "Line7";
            this.Line7.X1 = 4F;
            this.Line7.X2 = 7.5F;
            this.Line7.Y1 = 0.84375F;
            this.Line7.Y2 = 0.84375F;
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
            this.Line1.X1 = 4F;
            this.Line1.X2 = 7.5F;
            this.Line1.Y1 = 0.015625F;
            this.Line1.Y2 = 0.015625F;
            // 
            // Line2
            // 
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineWeight = 1F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 4F;
            this.Line2.X2 = 7.5F;
            this.Line2.Y1 = 0.296875F;
            this.Line2.Y2 = 0.296875F;
            // 
            // Line3
            // 
            resources.ApplyResources(this.Line3, "Line3");
            this.Line3.LineWeight = 1F;
            this.Line3.Name = "Line3";
            this.Line3.X1 = 4F;
            this.Line3.X2 = 7.5F;
            this.Line3.Y1 = 0.328125F;
            this.Line3.Y2 = 0.328125F;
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
            // txtPatchedPctHeader
            // 
            resources.ApplyResources(this.txtPatchedPctHeader, "txtPatchedPctHeader");
            this.txtPatchedPctHeader.Name = "txtPatchedPctHeader";
            // 
            // txtIAVANumberHeader
            // 
            resources.ApplyResources(this.txtIAVANumberHeader, "txtIAVANumberHeader");
            this.txtIAVANumberHeader.Name = "txtIAVANumberHeader";
            // 
            // txtTotals
            // 
            resources.ApplyResources(this.txtTotals, "txtTotals");
            this.txtTotals.Name = "txtTotals";
            // 
            // txtPatchesInstalled
            // 
            resources.ApplyResources(this.txtPatchesInstalled, "txtPatchesInstalled");
            this.txtPatchesInstalled.Name = "txtPatchesInstalled";
            // 
            // txtPatchesMissing
            // 
            resources.ApplyResources(this.txtPatchesMissing, "txtPatchesMissing");
            this.txtPatchesMissing.Name = "txtPatchesMissing";
            // 
            // txtOverallPct
            // 
            resources.ApplyResources(this.txtOverallPct, "txtOverallPct");
            this.txtOverallPct.Name = "txtOverallPct";
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtBulletin,
            this.txtQNumber,
            this.txtProdName,
            this.txtFoundOrInstalled,
            this.txtPatchMissing,
            this.txtPatchPercentage,
            this.textBox1});
            this.Detail.Height = 0.2076389F;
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
            this.hdrScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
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
            this.ftrScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtTotalPatched,
            this.txtTotalUnpatched,
            this.txtOverall,
            this.Line4,
            this.Line5,
            this.Line6,
            this.Line7,
            this.txtTotals,
            this.txtPatchesInstalled,
            this.txtPatchesMissing,
            this.txtOverallPct});
            this.ftrScan.Height = 0.9479167F;
            this.ftrScan.KeepTogether = true;
            this.ftrScan.Name = "ftrScan";
            this.ftrScan.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            this.ftrScan.Format += new System.EventHandler(this.ftrScan_Format);
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtBulletinHeader,
            this.txtKBHeader,
            this.txtProductHeader,
            this.txtPatchedHeader,
            this.txtUnpatchedHeader,
            this.txtPatchedPctHeader,
            this.txtIAVANumberHeader});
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
            this.ftrBulletin.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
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
            // PatchDeploymentPercentByPatchWithIava
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.833F;
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrScan);
            this.Sections.Add(this.GroupHeader1);
            this.Sections.Add(this.grpBulletin);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.ftrBulletin);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.ftrScan);
            this.Sections.Add(this.PageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font" +
                        "-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: b" +
                        "old", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.rptPatchDeploymentPercentByPatch_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProdName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFoundOrInstalled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchPercentage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox1)).EndInit();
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
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchedPctHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIAVANumberHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesInstalled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverallPct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of PatchDeploymentPercentByPatchWithIava.
        /// </summary>
        public PatchDeploymentPercentByPatchWithIava()
        {
            this.InitializeComponent();
            _reportName = this.GetType().Name;
            this.Document.SetCacheSettings();
        }

        #endregion

        #region IReport implementation

        /// <summary>
        /// Returns the data set to be used by the report using the passed in the reportOptions and 
        /// database connection string
        /// </summary>
        /// <param name="reportOptions">Options that can be used to affect what data is included in the
        /// report</param>
        /// <param name="dbConnectionString">DB connection string to access the database where the report
        /// data is to be gotten from</param>
        /// <returns>Data set populated with data to be used by the report</returns>
        /// <seealso cref="ST.ReportEngine.IReport"/>
        /// <seealso cref="ST.ReportEngine.ReportOptions"/>
        public System.Data.DataSet GetDataSet(MELRERO.ReportEngine.ReportOptions reportOptions, string dbConnectionString)
        {
            using (System.Data.SqlClient.SqlConnection dbConnection = new System.Data.SqlClient.SqlConnection(dbConnectionString))
            {
                MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);

                return GetDataSet(reportOptions, dbConnection);
            }
        }

        /// <summary>
        /// Returns the data set to be used by the report using the passed in the reportOptions and 
        /// database connection
        /// </summary>
        /// <param name="reportOptions">Options that can be used to affect what data is included in the
        /// report</param>
        /// <param name="dbConnection"></param>
        /// <returns>Data set populated with data to be used by the report</returns>
        /// <seealso cref="ST.ReportEngine.IReport"/>
        /// <seealso cref="ST.ReportEngine.ReportOptions"/>
        public System.Data.DataSet GetDataSet(MELRERO.ReportEngine.ReportOptions reportOptions, System.Data.SqlClient.SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;
            return this.GetDataSet(dbConnection);
        }

        /// <summary>
        /// Returns the data set to be used by the report using the passed in the reportOptions and 
        /// database connection
        /// </summary>
        /// <param name="dbConnection"></param>
        /// <returns>Data set populated with data to be used by the report</returns>
        /// <seealso cref="ST.ReportEngine.IReport"/>
        /// <seealso cref="ST.ReportEngine.ReportOptions"/>
        public System.Data.DataSet GetDataSet(System.Data.SqlClient.SqlConnection dbConnection)
        {
            if (_reportOptions == null)
            {
                throw new System.InvalidOperationException(MELRERO.Protect.Reports.Properties.Resources.ReportOptionsMustBeSet);
            }
            _reportTemplate = new MELRERO.Protect.Reports.ReportTemplate(this, _reportOptions);

            // Get the where clause factoring in the options
            string whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);

            string whereClause2 = whereClause != null && whereClause.Length > 0 ? string.Format(System.Globalization.CultureInfo.InvariantCulture, "AND {0}", whereClause) : string.Empty;
            _criteriaBulletin = _reportOptions.CriteriaGroup.GetCriteria("patchBulletinID");
            _criteriaKB = _reportOptions.CriteriaGroup.GetCriteria("patchQNumbers");
            _criteriaConsole = _reportOptions.CriteriaGroup.GetCriteria("consoleID");

            string queriesResource = _reportOptions.UseAggregate ?
                MELRERO.Protect.Reports.QueryResourceManager.GetQueryResource("Queries.PatchDeploymentPercentageByPatchAggregate.sql") :
                MELRERO.Protect.Reports.QueryResourceManager.GetQueryResource("Queries.PatchDeploymentPercentageByPatch.sql");
            System.Text.StringBuilder sqlQuery = new System.Text.StringBuilder(string.Format(System.Globalization.CultureInfo.InvariantCulture, queriesResource, whereClause2));
            if (_sortByIavaId == true)
            {
                sqlQuery.Append(",iavaId ASC");
            }

            System.Data.DataSet myDataSet = new System.Data.DataSet();
            myDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
            using (System.Data.SqlClient.SqlCommand dbCommand = new System.Data.SqlClient.SqlCommand(sqlQuery.ToString(), dbConnection))
            {
                dbCommand.CommandTimeout = 0;
                using (System.Data.SqlClient.SqlDataAdapter dbDataAdapter = new System.Data.SqlClient.SqlDataAdapter(dbCommand))
                {
                    dbDataAdapter.Fill(myDataSet, _reportName);
                }
            }

            return myDataSet;
        }

        /// <summary>
        /// Gets the report data source
        /// </summary>
        /// <seealso cref="ST.ReportEngine.IReport"/>
        public System.Data.DataSet ReportDataSource
        {
            get { return this._reportDataSource; }
        }

        /// <summary>
        /// Gets the report document
        /// </summary>
        /// <seealso cref="ST.ReportEngine.IReport"/>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
        public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
        {
            get { return this.Document; }
        }

        /// <summary>
        /// Runs the report in a way that is thread-safe. Grabs the report data source from the ReportStart event 
        /// and sets the DataSource property of the report. This prevents race conditions in this class.
        /// This overload is intended to be only called by the ReportEngine.
        /// </summary>
        /// <param name="reportOptions">The ReportOptions used to get the report data</param>
        /// <param name="dbConnectionString">The SQL connection string to connect to the database</param>
        /// <param name="state">Boolean telling whether the rows are also sorted by IAVA id</param>
        /// <param name="cancellationToken">The token that cancels a report</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
        public void RunReport(MELRERO.ReportEngine.ReportOptions reportOptions, string dbConnectionString, object state,
            System.Threading.CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            this._sortByIavaId = (bool)state;

            this._reportDataSource = this.GetDataSet(reportOptions, dbConnectionString);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            this.DataSource = this._reportDataSource;
            this.DataMember = this._reportName;

            try
            {
                this.Run();
            }
            catch (System.ApplicationException appEx)
            {
                Trace.Out().Error(appEx);
            }
        }

        /// <summary>
        /// Returns the criteria fields separated by commas to be used by the report
        /// </summary>
        /// <seealso cref="ST.ReportEngine.IReport"/>
        public string SelectAvailableCriteriaFields()
        {
            MELRERO.Protect.Reports.ReportMetadataBuilder builder = new MELRERO.Protect.Reports.ReportMetadataBuilder();
            builder.AppendCriteria("scanID", true, false);
            builder.AppendCriteria("scanUser", true, true);
            builder.AppendCriteria("scanDate", true, true);
            builder.AppendCriteria("prodID", true, false);
            builder.AppendCriteria("spID", true, false);
            builder.AppendCriteria("pspplMSSeverity", true, false);
            builder.AppendCriteria("consoleID", true, false);

            return builder.ToString();
        }

        #endregion

        #region Private methods

        private void Detail_Format(object sender, System.EventArgs eArgs)
        {
            #region Variable Declarations

            float fltFound = 0;
            float fltMissing = 0;

            #endregion

            if (txtPatchMissing.Text != null)
            {
                fltMissing = float.Parse(txtPatchMissing.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
            }

            if (txtFoundOrInstalled.Text != null)
            {
                fltFound = float.Parse(txtFoundOrInstalled.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
            }

            txtPatchPercentage.Text = (fltMissing + fltFound) == 0 ? 0.ToString(System.Globalization.NumberFormatInfo.CurrentInfo) : (fltFound / (fltMissing + fltFound)).ToString("##0.##%", System.Globalization.NumberFormatInfo.CurrentInfo);
        }

        private void ftrBulletin_Format(object sender, System.EventArgs eArgs)
        {
            int txtTest = (int.Parse(txtPatchesSub.Text, System.Globalization.CultureInfo.InvariantCulture) + int.Parse(txtUnpatchedSub.Text, System.Globalization.CultureInfo.InvariantCulture));
            if (txtTest > 0)
            {
                float txtVal = float.Parse(txtPatchesSub.Text, System.Globalization.CultureInfo.InvariantCulture) / txtTest;
                txtPatchPercent.Text = txtVal.ToString("##0.##%", System.Globalization.NumberFormatInfo.CurrentInfo);
            }
            else
            {
                txtPatchPercent.Text = 0.ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
            }
        }

        private void ftrScan_Format(object sender, System.EventArgs eArgs)
        {
            int TxtTest = int.Parse(this.txtTotalPatched.Text, System.Globalization.NumberFormatInfo.CurrentInfo) + int.Parse(this.txtTotalUnpatched.Text, System.Globalization.NumberFormatInfo.CurrentInfo);
            if (TxtTest > 0)
            {
                float txtVal = float.Parse(this.txtTotalPatched.Text, System.Globalization.NumberFormatInfo.CurrentInfo) / TxtTest;
                this.txtOverall.Text = txtVal.ToString("##0.##%", System.Globalization.NumberFormatInfo.CurrentInfo);
            }
            else
            {
                this.txtOverall.Text = 0.ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
            }
        }

        private void hdrScan_Format(object sender, System.EventArgs eArgs)
        {
            if (!_reportTemplate.NoData)
            {
                if (_reportOptions.UseAggregate)
                {
                    this.txtScanName.Text = MELRERO.Protect.Reports.Properties.Resources.AggregatedReport;
                    txtXMLVersionDate.Visible = false;
                    txtUserNameDateTime.Visible = false;
                    txtDatabaseNameHeader.Visible = false;
                    txtConsoleName.Visible = false;
                }
                else
                {
                    string scanName = string.Empty;
                    if (Fields["ScanName"].Value != null)
                    {
                        scanName = Fields["ScanName"].Value.ToString();
                    }
                    object scanDate = Fields["ScanDate"].Value;
                    _scanId = ReportExtensions.GetFieldString(this.Fields["ScanID"]);
                    txtScanName.Text = ReportExtensions.GetScanTitle(scanName, scanDate);

                    if (this.Fields["ScanXMLVersion"].Value != null && this.Fields["ScanXMLDate"].Value != null)
                    {
                        this.txtXMLVersionDate.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            MELRERO.Protect.Reports.Properties.Resources.XmlVersionAndDate_2,
                            Fields["ScanXMLVersion"].Value, ReportExtensions.GetFieldDate(Fields["ScanXMLDate"]));
                    }

                    if (this.Fields["scanUser"].Value != null)
                    {
                        this.txtUserNameDateTime.Text =
                            ReportExtensions.GetUserDateString(Fields["scanUser"].Value.ToString(),
                            Fields["ScanDate"].Value);
                    }
                }
                // Windows patch charts
                MELRERO.ReportEngine.CriteriaSimple criteria = null;
                if (!string.IsNullOrEmpty(_scanId))
                {
                    criteria = new MELRERO.ReportEngine.CriteriaSimple("ScanID", _scanId);
                }

                ChartRendering.CreateImage(PatchCharting.GetWindowsPatchStatusChart(_reportOptions.UseAggregate, criteria, _criteriaConsole, _criteriaKB,
                    _criteriaBulletin).Item1, this.pctPatchStatus);
                ChartRendering.CreateImage(PatchCharting.GetSeverityStatusChart(_reportOptions.UseAggregate, criteria, _criteriaConsole, _criteriaKB,
                    _criteriaBulletin), this.pctSeverityStatus);
            }
        }

        private void rptPatchDeploymentPercentByPatch_ReportStart(object sender, System.EventArgs eArgs)
        {
            if (_reportOptions.UseAggregate)
            {
                this.hdrScan.DataField = null;
            }
        }
        
        private GrapeCity.ActiveReports.SectionReportModel.TextBox textBox1;

        #endregion
        private string _scanId = string.Empty;
    }
}
