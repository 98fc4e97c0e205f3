namespace MELRERO.Protect.Reports
{
    using GrapeCity.ActiveReports.SectionReportModel;
    using GrapeCity.ActiveReports;

    /// <summary>
    /// Summary description for AssetSoftwareCatalogReport.
    /// </summary>
    partial class AssetSoftwareCatalogReport
    {
        #region ActiveReport Designer generated code
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ActiveReports", "3.0")]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetSoftwareCatalogReport));
			this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtSoftwareTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPublisherTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtPublisherValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.line4 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.txtVersionHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtInstallationCountValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtInstallCountTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.txtVersionValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
			this.line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
			this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
			this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
			this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
			this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
			this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
			this.groupHeaderSoftwareTitle = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.groupFooterSoftwareTitle = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			this.groupHeaderVersion = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
			this.groupFooterVersion = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSoftwareTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPublisherTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPublisherValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVersionHeader)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstallationCountValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstallCountTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVersionValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// txtMachineName
			// 
			resources.ApplyResources(this.txtMachineName, "txtMachineName");
			this.txtMachineName.Name = "txtMachineName";
			// 
			// txtSoftwareTitle
			// 
			this.txtSoftwareTitle.DataField = "displayName";
			resources.ApplyResources(this.txtSoftwareTitle, "txtSoftwareTitle");
			this.txtSoftwareTitle.Name = "txtSoftwareTitle";
			// 
			// txtPublisherTitle
			// 
			resources.ApplyResources(this.txtPublisherTitle, "txtPublisherTitle");
			this.txtPublisherTitle.Name = "txtPublisherTitle";
			// 
			// txtPublisherValue
			// 
			this.txtPublisherValue.DataField = "publisher";
			resources.ApplyResources(this.txtPublisherValue, "txtPublisherValue");
			this.txtPublisherValue.Name = "txtPublisherValue";
			// 
			// line4
			// 
			resources.ApplyResources(this.line4, "line4");
			this.line4.LineColor = System.Drawing.Color.DarkGreen;
			this.line4.LineWeight = 3F;
			this.line4.Name = "line4";
			this.line4.X1 = 0F;
			this.line4.X2 = 7.625F;
			this.line4.Y1 = 0.03F;
			this.line4.Y2 = 0.03F;
			// 
			// txtVersionHeader
			// 
			resources.ApplyResources(this.txtVersionHeader, "txtVersionHeader");
			this.txtVersionHeader.Name = "txtVersionHeader";
			// 
			// txtInstallationCountValue
			// 
			this.txtInstallationCountValue.DataField = "installCount";
			resources.ApplyResources(this.txtInstallationCountValue, "txtInstallationCountValue");
			this.txtInstallationCountValue.Name = "txtInstallationCountValue";
			// 
			// txtInstallCountTitle
			// 
			resources.ApplyResources(this.txtInstallCountTitle, "txtInstallCountTitle");
			this.txtInstallCountTitle.Name = "txtInstallCountTitle";
			// 
			// txtVersionValue
			// 
			this.txtVersionValue.DataField = "displayVersion";
			resources.ApplyResources(this.txtVersionValue, "txtVersionValue");
			this.txtVersionValue.Name = "txtVersionValue";
			// 
			// line3
			// 
			resources.ApplyResources(this.line3, "line3");
			this.line3.LineColor = System.Drawing.Color.DarkGreen;
			this.line3.LineWeight = 1F;
			this.line3.Name = "line3";
			this.line3.X1 = 0F;
			this.line3.X2 = 7.625F;
			this.line3.Y1 = 0.1875F;
			this.line3.Y2 = 0.1875F;
			// 
			// PageHeader
			// 
			this.PageHeader.Height = 0.01041667F;
			this.PageHeader.Name = "PageHeader";
			// 
			// Detail
			// 
			this.Detail.ColumnCount = 3;
			this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachineName});
			this.Detail.Height = 0.21875F;
			this.Detail.Name = "Detail";
			this.Detail.Format += new System.EventHandler(this.DetailFormat);
			// 
			// PageFooter
			// 
			this.PageFooter.Height = 0.01041667F;
			this.PageFooter.Name = "PageFooter";
			// 
			// ReportHeader
			// 
			this.ReportHeader.Height = 0.05208333F;
			this.ReportHeader.Name = "ReportHeader";
			// 
			// ReportFooter
			// 
			this.ReportFooter.Height = 0.01041667F;
			this.ReportFooter.Name = "ReportFooter";
			// 
			// groupHeaderSoftwareTitle
			// 
			this.groupHeaderSoftwareTitle.ColumnLayout = false;
			this.groupHeaderSoftwareTitle.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtSoftwareTitle,
            this.txtPublisherTitle,
            this.txtPublisherValue});
			this.groupHeaderSoftwareTitle.DataField = "displayName";
			this.groupHeaderSoftwareTitle.Height = 0.4895833F;
			this.groupHeaderSoftwareTitle.Name = "groupHeaderSoftwareTitle";
			// 
			// groupFooterSoftwareTitle
			// 
			this.groupFooterSoftwareTitle.ColumnLayout = false;
			this.groupFooterSoftwareTitle.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.line4});
			this.groupFooterSoftwareTitle.Height = 0.08F;
			this.groupFooterSoftwareTitle.Name = "groupFooterSoftwareTitle";
			// 
			// groupHeaderVersion
			// 
			this.groupHeaderVersion.ColumnLayout = false;
			this.groupHeaderVersion.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtVersionHeader,
            this.txtInstallationCountValue,
            this.txtInstallCountTitle,
            this.txtVersionValue,
            this.line3});
			this.groupHeaderVersion.DataField = "displayVersion";
			this.groupHeaderVersion.Height = 0.21875F;
			this.groupHeaderVersion.Name = "groupHeaderVersion";
			// 
			// groupFooterVersion
			// 
			this.groupFooterVersion.Height = 0.01041667F;
			this.groupFooterVersion.Name = "groupFooterVersion";
			// 
			// AssetSoftwareCatalogReport
			//          
			this.MasterReport = false;
			this.PageSettings.PaperHeight = 11F;
			this.PageSettings.PaperWidth = 8.5F;
			this.PrintWidth = 7.635F;
			this.Sections.Add(this.ReportHeader);
			this.Sections.Add(this.PageHeader);
			this.Sections.Add(this.groupHeaderSoftwareTitle);
			this.Sections.Add(this.groupHeaderVersion);
			this.Sections.Add(this.Detail);
			this.Sections.Add(this.groupFooterVersion);
			this.Sections.Add(this.groupFooterSoftwareTitle);
			this.Sections.Add(this.PageFooter);
			this.Sections.Add(this.ReportFooter);
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
			this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
			((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSoftwareTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPublisherTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPublisherValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVersionHeader)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstallationCountValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInstallCountTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVersionValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private PageHeader PageHeader;
        private Detail Detail;
        private PageFooter PageFooter;
        private ReportHeader ReportHeader;
        private ReportFooter ReportFooter;
        private GroupHeader groupHeaderSoftwareTitle;
        private GroupFooter groupFooterSoftwareTitle;
        private TextBox txtSoftwareTitle;
        private GroupHeader groupHeaderVersion;
        private TextBox txtVersionHeader;
        private GroupFooter groupFooterVersion;
        private Line line3;
        private TextBox txtMachineName;
        private Line line4;
        private TextBox txtPublisherTitle;
        private TextBox txtPublisherValue;
        private TextBox txtInstallationCountValue;
        private TextBox txtInstallCountTitle;
        private TextBox txtVersionValue;
    }
}
