namespace MELRERO.Protect.Reports
{
    partial class AssetMachineHardwareDetailReport
    {
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeaderMachine;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooterMachine;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOsTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainTitle;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeaderInventoryScan;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDateTitle;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooterInventoryScan;
        private GrapeCity.ActiveReports.SectionReportModel.Line line3;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtValue;
        private GrapeCity.ActiveReports.SectionReportModel.Line line4;
        private GrapeCity.ActiveReports.SectionReportModel.Line line2;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleTitle;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader groupHeaderStoreInstance;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter groupFooterStoreInstance;
        private GrapeCity.ActiveReports.SectionReportModel.Line line1;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtDomainValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtOsValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtHardwareAsset;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanDate;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddressTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtIPAddress;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtConsoleValue;

        #region ActiveReport Designer generated code

        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetMachineHardwareDetailReport));
            txtValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtOsTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtDomainTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            line2 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            txtConsoleTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            line4 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            txtScanDateTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            line3 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            txtDomainValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtOsValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtHardwareAsset = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtScanDate = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtConsoleValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtIPAddress = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            txtIPAddressTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            groupHeaderMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            groupFooterMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            groupHeaderInventoryScan = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            groupFooterInventoryScan = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            groupHeaderStoreInstance = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            groupFooterStoreInstance = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)txtValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtMachineName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtOsTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDomainTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtConsoleTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtScanDateTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDomainValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtOsValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtHardwareAsset).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtName).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtScanDate).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtConsoleValue).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtIPAddress).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtIPAddressTitle).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // txtValue
            // 
            txtValue.DataField = "attributeValue";
            resources.ApplyResources(txtValue, "txtValue");
            txtValue.Name = "txtValue";
            txtValue.Padding = new GrapeCity.ActiveReports.PaddingEx(2, 0, 0, 0);
            // 
            // txtMachineName
            // 
            txtMachineName.DataField = "machineName";
            resources.ApplyResources(txtMachineName, "txtMachineName");
            txtMachineName.Name = "txtMachineName";
            // 
            // txtOsTitle
            // 
            resources.ApplyResources(txtOsTitle, "txtOsTitle");
            txtOsTitle.Name = "txtOsTitle";
            // 
            // txtDomainTitle
            // 
            resources.ApplyResources(txtDomainTitle, "txtDomainTitle");
            txtDomainTitle.Name = "txtDomainTitle";
            // 
            // line2
            // 
            line2.AnchorBottom = true;
            resources.ApplyResources(line2, "line2");
            line2.LineColor = System.Drawing.Color.DarkGreen;
            line2.LineWeight = 1F;
            line2.Name = "line2";
            line2.X1 = 0F;
            line2.X2 = 7.625F;
            line2.Y1 = 0.6875F;
            line2.Y2 = 0.6875F;
            // 
            // txtConsoleTitle
            // 
            resources.ApplyResources(txtConsoleTitle, "txtConsoleTitle");
            txtConsoleTitle.MultiLine = false;
            txtConsoleTitle.Name = "txtConsoleTitle";
            // 
            // line4
            // 
            resources.ApplyResources(line4, "line4");
            line4.LineColor = System.Drawing.Color.DarkGreen;
            line4.LineWeight = 3F;
            line4.Name = "line4";
            line4.X1 = 0F;
            line4.X2 = 7.625F;
            line4.Y1 = 0.0625F;
            line4.Y2 = 0.0625F;
            // 
            // txtScanDateTitle
            // 
            resources.ApplyResources(txtScanDateTitle, "txtScanDateTitle");
            txtScanDateTitle.Name = "txtScanDateTitle";
            // 
            // line3
            // 
            line3.AnchorBottom = true;
            resources.ApplyResources(line3, "line3");
            line3.LineColor = System.Drawing.Color.DarkGreen;
            line3.LineWeight = 1F;
            line3.Name = "line3";
            line3.X1 = 0F;
            line3.X2 = 7.625F;
            line3.Y1 = 0.1875F;
            line3.Y2 = 0.1875F;
            // 
            // line1
            // 
            resources.ApplyResources(line1, "line1");
            line1.LineColor = System.Drawing.Color.DarkGreen;
            line1.LineWeight = 1F;
            line1.Name = "line1";
            line1.X1 = 0F;
            line1.X2 = 7.625F;
            line1.Y1 = 0.03F;
            line1.Y2 = 0.03F;
            // 
            // txtDomainValue
            // 
            txtDomainValue.DataField = "domain";
            resources.ApplyResources(txtDomainValue, "txtDomainValue");
            txtDomainValue.Name = "txtDomainValue";
            // 
            // txtOsValue
            // 
            resources.ApplyResources(txtOsValue, "txtOsValue");
            txtOsValue.Name = "txtOsValue";
            // 
            // txtHardwareAsset
            // 
            txtHardwareAsset.DataField = "storeName";
            resources.ApplyResources(txtHardwareAsset, "txtHardwareAsset");
            txtHardwareAsset.Name = "txtHardwareAsset";
            // 
            // txtName
            // 
            txtName.DataField = "attributeName";
            resources.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";
            // 
            // txtScanDate
            // 
            resources.ApplyResources(txtScanDate, "txtScanDate");
            txtScanDate.Name = "txtScanDate";
            // 
            // txtConsoleValue
            // 
            resources.ApplyResources(txtConsoleValue, "txtConsoleValue");
            txtConsoleValue.Name = "txtConsoleValue";
            // 
            // txtIPAddress
            // 
            txtIPAddress.DataField = "ipAddress";
            resources.ApplyResources(txtIPAddress, "txtIPAddress");
            txtIPAddress.Name = "txtIPAddress";
            // 
            // txtIPAddressTitle
            // 
            resources.ApplyResources(txtIPAddressTitle, "txtIPAddressTitle");
            txtIPAddressTitle.Name = "txtIPAddressTitle";
            // 
            // PageHeader
            // 
            PageHeader.Height = 0.01041667F;
            PageHeader.Name = "PageHeader";
            // 
            // Detail
            // 
            Detail.CanShrink = true;
            Detail.ColumnCount = 2;
            Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                txtValue,
                txtName});
            Detail.Height = 0.2F;
            Detail.KeepTogether = true;
            Detail.Name = "Detail";
            Detail.Format += new System.EventHandler(Detail_Format);
            // 
            // PageFooter
            // 
            PageFooter.Height = 0.01041667F;
            PageFooter.Name = "PageFooter";
            // 
            // ReportHeader
            // 
            ReportHeader.Height = 0.05208333F;
            ReportHeader.Name = "ReportHeader";
            // 
            // ReportFooter
            // 
            ReportFooter.Height = 0.01041667F;
            ReportFooter.Name = "ReportFooter";
            // 
            // groupHeaderMachine
            // 
            groupHeaderMachine.ColumnLayout = false;
            groupHeaderMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                txtMachineName,
                txtOsTitle,
                txtDomainTitle,
                line2,
                txtConsoleTitle,
                txtIPAddressTitle,
                txtIPAddress,
                txtDomainValue,
                txtOsValue,
                txtConsoleValue});
            groupHeaderMachine.DataField = "keyName";
            groupHeaderMachine.Height = 0.7291667F;
            groupHeaderMachine.Name = "groupHeaderMachine";
            groupHeaderMachine.Format += new System.EventHandler(GroupMachineHeader_Format);
            // 
            // groupFooterMachine
            // 
            groupFooterMachine.ColumnLayout = false;
            groupFooterMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                line4});
            groupFooterMachine.Height = 0.1354167F;
            groupFooterMachine.Name = "groupFooterMachine";
            // 
            // groupHeaderInventoryScan
            // 
            groupHeaderInventoryScan.ColumnGroupKeepTogether = true;
            groupHeaderInventoryScan.ColumnLayout = false;
            groupHeaderInventoryScan.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                txtScanDateTitle,
                line3,
                txtScanDate});
            groupHeaderInventoryScan.DataField = "scanID";
            groupHeaderInventoryScan.Height = 0.219F;
            groupHeaderInventoryScan.Name = "groupHeaderInventoryScan";
            groupHeaderInventoryScan.Format += new System.EventHandler(GroupHeaderInventoryScan_Format);
            // 
            // groupFooterInventoryScan
            // 
            groupFooterInventoryScan.ColumnLayout = false;
            groupFooterInventoryScan.Height = 0.01041667F;
            groupFooterInventoryScan.Name = "groupFooterInventoryScan";
            // 
            // groupHeaderStoreInstance
            // 
            groupHeaderStoreInstance.ColumnGroupKeepTogether = true;
            groupHeaderStoreInstance.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                txtHardwareAsset});
            groupHeaderStoreInstance.DataField = "assetStoreKey";
            groupHeaderStoreInstance.GroupKeepTogether = GrapeCity.ActiveReports.SectionReportModel.GroupKeepTogether.All;
            groupHeaderStoreInstance.Height = 0.2291667F;
            groupHeaderStoreInstance.Name = "groupHeaderStoreInstance";
            // 
            // groupFooterStoreInstance
            // 
            groupFooterStoreInstance.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
                line1});
            groupFooterStoreInstance.Height = 0.07291666F;
            groupFooterStoreInstance.Name = "groupFooterStoreInstance";
            // 
            // AssetMachineHardwareDetailReport
            // 
            MasterReport = false;
            PageSettings.PaperHeight = 11F;
            PageSettings.PaperWidth = 8.5F;
            PrintWidth = 7.676667F;
            Sections.Add(ReportHeader);
            Sections.Add(PageHeader);
            Sections.Add(groupHeaderMachine);
            Sections.Add(groupHeaderInventoryScan);
            Sections.Add(groupHeaderStoreInstance);
            Sections.Add(Detail);
            Sections.Add(groupFooterStoreInstance);
            Sections.Add(groupFooterInventoryScan);
            Sections.Add(groupFooterMachine);
            Sections.Add(PageFooter);
            Sections.Add(ReportFooter);
            StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
            StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
            StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
            StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)txtValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtMachineName).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtOsTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDomainTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtConsoleTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtScanDateTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDomainValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtOsValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtHardwareAsset).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtName).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtScanDate).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtConsoleValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtIPAddress).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtIPAddressTitle).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }

        #endregion
    }
}
