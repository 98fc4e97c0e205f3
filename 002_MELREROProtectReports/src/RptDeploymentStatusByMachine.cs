using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Threading;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.ReportEngine;


namespace MELRERO.Protect.Reports {


/// <summary>
/// Summary description for RptDeploymentStatusByMachine.
/// </summary>
public sealed class RptDeploymentStatusByMachine : SectionReport, IReport {
    [GeneratedCode("ActiveReports", "7.0")]
    private Detail Detail;

    private GroupFooter ftrMachine;

    private GroupHeader hdrMachine;

    private Line Line3;

    private Line Line4;

    private Line Line5;

    private PageFooter PageFooter;

    private PageHeader PageHeader;

    private ReportFooter ReportFooter;

    private ReportHeader ReportHeader;

    private TextBox txtDate;

    private TextBox txtDetail;

    private TextBox txtPatch;

    private TextBox txtStatus;

    private TextBox txtMachineName;

    private TextBox txtStatusHeader;

    private TextBox txtDateHeader;

    private TextBox txtPatchHeader;

    private TextBox txtDetailHeader;

    private readonly string _reportName;
    private System.Data.DataSet _reportDataSource;
    private MELRERO.ReportEngine.ReportOptions _reportOptions;
    private ReportTemplate _reportTemplate;


    #region ActiveReports Designer generated code

    [GeneratedCode("ActiveReports", "7.0")]
    public void InitializeComponent() {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(RptDeploymentStatusByMachine));
        this.txtPatch = new TextBox();
        this.txtStatus = new TextBox();
        this.txtDate = new TextBox();
        this.Line5 = new Line();
        this.txtDetail = new TextBox();
        this.Line3 = new Line();
        this.Line4 = new Line();
        this.txtMachineName = new TextBox();
        this.txtStatusHeader = new TextBox();
        this.txtDateHeader = new TextBox();
        this.txtPatchHeader = new TextBox();
        this.txtDetailHeader = new TextBox();
        this.Detail = new Detail();
        this.ReportHeader = new ReportHeader();
        this.ReportFooter = new ReportFooter();
        this.PageHeader = new PageHeader();
        this.PageFooter = new PageFooter();
        this.hdrMachine = new GroupHeader();
        this.ftrMachine = new GroupFooter();
        ((ISupportInitialize) (this.txtPatch)).BeginInit();
        ((ISupportInitialize) (this.txtStatus)).BeginInit();
        ((ISupportInitialize) (this.txtDate)).BeginInit();
        ((ISupportInitialize) (this.txtDetail)).BeginInit();
        ((ISupportInitialize) (this.txtMachineName)).BeginInit();
        ((ISupportInitialize) (this.txtStatusHeader)).BeginInit();
        ((ISupportInitialize) (this.txtDateHeader)).BeginInit();
        ((ISupportInitialize) (this.txtPatchHeader)).BeginInit();
        ((ISupportInitialize) (this.txtDetailHeader)).BeginInit();
        ((ISupportInitialize) (this)).BeginInit();
        // 
        // txtPatch
        // 
        this.txtPatch.DataField = "PatchFound";
        resources.ApplyResources(this.txtPatch, "txtPatch");
        this.txtPatch.Name = "txtPatch";
        // 
        // txtStatus
        // 
        this.txtStatus.DataField = "PatchMissing";
        resources.ApplyResources(this.txtStatus, "txtStatus");
        this.txtStatus.Name = "txtStatus";
        // 
        // txtDate
        // 
        resources.ApplyResources(this.txtDate, "txtDate");
        this.txtDate.Name = "txtDate";
        // 
        // Line5
        // 
        this.Line5.AnchorBottom = true;
        resources.ApplyResources(this.Line5, "Line5");
        this.Line5.LineColor = Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))), ((int) (((byte) (192)))));
        this.Line5.LineWeight = 1F;
        this.Line5.Name = "Line5";
        this.Line5.X1 = 0F;
        this.Line5.X2 = 7.5F;
        this.Line5.Y1 = 0.1666667F;
        this.Line5.Y2 = 0.1666667F;
        // 
        // txtDetail
        // 
        resources.ApplyResources(this.txtDetail, "txtDetail");
        this.txtDetail.Name = "txtDetail";
        // 
        // Line3
        // 
        resources.ApplyResources(this.Line3, "Line3");
        this.Line3.LineColor = Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))), ((int) (((byte) (192)))));
        this.Line3.LineWeight = 3F;
        this.Line3.Name = "Line3";
        this.Line3.X1 = 0F;
        this.Line3.X2 = 7.5F;
        this.Line3.Y1 = 0.5416667F;
        this.Line3.Y2 = 0.5416667F;
        // 
        // Line4
        // 
        resources.ApplyResources(this.Line4, "Line4");
        this.Line4.LineColor = Color.FromArgb(((int) (((byte) (192)))), ((int) (((byte) (192)))), ((int) (((byte) (192)))));
        this.Line4.LineWeight = 3F;
        this.Line4.Name = "Line4";
        this.Line4.X1 = 0F;
        this.Line4.X2 = 7.5F;
        this.Line4.Y1 = 0.04166669F;
        this.Line4.Y2 = 0.04166669F;
        // 
        // txtMachineName
        // 
        resources.ApplyResources(this.txtMachineName, "txtMachineName");
        this.txtMachineName.Name = "txtMachineName";
        // 
        // txtStatusHeader
        // 
        resources.ApplyResources(this.txtStatusHeader, "txtStatusHeader");
        this.txtStatusHeader.Name = "txtStatusHeader";
        // 
        // txtDateHeader
        // 
        resources.ApplyResources(this.txtDateHeader, "txtDateHeader");
        this.txtDateHeader.Name = "txtDateHeader";
        // 
        // txtPatchHeader
        // 
        resources.ApplyResources(this.txtPatchHeader, "txtPatchHeader");
        this.txtPatchHeader.Name = "txtPatchHeader";
        // 
        // txtDetailHeader
        // 
        resources.ApplyResources(this.txtDetailHeader, "txtDetailHeader");
        this.txtDetailHeader.Name = "txtDetailHeader";
        // 
        // Detail
        // 
        this.Detail.Controls.AddRange(new ARControl[] {
                    this.txtPatch,
                    this.txtStatus,
                    this.txtDate,
                    this.Line5,
                    this.txtDetail});
        this.Detail.Height = 0.2805556F;
        this.Detail.Name = "Detail";
        this.Detail.Format += new EventHandler(this.Detail_Format);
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
        this.hdrMachine.Controls.AddRange(new ARControl[] {
                    this.Line3,
                    this.txtMachineName,
                    this.txtStatusHeader,
                    this.txtDateHeader,
                    this.txtPatchHeader,
                    this.txtDetailHeader});
        this.hdrMachine.DataField = "smachName";
        this.hdrMachine.Height = 0.8860833F;
        this.hdrMachine.Name = "hdrMachine";
        this.hdrMachine.Format += new EventHandler(this.hdrMachine_Format);
        // 
        // ftrMachine
        // 
        this.ftrMachine.Controls.AddRange(new ARControl[] {
                    this.Line4});
        this.ftrMachine.Height = 0.07222223F;
        this.ftrMachine.Name = "ftrMachine";
        // 
        // RptDeploymentStatusByMachine
        // 
        this.MasterReport = false;
        this.PageSettings.Margins.Bottom = 0.5F;
        this.PageSettings.Margins.Left = 0.5F;
        this.PageSettings.Margins.Right = 0.5F;
        this.PageSettings.Margins.Top = 0.5F;
        this.PageSettings.PaperHeight = 11F;
        this.PageSettings.PaperWidth = 8.5F;
        this.PrintWidth = 7.5F;
        this.Sections.Add(this.ReportHeader);
        this.Sections.Add(this.PageHeader);
        this.Sections.Add(this.hdrMachine);
        this.Sections.Add(this.Detail);
        this.Sections.Add(this.ftrMachine);
        this.Sections.Add(this.PageFooter);
        this.Sections.Add(this.ReportFooter);
        this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size" +
                        ": 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
        this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
        this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bol" +
                        "d", "Heading2", "Normal"));
        this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
        ((ISupportInitialize) (this.txtPatch)).EndInit();
        ((ISupportInitialize) (this.txtStatus)).EndInit();
        ((ISupportInitialize) (this.txtDate)).EndInit();
        ((ISupportInitialize) (this.txtDetail)).EndInit();
        ((ISupportInitialize) (this.txtMachineName)).EndInit();
        ((ISupportInitialize) (this.txtStatusHeader)).EndInit();
        ((ISupportInitialize) (this.txtDateHeader)).EndInit();
        ((ISupportInitialize) (this.txtPatchHeader)).EndInit();
        ((ISupportInitialize) (this.txtDetailHeader)).EndInit();
        ((ISupportInitialize) (this)).EndInit();

    }
    #endregion


    public RptDeploymentStatusByMachine() {
        //
        // Required for the Active Reports Designer
        //
        this.InitializeComponent();
        _reportName = this.GetType().Name;
        this.Document.SetCacheSettings();
    }

    public System.Data.DataSet ReportDataSource {
        get { return _reportDataSource; }
    }


    
    public System.Data.DataSet GetDataSet(MELRERO.ReportEngine.ReportOptions reportOptions, string dbConnectionString) {
        using (SqlConnection dbConnection = new SqlConnection(dbConnectionString)) {
            MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);

            return GetDataSet(reportOptions, dbConnection);
        }
    }
    
    
    public System.Data.DataSet GetDataSet(MELRERO.ReportEngine.ReportOptions reportOptions, SqlConnection dbConnection) {
        _reportOptions = reportOptions;

        return this.GetDataSet(dbConnection);
    }
    
    
    public System.Data.DataSet GetDataSet(SqlConnection dbConnection) {
        string sqlOrderByClause = this.SelectAvailableCriteriaFields().GetSqlOrderByClause(true);

        string reportSqlRightPart;
        if (_reportOptions != null) {
            _reportTemplate = new ReportTemplate(this, _reportOptions);

            string sqlWhereClause = string.Empty;
            string whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            if (!string.IsNullOrEmpty(whereClause)) {
                sqlWhereClause = string.Format(CultureInfo.InvariantCulture, "\nWHERE {0}", whereClause);
            }
            
            reportSqlRightPart = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", sqlWhereClause, sqlOrderByClause);
        } else {
            reportSqlRightPart = string.Format(CultureInfo.InvariantCulture, "\n{0}", sqlOrderByClause);
        }

        string commandText = string.Format(CultureInfo.InvariantCulture, "{0}{1};", ReportSource(), reportSqlRightPart);

        var reportDataSet = new System.Data.DataSet { Locale = CultureInfo.InvariantCulture };
        using (var cmd = new SqlCommand(commandText, dbConnection)) {
            cmd.CommandTimeout = 0;
            using (var adapter = new SqlDataAdapter(cmd)) {
                adapter.Fill(reportDataSet, _reportName);
            }
        }

        return reportDataSet;
    }


    public void RunReport(MELRERO.ReportEngine.ReportOptions reportOptions, string dbConnectionString, object state, CancellationToken cancellationToken) {
        if (cancellationToken.IsCancellationRequested) {
            return;
        }

        _reportDataSource = this.GetDataSet(reportOptions, dbConnectionString);
        if (cancellationToken.IsCancellationRequested) {
            return;
        }

        this.DataSource = _reportDataSource;
        this.DataMember = _reportName;

        try {
            this.Run();
        } catch (ApplicationException ex) {
            Trace.Out().Warning("Error while running report: {0}", ex);
        }
    }


    public SectionDocument ReportDocument {
        get { return this.Document; }
    }


    public string SelectAvailableCriteriaFields() {
        ReportMetadataBuilder mdBuilder = new ReportMetadataBuilder();
        mdBuilder.AppendCriteria("patchBulletinID", true, false);
        mdBuilder.AppendCriteria("patchQNumbers", true, false);
        mdBuilder.AppendCriteria("smachName", false, true);
        mdBuilder.AppendCriteria("mmKey", true, false);
        mdBuilder.AppendCriteria("smachDomainName", true, false);
        mdBuilder.AppendCriteria("ipAddress", true, false);
        mdBuilder.AppendCriteria("mmDescription", true, false);
        mdBuilder.AppendCriteria("smachNotFoundReasonErrorNum", true, false);
        mdBuilder.AppendCriteria("smachServerType", true, false);
        mdBuilder.AppendCriteria("mmOSID", true, false);
        mdBuilder.AppendCriteria("pdID", true, false);
        mdBuilder.AppendCriteria("pdUserName", true, false);
        mdBuilder.AppendCriteria("pdDateTime", true, false);

        return mdBuilder.ToString();
    }

    
    private static string ReportSource() {
        return QueryResourceManager.GetQueryResource(@"Queries.DeploymentStatusByMachine.sql");
    }

    private void hdrMachine_Format(object sender, EventArgs eArgs) {
        txtMachineName.Text = this.Fields.GetMachineTitleString();
    }

    private void Detail_Format(object sender, EventArgs eArgs) {
        if (_reportTemplate != null && _reportTemplate.NoData) {
            return;
        }

        txtPatch.Text = this.Fields["patchLevel"].GetFieldPatchLevelType() == PatchLevel.Product
                            ? string.Format(CultureInfo.CurrentCulture,
                                            Properties.Resources.XSpaceY,
                                            this.Fields["prodName"].GetFieldString(),
                                            this.Fields["SPDeployed"].GetFieldString())
                            : string.Format(CultureInfo.CurrentCulture,
                                            Properties.Resources.XSpaceY,
                                            this.Fields["patchBulletinID"].GetFieldString(),
                                            this.Fields["patchQNumbers"].GetFieldString());

        txtDate.Text = this.Fields["dsilStatusTime"].Value.ToDateTimeNoSecondsString();

        var deployStatus = DbNullConvert.ToEnum<MELRERO.Data.Protect.Deployments.DeploymentResult>(this.Fields["dsilDeployStatus"].Value);
        var itemType = DbNullConvert.ToEnum<ItemType>(this.Fields["itemType"].Value, ItemType.Unknown);
        var isUninstall = itemType == ItemType.PatchUninstall || itemType == ItemType.BundleUninstall;

        txtStatus.Text = ReportExtensions.GetDeploymentResource(isUninstall, deployStatus);
        txtDetail.Text = this.Fields["nativeCode"].GetDetailStatus(deployStatus);
    }
}

}
