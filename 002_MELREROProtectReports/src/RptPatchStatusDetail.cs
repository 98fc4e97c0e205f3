using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Protect.Reports.Properties;
using MELRERO.ReportEngine;

namespace MELRERO.Protect.Reports;

/// <summary>
/// Supports a report that provides detailed information about patches in policy,
/// including patch bulletin titles and the list of machines and their status of whether
/// the patch is missing or not.
/// </summary>
public sealed class RptPatchStatusDetail : SectionReport, IReport
{
    #region Fields

    private Detail Detail;
    private GroupFooter GroupFooter1;
    private GroupFooter GroupFooter2;
    private GroupHeader hdrPatchStatus;
    private GroupHeader hdrPatchSummary;
    private Picture imgSeverity;
    private Picture imgType;
    private TextBox txtDomainHeader;
    private TextBox txtLangHeader;
    private TextBox txtInstalledOnHeader;
    private TextBox txtProductHeader;
    private TextBox txtMachineMissingPatch;
    private TextBox txtMachinePatchInstalledHeader;
    private TextBox txtSeverityHeader;
    private TextBox txtIPAddressHeader;
    private TextBox txtMachineNameHeader;
    private TextBox txtPatchCommentHeader;
    private TextBox txtScanDateHeader;
    private TextBox txtSeverity;
    private TextBox txtStatusHeader;
    private Line Line1;
    private Line Line2;
    private Line linMachines;
    private PageFooter PageFooter;
    private PageHeader PageHeader;
    private ReportFooter ReportFooter;
    private ReportHeader ReportHeader;
    private TextBox txtComments;
    private TextBox txtDomainName;
    private TextBox txtInstalledOnDate;
    private TextBox txtIPAddress;
    private TextBox txtLanguage;
    private TextBox txtMachine;
    private TextBox txtNumbers;
    private TextBox txtPatchFoundOrInstalledCount;
    private TextBox txtPatchMissingCount;
    private TextBox txtProduct;
    private TextBox txtScanDate;
    private TextBox txtTitle;

    private readonly string _reportName;
    private DataSet _reportDataSource;
    private ReportOptions _reportOptions;
    private ReportTemplate _reportTemplate;

    #endregion

    #region Designer

    /// <summary>
    /// Builds the report layout.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
    public void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(RptPatchStatusDetail));
        txtMachine = new TextBox();
        txtIPAddress = new TextBox();
        txtDomainName = new TextBox();
        txtLanguage = new TextBox();
        txtScanDate = new TextBox();
        txtInstalledOnDate = new TextBox();
        Line2 = new Line();
        txtProduct = new TextBox();
        txtNumbers = new TextBox();
        txtTitle = new TextBox();
        txtMachinePatchInstalledHeader = new TextBox();
        txtMachineMissingPatch = new TextBox();
        txtSeverityHeader = new TextBox();
        txtSeverity = new TextBox();
        imgSeverity = new Picture();
        txtComments = new TextBox();
        txtPatchCommentHeader = new TextBox();
        txtPatchMissingCount = new TextBox();
        txtPatchFoundOrInstalledCount = new TextBox();
        txtIPAddressHeader = new TextBox();
        txtMachineNameHeader = new TextBox();
        txtDomainHeader = new TextBox();
        txtLangHeader = new TextBox();
        txtScanDateHeader = new TextBox();
        txtInstalledOnHeader = new TextBox();
        imgType = new Picture();
        txtStatusHeader = new TextBox();
        linMachines = new Line();
        Line1 = new Line();
        txtProductHeader = new TextBox();
        Detail = new Detail();
        ReportHeader = new ReportHeader();
        ReportFooter = new ReportFooter();
        PageHeader = new PageHeader();
        PageFooter = new PageFooter();
        hdrPatchSummary = new GroupHeader();
        GroupFooter1 = new GroupFooter();
        hdrPatchStatus = new GroupHeader();
        GroupFooter2 = new GroupFooter();
        ((ISupportInitialize)txtMachine).BeginInit();
        ((ISupportInitialize)txtIPAddress).BeginInit();
        ((ISupportInitialize)txtDomainName).BeginInit();
        ((ISupportInitialize)txtLanguage).BeginInit();
        ((ISupportInitialize)txtScanDate).BeginInit();
        ((ISupportInitialize)txtInstalledOnDate).BeginInit();
        ((ISupportInitialize)txtProduct).BeginInit();
        ((ISupportInitialize)txtNumbers).BeginInit();
        ((ISupportInitialize)txtTitle).BeginInit();
        ((ISupportInitialize)txtMachinePatchInstalledHeader).BeginInit();
        ((ISupportInitialize)txtMachineMissingPatch).BeginInit();
        ((ISupportInitialize)txtSeverityHeader).BeginInit();
        ((ISupportInitialize)txtSeverity).BeginInit();
        ((ISupportInitialize)imgSeverity).BeginInit();
        ((ISupportInitialize)txtComments).BeginInit();
        ((ISupportInitialize)txtPatchCommentHeader).BeginInit();
        ((ISupportInitialize)txtPatchMissingCount).BeginInit();
        ((ISupportInitialize)txtPatchFoundOrInstalledCount).BeginInit();
        ((ISupportInitialize)txtIPAddressHeader).BeginInit();
        ((ISupportInitialize)txtMachineNameHeader).BeginInit();
        ((ISupportInitialize)txtDomainHeader).BeginInit();
        ((ISupportInitialize)txtLangHeader).BeginInit();
        ((ISupportInitialize)txtScanDateHeader).BeginInit();
        ((ISupportInitialize)txtInstalledOnHeader).BeginInit();
        ((ISupportInitialize)imgType).BeginInit();
        ((ISupportInitialize)txtStatusHeader).BeginInit();
        ((ISupportInitialize)txtProductHeader).BeginInit();
        ((ISupportInitialize)this).BeginInit();
        //
        // txtMachine
        //
        resources.ApplyResources(txtMachine, "txtMachine");
        txtMachine.Name = "txtMachine";
        //
        // txtIPAddress
        //
        resources.ApplyResources(txtIPAddress, "txtIPAddress");
        txtIPAddress.Name = "txtIPAddress";
        //
        // txtDomainName
        //
        resources.ApplyResources(txtDomainName, "txtDomainName");
        txtDomainName.Name = "txtDomainName";
        //
        // txtLanguage
        //
        resources.ApplyResources(txtLanguage, "txtLanguage");
        txtLanguage.Name = "txtLanguage";
        //
        // txtScanDate
        //
        resources.ApplyResources(txtScanDate, "txtScanDate");
        txtScanDate.Name = "txtScanDate";
        //
        // txtInstalledOnDate
        //
        resources.ApplyResources(txtInstalledOnDate, "txtInstalledOnDate");
        txtInstalledOnDate.Name = "txtInstalledOnDate";
        //
        // Line2
        //
        resources.ApplyResources(Line2, "Line2");
        Line2.LineColor = System.Drawing.Color.FromArgb(192, 192, 192);
        Line2.LineWeight = 1f;
        Line2.Name = "Line2";
        Line2.X1 = 0.125f;
        Line2.X2 = 7.5f;
        Line2.Y1 = 0.168f;
        Line2.Y2 = 0.168f;
        //
        // txtProduct
        //
        resources.ApplyResources(txtProduct, "txtProduct");
        txtProduct.Name = "txtProduct";
        //
        // txtNumbers
        //
        resources.ApplyResources(txtNumbers, "txtNumbers");
        txtNumbers.Name = "txtNumbers";
        //
        // txtTitle
        //
        txtTitle.DataField = "patchBulletinTitle";
        resources.ApplyResources(txtTitle, "txtTitle");
        txtTitle.Name = "txtTitle";
        //
        // txtMachinePatchInstalledHeader
        //
        resources.ApplyResources(txtMachinePatchInstalledHeader, "txtMachinePatchInstalledHeader");
        txtMachinePatchInstalledHeader.Name = "txtMachinePatchInstalledHeader";
        //
        // txtMachineMissingPatch
        //
        resources.ApplyResources(txtMachineMissingPatch, "txtMachineMissingPatch");
        txtMachineMissingPatch.Name = "txtMachineMissingPatch";
        //
        // txtSeverityHeader
        //
        resources.ApplyResources(txtSeverityHeader, "txtSeverityHeader");
        txtSeverityHeader.Name = "txtSeverityHeader";
        //
        // txtSeverity
        //
        resources.ApplyResources(txtSeverity, "txtSeverity");
        txtSeverity.Name = "txtSeverity";
        //
        // imgSeverity
        //
        resources.ApplyResources(imgSeverity, "imgSeverity");
        imgSeverity.ImageBytes = null;
        imgSeverity.LineColor = System.Drawing.Color.Black;
        imgSeverity.LineWeight = 1f;
        imgSeverity.Name = "imgSeverity";
        //
        // txtComments
        //
        resources.ApplyResources(txtComments, "txtComments");
        txtComments.Name = "txtComments";
        //
        // txtPatchCommentHeader
        //
        resources.ApplyResources(txtPatchCommentHeader, "txtPatchCommentHeader");
        txtPatchCommentHeader.Name = "txtPatchCommentHeader";
        //
        // txtPatchMissingCount
        //
        txtPatchMissingCount.DataField = "PatchMissing";
        resources.ApplyResources(txtPatchMissingCount, "txtPatchMissingCount");
        txtPatchMissingCount.Name = "txtPatchMissingCount";
        txtPatchMissingCount.SummaryType = SummaryType.SubTotal;
        //
        // txtPatchFoundOrInstalledCount
        //
        txtPatchFoundOrInstalledCount.DataField = "PatchFound";
        resources.ApplyResources(txtPatchFoundOrInstalledCount, "txtPatchFoundOrInstalledCount");
        txtPatchFoundOrInstalledCount.Name = "txtPatchFoundOrInstalledCount";
        txtPatchFoundOrInstalledCount.SummaryType = SummaryType.SubTotal;
        //
        // txtIPAddressHeader
        //
        resources.ApplyResources(txtIPAddressHeader, "txtIPAddressHeader");
        txtIPAddressHeader.Name = "txtIPAddressHeader";
        //
        // txtMachineNameHeader
        //
        resources.ApplyResources(txtMachineNameHeader, "txtMachineNameHeader");
        txtMachineNameHeader.Name = "txtMachineNameHeader";
        //
        // txtDomainHeader
        //
        resources.ApplyResources(txtDomainHeader, "txtDomainHeader");
        txtDomainHeader.Name = "txtDomainHeader";
        //
        // txtLangHeader
        //
        resources.ApplyResources(txtLangHeader, "txtLangHeader");
        txtLangHeader.Name = "txtLangHeader";
        //
        // txtScanDateHeader
        //
        resources.ApplyResources(txtScanDateHeader, "txtScanDateHeader");
        txtScanDateHeader.Name = "txtScanDateHeader";
        //
        // txtInstalledOnHeader
        //
        resources.ApplyResources(txtInstalledOnHeader, "txtInstalledOnHeader");
        txtInstalledOnHeader.Name = "txtInstalledOnHeader";
        //
        // imgType
        //
        resources.ApplyResources(imgType, "imgType");
        imgType.ImageBytes = null;
        imgType.LineColor = System.Drawing.Color.Black;
        imgType.LineWeight = 1f;
        imgType.Name = "imgType";
        //
        // txtStatusHeader
        //
        resources.ApplyResources(txtStatusHeader, "txtStatusHeader");
        txtStatusHeader.Name = "txtStatusHeader";
        //
        // linMachines
        //
        resources.ApplyResources(linMachines, "linMachines");
        linMachines.LineColor = System.Drawing.Color.FromArgb(192, 192, 192);
        linMachines.LineWeight = 3f;
        linMachines.Name = "linMachines";
        linMachines.X1 = 0.125f;
        linMachines.X2 = 7.5f;
        linMachines.Y1 = 0.4166667f;
        linMachines.Y2 = 0.4166667f;
        //
        // Line1
        //
        resources.ApplyResources(Line1, "Line1");
        Line1.LineColor = System.Drawing.Color.FromArgb(192, 192, 192);
        Line1.LineWeight = 1f;
        Line1.Name = "Line1";
        Line1.X1 = 0.125f;
        Line1.X2 = 7.5f;
        Line1.Y1 = 0.208f;
        Line1.Y2 = 0.208f;
        //
        // txtProductHeader
        //
        resources.ApplyResources(txtProductHeader, "txtProductHeader");
        txtProductHeader.Name = "txtProductHeader";
        //
        // Detail
        //
        Detail.Controls.AddRange(new ARControl[] { txtMachine, txtIPAddress, txtDomainName, txtLanguage, txtScanDate, txtInstalledOnDate, Line2, txtProduct });
        Detail.Height = 0.1875f;
        Detail.KeepTogether = true;
        Detail.Name = "Detail";
        Detail.Format += DetailFormat;
        //
        // ReportHeader
        //
        ReportHeader.Height = 0f;
        ReportHeader.Name = "ReportHeader";
        //
        // ReportFooter
        //
        ReportFooter.Height = 0f;
        ReportFooter.Name = "ReportFooter";
        //
        // PageHeader
        //
        PageHeader.Height = 0f;
        PageHeader.Name = "PageHeader";
        //
        // PageFooter
        //
        PageFooter.Height = 0f;
        PageFooter.Name = "PageFooter";
        //
        // hdrPatchSummary
        //
        hdrPatchSummary.Controls.AddRange(new ARControl[] { txtNumbers, txtTitle, txtMachinePatchInstalledHeader, txtMachineMissingPatch, txtSeverityHeader, txtSeverity, imgSeverity, txtComments, txtPatchCommentHeader, txtPatchMissingCount, txtPatchFoundOrInstalledCount });
        hdrPatchSummary.DataField = "patchID";
        hdrPatchSummary.Height = 0.8541667f;
        hdrPatchSummary.Name = "hdrPatchSummary";
        hdrPatchSummary.Format += HdrPatchSummaryFormat;
        //
        // GroupFooter1
        //
        GroupFooter1.Height = 0f;
        GroupFooter1.Name = "GroupFooter1";
        //
        // hdrPatchStatus
        //
        hdrPatchStatus.Controls.AddRange(new ARControl[] { txtIPAddressHeader, txtMachineNameHeader, txtDomainHeader, txtLangHeader, txtScanDateHeader, txtInstalledOnHeader, imgType, txtStatusHeader, linMachines, Line1, txtProductHeader });
        hdrPatchStatus.DataField = "PatchMissing";
        hdrPatchStatus.Height = 0.4270833f;
        hdrPatchStatus.Name = "hdrPatchStatus";
        hdrPatchStatus.RepeatStyle = RepeatStyle.OnPage;
        hdrPatchStatus.Format += HdrPatchStatusFormat;
        //
        // GroupFooter2
        //
        GroupFooter2.Height = 0f;
        GroupFooter2.Name = "GroupFooter2";
        //
        // RptPatchStatusDetail
        //
        MasterReport = false;
        PageSettings.PaperHeight = 11f;
        PageSettings.PaperWidth = 8.5f;
        PrintWidth = 7.5f;
        Sections.Add(ReportHeader);
        Sections.Add(PageHeader);
        Sections.Add(hdrPatchSummary);
        Sections.Add(hdrPatchStatus);
        Sections.Add(Detail);
        Sections.Add(GroupFooter2);
        Sections.Add(GroupFooter1);
        Sections.Add(PageFooter);
        Sections.Add(ReportFooter);
        StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-set: 1", "Normal"));
        StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
        StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold", "Heading2", "Normal"));
        StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
        ((ISupportInitialize)txtMachine).EndInit();
        ((ISupportInitialize)txtIPAddress).EndInit();
        ((ISupportInitialize)txtDomainName).EndInit();
        ((ISupportInitialize)txtLanguage).EndInit();
        ((ISupportInitialize)txtScanDate).EndInit();
        ((ISupportInitialize)txtInstalledOnDate).EndInit();
        ((ISupportInitialize)txtProduct).EndInit();
        ((ISupportInitialize)txtNumbers).EndInit();
        ((ISupportInitialize)txtTitle).EndInit();
        ((ISupportInitialize)txtMachinePatchInstalledHeader).EndInit();
        ((ISupportInitialize)txtMachineMissingPatch).EndInit();
        ((ISupportInitialize)txtSeverityHeader).EndInit();
        ((ISupportInitialize)txtSeverity).EndInit();
        ((ISupportInitialize)imgSeverity).EndInit();
        ((ISupportInitialize)txtComments).EndInit();
        ((ISupportInitialize)txtPatchCommentHeader).EndInit();
        ((ISupportInitialize)txtPatchMissingCount).EndInit();
        ((ISupportInitialize)txtPatchFoundOrInstalledCount).EndInit();
        ((ISupportInitialize)txtIPAddressHeader).EndInit();
        ((ISupportInitialize)txtMachineNameHeader).EndInit();
        ((ISupportInitialize)txtDomainHeader).EndInit();
        ((ISupportInitialize)txtLangHeader).EndInit();
        ((ISupportInitialize)txtScanDateHeader).EndInit();
        ((ISupportInitialize)txtInstalledOnHeader).EndInit();
        ((ISupportInitialize)imgType).EndInit();
        ((ISupportInitialize)txtStatusHeader).EndInit();
        ((ISupportInitialize)txtProductHeader).EndInit();
        ((ISupportInitialize)this).EndInit();
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="RptPatchStatusDetail"/> class.
    /// </summary>
    public RptPatchStatusDetail()
    {
        InitializeComponent();
        _reportName = GetType().Name;

        // Set reasonable caching settings at the document level
        Document.SetCacheSettings();
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Gets the data set that contains the resultset of the report.
    /// </summary>
    /// <param name="reportOptions">Report query options.</param>
    /// <param name="dbConnectionString">Database connection string.</param>
    /// <inheritdoc cref="IReport.GetDataSet" />
    public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
    {
        // Newly created each time, so they'll be disposed once we've exited the using block.
        using var dbConnection = new SqlConnection(dbConnectionString);
        Connection.Open(dbConnection);
        return GetDataSet(reportOptions, dbConnection);
    }

    /// <summary>
    /// Gets the data set that contains the resultset of the report.
    /// </summary>
    /// <param name="reportOptions">Report query options.</param>
    /// <param name="dbConnection">Datbase connection.</param>
    /// <inheritdoc cref="IReport.GetDataSet" />
    public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
    {
        _reportOptions = reportOptions;
        return GetDataSet(dbConnection);
    }

    /// <summary>
    /// Gets the data set that contains the resultset of the report.
    /// </summary>
    /// <param name="dbConnection">Database connection</param>
    /// <returns>The report data set.</returns>
    /// <exception cref="InvalidOperationException">
    /// Properties.Resources.ReportOptionsMustBeSet.
    /// </exception>
    public DataSet GetDataSet(SqlConnection dbConnection)
    {
        if (_reportOptions == null)
        {
            throw new InvalidOperationException(Resources.ReportOptionsMustBeSet);
        }

        _reportTemplate = new ReportTemplate(this, _reportOptions);

        var criteriaClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
        var criteria = !string.IsNullOrEmpty(criteriaClause) ? string.Format(CultureInfo.InvariantCulture, "AND {0}", criteriaClause) : string.Empty;
        var queryString = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate
            ? @"Queries.PatchStatusDetailAggregate.sql"
            : @"Queries.PatchStatusDetail.sql");
        var finalQuery = string.Format(CultureInfo.InvariantCulture, queryString, criteria);

        var dataSet = new DataSet { Locale = CultureInfo.InvariantCulture };
        using (var selectCommand = new SqlCommand(finalQuery, dbConnection))
        {
            selectCommand.CommandTimeout = 0;
            using (var selectAdapter = new SqlDataAdapter(selectCommand))
            {
                selectAdapter.Fill(dataSet, _reportName);
            }
        }
        return dataSet;
    }

    /// <inheritdoc cref="IReport.ReportDataSource" />
    public DataSet ReportDataSource => _reportDataSource;

    /// <inheritdoc cref="IReport.ReportDocument" />
    public SectionDocument ReportDocument => Document;

    /// <inheritdoc cref="IExportableReport.RunReport(ReportOptions, string, object, CancellationToken)" />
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
        catch (ApplicationException ex)
        {
            Trace.Out().Warning("Error while running report: {0}", ex);
        }
    }

    /// <inheritdoc cref="MELRERO.ReportEngine.IReport.SelectAvailableCriteriaFields" />
    public string SelectAvailableCriteriaFields()
    {
        var builder = new ReportMetadataBuilder();
        builder.AppendCriteria("scanID", true, false);
        builder.AppendCriteria("prodID", true, false);
        builder.AppendCriteria("mmOSID", true, false);
        builder.AppendCriteria("spplID", true, false);
        builder.AppendCriteria("pspplMSSeverity", true, false);
        builder.AppendCriteria("pspplAnnotation", true, false);

        builder.AppendCriteria("patchBulletinID", true, true);
        builder.AppendCriteria("patchQNumbers", true, true);
        builder.AppendCriteria("itemType", true, true);
        builder.AppendCriteria("smachName", true, true);
        builder.AppendCriteria("smachDomainName", true, false);
        builder.AppendCriteria("ipAddress", true, false);

        return builder.ToString();
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Occurs after a section has finished formatting.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="eArgs">Event arguments.</param>
    private void DetailFormat(object sender, EventArgs eArgs)
    {
        if (_reportTemplate.NoData)
        {
            return;
        }

        var ipAddressValue = Fields["ipAddress"].GetFieldObject();
        txtIPAddress.Text = ipAddressValue != null ? new System.Net.IPAddress((byte[])ipAddressValue).ToString() : string.Empty;

        var machineDomainName = Fields["smachDomainName"].GetFieldString();
        txtDomainName.Text = string.IsNullOrEmpty(machineDomainName) ? Resources.UnknownDomain : machineDomainName;

        txtLanguage.Text = Fields["language"].GetRegionLanguageAbbreviation();
        txtMachine.Text = Fields["smachName"].GetFieldString();
        txtScanDate.Text = Fields["ScanDate"].Value.ToDateTimeNoSecondsString();
        txtInstalledOnDate.Text = Fields["installedOn"].Value.ToShortDateString();
        txtProduct.Text = string.Format(CultureInfo.CurrentCulture, @"{0} {1}", Fields["prodName"].GetFieldString(), Fields["spName"].GetFieldString());
    }

    /// <summary>
    /// Occurs after a section has finished formatting.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="eArgs">Event arguments.</param>
    private void HdrPatchStatusFormat(object sender, EventArgs eArgs)
    {
        if (_reportTemplate.NoData)
        {
            return;
        }

        if (string.Equals(Fields["PatchFound"].GetFieldString(), @"1", StringComparison.OrdinalIgnoreCase))
        {
            imgType.Image = ReportExtensions.GetPatchStatusImage(ItemType.ReferencedPatch);
            txtStatusHeader.Text = Resources.Installed;
        }
        else if (string.Equals(Fields["PatchMissing"].GetFieldString(), @"1", StringComparison.OrdinalIgnoreCase))
        {
            imgType.Image = ReportExtensions.GetPatchStatusImage(ItemType.PatchMissingFromPolicy);
            txtStatusHeader.Text = Resources.Missing;
        }
    }

    /// <summary>
    /// Occurs after a section has finished formatting.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="eArgs">Event arguments.</param>
    private void HdrPatchSummaryFormat(object sender, EventArgs eArgs)
    {
        if (_reportTemplate.NoData)
        {
            return;
        }

        txtNumbers.Text = ReportExtensions.GetPatchIds(Fields["patchBulletinID"].GetFieldString(), Fields["PatchQNumbers"].GetFieldString());
        var severityCode = Fields["pspplMSSeverity"].GetFieldValue();
        txtSeverity.Text = ReportExtensions.GetSeverityResourceFromKey(severityCode);
        imgSeverity.Image = ReportExtensions.GetSeverityImageResource((PatchSeverity)severityCode);
        txtComments.Text = Fields["pspplAnnotation"].GetFieldString();
        txtPatchCommentHeader.Visible = !string.IsNullOrEmpty(txtComments.Text);
    }

    #endregion
}
