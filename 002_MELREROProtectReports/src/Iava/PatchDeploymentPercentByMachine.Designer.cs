namespace MELRERO.Protect.Reports.Iava
{
    /// <summary>
    /// Summary description for PatchDeploymentPercentByMachine.
    /// </summary>
    partial class PatchDeploymentPercentByMachine
    {
        #region ActiveReport Designer generated code
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrScan;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtXMLVersionDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtUserNameDateTime;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanningconsole;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleName;
        private GrapeCity.ActiveReports.SectionReportModel.Picture pctPatchNumGroups;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader GroupHeader1;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesMissingHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line4;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineMissingHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line5;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesMissingGroupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrGrouping;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtGroupHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachine;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchesMissing;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrGrouping;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrScan;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatchDeploymentPercentByMachine));
            this.txtMachine = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtPatchesMissing = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtXMLVersionDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtUserNameDateTime = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanningconsole = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtConsoleName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.pctPatchNumGroups = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.Line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtPatchesMissingHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line4 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtMachineMissingHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line5 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtPatchesMissingGroupHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtGroupHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrScan = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.GroupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrGrouping = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrGrouping = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesMissing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameDateTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanningconsole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPatchNumGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesMissingHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineMissingHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesMissingGroupHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // txtMachine
            // 
            resources.ApplyResources(this.txtMachine, "txtMachine");
            this.txtMachine.Name = "txtMachine";
            // 
            // txtPatchesMissing
            // 
            this.txtPatchesMissing.DataField = "patchesMissing";
            resources.ApplyResources(this.txtPatchesMissing, "txtPatchesMissing");
            this.txtPatchesMissing.Name = "txtPatchesMissing";
            // 
            // txtScanName
            // 
            resources.ApplyResources(this.txtScanName, "txtScanName");
            this.txtScanName.MultiLine = false;
            this.txtScanName.Name = "txtScanName";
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
            // txtScanningconsole
            // 
            resources.ApplyResources(this.txtScanningconsole, "txtScanningconsole");
            this.txtScanningconsole.Name = "txtScanningconsole";
            // 
            // txtConsoleName
            // 
            this.txtConsoleName.DataField = "consoleName";
            resources.ApplyResources(this.txtConsoleName, "txtConsoleName");
            this.txtConsoleName.Name = "txtConsoleName";
            // 
            // pctPatchNumGroups
            // 
            resources.ApplyResources(this.pctPatchNumGroups, "pctPatchNumGroups");
            this.pctPatchNumGroups.ImageBytes = null;
            this.pctPatchNumGroups.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pctPatchNumGroups.Name = "pctPatchNumGroups";
            this.pctPatchNumGroups.SizeMode = GrapeCity.ActiveReports.SectionReportModel.SizeModes.Stretch;
            // 
            // Line1
            // 
            this.Line1.AnchorBottom = true;
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineWeight = 1F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 3.109375F;
            this.Line1.X2 = 3.671875F;
            this.Line1.Y1 = 0.359F;
            this.Line1.Y2 = 0.359F;
            // 
            // Line2
            // 
            this.Line2.AnchorBottom = true;
            resources.ApplyResources(this.Line2, "Line2");
            this.Line2.LineWeight = 1F;
            this.Line2.Name = "Line2";
            this.Line2.X1 = 0.078125F;
            this.Line2.X2 = 0.758F;
            this.Line2.Y1 = 0.359375F;
            this.Line2.Y2 = 0.359375F;
            // 
            // txtPatchesMissingHeader
            // 
            resources.ApplyResources(this.txtPatchesMissingHeader, "txtPatchesMissingHeader");
            this.txtPatchesMissingHeader.Name = "txtPatchesMissingHeader";
            // 
            // txtMachineHeader
            // 
            resources.ApplyResources(this.txtMachineHeader, "txtMachineHeader");
            this.txtMachineHeader.Name = "txtMachineHeader";
            // 
            // Line4
            // 
            this.Line4.AnchorBottom = true;
            resources.ApplyResources(this.Line4, "Line4");
            this.Line4.LineWeight = 1F;
            this.Line4.Name = "Line4";
            this.Line4.X1 = 3.84375F;
            this.Line4.X2 = 4.524F;
            this.Line4.Y1 = 0.359375F;
            this.Line4.Y2 = 0.359375F;
            // 
            // txtMachineMissingHeader
            // 
            resources.ApplyResources(this.txtMachineMissingHeader, "txtMachineMissingHeader");
            this.txtMachineMissingHeader.Name = "txtMachineMissingHeader";
            // 
            // Line5
            // 
            this.Line5.AnchorBottom = true;
            resources.ApplyResources(this.Line5, "Line5");
            this.Line5.LineWeight = 1F;
            this.Line5.Name = "Line5";
            this.Line5.X1 = 6.828125F;
            this.Line5.X2 = 7.390625F;
            this.Line5.Y1 = 0.359375F;
            this.Line5.Y2 = 0.359375F;
            // 
            // txtPatchesMissingGroupHeader
            // 
            resources.ApplyResources(this.txtPatchesMissingGroupHeader, "txtPatchesMissingGroupHeader");
            this.txtPatchesMissingGroupHeader.Name = "txtPatchesMissingGroupHeader";
            // 
            // txtGroupHeader
            // 
            resources.ApplyResources(this.txtGroupHeader, "txtGroupHeader");
            this.txtGroupHeader.Name = "txtGroupHeader";
            // 
            // Detail
            // 
            this.Detail.CanShrink = true;
            this.Detail.ColumnCount = 2;
            this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.DownAcross;
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtMachine,
            this.txtPatchesMissing});
            this.Detail.Height = 0.21875F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.NewColumn = GrapeCity.ActiveReports.SectionReportModel.NewColumn.Before;
            this.Detail.Format += new System.EventHandler(this.Detail_Format);
            // 
            // PageHeader
            // 
            this.PageHeader.CanShrink = true;
            this.PageHeader.Height = 0F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.Visible = false;
            // 
            // PageFooter
            // 
            this.PageFooter.CanShrink = true;
            this.PageFooter.Height = 0F;
            this.PageFooter.Name = "PageFooter";
            // 
            // hdrScan
            // 
            this.hdrScan.CanShrink = true;
            this.hdrScan.ColumnLayout = false;
            this.hdrScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtScanName,
            this.txtXMLVersionDate,
            this.txtUserNameDateTime,
            this.txtScanningconsole,
            this.txtConsoleName,
            this.pctPatchNumGroups});
            this.hdrScan.DataField = "ScanID";
            this.hdrScan.Height = 3.875F;
            this.hdrScan.KeepTogether = true;
            this.hdrScan.Name = "hdrScan";
            this.hdrScan.Format += new System.EventHandler(this.hdrScan_Format);
            // 
            // ftrScan
            // 
            this.ftrScan.CanGrow = false;
            this.ftrScan.ColumnLayout = false;
            this.ftrScan.Height = 0F;
            this.ftrScan.Name = "ftrScan";
            this.ftrScan.NewPage = GrapeCity.ActiveReports.SectionReportModel.NewPage.After;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.ColumnLayout = false;
            this.GroupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line1,
            this.Line2,
            this.txtPatchesMissingHeader,
            this.txtMachineHeader,
            this.Line4,
            this.txtMachineMissingHeader,
            this.Line5,
            this.txtPatchesMissingGroupHeader});
            this.GroupHeader1.Height = 0.4291666F;
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.CanGrow = false;
            this.GroupFooter1.ColumnLayout = false;
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            this.GroupFooter1.Visible = false;
            // 
            // hdrGrouping
            // 
            this.hdrGrouping.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.hdrGrouping.ColumnLayout = false;
            this.hdrGrouping.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtGroupHeader});
            this.hdrGrouping.DataField = "missingCountBucket";
            this.hdrGrouping.Height = 0.2388889F;
            this.hdrGrouping.Name = "hdrGrouping";
            this.hdrGrouping.Format += new System.EventHandler(this.hdrGrouping_Format);
            // 
            // ftrGrouping
            // 
            this.ftrGrouping.CanGrow = false;
            this.ftrGrouping.ColumnLayout = false;
            this.ftrGrouping.Height = 0F;
            this.ftrGrouping.Name = "ftrGrouping";
            this.ftrGrouping.Visible = false;
            // 
            // PatchDeploymentPercentByMachine
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.5F;
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrScan);
            this.Sections.Add(this.GroupHeader1);
            this.Sections.Add(this.hdrGrouping);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.ftrGrouping);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.ftrScan);
            this.Sections.Add(this.PageFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size" +
                        ": 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            this.ReportStart += new System.EventHandler(this.rptPatchDeploymentPercentByMachine_ReportStart);
            ((System.ComponentModel.ISupportInitialize)(this.txtMachine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesMissing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXMLVersionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserNameDateTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanningconsole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConsoleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pctPatchNumGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesMissingHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineMissingHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchesMissingGroupHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroupHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
