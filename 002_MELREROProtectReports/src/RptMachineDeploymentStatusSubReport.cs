using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;


namespace MELRERO.Protect.Reports {
/// <summary>
/// Summary description for RptMachineDeploymentStatusSubReport.
/// </summary>
public sealed class RptMachineDeploymentStatusSubReport : SectionReport {
	private DataTable _emptyTable;

    private Detail detail;

    private ReportHeader reportHeader;

    private ReportFooter reportFooter1;

    private TextBox txtCreatedDate;

    private TextBox txtMessage;

    private Line line1;

    private Line line2;

    private TextBox txtMachineAction;

    private TextBox txtDate;

    private Line line3;


    public RptMachineDeploymentStatusSubReport() {
        //
        // Required for the Active Reports Designer
        //
        this.InitializeComponent();

        _emptyTable = new DataTable();
        _emptyTable.Locale = CultureInfo.InvariantCulture;
    }

    internal void ClearDataSource() {
        this.DataSource = _emptyTable;
    }

    
    internal bool ConfigureReport(string deploymentScanMachineKey, DataTable machineDeploymentStatusTable) {
        Argument.NotNullOrEmpty(deploymentScanMachineKey, "deploymentScanMachineKey");
        Argument.NotNull(machineDeploymentStatusTable, "machineDeploymentStatusTable");

        if (machineDeploymentStatusTable.Rows.Count == 0) {
            this.DataSource = _emptyTable;
            return false;
        }

        var keys = deploymentScanMachineKey.Split('|');
        if (keys.Length != 2) {
            throw new InvalidOperationException(Properties.Resources.InvalidInput);
        }
        
        var criteria = string.Format(CultureInfo.InvariantCulture, "pdID = '{0}' AND smachID = '{1}'", keys[0], keys[1]);
        var filteredRows = machineDeploymentStatusTable.Select(criteria, "sequence ASC");
        var importTable = machineDeploymentStatusTable.Clone();
        if (filteredRows.Length == 0) {
            this.DataSource = _emptyTable;
            return false;
        }

        foreach (var row in filteredRows) {
            importTable.ImportRow(row);
        }

        this.DataSource = importTable;
        return true;
    }
    

    private void detail_Format(object sender, EventArgs e) {
        if (this.Fields["created"].HasValue()) {
            txtCreatedDate.Text = this.Fields["created"].Value.ToDateTimeNoSecondsString();
        }

        txtMessage.Text = GetMessage(this.Fields["code"], this.Fields["nativeCode"], this.Fields["message"], this.Fields["isUninstall"]);
    }
    

    private static string GetMessage(Field codeField, Field nativeCodeField, Field messageField, Field isUninstallField) {
        if (!nativeCodeField.HasNullValue()) {
            return nativeCodeField.GetDeploymentDetailStatus(messageField);
        }

        var codeResult = DeploymentResult.Unknown;
        if (codeField.HasValue()) {
            codeResult = DbNullConvert.ToEnum<DeploymentResult>(codeField.Value);
        }

        var isUninstall = false;
        if (isUninstallField.HasValue()) {
            isUninstall = (bool) isUninstallField.Value;
        }

        return ReportExtensions.GetDeploymentResource(isUninstall, codeResult);
    }
    

    private void hdr_Format(object sender, EventArgs e) {
        txtMachineAction.Text = Properties.Resources.MachineAction;
        txtDate.Text = Properties.Resources.Date;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && _emptyTable != null) {
            _emptyTable.Dispose();
            _emptyTable = null;
        }
        base.Dispose(disposing);
    }
    #region ActiveReports Designer generated code

    [GeneratedCode("ActiveReports", "7.0")]
    private void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RptMachineDeploymentStatusSubReport));
        this.txtCreatedDate = new TextBox();
        this.txtMessage = new TextBox();
        this.txtMachineAction = new TextBox();
        this.txtDate = new TextBox();
        this.line3 = new Line();
        this.line1 = new Line();
        this.line2 = new Line();
        this.detail = new Detail();
        this.reportHeader = new ReportHeader();
        this.reportFooter1 = new ReportFooter();
        ((ISupportInitialize) (this.txtCreatedDate)).BeginInit();
        ((ISupportInitialize) (this.txtMessage)).BeginInit();
        ((ISupportInitialize) (this.txtMachineAction)).BeginInit();
        ((ISupportInitialize) (this.txtDate)).BeginInit();
        ((ISupportInitialize) (this)).BeginInit();
        // 
        // txtCreatedDate
        // 
        resources.ApplyResources(this.txtCreatedDate, "txtCreatedDate");
        this.txtCreatedDate.Name = "txtCreatedDate";
        // 
        // txtMessage
        // 
        resources.ApplyResources(this.txtMessage, "txtMessage");
        this.txtMessage.Name = "txtMessage";
        // 
        // txtMachineAction
        // 
        resources.ApplyResources(this.txtMachineAction, "txtMachineAction");
        this.txtMachineAction.Name = "txtMachineAction";
        // 
        // txtDate
        // 
        resources.ApplyResources(this.txtDate, "txtDate");
        this.txtDate.Name = "txtDate";
        // 
        // line3
        // 
        resources.ApplyResources(this.line3, "line3");
        this.line3.LineWeight = 1F;
        this.line3.Name = "line3";
        this.line3.X1 = 0F;
        this.line3.X2 = 7.542F;
        this.line3.Y1 = 0.329F;
        this.line3.Y2 = 0.329F;
        // 
        // line1
        // 
        resources.ApplyResources(this.line1, "line1");
        this.line1.LineWeight = 1F;
        this.line1.Name = "line1";
        this.line1.X1 = 0F;
        this.line1.X2 = 7.49F;
        this.line1.Y1 = 0F;
        this.line1.Y2 = 0F;
        // 
        // line2
        // 
        resources.ApplyResources(this.line2, "line2");
        this.line2.LineWeight = 1F;
        this.line2.Name = "line2";
        this.line2.X1 = 0F;
        this.line2.X2 = 7.49F;
        this.line2.Y1 = 0.07300001F;
        this.line2.Y2 = 0.073F;
        // 
        // detail
        // 
        this.detail.Controls.AddRange(new ARControl[] {
                    this.txtCreatedDate,
                    this.txtMessage});
        this.detail.Height = 0.2604167F;
        this.detail.Name = "detail";
        this.detail.Format += new EventHandler(detail_Format);
        // 
        // reportHeader
        // 
        this.reportHeader.Controls.AddRange(new ARControl[] {
                    this.txtMachineAction,
                    this.txtDate,
                    this.line3});
        this.reportHeader.Height = 0.4064167F;
        this.reportHeader.Name = "reportHeader";
        this.reportHeader.Format += new EventHandler(hdr_Format);
        // 
        // reportFooter1
        // 
        this.reportFooter1.Controls.AddRange(new ARControl[] {
                    this.line1,
                    this.line2});
        this.reportFooter1.Height = 0.1250001F;
        this.reportFooter1.Name = "reportFooter1";
        // 
        // RptMachineDeploymentStatusSubReport
        // 
        this.MasterReport = false;
        this.PageSettings.PaperHeight = 11F;
        this.PageSettings.PaperWidth = 8.5F;
        this.PrintWidth = 7.542F;
        this.Sections.Add(this.reportHeader);
        this.Sections.Add(this.detail);
        this.Sections.Add(this.reportFooter1);
        this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size" +
                        ": 10pt; color: Black", "Normal"));
        this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
        this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: ita" +
                        "lic", "Heading2", "Normal"));
        this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
        ((ISupportInitialize) (this.txtCreatedDate)).EndInit();
        ((ISupportInitialize) (this.txtMessage)).EndInit();
        ((ISupportInitialize) (this.txtMachineAction)).EndInit();
        ((ISupportInitialize) (this.txtDate)).EndInit();
        ((ISupportInitialize) (this)).EndInit();
    }
    #endregion
}

}
