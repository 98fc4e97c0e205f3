namespace MELRERO.Protect.Reports
{
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.SectionReportModel;

    /// <summary>
    /// Summary description for RptPatchByComputer.
    /// </summary>
    partial class RptPatchByComputer : GrapeCity.ActiveReports.SectionReport
    {
        #region ActiveReports Designer generated code
        [System.CodeDom.Compiler.GeneratedCodeAttribute("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptPatchByComputer));
            this.imgType = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtKBs = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinID = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.linMachines = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtProductName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtProduct = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.linProducts = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtKBsHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinIDHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtKBHeader = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinID2Header = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScan = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNameIp = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineNameIpValue = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.hdrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrMachine = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            this.hdrProducts = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.ftrProducts = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.imgType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBsHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinIDHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinID2Header)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameIp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameIpValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // imgType
            // 
            resources.ApplyResources(this.imgType, "imgType");
            this.imgType.ImageBytes = null;
            this.imgType.LineColor = System.Drawing.Color.Black;
            this.imgType.LineWeight = 1F;
            this.imgType.Name = "imgType";
            // 
            // txtKBs
            // 
            this.txtKBs.DataField = "patchQNumbers";
            resources.ApplyResources(this.txtKBs, "txtKBs");
            this.txtKBs.MultiLine = false;
            this.txtKBs.Name = "txtKBs";
            // 
            // txtBulletinID
            // 
            this.txtBulletinID.DataField = "patchBulletinID";
            resources.ApplyResources(this.txtBulletinID, "txtBulletinID");
            this.txtBulletinID.Name = "txtBulletinID";
            // 
            // txtScanValue
            // 
            this.txtScanValue.DataField = "2";
            resources.ApplyResources(this.txtScanValue, "txtScanValue");
            this.txtScanValue.Name = "txtScanValue";
            // 
            // linMachines
            // 
            this.linMachines.AnchorBottom = true;
            resources.ApplyResources(this.linMachines, "linMachines");
            this.linMachines.LineWeight = 4F;
            this.linMachines.Name = "linMachines";
            this.linMachines.X1 = 0.125F;
            this.linMachines.X2 = 7.385F;
            this.linMachines.Y1 = 0.49F;
            this.linMachines.Y2 = 0.4899999F;
            // 
            // txtProductName
            // 
            this.txtProductName.DataField = "prodName";
            resources.ApplyResources(this.txtProductName, "txtProductName");
            this.txtProductName.MultiLine = false;
            this.txtProductName.Name = "txtProductName";
            // 
            // txtProduct
            // 
            resources.ApplyResources(this.txtProduct, "txtProduct");
            this.txtProduct.Name = "txtProduct";
            // 
            // linProducts
            // 
            this.linProducts.AnchorBottom = true;
            resources.ApplyResources(this.linProducts, "linProducts");
            this.linProducts.LineWeight = 3F;
            this.linProducts.Name = "linProducts";
            this.linProducts.X1 = 0.187F;
            this.linProducts.X2 = 7.312F;
            this.linProducts.Y1 = 0.625F;
            this.linProducts.Y2 = 0.625F;
            // 
            // txtKBsHeader
            // 
            resources.ApplyResources(this.txtKBsHeader, "txtKBsHeader");
            this.txtKBsHeader.Name = "txtKBsHeader";
            // 
            // txtBulletinIDHeader
            // 
            resources.ApplyResources(this.txtBulletinIDHeader, "txtBulletinIDHeader");
            this.txtBulletinIDHeader.Name = "txtBulletinIDHeader";
            // 
            // txtKBHeader
            // 
            resources.ApplyResources(this.txtKBHeader, "txtKBHeader");
            this.txtKBHeader.Name = "txtKBHeader";
            // 
            // txtBulletinID2Header
            // 
            resources.ApplyResources(this.txtBulletinID2Header, "txtBulletinID2Header");
            this.txtBulletinID2Header.Name = "txtBulletinID2Header";
            // 
            // txtScan
            // 
            resources.ApplyResources(this.txtScan, "txtScan");
            this.txtScan.Name = "txtScan";
            // 
            // txtMachineNameIp
            // 
            resources.ApplyResources(this.txtMachineNameIp, "txtMachineNameIp");
            this.txtMachineNameIp.Name = "txtMachineNameIp";
            // 
            // txtMachineNameIpValue
            // 
            resources.ApplyResources(this.txtMachineNameIpValue, "txtMachineNameIpValue");
            this.txtMachineNameIpValue.Name = "txtMachineNameIpValue";
            // 
            // Detail
            // 
            this.Detail.CanShrink = true;
            this.Detail.ColumnCount = 2;
            this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.AcrossDown;
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.imgType,
            this.txtKBs,
            this.txtBulletinID});
            this.Detail.Height = 0.375F;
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
            // hdrMachine
            // 
            this.hdrMachine.ColumnLayout = false;
            this.hdrMachine.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtScanValue,
            this.linMachines,
            this.txtScan,
            this.txtMachineNameIp,
            this.txtMachineNameIpValue});
            this.hdrMachine.DataField = "MachineGroup";
            this.hdrMachine.Height = 0.5104167F;
            this.hdrMachine.Name = "hdrMachine";
            this.hdrMachine.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
            this.hdrMachine.Format += new System.EventHandler(this.HdrMachineFormat);
            // 
            // ftrMachine
            // 
            this.ftrMachine.Height = 0F;
            this.ftrMachine.KeepTogether = true;
            this.ftrMachine.Name = "ftrMachine";
            // 
            // hdrProducts
            // 
            this.hdrProducts.ColumnLayout = false;
            this.hdrProducts.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.txtProductName,
            this.txtProduct,
            this.linProducts,
            this.txtKBsHeader,
            this.txtBulletinIDHeader,
            this.txtKBHeader,
            this.txtBulletinID2Header});
            this.hdrProducts.DataField = "prodName";
            this.hdrProducts.Height = 0.6444445F;
            this.hdrProducts.Name = "hdrProducts";
            this.hdrProducts.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPage;
            this.hdrProducts.Format += new System.EventHandler(this.HdrProductsFormat);
            this.hdrProducts.BeforePrint += new System.EventHandler(this.HdrProductsBeforePrint);
            // 
            // ftrProducts
            // 
            this.ftrProducts.Height = 0F;
            this.ftrProducts.Name = "ftrProducts";
            // 
            // RptPatchByComputer
            // 
            this.MasterReport = false;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 7.479167F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.hdrMachine);
            this.Sections.Add(this.hdrProducts);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.ftrProducts);
            this.Sections.Add(this.ftrMachine);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.imgType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBsHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinIDHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKBHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinID2Header)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameIp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineNameIpValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrMachine;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter ftrProducts;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrMachine;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader hdrProducts;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgType;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinIDHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinID2Header;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProduct;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKBsHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKBHeader;
        private GrapeCity.ActiveReports.SectionReportModel.Line linMachines;
        private GrapeCity.ActiveReports.SectionReportModel.Line linProducts;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinID;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanValue;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtProductName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtKBs;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScan;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNameIp;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineNameIpValue;
    }
}
