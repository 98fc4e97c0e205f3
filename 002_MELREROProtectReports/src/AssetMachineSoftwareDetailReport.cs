using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Net;
using System.Threading;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.SectionReportModel;
using MELRERO.Core;
using MELRERO.BusinessObjects;
using MELRERO.ReportEngine;
using DDCssLib;

namespace MELRERO.Protect.Reports
{
   public sealed class AssetMachineSoftwareDetailReport : SectionReport, IReport
   {
      private DataSet _reportDataSource;
      private ReportOptions _reportOptions;

      private ReportTemplate _reportTemplate;

      private PageHeader PageHeader;
      private Detail Detail;
      private PageFooter PageFooter;
      private ReportHeader ReportHeader;
      private ReportFooter ReportFooter;
      private GroupHeader groupHeaderMachine;
      private GroupFooter groupFooterMachine;
      private TextBox txtScanDateValue;
      private TextBox txtScanDateHeader;
      private Line line3;
      private TextBox txtTitleValue;
      private TextBox txtVersion;
      private TextBox txtInstallDate;
      private TextBox txtPublisherValue;
      private Line line4;
      private Line line2;
      private GroupHeader groupHeaderInventoryScan;
      private GroupFooter groupFooterInventoryScan;
      private TextBox txtLanguage;
      private TextBox txtTitleHeader;
      private TextBox txtVersionHeader;
      private TextBox txtInstallDateHeader;
      private TextBox txtPublisherHeader;
      private TextBox txtLanguageHeader;
      private Line line1;
      private TextBox txtMachineName;
      private TextBox txtDomainTitle;
      private TextBox txtDomainValue;
      private TextBox txtOsTitle;
      private TextBox txtOsValue;
      private TextBox txtConsoleLabel;
      private TextBox txtConsoleNameValue;
      private TextBox txtAddressTitle;
      private TextBox txtIPAddress;

      public AssetMachineSoftwareDetailReport()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      public DataSet GetDataSet(SqlConnection dbConnection)
      {
         if (this._reportOptions == null)
         {
            return null;
         }

         this._reportTemplate = new ReportTemplate(this, this._reportOptions);
         this._reportTemplate.SetHandleNoDataEvent(false);

         string sqlResource = 
            this._reportOptions.UseAggregate ?
            QueryResourceManager.GetQueryResource("AssetInventory.Queries.MachineSoftwareDetail.Aggregate.sql") :
            QueryResourceManager.GetQueryResource("AssetInventory.Queries.MachineSoftwareDetail.sql");

         string sqlWhereClause = this._reportOptions.CriteriaGroup.GetSqlWhereClause(true);
         string sqlWithCriteria = string.Format(CultureInfo.InvariantCulture, sqlResource, sqlWhereClause);
         string sqlConsoleName = ConsoleInformation.BuildConsoleNameQuery(
            this._reportOptions.CriteriaGroup.GetCriteria("consoleID"));
         string mainSql = string.Format(CultureInfo.InvariantCulture, "{0}\n{1}", sqlWithCriteria, sqlConsoleName);

         DataSet reportDataSource = new DataSet { Locale = CultureInfo.InvariantCulture };
         
         using (SqlCommand command = new SqlCommand(mainSql, dbConnection))
         {
            command.CommandTimeout = 0; // Wait till the query completes.

            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
               adapter.Fill(reportDataSource);
            }
         }

         if (reportDataSource.Tables.Count != 1 || reportDataSource.Tables[0].Rows.Count == 0)
         {
            this._reportTemplate.SetHandleNoDataEvent(true);
         }

         return reportDataSource;
      }

      public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
      {
         using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
         {
            MELRERO.Data.DbAccessLayer.Connection.Open(dbConnection);
            return this.GetDataSet(reportOptions, dbConnection);
         }
      }

      public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
      {
         this._reportOptions = reportOptions;
         return this.GetDataSet(dbConnection);
      }

      public DataSet ReportDataSource
      {
         get
         {
            return (this._reportDataSource);
         }
      }

      public GrapeCity.ActiveReports.Document.SectionDocument ReportDocument
      {
         get
         {
            return (this.Document);
         }
      }

      public void RunReport(
         ReportOptions reportOptions,
         string dbConnectionString,
         object state,
         CancellationToken cancellationToken)
      {
         if (cancellationToken.IsCancellationRequested)
         {
            return;
         }

         this._reportDataSource = this.GetDataSet(reportOptions, dbConnectionString);

         if (cancellationToken.IsCancellationRequested)
         {
            return;
         }

         this.RunReport(this._reportDataSource);
      }

      public string SelectAvailableCriteriaFields()
      {
         return (AssetInformation.GetAssetFilterCriteria());
      }

      #region ActiveReport Event Handlers

      private void DetailFormat(object sender, EventArgs e)
      {
         // Install Date
         this.txtInstallDate.Text = this.Fields["installDate"].Value.ToShortDateString();

         // Language
         object langId = this.Fields["languageId"].Value;
         if ((langId != null) && (langId != DBNull.Value))
         {
            CultureInfo langCulture = new CultureInfo((int)langId);
            this.txtLanguage.Text = langCulture.Name;
         }
      }

      private void GroupHeaderInventoryScanFormat(object sender, EventArgs e)
      {
         // Scan DateTime
         this.txtScanDateValue.Text = this.Fields["scanDate"].Value.ToDateTimeNoSecondsString();
      }

      private void GroupHeaderMachineFormat(object sender, EventArgs e)
      {
         // Prevent possible nulls being displayed if recordset is empty.
         if (this._reportTemplate.NoData)
         {
            return;
         }

         // Operating System
         object operatingSystem = this.Fields["operatingSystemName"].Value;
         if ((operatingSystem != null) && (operatingSystem != DBNull.Value))
         {
            string operatingSystemServicePack = String.Empty;
            object operatingSystemServicePackData = this.Fields["operatingSystemServicePack"].Value;
            if ((operatingSystemServicePackData != null) && (operatingSystemServicePackData != DBNull.Value))
            {
               operatingSystemServicePack = operatingSystemServicePackData.ToString();
            }
            this.txtOsValue.Text = String.Format(CultureInfo.InvariantCulture, "{0} {1}", operatingSystem, operatingSystemServicePack);
         }
         else
         {
            this.txtOsValue.Text = String.Empty;
         }

         // Console Name
         DataTable consoleData = this._reportDataSource.Tables[1];
         this.txtConsoleNameValue.Text = ConsoleInformation.GetConsoleName(consoleData, this.Fields["consoleID"].Value);

         // IP Address
         object ipAddressData = this.Fields["ipAddress"].GetFieldObject();
         this.txtIPAddress.Text = (ipAddressData != null) ? new IPAddress((byte[])ipAddressData).ToString() : string.Empty;
      }

      #endregion

      private void RunReport(DataSet data)
      {
         Argument.NotNull(data, "data");

         this.DataSource = data.Tables[0];
         try
         {
            this.Run();
         }
         catch (ApplicationException e)
         {
            Trace.Out().Error(e);
         }
      }

      #region IDisposable Members

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (this._reportDataSource != null)
            {
               this._reportDataSource.Dispose();
               this._reportDataSource = null;
            }
            if (this._reportTemplate != null)
            {
               this._reportTemplate.Dispose();
               this._reportTemplate = null;
            }
         }

         base.Dispose(disposing);
      }

      #endregion

      #region ActiveReport Designer generated code

      [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetMachineSoftwareDetailReport));
         this.txtTitleValue = new TextBox();
         this.txtVersion = new TextBox();
         this.txtInstallDate = new TextBox();
         this.txtPublisherValue = new TextBox();
         this.txtLanguage = new TextBox();
         this.line2 = new Line();
         this.txtScanDateValue = new TextBox();
         this.line4 = new Line();
         this.txtScanDateHeader = new TextBox();
         this.line3 = new Line();
         this.txtTitleHeader = new TextBox();
         this.txtVersionHeader = new TextBox();
         this.txtInstallDateHeader = new TextBox();
         this.txtPublisherHeader = new TextBox();
         this.txtLanguageHeader = new TextBox();
         this.line1 = new Line();
         this.txtMachineName = new TextBox();
         this.txtDomainTitle = new TextBox();
         this.txtDomainValue = new TextBox();
         this.txtOsTitle = new TextBox();
         this.txtOsValue = new TextBox();
         this.txtConsoleLabel = new TextBox();
         this.txtConsoleNameValue = new TextBox();
         this.txtAddressTitle = new TextBox();
         this.txtIPAddress = new TextBox();
         this.PageHeader = new PageHeader();
         this.Detail = new Detail();
         this.PageFooter = new PageFooter();
         this.ReportHeader = new ReportHeader();
         this.ReportFooter = new ReportFooter();
         this.groupHeaderMachine = new GroupHeader();
         this.groupFooterMachine = new GroupFooter();
         this.groupHeaderInventoryScan = new GroupHeader();
         this.groupFooterInventoryScan = new GroupFooter();
         ((System.ComponentModel.ISupportInitialize)(this.txtTitleValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtVersion)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtInstallDate)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtPublisherValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtLanguage)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtScanDateValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeader)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtTitleHeader)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtVersionHeader)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtInstallDateHeader)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtPublisherHeader)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtLanguageHeader)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtDomainTitle)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtDomainValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtOsTitle)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtOsValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtConsoleLabel)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtConsoleNameValue)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtAddressTitle)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtIPAddress)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         // 
         // txtTitleValue
         // 
         this.txtTitleValue.DataField = "displayName";
         resources.ApplyResources(this.txtTitleValue, "txtTitleValue");
         this.txtTitleValue.Name = "txtTitleValue";
         // 
         // txtVersion
         // 
         this.txtVersion.DataField = "displayVersion";
         resources.ApplyResources(this.txtVersion, "txtVersion");
         this.txtVersion.Name = "txtVersion";
         // 
         // txtInstallDate
         // 
         this.txtInstallDate.DataField = "installDate";
         resources.ApplyResources(this.txtInstallDate, "txtInstallDate");
         this.txtInstallDate.Name = "txtInstallDate";
         // 
         // txtPublisherValue
         // 
         this.txtPublisherValue.DataField = "publisher";
         resources.ApplyResources(this.txtPublisherValue, "txtPublisherValue");
         this.txtPublisherValue.Name = "txtPublisherValue";
         // 
         // txtLanguage
         // 
         this.txtLanguage.DataField = "language";
         resources.ApplyResources(this.txtLanguage, "txtLanguage");
         this.txtLanguage.Name = "txtLanguage";
         // 
         // line2
         // 
         this.line2.AnchorBottom = true;
         resources.ApplyResources(this.line2, "line2");
         this.line2.LineColor = System.Drawing.Color.DarkGreen;
         this.line2.LineWeight = 1F;
         this.line2.Name = "line2";
         this.line2.X1 = 0F;
         this.line2.X2 = 7.625F;
         this.line2.Y1 = 0.6975F;
         this.line2.Y2 = 0.6975F;
         // 
         // txtScanDateValue
         // 
         this.txtScanDateValue.DataField = "scanDate";
         resources.ApplyResources(this.txtScanDateValue, "txtScanDateValue");
         this.txtScanDateValue.Name = "txtScanDateValue";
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
         // txtScanDateHeader
         // 
         resources.ApplyResources(this.txtScanDateHeader, "txtScanDateHeader");
         this.txtScanDateHeader.Name = "txtScanDateHeader";
         // 
         // line3
         // 
         resources.ApplyResources(this.line3, "line3");
         this.line3.LineColor = System.Drawing.Color.DarkGreen;
         this.line3.LineWeight = 1F;
         this.line3.Name = "line3";
         this.line3.X1 = 0.0625F;
         this.line3.X2 = 7.6875F;
         this.line3.Y1 = 0.25F;
         this.line3.Y2 = 0.25F;
         // 
         // txtTitleHeader
         // 
         resources.ApplyResources(this.txtTitleHeader, "txtTitleHeader");
         this.txtTitleHeader.Name = "txtTitleHeader";
         // 
         // txtVersionHeader
         // 
         resources.ApplyResources(this.txtVersionHeader, "txtVersionHeader");
         this.txtVersionHeader.Name = "txtVersionHeader";
         // 
         // txtInstallDateHeader
         // 
         resources.ApplyResources(this.txtInstallDateHeader, "txtInstallDateHeader");
         this.txtInstallDateHeader.Name = "txtInstallDateHeader";
         // 
         // txtPublisherHeader
         // 
         resources.ApplyResources(this.txtPublisherHeader, "txtPublisherHeader");
         this.txtPublisherHeader.Name = "txtPublisherHeader";
         // 
         // txtLanguageHeader
         // 
         resources.ApplyResources(this.txtLanguageHeader, "txtLanguageHeader");
         this.txtLanguageHeader.Name = "txtLanguageHeader";
         // 
         // line1
         // 
         this.line1.AnchorBottom = true;
         resources.ApplyResources(this.line1, "line1");
         this.line1.LineColor = System.Drawing.Color.DarkGreen;
         this.line1.LineWeight = 3F;
         this.line1.Name = "line1";
         this.line1.X1 = 0F;
         this.line1.X2 = 7.625F;
         this.line1.Y1 = 0.54F;
         this.line1.Y2 = 0.54F;
         // 
         // txtMachineName
         // 
         this.txtMachineName.DataField = "machineName";
         resources.ApplyResources(this.txtMachineName, "txtMachineName");
         this.txtMachineName.Name = "txtMachineName";
         // 
         // txtDomainTitle
         // 
         resources.ApplyResources(this.txtDomainTitle, "txtDomainTitle");
         this.txtDomainTitle.Name = "txtDomainTitle";
         // 
         // txtDomainValue
         // 
         this.txtDomainValue.DataField = "domain";
         resources.ApplyResources(this.txtDomainValue, "txtDomainValue");
         this.txtDomainValue.Name = "txtDomainValue";
         // 
         // txtOsTitle
         // 
         resources.ApplyResources(this.txtOsTitle, "txtOsTitle");
         this.txtOsTitle.Name = "txtOsTitle";
         // 
         // txtOsValue
         // 
         resources.ApplyResources(this.txtOsValue, "txtOsValue");
         this.txtOsValue.Name = "txtOsValue";
         // 
         // txtConsoleLabel
         // 
         resources.ApplyResources(this.txtConsoleLabel, "txtConsoleLabel");
         this.txtConsoleLabel.Name = "txtConsoleLabel";
         // 
         // txtConsoleNameValue
         // 
         resources.ApplyResources(this.txtConsoleNameValue, "txtConsoleNameValue");
         this.txtConsoleNameValue.Name = "txtConsoleNameValue";
         // 
         // txtAddressTitle
         // 
         resources.ApplyResources(this.txtAddressTitle, "txtAddressTitle");
         this.txtAddressTitle.Name = "txtAddressTitle";
         // 
         // txtIPAddress
         // 
         this.txtIPAddress.DataField = "ipAddress";
         resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
         this.txtIPAddress.Name = "txtIPAddress";
         // 
         // PageHeader
         // 
         this.PageHeader.Height = 0.01041667F;
         this.PageHeader.Name = "PageHeader";
         // 
         // Detail
         // 
         this.Detail.Controls.AddRange(new ARControl[] {
            this.txtTitleValue,
            this.txtVersion,
            this.txtInstallDate,
            this.txtPublisherValue,
            this.txtLanguage});
         this.Detail.Height = 0.1979167F;
         this.Detail.Name = "Detail";
         this.Detail.Format += new EventHandler(this.DetailFormat);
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
         // groupHeaderMachine
         // 
         this.groupHeaderMachine.Controls.AddRange(new ARControl[] {
            this.line2,
            this.txtMachineName,
            this.txtDomainTitle,
            this.txtDomainValue,
            this.txtOsTitle,
            this.txtOsValue,
            this.txtConsoleLabel,
            this.txtConsoleNameValue,
            this.txtAddressTitle,
            this.txtIPAddress});
         this.groupHeaderMachine.DataField = "keyName";
         this.groupHeaderMachine.Height = 0.7604167F;
         this.groupHeaderMachine.Name = "groupHeaderMachine";
         this.groupHeaderMachine.Format += new EventHandler(this.GroupHeaderMachineFormat);
         // 
         // groupFooterMachine
         // 
         this.groupFooterMachine.Controls.AddRange(new ARControl[] {
            this.line4});
         this.groupFooterMachine.Height = 0.08F;
         this.groupFooterMachine.Name = "groupFooterMachine";
         // 
         // groupHeaderInventoryScan
         // 
         this.groupHeaderInventoryScan.Controls.AddRange(new ARControl[] {
            this.txtScanDateHeader,
            this.txtScanDateValue,
            this.line3,
            this.txtTitleHeader,
            this.txtVersionHeader,
            this.txtInstallDateHeader,
            this.txtPublisherHeader,
            this.txtLanguageHeader,
            this.line1});
         this.groupHeaderInventoryScan.DataField = "scanID";
         this.groupHeaderInventoryScan.Height = 0.6041666F;
         this.groupHeaderInventoryScan.Name = "groupHeaderInventoryScan";
         this.groupHeaderInventoryScan.Format += new EventHandler(this.GroupHeaderInventoryScanFormat);
         // 
         // groupFooterInventoryScan
         // 
         this.groupFooterInventoryScan.Height = 0.01041667F;
         this.groupFooterInventoryScan.Name = "groupFooterInventoryScan";
         // 
         // AssetMachineSoftwareDetailReport
         // 
         this.MasterReport = false;
         this.PageSettings.PaperHeight = 11F;
         this.PageSettings.PaperWidth = 8.5F;
         this.PrintWidth = 7.635F;
         this.Sections.Add(this.ReportHeader);
         this.Sections.Add(this.PageHeader);
         this.Sections.Add(this.groupHeaderMachine);
         this.Sections.Add(this.groupHeaderInventoryScan);
         this.Sections.Add(this.Detail);
         this.Sections.Add(this.groupFooterInventoryScan);
         this.Sections.Add(this.groupFooterMachine);
         this.Sections.Add(this.PageFooter);
         this.Sections.Add(this.ReportFooter);
         this.StyleSheet.Add(new StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; font-size: 10pt; color: Black", "Normal"));
         this.StyleSheet.Add(new StyleSheetRule("font-size: 16pt; font-weight: bold", "Heading1", "Normal"));
         this.StyleSheet.Add(new StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-weight: bold; font-style: italic", "Heading2", "Normal"));
         this.StyleSheet.Add(new StyleSheetRule("font-size: 13pt; font-weight: bold", "Heading3", "Normal"));
         ((System.ComponentModel.ISupportInitialize)(this.txtTitleValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtVersion)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtInstallDate)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtPublisherValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtLanguage)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtScanDateValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtScanDateHeader)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtTitleHeader)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtVersionHeader)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtInstallDateHeader)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtPublisherHeader)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtLanguageHeader)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtDomainTitle)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtDomainValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtOsTitle)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtOsValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtConsoleLabel)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtConsoleNameValue)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtAddressTitle)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.txtIPAddress)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      }

      #endregion
   }
}
