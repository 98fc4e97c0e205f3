namespace MELRERO.Protect.Reports
{
	using System;
	using System.Collections.Generic;
	using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Globalization;
    using System.Net;
    using System.Threading;
    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document;
    using GrapeCity.ActiveReports.SectionReportModel;
    using MELRERO.Data.DbAccessLayer;
    using GrapeCity.ActiveReports.Document.Section;
    using MELRERO.Engines.Policy.Capabilities;
    using MELRERO.Protect.Reports.Properties;
    using MELRERO.ReportEngine;
	using DDCssLib;
	
	/// <summary>
	/// Summary description for RptPatchListing.
	/// </summary>
	public sealed class RptPatchListing : SectionReport, IReport
	{
        private GrapeCity.ActiveReports.SectionReportModel.Detail Detail;
        private GrapeCity.ActiveReports.SectionReportModel.GroupFooter GroupFooter1;
        private GrapeCity.ActiveReports.SectionReportModel.GroupHeader GroupHeader1;
        private GrapeCity.ActiveReports.SectionReportModel.Picture imgType;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTitleTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtPatchIdTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinIdTitle;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtScanMachineTitle;
        private GrapeCity.ActiveReports.SectionReportModel.Line Line1;
        private GrapeCity.ActiveReports.SectionReportModel.PageFooter PageFooter;
        private GrapeCity.ActiveReports.SectionReportModel.PageHeader PageHeader;
        private GrapeCity.ActiveReports.SectionReportModel.ReportFooter ReportFooter;
        private GrapeCity.ActiveReports.SectionReportModel.ReportHeader ReportHeader;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtBulletinID;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtMachineName;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtQNumbers;
        private GrapeCity.ActiveReports.SectionReportModel.TextBox txtTitle;
        private readonly string _reportName;
	    private DataSet _reportDataSource;
        private ReportOptions _reportOptions;
	    private ReportTemplate _reportTemplate;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters",
		    MessageId = "MELRERO.Protect.Reports.RptPatchListing.set_Name(System.String)", Justification = "Approved.")]
		public RptPatchListing()
		{
			InitializeComponent();

            _reportName = GetType().Name;
            Document.SetCacheSettings();
		}
        #region Active Reports Designer generated code
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Auto-generated code by Active Reports.")]
        [System.CodeDom.Compiler.GeneratedCode("ActiveReports", "7.0")]
        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptPatchListing));
            this.imgType = new GrapeCity.ActiveReports.SectionReportModel.Picture();
            this.txtQNumbers = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinID = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtMachineName = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Line1 = new GrapeCity.ActiveReports.SectionReportModel.Line();
            this.txtPatchIdTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtBulletinIdTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtScanMachineTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.txtTitleTitle = new GrapeCity.ActiveReports.SectionReportModel.TextBox();
            this.Detail = new GrapeCity.ActiveReports.SectionReportModel.Detail();
            this.ReportHeader = new GrapeCity.ActiveReports.SectionReportModel.ReportHeader();
            this.ReportFooter = new GrapeCity.ActiveReports.SectionReportModel.ReportFooter();
            this.PageHeader = new GrapeCity.ActiveReports.SectionReportModel.PageHeader();
            this.PageFooter = new GrapeCity.ActiveReports.SectionReportModel.PageFooter();
            this.GroupHeader1 = new GrapeCity.ActiveReports.SectionReportModel.GroupHeader();
            this.GroupFooter1 = new GrapeCity.ActiveReports.SectionReportModel.GroupFooter();
            ((System.ComponentModel.ISupportInitialize)(this.imgType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQNumbers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchIdTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinIdTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanMachineTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitleTitle)).BeginInit();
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
            // txtQNumbers
            // 
            this.txtQNumbers.DataField = "patchQNumbers";
            resources.ApplyResources(this.txtQNumbers, "txtQNumbers");
            this.txtQNumbers.Name = "txtQNumbers";
            // 
            // txtBulletinID
            // 
            this.txtBulletinID.DataField = "patchBulletinID";
            resources.ApplyResources(this.txtBulletinID, "txtBulletinID");
            this.txtBulletinID.Name = "txtBulletinID";
            // 
            // txtMachineName
            // 
            resources.ApplyResources(this.txtMachineName, "txtMachineName");
            this.txtMachineName.Name = "txtMachineName";
            // 
            // txtTitle
            // 
            this.txtTitle.DataField = "patchBulletinTitle";
            resources.ApplyResources(this.txtTitle, "txtTitle");
            this.txtTitle.Name = "txtTitle";
            // 
            // Line1
            // 
            resources.ApplyResources(this.Line1, "Line1");
            this.Line1.LineWeight = 3F;
            this.Line1.Name = "Line1";
            this.Line1.X1 = 0F;
            this.Line1.X2 = 10F;
            this.Line1.Y1 = 0.2916667F;
            this.Line1.Y2 = 0.2916667F;
            // 
            // txtPatchIdTitle
            // 
            resources.ApplyResources(this.txtPatchIdTitle, "txtPatchIdTitle");
            this.txtPatchIdTitle.Name = "txtPatchIdTitle";
            // 
            // txtBulletinIdTitle
            // 
            resources.ApplyResources(this.txtBulletinIdTitle, "txtBulletinIdTitle");
            this.txtBulletinIdTitle.Name = "txtBulletinIdTitle";
            // 
            // txtScanMachineTitle
            // 
            resources.ApplyResources(this.txtScanMachineTitle, "txtScanMachineTitle");
            this.txtScanMachineTitle.Name = "txtScanMachineTitle";
            // 
            // txtTitleTitle
            // 
            resources.ApplyResources(this.txtTitleTitle, "txtTitleTitle");
            this.txtTitleTitle.Name = "txtTitleTitle";
            // 
            // Detail
            // 
            this.Detail.ColumnDirection = GrapeCity.ActiveReports.SectionReportModel.ColumnDirection.AcrossDown;
            this.Detail.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.imgType,
            this.txtQNumbers,
            this.txtBulletinID,
            this.txtMachineName,
            this.txtTitle});
            this.Detail.Height = 0.21875F;
            this.Detail.KeepTogether = true;
            this.Detail.Name = "Detail";
            this.Detail.Format += new System.EventHandler(this.Detail_Format);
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
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new GrapeCity.ActiveReports.SectionReportModel.ARControl[] {
            this.Line1,
            this.txtPatchIdTitle,
            this.txtBulletinIdTitle,
            this.txtScanMachineTitle,
            this.txtTitleTitle});
            this.GroupHeader1.Height = 0.3222222F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.RepeatStyle = GrapeCity.ActiveReports.SectionReportModel.RepeatStyle.OnPageIncludeNoDetail;
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Height = 0F;
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // RptPatchListing
            // 
            this.MasterReport = false;
            this.PageSettings.Margins.Bottom = 0.5F;
            this.PageSettings.Margins.Left = 0.5F;
            this.PageSettings.Margins.Right = 0.5F;
            this.PageSettings.Margins.Top = 0.5F;
            this.PageSettings.Orientation = GrapeCity.ActiveReports.Document.Section.PageOrientation.Landscape;
            this.PageSettings.PaperHeight = 11F;
            this.PageSettings.PaperWidth = 8.5F;
            this.PrintWidth = 9.989583F;
            this.Sections.Add(this.ReportHeader);
            this.Sections.Add(this.PageHeader);
            this.Sections.Add(this.GroupHeader1);
            this.Sections.Add(this.Detail);
            this.Sections.Add(this.GroupFooter1);
            this.Sections.Add(this.PageFooter);
            this.Sections.Add(this.ReportFooter);
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-style: normal; text-decoration: none; font-weight: normal; " +
                        "font-size: 10pt; color: Black; text-align: left; vertical-align: top; ddo-char-" +
                        "set: 1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 16pt; font-style: normal; font-weight: bold", "Heading1", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Times New Roman; font-size: 14pt; font-style: italic; font-weight: bold"
                        , "Heading2", "Normal"));
            this.StyleSheet.Add(new DDCssLib.StyleSheetRule("font-family: Arial; font-size: 13pt; font-style: normal; font-weight: bold", "Heading3", "Normal"));
            ((System.ComponentModel.ISupportInitialize)(this.imgType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQNumbers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchIdTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBulletinIdTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtScanMachineTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitleTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        public DataSet GetDataSet(ReportOptions reportOptions, string dbConnectionString)
        {
            using (SqlConnection dbConnection = new SqlConnection(dbConnectionString))
            {
                Connection.Open(dbConnection);

                return GetDataSet(reportOptions, dbConnection);
            }
        }

        public DataSet GetDataSet(ReportOptions reportOptions, SqlConnection dbConnection)
        {
            _reportOptions = reportOptions;
            return GetDataSet(dbConnection);
        }

        public DataSet GetDataSet(SqlConnection dbConnection)
        {
            if (_reportOptions == null)
            {
                throw new InvalidOperationException(Resources.ReportOptionsMustBeSet);
            }

            _reportTemplate = new ReportTemplate(this, _reportOptions, PageOrientation.Landscape);

            string query = QueryResourceManager.GetQueryResource(_reportOptions.UseAggregate ? "Queries.PatchListingAggregate.sql" : "Queries.PatchListing.sql");

            string whereClause = _reportOptions.CriteriaGroup.GetSqlWhereClause(false);
            whereClause = string.IsNullOrEmpty(whereClause)
                            ? string.Empty
                            : string.Format(CultureInfo.InvariantCulture, "AND {0}", whereClause);

            string finalSqlQuery = string.Format(CultureInfo.InvariantCulture, query, whereClause);

            DataSet dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;
            using (SqlCommand cmd = new SqlCommand(finalSqlQuery, dbConnection))
            {
                // Report query can take a ways to complete, for this disable query timeout.
                cmd.CommandTimeout = 0;
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dataSet, _reportName);
                }
            }

            if (dataSet.Tables.Count != 1 || dataSet.Tables[0].Rows.Count == 0)
            {
                _reportTemplate.SetHandleNoDataEvent(true);
            }

            return dataSet;
        }

	    public DataSet ReportDataSource
	    {
	        get { return _reportDataSource; }
	    }

        public SectionDocument ReportDocument
        {
            get { return Document; }
        }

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
            catch (ApplicationException e)
            {
                Trace.Out().Warning("Error while running report: {0}", e);
            }
        }

        public string SelectAvailableCriteriaFields()
	    {
	        return @"<ReportMetadata>
                        <FilterItems>
                            <FilterItem dsName=""scanID""  dsAllowFilter=""1"" />
                            <FilterItem dsName=""smachDomainName""  dsAllowFilter=""1"" />
                            <FilterItem dsName=""prodID"" dsAllowFilter=""1"" />
                            <FilterItem dsName=""spID""  dsAllowFilter=""1"" />
                            <FilterItem dsName=""itemType"" dsAllowFilter=""1"" />
                            <FilterItem dsName=""patchQNumbers""  dsAllowFilter=""1""/>
                            <FilterItem dsName=""patchBulletinID"" dsAllowFilter=""1"" />
                            <FilterItem dsName=""smachName"" dsAllowFilter=""0"" />
                            <FilterItem dsName=""scanDate"" dsAllowFilter=""0""/>
                        </FilterItems>
                    </ReportMetadata>";
	    }

        private void Detail_Format(object sender, EventArgs eArgs)
        {
            if (_reportTemplate.NoData)
            {
                return;
            }

            PageHeader.Visible = true;

            string scanner = null;

            object scannerField = Fields["ScanName"].Value;
            if (scannerField != null)
            {
                scanner = scannerField.ToString();
            }

            string scannerInfo;

            if (string.IsNullOrEmpty(scanner))
            {
                scannerInfo = Fields["ScanDate"].Value.ToDateTimeNoSecondsString() + " - " + Fields["scanUser"].Value + " ";
            }
            else
            {
                scannerInfo = scanner + " - " + Fields["scanUser"].Value + " ";
            }

            string machineName = null;
            object machineField = Fields["smachName"].Value;
            if (machineField != null)
            {
                machineName = machineField.ToString();
            }
            object ipAddress = Fields["ipAddress"].GetFieldObject();
            if (ipAddress != null)
            {
                machineName = machineName + " (" + new IPAddress((byte[])ipAddress) + ")";
            }

            string domainName = null;
            object domainField = Fields["smachDomainName"].Value;
            if (domainField != null)
            {
                domainName = domainField.ToString();
            }

            txtMachineName.Text = string.Format(CultureInfo.CurrentCulture, "{0}{1}\\{2}", scannerInfo, string.IsNullOrEmpty(domainName) ? Resources.UnknownDomain : domainName, machineName);

            imgType.Image = Fields["itemType"].Value.ToEnum(MELRERO.Data.Protect.Patches.ItemType.Unknown).GetPatchStatusImage(Fields["patchLevel"].GetFieldPatchLevelType());

            if (Convert.ToInt32(Fields["patchlevel"].Value, System.Globalization.NumberFormatInfo.InvariantInfo) == (int)MELRERO.Data.Protect.Patches.PatchLevel.Normal)
            {
                string nonQNumber = string.IsNullOrEmpty(txtQNumbers.Text) ? string.Empty : txtQNumbers.Text.Substring(1);

                bool isParseMade = int.TryParse(nonQNumber, System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture.NumberFormat, out int isValid);

                if (txtBulletinID.Text != null && txtBulletinID.Text.Length >= 2
                    && string.Equals(txtBulletinID.Text.Substring(0, 2), "ms", StringComparison.OrdinalIgnoreCase)
                    && isParseMade
                    && txtQNumbers.Text.StartsWith("Q", StringComparison.OrdinalIgnoreCase))
                {
                    txtQNumbers.Font = new System.Drawing.Font(txtQNumbers.Font, System.Drawing.FontStyle.Underline);
                    txtQNumbers.ForeColor = Color.Blue;

                    txtQNumbers.HyperLink = "http://support.microsoft.com/kb/" + nonQNumber;
                }
                else
                {
                    txtQNumbers.HyperLink = string.Empty;
                    txtQNumbers.Font = new System.Drawing.Font(txtQNumbers.Font, System.Drawing.FontStyle.Regular);
                    txtQNumbers.ForeColor = Color.Black;
                }

                if (Fields["patchBulletinURL"].Value != DBNull.Value && !String.IsNullOrEmpty(Fields["patchBulletinURL"].Value.ToString()))
                {
                    txtBulletinID.Font = new System.Drawing.Font(txtBulletinID.Font, System.Drawing.FontStyle.Underline);
                    txtBulletinID.ForeColor = Color.Blue;
                    txtBulletinID.HyperLink = Fields["patchBulletinURL"].GetFieldString();
                }
                else
                {
                    txtBulletinID.HyperLink = string.Empty;
                    txtBulletinID.Font = new System.Drawing.Font(txtBulletinID.Font, System.Drawing.FontStyle.Regular);
                    txtBulletinID.ForeColor = Color.Black;
                }
            }
            else
            {
                txtBulletinID.Text = string.Empty;

                txtBulletinID.HyperLink = string.Empty;
                txtBulletinID.Font = new System.Drawing.Font(txtBulletinID.Font, System.Drawing.FontStyle.Regular);
                txtBulletinID.ForeColor = Color.Black;

                txtQNumbers.Text = string.Empty;

                txtQNumbers.HyperLink = string.Empty;
                txtQNumbers.Font = new System.Drawing.Font(txtQNumbers.Font, System.Drawing.FontStyle.Regular);
                txtQNumbers.ForeColor = Color.Black;
            }
        }
    }
}
